/*
 * Holds one row of the Cat4Set set in dbCollector, tying setId, rubrId and catId values together
 * under an ID key. All are plain ints, 0 until assigned.
 */
namespace QuavaLor
{
    public class Cat4Set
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
