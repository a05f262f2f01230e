/*
 * Runs the profile form's filter page: a chain of up to five rubric combos, each choosing a rubric
 * whose categories are listed with check boxes, and it saves or discards the profile on close. The
 * five slots share oldRubr, which holds the rubric id each slot has taken (zero when empty), and
 * rubricFilter, a pool of ids no slot holds. Choosing a rubric moves its id from the pool into the
 * slot and returns the slot's former id, after which each other combo lists the pool plus its own
 * slot's rubric. curFilter tells lvCatLoad which arFilterCat list supplies check marks, and
 * FilterCatRecord writes those lists out as Filters rows keyed by oldRubr. Emptying a combo's text
 * releases its slot and every later one.
 */
namespace QuavaLor
{
    using System;
    using System.Linq;
    using System.Windows.Forms;


    public partial class frmProfileSrc : Form
    {
        /// <summary>
        /// Saving goes through profileSave, the same call the closing prompt makes when the answer
        /// is Yes.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            profileSave();
        }

        /// <summary>
        /// Closes fm.fvpr and ft first when they exist and are visible, then may prompt about the
        /// profile. Closing is never cancelled here, so either answer lets the form go.
        /// </summary>
        private void frmProfileSrc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fm.fvpr != null && fm.fvpr.Visible) fm.fvpr.Close();
            if (ft != null && ft.Visible) ft.Close();

            // The prompt appears only when bProfile is set (selecting categories sets it) or
            // strProf is empty; otherwise the form closes with nothing saved or deleted.
            if (bProfile || this.strProf == "")
            {
                if (DialogResult.Yes == MessageBox.Show("Сохранить профиль ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    profileSave();
                }
                else
                {
                    // On No, the Profilies row stored under idProf is removed only when strProf is
                    // empty; with text in strProf the database is left as it is. A null result
                    // from Find skips the removal.
                    using (dbCollector dbC = new dbCollector())
                    {
                        if (this.strProf == "")
                        {
                            Profilies prof = dbC.Profilies.Find(idProf);
                            if (prof != null)
                            {
                                dbC.Profilies.Remove(prof);
                                dbC.SaveChanges();
                            }
                        }
                    }
                }
            }
        }

        #region категории и фильтры

        /// <summary>
        /// Writes one Filters row per id in each arFilterCat list, pairing list k with the rubric
        /// in slot k, oldRubr[k-1]. For example, arFilterCat2 = {12, 14} with oldRubr[1] = 5 gives
        /// rows (idProf, 5, 12) and (idProf, 5, 14). An empty list adds nothing for its slot. Rows
        /// are only added here, never removed, and all five lists are sent in the single
        /// SaveChanges at the end.
        /// </summary>
        void FilterCatRecord()
        {
            using (dbCollector dbC = new dbCollector())
            {
                foreach (int i in arFilterCat1)
                {
                    Filters fltr = new Filters
                        {
                            profId = this.idProf,
                            rubrId = oldRubr[0],
                            catId = i
                        };
                    dbC.Filters.Add(fltr);
                }

                foreach (int i in arFilterCat2)
                {
                    Filters fltr = new Filters
                    {
                        profId = this.idProf,
                        rubrId = oldRubr[1],
                        catId = i
                    };
                    dbC.Filters.Add(fltr);
                }


                foreach (int i in arFilterCat3)
                {
                    Filters fltr = new Filters
                        {
                            profId = this.idProf,
                            rubrId = oldRubr[2],
                            catId = i
                        };
                    dbC.Filters.Add(fltr);
                }

                foreach (int i in arFilterCat4)
                {
                    Filters fltr = new Filters
                        {
                            profId = this.idProf,
                            rubrId = oldRubr[3],
                            catId = i
                        };
                    dbC.Filters.Add(fltr);
                }

                foreach (int i in arFilterCat5)
                {
                    Filters fltr = new Filters
                        {
                            profId = this.idProf,
                            rubrId = oldRubr[4],
                            catId = i
                        };
                    dbC.Filters.Add(fltr);
                }

                dbC.SaveChanges();
            }
        }
        #endregion

        /// <summary>
        /// Selecting tabVolume reloads it through VolumeLoad every time the tab is chosen; no other
        /// tab does anything here.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name == "tabVolume")
            {
                VolumeLoad();
            }

            if (e.TabPage.Name == "tabFilter")
            {
            }
        }

        /// <summary>
        /// Fills lvCat with every category whose rubrId equals r, showing the name with the id as a
        /// second column, and checks the items whose ids are already in the arFilterCat list chosen
        /// by curFilter. Callers must set curFilter first, as each cbRubr handler does. A curFilter
        /// outside 1 to 5 leaves the list empty.
        /// </summary>
        private void lvCatLoad(int r)
        {
            lvCat.Items.Clear();
            // The list is cleared before the bCatLoad check, so a call made while bCatLoad is set
            // still empties it and returns.
            if (bCatLoad) return;
            // The context is disposed in the finally block, so an exception during the query still
            // releases it.
            dbCollector dbC = new dbCollector();
            try
            {
                // The five cases differ in the arFilterCat list they read check marks from,
                // matching the slot number held in curFilter.
                switch (this.curFilter)
                {
                    case 1:
                        bCatLoad = true;

                        foreach (var p in dbC.Categories.Where(p => p.rubrId == r))
                        {
                            Categories cat = p;
                            var new1 = new ListViewItem()
                            {
                                Text = cat.catName,
                            };
                            new1.SubItems.Add(cat.ID.ToString());
                            lvCat.Items.Add(new1);
                            if (this.arFilterCat1.Contains(cat.ID)) new1.Checked = true;   // добавить в фильтры на отображение
                        }
                        break;
                    case 2:
                        bCatLoad = true;

                        foreach (var p in dbC.Categories.Where(p => p.rubrId == r))
                        {
                            Categories cat = p;
                            var new1 = new ListViewItem()
                            {
                                Text = cat.catName,
                            };
                            new1.SubItems.Add(cat.ID.ToString());
                            lvCat.Items.Add(new1);
                            if (this.arFilterCat2.Contains(cat.ID)) new1.Checked = true;   // добавить в фильтры на отображение
                        }
                        break;
                    case 3:
                        foreach (var p in dbC.Categories.Where(p => p.rubrId == r))
                        {
                            Categories cat = p;
                            var new1 = new ListViewItem()
                            {
                                Text = cat.catName,
                            };
                            new1.SubItems.Add(cat.ID.ToString());
                            lvCat.Items.Add(new1);
                            if (this.arFilterCat3.Contains(cat.ID)) new1.Checked = true;   // добавить в фильтры на отображение
                        }
                        break;
                    case 4:
                        foreach (var p in dbC.Categories.Where(p => p.rubrId == r))
                        {
                            Categories cat = p;
                            var new1 = new ListViewItem()
                            {
                                Text = cat.catName,
                            };
                            new1.SubItems.Add(cat.ID.ToString());
                            lvCat.Items.Add(new1);
                            if (this.arFilterCat4.Contains(cat.ID)) new1.Checked = true;   // добавить в фильтры на отображение
                        }
                        break;
                    case 5:
                        foreach (var p in dbC.Categories.Where(p => p.rubrId == r))
                        {
                            Categories cat = p;
                            var new1 = new ListViewItem()
                            {
                                Text = cat.catName,
                            };
                            new1.SubItems.Add(cat.ID.ToString());
                            lvCat.Items.Add(new1);
                            if (this.arFilterCat5.Contains(cat.ID)) new1.Checked = true;   // добавить в фильтры на отображение
                        }
                        break;

                }
                bCatLoad = false;
            }
            finally
            {
                if (dbC != null) dbC.Dispose();
            }
        }

        /// <summary>
        /// Checks every item the user selects and sets bProfile, which makes the closing prompt ask
        /// about saving; butNext is then hidden and butAssign shown instead.
        /// </summary>
        private void lvCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.selCateg = lvCat.SelectedItems;
            this.bProfile = true;
            foreach (ListViewItem lvi in selCateg)
            {
                lvi.Checked = true;
            }
            butNext.Visible = false;
            butAssign.Visible = true;
        }


        /// <summary>
        /// Takes the rubric named by cbRubr1's text into slot 1. The id moves from the pool into
        /// oldRubr[0], the old id returns, and cbRubr2 with gr1 is shown. The other four combos are
        /// rebuilt as the pool plus their own slot's rubric. Example: pool {5, 7}, slots [3, 8, 0,
        /// 0, 0], choosing 5 gives pool 7 and 3 with slot 1 = 5. cbRubr2 then lists 7, 3 and 8, and
        /// cbRubr3 to cbRubr5 list 7 and 3.
        /// </summary>
        private void cbRubr1_SelectedIndexChanged(object sender, EventArgs e)
        {
            curFilter = 1;
            using (dbCollector dbC = new dbCollector())
            {
                // The lookup is by name, taking the first match when names repeat; text that names
                // no rubric leaves slots, pool and lists unchanged.
                Rubrics r = dbC.Rubrics.Where(p => p.rubrName == cbRubr1.Text).FirstOrDefault();
                if (r != null)
                {
                    // The slot gives its rubric back only when it takes another: a text that names
                    // no rubric leaves it held. Zero marks an empty slot and is never put into the
                    // pool.
                    if (oldRubr[0] != 0) rubricFilter.Add(oldRubr[0]);
                    rubricFilter.Remove(r.ID);
                    // lvCatLoad reads only its argument, curFilter and the arFilterCat lists, so
                    // calling it before oldRubr[0] is updated does not change what it builds.
                    lvCatLoad(r.ID);
                    oldRubr[0] = r.ID;

                    cbRubr2.Visible = true;
                    gr1.Visible = true;

                    cbRubr2.Items.Clear();
                    cbRubr3.Items.Clear();
                    cbRubr4.Items.Clear();
                    cbRubr5.Items.Clear();
                    // Every pool id must exist in Rubrics, because rubrName is read from Find's
                    // result without a null check.
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr2.Items.Add(r1.rubrName);
                        this.cbRubr3.Items.Add(r1.rubrName);
                        this.cbRubr4.Items.Add(r1.rubrName);
                        this.cbRubr5.Items.Add(r1.rubrName);
                    }
                    // Each later slot's own rubric is added back to its own combo, since the pool
                    // no longer holds it and the combo must still offer it.
                    if (oldRubr[1] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[1]);
                        this.cbRubr2.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[2] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[2]);
                        this.cbRubr3.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[3] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[3]);
                        this.cbRubr4.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[4] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[4]);
                        this.cbRubr5.Items.Add(r2.rubrName);
                    }

                }
            }
        }

        /// <summary>
        /// Same exchange for slot 2: curFilter 2, oldRubr[1], and cbRubr3 with gr2 made visible.
        /// cbRubr2's own items are left as they were.
        /// </summary>
        private void cbRubr2_SelectedIndexChanged(object sender, EventArgs e)
        {
            curFilter = 2;
            using (dbCollector dbC = new dbCollector())
            {
                Rubrics r = dbC.Rubrics.Where(p => p.rubrName == cbRubr2.Text).FirstOrDefault();
                if (r != null)
                {
                    if (oldRubr[1] != 0) rubricFilter.Add(oldRubr[1]);
                    rubricFilter.Remove(r.ID);
                    lvCatLoad(r.ID);
                    oldRubr[1] = r.ID;
                    this.cbRubr3.Visible = true;
                    gr2.Visible = true;

                    // cbRubr1 is rebuilt as well, so an earlier combo loses the rubric just taken
                    // and gains the one given back.
                    cbRubr1.Items.Clear();
                    cbRubr3.Items.Clear();
                    cbRubr4.Items.Clear();
                    cbRubr5.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r1.rubrName);
                        this.cbRubr3.Items.Add(r1.rubrName);
                        this.cbRubr4.Items.Add(r1.rubrName);
                        this.cbRubr5.Items.Add(r1.rubrName);
                    }
                    if (oldRubr[0] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[0]);
                        this.cbRubr1.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[2] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[2]);
                        this.cbRubr3.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[3] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[3]);
                        this.cbRubr4.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[4] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[4]);
                        this.cbRubr5.Items.Add(r2.rubrName);
                    }
                }
            }
        }

        /// <summary>
        /// Slot 3 version: curFilter 3 makes lvCatLoad check items from arFilterCat3, oldRubr[2]
        /// takes the id, and cbRubr4 with gr3 becomes visible.
        /// </summary>
        private void cbRubr3_SelectedIndexChanged(object sender, EventArgs e)
        {
            curFilter = 3;
            using (dbCollector dbC = new dbCollector())
            {
                Rubrics r = dbC.Rubrics.Where(p => p.rubrName == cbRubr3.Text).FirstOrDefault();
                if (r != null)
                {
                    if (oldRubr[2] != 0) rubricFilter.Add(oldRubr[2]);
                    rubricFilter.Remove(r.ID);
                    lvCatLoad(r.ID);
                    oldRubr[2] = r.ID;
                    this.cbRubr4.Visible = true;
                    gr3.Visible = true;

                    cbRubr1.Items.Clear();
                    cbRubr2.Items.Clear();
                    cbRubr4.Items.Clear();
                    cbRubr5.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r1.rubrName);
                        this.cbRubr2.Items.Add(r1.rubrName);
                        this.cbRubr4.Items.Add(r1.rubrName);
                        this.cbRubr5.Items.Add(r1.rubrName);
                    }
                    if (oldRubr[0] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[0]);
                        this.cbRubr1.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[1] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[1]);
                        this.cbRubr2.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[3] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[3]);
                        this.cbRubr4.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[4] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[4]);
                        this.cbRubr5.Items.Add(r2.rubrName);
                    }
                }
            }
        }

        /// <summary>
        /// Slot 4 version: oldRubr[3] takes the id and cbRubr5 with gr4 becomes visible.
        /// </summary>
        private void cbRubr4_SelectedIndexChanged(object sender, EventArgs e)
        {
            curFilter = 4;
            using (dbCollector dbC = new dbCollector())
            {
                Rubrics r = dbC.Rubrics.Where(p => p.rubrName == cbRubr4.Text).FirstOrDefault();
                if (r != null)
                {
                    if (oldRubr[3] != 0) rubricFilter.Add(oldRubr[3]);
                    rubricFilter.Remove(r.ID);

                    lvCatLoad(r.ID);
                    oldRubr[3] = r.ID;
                    this.cbRubr5.Visible = true;
                    gr4.Visible = true;

                    cbRubr1.Items.Clear();
                    cbRubr2.Items.Clear();
                    cbRubr3.Items.Clear();
                    cbRubr5.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r1.rubrName);
                        this.cbRubr2.Items.Add(r1.rubrName);
                        this.cbRubr3.Items.Add(r1.rubrName);
                        this.cbRubr5.Items.Add(r1.rubrName);
                    }

                    if (oldRubr[0] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[0]);
                        this.cbRubr1.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[1] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[1]);
                        this.cbRubr2.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[2] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[2]);
                        this.cbRubr3.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[4] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[4]);
                        this.cbRubr5.Items.Add(r2.rubrName);
                    }
                }
            }
        }

        /// <summary>
        /// Slot 5 is last in the chain, so nothing further is revealed; it only exchanges
        /// oldRubr[4] with the pool and rebuilds the first four combos.
        /// </summary>
        private void cbRubr5_SelectedIndexChanged(object sender, EventArgs e)
        {
            curFilter = 5;
            using (dbCollector dbC = new dbCollector())
            {
                Rubrics r = dbC.Rubrics.Where(p => p.rubrName == cbRubr5.Text).FirstOrDefault();
                if (r != null)
                {
                    if (oldRubr[4] != 0) rubricFilter.Add(oldRubr[4]);
                    rubricFilter.Remove(r.ID);
                    lvCatLoad(r.ID);
                    oldRubr[4] = r.ID;

                    cbRubr1.Items.Clear();
                    cbRubr2.Items.Clear();
                    cbRubr3.Items.Clear();
                    cbRubr4.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r1.rubrName);
                        this.cbRubr2.Items.Add(r1.rubrName);
                        this.cbRubr3.Items.Add(r1.rubrName);
                        this.cbRubr4.Items.Add(r1.rubrName);
                    }

                    // Each of the first four combos regains the rubric its own slot holds, which
                    // the pool does not contain.
                    if (oldRubr[0] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[0]);
                        this.cbRubr1.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[1] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[1]);
                        this.cbRubr2.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[2] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[2]);
                        this.cbRubr3.Items.Add(r2.rubrName);
                    }
                    if (oldRubr[3] != 0)
                    {
                        Rubrics r2 = dbC.Rubrics.Find(oldRubr[3]);
                        this.cbRubr4.Items.Add(r2.rubrName);
                    }
                }
            }
        }

        /// <summary>
        /// Emptying cbRubr1 resets the whole chain. Later combos are hidden and blanked, group
        /// boxes and lvCat cleared, all five arFilterCat lists emptied, and every held rubric
        /// returned to the pool before each slot becomes zero. Any other text does nothing here;
        /// choosing a rubric is handled by SelectedIndexChanged.
        /// </summary>
        private void cbRubr1_TextChanged(object sender, EventArgs e)
        {
            if (cbRubr1.Text == "")
            {
                cbRubr2.Visible = false;
                cbRubr3.Visible = false;
                cbRubr4.Visible = false;
                cbRubr5.Visible = false;

                // bRubrLoad is held while later combos are blanked so the TextChanged handlers
                // that test it return at once instead of running their own partial reset; it is
                // cleared straight after.
                bRubrLoad = true;
                cbRubr2.Text = "";
                cbRubr3.Text = "";
                cbRubr4.Text = "";
                cbRubr5.Text = "";
                bRubrLoad = false;

                gr1.Visible = false;
                gr2.Visible = false;
                gr3.Visible = false;
                gr4.Visible = false;

                lvCat.Items.Clear();
                this.arFilterCat1.Clear();
                this.arFilterCat2.Clear();
                this.arFilterCat3.Clear();
                this.arFilterCat4.Clear();
                this.arFilterCat5.Clear();

                // Held ids go back to the pool before cbRubr1 is rebuilt and before slots are
                // zeroed; zeroing first would drop them. Example: slots [3, 8, 0, 0, 0] and pool
                // {5} leave the pool holding 5, 3 and 8.
                if (oldRubr[0] != 0) rubricFilter.Add(oldRubr[0]);
                if (oldRubr[1] != 0) rubricFilter.Add(oldRubr[1]);
                if (oldRubr[2] != 0) rubricFilter.Add(oldRubr[2]);
                if (oldRubr[3] != 0) rubricFilter.Add(oldRubr[3]);
                if (oldRubr[4] != 0) rubricFilter.Add(oldRubr[4]);

                using (dbCollector dbC = new dbCollector())
                {

                    // cbRubr1 then lists the whole pool, which now includes every rubric the slots
                    // released.
                    cbRubr1.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r.rubrName);
                    }
                }

                oldRubr[0] = 0;
                oldRubr[1] = 0;
                oldRubr[2] = 0;
                oldRubr[3] = 0;
                oldRubr[4] = 0;
            }
        }

        /// <summary>
        /// Emptying cbRubr2 releases slots 2 to 5 and keeps slot 1: combos 3 to 5 are hidden and
        /// blanked, gr2 to gr4 hidden, arFilterCat2 to arFilterCat5 cleared, and oldRubr[1] to
        /// oldRubr[4] returned and zeroed. It returns at once while bRubrLoad is set. Example:
        /// slots [3, 5, 8, 0, 0] and pool {7} give a pool of 7, 5 and 8; cbRubr1 lists those plus
        /// 3, cbRubr2 those three, and slots become [3, 0, 0, 0, 0].
        /// </summary>
        private void cbRubr2_TextChanged(object sender, EventArgs e)
        {
            if (bRubrLoad) return;
            if (cbRubr2.Text == "")
            {
                using (dbCollector dbC = new dbCollector())
                {
                    cbRubr3.Visible = false;
                    cbRubr4.Visible = false;
                    cbRubr5.Visible = false;

                    bRubrLoad = true;
                    cbRubr3.Text = "";
                    cbRubr4.Text = "";
                    cbRubr5.Text = "";
                    bRubrLoad = false;

                    gr2.Visible = false;
                    gr3.Visible = false;
                    gr4.Visible = false;

                    lvCat.Items.Clear();
                    this.arFilterCat2.Clear();
                    this.arFilterCat3.Clear();
                    this.arFilterCat4.Clear();
                    this.arFilterCat5.Clear();

                    // Each released id goes back to the pool; a slot holding zero adds nothing.
                    if (oldRubr[1] != 0)
                    {
                        rubricFilter.Add(oldRubr[1]);
                        Rubrics r = dbC.Rubrics.Find(oldRubr[1]);
                        cbRubr1.Items.Add(r.rubrName);
                    }

                    if (oldRubr[2] != 0)
                    {
                        rubricFilter.Add(oldRubr[2]);
                        Rubrics r = dbC.Rubrics.Find(oldRubr[2]);
                        cbRubr1.Items.Add(r.rubrName);
                    }

                    if (oldRubr[3] != 0)
                    {
                        rubricFilter.Add(oldRubr[3]);
                        Rubrics r = dbC.Rubrics.Find(oldRubr[3]);
                        cbRubr1.Items.Add(r.rubrName);
                    }

                    if (oldRubr[4] != 0)
                    {
                        rubricFilter.Add(oldRubr[4]);
                        Rubrics r = dbC.Rubrics.Find(oldRubr[4]);
                        cbRubr1.Items.Add(r.rubrName);
                    }



                    // cbRubr1 and cbRubr2 are rebuilt from the pool after the freed rubrics have
                    // joined it, and cbRubr1 gets back the rubric slot 1 still holds.
                    cbRubr1.Items.Clear();
                    cbRubr2.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r.rubrName);
                        this.cbRubr2.Items.Add(r.rubrName);
                    }
                    // Slot 1 keeps its rubric, so cbRubr1 must list it beside the pool. cbRubr3 to
                    // cbRubr5 stay hidden, and choosing in cbRubr2 rebuilds them before cbRubr3 is
                    // shown again.
                    if (oldRubr[0] != 0) cbRubr1.Items.Add(dbC.Rubrics.Find(oldRubr[0]).rubrName);

                    // Slots are zeroed only after their ids are back in the pool.
                    oldRubr[1] = 0;
                    oldRubr[2] = 0;
                    oldRubr[3] = 0;
                    oldRubr[4] = 0;
                }
            }
        }

        /// <summary>
        /// Emptying cbRubr3 releases slots 3 to 5 while slots 1 and 2 stay: combos 4 and 5 are
        /// hidden and blanked under bRubrLoad, gr3 and gr4 hidden, arFilterCat3 to arFilterCat5
        /// cleared. Example: slots [3, 5, 8, 9, 0] and pool {7} give a pool of 7, 8 and 9; cbRubr1
        /// lists those plus 3, cbRubr2 those plus 5, cbRubr3 just the three.
        /// </summary>
        private void cbRubr3_TextChanged(object sender, EventArgs e)
        {
            if (bRubrLoad) return;
            if (cbRubr3.Text == "")
            {
                using (dbCollector dbC = new dbCollector())
                {
                    cbRubr4.Visible = false;
                    cbRubr5.Visible = false;

                    bRubrLoad = true;
                    cbRubr4.Text = "";
                    cbRubr5.Text = "";
                    bRubrLoad = false;

                    gr3.Visible = false;
                    gr4.Visible = false;

                    // lvCat is emptied and curFilter left unchanged; gr1 and gr2 remain visible
                    // because slots 1 and 2 keep their rubrics.
                    lvCat.Items.Clear();
                    this.arFilterCat3.Clear();
                    this.arFilterCat4.Clear();
                    this.arFilterCat5.Clear();

                    if (oldRubr[2] != 0)
                    {
                        rubricFilter.Add(oldRubr[2]);
                        Rubrics r = dbC.Rubrics.Find(oldRubr[2]);
                        cbRubr1.Items.Add(r.rubrName);
                        cbRubr2.Items.Add(r.rubrName);
                    }

                    if (oldRubr[3] != 0)
                    {
                        rubricFilter.Add(oldRubr[3]);
                        Rubrics r1 = dbC.Rubrics.Find(oldRubr[3]);
                        cbRubr1.Items.Add(r1.rubrName);
                        cbRubr2.Items.Add(r1.rubrName);
                    }

                    if (oldRubr[4] != 0)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(oldRubr[4]);
                        cbRubr1.Items.Add(r1.rubrName);
                        cbRubr2.Items.Add(r1.rubrName);
                        rubricFilter.Add(oldRubr[4]);
                    }

                    // The first three combos are rebuilt from the pool once the freed rubrics are
                    // back in it, and cbRubr1 and cbRubr2 get back the rubrics their slots hold.
                    cbRubr1.Items.Clear();
                    cbRubr2.Items.Clear();
                    cbRubr3.Items.Clear();
                    foreach (int id in rubricFilter)
                    {
                        Rubrics r1 = dbC.Rubrics.Find(id);
                        this.cbRubr1.Items.Add(r1.rubrName);
                        this.cbRubr2.Items.Add(r1.rubrName);
                        this.cbRubr3.Items.Add(r1.rubrName);
                    }
                    // cbRubr1 and cbRubr2 regain the rubrics slots 1 and 2 still hold, which the
                    // pool does not contain.
                    if (oldRubr[0] != 0) cbRubr1.Items.Add(dbC.Rubrics.Find(oldRubr[0]).rubrName);
                    if (oldRubr[1] != 0) cbRubr2.Items.Add(dbC.Rubrics.Find(oldRubr[1]).rubrName);

                    // Only slots 3 to 5 are zeroed, after their ids have rejoined the pool.
                    oldRubr[2] = 0;
                    oldRubr[3] = 0;
                    oldRubr[4] = 0;
                }
            }
        }
    }
}
