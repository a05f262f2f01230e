/*
 * Lets the user tick categories of one rubric and writes the ticked category IDs into one of three
 * lists on the owning options form, picked by n. Load fills the list from the database and
 * pre-ticks IDs already in that list, and Save replaces that list with the current ticks and
 * closes the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmCateg : Form
    {
        frmSetOptions fso;
        /// <summary>
        /// rubr filters categories by rubric; n picks addCat1, addCat2 or addCat3 on fso, and any
        /// other value leaves nothing pre-ticked and makes Save change nothing.
        /// </summary>
        int rubr, n;

        public frmCateg(frmSetOptions FSO, int RUBR, int N)
        {
            InitializeComponent();

            fso = FSO; rubr = RUBR; n = N;
        }

        private void frmCateg_Load(object sender, EventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
                ListViewItem lwi;
                int k;
                foreach (Categories cat in dbc.Categories.Where(p => p.rubrId == rubr))
                {
                    lwi = new ListViewItem();

                    lwi.Text = cat.catName;
                    // The ID goes in the second column, which the designer sets to width 0, so
                    // Save can read it back from the item.
                    lwi.SubItems.Add(cat.ID.ToString());
                    listCateg.Items.Add(lwi);
                    
                    switch (n)
                    {
                        // Each list entry is unboxed to int and compared with the category ID; the
                        // inner break stops at the first match.
                        case 1: foreach (object j in fso.addCat1) { k = (int)j; if (k == cat.ID) { lwi.Checked = true; break;} } break;
                        case 2: foreach (object j in fso.addCat2) { k = (int)j; if (k == cat.ID) { lwi.Checked = true; break; } } break;
                        case 3: foreach (object j in fso.addCat3) { k = (int)j; if (k == cat.ID) { lwi.Checked = true; break; } } break;
                    }
                }
            }
        }

        private void listCateg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting rows ticks them but never unticks, so clicking a row is a shortcut for
            // checking it.
            System.Windows.Forms.ListView.SelectedListViewItemCollection selItem = listCateg.SelectedItems;
            foreach (ListViewItem l in selItem)
            {
                l.Checked = true;
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            switch (n)
            {
                case 1:
                    // Clearing first drops unticked categories; with IDs 4 and 9 ticked the list
                    // ends as exactly 4 and 9, in item order.
                    fso.addCat1.Clear();
                    foreach (object obj in listCateg.Items)
                    {
                        lvi = (ListViewItem)obj; if (lvi.Checked) fso.addCat1.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                    } break;
                case 2:
                    fso.addCat2.Clear();
                    foreach (object obj in listCateg.Items)
                    {
                        lvi = (ListViewItem)obj; if (lvi.Checked) fso.addCat2.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                    } break;
                case 3:
                    fso.addCat3.Clear();
                    foreach (object obj in listCateg.Items)
                    {
                        lvi = (ListViewItem)obj; if (lvi.Checked) fso.addCat3.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                    } break;
            }

            this.Close();

        }
    }
}
