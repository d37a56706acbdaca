using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace PersVcs
{
    internal class BinarySerialzation
    {
        private static string UnderScore { get { return "_"; } }

        /// <summary>
        /// ver is the source file's path, as in the serializer's SrcLocation; the version is
        /// AppVars.CurrentVersionNumber.
        /// </summary>
        public static FileContent FileContentBinaryDeserializer(string ver)
        {
            var formatter = new BinaryFormatter();
            // The same name the serializer writes: the source file name without its extension first.
            var fileName = Path.GetFileNameWithoutExtension(ver);
            Stream stream = new FileStream(AppVars.BackupDir + fileName + UnderScore + AppVars.ContentXML + AppVars.CurrentVersionNumber + AppVars.DatExt, FileMode.Open, FileAccess.Read, FileShare.Read);
            var res = (FileContent)formatter.Deserialize(stream);
            stream.Close();
            return res;
        }

        public static void FileContentBinarySerializer(FileContent fc)
        {

            IFormatter formatter = new BinaryFormatter();
            var fileName = Path.GetFileNameWithoutExtension(fc.SrcLocation);
            // For C:\a\notes.txt at version 2 this writes \home\backup\notes_Content_Ver_2_.dat,
            // replacing any earlier file of that name.
            using (Stream stream = new FileStream(AppVars.BackupDir + fileName + UnderScore + AppVars.ContentXML + AppVars.CurrentVersionNumber + AppVars.DatExt, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, fc);
            }
        }
    }
}
