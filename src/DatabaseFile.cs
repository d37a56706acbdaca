/*
 * Creates the SQL Server Compact database file named by EntityBase.ConnectionString, then adds the
 * Version table inside a transaction. Any exception in either step is swallowed, and the method
 * then returns 0.
 */
using System;
using System.Data.SqlServerCe;

namespace PersVcs
{
    public static class DatabaseFile
    {
 
        public static int CreateDatabase()
        {

            #region Setup database
            var numOfRowsInserted = 0;

            // Create & configure database
            try
            {
                using (var engine = new SqlCeEngine(EntityBase.ConnectionString))
                {
                    // SqlCeEngine.CreateDatabase throws if the file already exists, which lands in
                    // the catch and skips table creation.
                    engine.CreateDatabase();
                }

                // This must come after the engine call: the Connection getter opens the
                // connection, and that needs the file to exist.
                using (var transaction = EntityBase.Connection.BeginTransaction())
                {
                    using (var command = EntityBase.CreateCommand(transaction))
                    {

                        command.CommandText = "CREATE TABLE [Version](VerID INT IDENTITY(1,1) " +
                                              "PRIMARY KEY NOT NULL," +
                                              "FileName NVARCHAR(50), " +
                                              "SrcLocation NVARCHAR(300), " +
                                              "RepoLocation NVARCHAR(100), " +
                                              "CurrentVersion INT)";
                        numOfRowsInserted += command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
            }
            catch
            {
                // database already exists
            }
            #endregion


            return numOfRowsInserted;
        }
    }
}
