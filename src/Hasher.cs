using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PersVcs
{
    class Hasher
    {
        public static string HashFile(string filePath)
        {
            // FileShare.Read lets other programs read the file while it is hashed.
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return HashFile(stream);
            }
        }

        private static string HashFile(FileStream stream)
        {
            var sb = new StringBuilder();

            // A null stream gives an empty string.
            if (stream != null)
            {
                //set the stream to the start and then hash it... 
                stream.Seek(0, SeekOrigin.Begin);
                // The 16-byte digest becomes 32 lowercase hex characters, the form compared
                // against the stored Md5Hash.
                var hasher = MD5.Create();
                var hash = hasher.ComputeHash(stream);

                foreach (byte t in hash)
                {
                    sb.Append(t.ToString("x2"));
                }
                //reset the steam back to the start
                stream.Seek(0, SeekOrigin.Begin);
            }

            //return the result back... 
            return sb.ToString();
        }
    }
}
