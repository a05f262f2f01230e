using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Resolution of a newly opened image, shown by frmPreset.setZoom. Its result tells the caller
    /// what to do: OK uses the DPI typed in tbDPI, Ignore (butLast) takes the scale and/or comment
    /// from the last file as cbZoom and cbComment say, Yes measures two points on the image, and
    /// Cancel closes the image. tbComment is stored with the file. Created once in frmMain and
    /// reused, so the boxes keep what was typed last time.
    /// </summary>
    public partial class frmZoom : Form
    {
        public frmZoom()
        {
            InitializeComponent();
        }

        private void frmZoom_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) { ActiveControl = tbDPI; tbDPI.SelectAll(); }
        }
    }
}
