using System;


namespace PersVcs
{
    public class Version
    {
        public int? VerID { get; set; }

       /// <summary>
       /// Limit of 500 characters; a null value is allowed and never checked.
       /// </summary>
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
                _fileName = value;
                // The value is stored before the check, so after the exception the field still
                // holds the too-long name.
                if (_fileName != null && FileName.Length > FileNameMaxLength)
                {
                    throw new ArgumentException("Max length for FileName is " + FileNameMaxLength);
                }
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
                _srcLocation = value;
                // As with FileName, the field keeps the rejected value when this throws.
                if (_srcLocation != null && SrcLocation.Length > SrcLocationMaxLength)
                {
                    throw new ArgumentException("Max length for SrcLocation is " + SrcLocationMaxLength);
                }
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
                _repoLocation = value;
                if (_repoLocation != null && RepoLocation.Length > RepoLocationMaxLength)
                {
                    throw new ArgumentException("Max length for RepoLocation is " + RepoLocationMaxLength);
                }
            }
        }
        /// <summary>
        /// Nullable, so a version that has not been set stays distinct from 0.
        /// </summary>
        public int? CurrentVersion { get; set; }

      


    }
}
