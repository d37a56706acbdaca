/*
 * Extension methods that forward null, empty-string and file or folder existence checks to the
 * framework, written as calls on the value.
 */
using System.IO;

namespace PersVcs
{
    /// <summary>
    /// The checks WatchDir makes on the watcher's events.
    /// </summary>
    public static class Extensions
    {
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool FileExists(this string path)
        {
            // Gives false, not an exception, for a null path or a folder's path.
            return File.Exists(path);
        }

        public static bool FolderExists(this string path)
        {
            return Directory.Exists(path);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
