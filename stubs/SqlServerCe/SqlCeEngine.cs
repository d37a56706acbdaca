// Stand-in for SQL Server Compact's SqlCeEngine: creates the database file as an empty SQLite database.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        private readonly string _file;

        public SqlCeEngine(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            _file = (string)builder["Data Source"];
        }

        /// <summary>
        /// Like SQL Server Compact, refuses to overwrite a database file that already exists.
        /// </summary>
        public void CreateDatabase()
        {
            if (File.Exists(_file))
                throw new IOException("The database file already exists: " + _file);
            SqliteConnection.CreateFile(_file);
        }

        public void Dispose()
        {
        }
    }
}
