using System;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Lists the rubrics whose IDs are in fm.freeRubr and adds the ticked (or selected) ones with no
    /// category yet (catId 0). With forSet true they go to the set options form (fm.fso.preRubr,
    /// whose list is then reloaded); with false to fm.preRubr, the cell's list, which the calling
    /// frmCat4Cell reloads itself. Each added rubric leaves fm.freeRubr.
    /// </summary>
    public partial class frmRubricsAdd : Form
    {
        frmMain fm;
        frmSetOptions fso;
        bool forSet;

        public frmRubricsAdd(frmMain FM, bool FORSET)
        {
            InitializeComponent();
            fm = FM; forSet = FORSET;
            if (forSet) fso = fm.fso;
        }

        private void frmRubricsAdd_Load(object sender, EventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
                foreach (int i in fm.freeRubr)
                {
                    Rubrics r = dbc.Rubrics.Find(i);
                    if (r == null) continue;
                    ListViewItem li = new ListViewItem();
                    li.Text = r.rubrName;
                    // The ID sits in a zero-width second column.
                    li.SubItems.Add(r.ID.ToString());
                    listRubr.Items.Add(li);
                }
            }
        }

        private void butAdd_Click(object sender, EventArgs e)
        {
            bool bAdded = false;
            foreach (ListViewItem li in listRubr.Items)
            {
                if (!li.Checked && !li.Selected) continue;
                int id = Convert.ToInt32(li.SubItems[1].Text);
                if (forSet)
                {
                    frmSetOptions.RubrCat rc = new frmSetOptions.RubrCat();
                    rc.rubrId = id; rc.catId = 0;
                    fso.preRubr.Add(rc);
                }
                else
                {
                    frmMain.RubrCat rc = new frmMain.RubrCat();
                    rc.rubrId = id; rc.catId = 0;
                    fm.preRubr.Add(rc);
                }
                fm.freeRubr.Remove(id);
                bAdded = true;
            }
            if (!bAdded)
            {
                MessageBox.Show("Не выбрана ни одна рубрика !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (forSet) fso.RubricsLoad();
            // Setting the result closes the modal dialog; the modeless one is closed here.
            this.DialogResult = DialogResult.OK;
            if (!this.Modal) this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
