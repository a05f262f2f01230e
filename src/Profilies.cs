/*
 * Holds one classification profile as plain data: every value lives in a private field behind a
 * property whose get and set pass it through unchanged. Nothing checks ranges or links between
 * values, so a new instance holds zeros, nulls and false until a caller sets them.
 */
namespace QuavaLor
{
    /// <summary>
    /// A classification profile: the rubrics of its tree levels (Vol1..Vol5), its cell name filters, the rubrics of its category filters and the И / ИЛИ joins between them.
    /// </summary>
    public class Profilies
    {
        /// <summary>
        /// Identifies the profile; the class never assigns it, so it stays 0 until a caller sets
        /// it.
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// profName is stored exactly as set, null included, with no trimming or length limit.
        /// </summary>
        private string _profName;
        public string profName
        {
            get { return _profName; }
            set { _profName = value; }
        }
        /// <summary>
        /// Vol1 to Vol5 are five separate int properties, so any loop over the tree levels has to
        /// name each one; an unset level reads as 0.
        /// </summary>
        private int _Vol1;
        public int Vol1
        {
            get { return _Vol1; }
            set { _Vol1 = value; }
        }
        private int _Vol2;
        public int Vol2
        {
            get { return _Vol2; }
            set { _Vol2 = value; }
        }
        private int _Vol3;
        public int Vol3
        {
            get { return _Vol3; }
            set { _Vol3 = value; }
        }
        private int _Vol4;
        public int Vol4
        {
            get { return _Vol4; }
            set { _Vol4 = value; }
        }
        private int _Vol5;
        public int Vol5
        {
            get { return _Vol5; }
            set { _Vol5 = value; }
        }
        /// <summary>
        /// The five name filters are strings stored as given: an unset one is null, which callers
        /// that test it must tell apart from an empty string.
        /// </summary>
        private string _NameFilter1;
        public string NameFilter1
        {
            get { return _NameFilter1; }
            set { _NameFilter1 = value; }
        }
        private string _NameFilter2;
        public string NameFilter2
        {
            get { return _NameFilter2; }
            set { _NameFilter2 = value; }
        }
        private string _NameFilter3;
        public string NameFilter3
        {
            get { return _NameFilter3; }
            set { _NameFilter3 = value; }
        }
        private string _NameFilter4;
        public string NameFilter4
        {
            get { return _NameFilter4; }
            set { _NameFilter4 = value; }
        }
        private string _NameFilter5;
        public string NameFilter5
        {
            get { return _NameFilter5; }
            set { _NameFilter5 = value; }
        }
        /// <summary>
        /// RubrFilter1 to RubrFilter5 hold ints with no range check; a filter never set reads as 0.
        /// </summary>
        private int _RubrFilter1;
        public int RubrFilter1
        {
            get { return _RubrFilter1; }
            set { _RubrFilter1 = value; }
        }
        private int _RubrFilter2;
        public int RubrFilter2
        {
            get { return _RubrFilter2; }
            set { _RubrFilter2 = value; }
        }
        private int _RubrFilter3;
        public int RubrFilter3
        {
            get { return _RubrFilter3; }
            set { _RubrFilter3 = value; }
        }
        private int _RubrFilter4;
        public int RubrFilter4
        {
            get { return _RubrFilter4; }
            set { _RubrFilter4 = value; }
        }
        private int _RubrFilter5;
        public int RubrFilter5
        {
            get { return _RubrFilter5; }
            set { _RubrFilter5 = value; }
        }
        /// <summary>
        /// There are four RubrAnd flags for five RubrFilter values, one fewer flag than filters;
        /// each flag starts false.
        /// </summary>
        private bool _RubrAnd1;
        public bool RubrAnd1
        {
            get { return _RubrAnd1; }
            set { _RubrAnd1 = value; }
        }
        private bool _RubrAnd2;
        public bool RubrAnd2
        {
            get { return _RubrAnd2; }
            set { _RubrAnd2 = value; }
        }
        private bool _RubrAnd3;
        public bool RubrAnd3
        {
            get { return _RubrAnd3; }
            set { _RubrAnd3 = value; }
        }
        private bool _RubrAnd4;
        public bool RubrAnd4
        {
            get { return _RubrAnd4; }
            set { _RubrAnd4 = value; }
        }
    }
}
