/*
 * Works out which cell IDs go into arFilter from up to five exact-name boxes and five category
 * groups, limited to cells whose setId is in set. Name hits are gathered in arFilterName, and each
 * category group's hits in its own list arFilter1 to arFilter5. Those five lists are then folded
 * left to right into one running list, with each step joined by AND or OR as the matching radio
 * button says. The folded list is intersected with the name hits, and flags bCatFilter,
 * bCatFilter1 to 5 and fm.bFilter record which filters were asked for. When no filter at all is
 * asked for, arFilter holds every cell of the selected sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmProfileSrc : Form
    {
        /// <summary>
        /// Rebuilds every filter list from scratch on each call, because it clears arFilterName,
        /// arFilter1 to 5 and arFilter before refilling them. It reads the text boxes, the rbAnd
        /// radio buttons, arFilterCat1 to 5 and set, and runs all its queries through one
        /// dbCollector.
        /// </summary>
        private void PrepareArray()
        {
            // Sql holds one category group's shared WHERE part, and sql is that text plus the
            // clause for one cell.
            string Sql = "";
            string sql = "";
            // bFilterName turns true only when a box matched at least one cell, while fm.bFilter
            // turns true as soon as a box holds any text.
            bool bFilterName = false;
            arFilterName.Clear();
            // fm.bFilter is set true by any non-empty name box here and by any chosen category
            // group further down, so at the end it tells whether any filter was asked for.
            fm.bFilter = false;


            using (dbCollector db = new dbCollector())
            {
                bFilterName = false;
                // Each filled box adds the IDs of cells whose cellName equals its text exactly,
                // one set at a time, so a cell matched by two boxes with the same text is added
                // twice.
                foreach (int s in set)
                {
                    if (tbName1.Text.Length != 0)
                    {
                        fm.bFilter = true;
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s && p.cellName == tbName1.Text))
                        {
                            arFilterName.Add(cell.ID);

                            bFilterName = true;
                        }
                    }

                    if (tbName2.Text.Length != 0)
                    {
                        fm.bFilter = true;
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s && p.cellName == tbName2.Text))
                        {
                            arFilterName.Add(cell.ID);

                            bFilterName = true;
                        }
                    }

                    if (tbName3.Text.Length != 0)
                    {
                        fm.bFilter = true;
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s && p.cellName == tbName3.Text))
                        {
                            arFilterName.Add(cell.ID);

                            bFilterName = true;
                        }
                    }

                    if (tbName4.Text.Length != 0)
                    {
                        fm.bFilter = true;
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s && p.cellName == tbName4.Text))
                        {
                            arFilterName.Add(cell.ID);

                            bFilterName = true;
                        }
                    }

                    if (tbName5.Text.Length != 0)
                    {
                        fm.bFilter = true;
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s && p.cellName == tbName5.Text))
                        {
                            arFilterName.Add(cell.ID);

                            bFilterName = true;
                        }
                    }
                }

                // bCatFilter turns true once any of the five groups has a chosen category, which
                // later separates "a filter matched nothing" from "no filter was set".
                bCatFilter = false;

                arFilter1.Clear();

                bCatFilter1 = false;

                if (arFilterCat1.Count != 0)
                {
                    bCatFilter1 = true;
                    bCatFilter = true;

                    // Example: arFilterCat1 holding 3 and 7 builds "( catId=3 OR catId=7 OR".
                    // Cutting at the last space drops the trailing " OR", and the closing
                    // parenthesis gives "( catId=3 OR catId=7)". The Count check above ensures
                    // there is always at least one OR to cut.
                    Sql = "SELECT * FROM Cat4Cell Where (";
                    foreach (int id in arFilterCat1)
                        Sql = Sql + " catId=" + id + " OR";

                    int ind = Sql.LastIndexOf(" ");
                    Sql = Sql.Substring(0, ind);

                    Sql += ")";

                    // One query runs for every cell of each selected set, with the cell clause
                    // joined after the OR group. A cell linked to two chosen categories returns
                    // two rows, so its ID appears twice in arFilter1.
                    foreach (int s in set)
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                        {
                            sql = Sql + " AND cellId=" +  cell.ID;

                            // Only the cellId of each returned Cat4Cell row is kept.
                            foreach (Cat4Cell cc4c in db.Database.SqlQuery<Cat4Cell>(sql).ToList())
                                arFilter1.Add(cc4c.cellId);
                       }

                }

                // Groups 2 to 5 repeat group 1's steps exactly, each into its own list and flag.
                arFilter2.Clear();

                bCatFilter2 = false;

                if (arFilterCat2.Count != 0)
                {
                    bCatFilter2 = true;
                    bCatFilter = true;

                    Sql = "SELECT * FROM Cat4Cell Where (";
                    foreach (int id in arFilterCat2)
                        Sql = Sql + " catId=" + id + " OR";

                    int ind = Sql.LastIndexOf(" ");
                    Sql = Sql.Substring(0, ind);

                    Sql += ")";

                    foreach (int s in set)
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                        {
                            sql = Sql + " AND cellId=" + cell.ID;

                            foreach (Cat4Cell cc4c in db.Database.SqlQuery<Cat4Cell>(sql).ToList())
                                arFilter2.Add(cc4c.cellId);
                        }

                }

                arFilter3.Clear();

                bCatFilter3 = false;

                if (arFilterCat3.Count !=0)
                {

                    bCatFilter3 = true;
                    bCatFilter = true;

                    Sql = "SELECT * FROM Cat4Cell Where (";
                    foreach (int id in arFilterCat3)
                        Sql = Sql + " catId=" + id + " OR";

                    int ind = Sql.LastIndexOf(" ");
                    Sql = Sql.Substring(0, ind);

                    Sql += ")";

                    foreach (int s in set)
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                        {
                            sql = Sql + " AND cellId=" + cell.ID;

                            foreach (Cat4Cell cc4c in db.Database.SqlQuery<Cat4Cell>(sql).ToList())
                                arFilter3.Add(cc4c.cellId);
                        }
                }

                arFilter4.Clear();

                bCatFilter4 = false;

                if (arFilterCat4.Count != 0)
                {

                    bCatFilter4 = true;
                    bCatFilter = true;

                    Sql = "SELECT * FROM Cat4Cell Where (";
                    foreach (int id in arFilterCat4)
                        Sql = Sql + " catId=" + id + " OR";

                    int ind = Sql.LastIndexOf(" ");
                    Sql = Sql.Substring(0, ind);

                    Sql += ")";

                    foreach (int s in set)
                        foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                        {
                            sql = Sql + " AND cellId=" + cell.ID;

                            foreach (Cat4Cell cc4c in db.Database.SqlQuery<Cat4Cell>(sql).ToList())
                                arFilter4.Add(cc4c.cellId);
                        }

                }

                arFilter5.Clear();

                bCatFilter5 = false;

                if (arFilterCat5.Count != 0)
                {

                    bCatFilter5 = true;
                    bCatFilter = true;

                    Sql = "SELECT * FROM Cat4Cell Where (";
                    foreach (int id in arFilterCat5)
                        Sql = Sql + " catId=" + id + " OR";

                    int ind = Sql.LastIndexOf(" ");
                    Sql = Sql.Substring(0, ind);

                    Sql += ")";

                    foreach (int s in set)
                       foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                        {
                            sql = Sql + " AND cellId=" + cell.ID;

                            foreach (Cat4Cell cc4c in db.Database.SqlQuery<Cat4Cell>(sql).ToList())
                                arFilter5.Add(cc4c.cellId);
                        }
                }

                // arF receives the combined category result, and arF2 to arF4 are read only by the
                // selection further down.
                ArrayList arF = new ArrayList();

                arF.Clear();

                ArrayList arF1 = new ArrayList();
                arF1.Clear();

                ArrayList arF2 = new ArrayList();
                arF2.Clear();

                ArrayList arF3 = new ArrayList();
                arF3.Clear();

                ArrayList arF4 = new ArrayList();
                arF4.Clear();

                // arF1 holds the running result, seeded from category filter 1 and empty when that
                // filter is not set. Until some filter is set, the next one's hits join it as under
                // OR, since AND with no filter before it has nothing to narrow.
                foreach (int id in arFilter1)
                    arF1.Add(id);

                // Under AND the running list is narrowed to IDs also in arFilter2, but only if
                // group 1 was set; otherwise the group's hits are merged in, skipping IDs already
                // present. Example: with arF1 {1,2,3} and arFilter2 {2,4}, AND leaves {2} and OR
                // gives {1,2,3,4}.
                if (bCatFilter2)
                {
                    if (arFilter2.Count != 0)
                    {
                        if (rbAnd1.Checked && bCatFilter1)
                        {
                            foreach (int id in arF1.ToArray())
                                if (!arFilter2.Contains(id)) arF1.Remove(id);
                        }
                        else
                        {
                            foreach (int id in arFilter2)
                                if (!arF1.Contains(id)) arF1.Add(id);
                        }
                    }
                    else
                    {
                        // A set group that matched no cell empties the running list under AND,
                        // even if no earlier group was set, and under OR it changes nothing.
                        if (rbAnd1.Checked)
                            arF1.Clear();
                    }
                }

                if (bCatFilter3)
                {
                    if (arFilter3.Count != 0)
                    {
                        // Groups 3 to 5 follow the same rule with rbAnd2 to rbAnd4, narrowing only
                        // when at least one earlier group was set.
                        if (rbAnd2.Checked && (bCatFilter1 || bCatFilter2))
                        {
                            foreach (int id in arF1.ToArray())
                                if (!arFilter3.Contains(id)) arF1.Remove(id);
                        }
                        else
                        {
                            foreach (int id in arFilter3)
                                if (!arF1.Contains(id)) arF1.Add(id);
                        }
                    }
                    else
                    {
                        if (rbAnd2.Checked)
                            arF1.Clear();
                    }
                }

                if (bCatFilter4)
                {
                    if (arFilter4.Count != 0)
                    {

                        if (rbAnd3.Checked && (bCatFilter1 || bCatFilter2 || bCatFilter3))
                        {
                            foreach (int id in arF1.ToArray())
                                if (!arFilter4.Contains(id)) arF1.Remove(id);
                        }
                        else
                        {
                            foreach (int id in arFilter4)
                                if (!arF1.Contains(id)) arF1.Add(id);

                        }
                    }
                    else
                    {
                        if (rbAnd3.Checked)
                            arF1.Clear();
                    }
                }

                if (bCatFilter5)
                {
                    if (arFilter5.Count != 0)
                    {

                        if (rbAnd4.Checked && (bCatFilter1 || bCatFilter2 || bCatFilter3 || bCatFilter4))
                        {
                            foreach (int id in arF1.ToArray())
                                if (!arFilter5.Contains(id)) arF1.Remove(id);
                        }
                        else
                        {
                            foreach (int id in arFilter5)
                                if (!arF1.Contains(id)) arF1.Add(id);

                        }
                    }
                    else
                    {
                        if (rbAnd4.Checked)
                            arF1.Clear();
                    }
                }

                // arF copies the first non-empty list among arF4, arF3 and arF2, checked in that
                // order, and otherwise copies arF1; each else belongs to the nearest if above it.
                if (arF4.Count == 0)
                    if(arF3.Count == 0)
                        if (arF2.Count == 0)
                            foreach (int id in arF1)
                                arF.Add(id);
                        else
                            foreach (int id in arF2)
                                arF.Add(id);
                    else
                        foreach (int id in arF3)
                            arF.Add(id);
                else
                    foreach (int id in arF4)
                        arF.Add(id);

                // arFilter is the method's result and is cleared so it holds only this call's IDs.
                arFilter.Clear();

                // fm.bFilter is still set only by a filled name box: a name that matched nothing
                // leaves nothing to intersect with the categories.
                if (fm.bFilter)
                {
                    // Name hits and category hits are intersected, and the Contains check keeps an
                    // ID once even when either list holds it more than once.
                    if (arF.Count != 0)
                    {
                        foreach (int i in arFilterName)
                            foreach (int i1 in arF)
                                if (i == i1)
                                    if (!arFilter.Contains(i1)) arFilter.Add(i);
                    }
                    else
                    {
                        // With no category group set, the name hits pass through unchanged,
                        // duplicates included. If a group was set but the combined category list
                        // came out empty, arFilter stays empty.
                        if (!bCatFilter)
                            foreach (int i in arFilterName)
                                arFilter.Add(i);
                    }
                }
                else
                {
                    // With no name box filled, the combined category result is taken as it is.
                    foreach (int i in arF)
                        arFilter.Add(i);
                }

                // A chosen category is a filter as much as a name: one that matches nothing
                // shows no cells rather than the whole tree.
                if (bCatFilter) fm.bFilter = true;

                // The fallback to every cell of the selected sets runs only when no name box was
                // filled and no category group was set. An empty result from a filter that was
                // actually asked for therefore stays empty.
                if(arFilter.Count==0)
                    if (!bFilterName)
                        if (!fm.bFilter)
                            if (!bCatFilter)
                            {

                                foreach (int s in set)
                                    foreach (Cells cell in db.Cells.Where(p => p.setId == s))
                                    {
                                        arFilter.Add(cell.ID);
                                    }
                            }
            }

        }

    }
}
