/*
 * Shows the category hierarchy held by the profile-source form fps as a TreeView of up to five
 * nested levels. Each node is tagged with its matching cell list, and selecting a node opens a
 * profile view for that node's cells. TreeLoad walks fps.arCat1 through arCat5 depth-first, names
 * each node from db.Categories and takes the parallel arCell lists through running counters, so
 * those arrays must follow the same depth-first order. With the checkbox on, each level also gets
 * the unused categories of its rubric (fps.r1 to r5) as highlighted extra nodes. A selection hands
 * its cell list to fm.fvpr, reusing a visible view or building a new one, and toggling the
 * checkbox rebuilds the tree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    /// <summary>
    /// Form holding the category tree; it reads its data from fps and drives the profile view held
    /// by fm.
    /// </summary>
    public class frmTree : Form
    {
        /// <summary>
        /// Source of the category ID lists arCat1..arCat5, the cell lists arCell1..arCell5 and the
        /// rubric IDs r1..r5 read by TreeLoad and rubricName.
        /// </summary>
        public frmProfileSrc fps;
        private frmMain fm;
        /// <summary>
        /// Cell list taken from the Tag of the last selected node; it is null when that node is a
        /// suggested rubric node, since those carry no Tag.
        /// </summary>
        public ArrayList selectCells;
        /// <summary>
        /// Name and ID per rubric level, filled by rubricName; a level whose fps rubric ID is 0
        /// keeps its initial values.
        /// </summary>
        private string rubr1 = "";
        private int rubrId1 = 0;
        private string rubr2 = "";
        private int rubrId2 = 0;
        private string rubr3 = "";
        private int rubrId3 = 0;
        private string rubr4 = "";
        private int rubrId4 = 0;
        private string rubr5 = "";
        private int rubrId5 = 0;
        /// <summary>
        /// True until the first AfterSelect, which profilTree_AfterSelect ignores; rebuilding the
        /// tree through the checkbox does not reset it.
        /// </summary>
        private bool bStart;
        private IContainer components = null;
        private TreeView profilTree;

        private CheckBox cbRubr;

        public frmTree(frmProfileSrc FPS, frmMain FM)
        {
            InitializeComponent();
            fps = FPS;
            fm = FM;
            bStart = true;
        }

        private void frmTree_Load(object sender, EventArgs e)
        {
            TreeLoad();
            // FullPath joins node texts with this separator and AfterSelect wraps the result in
            // quotes, so a path Fruit > Apple becomes the title "Fruit" - "Apple". Setting it
            // after TreeLoad still works, because FullPath reads the separator each time it is
            // asked.
            profilTree.PathSeparator = "\" - \"";
        }

        private void TreeLoad()
        {
            // Running indexes shared by the whole walk. i, k, m, o and s count nodes built at
            // levels 1 to 5 and index arCell1..arCell5. j, l, n and q count parents at levels 1 to
            // 4 and pick each parent's child-ID group from arCat2..arCat5. For example, if the
            // first level-1 node has two children, they use arCell2[0] and arCell2[1], and the
            // second level-1 node reads group arCat2[1] with its children starting at arCell2[2].
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;
            int m = 0;
            int n = 0;
            int o = 0;
            int s = 0;
            int q = 0;
            int cat1;
            var col1 = fps.arCat1.GetEnumerator();
            int cat2;          
            var col2 = (ArrayList)null;
            IEnumerator arr2 = null;
            int cat3;
            var col3 = (ArrayList)null;
            IEnumerator arr3 = null;
            int cat4;
            var col4 = (ArrayList)null;
            IEnumerator arr4 = null;
            int cat5;
            var col5 = (ArrayList)null;
            IEnumerator arr5 = null;
            Color clRubric = Color.FromArgb(255, 255, 0);
            profilTree.Nodes.Clear();
            profilTree.Indent = 50;
            // Repainting is held until EndUpdate after the walk, so the many nodes added in the
            // nested loops draw only once.
            profilTree.BeginUpdate();
            Cursor = Cursors.WaitCursor;
            // One context serves every category and rubric lookup in the walk and is disposed when
            // the walk ends.
            using (var db = new dbCollector())
            {
                while (col1.MoveNext())
                {
                    cat1 = (int)col1.Current;
                    // Each ID is resolved by its own query; the node shows catName and keeps, in
                    // Tag, the cell list at the same position as this category.
                    var s1 = db.Categories.Where(p => p.ID == cat1).FirstOrDefault();
                    var tn1 = new TreeNode(s1.catName);
                    tn1.ForeColor = Color.Red;
                    tn1.Tag = (ArrayList)fps.arCell1[i];
                    // A lower level is walked only when its array is non-empty, and then every
                    // node at this level needs a group at its counter's index.
                    if (fps.arCat2.Count != 0)
                    {
                        col2 = (ArrayList)fps.arCat2[j];
                        arr2 = col2.GetEnumerator();
                        while (arr2.MoveNext())
                        {
                            cat2 = (int)arr2.Current;
                            var s2 = db.Categories.Where(p => p.ID == cat2).FirstOrDefault();
                            var tn2 = new TreeNode(s2.catName) { ForeColor = Color.Green, Tag = (ArrayList)fps.arCell2[k] };
                            if (fps.arCat3.Count != 0)
                            {
                                col3 = (ArrayList)fps.arCat3[l];
                                arr3 = col3.GetEnumerator();
                                while (arr3.MoveNext())
                                {
                                    cat3 = (int)arr3.Current;
                                    var s3 = db.Categories.Where(p => p.ID == cat3).FirstOrDefault();
                                    var tn3 = new TreeNode(s3.catName) { ForeColor = Color.Orange, Tag = (ArrayList)fps.arCell3[m] };
                                    if (fps.arCat4.Count != 0)
                                    {
                                        col4 = (ArrayList)fps.arCat4[n];
                                        arr4 = col4.GetEnumerator();
                                        while (arr4.MoveNext())
                                        {
                                            cat4 = (int)arr4.Current;
                                            var s4 = db.Categories.Where(p => p.ID == cat4).FirstOrDefault();
                                            var tn4 = new TreeNode(s4.catName) { ForeColor = Color.Purple, Tag = (ArrayList)fps.arCell4[o] };
                                            tn4.Expand();
                                            if (fps.arCat5.Count != 0)
                                            {
                                                col5 = (ArrayList)fps.arCat5[q];
                                                arr5 = col5.GetEnumerator();
                                                while (arr5.MoveNext())
                                                {
                                                    cat5 = (int)arr5.Current;
                                                    var s5 = db.Categories.Where(p => p.ID == cat5).FirstOrDefault();
                                                    var tn5 = new TreeNode(s5.catName) { ForeColor = Color.Green, Tag = (ArrayList)fps.arCell5[s] };
                                                    tn4.Nodes.Add(tn5);
                                                    tn4.Expand();
                                                    //----------------Предлагаемые руб. в разделе
                                                    if (cbRubr.Checked && tn4.Nodes.Count == 1)
                                                        foreach (var r in db.Categories.Where(p => p.rubrId == fps.r5))
                                                        {
                                                            var c = r;
                                                            // Categories of rubric r5 already among this
                                                            // parent's chosen IDs arCat5[q] are skipped; each of
                                                            // the rest becomes a yellow-background node with no
                                                            // Tag.
                                                            if (!((ArrayList)fps.arCat5[q]).Contains(c.ID))
                                                            {
                                                                var n6 = new TreeNode(c.catName) { BackColor = clRubric };
                                                                tn4.Nodes.Add(n6);
                                                            }
                                                        }
                                                    s++;
                                                }
                                            }
                                            
                                            // q moves to the next level-4 parent's group whether
                                            // or not level 5 exists, which keeps arCat5 aligned
                                            // with the level-4 nodes.
                                            q++;
                                            
                                            // A child is attached only after its own subtree is
                                            // built, so the Count == 1 check below fires right
                                            // after the parent gets its first child.
                                            tn3.Nodes.Add(tn4);
                                            tn3.Expand();

                                            //----------------Предлагаемые руб. в Разделе
                                            if (cbRubr.Checked && tn3.Nodes.Count == 1)
                                                foreach (var r in db.Categories.Where(p => p.rubrId == fps.r4))
                                                {
                                                    var c = r;
                                                    if (!((ArrayList)fps.arCat4[n]).Contains(c.ID))
                                                    {
                                                        var n5 = new TreeNode(c.catName) { BackColor = clRubric };
                                                        tn3.Nodes.Add(n5);
                                                    }
                                                }
                                            o++;
                                        }
                                    } 
                                    // n advances once per level-3 node, even when arCat4 is empty,
                                    // in the same way as q below it.
                                    n++;
                                    tn2.Nodes.Add(tn3);
                                    tn2.Expand();

                                    //----------------Предлагаемые руб. в Разделе
                                    if (cbRubr.Checked && tn2.Nodes.Count == 1)
                                        foreach (var r in db.Categories.Where(p => p.rubrId == fps.r3))
                                        {
                                            var c = r;
                                            if (!((ArrayList)fps.arCat3[l]).Contains(c.ID))
                                            {
                                                var n4 = new TreeNode(c.catName) { BackColor = clRubric };
                                                tn2.Nodes.Add(n4);
                                            }
                                        }
                                    m++;
                                }
                            }
                            l++;
                            tn1.Nodes.Add(tn2);
                            tn1.Expand();

                            //----------------Предлагаемые руб. в Разделе
                            if (cbRubr.Checked && tn1.Nodes.Count == 1)
                                foreach (var r in db.Categories.Where(p => p.rubrId == fps.r2))
                                {
                                    var c = r;
                                    if (!((ArrayList)fps.arCat2[j]).Contains(c.ID))
                                    {
                                        var n3 = new TreeNode(c.catName) { BackColor = clRubric };
                                        tn1.Nodes.Add(n3);
                                    }
                                }
                            k++;
                        }
                    } 
                    // j advances once per level-1 node, even when arCat2 is empty.
                    j++;
                    // With the checkbox on, the unused level-1 categories of rubric r1 are added
                    // at root level once, before the first category's own node; each lower level
                    // adds its unused categories once per parent, after the parent's first child.
                    if (cbRubr.Checked && i == 0)
                        foreach (var r in db.Categories.Where(p => p.rubrId == fps.r1))
                        {
                            var c = r;
                            // Level 1 has a single group, so this compares against all of arCat1
                            // rather than a per-parent list.
                            if (!fps.arCat1.Contains(c.ID))
                            {
                                var n2 = new TreeNode(c.catName) { BackColor = clRubric };
                                profilTree.Nodes.Add(n2);
                            }
                        }
                    i++;
                    // Each level-1 node reaches the root only after its subtree is built, so
                    // root-level suggestions added while i was 0 sit above the first category.
                    profilTree.Nodes.Add(tn1);
                }
            }
            profilTree.EndUpdate();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Looks up the rubric record for each of fps.r1..r5 that is nonzero and caches its name
        /// and ID; a zero ID leaves that level's fields unchanged.
        /// </summary>
        private void rubricName()
        {
            using (var db = new dbCollector())
            {
                if (fps.r1 != 0)
                {
                    var col = db.Rubrics.Where(p => p.ID == fps.r1).FirstOrDefault();
                    rubr1 = col.rubrName;
                    rubrId1 = col.ID;
                }
                if (fps.r2 != 0)
                {
                    var col = db.Rubrics.Where(p => p.ID == fps.r2).FirstOrDefault();
                    rubr2 = col.rubrName;
                    rubrId2 = col.ID;
                }
                if (fps.r3 != 0)
                {
                    var col = db.Rubrics.Where(p => p.ID == fps.r3).FirstOrDefault();
                    rubr3 = col.rubrName;
                    rubrId3 = col.ID;
                }
                if (fps.r4 != 0)
                {
                    var col = db.Rubrics.Where(p => p.ID == fps.r4).FirstOrDefault();
                    rubr4 = col.rubrName;
                    rubrId4 = col.ID;
                }
                if (fps.r5 != 0)
                {
                    var col = db.Rubrics.Where(p => p.ID == fps.r5).FirstOrDefault();
                    rubr5 = col.rubrName;
                    rubrId5 = col.ID;
                }
            }
        }

        private void profilTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The first selection after construction only clears the flag and opens no view.
            if (bStart)
            {
                bStart = false;
            }
            else 
            {
                Cursor = Cursors.WaitCursor;
                // Tag holds the cell list that TreeLoad attached; a suggested rubric node has
                // none, so null is passed on to CellLoad.
                selectCells = (ArrayList)e.Node.Tag;
                string str;
                // A visible existing view is reused: it is retitled and reloaded, and the method
                // returns early, so the Cat4Profile cleanup below runs only when a new view is
                // opened.
                if (fm.fvpr != null)
                {
                    if (fm.fvpr.Visible == true)
                    {
                        str = "\"" + e.Node.FullPath + "\"";
                        // The title gets the "ФИЛЬТР + " prefix whenever the main form's bFilter
                        // is set, on both the reuse path and the new-view path.
                        if (fm.bFilter == true)
                            fm.fvpr.Text = "ФИЛЬТР + " + str;
                        else
                            fm.fvpr.Text = str;
                        fm.fvpr.CellLoad(selectCells);
                        Cursor = Cursors.Default;
                        return;
                    }
                    // A view that exists but is hidden is disposed and then replaced by a new one.
                    fm.fvpr.Dispose();
                }
                fm.fvpr = new frmViewProf(fm);
                str = "\"" + e.Node.FullPath + "\"";
                if (fm.bFilter == true)
                    fm.fvpr.Text = "ФИЛЬТР + " + str;
                else
                    fm.fvpr.Text = str;
                // A fresh view gets Start before CellLoad, while the reuse path above only calls
                // CellLoad.
                fm.fvpr.Start();
                fm.fvpr.CellLoad(selectCells);
                Cursor = Cursors.Default;
                // Shown without blocking and owned by this form.
                fm.fvpr.Show(this);
                using (var db = new dbCollector())
                {
                    // Every Cat4Profile row is then marked for removal one by one, and all
                    // deletions are saved with a single SaveChanges call.
                    foreach (var col in db.Cat4Profile)
                    {
                        db.Cat4Profile.Remove(col);
                    }
                    db.SaveChanges();
                }
                Cursor = Cursors.Default;
            }
        }

        private void cbRubr_CheckedChanged(object sender, EventArgs e)
        {
            // TreeLoad clears the nodes itself as well; the whole tree, with or without suggested
            // nodes, is rebuilt from fps and the database.
            profilTree.Nodes.Clear();
            TreeLoad();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container components, hence the null
            // check before disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a bold TreeView under a checkbox, with their events wired to
        /// profilTree_AfterSelect and cbRubr_CheckedChanged, and the form's Load event wired to
        /// frmTree_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTree));
            this.profilTree = new System.Windows.Forms.TreeView();
            this.cbRubr = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // profilTree
            // 
            this.profilTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.profilTree.FullRowSelect = true;
            this.profilTree.Location = new System.Drawing.Point(1, 34);
            this.profilTree.Name = "profilTree";
            this.profilTree.Size = new System.Drawing.Size(424, 525);
            this.profilTree.TabIndex = 0;
            this.profilTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.profilTree_AfterSelect);
            // 
            // cbRubr
            // 
            this.cbRubr.Location = new System.Drawing.Point(171, 12);
            this.cbRubr.Name = "cbRubr";
            this.cbRubr.Size = new System.Drawing.Size(148, 17);
            this.cbRubr.TabIndex = 13;
            this.cbRubr.Text = "Все разделы";
            this.cbRubr.UseVisualStyleBackColor = true;
            this.cbRubr.CheckedChanged += new System.EventHandler(this.cbRubr_CheckedChanged);
            // 
            // frmTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(426, 560);
            this.Controls.Add(this.cbRubr);
            this.Controls.Add(this.profilTree);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTree";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmTree_Load);
            this.ResumeLayout(false);

        }
    }
}
