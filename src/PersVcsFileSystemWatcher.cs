using System.IO;

namespace PersVcs
{
    /// <summary>
    /// The watcher that WatchDir.StartWatcher sets on the monitored folder.
    /// </summary>
    public class PersVcsFileSystemWatcher : FileSystemWatcher
    {
        public PersVcsFileSystemWatcher(string path, string filter) : base(path, filter)
        {
        }
    }
}
