/*
 * Shows a list of the stored sets and lets the user create, open, rename or delete one, keeping
 * the main form's state in step. Every handler opens its own short-lived dbCollector context and
 * writes through the fields of the frmMain passed to the constructor. Selecting a row is the step
 * that sets curSetID and curSetName. Opening, deleting and renaming all read that id back, so they
 * act on the last selected row. Opening sets the main window title and enables or disables the
 * main form's menus.
 */
namespace QuavaLor
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class frmSets : Form
    {
        /// <summary>
        /// Main form whose public fields (current set id and name, title parts, menus, options
        /// dialog) this form reads and overwrites; it is the only channel back to the rest of the
        /// program.
        /// </summary>
        private frmMain fm;
        /// <summary>
        /// Becomes true on the first selection change and is not reset here; it gates opening by
        /// double click.
        /// </summary>
        private bool bSelect;
        private Button butNew;
        private Button butOpen;
        protected Button butDelete;
        private ListView listSets;
        private ColumnHeader setName;
        private ColumnHeader columnHeader1;
        private IContainer components = null;

        public frmSets(frmMain FM)
        {
            this.InitializeComponent();
            this.fm = FM;
        }

        private void frmSets_Load(object sender, EventArgs e)
        {
            this.SetsLoad();
        }

        private void SetsLoad()
        {
            using (dbCollector collector = new dbCollector())
            {
                // Each row carries the name as its text and the numeric ID in a second, zero-width
                // column. The selection handler parses that hidden column back to an int.
                foreach (Sets sets in collector.Sets)
                {
                    ListViewItem item = new ListViewItem();
                    this.listSets.Items.Add(item);
                    item.Text = sets.setName;
                    item.SubItems.Add(sets.ID.ToString());
                }
            }
        }

        private void butNew_Click(object sender, EventArgs e)
        {
            using (dbCollector collector = new dbCollector())
            {
                // Zero marks "no set chosen" before the options dialog runs, so the dialog starts
                // from no selected set.
                this.fm.curSetID = 0;
                // An earlier options dialog kept on the main form is disposed before a fresh one
                // replaces it.
                if (this.fm.fso != null)
                {
                    this.fm.fso.Dispose();
                }
                this.fm.fso = new frmSetOptions(this.fm);
                this.fm.fso.Text = "Новый набор";
                // Modal, so the title and list below are rebuilt only after the dialog closes.
                // They use whatever curSetName holds at that point.
                this.fm.fso.ShowDialog();
                this.fm.textSet = "Набор : \"" + this.fm.curSetName + "\"";
                this.fm.textCell = " - (Ячеек : 0)";
                this.fm.Text = this.fm.textSet + this.fm.textCell;
                // The list is cleared and refilled from the database so a set saved by the dialog
                // appears without reopening this form.
                this.listSets.Items.Clear();
                foreach (Sets sets in collector.Sets)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = sets.setName;
                    item.SubItems.Add(sets.ID.ToString());
                    this.listSets.Items.Add(item);
                }
                this.fm.mnPreset.Enabled = false;
            }
            this.fm.curCellCount = 0;
            this.fm.mnFile.Enabled = true;
        }

        /// <summary>
        /// MultiSelect is off, so the loop runs at most once and the id and name come from the
        /// single selected row.
        /// </summary>
        private void listSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bSelect = true;
            this.butOpen.Visible = true;
            this.butDelete.Visible = true;
            ListView.SelectedListViewItemCollection selectedItems = this.listSets.SelectedItems;
            foreach (ListViewItem item in selectedItems)
            {
                this.fm.curSetID = Convert.ToInt32(item.SubItems[1].Text);
                this.fm.curSetName = item.Text;
            }
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            this.setOpen();
        }

        private void setOpen()
        {
            using (dbCollector collector = new dbCollector())
            {
                this.fm.textSet = "Набор - \"" + this.fm.curSetName + "\"";
                // The count is taken in the database for the current id. For example, a set with
                // three rows in Cells gives curCellCount 3 and a title suffix ending in "3)".
                this.fm.curCellCount = (from p in collector.Cells
                                        where p.setId == this.fm.curSetID
                                        select p).Count();
                this.fm.textCell = " - (Ячеек : " + this.fm.curCellCount.ToString() + ")";
                this.fm.Text = this.fm.textSet + this.fm.textCell;
                // The preset menu is enabled only here, once a stored set is open; creating a new
                // set disables it.
                this.fm.mnPreset.Enabled = true;
            }
            this.fm.mnFile.Enabled = true;
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Удалить набор \"" + this.fm.curSetName + "\" ?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ListView.SelectedListViewItemCollection selectedItems = this.listSets.SelectedItems;
                using (dbCollector collector = new dbCollector())
                {
                    foreach (ListViewItem item in selectedItems)
                    {
                        item.Remove();
                        // First throws if no Sets row has curSetID, so deleting depends on an
                        // earlier selection of a row that still exists.
                        Sets entity = collector.Sets.Where<Sets>(p => p.ID == this.fm.curSetID).First<Sets>();
                        collector.Sets.Remove(entity);
                        // Rows in eight tables keyed by setId are marked for removal along with
                        // the set itself.
                        foreach (Cells cells in from p in collector.Cells
                                                where p.setId == this.fm.curSetID
                                                select p)
                        {
                            collector.Cells.Remove(cells);
                        }
                        foreach (Cat4Set set2 in from p in collector.Cat4Set
                                                 where p.setId == this.fm.curSetID
                                                 select p)
                        {
                            collector.Cat4Set.Remove(set2);
                        }
                        foreach (Cat4Cell cell2 in from p in collector.Cat4Cell
                                                   where p.setId == this.fm.curSetID
                                                   select p)
                        {
                            collector.Cat4Cell.Remove(cell2);
                        }
                        foreach (Rubr4Set set3 in from p in collector.Rubr4Set
                                                  where p.setId == this.fm.curSetID
                                                  select p)
                        {
                            collector.Rubr4Set.Remove(set3);
                        }
                        foreach (AdditionRubric rubric in from p in collector.AdditionRubric
                                                          where p.setId == this.fm.curSetID
                                                          select p)
                        {
                            collector.AdditionRubric.Remove(rubric);
                        }
                        foreach (ProfiliesSets sets2 in from p in collector.ProfiliesSets
                                                        where p.setId == this.fm.curSetID
                                                        select p)
                        {
                            collector.ProfiliesSets.Remove(sets2);
                        }
                        foreach (addCat4Set set4 in from p in collector.addCat4Set
                                                    where p.setId == this.fm.curSetID
                                                    select p)
                        {
                            collector.addCat4Set.Remove(set4);
                        }
                        foreach (Cat4Profile profile in from p in collector.Cat4Profile
                                                        where p.setId == this.fm.curSetID
                                                        select p)
                        {
                            collector.Cat4Profile.Remove(profile);
                        }
                        // One SaveChanges commits the set and all its dependent rows together.
                        collector.SaveChanges();
                    }
                }
                // Only after a delete: curSetID becomes 0 and the buttons hide until a new
                // selection sets them again.
                this.fm.Text = this.fm.PROGRAM_NAME;
                this.fm.curSetID = 0;
                this.butOpen.Visible = false;
                this.butDelete.Visible = false;
            }
        }

        private void listSets_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click before any selection change does nothing; afterwards it opens the
            // current set and closes this form.
            if (this.bSelect)
            {
                this.setOpen();
                base.Close();
            }
        }

        private void listSets_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Only an empty label or a single space is rejected; cancelling the edit keeps the old
            // text in the list.
            if ((e.Label == "") || (e.Label == " "))
            {
                MessageBox.Show("Не введено имя рубрики !");
                e.CancelEdit = true;
            }
            else
            {
                using (dbCollector collector = new dbCollector())
                {
                    // The rename targets the set at curSetID, which is the last selected row, not
                    // the edited item's hidden ID.
                    Sets entity = collector.Sets.Where<Sets>(p => p.ID == this.fm.curSetID).First<Sets>();
                    entity.setName = e.Label;
                    collector.Entry<Sets>(entity).State = EntityState.Modified;
                    collector.SaveChanges();
                }
                // SetsLoad only appends, so the list is cleared first to avoid duplicate rows.
                this.listSets.Items.Clear();
                this.SetsLoad();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// butOpen and butDelete start hidden and appear on selection. If this form is shown with
        /// ShowDialog, the DialogResult.OK on butNew and butOpen closes it after their click
        /// handlers run. The second column's zero width keeps the ID out of view.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSets));
            this.butNew = new Button();
            this.butOpen = new Button();
            this.butDelete = new Button();
            this.listSets = new ListView();
            this.setName = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            base.SuspendLayout();
            this.butNew.BackColor = Color.FromArgb(0, 0xc0, 0);
            this.butNew.DialogResult = DialogResult.OK;
            this.butNew.FlatStyle = FlatStyle.Popup;
            this.butNew.ForeColor = Color.White;
            this.butNew.Location = new Point(0x16, 0x19d);
            this.butNew.Name = "butNew";
            this.butNew.Size = new Size(0x4b, 0x17);
            this.butNew.TabIndex = 0;
            this.butNew.Text = "Создать";
            this.butNew.UseVisualStyleBackColor = false;
            this.butNew.Click += new System.EventHandler(this.butNew_Click);
            this.butOpen.BackColor = Color.FromArgb(0x80, 0x80, 0xff);
            this.butOpen.DialogResult = DialogResult.OK;
            this.butOpen.FlatStyle = FlatStyle.Popup;
            this.butOpen.ForeColor = Color.White;
            this.butOpen.Location = new Point(0x76, 0x19d);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new Size(0x4b, 0x17);
            this.butOpen.TabIndex = 1;
            this.butOpen.Text = "Открыть";
            this.butOpen.UseVisualStyleBackColor = false;
            this.butOpen.Visible = false;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            this.butDelete.BackColor = Color.Red;
            this.butDelete.FlatStyle = FlatStyle.Popup;
            this.butDelete.ForeColor = Color.White;
            this.butDelete.Location = new Point(0xd5, 0x19d);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new Size(0x4b, 0x17);
            this.butDelete.TabIndex = 2;
            this.butDelete.Text = "Удалить";
            this.butDelete.UseVisualStyleBackColor = false;
            this.butDelete.Visible = false;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            this.listSets.Columns.AddRange(new ColumnHeader[] { this.setName, this.columnHeader1 });
            this.listSets.FullRowSelect = true;
            this.listSets.HeaderStyle = ColumnHeaderStyle.None;
            this.listSets.Location = new Point(-1, -1);
            this.listSets.MultiSelect = false;
            this.listSets.Name = "listSets";
            this.listSets.Size = new Size(0x135, 0x195);
            this.listSets.TabIndex = 3;
            this.listSets.UseCompatibleStateImageBehavior = false;
            this.listSets.View = View.Details;
            this.listSets.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listSets_AfterLabelEdit);
            this.listSets.SelectedIndexChanged += new System.EventHandler(this.listSets_SelectedIndexChanged);
            this.listSets.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listSets_MouseDoubleClick);
            this.setName.Width = 300;
            this.columnHeader1.Width = 0;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DarkGray;
            base.ClientSize = new Size(0x134, 0x1bf);
            base.Controls.Add(this.listSets);
            base.Controls.Add(this.butDelete);
            base.Controls.Add(this.butOpen);
            base.Controls.Add(this.butNew);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmSets";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Наборы";
            base.Load += new System.EventHandler(this.frmSets_Load);
            base.ResumeLayout(false);
        }
    }
}
