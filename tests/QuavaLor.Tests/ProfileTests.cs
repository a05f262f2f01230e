/*
 * Seeds a small database of sets, rubrics, categories and cells, then drives the profile list
 * ("Классификация") and the profile window of frmMain through their event handlers. The tests
 * check how profiles are listed, created, edited, saved, deleted and shown as a tree or as cards.
 * Seed and Store write rows directly through dbCollector and record each new ID in the shared id
 * dictionary under a name key, which Names, RightClick and the asserts later look up or reverse.
 * Modal windows are answered through Ui.Answer: Drive posts a test's actions onto the shown window
 * and keeps any exception in failure, and Answer rethrows it once the modal loop has ended. Each
 * test calls Seed first and disposes its forms in Done from a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuavaLor.Tests
{
    /// <summary>"Классификация": profiles, their editing, and the tree and cards they show.</summary>
    public class ProfileTests
    {
        /// <summary>
        /// Names to database IDs: set letters "A" to "C", rubric and category names, and cell keys
        /// made of cell name plus set letter, such as "a1A". Names finds a cell by looking for a
        /// key that starts with a lowercase letter, so every set, rubric and category key added
        /// here must start upper case.
        /// </summary>
        Dictionary<string, int> id = new Dictionary<string, int>();
        /// <summary>
        /// Folder of the fresh database from Ui.FreshDb; the plate image and the saved view image
        /// are written under it.
        /// </summary>
        string dir;
        /// <summary>
        /// Set by Drive's catch on the window's thread and checked in Answer's finally. Nothing
        /// resets it, so once set, every later Answer in the same test throws.
        /// </summary>
        Exception failure;

        /// <summary>
        /// Three sets on one image; rubrics Форма, Цвет (Зелёный unused), Размер. Cells: a1 (A: Круг
        /// Красный Малый), a2 (A: Квадрат Синий Большой), b1 (B: Круг Синий Малый), b2 (B: Квадрат
        /// Красный Малый), and in set C another "a1" (Треугольник Красный Малый).
        /// </summary>
        void Seed()
        {
            // Every test starts from a new database, so the IDs in id belong to this test only.
            dir = Ui.FreshDb();
            // In a folder of its own: a file dialog listing images makes thumbnails on a thread
            // that fails once the dialog is gone.
            string jpg = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "img")).FullName, "plate.jpg");
            // 800×300 leaves room for all five cells, which end at x = 570 + 130 = 700.
            using (var bmp = new Bitmap(800, 300))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Olive);
                // Saved as JPEG because the file row below names this path.
                bmp.Save(jpg, ImageFormat.Jpeg);
            }
            using (var db = new dbCollector())
            {
                // SaveChanges right after each Add gives the entity its ID before it goes into id,
                // so the rubrics, cells and links below can refer to it.
                foreach (string s in new[] { "A", "B", "C" })
                {
                    var set = new Sets { setName = "Набор " + s };
                    db.Sets.Add(set); db.SaveChanges(); id[s] = set.ID;
                }
                // Each array is a rubric name followed by its categories. No cell gets Зелёный,
                // which the tree test relies on to see it offered as an unused category.
                var rubrics = new[] { new[] { "Форма", "Круг", "Квадрат", "Треугольник" }, new[] { "Цвет", "Красный", "Синий", "Зелёный" }, new[] { "Размер", "Малый", "Большой" } };
                foreach (string[] r in rubrics)
                {
                    var rubr = new Rubrics { rubrName = r[0] };
                    db.Rubrics.Add(rubr); db.SaveChanges(); id[r[0]] = rubr.ID;
                    foreach (string c in r.Skip(1))
                    {
                        var cat = new Categories { catName = c, rubrId = rubr.ID };
                        db.Categories.Add(cat); db.SaveChanges(); id[c] = cat.ID;
                    }
                }
                // The single file row that every cell points at.
                var file = new Files { FileName = jpg, iScale = 100, Dpi = 100 };
                db.Files.Add(file); db.SaveChanges();
                // Each entry reads "cellName setLetter category...". The name a1 in sets A and C
                // gives two distinct keys, a1A and a1C.
                var cells = new[] { "a1 A Круг Красный Малый", "a2 A Квадрат Синий Большой", "b1 B Круг Синий Малый", "b2 B Квадрат Красный Малый", "a1 C Треугольник Красный Малый" };
                for (int i = 0; i < cells.Length; i++)
                {
                    string[] w = cells[i].Split(' ');
                    // Cells sit side by side at x = 10 + 140·i (10, 150, 290, 430, 570), each 130
                    // wide and 40 high, with NN following the same order.
                    var cell = new Cells { setId = id[w[1]], xSrc = 10 + 140 * i, ySrc = 10, wSrc = 130, hSrc = 40, iScale = 100, NN = i, cellName = w[0], bHide = false, fileId = file.ID, cellDate = "01.01.2015" };
                    // Key is name plus set letter, e.g. "a1" + "A" = "a1A".
                    db.Cells.Add(cell); db.SaveChanges(); id[w[0] + w[1]] = cell.ID;
                    foreach (string c in w.Skip(2))
                        db.Cat4Cell.Add(new Cat4Cell { setId = cell.setId, cellId = cell.ID, catId = id[c], rubrId = db.Categories.Find(id[c]).rubrId });
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Stores a profile over the given sets, with its category filters as "rubric:category";
        /// "rubric:" is a filter rubric with no category chosen.
        /// </summary>
        int Store(Profilies p, string sets, params string[] filters)
        {
            // Rubric IDs of the filters in first-seen order, duplicates dropped, then five zeros
            // appended so rf always has at least five entries. For ("Цвет:Красный") this gives
            // [Цвет, 0, 0, 0, 0, 0]; "Форма:" still yields Форма because Split(':')[0] is the
            // rubric.
            int[] rf = filters.Select(f => id[f.Split(':')[0]]).Distinct().Concat(new int[5]).ToArray();
            p.RubrFilter1 = rf[0]; p.RubrFilter2 = rf[1]; p.RubrFilter3 = rf[2]; p.RubrFilter4 = rf[3]; p.RubrFilter5 = rf[4];
            using (var db = new dbCollector())
            {
                // The profile is saved first so p.ID exists for the set and filter rows.
                db.Profilies.Add(p); db.SaveChanges();
                // sets is a space-separated list of set letters, e.g. "A B".
                foreach (string s in sets.Split(' '))
                    db.ProfiliesSets.Add(new ProfiliesSets { profId = p.ID, setId = id[s] });
                // A "rubric:" filter only fills a RubrFilter slot and gets no Filters row; its
                // empty category part is not a key in id.
                foreach (string f in filters.Where(f => !f.EndsWith(":")))
                    db.Filters.Add(new Filters { profId = p.ID, rubrId = id[f.Split(':')[0]], catId = id[f.Split(':')[1]] });
                db.SaveChanges();
                return p.ID;
            }
        }

        /// <summary>An answer that drives the modal window once it runs; a failure closes it and is thrown later.</summary>
        Action<Form> Drive(Action<Form> act)
        {
            // The returned callback does not run act directly; BeginInvoke queues it, so it runs
            // from the modal window's own message loop after the window is up.
            return f => f.BeginInvoke(new Action(() =>
            {
                // On failure the exception is kept and, if the window is still shown,
                // DialogResult.Abort ends its ShowDialog so the test does not hang waiting for a
                // close.
                try { act(f); }
                catch (Exception e) { failure = e; if (f.Visible) f.DialogResult = DialogResult.Abort; }
            }));
        }

        /// <summary>Runs Ui.Answer; a failure inside a driven window is thrown instead of the answer count.</summary>
        List<string> Answer(Action act, params Action<Form>[] answers)
        {
            // The finally runs whether Ui.Answer returned or threw; a stored window failure
            // replaces either outcome with an exception wrapping it.
            try { return Ui.Answer(act, answers); }
            finally { if (failure != null) throw new Exception("in window", failure); }
        }

        /// <summary>Opens "Классификация" and selects the profile's row.</summary>
        frmProfilClassific Profiles(frmMain fm, int prof)
        {
            // The menu handler is expected to leave the list window in fm.fpc, which the next
            // lines read.
            Ui.Call(fm, "mnProfil_Click", null, EventArgs.Empty);
            var list = Ui.Get<ListView>(fm.fpc, "listProfil");
            // prof 0 leaves the list unselected. Otherwise the row whose first column is the
            // profile ID is selected, and First throws if no such row exists.
            if (prof != 0) list.Items.Cast<ListViewItem>().First(i => i.Text == prof.ToString()).Selected = true;
            return fm.fpc;
        }

        /// <summary>Opens a stored profile as the user does and runs act in its window, then closes it.</summary>
        void Open(frmMain fm, int prof, Action<frmProfileSrc> act, params Action<Form>[] more)
        {
            var fpc = Profiles(fm, prof);
            // The driven answer runs act in the profile window and then closes it; the answers in
            // more are passed on after it for dialogs raised by act or by the close.
            Answer(() => Ui.Call(fpc, "butOpen_Click", null, EventArgs.Empty),
                new[] { Drive(f => { act((frmProfileSrc)f); f.Close(); }) }.Concat(more).ToArray());
        }

        /// <summary>The cells the cards view shows when the profile opens.</summary>
        List<string> Cards(frmMain fm, int prof)
        {
            List<string> shown = null;
            // Null when the cards view is missing or hidden. Since Assert.Empty fails on null, an
            // empty result in the tests means the view was shown with no cells.
            Open(fm, prof, f => shown = fm.fvpr != null && fm.fvpr.Visible ? Names(fm.fvpr.cells) : null);
            return shown;
        }

        /// <summary>"a1A"-style keys of the given cell ids.</summary>
        List<string> Names(IEnumerable cells)
        {
            // Reverses id for each cell ID, keeping only lowercase-initial keys, because set,
            // rubric and category IDs come from other tables and can equal a cell ID. The result
            // is sorted, so asserts do not depend on display order; null input gives null.
            return cells == null ? null : cells.Cast<int>().Select(c => id.First(p => p.Value == c && char.IsLower(p.Key[0])).Key).OrderBy(s => s).ToList();
        }

        /// <summary>Whether Mono lets the user work in the window (a modal dialog disables the others).</summary>
        static bool Usable(Form f)
        {
            // Reaches Mono's internal Hwnd type by reflection; f.Handle makes sure the window has
            // a handle to look up.
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object h = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { f.Handle });
            // Enabled is false while another modal dialog has disabled this window.
            return (bool)hwnd.GetProperty("Enabled").GetValue(h, null);
        }

        /// <summary>
        /// Disposes the child windows before the main one: fco, fvpr, fps, fpc, then fm, skipping
        /// any that were never created.
        /// </summary>
        static void Done(frmMain fm)
        {
            foreach (Form f in new Form[] { fm.fco, fm.fvpr, fm.fps, fm.fpc, fm }) if (f != null) f.Dispose();
        }

        /// <summary>
        /// Two stored profiles are listed, a new one is created and discarded, one is opened by
        /// double click, and one is deleted.
        /// </summary>
        [Fact]
        public void ProfilesAreListedCreatedOpenedAndDeleted()
        {
            Seed();
            int old = Store(new Profilies { profName = "Старый" }, "A", "Цвет:Красный");
            int other = Store(new Profilies { profName = "Другой" }, "B", "Цвет:Синий");
            var fm = new frmMain();
            try
            {
                var fpc = Profiles(fm, 0);
                // SubItems[1] is the name column; the rows come in storage order.
                Assert.Equal(new[] { "Старый", "Другой" }, Ui.Get<ListView>(fpc, "listProfil").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // "Создать" opens a new unnamed profile; closing it without saving drops it.
                int rows = 0; string title = null; List<string> sets = null;
                // Ui.Press(No) answers the save question raised when the unsaved new profile
                // window closes.
                var seen = Answer(() => Ui.Call(fpc, "butCreate_Click", null, EventArgs.Empty), Drive(f =>
                {
                    title = f.Text;
                    sets = Ui.Get<ListView>(f, "listSets").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
                    using (var db = new dbCollector()) rows = db.Profilies.Count();
                    f.Close();
                }), Ui.Press(DialogResult.No));
                // The empty name of the new profile appears between quotes in the title.
                Assert.Equal("Профиль - \"\"", title);
                Assert.Equal(new[] { "Набор A", "Набор B", "Набор C" }, sets);
                Assert.Equal(3, rows);
                // seen[1] is the text of the question answered with No.
                Assert.Equal("Сохранить профиль ?", seen[1]);
                using (var db = new dbCollector()) Assert.Equal(2, db.Profilies.Count());

                // A double click opens the selected profile and shows its result.
                fpc = Profiles(fm, old);
                List<string> shown = null; bool visible = false;
                // The handler is called with a null sender and null event args.
                Answer(() => Ui.Call(fpc, "listProfil_MouseDoubleClick", null, null), Drive(f =>
                {
                    // Visible also requires Usable, so the cards view must stay enabled while the
                    // profile window is modal.
                    title = f.Text; shown = Names(fm.fvpr.cells); visible = fm.fvpr.Visible && Usable(fm.fvpr);
                    f.Close();
                }));
                Assert.Equal("Профиль - \"Старый\"", title);
                Assert.True(visible);
                // "Старый" covers set A filtered by Красный: a1A is Красный and a2A is Синий, so
                // only a1A shows.
                Assert.Equal(new[] { "a1A" }, shown);

                // "Удалить" removes the profile with its sets and filters, and nothing of another.
                fpc = Profiles(fm, old);
                // Deletes the selected "Старый" and refreshes the list.
                Ui.Call(fpc, "butDelete_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Другой" }, Ui.Get<ListView>(fpc, "listProfil").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                using (var db = new dbCollector())
                {
                    // All three tables must keep only the rows of the other profile.
                    Assert.Equal(new[] { other }, db.Profilies.Select(p => p.ID));
                    Assert.Equal(new[] { other }, db.ProfiliesSets.Select(p => p.profId));
                    Assert.Equal(new[] { other }, db.Filters.Select(p => p.profId));
                }
            }
            finally { Done(fm); }
        }

        /// <summary>
        /// Builds a profile on every tab, saves it under a name, then changes it and closes,
        /// answering the save question.
        /// </summary>
        [Fact]
        public void EditedProfileIsSavedAndClosingWithChangesAsksToSave()
        {
            Seed();
            var fm = new frmMain();
            try
            {
                var fpc = Profiles(fm, 0);
                var seen = Answer(() => Ui.Call(fpc, "butCreate_Click", null, EventArgs.Empty), Drive(f =>
                {
                    var listSets = Ui.Get<ListView>(f, "listSets");
                    var listProfilSets = Ui.Get<ListView>(f, "listProfilSets");
                    // "Источники": all three sets in by double click, then C back out.
                    while (listSets.Items.Count > 0)
                    {
                        listSets.Items[0].Selected = true;
                        Ui.Call(f, "listSets_DoubleClick", null, EventArgs.Empty);
                    }
                    // Rows of listProfilSets are keyed by set ID text; removing C leaves A and B.
                    listProfilSets.Items.Cast<ListViewItem>().First(i => i.Text == id["C"].ToString()).Selected = true;
                    Ui.Call(f, "butDel_Click", null, EventArgs.Empty);
                    // "Уровни": Форма then Цвет.
                    var tabs = Ui.Get<TabControl>(f, "tabControl1");
                    tabs.SelectedTab = Ui.Get<TabPage>(f, "tabVolume");
                    // Sets Vol1 to Форма and Vol2 to Цвет; cb3 is left empty, so Vol3 stays 0.
                    Ui.Get<ComboBox>(f, "cb1").SelectedItem = "Форма";
                    Ui.Get<ComboBox>(f, "cb2").SelectedItem = "Цвет";
                    // "Фильтр": a name, and Цвет: Красный ИЛИ Размер: Малый.
                    tabs.SelectedTab = Ui.Get<TabPage>(f, "tabFilter");
                    Ui.Get<TextBox>(f, "tbName1").Text = "a1";
                    // Slot 1 gets Цвет with Красный and slot 2 Размер with Малый; rbOr1 then makes
                    // RubrAnd1 false.
                    Choose(f, 1, "Цвет", "Красный");
                    Choose(f, 2, "Размер", "Малый");
                    Ui.Get<RadioButton>(f, "rbOr1").Checked = true;
                    // The first save shows the name dialog, answered with "Мой" and OK. tbName2 is
                    // changed afterwards, so closing finds an unsaved change and asks whether to
                    // save.
                    Ui.Call(f, "butSave_Click", null, EventArgs.Empty);
                    Ui.Get<TextBox>(f, "tbName2").Text = "b2";
                    // The save question is answered Yes; the name dialog shows again for this
                    // second save, and since Ui.Answer counts it as answered, Later answers it
                    // with OK.
                    f.Close();
                }), f => { ((frmProfilName)f).tbName.Text = "Мой"; f.DialogResult = DialogResult.OK; },
                    f => { Later(Ui.Get<Form>(fm.fps, "fpn"), DialogResult.OK); f.DialogResult = DialogResult.Yes; });
                // After the first entry, seen holds the name dialog's caption and then the save
                // question.
                Assert.Equal(new[] { "Сохранение профиля", "Сохранить профиль ?" }, seen.Skip(1));
                using (var db = new dbCollector())
                {
                    var p = db.Profilies.Single();
                    // NameFilter2 "b2" shows that the second save happened; RubrFilter3 stays 0
                    // because only two filter rubrics were chosen.
                    Assert.Equal(new object[] { "Мой", id["Форма"], id["Цвет"], 0, "a1", "b2", id["Цвет"], id["Размер"], 0, false },
                        new object[] { p.profName, p.Vol1, p.Vol2, p.Vol3, p.NameFilter1, p.NameFilter2, p.RubrFilter1, p.RubrFilter2, p.RubrFilter3, p.RubrAnd1 });
                    Assert.Equal(new[] { id["A"], id["B"] }, db.ProfiliesSets.Where(s => s.profId == p.ID).Select(s => s.setId).OrderBy(s => s));
                    // Filter rows come back in slot order, Цвет before Размер.
                    Assert.Equal(new[] { id["Цвет"] + ":" + id["Красный"], id["Размер"] + ":" + id["Малый"] },
                        db.Filters.Where(s => s.profId == p.ID).Select(s => s.rubrId + ":" + s.catId));
                }
            }
            finally { Done(fm); }
        }

        /// <summary>
        /// Sets A and B with Размер:Малый give a1A, b1B and b2B (a2A is Большой, and a1C lies in
        /// set C), grouped by Форма then Цвет.
        /// </summary>
        [Fact]
        public void ShowOpensTheTreeOfTheMatchingCellsAndANodeShowsItsCells()
        {
            Seed();
            int prof = Store(new Profilies { profName = "Дерево", Vol1 = id["Форма"], Vol2 = id["Цвет"] }, "A B", "Размер:Малый");
            var fm = new frmMain();
            try
            {
                string tree = null, all = null; var seen = new List<string>();
                Open(fm, prof, f =>
                {
                    // butNext_Click builds the tree in the window's ft form.
                    Ui.Call(f, "butNext_Click", null, EventArgs.Empty);
                    var tv = Ui.Get<TreeView>(f.ft, "profilTree");
                    tree = Dump(tv.Nodes);
                    // Checking cbRubr adds nodes for categories no matched cell has; they carry no
                    // Tag.
                    Ui.Get<CheckBox>(f.ft, "cbRubr").Checked = true;
                    all = Dump(tv.Nodes);
                    // "Квадрат Красный" selects the child Красный under Квадрат; "Круг" selects
                    // the top node itself.
                    foreach (string path in new[] { "Квадрат Красный", "Круг" })
                    {
                        var node = tv.Nodes.Cast<TreeNode>().First(n => n.Text == path.Split(' ')[0]);
                        tv.SelectedNode = path.Contains(' ') ? node.Nodes.Cast<TreeNode>().First(n => n.Text == path.Split(' ')[1]) : node;
                        // Records the cards view's caption, its cells and whether it is visible
                        // after each selection.
                        seen.Add(fm.fvpr.Text + " " + string.Join(",", Names(fm.fvpr.cells)) + " " + fm.fvpr.Visible);
                    }
                });
                // Worked: Круг holds a1A and b1B, split into Красный a1A and Синий b1B; Квадрат
                // holds b2B, all of it under Красный.
                Assert.Equal("Круг=a1A,b1B{Красный=a1A Синий=b1B} Квадрат=b2B{Красный=b2B}", tree);
                // "Все разделы" adds each unused category once under its parent.
                Assert.Equal("+Треугольник Круг=a1A,b1B{Красный=a1A +Зелёный Синий=b1B} Квадрат=b2B{Красный=b2B +Синий +Зелёный}", all);
                // The caption names the selected path: the level-one category after "+", the
                // level-two one after "-".
                Assert.Equal(new[] { "ФИЛЬТР + \"Квадрат\" - \"Красный\" b2B True", "ФИЛЬТР + \"Круг\" a1A,b1B True" }, seen);
            }
            finally { Done(fm); }
        }

        /// <summary>
        /// With no levels and no filters, the cards view shows every cell of sets A and B.
        /// </summary>
        [Fact]
        public void CardsViewWithNoLevelShowsAllCellsZoomsPansSavesAndOpensACell()
        {
            Seed();
            int prof = Store(new Profilies { profName = "Карточки" }, "A B");
            string jpg = Path.Combine(dir, "view.jpg");
            var fm = new frmMain();
            try
            {
                List<string> shown = null; string props = null, zoom = null, zoomed = null; int moved = 0, width = 0, rows = 0;
                Open(fm, prof, f =>
                {
                    var v = fm.fvpr;
                    shown = Names(v.cells);
                    // Counts the distinct yPlate values of the shown cells; 1 means every card
                    // sits on the same row.
                    using (var db = new dbCollector()) rows = v.cells.Cast<int>().Select(c => db.Cells.Find(c).yPlate).Distinct().Count();
                    // The right click on b1B opens its properties in fm.fco.
                    RightClick(v, "b1B");
                    props = Ui.Get<TextBox>(fm.fco, "tbName").Text + " " + Ui.Get<TextBox>(fm.fco, "tbSet").Text;
                    Ui.Call(v, "butPl_Click", null, EventArgs.Empty);
                    // Expected label after one press: widthInit + 200 over widthInit as a
                    // truncated percent, e.g. widthInit 800 gives 1000 · 100 / 800 = 125, so
                    // "125%".
                    zoom = (int)((v.widthInit + 200) * 100.0 / v.widthInit) + "%";
                    zoomed = Ui.Get<Label>(v, "lbZoom").Text;
                    Ui.Call(v, "butScroll_Click", null, EventArgs.Empty);
                    int x0 = v.x;
                    // A left-button drag from x = 300 to x = 260 at y = 200, sent as down, move
                    // and up.
                    foreach (string m in new[] { "Down 300", "Move 260", "Up 260" })
                        Ui.Call(v, "pbView_Mouse" + m.Split(' ')[0], v.pbView, new MouseEventArgs(MouseButtons.Left, 1, int.Parse(m.Split(' ')[1]), 200, 0));
                    // Expected -40, the drag distance 260 − 300.
                    moved = v.x - x0;
                    width = v.bmpView.Width;
                    // The answer Ui.ChooseFile(jpg) gives the save dialog the path view.jpg inside
                    // dir.
                    Ui.Get<SaveFileDialog>(v, "dlgSave").InitialDirectory = dir;
                    Ui.Call(v, "mnSave_Click", null, EventArgs.Empty);
                }, Ui.ChooseFile(jpg));
                Assert.Equal(new[] { "a1A", "a2A", "b1B", "b2B" }, shown);
                Assert.Equal(1, rows);    // four 130-pixel cards fit the view's width
                Assert.Equal("b1 Набор B", props);
                Assert.Equal(zoom, zoomed);
                Assert.Equal(-40, moved);
                // The written file must match bmpView's width and be a JPEG.
                using (var img = Image.FromFile(jpg)) Assert.Equal(new object[] { width, ImageFormat.Jpeg }, new object[] { img.Width, img.RawFormat });
            }
            finally { Done(fm); }
        }

        /// <summary>
        /// Name filters pick whole names, never prefixes, only within the profile's sets, and are
        /// combined with category filters.
        /// </summary>
        [Fact]
        public void NameFilterTakesExactNamesOfTheProfileSetsAndMeetsTheCategories()
        {
            Seed();
            int names = Store(new Profilies { profName = "Имена", NameFilter1 = "a1", NameFilter3 = "b2" }, "A B");
            int none = Store(new Profilies { profName = "Нет", NameFilter1 = "a" }, "A B");
            int both = Store(new Profilies { profName = "Имя и категория", NameFilter1 = "a1", NameFilter2 = "b1" }, "A B", "Цвет:Синий");
            int unmatched = Store(new Profilies { profName = "Чужое имя", NameFilter1 = "zz" }, "A B", "Цвет:Красный");
            var fm = new frmMain();
            try
            {
                // NameFilter1 a1 and NameFilter3 b2 give a1A and b2B; a1C is left out because set
                // C is not in the profile.
                Assert.Equal(new[] { "a1A", "b2B" }, Cards(fm, names));
                // Without a tree node selected, the caption has nothing after "ФИЛЬТР ".
                Assert.Equal("ФИЛЬТР ", fm.fvpr.Text);
                // "a" is not a full cell name, so nothing matches.
                Assert.Empty(Cards(fm, none));
                // Names a1 and b1 meet Синий only in b1B; a1A is Красный.
                Assert.Equal(new[] { "b1B" }, Cards(fm, both));
                // A name that matches no cell is not dropped for the category's hits.
                Assert.Empty(Cards(fm, unmatched));
            }
            finally { Done(fm); }
        }

        /// <summary>
        /// Category filter slots combine left to right with the AND/OR flags; unset flags give OR.
        /// </summary>
        [Fact]
        public void CategoryFiltersJoinLeftToRightByAndOr()
        {
            Seed();
            int and = Store(new Profilies { profName = "И", RubrAnd1 = true }, "A B", "Форма:Круг", "Цвет:Красный", "Цвет:Зелёный");
            int or = Store(new Profilies { profName = "ИЛИ" }, "A B", "Форма:Круг", "Цвет:Красный");
            int chain = Store(new Profilies { profName = "И, ИЛИ", RubrAnd1 = true }, "A B", "Форма:Круг", "Цвет:Красный", "Размер:Большой");
            int empty = Store(new Profilies { profName = "Пусто", Vol1 = id["Форма"], RubrAnd1 = true }, "A B", "Форма:Треугольник", "Цвет:Красный");
            int second = Store(new Profilies { profName = "Второй", RubrAnd1 = true }, "A B", "Форма:", "Цвет:Красный");
            var fm = new frmMain();
            try
            {
                // Two categories share the Цвет slot; a1A is the only Круг cell that is Красный or
                // Зелёный.
                Assert.Equal(new[] { "a1A" }, Cards(fm, and));
                // Круг OR Красный takes every cell except a2A, which is Квадрат and Синий.
                Assert.Equal(new[] { "a1A", "b1B", "b2B" }, Cards(fm, or));
                // (Круг AND Красный) OR Большой gives a1A, and a2A through Большой.
                Assert.Equal(new[] { "a1A", "a2A" }, Cards(fm, chain));
                // AND after a filter with no category chosen takes the next filter's hits.
                Assert.Equal(new[] { "a1A", "b2B" }, Cards(fm, second));
                // Categories that meet in no cell show no cells, not the tree of all of them.
                Assert.Empty(Cards(fm, empty));
                // After the empty result the caption still reads "ФИЛЬТР ".
                Assert.Equal("ФИЛЬТР ", fm.fvpr.Text);
            }
            finally { Done(fm); }
        }

        [Fact]
        public void ReopenedProfileKeepsItsThirdAndLaterFilterRubricsAtTheNextSave()
        {
            Seed();
            // Two further rubrics, each with one category, so five filter slots can each hold a
            // different rubric.
            using (var db = new dbCollector())
                foreach (string r in new[] { "Материал:Дерево", "Тон:Светлый" })
                {
                    var rubr = new Rubrics { rubrName = r.Split(':')[0] };
                    db.Rubrics.Add(rubr); db.SaveChanges(); id[rubr.rubrName] = rubr.ID;
                    var cat = new Categories { catName = r.Split(':')[1], rubrId = rubr.ID };
                    db.Categories.Add(cat); db.SaveChanges(); id[cat.catName] = cat.ID;
                }
            string[] filters = { "Форма:Круг", "Цвет:Красный", "Размер:Малый", "Материал:Дерево", "Тон:Светлый" };
            int prof = Store(new Profilies { profName = "Пять" }, "A B", filters);
            var fm = new frmMain();
            try
            {
                var shown = new List<string>();
                Open(fm, prof, f =>
                {
                    // Reads the five slot texts as the window shows them before saving.
                    for (int n = 1; n <= 5; n++) shown.Add(Ui.Get<ComboBox>(f, "cbRubr" + n).Text);
                    Ui.Call(f, "butSave_Click", null, EventArgs.Empty);
                }, Ui.Press(DialogResult.OK));
                Assert.Equal(filters.Select(r => r.Split(':')[0]), shown);
                using (var db = new dbCollector())
                {
                    var p = db.Profilies.Find(prof);
                    // All five RubrFilter slots must still hold the stored rubrics, in order,
                    // after the save.
                    Assert.Equal(filters.Select(r => id[r.Split(':')[0]]), new[] { p.RubrFilter1, p.RubrFilter2, p.RubrFilter3, p.RubrFilter4, p.RubrFilter5 });
                    Assert.Equal(filters.Select(r => id[r.Split(':')[0]] + ":" + id[r.Split(':')[1]]), db.Filters.Select(x => x.rubrId + ":" + x.catId));
                }
            }
            finally { Done(fm); }
        }

        [Fact]
        public void CancelInTheNameDialogDropsOnlyAnUnnamedProfile()
        {
            Seed();
            int prof = Store(new Profilies { profName = "Имя" }, "A");
            // An unnamed profile with set B already stored before the window opens.
            int left = Store(new Profilies { profName = "" }, "B");    // left unnamed by an earlier run
            var fm = new frmMain();
            try
            {
                // Cancelling the name dialog while saving the named profile keeps its row and its
                // name.
                Open(fm, prof, f => Ui.Call(f, "butSave_Click", null, EventArgs.Empty), Ui.Press(DialogResult.Cancel));
                using (var db = new dbCollector()) Assert.Equal("Имя", db.Profilies.Find(prof).profName);
                var fpc = Profiles(fm, 0);
                // "Создать" opens the new row, not the earlier unnamed one, and only it is dropped.
                int assigned = -1;
                Answer(() => Ui.Call(fpc, "butCreate_Click", null, EventArgs.Empty), Drive(f =>
                {
                    // 0 assigned sets shows the window holds the new row, not the unnamed one,
                    // which has set B.
                    assigned = Ui.Get<ListView>(f, "listProfilSets").Items.Count;
                    Ui.Call(f, "butSave_Click", null, EventArgs.Empty); f.Close();
                }), Ui.Press(DialogResult.Cancel), Ui.Press(DialogResult.No));
                Assert.Equal(0, assigned);
                // Only the new row is gone; the older unnamed profile remains.
                using (var db = new dbCollector()) Assert.Equal(new[] { prof, left }, db.Profilies.Select(p => p.ID));
            }
            finally { Done(fm); }
        }

        [Fact]
        public void CellPropertiesOpenedFromAProfileKeepTheCellsOwnSet()
        {
            Seed();
            using (var db = new dbCollector())
            {
                var r = new Rubrics { rubrName = "Материал" };
                db.Rubrics.Add(r); db.SaveChanges();
                // Adds the rubric Материал to set B only.
                db.AdditionRubric.Add(new AdditionRubric { setId = id["B"], rubrId = r.ID, number = 1 }); db.SaveChanges();
            }
            int prof = Store(new Profilies { profName = "Набор B" }, "B");
            var fm = new frmMain();
            try
            {
                // The set open for collecting (A) differs from the cell's own set (B).
                fm.curSetID = id["A"];    // set A is the one open for collecting
                List<int> free = null;
                Open(fm, prof, f =>
                {
                    RightClick(fm.fvpr, "b1B");
                    // fm.freeRubr is read while the properties window is open; the assert expects
                    // it empty.
                    free = fm.freeRubr.Cast<int>().ToList();
                    Ui.Get<TextBox>(fm.fco, "tbName").Text = "b1x";
                    // Closing with a renamed cell raises a question, answered Yes so the change is
                    // stored.
                    fm.fco.Close();
                }, Ui.Press(DialogResult.Yes));
                Assert.Empty(free);
                using (var db = new dbCollector())
                {
                    Assert.Equal("b1x", db.Cells.Find(id["b1B"]).cellName);
                    // All three category links of b1B must still carry set B rather than the open
                    // set A.
                    Assert.Equal(new[] { id["B"], id["B"], id["B"] }, db.Cat4Cell.Where(c => c.cellId == id["b1B"]).Select(c => c.setId));
                }
            }
            finally { Done(fm); }
        }

        [Fact]
        public void EmptyingALevelOrFilterBoxKeepsEveryChoiceOnOffer()
        {
            Seed();
            using (var db = new dbCollector())
            {
                var r = new Rubrics { rubrName = "Материал" };
                db.Rubrics.Add(r); db.SaveChanges(); id[r.rubrName] = r.ID;
                var c = new Categories { catName = "Дерево", rubrId = r.ID };
                db.Categories.Add(c); db.SaveChanges();
                // Дерево goes on a1A, so Материал is a rubric in use in set A and is offered in
                // the boxes.
                db.Cat4Cell.Add(new Cat4Cell { setId = id["A"], cellId = id["a1A"], catId = c.ID, rubrId = r.ID }); db.SaveChanges();
            }
            int prof = Store(new Profilies { profName = "Поля" }, "A B");
            string[] rubrics = { "Форма", "Цвет", "Размер", "Материал" };
            var fm = new frmMain();
            try
            {
                var levels = new List<string>(); var filters = new List<string>();
                Open(fm, prof, f =>
                {
                    // "Уровни": each box emptied before a level is chosen in it.
                    Ui.Get<TabControl>(f, "tabControl1").SelectedTab = Ui.Get<TabPage>(f, "tabVolume");
                    for (int n = 1; n <= 5; n++)
                    {
                        var cb = Ui.Get<ComboBox>(f, "cb" + n);
                        // Emptying a box before reading it shows what it offers: box 1 lists all
                        // four rubrics, and each later box loses the ones already chosen; box 5
                        // lists none.
                        cb.Text = "";
                        levels.Add(Items(cb));
                        if (n <= 4) cb.SelectedItem = rubrics[n - 1];
                    }
                    // "Фильтр": a box emptied after a choice, or after a letter typed and taken back.
                    Func<int, ComboBox> rubr = n => Ui.Get<ComboBox>(f, "cbRubr" + n);
                    // upTo(k) gives the sorted items of filter boxes 1 to k, space-separated.
                    Func<int, string> upTo = k => string.Join(" ", Enumerable.Range(1, k).Select(n => Items(rubr(n))));
                    rubr(1).SelectedItem = "Цвет";
                    rubr(2).SelectedItem = "Размер";
                    rubr(2).Text = "";
                    filters.Add(upTo(2));
                    rubr(2).SelectedItem = "Размер";
                    rubr(3).SelectedItem = "Форма";
                    rubr(3).Text = "";
                    filters.Add(upTo(3));
                    rubr(3).SelectedItem = "Форма";
                    // A letter typed and taken back empties slot 4 without a selection.
                    rubr(4).Text = "x"; rubr(4).Text = "";
                    filters.Add(upTo(4));
                    rubr(4).SelectedItem = "Материал";
                    rubr(5).Text = "x"; rubr(5).Text = "";
                    filters.Add(upTo(5));
                    Ui.Call(f, "butSave_Click", null, EventArgs.Empty);
                }, Ui.Press(DialogResult.OK));
                // Worked: four, three, two and one rubrics remain as boxes 1 to 4 are filled, and
                // none for box 5.
                Assert.Equal(new[] { "Материал,Размер,Форма,Цвет", "Материал,Размер,Цвет", "Материал,Размер", "Материал", "" }, levels);
                // Each filter box lists the free rubrics and the one its own slot holds.
                Assert.Equal(new[] { "Материал,Размер,Форма,Цвет Материал,Размер,Форма", "Материал,Форма,Цвет Материал,Размер,Форма Материал,Форма",
                    "Материал,Цвет Материал,Размер Материал,Форма Материал", "Цвет Размер Форма Материал " }, filters);
                using (var db = new dbCollector())
                {
                    var p = db.Profilies.Find(prof);
                    // Vol5 stays 0 because box 5 had nothing to offer.
                    Assert.Equal(rubrics.Select(r => id[r]).Concat(new[] { 0 }), new[] { p.Vol1, p.Vol2, p.Vol3, p.Vol4, p.Vol5 });
                    Assert.Equal(new[] { "Цвет", "Размер", "Форма", "Материал" }.Select(r => id[r]), new[] { p.RubrFilter1, p.RubrFilter2, p.RubrFilter3, p.RubrFilter4 });
                }
            }
            finally { Done(fm); }
        }

        /// <summary>A combo box's items in name order, comma-separated.</summary>
        static string Items(ComboBox cb)
        {
            // Sorted so the asserts do not depend on the order the window adds items in.
            return string.Join(",", cb.Items.Cast<string>().OrderBy(s => s));
        }

        /// <summary>Right click on the cell's card, as CellLoad placed it.</summary>
        void RightClick(frmViewProf v, string cell)
        {
            Cells c;
            // The card's position (xPlate, yPlate) comes from the stored cell row.
            using (var db = new dbCollector()) c = db.Cells.Find(id[cell]);
            // Zoom and scale factors are read from the view's own fields.
            double k = Ui.Get<double>(v, "kZoom"), kW = Ui.Get<double>(v, "kW"), kH = Ui.Get<double>(v, "kH");
            // Plate point scaled by kZoom and shifted by the view offset, plus 5 to land inside
            // the card, then divided by kW and kH to get pbView coordinates; e.g. xPlate 10, k 1,
            // x 0, kW 1 gives 15.
            Ui.Call(v, "pbView_MouseDown", v.pbView, new MouseEventArgs(MouseButtons.Right, 1,
                (int)((c.xPlate * k + v.x + 5) / kW), (int)((c.yPlate * k + v.y + 5) / kH), 0));
        }

        /// <summary>The tree as text: name=cells{children}, "+" before a suggested category.</summary>
        string Dump(TreeNodeCollection nodes)
        {
            // A Tag-less node is a suggested category, written with "+"; any other node's Tag
            // holds the cell IDs shown after "=".
            return string.Join(" ", nodes.Cast<TreeNode>().Select(n => (n.Tag == null ? "+" + n.Text : n.Text + "=" + string.Join(",", Names((IEnumerable)n.Tag)))
                + (n.Nodes.Count > 0 ? "{" + Dump(n.Nodes) + "}" : "")));
        }

        /// <summary>Answers a reused dialog, which Ui.Answer takes as already answered, when it shows again.</summary>
        static void Later(Form f, DialogResult result)
        {
            // A Windows Forms timer, so Tick runs on the window thread; it polls every 50 ms until
            // the form shows.
            var t = new Timer { Interval = 50 };
            // At the first tick with the form shown the timer stops itself, then DialogResult
            // closes the dialog with the given result.
            t.Tick += delegate { if (f.Visible) { t.Stop(); t.Dispose(); f.DialogResult = result; } };
            t.Start();
        }

        /// <summary>Picks a filter rubric in slot n, ticks the category and presses "Выбрать".</summary>
        static void Choose(Form f, int n, string rubric, string category)
        {
            Ui.Get<ComboBox>(f, "cbRubr" + n).SelectedItem = rubric;
            // Choosing the rubric must fill lvCat with its categories; First throws if the
            // category is not listed.
            Ui.Get<ListView>(f, "lvCat").Items.Cast<ListViewItem>().First(i => i.Text == category).Checked = true;
            Ui.Call(f, "butAssign_Click", null, EventArgs.Empty);
        }
    }
}
