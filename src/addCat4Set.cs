/*
 * Holds one row of the addCat4Set set in dbCollector, with the same ID, setId, rubrId and catId
 * ints as Cat4Set but in its own table. No value is checked.
 */
namespace QuavaLor
{
    public class addCat4Set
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
        private int _rubrId;
        public int rubrId
        {
            get { return _rubrId; }
            set { _rubrId = value; }
        }
        private int _catId;
        public int catId
        {
            get { return _catId; }
            set { _catId = value; }
        }
    }
}
