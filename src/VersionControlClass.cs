/*
 * Holds the version-control record kept in each repository folder. Its properties are plain
 * read/write accessors over private fields, which XmlSerializer writes out and reads back.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace PersVcs
{
    [Serializable]
    
   public class VersionControlClass
    {
        private string _srcLocation;
        private string _repoLocation;
        private string _md5Hash;
        private int _version;
        private DateTime _editTime;
        private string _revisionComment;

        public string SrcLocation
        {
            get
            {
                return _srcLocation;
            }
            set
            {
                _srcLocation = value;
            }
        }
        public string RepoLocation
        {
            get
            {
                return _repoLocation;
            }
            set
            {

                _repoLocation = value;

            }

        }
        /// <summary>
        /// Compared with the watched file's current hash to decide whether the next record raises
        /// the version.
        /// </summary>
        public string Md5Hash
        {

            get
            {
                return _md5Hash;
            }
            set
            {

                _md5Hash = value;

            }

        }
        /// <summary>
        /// Read back by both VersionControl and ContentSerializer; the content file name is built
        /// from this number.
        /// </summary>
        public int Version
        {

            get
            {
                return _version;
            }
            set
            {

                _version = value;

            }

        }

        /// <summary>
        /// Set from DateTime.Now, so it holds local time at the moment the record is written.
        /// </summary>
        public DateTime EditTime
        {
            get
            {
                return _editTime;
            }
            set
            {
                _editTime = value;
            }
        }

        /// <summary>
        /// Filled from AppVars.RevisionComment, which the comment dialog sets.
        /// </summary>
        public string RevisionComment
        {
            get
            {
                return _revisionComment;
            }
            set
            {
                _revisionComment = value;
            }
        }


    }
}
