namespace QuavaLor
{
    /// <summary>
    /// A rubric that groups categories; MAC names the machine that made it.
    /// </summary>
    public class Rubrics
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _rubrName;
        public string rubrName
        {
            get { return _rubrName; }
            set { _rubrName = value; }
        }
        private string _MAC;
        public string MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }
    }
}
