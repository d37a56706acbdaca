// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe, Windows only):
// opens the .sdf file as a SQLite database through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            // As with SQL Server Compact, a file that SqlCeEngine did not create is not opened.
            Inner = new SqliteConnection(connectionString + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(this);
        }
    }
}
