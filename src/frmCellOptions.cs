/*
 * Edits one cell's name, comment and rubric-category pairs, and shows its set, source file and
 * creation date read-only. coLoad reads the cell, fills the main form's preRubr with the cell's
 * existing pairs and freeRubr with rubrics still open to it, and tbLoad renders preRubr as text.
 * The category button opens frmCat4Cell with the main form and then rerenders. Typing in the name
 * or comment sets fm.bSave, and closing offers to save through PropertiesSave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmCellOptions : Form
    {
        /// <summary>
        /// bLoad is true only while coLoad fills the boxes, so the TextChanged handlers do not
        /// count those programmatic changes as edits.
        /// </summary>
        int cellId, rubrId;
        bool bLoad;

        public frmMain fm;
        int setId;
        public String cellName;

        /// <summary>
        /// Only records the cell ID and resets the shared state; the data is read when the Load
        /// event calls coLoad.
        /// </summary>
        public frmCellOptions(frmMain FM, int id)
        {
            InitializeComponent();
            
            fm = FM; fm.preRubr.Clear();
            cellId = id;
            fm.bSave = false;
        }

        /// <summary>
        /// Can also be called later with another cell ID to reload the form; First() throws if no
        /// cell has that ID.
        /// </summary>
        public void coLoad(int cd)
        {
          cellId = cd;
          fm.freeRubr.Clear();
          tbCategor.Clear();

          fm.preRubr.Clear();
            bLoad = true;
    
          using (dbCollector dbc = new dbCollector())
          {   
              Cells cells = dbc.Cells.Where(p => p.ID == cellId).First();

              tbName.Text = cells.cellName;
              tbComment.Text = cells.Comment;
              Sets sets = dbc.Sets.Find(cells.setId);
              // setId is kept for the AdditionRubric filter below and for the Cat4Cell rows
              // written by PropertiesSave.
              tbSet.Text = sets.setName; setId = sets.ID;
              Files files = dbc.Files.Find(cells.fileId);
              tbFile.Text = files.FileName;
              tbDate.Text = cells.cellDate;

              
              foreach (Cat4Cell c4c in dbc.Cat4Cell.Where(p => p.cellId == cellId))
              {
                  frmMain.RubrCat rc = new frmMain.RubrCat();   
                  rc.rubrId = c4c.rubrId; rc.catId = c4c.catId;
               fm.preRubr.Add(rc); 
              } // не выбраные категории

              // freeRubr ends as every rubric minus those the cell already uses and those listed
              // in AdditionRubric for the cell's own set.
              foreach (Rubrics r in dbc.Rubrics)
              {
                  fm.freeRubr.Add(r.ID);
              }   // удалить выбранные

              foreach (object o in fm.preRubr) {
                  frmMain.RubrCat rc = (frmMain.RubrCat)o;
                  fm.freeRubr.Remove(rc.rubrId); }

              foreach (AdditionRubric ar in dbc.AdditionRubric.Where(p => p.setId == setId)) { fm.freeRubr.Remove(ar.rubrId); }// удалить заблокированные рубрики

          }
          tbLoad();
          // Cleared only after every box, including the category text, is filled.
          bLoad = false;
        }

        private void frmCellOptions_Load(object sender, EventArgs e)
        {
            coLoad(cellId);
        }

        /// <summary>
        /// Builds one "rubric - category" line per pair in fm.preRubr, in list order, each ended by
        /// CRLF; with two pairs the box shows two lines, with none it is empty.
        /// </summary>
        public void tbLoad()
        {
            String s = ""; tbCategor.Text = "";
            using (dbCollector dbc = new dbCollector())
            {
               foreach (object o in fm.preRubr) 
               {
                   frmMain.RubrCat rc = (frmMain.RubrCat)o;
                   Rubrics r = dbc.Rubrics.Where(p => p.ID == rc.rubrId).First();
                   Categories c = dbc.Categories.Where(p => p.ID == rc.catId).FirstOrDefault();
                   s = s + r.rubrName + " - " + c.catName + "\r\n";
               }
               tbCategor.Text = s;
            }
        }


        /// <summary>
        /// The cell argument is not read; the save targets cellId from the last coLoad.
        /// </summary>
        public void cellSave(int cell)
        {
            PropertiesSave();
        }

        /// <summary>
        /// Writes name and comment, deletes every Cat4Cell row of the cell and re-adds one per pair
        /// in fm.preRubr with the stored setId, all in one SaveChanges, so the stored pairs end
        /// equal to preRubr.
        /// </summary>
        public void PropertiesSave()
        {
            using (dbCollector dbc = new dbCollector())
            {
                Cells cells = dbc.Cells.Find(cellId);

                cells.cellName = tbName.Text;
                cells.Comment = tbComment.Text;
                dbc.Entry(cells).State = EntityState.Modified;
                
                foreach (Cat4Cell c4c in dbc.Cat4Cell.Where(p => p.cellId == cellId))
                {
                    dbc.Cat4Cell.Remove(c4c);      // удалить старые категории ячейки
                }

                foreach (frmMain.RubrCat rc in fm.preRubr)
                {
                    Cat4Cell c4c = new Cat4Cell();
                    c4c.cellId = cellId;
                    c4c.rubrId = rc.rubrId;
                    c4c.catId = rc.catId;
                    c4c.setId = setId;
                    dbc.Cat4Cell.Add(c4c);
                }
                dbc.SaveChanges();

                fm.bSave = false;
                

            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name == "tabCateg")
            {
            }

            else if (e.TabPage.Name == "tabName")
            {
                // Returning to the description tab rebuilds the category text from fm.preRubr.
                tbLoad();
            }
            
        }

        private void listCateg_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void butCat_Click(object sender, EventArgs e)
        {
            // Any previous category dialog is disposed before a new one replaces it; ShowDialog
            // blocks until it closes, and tbLoad then shows whatever fm.preRubr holds.
            if (fm.fcc != null) { fm.fcc.Dispose(); }
            fm.fcc = new frmCat4Cell(fm, false);
            fm.fcc.ShowDialog();
            tbLoad();
        }

        private void frmCellOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
               Cells cells = dbc.Cells.Find(cellId);
               // No closes without saving, Yes saves and then refreshes the profile view if it is
               // visible or else reloads cells in fm.fvs, and Cancel keeps the form open.
               if (fm.bSave)
               {
                   DialogResult dr = MessageBox.Show("Сохранить изменение свойств ячейки ?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                   if (dr == DialogResult.No) { fm.bSave = false; return; }
                   else if (dr == DialogResult.Yes)
                   {
                       PropertiesSave();  fm.bSave = false;

                       if (fm.fps != null && fm.fps.Visible) fm.fps.ViewProfile();
                       else fm.fvs.CellLoad();
                   }
                   else e.Cancel = true;  
               }

             

            }
        }

        /// <summary>
        /// Only user edits made after loading mark the cell as changed.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (!bLoad) fm.bSave = true;
            
        }

        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            if (!bLoad) fm.bSave = true;
        }
    }
}
