using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ProtoBuf;
// ReSharper disable UnusedParameter.Local

namespace PersVcs
{
   public interface ICreatedPaths
   {
      [ProtoMember(1)]
      List<string> CPath { get; set; }
   }

   /// <summary>
   /// ExtensionData is redeclared with new to keep the IExtensibleDataObject member on this
   /// interface.
   /// </summary>
   public interface ICreatedFolders : IExtensibleDataObject
   {
      [ProtoMember( 1 )] 
      List<string> CFolders { get; set; }
      new ExtensionDataObject ExtensionData { get; set; }
   }

   public class WatchDir
   {
      private const string AST = "*.*";
      /// <summary>
      /// _repoPath is shared static state set by GetPath; OnChanged handles one event at a time, so
      /// overlapping events from the watcher threads do not overwrite it.
      /// </summary>
      private static string _repoPath = string.Empty;

      /// <summary>
      /// The function that detects the changes and calls a routine.
      /// </summary>
      /// <param name="e">The FileSystemEventArgs that we pass to the function.</param>
      /// <exclude />
      public static void ProcessChanges( FileSystemEventArgs e )
      {
         var name = Path.GetFileNameWithoutExtension( e.FullPath );
         VersionControl.SetVersionControlXml( name, e.FullPath, _repoPath );
      }

      /// <summary>
      /// Instantiate the FileSystemWatcher with a given path
      /// </summary>
      /// <param name="path">The path to watch.</param>
      /// <exclude />
      public static void StartWatcher( string path )
      {
         // A missing path ends the method quietly, with no watcher and no message.
         if( !Directory.Exists( path ) )
         {
            return;
         }
// ReSharper disable RedundantNameQualifier         
         var fsWatcher = new System.IO.FileSystemWatcher( path , AST )
// ReSharper restore RedundantNameQualifier
         {
            NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite,
            EnableRaisingEvents = true,
            IncludeSubdirectories = true
         };
         // Add event handlers.
         fsWatcher.Changed += OnChanged;
         // OnRenamed has an empty body, so renames raise no action.
         fsWatcher.Renamed += OnRenamed;
         MessageBox.Show( "File Watcher Activated. Path = " + path );
      }

      private static string CheckHash( string file )
      {
// ReSharper disable once PossibleNullReferenceException
         var s = new System.Xml.Serialization.XmlSerializer( typeof( VersionControlClass ) );
         // XmlResolver is set to null so no external entities or DTDs are fetched while reading
         // the record.
         VersionControlClass vers;
         using( var tr = new System.Xml.XmlTextReader( file ) )
         {
            tr.XmlResolver = null;
            vers = (VersionControlClass)s.Deserialize( tr );
         }
         // The stored hash is returned for comparison with Hasher.HashFile of the live file.
         return vers.Md5Hash;
      }

      /// <summary>
      /// This function opens the two protobuf saved files for a _repoPath search within these files.
      /// </summary>
      /// <param name="e">FileSystemEventArgs used in the GetPath function.</param>
      /// <exclude />
      private static void GetPathFolderData( FileSystemEventArgs e )
      {
         CreatedFolders folders;
         CreatedPaths paths;
         // Each data file holds a Base128 length-prefixed message, so it must be read with the
         // same prefix style it was written with.
         using( FileStream fs = File.OpenRead( AppVars.RepoDir + AppVars.FoldersCreatedDat ) )
         {
            folders = Serializer.DeserializeWithLengthPrefix <CreatedFolders>( fs , PrefixStyle.Base128 );
         }
         using ( FileStream fs = File.OpenRead( AppVars.RepoDir + AppVars.PathsRecordedDat ) )
         {
            paths = Serializer.DeserializeWithLengthPrefix <CreatedPaths> ( fs , PrefixStyle.Base128 );
         }
         // Either data file can yield null, and both lists are needed for the lookup below.
         if( folders.IsNull() || paths.IsNull() )
         {
            MessageBox.Show( "Deserialzation FAILED, check if folder /home/repository/ is writable" );
            return;
         }
         var cDirs = folders.CFolders;
         var cPaths = paths.CPath;
         GetPath( cDirs , cPaths , e );
      }

