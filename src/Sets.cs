/*
 * Holds one set as plain data: ID and setName pass straight through to private fields.
 */
namespace QuavaLor
{
    /// <summary>
    /// A named set of cells.
    /// </summary>
    public class Sets
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// setName is stored as given, null included.
        /// </summary>
        private string _setName;
        public string setName
        {
            get { return _setName; }
            set { _setName = value; }
        }
    }
}
