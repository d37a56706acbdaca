/*
 * Plain data record whose name and path strings are capped at 500 characters by their setters,
 * while the identifier and current version stay nullable integers.
 */
using System;


namespace PersVcs
{
    public class Version
    {
        public int? VerID { get; set; }

       public const int FileNameMaxLength = 500;
        private string _fileName;
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // Null passes the check; a 500-character value is stored, but a 501-character one
                // throws ArgumentException and the previous value is kept.
                if (value != null && value.Length > FileNameMaxLength)
                {
                    throw new ArgumentException("Max length for FileName is " + FileNameMaxLength);
                }
                _fileName = value;
            }
        }
        public const int SrcLocationMaxLength = 500;
        private string _srcLocation;
        public string SrcLocation
        {
            get
            {
                return _srcLocation;
            }
            set
            {
                // Same cap as FileName: null is allowed, and anything longer than
                // SrcLocationMaxLength throws before assignment.
                if (value != null && value.Length > SrcLocationMaxLength)
                {
                    throw new ArgumentException("Max length for SrcLocation is " + SrcLocationMaxLength);
                }
                _srcLocation = value;
            }
        }
        public const int RepoLocationMaxLength = 500;
        private string _repoLocation;
        public string RepoLocation
        {
            get
            {
                return _repoLocation;
            }
            set
            {
                // Repository paths follow the same rule, so a long repository root can throw here.
                if (value != null && value.Length > RepoLocationMaxLength)
                {
                    throw new ArgumentException("Max length for RepoLocation is " + RepoLocationMaxLength);
                }
                _repoLocation = value;
            }
        }
        public int? CurrentVersion { get; set; }

      


    }
}
