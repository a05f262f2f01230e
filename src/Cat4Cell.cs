/*
 * Holds one row of the Cat4Cell set in dbCollector, linking catId, setId, cellId and rubrId
 * values. Each is a non-nullable int, so Entity Framework stores them as required columns.
 */
namespace QuavaLor
{
    public class Cat4Cell
    {
        /// <summary>
        /// Entity Framework's naming convention makes ID the primary key.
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
