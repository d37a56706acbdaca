// Stand-in for SQL Server Compact's updatable result set (SqlCeResultSet, SqlCeUpdatableRecord,
// ResultSetOptions): a table opened directly, whose records are inserted into SQLite as rows.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        /// <summary>
        /// Only Updatable is defined in this stub, with the value 2 it has in SQL Server Compact,
        /// whose enum also has None, Scrollable, Sensitive and Insensitive.
        /// </summary>
        Updatable = 2
    }

    public class SqlCeUpdatableRecord
    {
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(int fieldCount)
        {
            Values = new object[fieldCount];
        }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value;
        }
    }

    public class SqlCeResultSet : IDisposable
    {
        private readonly SqliteConnection _connection;
        private readonly SqliteTransaction _transaction;
        private readonly string _table;
        private readonly List<string> _columns = new List<string>();

        internal SqlCeResultSet(SqliteConnection connection, SqliteTransaction transaction, string table)
        {
            _connection = connection;
            _transaction = transaction;
            _table = table;
            using (var command = NewCommand())
            {
                command.CommandText = "SELECT * FROM [" + _table + "] LIMIT 0";
                using (var reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        _columns.Add(reader.GetName(i));
                }
            }
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(_columns.Count);
        }

        /// <summary>
        /// Writes the record's values as a new row; a field left unset, such as the identity, is
        /// filled by the database.
        /// </summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            var names = new List<string>();
            var values = new List<string>();
            using (var command = NewCommand())
            {
                for (int i = 0; i < _columns.Count; i++)
                {
                    if (record.Values[i] == null || record.Values[i] is DBNull)
                        continue;
                    names.Add("[" + _columns[i] + "]");
                    values.Add("@p" + i);
                    command.Parameters.Add(new SqliteParameter("@p" + i, record.Values[i]));
                }
                command.CommandText = names.Count == 0
                    ? "INSERT INTO [" + _table + "] DEFAULT VALUES"
                    : "INSERT INTO [" + _table + "] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Does nothing in this stub, while SQL Server Compact's Dispose closes the result set and
        /// releases it.
        /// </summary>
        public void Dispose()
        {
        }

        private SqliteCommand NewCommand()
        {
            var command = _connection.CreateCommand();
            command.Transaction = _transaction;
            return command;
        }
    }
}
