using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Only the type of frmMain.frca; nothing creates or shows it.
    /// </summary>
    public class frmRubrCellAdd : Form { }
}
