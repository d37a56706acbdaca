using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PersVcs
{
    class ProcessExistingFiles
    {
        /// <summary>
        /// Reads the folder list, records a new version for each source whose hash changed, then
        /// rewrites both lists.
        /// </summary>
        public static void CheckForExistingFiles(string datFile)
        {
            var searchPath = GetFileListing(datFile);
            var cFolder = new List<string>();
            var cPath = new List<string>();

            /* Get the root folders that already contain version files */
            foreach (string s in searchPath)
            {
                //search for the version control file inside the repository folder
                //if it exist it is an existing folder that contains versions!
                if (File.Exists(s + AppVars.VersionControlXML))
                {
                    var xmlDeserializer = new XmlSerializer(typeof(VersionControlClass));
                    VersionControlClass vc;
                    using (var xmlReader = new XmlTextReader(s + AppVars.VersionControlXML))
                    {
                        xmlReader.XmlResolver = null;
                        vc = (VersionControlClass)xmlDeserializer.Deserialize(xmlReader);
                    }

                    var fileName = Path.GetFileName(vc.SrcLocation);
                    cFolder.Add(fileName);
                    cPath.Add(vc.RepoLocation);

                    //at this point we have the location of VersionControl.xml in vc
                    //VC now holds the latest version info

                    //Compare MD5 in source file (vc) with hash of orig source file
                    if (CheckHash(vc)) //compare hash and then create entity
                    {
                        new CreateEntity(vc);
                    }
                    else //changes found - new version needed
                    {
                        //create a new version control (capture changes, create new .xml and its
                        //row in the database with the next number, e.g. 3 becomes 4)
                        VersionControl.SetVersionControlXml(fileName, vc.SrcLocation, vc.RepoLocation);
                    }
                }
            }
            // Both files are overwritten, so an empty list replaces the earlier content.
            SerialiseCreatedFolders(cFolder);
            SerialiseCreatedPaths(cPath);
        }

        //Compare hash from VersionControl (vc) with source...
        private static bool CheckHash(VersionControlClass vc)
        {
            // Throws if the source file no longer exists.
            var currentHash = Hasher.HashFile(vc.SrcLocation);
            var lastHash = vc.Md5Hash;
            // The comparison is ordinal and case-sensitive, so the stored hash must be in the same
            // lowercase hex form.
            return lastHash.Equals(currentHash);
        }

        private static IEnumerable<string> GetFileListing(string datFile)
        {
            SearchPath searchPath;
            using (var file = File.OpenRead(datFile))
            {
                // Must use the same Base128 length prefix style the file was written with.
                searchPath = ProtoBuf.Serializer.DeserializeWithLengthPrefix<SearchPath>(file, ProtoBuf.PrefixStyle.Base128);
            }
            return searchPath.CFull;
        }

        /// <summary>
        /// Create a list of root folders containing version files
        /// This will be used to identify which files should be monitored
        /// </summary>
        /// <param name="cFolder"></param>
        private static void SerialiseCreatedFolders(List<string> cFolder)
        {
            var createdFolders = new CreatedFolders();
            createdFolders.CFolders = cFolder;

            var file = new FileStream(AppVars.RepoDir + AppVars.FoldersCreatedDat, FileMode.Create, FileAccess.Write);
            // Readers must use DeserializeWithLengthPrefix with Base128.
            ProtoBuf.Serializer.SerializeWithLengthPrefix(file, createdFolders, ProtoBuf.PrefixStyle.Base128);
            file.Close();
        }

        /// <summary>
        /// Create a list of root paths containing version files
        /// This will be used to identify which files should NOT be moved or renamed
        /// </summary>
        /// <param name="cPath"></param>
        private static void SerialiseCreatedPaths(List<string> cPath)
        {
            var createdPaths = new CreatedPaths();
            createdPaths.CPath = cPath;

            var file = new FileStream(AppVars.RepoDir + AppVars.PathsRecordedDat, FileMode.Create, FileAccess.Write);
            ProtoBuf.Serializer.SerializeWithLengthPrefix(file, createdPaths, ProtoBuf.PrefixStyle.Base128);
            file.Close();
        }
    }
}
