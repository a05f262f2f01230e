using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Properties of an opened file, shown by frmPreset.EditFile, which fills lbZoom, tbDPI and
    /// tbComment first. OK saves (a new DPI if one is typed, else the comment only), Yes measures
    /// the image again, anything else cancels. Created once in frmMain and reused.
    /// </summary>
    public partial class frmFileProperties : Form
    {
        public frmFileProperties()
        {
            InitializeComponent();
        }

        private void frmFileProperties_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) { ActiveControl = tbDPI; tbDPI.SelectAll(); }
        }
    }
}
