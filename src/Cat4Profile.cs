/*
 * Holds one row of the Cat4Profile set in dbCollector, with the same five int fields as Cat4Cell
 * but kept in its own table. No field is nullable and none is checked.
 */
namespace QuavaLor
{
    public class Cat4Profile
    {
        /// <summary>
        /// ID is the key by Entity Framework convention.
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _catId;
        public int catId
        {
            get { return _catId; }
            set { _catId = value; }
        }
        private int _setId;
        public int setId
        {
            get { return _setId; }
            set { _setId = value; }
        }
        private int _cellId;
        public int cellId
        {
            get { return _cellId; }
            set { _cellId = value; }
        }
        private int _rubrId;
        public int rubrId
        {
            get { return _rubrId; }
            set { _rubrId = value; }
        }
    }
}
