/*
 * Holds one row of the Cells set in dbCollector: a cell tied to a set through setId, with two
 * groups of x, y, w and h ints (suffixed Src and Plate), an iScale value, text fields and flags.
 * The class is a plain property bag with no validation, so callers own every value's range and
 * meaning.
 */
namespace QuavaLor
{
    public class Cells
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _setId;
        public int setId
        {
            get { return _setId; }
            set { _setId = value; }
        }
        /// <summary>
        /// The Src and Plate groups are independent fields; nothing here keeps them in proportion
        /// or checks that widths and heights are positive.
        /// </summary>
        private int _xSrc;
        public int xSrc
        {
            get { return _xSrc; }
            set { _xSrc = value; }
        }
        private int _ySrc;
        public int ySrc
        {
            get { return _ySrc; }
            set { _ySrc = value; }
        }
        private int _wSrc;
        public int wSrc
        {
            get { return _wSrc; }
            set { _wSrc = value; }
        }
        private int _hSrc;
        public int hSrc
        {
            get { return _hSrc; }
            set { _hSrc = value; }
        }
        private int _xPlate;
        public int xPlate
        {
            get { return _xPlate; }
            set { _xPlate = value; }
        }
        private int _yPlate;
        public int yPlate
        {
            get { return _yPlate; }
            set { _yPlate = value; }
        }
        private int _wPlate;
        public int wPlate
        {
            get { return _wPlate; }
            set { _wPlate = value; }
        }
        private int _hPlate;
        public int hPlate
        {
            get { return _hPlate; }
            set { _hPlate = value; }
        }
        private int _iScale;
        public int iScale
        {
            get { return _iScale; }
            set { _iScale = value; }
        }
        private int _NN;
        public int NN
        {
            get { return _NN; }
            set { _NN = value; }
        }

        private string _cellName;
        public string cellName
        {
            get { return _cellName; }
            set { _cellName = value; }
        }

        /// <summary>
        /// bool?, so Entity Framework maps a nullable column and a row may hold no value; code
        /// reading it must handle null as well as true and false.
        /// </summary>
        private bool? _bHide;
        public bool? bHide
        {
            get { return _bHide; }
            set { _bHide = value; }
        }
        private string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        private bool _bSel;
        public bool bSel
        {
            get { return _bSel; }
            set { _bSel = value; }
        }


        /// <summary>
        /// int?, the only optional number here, so a cell may have no fileId while setId is always
        /// required.
        /// </summary>
        private int? _fileId;
        public int? fileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }

        /// <summary>
        /// Held as text, so the date format is whatever the writer stored; this class does no
        /// parsing.
        /// </summary>
        private string _cellDate;
        public string cellDate
        {
            get { return _cellDate; }
            set { _cellDate = value; }
        }


        private string _Id1;
        public string Id1
        {
            get { return _Id1; }
            set { _Id1 = value; }
        }


    }
}
