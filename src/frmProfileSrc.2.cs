/*
 * Handlers on a profile form for two jobs: moving sets between an available list and the profile's
 * list while keeping the ID collection `set` in step, and running a five-level chain of combo
 * boxes for picking rubrics. In the chain, r1–r5 hold the rubric ID chosen at each level, with 0
 * meaning none, and rubricVol is the pool of IDs not yet taken. A pick removes its ID from the
 * pool. Re-picking or emptying a level returns that level's ID and every lower one to the pool.
 * Upper boxes are refilled from the pool plus their own current choice, the next box from the pool
 * alone. bVolumeLoad mutes selection handlers while code sets a selection itself, every handler
 * sets bProfile, and each handler opens its own short-lived dbCollector for rubric lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmProfileSrc : Form
    {
        #region наборы
        /// <summary>
        /// Moves each selected set from the available list to the profile's list and records its
        /// ID, parsed from the item text, in `set`.
        /// </summary>
        private void listSets_DoubleClick(object sender, EventArgs e)
        {
            int n;
            foreach (ListViewItem itemRow in listSets.SelectedItems)
            {
                // A ListViewItem can belong to only one ListView at a time, so it is removed here
                // before being added to the other list.
                listSets.Items.Remove(itemRow);
                // Convert.ToInt32 throws if the item text is not a number. The item has already
                // left listSets by then and is not in either list.
                n = Convert.ToInt32(itemRow.Text);
                listProfilSets.Items.Add(itemRow);
                set.Add(n);
            }
        }

        /// <summary>
        /// Reverse of the double-click move: selected sets go back to the available list and their
        /// IDs leave `set`.
        /// </summary>
        private void butDel_Click(object sender, EventArgs e)
        {
            int n;
            foreach (ListViewItem itemRow in listProfilSets.SelectedItems)
            {
                n = Convert.ToInt32(itemRow.Text);
                listProfilSets.Items.Remove(itemRow);
                listSets.Items.Add(itemRow);
                // Only the first matching ID is removed. The break leaves the loop right after the
                // removal, so enumeration never goes on over the changed collection.
                foreach (int rn in set)
                {
                    if (rn == n)
                    {
                        set.Remove(rn);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the profile's list from the database: one row per ProfiliesSets link with
        /// profId equal to idProf, showing the set's ID and setName. Only the list view is filled
        /// here; `set` is not touched.
        /// </summary>
        private void ProfileSetsLoad()
        {
            listProfilSets.Items.Clear();
            using (dbCollector ct = new dbCollector())
            {
                foreach (ProfiliesSets pp in ct.ProfiliesSets.Where(p => p.profId == idProf))
                {
                    ListViewItem itemRow = new ListViewItem();
                    listProfilSets.Items.Add(itemRow);
                    // First() throws if a link points to a set ID with no row in Sets.
                    var rs = ct.Sets.Where(pp1=>pp1.ID == pp.setId).First();
                    itemRow.Text = rs.ID.ToString();
                    itemRow.SubItems.Add(rs.setName);
                }
            }
        }

        #endregion

        #region выпадающиеся списки
        /// <summary>
        /// Picking a rubric at level 1. Example: pool {1,2,3,4}; picking rubric 2 gives r1 = 2,
        /// pool {1,3,4}, and cb2 lists 1, 3, 4. If cb2 then took 3 and cb1 is re-picked as 1, IDs 2
        /// and 3 go back to the pool first, r2 is reset, and cb2 then lists 4, 2, 3.
        /// </summary>
        private void cb1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set while cb2's handler reselects cb1's own choice. Without this early return, that
            // programmatic selection would rerun the whole reset below.
            if (bVolumeLoad)
                return;
            arCell1.Clear();
            bProfile = true;
            if (cb1.Text.Length != 0)
            {
                using (dbCollector ct = new dbCollector())
                {
                    // A level already chosen means the old ID and all lower choices return to the
                    // pool, and the lower boxes are emptied before the new pick is taken out.
                    if (r1 != 0)
                    {
                        rubricVol.Add(r1);
                        cb2.Items.Clear();
                        if (r2 != 0)
                            rubricVol.Add(r2);
                        // Cleared boxes get a single space rather than "", so the TextChanged
                        // handlers, which act only on "", do not run their undo branch a second
                        // time.
                        cb2.Text = " ";
                        cb3.Items.Clear();
                        if (r3 != 0)
                            rubricVol.Add(r3);
                        cb3.Text = " ";
                        cb3.Enabled = false;
                        cb4.Items.Clear();
                        if (r4 != 0)
                            rubricVol.Add(r4);
                        cb4.Text = " ";
                        cb4.Enabled = false;
                        cb5.Items.Clear();
                        if (r5 != 0)
                            rubricVol.Add(r5);
                        cb5.Text = " ";
                        cb5.Enabled = false;
                        r5 = r4 = r3 = r2 = 0;
                    }
                    // First() throws if no rubric has exactly this name, so the lists must only
                    // ever hold names taken from Rubrics.
                    Rubrics rb = ct.Rubrics.Where(p => p.rubrName == cb1.Text).First();
                    r1 = rb.ID;
                    rubricVol.Remove(r1);
                    // cb1 also gets back the lower choices returned above, which its list lacked.
                    foreach (int i in rubricVol)
                    {
                        Rubrics r = ct.Rubrics.Find(i);
                        cb2.Items.Add(r.rubrName);
                        if (!cb1.Items.Contains(r.rubrName)) cb1.Items.Add(r.rubrName);
                    }
                }
                // cb2 is enabled only once cb1 has a choice, which keeps r1 non-zero whenever cb2
                // or the lower levels are picked.
                cb2.Enabled = true;
            }
        }

        private void cb1_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
            // An emptied cb1 undoes the whole chain. Every chosen ID goes back to the pool, and cb1
            // is refilled with every rubric.
            if (cb1.Text == "")
            {
                if (r1 != 0)
                    rubricVol.Add(r1);
                cb2.Items.Clear();
                if (r2 != 0)
                    rubricVol.Add(r2);
                cb2.Text = " ";
                cb2.Enabled = false;
                cb3.Items.Clear();
                if (r3 != 0)
                    rubricVol.Add(r3);
                cb3.Text = " ";
                cb3.Enabled = false;
                cb4.Items.Clear();
                if (r4 != 0)
                    rubricVol.Add(r4);
                cb4.Text = " ";
                cb4.Enabled = false;
                cb5.Items.Clear();
                if (r5 != 0)
                    rubricVol.Add(r5);
                cb5.Text = " ";
                cb5.Enabled = false;
                // All five levels are zeroed after their IDs are back in the pool, so the loop
                // below rebuilds cb1 from every free rubric.
                r5 = r4 = r3 = r2 = r1 = 0;
                using(dbCollector ct = new dbCollector()){
                    cb1.Items.Clear();
                    foreach (int i in rubricVol)
                    {
                        Rubrics r = ct.Rubrics.Find(i);
                        cb1.Items.Add (r.rubrName);
                    }
                }
            }
        }

        /// <summary>
        /// Picking at level 2 works like level 1, one step down. After the pick, cb1 is rebuilt
        /// from the pool plus r1's own name, and cb3 from the pool alone.
        /// </summary>
        private void cb2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bVolumeLoad)
                return;
            arCell2.Clear();
            bProfile = true;
            if (cb2.Text.Length != 0)
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r2 != 0)
                    {
                        rubricVol.Add(r2);
                        cb3.Items.Clear();
                        if (r3 != 0)
                            rubricVol.Add(r3);
                        cb3.Text = " ";
                        cb4.Items.Clear();
                        if (r4 != 0)
                            rubricVol.Add(r4);
                        cb4.Text = " ";
                        cb4.Enabled = false;
                        cb5.Items.Clear();
                        if (r5 != 0)
                            rubricVol.Add(r5);
                        cb5.Text = " ";
                        cb5.Enabled = false;
                        r5 = r4 = r3 = 0;
                    }

                    Rubrics rb = ct.Rubrics.Where(p => p.rubrName == cb2.Text).First();
                    r2 = rb.ID;
                    rubricVol.Remove(r2);
                    // Clearing cb1 drops its current selection, so it is restored below from r1.
                    cb1.Items.Clear();
                    foreach (int i in rubricVol)
                    {
                        Rubrics r = ct.Rubrics.Where(p => p.ID == i).First();
                        cb1.Items.Add(r.rubrName);
                        cb3.Items.Add(r.rubrName);
                    }
                    Rubrics rn = ct.Rubrics.Find(r1);
                    cb1.Items.Add(rn.rubrName);
                    // bVolumeLoad is raised around the assignment because setting SelectedItem
                    // raises cb1's SelectedIndexChanged, which would otherwise reset r2 and
                    // everything below it.
                    bVolumeLoad = true;
                    cb1.SelectedItem = rn.rubrName;
                    bVolumeLoad = false;
                }
                cb3.Enabled = true;
            }
        }

        /// <summary>
        /// Emptying cb2 returns r2 and every lower choice to the pool and offers their names again
        /// in the upper boxes. cb2 keeps r2's own name in its list, since it was filled from the
        /// pool before r2 was taken, so only lower names are added to it.
        /// </summary>
        private void cb2_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
            if (cb2.Text == "")
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r2 != 0)
                    {
                        rubricVol.Add(r2);
                        Rubrics r = ct.Rubrics.Find(r2);
                        cb1.Items.Add(r.rubrName);
                    }
                    cb3.Items.Clear();
                    if (r3 != 0)
                    {
                        rubricVol.Add(r3);
                        Rubrics rb3 = ct.Rubrics.Find(r3);
                        cb1.Items.Add(rb3.rubrName);
                        cb2.Items.Add(rb3.rubrName);
                    }
                    cb3.Text = " ";
                    cb3.Enabled = false;
                    cb4.Items.Clear();
                    if (r4 != 0)
                    {
                        rubricVol.Add(r4);
                        Rubrics rb4 = ct.Rubrics.Find(r4);
                        cb1.Items.Add(rb4.rubrName);
                        cb2.Items.Add(rb4.rubrName);
                    }
                    cb4.Text = " ";
                    cb4.Enabled = false;
                    cb5.Items.Clear();
                    if (r5 != 0)
                    {
                        rubricVol.Add(r5);
                        Rubrics rb5 = ct.Rubrics.Find(r5);
                        cb1.Items.Add(rb5.rubrName);
                        cb2.Items.Add(rb5.rubrName);
                    }
                    cb5.Text = " ";
                    cb5.Enabled = false;
                    r5 = r4 = r3 = r2 = 0;
                }
            }
        }

        /// <summary>
        /// Picking at level 3. It relies on r1 and r2 being set, because cb3 is enabled by cb2's
        /// selection handler only after r2 has a value. Find(r1) or Find(r2) with 0 would give no
        /// rubric.
        /// </summary>
        private void cb3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bVolumeLoad)
                return;
            arCell3.Clear();
            bProfile = true;
            if (cb3.Text.Length != 0)
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r3 != 0)
                    {
                        rubricVol.Add(r3);
                        cb4.Items.Clear();
                        if (r4 != 0)
                            rubricVol.Add(r4);
                        cb4.Text = " ";
                        cb4.Enabled = true;
                        cb5.Items.Clear();
                        if (r5 != 0)
                            rubricVol.Add(r5);
                        cb5.Text = " ";
                        cb5.Enabled = false;
                        r5 = r4 = 0;
                    }
                    Rubrics rb = ct.Rubrics.Where(p => p.rubrName == cb3.Text).First();
                    r3 = rb.ID;
                    rubricVol.Remove(r3);
                    // cb1 and cb2 are rebuilt as the pool plus each box's own current choice, so
                    // neither offers rubric r3.
                    cb1.Items.Clear();
                    cb2.Items.Clear();
                    foreach (int i in rubricVol)
                    {
                        Rubrics r = ct.Rubrics.Where(p => p.ID == i).First();
                        cb1.Items.Add(r.rubrName);
                        cb2.Items.Add(r.rubrName);
                        cb4.Items.Add(r.rubrName);

                    }
                    Rubrics rb1 = ct.Rubrics.Find(r1);
                    cb1.Items.Add(rb1.rubrName);
                    Rubrics rb2 = ct.Rubrics.Find(r2);
                    cb2.Items.Add(rb2.rubrName);
                }
                cb4.Enabled = true;
            }
        }

        /// <summary>
        /// Emptying cb3 returns r3, r4 and r5 to the pool. Each returned name is added to every box
        /// above the level it came from.
        /// </summary>
        private void cb3_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
            if (cb3.Text == "")
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r3 != 0)
                    {
                        rubricVol.Add(r3);
                        Rubrics r = ct.Rubrics.Find(r3);
                        cb1.Items.Add(r.rubrName);
                        cb2.Items.Add(r.rubrName);
                    }

                    cb4.Items.Clear();
                    if (r4 != 0)
                    {
                        rubricVol.Add(r4);
                        Rubrics rb4 = ct.Rubrics.Find(r4);
                        cb1.Items.Add(rb4.rubrName);
                        cb2.Items.Add(rb4.rubrName);
                        cb3.Items.Add(rb4.rubrName);
                    }
                    cb4.Text = " ";
                    cb4.Enabled = false;
                    cb5.Items.Clear();
                    if (r5 != 0)
                    {
                        rubricVol.Add(r5);
                        Rubrics rb5 = ct.Rubrics.Find(r5);
                        cb1.Items.Add(rb5.rubrName);
                        cb2.Items.Add(rb5.rubrName);
                        cb3.Items.Add(rb5.rubrName);
                    }
                    cb5.Text = " ";
                    cb5.Enabled = false;
                    r5 = r4 = r3 = 0;
                }
            }
        }

        /// <summary>
        /// Picking at level 4. Unlike levels 1–3, it clears no arCell collection. It rebuilds
        /// cb1–cb3 from the pool plus their own choices and fills cb5 from the pool.
        /// </summary>
        private void cb4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bVolumeLoad)
                return;
            bProfile = true;
            if (cb4.Text.Length != 0)
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r4 != 0)
                    {
                        rubricVol.Add(r4);
                        cb5.Items.Clear();
                        if (r5 != 0)
                            rubricVol.Add(r5);
                        cb5.Text = " ";
                        cb5.Enabled = true;
                        r5 = 0;
                    }
                    Rubrics rb = ct.Rubrics.Where(p => p.rubrName == cb4.Text).First();
                    r4 = rb.ID;
                    rubricVol.Remove(r4);
                    cb1.Items.Clear();
                    cb2.Items.Clear();
                    cb3.Items.Clear();
                    foreach (int i in rubricVol)
                    {
                        Rubrics r = ct.Rubrics.Where(p => p.ID == i).First();
                        cb1.Items.Add(r.rubrName);
                        cb2.Items.Add(r.rubrName);
                        cb3.Items.Add(r.rubrName);
                        cb5.Items.Add(r.rubrName);
                    }
                    // These lookups assume r1, r2 and r3 are all non-zero, which holds when cb4
                    // was reached through picks at each level above.
                    Rubrics rb1 = ct.Rubrics.Find(r1);
                    cb1.Items.Add(rb1.rubrName);
                    Rubrics rb2 = ct.Rubrics.Find(r2);
                    cb2.Items.Add(rb2.rubrName);
                    Rubrics rb3 = ct.Rubrics.Find(r3);
                    cb3.Items.Add(rb3.rubrName);
                }
                cb5.Enabled = true;
            }
        }

        /// <summary>
        /// Emptying cb4 returns r4 and r5 to the pool. r5's name goes back to cb1–cb4 and r4's to
        /// cb1–cb3.
        /// </summary>
        private void cb4_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
            if (cb4.Text == "")
            {
                using (dbCollector ct = new dbCollector())
                {
                    if (r4 != 0)
                    {
                        rubricVol.Add(r4);
                        Rubrics rb4 = ct.Rubrics.Find(r4);
                        cb1.Items.Add(rb4.rubrName);
                        cb2.Items.Add(rb4.rubrName);
                        cb3.Items.Add(rb4.rubrName);
                    }
                    cb5.Items.Clear();
                    if (r5 != 0)
                    {
                        rubricVol.Add(r5);
                        Rubrics rb5 = ct.Rubrics.Find(r5);
                        cb1.Items.Add(rb5.rubrName);
                        cb2.Items.Add(rb5.rubrName);
                        cb3.Items.Add(rb5.rubrName);
                        cb4.Items.Add(rb5.rubrName);
                    }
                    cb5.Text = " ";
                    cb5.Enabled = false;
                    r5 = r4 = 0;
                }
            }
        }
        #endregion
    }
}
