/*
 * Holds one process-wide SqlCeConnection to dvvcsdb.sdf in the application directory. The
 * connection is created lazily and reopened whenever it is not open, all under a lock. Changing
 * ConnectionString after the connection exists has no effect until the instance is replaced
 * through the setter.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace PersVcs
{
    public static class EntityBase
    {
        private static SqlCeConnection _connectionInstance;
        private static readonly object SyncLock;

        static EntityBase()
        {
            SyncLock = new object();
            ConnectionString = "Data Source=" + AppVars.GetAppPath() + "dvvcsdb.sdf";
        }

        public static string ConnectionString { get; set; }

        public static SqlCeConnection Connection
        {
            get
            {
                lock (SyncLock)
                {
                    if (_connectionInstance == null)
                    {
                        _connectionInstance = new SqlCeConnection(ConnectionString);
                    }

                    if (_connectionInstance.State != ConnectionState.Open)
                        _connectionInstance.Open();

                    return _connectionInstance;
                }
            }
            set
            {
                lock (SyncLock)
                {
                    _connectionInstance = value;
                }
            }
        }

        public static SqlCeCommand CreateCommand()
        {
            return CreateCommand(null);
        }

        /// <summary>
        /// The command uses the shared connection. A null transaction leaves the command
        /// unenlisted, which is what the parameterless overload does.
        /// </summary>
        public static SqlCeCommand CreateCommand(SqlCeTransaction transaction)
        {
            var command = Connection.CreateCommand();
            command.Transaction = transaction;

            return command;
        }
    }
}
