/*
 * Records a new version of a changed file and then writes its content snapshot.
 * SetVersionControlXml compares the file's current MD5 hash with the one saved in the repository's
 * version-control XML and sets AppVars.CurrentVersionNumber from the result. It then overwrites
 * that XML with a fresh record. Only after that does it call ContentSerializer, which reads the
 * number back from the file just written.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PersVcs
{
    public class VersionControl
    {
        public static void SetVersionControlXml(string fileNameOnly, string fullFilePath, string fullRepoPath)
        {
            string hash = Hasher.HashFile(fullFilePath);

            // This is the default starting value
            AppVars.CurrentVersionNumber = 1;

            // Raise the version number when the file changed since the last record
            if (File.Exists(fullRepoPath + AppVars.VersionControlXML))
            {
                VersionControlClass existing = CheckExistingVersion(fullRepoPath + AppVars.VersionControlXML);
                int version = existing.Version;
                // A stored version 4 with a different hash becomes 5, an equal hash keeps 4, and a
                // record with no hash always counts as changed.
                if (!hash.Equals(existing.Md5Hash))
                {
                    version++;
                }
                AppVars.CurrentVersionNumber = version;
            }

            VersionControlClass vcc = new VersionControlClass();
            vcc.Version = AppVars.CurrentVersionNumber;
            vcc.EditTime = DateTime.Now;
            vcc.Md5Hash = hash;
            vcc.RepoLocation = fullRepoPath;
            vcc.SrcLocation = fullFilePath;
            vcc.RevisionComment = AppVars.RevisionComment;

            new CreateEntity(vcc);

            // Serialize to the Repo folder
            SerializeVersionControl(vcc, fullRepoPath);

            // Must follow SerializeVersionControl, because ConfigureContent numbers the snapshot
            // from the saved XML.
            CheckExt(fullFilePath, fullRepoPath, fileNameOnly);
        }

        private static VersionControlClass CheckExistingVersion(string file)
        {
            XmlSerializer ns = new XmlSerializer(typeof(VersionControlClass));
            VersionControlClass vc;
            using (XmlTextReader xr = new XmlTextReader(file))
            {
                // With no resolver, the reader does not fetch external entities or DTDs referenced
                // by the record.
                xr.XmlResolver = null;
                vc = (VersionControlClass)ns.Deserialize(xr);
            }

            return vc;
        }

        private static void CheckExt(string fullFilePath, string fullRepoPath, string fileNameOnly)
        {
            string ext = Path.GetExtension(fullFilePath);
            // Path.GetExtension returns null only for a null path, so files with or without an
            // extension both reach content serialization.
            if (ext != null)
            {
                ContentSerializer.ConfigureContent(fullFilePath, fullRepoPath, fileNameOnly);
            }
        }

        private static void SerializeVersionControl(VersionControlClass vcc, string fullRepoPath)
        {
            XmlSerializer ver = new XmlSerializer(typeof(VersionControlClass));
            using (Stream files = new FileStream(fullRepoPath + AppVars.VersionControlXML, FileMode.Create))
            using (XmlTextWriter xw = new XmlTextWriter(files, Encoding.Unicode))
            {
                xw.Formatting = Formatting.Indented;
                ver.Serialize(xw, vcc);
            }
        }
    }
}
