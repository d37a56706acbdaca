/*
 * Fixed repository locations, file-name fragments and mutable process-wide values, all read and
 * written statically by other classes. Callers join the fragments into paths: CreateRepoStructure
 * joins RepoDir, SearchPath and SearchPathArc to find a folder's index file, and
 * BinarySerialzation joins BackupDir, a source name, ContentXML, CurrentVersionNumber and DatExt
 * to name backup files. Every caller shares the settable properties, so a value set for one
 * operation stays visible to the next until it is overwritten.
 */
using System;
using System.IO;

namespace PersVcs
{
    internal class AppVars
    {
        /// <summary>
        /// These paths start with a backslash and name no drive, so on Windows they resolve against
        /// the root of the current drive, not the application folder. Each directory constant ends
        /// with a separator, so names can be appended directly.
        /// </summary>
        private const string REPO_DIR = @"\home\repository\";
        private const string TEMP_DIR = @"\home\temp\";
        private const string BACKUP_DIR = @"\home\backup\";
        private const string IMG_MIME_TXT = @"\home\repository\imageMime.txt";
        private const string TXT_MIME_TXT = @"\home\repository\textMime.txt";
        private const string EXTENSIONS_LIST = @"\home\repository\extensionsList.txt";
        /// <summary>
        /// Unlike the other lists, this one sits beside the executable. AppDomain BaseDirectory
        /// ends with a separator, so the file name is appended directly. The value is computed
        /// once, when the type is initialised.
        /// </summary>
        private static readonly string ILLEGAL_EXTENSIONS_LIST = GetAppPath() + "illegalExtensions.txt";
        private const string VERSION_CONTROL_XML = "Version_Control.xml";
        private const string FOLDERS_CREATED_DAT = "Files.dat";
        private const string PATHS_RECORDED_DAT = "Folders.dat";

        private const string SEARCH_PATH_ARC = "_Search_Path.dat";
        // Content files
        private const string CONTENT_XML = "Content_Ver_";
        /// <summary>
        /// Example from BinarySerialzation: source report.txt at version 3 gives
        /// report_Content_Ver_3_.dat under BackupDir.
        /// </summary>
        private const string CONTENT_FILE_XML_EXTENSION = "_.xml";
        private const string DAT_EXT = "_.dat";

        public static string SearchPath { get; set; }
        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static FileSystemEventArgs ChangedFile { get; set; }
        #region Global Variables

        public static string RevisionComment { get; set; }
        public static string SelectedGridItemPath { get; set; } // For identifying next version if any

        public static string RepoDir
        {
            get { return REPO_DIR; }
        }

        public static string TempDir
        {
            get { return TEMP_DIR; }
        }

        public static string BackupDir
        {
            get { return BACKUP_DIR; }
        }

        public static string VersionControlXML
        {
            get { return VERSION_CONTROL_XML; }
        }

        public static string ContentXML
        {
            get { return CONTENT_XML; }
        }

        public static string ContentFileXMLExtension
        {
            get { return CONTENT_FILE_XML_EXTENSION; }
        }

        public static string DatExt
        {
            get { return DAT_EXT; }
        }

        /// <summary>
        /// BinarySerialzation reads this when it names backup files, so it must hold the intended
        /// version before serialising or deserialising.
        /// </summary>
        public static int CurrentVersionNumber { get; set; }

        public static string ImgMimeTxtFile
        {
            get { return IMG_MIME_TXT; }
        }

        public static string TxtMimeTxtFile
        {
            get { return TXT_MIME_TXT; }
        }

        public static string ExtensionsListFile
        {
            get { return EXTENSIONS_LIST; }
        }

        public static string IllegalExtensionsListFile
        {
            get { return ILLEGAL_EXTENSIONS_LIST; }
        }

        public static string FoldersCreatedDat
        {
            get { return FOLDERS_CREATED_DAT; }
        }

        public static string PathsRecordedDat
        {
            get { return PATHS_RECORDED_DAT; }
        }

        public static string SearchPathArc
        {
            get { return SEARCH_PATH_ARC; }
        }

        #endregion

        #region Files
        /// <summary>
        /// Each of these reads its file again on every call and throws if the file is missing.
        /// Lines come back as they are, with no trimming and no removal of blank lines.
        /// </summary>
        public static string[] ImgMimeTxt()
        {
            return File.ReadAllLines(ImgMimeTxtFile);
        }

        public static string[] TxtMimeTxt()
        {
            return File.ReadAllLines(TxtMimeTxtFile);
        }

        public static string[] ExtensionsList()
        {
            return File.ReadAllLines(ExtensionsListFile);
        }

        public static string[] IllegalExtensionsList()
        {
            return File.ReadAllLines(IllegalExtensionsListFile);
        }
        #endregion
    }
}
