using System;

namespace PersVcs
{
    /// <summary>
    /// Serializable lets the runtime's formatters persist the private backing fields below, so
    /// renaming those fields changes the serialized form.
    /// </summary>
    [Serializable()]
    public class FileContent
    {
        private string _srcLocation;
        public string SrcLocation { get { return _srcLocation; } set { _srcLocation = value; } }

        private string _repoLocation;
        public string RepoLocation { get { return _repoLocation; } set { _repoLocation = value; } }

        private string _md5Hash;
        public string Md5Hash { get { return _md5Hash; } set { _md5Hash = value; } }

        private int _version;
        public int Version { get { return _version; } set { _version = value; } }

        private byte[] _fileContent;
        /// <summary>
        /// The getter returns the stored array itself rather than a copy, so changes made through
        /// it alter this object's content.
        /// </summary>
        public byte[] TFileContent { get { return _fileContent; } set { _fileContent = value; } }

        private string _revisionComment;
        public string RevisionComment { get { return _revisionComment; } set { _revisionComment = value; } }

        /// <summary>
        /// Leaves every string and the byte array null and Version at zero until they are set.
        /// </summary>
        public FileContent() { }
    }
}
