/*
 * Reads and writes rows of the Version table in a SQL Server Compact database, mapping each row to
 * a Version object with VerID, FileName, SrcLocation, RepoLocation and CurrentVersion. Each method
 * that runs SQL creates its own SqlCeCommand through EntityBase.CreateCommand and passes the
 * Transaction property. That transaction is the only state shared between calls, so a caller sets
 * it before the calls it should cover. List queries read rows with a data reader and return null
 * instead of an empty list when nothing matches, and an optional count argument becomes a TOP
 * clause. Inserts, updates and deletes bind values as typed parameters and turn C# nulls into
 * DBNull.
 */
namespace PersVcs {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Collections.Generic;

    /// repository for database table [Version]
    public class VersionRepository : IVersionRepository, IRepository<Version> {

        #region Constructors
        #endregion

        #region Transaction
        private SqlCeTransaction _transaction;
        /// <summary>
        /// Every command in this class is built with the value held here at the moment of the call,
        /// so changing it between calls moves later commands onto the new transaction while earlier
        /// ones keep the old one.
        /// </summary>
        public SqlCeTransaction Transaction {
            get {
                return _transaction;
            }
            set {
                _transaction = value;
            }
        }
        #endregion


        #region ToList, ToArray

        /// <summary>
        /// Converts instance to a <code>List</code>
        /// </summary>
        public List<Version> ToList()
        {

            // Reads the whole table in one pass of a forward-only reader and builds a fresh
            // Version object per row; the reader and command are disposed by the using blocks
            // before the list is returned.
            List<Version> returnList = new List<Version>();
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
             {
			   // SELECT * returns columns in table order, and the mapping below relies on VerID,
			   // FileName, SrcLocation, RepoLocation and CurrentVersion sitting at ordinals 0 to 4
			   // in that order.
			   command.CommandText = "SELECT * FROM Version";
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
                    Version temp = new Version();
                    // The null test uses the column ordinal while the value is read by column
                    // name, so both must refer to the same column; a DBNull in an int column
                    // becomes a null int? rather than failing the cast.
                    temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
					temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
					temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
					temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
					temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                    returnList.Add(temp);
                   }
				 }
            }
            // An empty table yields null, not an empty list, so callers must test for null before
            // using Count or iterating.
            return returnList.Count <= 0 ? null : returnList;
        }


        /// <summary>
        /// Converts instance to an Array
        /// </summary>
        public Version[] ToArray()
        {
            // Passes the null from ToList straight through, so an empty table gives a null array
            // rather than a zero-length one.
            var result = ToList();
            return result == null ? null : result.ToArray();
        }



        /// <summary>
        /// Converts instance to a <code>List</code> with a row limit
        /// </summary>
        public List<Version> ToList(int count)
        {

            // Same row mapping as ToList(), but the server stops after count rows; with no ORDER
            // BY, which rows come back is up to the database.
            List<Version> returnList = new List<Version>();
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			   // The int is formatted into the SQL text; for example count 5 gives SELECT TOP(5) *
			   // FROM Version, and count 0 returns no rows, so the method yields null.
			   command.CommandText = String.Format("SELECT TOP({0}) * FROM Version", count);
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
                    Version temp = new Version();
                    temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
					temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
					temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
					temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
					temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                    returnList.Add(temp);
                   }
				 }
                 // Returns from inside the using blocks, which still dispose the reader and
                 // command on the way out; no rows gives null.
                 return returnList.Count <= 0 ? null : returnList;
               }
        }


        /// <summary>
        /// Converts instance to an array with a row limit
        /// </summary>
        public Version[] ToArray(int count)
        {
            // A null from ToList(count) stays null here instead of becoming an empty array.
            var result = ToList(count);
            return result == null ? null : result.ToArray();
        }


        #endregion

        #region Select

        /// <summary>
        /// Returns every row whose VerID equals the argument, or the rows with a NULL VerID when
        /// the argument is null.
        /// </summary>
        public List<Version> SelectByVerID(int? verID) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   // A null argument switches to IS NULL because in SQL a comparison with = NULL is
			   // never true and would match nothing.
			   if(verID != null)
			   {
			        command.CommandText = "SELECT * FROM Version WHERE VerID=@VerID";
			        // The value is bound as an Int parameter rather than placed in the SQL text,
			        // so only the SQL string shape depends on the branch taken.
			        command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
					command.Parameters["@VerID"].Value = verID;
			   }
			   else {
			      command.CommandText = "SELECT * FROM Version WHERE VerID IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 // No matching rows gives null, the same convention as ToList.
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Alternate spelling of SelectByVerID that forwards the argument unchanged, null included.
        /// </summary>
        public List<Version> SelectByVerId(int? verId) {

            return SelectByVerID(verId);

        }


        /// <summary>
        /// Forwards to the row-limited SelectByVerID(int?, int), so the count becomes a TOP clause
        /// there.
        /// </summary>
        public List<Version> SelectByVerId(int? verId, int count) {

            return SelectByVerID(verId, count);

        }


        /// <summary>
        /// Same pattern as SelectByVerID, with the file name bound as NVarChar; a null name selects
        /// rows whose FileName IS NULL.
        /// </summary>
        public List<Version> SelectByFileName(string fileName) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(fileName != null)
			   {
			        command.CommandText = "SELECT * FROM Version WHERE FileName=@FileName";
			        command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
					command.Parameters["@FileName"].Value = fileName;
			   }
			   else {
			      command.CommandText = "SELECT * FROM Version WHERE FileName IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Same pattern as SelectByFileName, filtering on SrcLocation and matching IS NULL when the
        /// argument is null.
        /// </summary>
        public List<Version> SelectBySrcLocation(string srcLocation) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(srcLocation != null)
			   {
			        command.CommandText = "SELECT * FROM Version WHERE SrcLocation=@SrcLocation";
			        command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
					command.Parameters["@SrcLocation"].Value = srcLocation;
			   }
			   else {
			      command.CommandText = "SELECT * FROM Version WHERE SrcLocation IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Same pattern, filtering on RepoLocation with an NVarChar parameter or IS NULL.
        /// </summary>
        public List<Version> SelectByRepoLocation(string repoLocation) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(repoLocation != null)
			   {
			        command.CommandText = "SELECT * FROM Version WHERE RepoLocation=@RepoLocation";
			        command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
					command.Parameters["@RepoLocation"].Value = repoLocation;
			   }
			   else {
			      command.CommandText = "SELECT * FROM Version WHERE RepoLocation IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Same pattern with an Int parameter on CurrentVersion; a null argument selects rows whose
        /// CurrentVersion IS NULL.
        /// </summary>
        public List<Version> SelectByCurrentVersion(int? currentVersion) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(currentVersion != null)
			   {
			        command.CommandText = "SELECT * FROM Version WHERE CurrentVersion=@CurrentVersion";
			        command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
					command.Parameters["@CurrentVersion"].Value = currentVersion;
			   }
			   else {
			      command.CommandText = "SELECT * FROM Version WHERE CurrentVersion IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        #endregion

        #region SelectBy***Limited

        /// <summary>
        /// Row-limited form of SelectByVerID: the filter value is still a parameter, while count is
        /// joined into the SQL text as a number.
        /// </summary>
        public List<Version> SelectByVerID(int? verID, int count) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(verID != null)
			   {
			        // For example, count 3 and verID 7 give SELECT TOP(3) * FROM Version WHERE
			        // VerID=@VerID with @VerID bound to 7; because count is an int, only digits
			        // and a sign can enter the text this way.
			        command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE VerID=@VerID";
			        command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
					command.Parameters["@VerID"].Value = verID;
			   }
			   else {
			      // A null verID keeps the TOP limit and uses IS NULL, since = NULL would match no
			      // row.
			      command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE VerID IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 // Null when nothing matched, even though a limit was asked for.
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Row-limited FileName filter; for example count 10 with a null name runs SELECT TOP(10) *
        /// FROM Version WHERE FileName IS NULL.
        /// </summary>
        public List<Version> SelectByFileName(string fileName, int count) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(fileName != null)
			   {
			        command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE FileName=@FileName";
			        command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
					command.Parameters["@FileName"].Value = fileName;
			   }
			   else {
			      command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE FileName IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Row-limited SrcLocation filter, built the same way as SelectByFileName(string, int).
        /// </summary>
        public List<Version> SelectBySrcLocation(string srcLocation, int count) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(srcLocation != null)
			   {
			        command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE SrcLocation=@SrcLocation";
			        command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
					command.Parameters["@SrcLocation"].Value = srcLocation;
			   }
			   else {
			      command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE SrcLocation IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Row-limited RepoLocation filter, built the same way as the other limited string filters.
        /// </summary>
        public List<Version> SelectByRepoLocation(string repoLocation, int count) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(repoLocation != null)
			   {
			        command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE RepoLocation=@RepoLocation";
			        command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
					command.Parameters["@RepoLocation"].Value = repoLocation;
			   }
			   else {
			      command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE RepoLocation IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        /// <summary>
        /// Row-limited CurrentVersion filter with an Int parameter, or IS NULL when the argument is
        /// null.
        /// </summary>
        public List<Version> SelectByCurrentVersion(int? currentVersion, int count) {
		  List<Version> returnList = new List<Version>();		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
			  
			   if(currentVersion != null)
			   {
			        command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE CurrentVersion=@CurrentVersion";
			        command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
					command.Parameters["@CurrentVersion"].Value = currentVersion;
			   }
			   else {
			      command.CommandText = "SELECT TOP(" + count + ") * FROM Version WHERE CurrentVersion IS NULL";
			   }
			   
               using (SqlCeDataReader reader = command.ExecuteReader())
			    {
                 while (reader.Read())
                 {
				   Version temp = new Version();
			       temp.VerID = reader.IsDBNull(0) ? (int?)null : (int)reader["VerID"];
				   temp.FileName = reader.IsDBNull(1) ? null : reader["FileName"] as string;
				   temp.SrcLocation = reader.IsDBNull(2) ? null : reader["SrcLocation"] as string;
				   temp.RepoLocation = reader.IsDBNull(3) ? null : reader["RepoLocation"] as string;
				   temp.CurrentVersion = reader.IsDBNull(4) ? (int?)null : (int)reader["CurrentVersion"];
                   returnList.Add(temp);
                   }
				 }
                 return returnList.Count <= 0 ? null : returnList;
				 
				}
        }


        #endregion

        #region DeleteBy***

        /// <summary>
        /// Alternate spelling that forwards to DeleteByVerID and returns its count of deleted rows.
        /// </summary>
        public int DeleteByVerId(int? verId) {

            return DeleteByVerID(verId);

        }


        #endregion

        #region Create
        /// <summary>
        /// Copies the four data fields into the five-argument-free overload; item.VerID is not
        /// passed, so the inserted row gets whatever VerID the column supplies itself.
        /// </summary>
        public void Create(Version item) {
			this.Create(item.FileName, item.SrcLocation, item.RepoLocation, item.CurrentVersion);
		}

        /// <summary>
        /// Runs a schema change on the Version table outside the row methods; it goes through the
        /// same Transaction as every other command.
        /// </summary>
        public void ResetId()
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // Re-declares VerID as an identity column with seed 1 and step 1.
                command.CommandText = "ALTER TABLE Version ALTER COLUMN VerID IDENTITY (1,1)";
                command.ExecuteNonQuery();
            }
        }


		/// <summary>
		/// Inserts one row without a VerID after checking string lengths; a failing check throws
		/// before any command is created, so nothing is written.
		/// </summary>
		public void Create(String fileName, String srcLocation, String repoLocation, int? currentVersion) {
		  
		  // Null is accepted and later stored as DBNull; only a non-null string longer than
		  // Version.FileNameMaxLength is rejected, so a string of exactly the maximum length
		  // passes.
		  if(fileName != null && fileName.Length > Version.FileNameMaxLength)
		     throw new ArgumentException("Max length for FileName is " + Version.FileNameMaxLength);
		  if(srcLocation != null && srcLocation.Length > Version.SrcLocationMaxLength)
		     throw new ArgumentException("Max length for SrcLocation is " + Version.SrcLocationMaxLength);
		  if(repoLocation != null && repoLocation.Length > Version.RepoLocationMaxLength)
		     throw new ArgumentException("Max length for RepoLocation is " + Version.RepoLocationMaxLength);
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    // VerID is left out of the column list, so its value comes from the column itself.
		    command.CommandText = "INSERT INTO [Version] (FileName, SrcLocation, RepoLocation, CurrentVersion) " + 
								  " VALUES (@FileName, @SrcLocation, @RepoLocation, @CurrentVersion)";
		    command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
			// The cast to object lets both branches of the conditional share one type, so a null
			// string is sent as DBNull.Value and any other string as itself.
			command.Parameters["@FileName"].Value = fileName == null ? DBNull.Value : (object)fileName;
			command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@SrcLocation"].Value = srcLocation == null ? DBNull.Value : (object)srcLocation;
			command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@RepoLocation"].Value = repoLocation == null ? DBNull.Value : (object)repoLocation;
			command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
			// A null int? becomes DBNull.Value; otherwise the boxed int is sent.
			command.Parameters["@CurrentVersion"].Value = (currentVersion == null) ? DBNull.Value : (object)currentVersion;
		    
		    command.ExecuteNonQuery();
          }
        }


		/// <summary>
		/// Same as the four-value Create, but also writes the given VerID explicitly, binding
		/// DBNull when it is null.
		/// </summary>
		public void Create(int? verID, String fileName, String srcLocation, String repoLocation, int? currentVersion) {
		  
		  if(fileName != null && fileName.Length > Version.FileNameMaxLength)
		     throw new ArgumentException("Max length for FileName is " + Version.FileNameMaxLength);
		  if(srcLocation != null && srcLocation.Length > Version.SrcLocationMaxLength)
		     throw new ArgumentException("Max length for SrcLocation is " + Version.SrcLocationMaxLength);
		  if(repoLocation != null && repoLocation.Length > Version.RepoLocationMaxLength)
		     throw new ArgumentException("Max length for RepoLocation is " + Version.RepoLocationMaxLength);
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    // Here VerID is named in the column list, so the supplied value is written instead of
		    // one produced by the column.
		    command.CommandText = "INSERT INTO [Version] (VerID, FileName, SrcLocation, RepoLocation, CurrentVersion) " + 
								  " VALUES (@VerID, @FileName, @SrcLocation, @RepoLocation, @CurrentVersion)";
		    command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
			command.Parameters["@VerID"].Value = (verID == null) ? DBNull.Value : (object)verID;
		    command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
			command.Parameters["@FileName"].Value = fileName == null ? DBNull.Value : (object)fileName;
			command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@SrcLocation"].Value = srcLocation == null ? DBNull.Value : (object)srcLocation;
			command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@RepoLocation"].Value = repoLocation == null ? DBNull.Value : (object)repoLocation;
			command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
			command.Parameters["@CurrentVersion"].Value = (currentVersion == null) ? DBNull.Value : (object)currentVersion;
		    
		    command.ExecuteNonQuery();
          }
        }


        /// <summary>
        /// Inserts many rows through an updatable result set opened directly on the table,
        /// bypassing SQL text entirely.
        /// </summary>
        public void Create(IEnumerable<Version> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // TableDirect makes CommandText the table name instead of a query, so the result
                // set maps straight onto the Version table's columns.
                command.CommandType = CommandType.TableDirect;
                command.CommandText = "Version";
                using (SqlCeResultSet resultset =
                command.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    // One record buffer is created and reused for every item; each loop pass
                    // overwrites ordinals 1 to 4 before inserting.
                    SqlCeUpdatableRecord record = resultset.CreateRecord();
                    foreach (Version item in items)
                    {
						// Ordinal 0 (VerID) is never set, and ordinals 1 to 4 must match the
						// table's column order of FileName, SrcLocation, RepoLocation and
						// CurrentVersion.
						record.SetValue(1, item.FileName);
						record.SetValue(2, item.SrcLocation);
						record.SetValue(3, item.RepoLocation);
						record.SetValue(4, item.CurrentVersion);

                        // Each Insert writes the record's current values as a new row; rows
                        // inserted before an exception stay inserted unless the surrounding
                        // transaction is rolled back.
                        resultset.Insert(record);
                    }
                }//using
            }//using
        }
		#endregion

		#region Delete

        /// <summary>
        /// Deletes the row whose VerID matches the item's; the other fields of the item play no
        /// part in the match.
        /// </summary>
        public void Delete(Version item) {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
	            command.CommandText = "DELETE FROM [Version] WHERE VerID = @VerID";    
				command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
				// A null VerID is sent as DBNull and compared with =, which in SQL matches no row,
				// so nothing is deleted.
				command.Parameters["@VerID"].Value = item.VerID == null ? DBNull.Value : (object)item.VerID;
				
                command.ExecuteNonQuery();
            }                

        }



        /// <summary>
        /// Deletes many rows with one prepared command, changing only the VerID parameter between
        /// runs.
        /// </summary>
        public void Delete(IEnumerable<Version> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
           	{
	            command.CommandText = "DELETE FROM [Version] WHERE VerID = @VerID";    
				command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
				// Prepare is called once before the loop, so the same statement runs for every
				// item with just the bound value changed.
				command.Prepare();
		 	    foreach (Version item in items) {
				    // Each item runs as its own DELETE; if one throws, the deletes already run
				    // stay done unless the enclosing transaction is rolled back.
				    command.Parameters["@VerID"].Value = item.VerID == null ? DBNull.Value : (object)item.VerID;

                    command.ExecuteNonQuery();
                }

            }                

        }



		#endregion
        #region DeleteBy***

        #region DeleteByVerID
        /// <summary>
        /// Returns the number of rows removed as reported by ExecuteNonQuery, for example 0 when no
        /// row has that VerID.
        /// </summary>
        public int DeleteByVerID(int? verID) {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version] WHERE VerID=@VerID";
		    command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
			// Unlike SelectByVerID, a null argument is not turned into IS NULL; it is bound as
			// DBNull and compared with =, which matches no row, so the result is 0.
			command.Parameters["@VerID"].Value = (verID == null) ? DBNull.Value : (object)verID;
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion


        #region DeleteByFileName
        /// <summary>
        /// Deletes every row with this exact FileName and returns how many went; a null name
        /// compares with = NULL and so deletes nothing.
        /// </summary>
        public int DeleteByFileName(String fileName) {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version] WHERE FileName=@FileName";
		    command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
			command.Parameters["@FileName"].Value = fileName == null ? DBNull.Value : (object)fileName;
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion


        #region DeleteBySrcLocation
        /// <summary>
        /// Same as DeleteByFileName but keyed on SrcLocation; the returned count may be several
        /// rows when locations repeat.
        /// </summary>
        public int DeleteBySrcLocation(String srcLocation) {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version] WHERE SrcLocation=@SrcLocation";
		    command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@SrcLocation"].Value = srcLocation == null ? DBNull.Value : (object)srcLocation;
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion


        #region DeleteByRepoLocation
        /// <summary>
        /// Same as DeleteByFileName but keyed on RepoLocation, returning the number of deleted
        /// rows.
        /// </summary>
        public int DeleteByRepoLocation(String repoLocation) {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version] WHERE RepoLocation=@RepoLocation";
		    command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
			command.Parameters["@RepoLocation"].Value = repoLocation == null ? DBNull.Value : (object)repoLocation;
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion


        #region DeleteByCurrentVersion
        /// <summary>
        /// Deletes by CurrentVersion with an Int parameter; a null argument goes through = as
        /// DBNull and matches no row.
        /// </summary>
        public int DeleteByCurrentVersion(int? currentVersion) {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version] WHERE CurrentVersion=@CurrentVersion";
		    command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
			command.Parameters["@CurrentVersion"].Value = (currentVersion == null) ? DBNull.Value : (object)currentVersion;
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion


		#endregion


		#region Purge
        /// <summary>
        /// Removes every row in the table and returns the count removed, for example 0 on an empty
        /// table.
        /// </summary>
        public int Purge() {
		  
		  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
            
		    command.CommandText = "DELETE FROM [Version]";
		    
            return command.ExecuteNonQuery();
          }
        }
		#endregion

		#region Update
        /// <summary>
        /// Overwrites all four data columns of the row whose VerID matches the item; fields that
        /// are null on the item are written as NULL, not left unchanged.
        /// </summary>
        public void Update(Version item) {
			
			  using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
				// The result of ExecuteNonQuery is not checked, so an item whose VerID matches no
				// row updates nothing and raises no error.
				command.CommandText = "UPDATE [Version] SET FileName = @FileName, SrcLocation = @SrcLocation, RepoLocation = @RepoLocation, CurrentVersion = @CurrentVersion"                                   
									  + " WHERE VerID = @VerID";                                   
				command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
				// A null VerID is sent as DBNull and compared with =, which matches no row.
				command.Parameters["@VerID"].Value = item.VerID == null ? DBNull.Value : (object)item.VerID;
				command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
  				command.Parameters["@FileName"].Value = item.FileName == null ? DBNull.Value : (object)item.FileName;
 				command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
  				command.Parameters["@SrcLocation"].Value = item.SrcLocation == null ? DBNull.Value : (object)item.SrcLocation;
 				command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
  				command.Parameters["@RepoLocation"].Value = item.RepoLocation == null ? DBNull.Value : (object)item.RepoLocation;
				command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
				command.Parameters["@CurrentVersion"].Value = item.CurrentVersion == null ? DBNull.Value : (object)item.CurrentVersion;
				command.ExecuteNonQuery();
			}
		}



        /// <summary>
        /// Updates many rows with one prepared command, rebinding all five parameters for each
        /// item.
        /// </summary>
        public void Update(IEnumerable<Version> items)
        {
			using (SqlCeCommand command = EntityBase.CreateCommand(Transaction)) {
				command.CommandText = "UPDATE [Version] SET FileName = @FileName, SrcLocation = @SrcLocation, RepoLocation = @RepoLocation, CurrentVersion = @CurrentVersion"                                   
									  + " WHERE VerID = @VerID";                                   
				command.Parameters.Add("@VerID", System.Data.SqlDbType.Int);
				command.Parameters.Add("@FileName", System.Data.SqlDbType.NVarChar);
				command.Parameters.Add("@SrcLocation", System.Data.SqlDbType.NVarChar);
				command.Parameters.Add("@RepoLocation", System.Data.SqlDbType.NVarChar);
				command.Parameters.Add("@CurrentVersion", System.Data.SqlDbType.Int);
				// All parameters are added before Prepare so the prepared statement knows every
				// placeholder; the loop then only sets values.
				command.Prepare();
				// Each item runs as a separate UPDATE; items updated before an exception keep
				// their changes unless the enclosing transaction is rolled back.
				foreach (Version item in items) {
					command.Parameters["@VerID"].Value = item.VerID == null ? DBNull.Value : (object)item.VerID;
					command.Parameters["@FileName"].Value = item.FileName == null ? DBNull.Value : (object)item.FileName;
					command.Parameters["@SrcLocation"].Value = item.SrcLocation == null ? DBNull.Value : (object)item.SrcLocation;
					command.Parameters["@RepoLocation"].Value = item.RepoLocation == null ? DBNull.Value : (object)item.RepoLocation;
					command.Parameters["@CurrentVersion"].Value = item.CurrentVersion == null ? DBNull.Value : (object)item.CurrentVersion;
					command.ExecuteNonQuery();
				}
			}
		}
		#endregion

		#region Count
        /// <summary>
        /// Returns the total number of rows in the table, regardless of any filter.
        /// </summary>
        public int Count()
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
				command.CommandText = "SELECT COUNT(*) FROM Version";
                // COUNT(*) comes back from ExecuteScalar as a boxed int, which the cast unboxes;
                // an empty table gives 0 rather than null.
                return (int)command.ExecuteScalar();
            }
        }
		#endregion


		

		
    } //End of Class

}//End of Namespace    
