using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Asks for a profile's name. The caller sets tbName and reads it after OK. It is created
    /// once per profile window and reused: closing only hides a modal dialog, it is not disposed.
    /// </summary>
    public partial class frmProfilName : Form
    {
        public frmProfilName()
        {
            InitializeComponent();
        }

        private void frmProfilName_VisibleChanged(object sender, EventArgs e)
        {
            // Each showing starts in the text box, with its text selected.
            if (Visible) { ActiveControl = tbName; tbName.SelectAll(); }
        }
    }
}
