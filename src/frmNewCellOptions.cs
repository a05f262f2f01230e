using System;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Saves the region marked in frmPreset as a new cell with its own name, comment and
    /// rubric/category pairs instead of the defaults. The pairs start as the set's own (Cat4Set)
    /// and are edited in fm.preRubr through frmCat4Cell. Cancel stores nothing.
    /// </summary>
    public partial class frmNewCellOptions : Form
    {
        frmMain fm;

        public frmNewCellOptions(frmMain FM)
        {
            InitializeComponent();
            fm = FM;
        }

        private void frmNewCellOptions_Load(object sender, EventArgs e)
        {
            tbName.Text = (fm.curCellCount + 1).ToString();
            fm.preRubr.Clear();
            fm.freeRubr.Clear();
            using (dbCollector dbc = new dbCollector())
            {
                foreach (Cat4Set c4s in dbc.Cat4Set.Where(p => p.setId == fm.curSetID))
                {
                    frmMain.RubrCat rc = new frmMain.RubrCat();
                    rc.rubrId = c4s.rubrId; rc.catId = c4s.catId;
                    fm.preRubr.Add(rc);
                }
                // Free for adding: every rubric except those already chosen and the set's
                // additional rubrics, as in frmCellOptions.
                foreach (Rubrics r in dbc.Rubrics) fm.freeRubr.Add(r.ID);
                foreach (frmMain.RubrCat rc in fm.preRubr) fm.freeRubr.Remove(rc.rubrId);
                foreach (AdditionRubric ar in dbc.AdditionRubric.Where(p => p.setId == fm.curSetID)) fm.freeRubr.Remove(ar.rubrId);
            }
            tbLoad();
        }

        /// <summary>
        /// One line "rubric - category" per pair of fm.preRubr.
        /// </summary>
        private void tbLoad()
        {
            string s = "";
            using (dbCollector dbc = new dbCollector())
            {
                foreach (frmMain.RubrCat rc in fm.preRubr)
                {
                    Rubrics r = dbc.Rubrics.Find(rc.rubrId);
                    Categories c = dbc.Categories.Find(rc.catId);
                    s = s + (r != null ? r.rubrName : "") + " - " + (c != null ? c.catName : "") + "\r\n";
                }
            }
            tbCategor.Text = s;
        }

        private void butCat_Click(object sender, EventArgs e)
        {
            if (fm.fcc != null) { fm.fcc.Dispose(); }
            fm.fcc = new frmCat4Cell(fm, true);
            fm.fcc.ShowDialog();
            tbLoad();
        }

        /// <summary>
        /// Adds the cell through frmPreset.AddToSet, then stores the comment and replaces the
        /// cell's Cat4Cell rows (the set's, written by AddToSet) with the pairs chosen here.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            if (tbName.Text == "")
            {
                MessageBox.Show("Не введено имя ячейки !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int cellId = fm.fp.AddToSet(tbName.Text);
            using (dbCollector dbc = new dbCollector())
            {
                Cells cells = dbc.Cells.Find(cellId);
                cells.Comment = tbComment.Text;
                dbc.Entry(cells).State = System.Data.EntityState.Modified;

                foreach (Cat4Cell c4c in dbc.Cat4Cell.Where(p => p.cellId == cellId).ToList())
                {
                    dbc.Cat4Cell.Remove(c4c);
                }
                foreach (frmMain.RubrCat rc in fm.preRubr)
                {
                    Cat4Cell c4c = new Cat4Cell();
                    c4c.cellId = cellId;
                    c4c.rubrId = rc.rubrId;
                    c4c.catId = rc.catId;
                    c4c.setId = fm.curSetID;
                    dbc.Cat4Cell.Add(c4c);
                }
                dbc.SaveChanges();
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