      /// <summary>
      /// This function does the actual search for it being within the dat record.
      /// </summary>
      /// <param name="cFolders">This is the list of <see cref="CreatedFolders"/> containing a string.</param>
      /// <param name="cPaths">This is the list of <see cref="CreatedPaths"/> containing a string.</param>
      /// <param name="e">The FileSystemEventArgs that we need for the index location, etc.</param>
      /// <exclude />
      private static void GetPath( List<string> cFolders , List<string> cPaths , FileSystemEventArgs e )
      {
         // e.Name of a file in a subfolder holds its relative path; the list holds bare file names.
         var fileName = Path.GetFileName( e.Name );
         // ReSharper disable once AssignNullToNotNullAttribute
         _repoPath = cFolders.Contains( fileName ) == true ? cPaths[cFolders.IndexOf( fileName )] : null;
      }
      /// <summary>
      /// This function copies a file from wherever it lives to the jail, it adds a line to the version control xml file that
      /// creates a record for hashing, and pops a window asking for a possible comment (might not use this feature, though). 
      /// </summary>
      /// <param name="sender"><see cref="object"/></param>
      /// <param name="e"><see cref="FileSystemEventArgs"/></param>
      /// <exclude />
      // One save raises several Changed events: the next waits until the comment of the first is
      // recorded, then finds the hash unchanged and asks nothing.
      [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
      private static void OnChanged( object sender , FileSystemEventArgs e )
      {
         // Only Changed events for files that still exist go on; a delete or a path gone before
         // the handler runs ends here.
         if( object.Equals( e.ChangeType , WatcherChangeTypes.Changed) == false || e.FullPath.FileExists() == false )
         {
            return;
         }
         var name = Path.GetFileNameWithoutExtension( e.FullPath );

         // This must run before any use of _repoPath, since it sets _repoPath from the stored folder and
         // path lists for this event.
         GetPathFolderData( e );
         // When the target folder is set but missing, it is created and the first record written;
         // no hash compare is done, as nothing is stored yet to compare with.
         if( _repoPath.IsNotNullOrEmpty() && _repoPath.FolderExists() == false )
         {
            Directory.CreateDirectory( _repoPath );
            VersionControl.SetVersionControlXml( name , e.FullPath , _repoPath );
            return;
         }
         // A file that is not in the stored list has no record to compare with.
         if( _repoPath.IsNotNullOrEmpty() == false )
         {
            return;
         }
         var lastHash = CheckHash( _repoPath + AppVars.VersionControlXML );
         var currentHash = Hasher.HashFile( e.FullPath );
         // Equal hashes mean the write changed no content, so the user is not asked for a comment.
         if( object.Equals( lastHash , currentHash ) == true )
         {
            return;
         }
         // The event is stored in AppVars before the dialog opens so the comment form can read
         // which file changed.
         AppVars.ChangedFile = e;
         var rev = new RevComment();
         // ShowDialog blocks this watcher callback until the user closes the form.
         rev.ShowDialog();
                  // ReSharper restore PossibleNullReferenceException
      }

      /// <summary>
      /// A placeholder, just in case we need it for some reason.
      /// </summary>
      /// <param name="sender">Object</param>
      /// <param name="e">RenamedEventArgs</param>
      /// <exclude />
      private static void OnRenamed( object sender , RenamedEventArgs e )
      {
      }

   }

   public interface IDataRepository : IDisposable
   {
      IVersionRepository Version { get; }
      SqlCeTransaction BeginTransaction();
      void Commit();
      void Rollback();
   }

   public interface IVersionRepository : IRepository<Version>
   {
      SqlCeTransaction Transaction { get; set; }
      List<Version> SelectByVerId( int? verId );
      List<Version> SelectByVerId( int? verId, int count );
      List<Version> SelectByFileName( string fileName );
      List<Version> SelectByFileName( string fileName, int count );
      List<Version> SelectBySrcLocation( string srcLocation );
      List<Version> SelectBySrcLocation( string srcLocation, int count );
      List<Version> SelectByRepoLocation( string repoLocation );
      List<Version> SelectByRepoLocation( string repoLocation, int count );
      List<Version> SelectByCurrentVersion( int? currentVersion );
      List<Version> SelectByCurrentVersion( int? currentVersion, int count );
      int DeleteByVerId( int? verId );
      int DeleteByFileName( string fileName );
      int DeleteBySrcLocation( string srcLocation );
      int DeleteByRepoLocation( string repoLocation );
      int DeleteByCurrentVersion( int? currentVersion );
      void ResetId();
      /// <summary>
      /// This overload leaves the id to the store; the other takes an explicit verId.
      /// </summary>
      void Create( string fileName, string srcLocation, string repoLocation, int? currentVersion );
      void Create( int? verId, string fileName, string srcLocation, string repoLocation, int? currentVersion );
   }
}
