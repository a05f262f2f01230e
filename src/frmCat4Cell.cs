/*
 * Lets the user pair each rubric in the main form's preRubr list with one category. listLoad fills
 * the rubric list, selecting a rubric runs CategLoad, and ticking a category writes its ID into
 * that rubric's preRubr entry and sets fm.bSave, so the form edits frmMain's state in place
 * instead of saving. Deleting moves a rubric ID from preRubr to fm.freeRubr, and closing is
 * refused while any rubric has catId 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public class frmCat4Cell : Form
    {

        private frmMain fm;
        /// <summary>
        /// True while CategReset unticks a row, so the ItemCheck this raises skips its user logic;
        /// ItemCheck resets it to false each time.
        /// </summary>
        private bool bProgram = false;
        /// <summary>
        /// ID and row of the last selected rubric; ItemCheck writes into this rubric's preRubr
        /// entry and the delete button removes this row.
        /// </summary>
        private int rubrId = 0;
        private ListViewItem lvi = default(ListViewItem);
        /// <summary>
        /// When false, a successful close calls fm.fco.tbLoad().
        /// </summary>
        private bool bNew;

        private ListView listRubr;
        private ListView listCateg;
        private Label label9;
        private Label label10;
        public Button butRubrDel;
        private Button butRubrAdd;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private IContainer components = null;

        public frmCat4Cell(frmMain FM, bool BN)
        {
            InitializeComponent();
            fm = FM;
            fm.tmpRubr.Clear();
            bNew = BN;
        }

        private void frmCat4Cell_Load(object sender, EventArgs e)
        {
            listLoad();
        }

        /// <summary>
        /// Rebuilds the rubric list from preRubr, fetching each name by primary key with Find; the
        /// ID goes into the second subitem, whose zero-width column hides it.
        /// </summary>
        public void listLoad()
        {
            listRubr.Items.Clear();
            using (dbCollector db = new dbCollector())
            {
            
                    Rubrics rr;
                    ListViewItem li;
                    foreach (frmMain.RubrCat r1 in fm.preRubr)
                    {
                        rr = db.Rubrics.Find(r1.rubrId);
                        li = new ListViewItem();
                        li.Text = rr.rubrName;
                        li.SubItems.Add(rr.ID.ToString());
                        listRubr.Items.Add(li);

                   
                }
            }       
        }

        /// <summary>
        /// The dialog is modal, so listLoad runs after it closes; the category list is cleared
        /// because the rebuilt rubric list has no selection.
        /// </summary>
        private void butRubrAdd_Click(object sender, EventArgs e)
        {
            if (fm.fra != null) fm.fra.Dispose();
            fm.fra = new frmRubricsAdd(fm, false);
            fm.fra.Text = "Рубрики для ячейки";
            fm.fra.ShowDialog();
            listLoad();

            listCateg.Items.Clear();

         }

        private void listRubr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listRubr.SelectedItems.Count != 0)
            {
                butRubrDel.Visible = true;
                foreach (ListViewItem li in listRubr.SelectedItems)
                {
                    rubrId = Convert.ToInt32(li.SubItems[1].Text);
                    lvi = li;
                    CategLoad(rubrId);
                }
            }else
            {
                butRubrDel.Visible = false;
            }
        }

        /// <summary>
        /// Lists categories whose rubrId equals id, ticking any whose ID is some preRubr entry's
        /// catId; with preRubr holding {rubrId 5, catId 12}, CategLoad(5) shows rubric 5's
        /// categories with 12 ticked.
        /// </summary>
        private void CategLoad(int id)
        {
            listCateg.Items.Clear();

            using (dbCollector db = new dbCollector())
            {
                foreach (Categories cat in db.Categories.Where(p => p.rubrId == id))
                {
                    ListViewItem li = new ListViewItem();
                    li.Text = cat.catName;
                    li.SubItems.Add(cat.ID.ToString());
                    foreach (frmMain.RubrCat rCat in fm.preRubr)
                    {
                        if (rCat.catId == cat.ID) li.Checked = true;
                    }
                    listCateg.Items.Add(li);
                }
            }
            
        }

        /// <summary>
        /// Unticks the first ticked row and stops; bProgram is raised before the change so the
        /// ItemCheck that unticking raises ignores it.
        /// </summary>
        private void CategReset()
        {
            foreach (ListViewItem li in listCateg.Items)
            {
                bProgram = true;
                if (li.Checked)
                {
                    li.Checked = false;
                    break;
                }
            }
        }

        /// <summary>
        /// ItemCheck fires before the box changes state. A user click clears the other tick,
        /// selects the clicked row, stores its category (or 0 when the click unticks it) in the
        /// preRubr entry of the current rubric, and sets the bSave flag on the main form.
        /// </summary>
        private void listCateg_ItemCheck(object sender, ItemCheckEventArgs e)
        {
                        
            int catId;

            // Enumerated after the clicked row is selected below, so with MultiSelect off it
            // yields just that row.
            ListView.SelectedListViewItemCollection coll = listCateg.SelectedItems;

            if (!bProgram)
            {
                CategReset();

                listCateg.Items[e.Index].Selected = true;

                foreach (ListViewItem li in coll)
                {
                    // NewValue is the state about to be taken: ticking category 12 stores 12,
                    // unticking stores 0, which the closing check treats as unassigned.
                    catId = e.NewValue == CheckState.Checked ? Convert.ToInt32(li.SubItems[1].Text) : 0;

                    foreach (frmMain.RubrCat r1 in fm.preRubr)
                    {
                        if (r1.rubrId == rubrId)
                        {
                            r1.catId = catId;
                            break;
                        }
                    }
                }
                fm.bSave = true;
            }
            
            bProgram = false;
        }


        /// <summary>
        /// Acts on lvi, the row set by listRubr_SelectedIndexChanged, which is also where this
        /// button is made visible.
        /// </summary>
        private void butRubrDel_Click_1(object sender, EventArgs e)
        {
            lvi.Remove();
            using (dbCollector db = new dbCollector())
            {
                int rId = Convert.ToInt32(lvi.SubItems[1].Text);
                fm.freeRubr.Add(rId);

                frmMain.RubrCat tr = new frmMain.RubrCat();
                foreach (frmMain.RubrCat r1 in fm.preRubr)
                {
                    if (r1.rubrId == rId)
                    {
                        tr = r1;
                        break;
                    }
                }
                fm.preRubr.Remove(tr);

            }
            fm.bSave = true;
            listCateg.Items.Clear();
        }

        private void butSave_Click(object sender, EventArgs e)
        {
           

      }

        private void frmCat4Cell_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            bool bCan = false;
            using (dbCollector db = new dbCollector())
            {
                Rubrics r2;
                // Loops over a copy since the body removes entries from preRubr while iterating.
                foreach (frmMain.RubrCat r1 in new System.Collections.ArrayList(fm.preRubr))
                {
                    // A rubric with no category is reported, dropped from preRubr and handed back
                    // to freeRubr. Closing is cancelled once, the lists are reloaded without them,
                    // and the next attempt succeeds because those entries are gone.
                    if (r1.catId == 0)
                    {
                        r2 = db.Rubrics.Find(r1.rubrId);
                        MessageBox.Show("В рубрике \"" + r2.rubrName + "\" не назначена категория.", "Ошибка !");
                        fm.preRubr.Remove(r1);
                        fm.freeRubr.Add(r1.rubrId);
                        bCan = true;
                    }
                }
                if (bCan)
                {
                    e.Cancel = true;
                    listLoad();
                    listCateg.Items.Clear();
                }
                else
                    if(!bNew) fm.fco.tbLoad();
            }

           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The second columns of both lists have width 0 and hold row IDs; listCateg has check
        /// boxes wired to ItemCheck, and the form is TopMost.
        /// </summary>
        private void InitializeComponent()
        {
            this.listRubr = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.listCateg = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label9 = new Label();
            this.label10 = new Label();
            this.butRubrDel = new Button();
            this.butRubrAdd = new Button();
            this.SuspendLayout();
            // 
            // listRubr
            // 
            this.listRubr.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listRubr.FullRowSelect = true;
            this.listRubr.HeaderStyle = ColumnHeaderStyle.None;
            this.listRubr.Location = new Point(3, 27);
            this.listRubr.MultiSelect = false;
            this.listRubr.Name = "listRubr";
            this.listRubr.Size = new Size(270, 217);
            this.listRubr.TabIndex = 0;
            this.listRubr.UseCompatibleStateImageBehavior = false;
            this.listRubr.View = View.Details;
            this.listRubr.SelectedIndexChanged += new EventHandler(this.listRubr_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 265;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 0;
            // 
            // listCateg
            // 
            this.listCateg.CheckBoxes = true;
            this.listCateg.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listCateg.FullRowSelect = true;
            this.listCateg.HeaderStyle = ColumnHeaderStyle.None;
            this.listCateg.Location = new Point(276, 27);
            this.listCateg.MultiSelect = false;
            this.listCateg.Name = "listCateg";
            this.listCateg.Size = new Size(270, 217);
            this.listCateg.TabIndex = 1;
            this.listCateg.UseCompatibleStateImageBehavior = false;
            this.listCateg.View = View.Details;
            this.listCateg.ItemCheck += new ItemCheckEventHandler(this.listCateg_ItemCheck);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 265;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(106, 10);
            this.label9.Name = "label9";
            this.label9.Size = new Size(49, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "Рубрики";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(378, 10);
            this.label10.Name = "label10";
            this.label10.Size = new Size(60, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Категории";
            // 
            // butRubrDel
            // 
            this.butRubrDel.BackColor = Color.Red;
            this.butRubrDel.FlatStyle = FlatStyle.Popup;
            this.butRubrDel.ForeColor = Color.White;
            this.butRubrDel.Location = new Point(166, 251);
            this.butRubrDel.Name = "butRubrDel";
            this.butRubrDel.Size = new Size(75, 23);
            this.butRubrDel.TabIndex = 27;
            this.butRubrDel.Text = "Удалить";
            this.butRubrDel.UseVisualStyleBackColor = false;
            this.butRubrDel.Visible = false;
            this.butRubrDel.Click += new EventHandler(this.butRubrDel_Click_1);
            // 
            // butRubrAdd
            // 
            this.butRubrAdd.BackColor = Color.FromArgb(0, 192, 0);
            this.butRubrAdd.FlatStyle = FlatStyle.Popup;
            this.butRubrAdd.ForeColor = Color.White;
            this.butRubrAdd.Location = new Point(45, 251);
            this.butRubrAdd.Name = "butRubrAdd";
            this.butRubrAdd.Size = new Size(73, 23);
            this.butRubrAdd.TabIndex = 26;
            this.butRubrAdd.Text = "Добавить";
            this.butRubrAdd.UseVisualStyleBackColor = false;
            this.butRubrAdd.Click += new EventHandler(this.butRubrAdd_Click);
            // 
            // frmCat4Cell
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DarkGray;
            this.ClientSize = new Size(547, 290);
            this.Controls.Add(this.butRubrDel);
            this.Controls.Add(this.butRubrAdd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.listCateg);
            this.Controls.Add(this.listRubr);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCat4Cell";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Категории";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.frmCat4Cell_FormClosing_1);
            this.Load += new EventHandler(this.frmCat4Cell_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
