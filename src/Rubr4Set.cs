namespace QuavaLor
{
    /// <summary>
    /// Links a set to one of its main rubrics.
    /// </summary>
    public class Rubr4Set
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
    }
}
