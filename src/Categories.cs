/*
 * Holds one category row: its name, the rubric it belongs to and a MAC string. frmCat4Cell lists a
 * rubric's categories by matching rubrId, shows catName and reads ID back from a hidden column.
 */
namespace QuavaLor
{
    public class Categories
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _catName;
        public string catName
        {
            get { return _catName; }
            set { _catName = value; }
        }

        private int _rubrId;
        public int rubrId
        {
            get { return _rubrId; }
            set { _rubrId = value; }
        }

        private string _MAC;
        public string MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }

    }
}
