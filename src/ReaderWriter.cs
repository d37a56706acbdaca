/*
 * Whole-file read and write helpers, each opening and closing its own stream per call.
 */
using System.IO;

namespace PersVcs
{
    class ReaderWriter
    {
        internal static byte[] ReadBytes(string fileName)
        {
            byte[] data;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The buffer is sized from the stream length, and the int cast limits reads to
                // files under 2 GB.
                data = new byte[fileStream.Length];
                fileStream.Read(data, 0, (int)fileStream.Length);
                fileStream.Close();
            }
            return data;
        }

        internal static string ReadFile(string path)
        {
            var objReader = new StreamReader(path);
            var fileContent = objReader.ReadToEnd();
            objReader.Close();

            return fileContent;
        }

        internal static void WriteBytes(byte[] data, string savePath)
        {
            File.WriteAllBytes(savePath, data);
        }

        internal static void WriteFile(string txt, string savePath)
        {
            // Here txt is a source file path, not text: its contents are copied to savePath,
            // replacing any existing file.
            var objReader = new StreamReader(txt);
            var objWriter = new StreamWriter(savePath);
            objWriter.Write(objReader.ReadToEnd());
            objReader.Close();
            objWriter.Close();
        }
    }
}
