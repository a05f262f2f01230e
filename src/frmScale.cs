using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Asks how many millimetres apart the two points measured on the image are. The caller reads
    /// tbMillim after OK; Cancel leaves the measuring. Created once in frmMain and reused.
    /// </summary>
    public partial class frmScale : Form
    {
        public frmScale()
        {
            InitializeComponent();
        }

        private void frmScale_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) { ActiveControl = tbMillim; tbMillim.SelectAll(); }
        }
    }
}
