using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Asks for a name. The caller sets the title, the prompt (label1) and tbName, and reads tbName
    /// after OK. The form is created once in frmMain and reused.
    /// </summary>
    public partial class frmName : Form
    {
        public frmName()
        {
            InitializeComponent();
        }

        private void frmName_VisibleChanged(object sender, EventArgs e)
        {
            // Each showing starts in the text box, with its text selected.
            if (Visible) { ActiveControl = tbName; tbName.SelectAll(); }
        }
    }
}
