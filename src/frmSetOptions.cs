/*
 * Edits one set in a dialog: its name, its main rubrics (each tied to exactly one category) and up
 * to three numbered additional rubrics, each with a list of categories. Load rebuilds the main
 * form's shared freeRubr pool as every rubric ID minus those the set uses, and reads the set's
 * rows into the in-memory lists preRubr, addRubr and addCat1–addCat3. The main tab and the three
 * combo slots edit these lists while moving rubric IDs between the set and freeRubr. Ticking a
 * category also rewrites Cat4Cell rows in the database at once. Saving deletes the set's link rows
 * and writes them again from the lists in one SaveChanges; Cancel only closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmSetOptions : Form
    {
        /// <summary>
        /// Main form shared with this dialog: curSetID, curSetName, freeRubr and fra are read and
        /// written here, and curSetID 0 is treated as a set not yet saved.
        /// </summary>
        public frmMain fm;
        private frmCateg fc;
        
        /// <summary>
        /// ID of the rubric last selected in listRubr; CategLoad and CategAssign both act on this
        /// rubric.
        /// </summary>
        public int idRubr;
        /// <summary>
        /// A main rubric of the set with its single category; catId 0 means no category is chosen
        /// yet, and Exit refuses to save in that case.
        /// </summary>
        public class RubrCat
        {
            public int rubrId;
            public int catId;
        }
        /// <summary>
        /// Working copy of the set's main rubrics, filled from Rubr4Set and Cat4Set on load and
        /// written back only by Exit.
        /// </summary>
        public ArrayList preRubr = new ArrayList();
        /// <summary>
        /// An additional rubric placed in slot number 1, 2 or 3 on the second tab.
        /// </summary>
        public class AdRubr
        {
            public int rubrId;
            public int number;
        }
        public ArrayList addRubr = new ArrayList();

        /// <summary>
        /// These hold the list views' SelectedItems collections themselves, so they follow later
        /// selection changes.
        /// </summary>
        ListView.SelectedListViewItemCollection selItRubr;
        ListView.SelectedListViewItemCollection selItCateg;

        /// <summary>
        /// Category IDs for additional slots 1, 2 and 3; Exit writes each list for the rubric whose
        /// number matches the slot.
        /// </summary>
        public ArrayList addCat1 = new ArrayList();
        public ArrayList addCat2 = new ArrayList();
        public ArrayList addCat3 = new ArrayList();

        /// <summary>
        /// Set just before a programmatic uncheck so that listCateg_ItemCheck skips the event it
        /// raises.
        /// </summary>
        bool bProgram = false;
        /// <summary>
        /// Category the rubric had before the latest CategAssign; it is used to find the Cat4Cell
        /// rows to replace.
        /// </summary>
        int catIdOld = 0;
        /// <summary>
        /// Rubric ID currently in each additional slot, 0 when the slot was never filled or has
        /// been cleared.
        /// </summary>
        int oldR1 = 0;
        int oldR2 = 0;
        int oldR3 = 0;


        public frmSetOptions(frmMain FM)
        {
            InitializeComponent();
            fm = FM;
           
        }
        private void frmSetOptions_Load(object sender, EventArgs e)
        {

            // The pool is rebuilt on every load from all rubrics, and the rubrics this set already
            // uses are then removed from it.
            fm.freeRubr.Clear();
            addCat1.Clear();
            addCat2.Clear();
            addCat3.Clear();

            using (dbCollector dbc = new dbCollector())
            {

                foreach (Rubrics s in dbc.Rubrics)
                {
                    fm.freeRubr.Add(s.ID);
                }
                

                preRubr.Clear();
                addRubr.Clear();
                
                // For curSetID 0 nothing is read, so the name box and all lists start empty.
                if (fm.curSetID != 0)
                {
                    Sets set;
                    // First throws if no set row has this ID.
                    set = (from p in dbc.Sets where p.ID == fm.curSetID select p).First();
                    tbName.Text = set.setName;

                    foreach (Rubr4Set rs in (from p in dbc.Rubr4Set where p.setId == fm.curSetID select p))
                    {
                        Rubrics r4s;
                        r4s = (from p in dbc.Rubrics where p.ID == rs.rubrId select p).First();

                        Cat4Set c4s;
                        // This set's Cat4Set row for the rubric gives its one category.
                        c4s = (from p in dbc.Cat4Set where p.setId == fm.curSetID && p.rubrId == rs.rubrId select p).First();

                        // Only the first Cat4Set row for the rubric is read, so preRubr holds one
                        // category per rubric.
                        RubrCat rubrCat = new RubrCat();
                        rubrCat.rubrId = rs.rubrId;
                        rubrCat.catId = c4s.catId;
                        preRubr.Add(rubrCat);

                        fm.freeRubr.Remove(rs.rubrId);

                        // RubricsLoad at the end clears listRubr and rebuilds it from preRubr, so
                        // the list finally shows preRubr's content.
                        ListViewItem li = new ListViewItem();
                        li.Text = r4s.rubrName;
                        li.SubItems.Add(r4s.ID.ToString());
                        listRubr.Items.Add(li);
                    }

                    // Each AdditionRubric row's number decides which of addCat1–addCat3 receives
                    // its categories.
                    foreach (AdditionRubric ar in (from p in dbc.AdditionRubric where p.setId == fm.curSetID select p))
                    {
                        AdRubr r = new AdRubr();
                        r.rubrId = ar.rubrId;
                        r.number = ar.number;
                        addRubr.Add(r);
                        fm.freeRubr.Remove(r.rubrId);


                        foreach (addCat4Set ac4s in (from p in dbc.addCat4Set where p.setId == fm.curSetID && p.rubrId == ar.rubrId select p))
                        {
                            // A number outside 1–3 still adds the rubric to addRubr, but puts its
                            // categories in no list.
                            switch (ar.number)
                            {
                                case 1: addCat1.Add(ac4s.catId); break;
                                case 2: addCat2.Add(ac4s.catId); break;
                                case 3: addCat3.Add(ac4s.catId); break;
                            }
                        }  
                    }
                        
                }        
               
            }

            RubricsLoad();
        }
        /// <summary>
        /// Rebuilds listRubr from preRubr with one database lookup per entry. The second subitem
        /// holds the rubric ID in a zero-width column, and listRubr_SelectedIndexChanged and
        /// butRubrDel_Click parse it back from there.
        /// </summary>
        public void RubricsLoad()
        {
            using (dbCollector dbc = new dbCollector())
            {

                listRubr.Items.Clear();

                foreach (RubrCat r4s in preRubr)
                    
                {
                    Rubrics r;
                    r = dbc.Rubrics.Where(p => p.ID == r4s.rubrId).First();

                    ListViewItem li = new ListViewItem();
                    li.Text = r.rubrName;
                    li.SubItems.Add(r.ID.ToString());
                    listRubr.Items.Add(li);
                }
            }
        }
        /// <summary>
        /// Fills all three boxes with the names of the free rubrics, then shows each slot's rubric
        /// as box text and records its ID in oldR1–oldR3. A slot's rubric was already removed from
        /// freeRubr, so it appears as text but not in any dropdown.
        /// </summary>
        void AddRubrLoad()
        {
             using (dbCollector dbc = new dbCollector())
            {
                cbRubr1.Items.Clear();
                cbRubr2.Items.Clear();
                cbRubr3.Items.Clear();

                foreach (int i in fm.freeRubr)
                {
                    Rubrics r;
                    // First throws if an ID in freeRubr has no rubric row.
                    r = dbc.Rubrics.Where(p => p.ID == i).First();
                
                    cbRubr1.Items.Add(r.rubrName);
                    cbRubr2.Items.Add(r.rubrName);
                    cbRubr3.Items.Add(r.rubrName);
                }

                foreach (AdRubr ar in addRubr)

                {
                    Rubrics r;
                    r = dbc.Rubrics.Where(p => p.ID == ar.rubrId).First();

                    switch(ar.number)
                    {
                        case 1: cbRubr1.Text = r.rubrName; oldR1 = r.ID; break;
                        case 2: cbRubr2.Text = r.rubrName; oldR2 = r.ID; break;
                        case 3: cbRubr3.Text = r.rubrName; oldR3 = r.ID; break;
                    }
                }
            }
        }
        /// <summary>
        /// Lists the categories of rubric id with their IDs in the hidden second column. It ticks
        /// the one that preRubr records for idRubr, which the only caller sets to the same value
        /// before calling.
        /// </summary>
        void CategLoad(int id)
        {
            int rid = id;
            listCateg.Items.Clear();

            using (dbCollector dbc = new dbCollector())
            {
                foreach (Categories c in dbc.Categories.Where(p=>p.rubrId == rid))
                {
                    ListViewItem li = new ListViewItem();
                    li.Text = c.catName;
                    li.SubItems.Add(c.ID.ToString());
                    foreach (RubrCat r4s in preRubr)
                    {
                        if (r4s.rubrId == idRubr && r4s.catId == c.ID)
                        {
                            // catId 0 (no category chosen) never produces a tick.
                            if (r4s.catId != 0)
                            {
                                li.Checked = true;
                                break;
                            }
                        }
                    }
                    listCateg.Items.Add(li);
                    
                }
            }

        }
        void ComboBoxLoad()
        {
            cbRubr1.Items.Clear();
            cbRubr2.Items.Clear();
            cbRubr3.Items.Clear();

            using (dbCollector dbc = new dbCollector())
            {
                if (fm.curSetID == 0)
                {
                    foreach (int i in fm.freeRubr)
                    {
                        Rubrics r;
                        r = dbc.Rubrics.Where(p => p.ID == i).First();

                        cbRubr1.Items.Add(r.rubrName);
                        cbRubr2.Items.Add(r.rubrName);
                        cbRubr3.Items.Add(r.rubrName);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the category the user just ticked to rubric idRubr. It updates preRubr and, for
        /// each cell of the set, replaces the Cat4Cell row that held the old category or adds one
        /// if the cell has none for this rubric. This is saved to the database right away, not at
        /// Exit. Example: rubric 5 moves from category 12 to 14; a cell row (5, 12) becomes (5,
        /// 14), a cell without a row for 5 gets (5, 14), and a row (5, 9) stays.
        /// </summary>
        void CategAssign()
        {
            int newCat = 0; 
            bool newC = true;

         using (dbCollector dbc = new dbCollector())
            {
                foreach (ListViewItem li in listCateg.Items)
                {
                    // The flag is set before every item, because listCateg_ItemCheck clears it
                    // each time it runs.
                    bProgram = true;
                    li.Checked = false;
                }

                // Only one category per rubric is kept: the ticked item is the only one selected.
                foreach (ListViewItem li in selItCateg)
                {
                    newCat = Convert.ToInt32(li.SubItems[1].Text);
                                       
                    foreach (RubrCat r4s in preRubr)
                    {
                        // catIdOld keeps the previous value so that the cell loop below can find
                        // the rows to move.
                        if (r4s.rubrId == idRubr) { catIdOld = r4s.catId; r4s.catId = newCat; break; }
                    }
                }

                foreach (Cells c in dbc.Cells.Where(p => p.setId == fm.curSetID))
                {
                    newC = true;
                    foreach (Cat4Cell c4c in dbc.Cat4Cell.Where(p => p.cellId == c.ID && p.rubrId == idRubr))
                    {
                        // Rows for this rubric that hold any other category are kept, but they
                        // still mark the cell as already having a row.
                        if (c4c.catId == catIdOld)
                        { 
                            dbc.Cat4Cell.Remove(c4c);
                            Cat4Cell c4cNew = new Cat4Cell();
                            c4cNew.setId = fm.curSetID;
                            c4cNew.catId = newCat;
                            c4cNew.cellId = c.ID;
                            c4cNew.rubrId = idRubr;
                            dbc.Cat4Cell.Add(c4cNew);
                        }
                        newC = false;
                    }
                    // Only cells with no Cat4Cell row for this rubric get a new one.
                    if (newC)
                    {
                        Cat4Cell c4c = new Cat4Cell();
                        c4c.setId = fm.curSetID;
                        c4c.catId = newCat;
                        c4c.cellId = c.ID;
                        c4c.rubrId = idRubr;
                        dbc.Cat4Cell.Add(c4c);
                    }
                }
                dbc.SaveChanges();
            }
        }
        /// <summary>
        /// Fires on both selection and deselection: a selection loads that rubric's categories and
        /// shows the delete button, and an empty selection hides it.
        /// </summary>
        private void listRubr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listRubr.SelectedItems.Count != 0)
            {
                selItRubr = listRubr.SelectedItems;
                foreach (ListViewItem li in selItRubr)
                {
                    // MultiSelect is off, so the loop sees at most one item and idRubr ends as its
                    // ID.
                    idRubr = Convert.ToInt32(li.SubItems[1].Text);
                    CategLoad(idRubr);
                }
                butRubrDel.Visible = true;
            }
            else
            {
                butRubrDel.Visible = false;                 
            }
        }
        /// <summary>
        /// Replaces any rubric-adding window held by the main form with a new modeless one titled
        /// with the set name, and clears the category list because the selected rubric may change.
        /// </summary>
        private void butRubrAdd_Click(object sender, EventArgs e)
        {
            if (fm.fra != null) { fm.fra.Dispose(); }
            fm.fra = new frmRubricsAdd(fm, true);
            fm.fra.Text = "Рубрики для набора \"" + fm.curSetName + "\"";
            fm.fra.Show();
            listCateg.Items.Clear();
        }
        /// <summary>
        /// User clicks make the item the only selected one so that selItCateg sees it alone.
        /// Programmatic changes made with bProgram set are ignored.
        /// </summary>
        private void listCateg_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!bProgram)
            {
                listCateg.SelectedItems.Clear();
                listCateg.Items[e.Index].Selected = true;
                selItCateg = listCateg.SelectedItems;
                CategAssign();
            }
            // Reset on every call, so one programmatic change suppresses only one event.
            bProgram = false;
        }
        /// <summary>
        /// Moves the selected rubric out of the set: it leaves listRubr and preRubr and returns to
        /// freeRubr. Nothing is deleted in the database until Exit rewrites the set.
        /// </summary>
        private void butRubrDel_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem li in selItRubr)
            {
                RubrCat r4s = new RubrCat();
                listRubr.Items.Remove(li);
                int i = Convert.ToInt32(li.SubItems[1].Text);

                foreach (RubrCat r4sC in preRubr)
                {
                    // If no entry matches, r4s stays a fresh object that is not in preRubr, and
                    // the Remove below changes nothing.
                    if (r4sC.rubrId == i)
                    { r4s = r4sC; break; }
                }
                preRubr.Remove(r4s);
                fm.freeRubr.Add(i);
            }

            listCateg.Items.Clear();
        }
        private void listCateg_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void butExit_Click(object sender, EventArgs e)
        {
            Exit();
        }
        /// <summary>
        /// Validates and then saves everything. Each main rubric must have a category, and a new
        /// set needs a name. The set row is saved first so that its ID exists for the link rows.
        /// Rubr4Set, Cat4Set, AdditionRubric and addCat4Set rows of the set are deleted and added
        /// again from the lists, and all of this goes to the database in one SaveChanges before the
        /// dialog closes.
        /// </summary>
        void Exit()
        {
            foreach (var v in preRubr)
            {
                RubrCat r4s = (RubrCat)v;
                if (r4s.catId == 0)
                {
                    MessageBox.Show("У вас есть рубрики с неназначенными категориями !", "Ошибка !",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

                

            using (dbCollector dbc = new dbCollector())
            {
                if (fm.curSetID == 0)
                {
                    // The name check runs only for a new set; a blank or single-space name stops
                    // the save and keeps the dialog open.
                    if (tbName.Text.Length == 0 || tbName.Text == " ")
                    {
                        MessageBox.Show("Не введено имя набора !", "",
                            MessageBoxButtons.OK, MessageBoxIcon.Question);
                        return;
                    }

                    Sets s = new Sets();
                    s.setName = tbName.Text;
                    dbc.Sets.Add(s);
                    dbc.SaveChanges();


                    Sets setCur;
                    // The new set is found again by the ID it was given on save.
                    setCur = (from p in dbc.Sets where p.ID == s.ID select p).First();
                    // From here on curSetID refers to the new set, so the rows below link to it.
                    fm.curSetID = setCur.ID;
                    fm.curSetName = setCur.setName;

                }
                else
                {

                    Sets s = dbc.Sets.Find(fm.curSetID);
                    // If the set row no longer exists, nothing is written and the dialog stays
                    // open.
                    if (s == null) { return; }
                    s.setName = tbName.Text;
                    dbc.Entry(s).State = System.Data.EntityState.Modified;
                    dbc.SaveChanges();

                }


                foreach (Rubr4Set r4s in (from p in dbc.Rubr4Set where p.setId == fm.curSetID select p))
                {

                    dbc.Rubr4Set.Remove(r4s);

                    Cat4Set c4s;
                        // First throws if a rubric of the set has no Cat4Set row.
                        c4s = (from p in dbc.Cat4Set
                               where p.setId == fm.curSetID && p.rubrId == r4s.rubrId
                               select p).First();

                    dbc.Cat4Set.Remove(c4s);

                    

                }

                foreach (var v in preRubr)
                {
                    RubrCat r4s = (RubrCat)v;
                    

                    Rubr4Set set = new Rubr4Set();
                    set.setId = fm.curSetID;
                    set.rubrId = r4s.rubrId;
                    dbc.Rubr4Set.Add(set);

                    Cat4Set c4s = new Cat4Set();
                    c4s.setId = fm.curSetID;
                    c4s.rubrId = r4s.rubrId;
                    c4s.catId = r4s.catId;
                    dbc.Cat4Set.Add(c4s);
                }

                // Each cell of the set gets a Cat4Cell row for every main rubric it lacks;
                // existing rows, including those already changed by CategAssign, are kept.
                foreach (Cells c in (from p in dbc.Cells where p.setId == fm.curSetID select p))
                {
                    foreach (var v in preRubr)
                    {
                        RubrCat r4s = (RubrCat)v;

                        Cat4Cell c4c =  (from p in dbc.Cat4Cell 
                                                     where p.cellId == c.ID && p.rubrId == r4s.rubrId
                                                     select p).FirstOrDefault(); 

                        if (c4c == null)
                        {
                            Cat4Cell c4cNew = new Cat4Cell();
                            c4cNew.setId = fm.curSetID;
                            c4cNew.rubrId = r4s.rubrId;
                            c4cNew.catId = r4s.catId;
                            c4cNew.cellId = c.ID;
                            dbc.Cat4Cell.Add(c4cNew);
                        }
                    }
                }

                foreach (AdditionRubric ar in (from p in dbc.AdditionRubric where p.setId == fm.curSetID select p))
                {
                    AdditionRubric arr = ar;
                    dbc.AdditionRubric.Remove(arr);
                }

                foreach (addCat4Set ac4s in (from p in dbc.addCat4Set where p.setId == fm.curSetID select p))
                {
                    addCat4Set ac4sr = ac4s;
                    dbc.addCat4Set.Remove(ac4sr);
                }


                // The additional rubrics and their categories are written again from addRubr and
                // the slot lists, with the rubric's number choosing the list.
                foreach (AdRubr r in addRubr)
                {
 
                    AdditionRubric a = new AdditionRubric();
                    a.setId = fm.curSetID;
                    a.rubrId = r.rubrId;
                    a.number = r.number;
                    dbc.AdditionRubric.Add(a);


                    switch (a.number)
                    {
                        case 1:
                            foreach (int i in addCat1)
                                {
                                    addCat4Set ac = new addCat4Set();
                                    ac.setId = fm.curSetID;
                                    ac.rubrId = r.rubrId;
                                    ac.catId = i;
                                    dbc.addCat4Set.Add(ac);
                                }
                            break;
                        case 2:
                            foreach (int i in addCat2)
                                {
                                    addCat4Set ac = new addCat4Set();
                                    ac.setId = fm.curSetID;
                                    ac.rubrId = r.rubrId;
                                    ac.catId = i;
                                    dbc.addCat4Set.Add(ac);
                                }
                            break;
                        case 3:
                            foreach (int i in addCat3)
                                {
                                    addCat4Set ac = new addCat4Set();
                                    ac.setId = fm.curSetID;
                                    ac.rubrId = r.rubrId;
                                    ac.catId = i;
                                    dbc.addCat4Set.Add(ac);
                                }
                            break;
                    }
                }

                dbc.SaveChanges();
            }
              Close();
        }
        /// <summary>
        /// Swaps the rubric in slot 1: the previous one (oldR1) is dropped from addRubr, returned to
        /// the free pool and offered again in the other two boxes. The new one is removed from
        /// them, so one rubric cannot fill two slots.
        /// </summary>
        private void cbRubr1_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
                // If no rubric has ID oldR1, nothing is handed back and only the new choice is
                // recorded.
                Rubrics r = dbc.Rubrics.Where(p=>p.ID == oldR1).FirstOrDefault(); 
                if (r != null)
                {
                    foreach (AdRubr ad in addRubr)
                    {
                        if (ad.rubrId == r.ID && ad.number == 1) { addRubr.Remove(ad); break; }
                    }
                    fm.freeRubr.Add(r.ID);
                    cbRubr2.Items.Add(r.rubrName);
                    cbRubr3.Items.Add(r.rubrName);
                }
                
                Rubrics r1;
                // The rubric is looked up by its display name; First takes the first match and
                // throws if none has that name.
                r1 = dbc.Rubrics.Where(p=>p.rubrName == cbRubr1.Text).First();
                    AdRubr adR = new AdRubr();
                    adR.rubrId = r1.ID;
                    adR.number = 1;
                    addRubr.Add(adR);

                    oldR1 = r1.ID;
                    fm.freeRubr.Remove(r1.ID);

                    cbRubr2.Items.Remove(r1.rubrName);
                    cbRubr3.Items.Remove(r1.rubrName);
            }
        }
        /// <summary>
        /// Slot 2 version of the swap done for slot 1: the previous rubric oldR2 goes back to the
        /// pool and to boxes 1 and 3, and the new one is recorded with number 2 and taken out of
        /// them.
        /// </summary>
        private void cbRubr2_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
                Rubrics r = dbc.Rubrics.Where(p => p.ID == oldR2).FirstOrDefault();
                if (r != null)
                {
                    foreach (AdRubr ad in addRubr)
                    {
                        if (ad.rubrId == r.ID && ad.number == 2) { addRubr.Remove(ad); break; }
                    }
                    fm.freeRubr.Add(r.ID);

                    cbRubr1.Items.Add(r.rubrName);
                    cbRubr3.Items.Add(r.rubrName);
                }

                Rubrics r1;
                r1 = dbc.Rubrics.Where(p => p.rubrName == cbRubr2.Text).First();

                AdRubr adR = new AdRubr();
                adR.rubrId = r1.ID;
                adR.number = 2;
                addRubr.Add(adR);

                oldR2 = r1.ID;
                fm.freeRubr.Remove(r1.ID);
                cbRubr1.Items.Remove(r1.rubrName);
                cbRubr3.Items.Remove(r1.rubrName);
            }
        }
        /// <summary>
        /// Slot 3 version of the same swap, using oldR3 and boxes 1 and 2.
        /// </summary>
        private void cbRubr3_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (dbCollector dbc = new dbCollector())
            {
                Rubrics r = dbc.Rubrics.Where(p => p.ID == oldR3).FirstOrDefault();
                if (r != null)
                {
                    foreach (AdRubr ad in addRubr)
                    {
                        if (ad.rubrId == r.ID && ad.number == 3) { addRubr.Remove(ad); break; }
                    }
                    fm.freeRubr.Add(r.ID);

                    cbRubr1.Items.Add(r.rubrName);
                    cbRubr2.Items.Add(r.rubrName);
                }

                Rubrics r1;
                r1 = dbc.Rubrics.Where(p => p.rubrName == cbRubr3.Text).First();

                AdRubr adR = new AdRubr();
                adR.rubrId = r1.ID;
                adR.number = 3;
                addRubr.Add(adR);

                oldR3 = r1.ID;
                fm.freeRubr.Remove(r1.ID);
                cbRubr1.Items.Remove(r1.rubrName);
                cbRubr2.Items.Remove(r1.rubrName);
            }
        }
        /// <summary>
        /// Runs when the user empties slot 1: the rubric in oldR1 is offered again in the other
        /// boxes, its entry is removed from addRubr and it returns to freeRubr. Resetting oldR1 to
        /// 0 stops a later selection from handing it back a second time. addCat1 is not cleared.
        /// </summary>
        private void cbRubr1_TextChanged(object sender, EventArgs e)
        {
            if (cbRubr1.Text.Length == 0)
            {
                var n = oldR1;
                using (dbCollector dbc = new dbCollector())
                {
                    Rubrics r = dbc.Rubrics.Find(n);
                    if (r != null)
                    {
                        cbRubr2.Items.Add(r.rubrName);
                        cbRubr3.Items.Add(r.rubrName);

                        foreach (AdRubr a1 in addRubr)
                        {
                            // The match is by rubric ID only; a rubric can fill just one slot, so
                            // the ID identifies the entry.
                            if (a1.rubrId == n)
                            {
                                addRubr.Remove(a1);
                                break;
                            } 
                        }

                        fm.freeRubr.Add(n);
                        oldR1 = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Same clearing as for slot 1, applied to slot 2 and oldR2.
        /// </summary>
        private void cbRubr2_TextChanged(object sender, EventArgs e)
        {
            if (cbRubr2.Text.Length == 0)
            {
                var n = oldR2;
                using (dbCollector dbc = new dbCollector())
                {
                    Rubrics r = dbc.Rubrics.Find(n);
                    if (r != null)
                    {
                        cbRubr1.Items.Add(r.rubrName);
                        cbRubr3.Items.Add(r.rubrName);

                        foreach (AdRubr a2 in addRubr)
                        {
                            if (a2.rubrId == n)
                            {
                                addRubr.Remove(a2);
                                break;
                            }
                        }

                        fm.freeRubr.Add(n);
                        oldR2 = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Same clearing as for slot 1, applied to slot 3 and oldR3.
        /// </summary>
        private void cbRubr3_TextChanged(object sender, EventArgs e)
        {
            if (cbRubr3.Text.Length == 0)
            {
                var n = oldR3;
                using (dbCollector dbc = new dbCollector())
                {
                    Rubrics r = dbc.Rubrics.Find(n);
                    if (r != null)
                    {
                        cbRubr1.Items.Add(r.rubrName);
                        cbRubr2.Items.Add(r.rubrName);

                        foreach (AdRubr a3 in addRubr)
                        {
                            if (a3.rubrId == n)
                            {
                                addRubr.Remove(a3);
                                break;
                            }
                        }

                        fm.freeRubr.Add(n);
                        oldR3 = 0;
                    }
                }
            }

        }
        private void butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The combo boxes are rebuilt each time the additional tab is entered, so they reflect
        /// rubrics freed or used on the main tab since then.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name == "tabAddition")
            {
                AddRubrLoad();
            }
        }
        /// <summary>
        /// Opens the category window modally for slot 1, passing this form, the slot's rubric ID (0
        /// if empty) and slot number 1; any earlier instance is disposed first.
        /// </summary>
        private void butCat1_Click(object sender, EventArgs e)
        {
            if (fc != null){fc.Dispose(); }
            fc = new frmCateg(this, oldR1, 1);
            fc.Text = "Категории";
            fc.ShowDialog();
        }
        /// <summary>
        /// Same as for slot 1, with oldR2 and slot number 2.
        /// </summary>
        private void butCat2_Click(object sender, EventArgs e)
        {
            if (fc != null) { fc.Dispose(); }
            fc = new frmCateg(this, oldR2, 2);
            fc.Text = "Категории";
            fc.ShowDialog();
        }
        /// <summary>
        /// Same as for slot 1, with oldR3 and slot number 3.
        /// </summary>
        private void butCat3_Click(object sender, EventArgs e)
        {
            if (fc != null) { fc.Dispose(); }
            fc = new frmCateg(this, oldR3, 3);
            fc.Text = "Категории";
            fc.ShowDialog();
        }
    }
}
