/*
 * Holds one row of the AdditionRubric set in dbCollector, pairing rubrId and setId values with an
 * int number. Every field is a plain int with no checks, so a new object holds 0 throughout.
 */
namespace QuavaLor
{
    public class AdditionRubric
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        
        private int _rubrId;
        public int rubrId
        {
            get { return _rubrId; }
            set { _rubrId = value; }
        }
        private int _setId;
        public int setId
        {
            get { return _setId; }
            set { _setId = value; }
        }
        private int _number;
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }


    }
}
