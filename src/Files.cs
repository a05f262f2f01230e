/*
 * Holds one row of the Files set in dbCollector: an ID key, the file name and a comment as
 * strings, and three int settings, iScale, Dpi and Pm.
 */
namespace QuavaLor
{
    public class Files
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// A plain string with no check that it names an existing file or is non-empty.
        /// </summary>
        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        private int _iScale;
        public int iScale
        {
            get { return _iScale; }
            set { _iScale = value; }
        }
        private string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        private int _Dpi;
        public int Dpi
        {
            get { return _Dpi; }
            set { _Dpi = value; }
        }
        private int _Pm;
        public int Pm
        {
            get { return _Pm; }
            set { _Pm = value; }
        }

    }
}
