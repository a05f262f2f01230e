/*
 * Edits one stored profile in a dialog. The constructor reads the profile's name, and on Load
 * three loaders run in a fixed order. SrcLoad fills the two set lists and builds rubricVol and
 * rubricFilter, which are the pools of rubric IDs the profile does not use yet. VolumeLoad and
 * FilterLoad then read those pools to fill the five volume comboboxes and the five filter
 * comboboxes, adding the profile's own rubric to each slot and selecting it. Because the pools are
 * filled only in SrcLoad, running either later loader first leaves its comboboxes without the free
 * rubrics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace QuavaLor
{
    public partial class frmProfileSrc : Form
    {
        /// <summary>
        /// Primary key of the edited profile in Profilies; every query in the form filters on it.
        /// </summary>
        public int idProf;
        public String strProf;
        int setId;
        /// <summary>
        /// Rubric IDs of the profile's five volume levels, copied from Vol1..Vol5 in SrcLoad; 0
        /// marks an empty level, and VolumeLoad stops at the first 0.
        /// </summary>
        public int r1, r2, r3, r4, r5;
        /// <summary>
        /// bVolumeLoad and bCatLoad are true while VolumeLoad or FilterLoad fill comboboxes and are
        /// cleared at the end; setting SelectedItem during that time raises the ComboBox selection
        /// events.
        /// </summary>
        bool bVolumeLoad, bCatLoad, bRubrLoad;
        public frmProfileSrc fs;
        /// <summary>
        /// Distinct rubric IDs found in Cat4Cell minus the profile's volume rubrics; each entry
        /// becomes a choice in the volume comboboxes.
        /// </summary>
        public ArrayList rubricVol = new ArrayList();
        /// <summary>
        /// Same pool as rubricVol, but minus the profile's filter rubrics instead; it feeds the
        /// filter comboboxes.
        /// </summary>
        public ArrayList rubricFilter = new ArrayList();
        public int[] oldRubr = new int[5]; 
        /// <summary>
        /// IDs of the sets already linked to the profile, in the order listProfilSets shows them.
        /// </summary>
        public ArrayList set = new ArrayList();
        public frmTree ft;
        frmProfilName fpn = new frmProfilName();

        frmMain fm;
        bool bProfile, bView;

        public ArrayList arCell = new ArrayList();
        public ArrayList arCat1 = new ArrayList();
        public ArrayList arCat2 = new ArrayList();
        public ArrayList arCat3 = new ArrayList();
        public ArrayList arCat4 = new ArrayList();
        public ArrayList arCat5 = new ArrayList();

        public ArrayList arCell1 = new ArrayList();
        public ArrayList arCell2 = new ArrayList();
        public ArrayList arCell3 = new ArrayList();
        public ArrayList arCell4 = new ArrayList();
        public ArrayList arCell5 = new ArrayList();

        /// <summary>
        /// Category IDs stored in Filters for the profile and the rubric of filter slot 1 to 5, one
        /// list per slot, filled by FilterLoad.
        /// </summary>
        ArrayList arFilterCat1 = new ArrayList();
        ArrayList arFilterCat2 = new ArrayList();
        ArrayList arFilterCat3 = new ArrayList();
        ArrayList arFilterCat4 = new ArrayList();
        ArrayList arFilterCat5 = new ArrayList();        
        ArrayList arFilter = new ArrayList();
        
        ArrayList arFilterName = new ArrayList();
        ArrayList arFilter1 = new ArrayList();
        ArrayList arFilter2 = new ArrayList();
        ArrayList arFilter3 = new ArrayList();
        ArrayList arFilter4 = new ArrayList();
        ArrayList arFilter5 = new ArrayList();

        int curFilter;
        bool bCatFilter, bCatFilter1, bCatFilter2, bCatFilter3, bCatFilter4, bCatFilter5;
        ListView.SelectedListViewItemCollection selCateg;

        /// <summary>
        /// id must match an existing Profilies row, because First() throws
        /// InvalidOperationException when the query is empty. A null profName is stored as an empty
        /// string. bV selects view mode, which Load applies.
        /// </summary>
        public frmProfileSrc(int id, frmMain FM, bool bV)
        {
            InitializeComponent();

            idProf = id;
            fm = FM;
            bView = bV;

            using (dbCollector db = new dbCollector())
            {
                var SQL = from p in db.Profilies
                          where p.ID == idProf
                          select p;
                strProf = SQL.First().profName ?? "";
            }
        }

        private void frmProfileSrc_Load(object sender, EventArgs e)
        {
            // SrcLoad must run first because it fills rubricVol, rubricFilter and r1..r5, which
            // the other two loaders read.
            SrcLoad();
            VolumeLoad();
            FilterLoad();            

            // View mode is applied only after all three loaders have filled the controls, and
            // once the dialog runs: under Mono a window shown during Load of a modal dialog stays
            // disabled.
            if (bView) BeginInvoke(new Action(ViewProfile));
        }

        void SrcLoad()
        {
            using (dbCollector db = new dbCollector())
            {
                //Выводим на Форму все имеющиеся разделы
                var sql = "SELECT * FROM Sets WHERE ID NOT IN (SELECT setId FROM ProfiliesSets WHERE profId = {0})";

                // SqlQuery sends idProf for the {0} placeholder as a query parameter rather than
                // splicing it into the text. The result is every set not yet linked to this
                // profile, shown in listSets.
                foreach (Sets Set in db.Database.SqlQuery<Sets>(sql, idProf))
                {
                    var set = Set;
                    var item = new ListViewItem();
                    listSets.Items.Add(item);

                    item.Text = set.ID.ToString();
                    item.SubItems.Add(set.setName);
                }

                //выводим на форму имеющиеся разделы профиля
                var sSQL = from p in db.ProfiliesSets
                           where p.profId == this.idProf
                           select p;

                foreach (ProfiliesSets ps in sSQL)
                {
                    // Each linked set's name is looked up separately, with one query per
                    // ProfiliesSets row.
                    var set = (from p in db.Sets where p.ID == ps.setId select p).FirstOrDefault();
                    var item = new ListViewItem();
                    listProfilSets.Items.Add(item);
                    item.Text = ps.setId.ToString();
                    item.SubItems.Add(set.setName);
                    // The local variable set shadows the field, so this.set is needed to reach the
                    // list of the profile's set IDs.
                    this.set.Add(set.ID);
                }

                //собираем все имеющиеся рубрики
                foreach (Cat4Cell rubr in (from p in db.Cat4Cell select p))
                {
                    //проверяем была ли рубрика добавлена раньше
                    if (!rubricVol.Contains(rubr.rubrId))
                    {
                        // ArrayList.Contains compares boxed ints by value, so each rubric ID
                        // enters the pools once. For Cat4Cell rows with rubrIds 3, 3, 7, 9, both
                        // pools become {3, 7, 9}.
                        rubricVol.Add(rubr.rubrId);
                        rubricFilter.Add(rubr.rubrId);

                        //нужна переменная для найденной рубрики
                        var Rub = db.Rubrics.Find(rubr.rubrId);
                    }

                }
                
                
                //удаляем не нужные рубрики из ComboBox
                var profSQL = db.Profilies.Find(idProf);
                r1 = profSQL.Vol1;
                r2 = profSQL.Vol2;
                r3 = profSQL.Vol3;
                r4 = profSQL.Vol4;
                r5 = profSQL.Vol5;
                // Removing the profile's own rubrics keeps them out of the free pool; VolumeLoad
                // appends them back one per level. Remove drops only the first match and ignores
                // missing values, so a 0 for an empty level changes nothing. With pool {3, 7, 9}
                // and Vol1 = 7, the pool becomes {3, 9}.
                rubricVol.Remove(r1);
                rubricVol.Remove(r2);
                rubricVol.Remove(r3);
                rubricVol.Remove(r4);
                rubricVol.Remove(r5);
                // The filter pool is trimmed only by the five filter rubrics, so a rubric used as
                // a volume level still appears as a filter choice.
                rubricFilter.Remove(profSQL.RubrFilter1);
                rubricFilter.Remove(profSQL.RubrFilter2);
                rubricFilter.Remove(profSQL.RubrFilter3);
                rubricFilter.Remove(profSQL.RubrFilter4);
                rubricFilter.Remove(profSQL.RubrFilter5);
            }
        }

        /// <summary>
        /// Resets all five volume comboboxes to blank text with no items; cb1 stays enabled, and
        /// the others stay disabled until VolumeLoad reaches them.
        /// </summary>
        void VolumeClear()
        {
            cb1.Text = " ";
            cb1.Items.Clear();
            cb2.Text = " ";
            cb2.Enabled = false;
            cb2.Items.Clear();
            cb3.Text = " ";
            cb3.Enabled = false;
            cb3.Items.Clear();
            cb4.Text = " ";
            cb4.Enabled = false;
            cb4.Items.Clear();
            cb5.Text = " ";
            cb5.Enabled = false;
            cb5.Items.Clear();
        }

        /// <summary>
        /// Fills the volume levels one by one. Each combobox gets every free rubric name, then the
        /// level's own rubric is appended at the end and selected, which enables the next combobox.
        /// The first level with rubric 0 ends the method. Example: pool {3, 9}, r1 = 7, r2 = 0
        /// gives cb1 the names of 3, 9, 7 with 7 selected, and cb2 enabled and holding 3 and 9 with
        /// nothing selected.
        /// </summary>
        void VolumeLoad()
        {
            // The flag is raised before VolumeClear so that the clearing and the SelectedItem
            // changes below happen with it set; every exit path lowers it again.
            bVolumeLoad = true;
            VolumeClear();
            using (dbCollector db = new dbCollector())
            {
                foreach (int rubr in rubricVol)
                {
                    var Rubr = db.Rubrics.Find(rubr);
                    cb1.Items.Add(Rubr.rubrName);
                }
                if (r1 != 0)
                {
                    var Rubr = db.Rubrics.Find(r1);
                    cb1.Items.Add(Rubr.rubrName);
                    cb1.SelectedItem = Rubr.rubrName;
                    cb2.Enabled = true;
                }
                else
                {
                    bProfile = false;
                    bVolumeLoad = false;
                    return;
                }

                // Levels 2 to 5 repeat the same pattern, so a level is filled only when every
                // earlier level has a rubric.
                foreach (int rubr in rubricVol)
                {
                    var Rubr = db.Rubrics.Find(rubr);
                    cb2.Items.Add(Rubr.rubrName);
                    cb2.Enabled = true;
                }
                if (r2 != 0)
                {
                    var Rubr = db.Rubrics.Find(r2);
                    cb2.Items.Add(Rubr.rubrName);
                    cb2.SelectedItem = Rubr.rubrName;
                    cb3.Enabled = true;
                }
                else
                {
                    bProfile = false;
                    bVolumeLoad = false;
                    return;
                }

                foreach (int rubr in rubricVol)
                {
                    var Rubr = db.Rubrics.Find(rubr);
                    cb3.Items.Add(Rubr.rubrName);
                    cb3.Enabled = true;
                }
                if (r3 != 0)
                {
                    var Rubr = db.Rubrics.Find(r3);
                    cb3.Items.Add(Rubr.rubrName);
                    cb3.SelectedItem = Rubr.rubrName;
                    cb4.Enabled = true;
                }
                else
                {
                    bProfile = false;
                    bVolumeLoad = false;
                    return;
                }

                foreach (int rubr in rubricVol)
                {
                    var Rubr = db.Rubrics.Find(rubr);
                    cb4.Items.Add(Rubr.rubrName);
                    cb4.Enabled = true;
                }
                if (r4 != 0)
                {
                    var Rubr = db.Rubrics.Find(r4);
                    cb4.Items.Add(Rubr.rubrName);
                    cb4.SelectedItem = Rubr.rubrName;
                    cb5.Enabled = true;
                }
                else
                {
                    bProfile = false;
                    bVolumeLoad = false;
                    return;
                }

                foreach (int rubr in rubricVol)
                {
                    var Rubr = db.Rubrics.Find(rubr);
                    cb5.Items.Add(Rubr.rubrName);
                    cb5.Enabled = true;
                }
                // The last level has no next combobox to enable, and it falls through to the
                // common reset of the flags instead of returning early.
                if (r5 != 0)
                {
                    var Rubr = db.Rubrics.Find(r5);
                    cb5.Items.Add(Rubr.rubrName);
                    cb5.SelectedItem = Rubr.rubrName;                    
                }
                bVolumeLoad = false;
                bProfile = false;
            }
        }

        /// <summary>
        /// Fills the five filter slots from the profile row: the names go into tbName1..5, the free
        /// rubric names go into the comboboxes, the slot's own rubric is appended and selected, and
        /// the slot's stored category IDs go into arFilterCat1..5.
        /// </summary>
        void FilterLoad()
        {
            bCatLoad = true;
            using (dbCollector db = new dbCollector())
            {
                //очистка комбобоксов рурбик для фильтра
                cbRubr1.Items.Clear();
                cbRubr2.Items.Clear();
                cbRubr3.Items.Clear();
                cbRubr4.Items.Clear();
                cbRubr5.Items.Clear();

                var prof = db.Profilies.Find(idProf);
                tbName1.Text = prof.NameFilter1;
                tbName2.Text = prof.NameFilter2;
                tbName3.Text = prof.NameFilter3;
                tbName4.Text = prof.NameFilter4;
                tbName5.Text = prof.NameFilter5;


                //загружаем рубрики для фильтра, по всем рубрикам
                foreach (int rubr in rubricFilter)
                {
                    var R = db.Rubrics.Find(rubr);
                    cbRubr1.Items.Add(R.rubrName);
                }

                if (prof.RubrFilter1 != 0)
                {
                    var Rubr = db.Rubrics.Find(prof.RubrFilter1);
                    cbRubr1.Items.Add(Rubr.rubrName);

                    // Filters rows are matched on both the profile and this slot's rubric, so two
                    // slots with the same rubric would both receive the same category IDs.
                    var sql = from p in db.Filters
                               where p.profId == this.idProf && p.rubrId == Rubr.ID
                               select p;
                   
                    foreach (Filters fil in sql)
                    {
                        arFilterCat1.Add(fil.catId);
                    }                     
                    
                    // SelectedItem is set after the category IDs are collected, so arFilterCat1 is
                    // already filled when the ComboBox raises its selection event.
                    cbRubr1.SelectedItem = Rubr.rubrName;
                }
                else
                {
                    foreach (int rubr in rubricFilter)
                    {
                        var R = db.Rubrics.Find(rubr);
                        cbRubr2.Items.Add(R.rubrName);
                    }
                }

                if (prof.RubrFilter2 != 0)
                {
                    var Rubr = db.Rubrics.Find(prof.RubrFilter2);
                    cbRubr2.Items.Add(Rubr.rubrName);

                    var sql = from p in db.Filters
                               where p.profId == this.idProf && p.rubrId == Rubr.ID
                               select p;

                    foreach (Filters fil in sql)
                    {
                        arFilterCat2.Add(fil.catId);
                    }

                    cbRubr2.SelectedItem = Rubr.rubrName;
                }
                else
                {
                    foreach (int rubr in rubricFilter)
                    {
                        var R = db.Rubrics.Find(rubr);
                        cbRubr3.Items.Add(R.rubrName);
                    }
                }

                if (prof.RubrFilter3 != 0)
                {
                    var Rubr = db.Rubrics.Find(prof.RubrFilter3);
                    cbRubr3.Items.Add(Rubr.rubrName);

                    var sql = from p in db.Filters
                               where p.profId == this.idProf && p.rubrId == Rubr.ID
                               select p;

                    foreach (Filters fil in sql)
                    {
                        arFilterCat3.Add(fil.catId);
                    }
                    cbRubr3.SelectedItem = Rubr.rubrName;
                }
                else
                {
                    foreach (int rubr in rubricFilter)
                    {
                        var R = db.Rubrics.Find(rubr);
                        cbRubr4.Items.Add(R.rubrName);
                    }
                }

                if (prof.RubrFilter4 != 0)
                {
                    var Rubr = db.Rubrics.Find(prof.RubrFilter4);
                    cbRubr4.Items.Add(Rubr.rubrName);

                    var sql = from p in db.Filters
                               where p.profId == this.idProf && p.rubrId == Rubr.ID
                               select p;

                    foreach (Filters fil in sql)
                    {
                        arFilterCat4.Add(fil.catId);
                    }
                    cbRubr4.SelectedItem = Rubr.rubrName;
                    
                }
                else
                {
                    foreach (int rubr in rubricFilter)
                    {
                        var R = db.Rubrics.Find(rubr);
                        cbRubr5.Items.Add(R.rubrName);
                    }
                }

                if (prof.RubrFilter5 != 0)
                {
                    var Rubr = db.Rubrics.Find(prof.RubrFilter5);
                    cbRubr5.Items.Add(Rubr.rubrName);

                    var sql = from p in db.Filters
                               where p.profId == this.idProf && p.rubrId == Rubr.ID
                               select p;

                    foreach (Filters fil in sql)
                    {
                        arFilterCat5.Add(fil.catId);
                    }
                    cbRubr5.SelectedItem = Rubr.rubrName;
                }
                
                // The profile row supplies four And/Or pairs here; each pair's radio button is
                // checked from a bool, with false selecting Or.
                if (prof.RubrAnd1) rbAnd1.Checked = true; else rbOr1.Checked = true;
                if (prof.RubrAnd2) rbAnd2.Checked = true; else rbOr2.Checked = true;
                if (prof.RubrAnd3) rbAnd3.Checked = true; else rbOr3.Checked = true;
                if (prof.RubrAnd4) rbAnd4.Checked = true; else rbOr4.Checked = true;
            }
            bCatLoad = false;
            bProfile = false;
        }

        /// <summary>
        /// Stores the ID of the chosen available set in setId, parsed from the item text that
        /// SrcLoad wrote. With several items selected the last one wins; with none, setId keeps its
        /// previous value.
        /// </summary>
        private void listSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            var SelectedProduct = listSets.SelectedItems;
            if (listSets.SelectedIndices.Count != 0)
            {
                foreach (ListViewItem lvi in SelectedProduct)
                {
                    setId = Convert.ToInt32(lvi.Text);
                }
            }
        }
    }
}
