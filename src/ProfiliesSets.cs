namespace QuavaLor
{
    /// <summary>
    /// Links a profile to one of its source sets.
    /// </summary>
    public class ProfiliesSets
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _profId;
        public int profId
        {
            get { return _profId; }
            set { _profId = value; }
        }
        private int _setId;
        public int setId
        {
            get { return _setId; }
            set { _setId = value; }
        }
    }
}
