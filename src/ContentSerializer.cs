/*
 * Writes one versioned snapshot of a watched file into its repository folder. ConfigureContent
 * takes the version number from the version-control XML, if that file exists, and stores it in
 * AppVars.CurrentVersionNumber. It then builds a FileContent holding the file's hash, paths, raw
 * bytes and revision comment. That object is written twice: once as indented UTF-16 XML named
 * after the version, and once through the binary serializer.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PersVcs
{
    class ContentSerializer
    {
        public static void ConfigureContent(string fullFilePath, string fullRepoPath, string fileNameOnly)
        {
            // This is the default starting value
            AppVars.CurrentVersionNumber = 1;
          
            // Grab current Version number if file exists
            if (File.Exists(fullRepoPath + AppVars.VersionControlXML))
            {
                // The stored version is used as is, with no increment, so the snapshot number
                // matches the last version record written.
                AppVars.CurrentVersionNumber = CheckVersion(fullRepoPath + AppVars.VersionControlXML);
               
            }
           
            //Declare a new FileContent Object and configure it
            FileContent fc = new FileContent();
            fc.Md5Hash = Hasher.HashFile(fullFilePath);
            fc.RepoLocation = fullRepoPath;
            fc.SrcLocation = fullFilePath;
            fc.Version = AppVars.CurrentVersionNumber;
            fc.TFileContent = ReaderWriter.ReadBytes(fullFilePath);
            fc.RevisionComment = AppVars.RevisionComment;
         
            // Serialize to the Repo folder
            SerializeContent(fc, fullRepoPath);

            // Serialize to binary

            BinarySerialzation.FileContentBinarySerializer(fc);


        }

        private static void SerializeContent(FileContent fc, string fullRepoPath)
        {
            XmlSerializer cont = new XmlSerializer(typeof(FileContent));
            // FileMode.Create replaces an existing snapshot of the same number; ContentXML, the
            // version (say 3) and ContentFileXMLExtension are joined, so each version gets its own
            // file.
            using (Stream files = new FileStream(fullRepoPath + AppVars.ContentXML + AppVars.CurrentVersionNumber + AppVars.ContentFileXMLExtension, FileMode.Create))
            using (XmlTextWriter xw = new XmlTextWriter(files, Encoding.Unicode))
            {
                xw.Formatting = Formatting.Indented;
                cont.Serialize(xw, fc);
            }


        }

        private static int CheckVersion(string file)
        {
            XmlSerializer ns = new XmlSerializer(typeof(VersionControlClass));
            VersionControlClass vc;
            using (XmlTextReader xr = new XmlTextReader(file))
            {
                xr.XmlResolver = null;
                vc = (VersionControlClass)ns.Deserialize(xr);
            }

            return vc.Version;
        }
    }
}
