// Stand-in for SQL Server Compact's SqlCeCommand and its parameters: runs the SQL Server Compact
// dialect that the program sends on SQLite.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection _inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner)
        {
            _inner = inner;
        }

        public DbParameter this[string name]
        {
            get { return _inner[name]; }
        }

        /// <summary>
        /// SQLite stores each value by its own type, so the declared type is not needed.
        /// </summary>
        public DbParameter Add(string name, SqlDbType type)
        {
            var parameter = new SqliteParameter(name);
            _inner.Add(parameter);
            return parameter;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private static readonly Regex Identity = new Regex(
            @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s*PRIMARY\s+KEY", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(
            @"^\s*SELECT\s+TOP\s*\(\s*(\d+)\s*\)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex IdentityReset = new Regex(
            @"^\s*ALTER\s+TABLE\s+\[?(\w+)\]?\s+ALTER\s+COLUMN\s+\[?\w+\]?\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s*$", RegexOptions.IgnoreCase);

        private readonly SqliteCommand _inner;
        private SqlCeTransaction _transaction;

        internal SqlCeCommand(SqlCeConnection connection)
        {
            _inner = connection.Inner.CreateCommand();
            Parameters = new SqlCeParameterCollection(_inner.Parameters);
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeTransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                _inner.Transaction = value == null ? null : value.Inner;
            }
        }

        public int ExecuteNonQuery()
        {
            var reset = IdentityReset.Match(CommandText);
            if (!reset.Success)
                return Translated().ExecuteNonQuery();

            // The identity restarts at 1 once SQLite forgets the table's AUTOINCREMENT counter.
            using (var command = _inner.Connection.CreateCommand())
            {
                command.Transaction = _inner.Transaction;
                command.CommandText = "DELETE FROM sqlite_sequence WHERE name = @name";
                command.Parameters.Add(new SqliteParameter("@name", reset.Groups[1].Value));
                command.ExecuteNonQuery();
                return -1;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(Translated().ExecuteReader());
        }

        public object ExecuteScalar()
        {
            return SqlCeDataReader.ToCe(Translated().ExecuteScalar());
        }

        /// <summary>
        /// Only a table opened with CommandType.TableDirect: CommandText names the table.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            return new SqlCeResultSet(_inner.Connection, _inner.Transaction, CommandText);
        }

        public void Prepare()
        {
            Translated().Prepare();
        }

        public void Dispose()
        {
            _inner.Dispose();
        }

        /// <summary>
        /// "INT IDENTITY(1,1) PRIMARY KEY" becomes SQLite's AUTOINCREMENT key, and "SELECT TOP(n) …"
        /// becomes "SELECT … LIMIT n"; the rest of the dialect is the same in SQLite.
        /// </summary>
        private SqliteCommand Translated()
        {
            var sql = Identity.Replace(CommandText, "INTEGER PRIMARY KEY AUTOINCREMENT");
            _inner.CommandText = Top.Replace(sql, "SELECT$2 LIMIT $1");
            return _inner;
        }
    }
}
