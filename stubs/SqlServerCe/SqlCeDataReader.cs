// Stand-in for SQL Server Compact's SqlCeDataReader: reads SQLite rows with SQL Server Compact's types.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader _inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            _inner = inner;
        }

        public object this[string name]
        {
            get { return ToCe(_inner[name]); }
        }

        public bool Read()
        {
            return _inner.Read();
        }

        public bool IsDBNull(int ordinal)
        {
            return _inner.IsDBNull(ordinal);
        }

        public void Dispose()
        {
            _inner.Dispose();
        }

        /// <summary>
        /// SQLite hands back INTEGER columns (the identity) and COUNT(*) as Int64; the only integer
        /// type of this schema, INT, and COUNT(*) are Int32 in SQL Server Compact.
        /// </summary>
        internal static object ToCe(object value)
        {
            return value is long ? (object)Convert.ToInt32(value) : value;
        }
    }
}
