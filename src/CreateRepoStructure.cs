/*
 * Indexes a source folder into the repository the first time it is seen, and hands it to
 * ProcessExistingFiles on later runs. Indexing lists every file under the folder and gives each
 * allowed file its own GUID-named directory under RepoDir, registered through VersionControl. It
 * then writes three length-prefixed protobuf files. The last of these is the index file that the
 * next call looks for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace PersVcs
{
    internal class CreateRepoStructure
    {
        private const string AST = "*.*";
        private static string Separator { get { return @"\"; } }
           
        /// <summary>
        /// With byPass true, the existence check and the SearchPath update are skipped.
        /// AppVars.SearchPath must therefore already hold the folder name that the index file is
        /// named after.
        /// </summary>
        public void CheckExistingFiles(string path, bool byPass)
        {
            if (byPass)
            {
                GetFileListing(path);
                return;
            }
            // Takes the text after the last separator, so C:\docs\work (or /root/work under Mono)
            // gives "work"; a trailing separator gives an empty name.
            int pos = path.LastIndexOfAny(new[] { Separator[0], Path.DirectorySeparatorChar });
            // With no separator, pos is -1 and length becomes Length + 1, so the whole path is
            // taken as the name.
            int length = path.Length - pos;
            AppVars.SearchPath = path.Substring(pos + 1, length - 1);
            if (File.Exists(AppVars.RepoDir + AppVars.SearchPath + AppVars.SearchPathArc))
            {
                var di = new DirectoryInfo(AppVars.RepoDir);
                var info = di.GetFiles(AppVars.SearchPath + AppVars.SearchPathArc);
                if (info.Any())
                {
                    // Because of the break, only the first matching file is processed.
                    foreach (var fInfo in info)
                    {
                        ProcessExistingFiles.CheckForExistingFiles(fInfo.FullName);
                        break;
                    }
                }
            }
            else
            {
                // Recursing with byPass true runs the full listing, using the SearchPath just set
                // above.
                CheckExistingFiles(path, true);
            }
        }

        private static void GetFileListing(string path)
        {
            var dInfo = new DirectoryInfo(path);
            var flInfo = dInfo.GetFiles(AST, SearchOption.AllDirectories);
            // FileInfo.Extension includes the leading dot, so list entries must include it too.
            // The list file is read again for each file tested.
            var rpFiles = flInfo.Where(fileInfo => !AppVars.IllegalExtensionsList().Contains(fileInfo.Extension)).Select(fileInfo => fileInfo.FullName).ToList();
            CreateFolders(rpFiles);
        }

        private static void CreateFolders(IEnumerable<string> files)
        {
            // Set up lists for saving to file
            var folderName = new List<string>();
            var newPath = new List<string>();
            var fullSearch = new List<string>();
            foreach (var file in files)
            {
                var extension = Path.GetExtension(file);
                // Files are filtered again here, by extension and also by bare file name. A name
                // that appears in the illegal list is skipped whatever its extension.
                if (extension != null && AppVars.IllegalExtensionsList().Contains(extension))
                    continue;
                var fileName = Path.GetFileNameWithoutExtension(file);
                if (fileName != null && AppVars.IllegalExtensionsList().Contains(fileName))
                    continue;
                // A fresh GUID per file keeps same-named files from different subfolders in
                // separate directories. The three lists stay index-aligned, one entry per kept
                // file.
                var id = Guid.NewGuid().ToString();
                Directory.CreateDirectory(AppVars.RepoDir + id);
                folderName.Add(fileName + extension);
                newPath.Add(AppVars.RepoDir + id + Separator); // for path name
                fullSearch.Add(AppVars.RepoDir + id + Separator);
                VersionControl.SetVersionControlXml(fileName, file, AppVars.RepoDir + id + Separator);
            }
            // These are written only after the loop finishes, so an exception partway through
            // leaves GUID directories on disk but no record files.
            SerialiseCreatedFolders(folderName);
            SerialiseCreatedPaths(newPath);
            SerializeFullSearch(fullSearch, AppVars.SearchPath);
        }

        private static void SerialiseCreatedFolders(List<string> cFolder)
        {

            var cf = new CreatedFolders
            {
                CFolders = cFolder
            };

            var file = new FileStream(AppVars.RepoDir + AppVars.FoldersCreatedDat, FileMode.Create, FileAccess.Write);
            // Because of the Base128 length prefix, a reader must call DeserializeWithLengthPrefix
            // with the same style. FileMode.Create replaces any earlier record.
            Serializer.SerializeWithLengthPrefix(file, cf, PrefixStyle.Base128);
            file.Close();
        }

        private static void SerialiseCreatedPaths(List<string> cPath)
        {

            var cf = new CreatedPaths
            {
                CPath = cPath
            };

            var file = new FileStream(AppVars.RepoDir + AppVars.PathsRecordedDat, FileMode.Create, FileAccess.Write);
            Serializer.SerializeWithLengthPrefix(file, cf, PrefixStyle.Base128);
            file.Close();
        }

        private static void SerializeFullSearch(List<string> data, string srchFolder)
        {
            var sp = new SearchPath
            {
                CFull = data
            };

            // For example, SearchPath work gives \home\repository\work_Search_Path.dat, the exact
            // name CheckExistingFiles tests for.
            var file = new FileStream(AppVars.RepoDir + srchFolder + AppVars.SearchPathArc, FileMode.Create,FileAccess.Write);
            Serializer.SerializeWithLengthPrefix(file, sp, PrefixStyle.Base128);
            file.Close();
        }
    }
}
