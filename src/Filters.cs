/*
 * Holds one row of the Filters set in dbCollector, tying profId, rubrId and catId values together.
 * All four are plain ints; ID is the key by Entity Framework convention even though it is declared
 * last.
 */
namespace QuavaLor
{
    public class Filters
    {
        private int _profId;
        public int profId
        {
            get { return _profId; }
            set { _profId = value; }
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
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

    }
}
