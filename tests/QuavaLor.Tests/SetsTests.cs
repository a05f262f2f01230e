/*
 * Drives set creation, opening and deletion through frmSets, and a set's properties through
 * frmSetOptions, frmRubricsAdd and frmCateg, all reached from frmMain handlers called by name.
 * Rubrics, categories and sets are seeded straight into the database with Rubric, NewSet and Cat.
 * Belongings gives a set one row in each set-owned table, so that RowsOf can show what a delete
 * removes. Dialog answers are listed in the order the dialogs appear: Later for frmSets and
 * frmSetOptions, a plain Action<Form> for each frmCateg, then Ui.Press for message boxes. Done
 * disposes the dialogs frmMain keeps in its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuavaLor.Tests
{
    /// <summary>"Сбор данных → Набор" (frmSets) and "Свойства набора" (frmSetOptions, frmRubricsAdd, frmCateg).</summary>
    public class SetsTests
    {
        /// <summary>
        /// Creates set A with a main rubric and an additional slot, opens it, then deletes it,
        /// checking the window title and every set-owned table along the way. Set B gets the same
        /// kinds of rows, so the test can show that the delete leaves another set untouched.
        /// </summary>
        [Fact]
        public void SetsDialogCreatesOpensAndDeletesASet()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Синий"), size = Rubric("Размер", "Малый", "Большой");
            using (var fm = new frmMain())
            {
                // The fill picks Размер for slot 1; the frmCateg that opens is answered by the
                // third lambda, which ticks both of its categories.
                NewSetDialog(fm, o =>
                    {
                        Additional(o, 1, "Размер");
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                    },
                    f => { Tick(f, "Малый"); Tick(f, "Большой"); Ui.Call(f, "butSave_Click", null, EventArgs.Empty); });
                int a, b;
                using (var db = new dbCollector())
                {
                    a = db.Sets.Single(p => p.setName == "A").ID;
                    // First the main rubric Цвет with its ticked Синий, then slot 1 holding Размер
                    // with both of its categories ticked.
                    Assert.Equal(new[] { color }, db.Rubr4Set.Where(p => p.setId == a).Select(p => p.rubrId));
                    Assert.Equal(new[] { Cat("Синий") }, db.Cat4Set.Where(p => p.setId == a && p.rubrId == color).Select(p => p.catId));
                    Assert.Equal(new[] { size }, db.AdditionRubric.Where(p => p.setId == a && p.number == 1).Select(p => p.rubrId));
                    Assert.Equal(new[] { Cat("Малый"), Cat("Большой") }, db.addCat4Set.Where(p => p.setId == a && p.rubrId == size).Select(p => p.catId));
                }
                // A new set has no cells yet, hence the count 0.
                Assert.Equal("Набор : \"A\" - (Ячеек : 0)", fm.Text);
                Assert.True(fm.mnFile.Enabled);
                // Two cells for A and one for B make the two snapshots differ; B's, for example,
                // is nine 1s, one row in each table.
                Belongings(a, 2);
                b = NewSet("B");
                Belongings(b, 1);
                int[] rowsA = RowsOf(a), rowsB = RowsOf(b);
                // No table may be empty for A, so the all-zero check after the delete proves that
                // each table was cleared.
                Assert.DoesNotContain(0, rowsA);

                // Открыть: the set becomes the current one; it has cells, so the view is offered.
                var seen = Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty),
                    Later<frmSets>(s => { Select(s, "A"); Ui.Call(s, "butOpen_Click", null, EventArgs.Empty); s.DialogResult = DialogResult.OK; }),
                    Ui.Press(DialogResult.No));
                // seen[1] is the question asked after butOpen_Click, answered No so the view stays
                // closed; the title now counts the two cells that Belongings added.
                Assert.Equal("Окрыть окно просмотра?", seen[1]);
                Assert.Equal("Набор - \"A\" - (Ячеек : 2)", fm.Text);
                // Opening makes A the current set in frmMain.
                Assert.Equal(a, fm.curSetID);
                Assert.True(fm.mnFile.Enabled && fm.mnPreset.Enabled);

                // Удалить: "No" keeps everything, "Yes" removes the set and all its rows, and no other set's.
                int[] afterNo = null;
                string[] left = null;
                string titleAfterNo = null;
                int idAfterNo = 0;
                // The first delete question is answered No and the second Yes; afterNo, idAfterNo
                // and titleAfterNo are captured between the two deletes.
                seen = Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty),
                    Later<frmSets>(s =>
                    {
                        Select(s, "A");
                        Ui.Call(s, "butDelete_Click", null, EventArgs.Empty);
                        afterNo = RowsOf(a);
                        idAfterNo = fm.curSetID; titleAfterNo = fm.Text;
                        // A is selected again, after B, before the second delete.
                        Select(s, "B"); Select(s, "A");
                        Ui.Call(s, "butDelete_Click", null, EventArgs.Empty);
                        left = Ui.Get<ListView>(s, "listSets").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                        s.Close();
                    }),
                    Ui.Press(DialogResult.No), Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.No));
                // seen[1] is the confirmation naming the selected set.
                Assert.Equal("Удалить набор \"A\" ?", seen[1]);
                Assert.Equal(rowsA, afterNo);
                // "No" leaves the set chosen, so a double click still opens it.
                Assert.Equal(a, idAfterNo);
                Assert.Equal("Набор - \"A\" - (Ячеек : 2)", titleAfterNo);
                Assert.Equal(new[] { "B" }, left);
                // new int[9] is nine zeros: no table keeps a row for A.
                Assert.Equal(new int[9], RowsOf(a));
                // B's snapshot is unchanged.
                Assert.Equal(rowsB, RowsOf(b));
                // With the current set deleted, the title falls back to PROGRAM_NAME.
                Assert.Equal(fm.PROGRAM_NAME, fm.Text);
                Done(fm);
            }
        }

        /// <summary>
        /// Seeds set A with main rubrics Цвет (Синий) and Форма (Круг), Размер in slot 1 with
        /// Малый, and two cells. It then edits A in frmSetOptions: adds Вес with Тяжёлый, drops
        /// Форма, adds Большой to slot 1, puts Форма into slot 2 with Круг and renames A to A2. The
        /// saved rows and a second opening must reflect every change.
        /// </summary>
        [Fact]
        public void SetPropertiesShowSaveAndReshowRubricsAndCategories()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Синий"), shape = Rubric("Форма", "Круг", "Квадрат");
            int size = Rubric("Размер", "Малый", "Большой"), weight = Rubric("Вес", "Лёгкий", "Тяжёлый");
            int a = NewSet("A");
            using (var db = new dbCollector())
            {
                foreach (var rc in new[] { Tuple.Create(color, "Синий"), Tuple.Create(shape, "Круг") })
                {
                    db.Rubr4Set.Add(new Rubr4Set { setId = a, rubrId = rc.Item1 });
                    db.Cat4Set.Add(new Cat4Set { setId = a, rubrId = rc.Item1, catId = Cat(rc.Item2) });
                }
                db.AdditionRubric.Add(new AdditionRubric { setId = a, rubrId = size, number = 1 });
                db.addCat4Set.Add(new addCat4Set { setId = a, rubrId = size, catId = Cat("Малый") });
                var c1 = new Cells { setId = a, cellName = "c1" };
                db.Cells.Add(c1);
                db.Cells.Add(new Cells { setId = a, cellName = "c2" });
                // Saving here assigns c1.ID, which the Cat4Cell row below needs.
                db.SaveChanges();
                // c1 already has its row for Цвет; c2 has none yet.
                db.Cat4Cell.Add(new Cat4Cell { setId = a, cellId = c1.ID, rubrId = color, catId = Cat("Синий") });
                db.SaveChanges();
            }
            using (var fm = new frmMain())
            {
                // The set is opened with a double click in "Набор".
                Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty),
                    Later<frmSets>(s => { Select(s, "A"); Ui.Call(s, "listSets_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)); }),
                    Ui.Press(DialogResult.No));
                // The double click opens A, the No answers the view question, and the properties
                // menu becomes enabled.
                Assert.True(fm.mnPreset.Enabled);

                string name = null, slot1 = null;
                string[] mains = null, colorCats = null, offered = null, offeredAgain = null, slot1Cats = null;
                Ui.Answer(() => Ui.Call(fm, "mnPreset_Click", null, EventArgs.Empty),
                    Later<frmSetOptions>(o =>
                    {
                        name = Ui.Get<TextBox>(o, "tbName").Text;
                        mains = Texts(o.listRubr);
                        colorCats = ShownCategories(o, "Цвет");
                        Ui.Call(o, "butRubrAdd_Click", null, EventArgs.Empty);
                        // butRubrAdd_Click leaves its frmRubricsAdd on fm.fra. Of the four rubrics
                        // only Вес is offered, since Цвет and Форма are main and Размер fills slot
                        // 1.
                        offered = Texts(Ui.Get<ListView>(fm.fra, "listRubr"));
                        fm.fra.Close();
                        AddMain(fm, o, "Вес", "Тяжёлый");
                        Select(o.listRubr, "Форма");
                        Ui.Call(o, "butRubrDel_Click", null, EventArgs.Empty);
                        // Once Форма is removed it is offered again, while Вес, now a main rubric,
                        // is not.
                        Ui.Call(o, "butRubrAdd_Click", null, EventArgs.Empty);
                        offeredAgain = Texts(Ui.Get<ListView>(fm.fra, "listRubr"));
                        fm.fra.Close();
                        // The slot combo boxes are read on the second tab.
                        Ui.Get<TabControl>(o, "tabControl1").SelectedIndex = 1;
                        slot1 = Ui.Get<ComboBox>(o, "cbRubr1").Text;
                        // Opens frmCateg for slot 1; the first plain answer reads its ticked Малый
                        // and adds Большой.
                        Ui.Call(o, "butCat1_Click", null, EventArgs.Empty);
                        // Slot 2 takes the freed Форма; the second plain answer ticks Круг.
                        Additional(o, 2, "Форма");
                        Ui.Get<TextBox>(o, "tbName").Text = "A2";
                        // Exit saves the edits, the new name included.
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                    }),
                    f => { slot1Cats = Texts(Ui.Get<ListView>(f, "listCateg"), true); Tick(f, "Большой"); Ui.Call(f, "butSave_Click", null, EventArgs.Empty); },
                    f => { Tick(f, "Круг"); Ui.Call(f, "butSave_Click", null, EventArgs.Empty); });
                Assert.Equal("A", name);
                Assert.Equal(new[] { "Цвет", "Форма" }, mains);
                Assert.Equal(new[] { "Синий" }, colorCats);
                Assert.Equal(new[] { "Вес" }, offered);
                Assert.Equal(new[] { "Форма" }, offeredAgain);
                Assert.Equal("Размер", slot1);
                Assert.Equal(new[] { "Малый" }, slot1Cats);
                using (var db = new dbCollector())
                {
                    Assert.Equal("A2", db.Sets.Find(a).setName);
                    // Keys are rubric:category strings, sorted so the query order does not matter;
                    // Форма's row is gone and Вес's has been added.
                    Assert.Equal(new[] { color + ":" + Cat("Синий"), weight + ":" + Cat("Тяжёлый") },
                        db.Cat4Set.Where(p => p.setId == a).Select(p => p.rubrId + ":" + p.catId).OrderBy(x => x));
                    Assert.Equal(new[] { color, weight }, db.Rubr4Set.Where(p => p.setId == a).Select(p => p.rubrId).OrderBy(x => x));
                    // The slot number comes first: 1 is Размер and 2 is Форма.
                    Assert.Equal(new[] { "1:" + size, "2:" + shape }, db.AdditionRubric.Where(p => p.setId == a).Select(p => p.number + ":" + p.rubrId).OrderBy(x => x));
                    Assert.Equal(new[] { Cat("Малый"), Cat("Большой") }, db.addCat4Set.Where(p => p.setId == a && p.rubrId == size).Select(p => p.catId).OrderBy(x => x));
                    Assert.Equal(new[] { Cat("Круг") }, db.addCat4Set.Where(p => p.setId == a && p.rubrId == shape).Select(p => p.catId));
                    // Each cell has one row for each main rubric, with its category.
                    foreach (var c in db.Cells.Where(p => p.setId == a).ToList())
                        Assert.Equal(new[] { color + ":" + Cat("Синий"), weight + ":" + Cat("Тяжёлый") },
                            db.Cat4Cell.Where(p => p.cellId == c.ID).Select(p => p.rubrId + ":" + p.catId).OrderBy(x => x));
                }

                // Reopening shows what was saved.
                string slot2 = null;
                Ui.Answer(() => Ui.Call(fm, "mnPreset_Click", null, EventArgs.Empty),
                    Later<frmSetOptions>(o =>
                    {
                        mains = Texts(o.listRubr);
                        // colorCats is reused here for the ticked categories of Вес.
                        colorCats = ShownCategories(o, "Вес");
                        Ui.Get<TabControl>(o, "tabControl1").SelectedIndex = 1;
                        slot1 = Ui.Get<ComboBox>(o, "cbRubr1").Text;
                        slot2 = Ui.Get<ComboBox>(o, "cbRubr2").Text;
                        o.Close();
                    }));
                Assert.Equal(new[] { "Цвет", "Вес" }, mains);
                Assert.Equal(new[] { "Тяжёлый" }, colorCats);
                Assert.Equal(new[] { "Размер", "Форма" }, new[] { slot1, slot2 });
                Done(fm);
            }
        }

        /// <summary>
        /// Tries to save a new set twice with incomplete input and once with complete input. A main
        /// rubric without a ticked category is refused first; after Красный is ticked, an empty
        /// name is refused; only the third exit stores set A with Цвет and Красный.
        /// </summary>
        [Fact]
        public void SaveRefusesARubricWithoutCategoryAndANewSetWithoutName()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Синий");
            int setsAfterRefusals = -1;
            using (var fm = new frmMain())
            {
                var seen = Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty),
                    Later<frmSets>(s => { Ui.Call(s, "butNew_Click", null, EventArgs.Empty); s.DialogResult = DialogResult.OK; }),
                    Later<frmSetOptions>(o =>
                    {
                        var name = Ui.Get<TextBox>(o, "tbName");
                        name.Text = "A";
                        // null leaves Цвет without a ticked category for the first refusal.
                        AddMain(fm, o, "Цвет", null);
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                        Tick(o, "Красный");
                        name.Text = "";
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                        // Counted while the dialog is still open: the two refused exits must have
                        // stored no set, no rubric link and no category link.
                        using (var db = new dbCollector()) setsAfterRefusals = db.Sets.Count() + db.Rubr4Set.Count() + db.Cat4Set.Count();
                        name.Text = "A";
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                    }),
                    Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                // Skip(2) passes over the entries for the two forms, leaving the two refusal
                // messages in order.
                Assert.Equal(new[] { "У вас есть рубрики с неназначенными категориями !", "Не введено имя набора !" }, seen.Skip(2));
                Assert.Equal(0, setsAfterRefusals);
                // Each Cat4Set row is joined to its set name; ToList ends the query, so Sets.Find
                // runs for each row afterwards.
                using (var db = new dbCollector())
                    Assert.Equal(new[] { "A:" + color + ":" + Cat("Красный") }, db.Cat4Set.ToList().Select(c => db.Sets.Find(c.setId).setName + ":" + c.rubrId + ":" + c.catId));
                Done(fm);
            }
        }

        /// <summary>
        /// Two sets link Цвет to different categories. Opening B's properties must show B's own
        /// Синий, and exiting must leave each set's Cat4Set row as it was.
        /// </summary>
        [Fact]
        public void SecondSetOfARubricShowsAndKeepsItsOwnCategory()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Синий");
            int a = NewSet("A"), b = NewSet("B");
            using (var db = new dbCollector())
            {
                foreach (var sc in new[] { Tuple.Create(a, "Красный"), Tuple.Create(b, "Синий") })
                {
                    db.Rubr4Set.Add(new Rubr4Set { setId = sc.Item1, rubrId = color });
                    db.Cat4Set.Add(new Cat4Set { setId = sc.Item1, rubrId = color, catId = Cat(sc.Item2) });
                }
                db.SaveChanges();
            }
            using (var fm = new frmMain())
            {
                // B is made current by setting the fields directly rather than through frmSets.
                fm.curSetID = b; fm.curSetName = "B";
                string[] shown = null;
                Ui.Answer(() => Ui.Call(fm, "mnPreset_Click", null, EventArgs.Empty),
                    Later<frmSetOptions>(o => { shown = ShownCategories(o, "Цвет"); Ui.Call(o, "butExit_Click", null, EventArgs.Empty); }));
                Assert.Equal(new[] { "Синий" }, shown);
                using (var db = new dbCollector())
                {
                    Assert.Equal(Cat("Синий"), db.Cat4Set.Single(p => p.setId == b).catId);
                    Assert.Equal(Cat("Красный"), db.Cat4Set.Single(p => p.setId == a).catId);
                }
                Done(fm);
            }
        }

        /// <summary>
        /// Ticking a new category for a main rubric moves the cells that were on the old one and
        /// leaves cells with another category alone. Trace: c0 and c1 start on Красный and c2 on
        /// Зелёный; ticking Синий gives Синий, Синий, Зелёный; ticking Зелёный then moves both
        /// Синий cells, so all three end on Зелёный and the set's Cat4Set row names Зелёный.
        /// </summary>
        [Fact]
        public void TickingAnotherCategoryMovesTheCellsOnTheOldOne()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Зелёный", "Синий");
            int a = NewSet("A");
            var cells = new List<Cells>();
            using (var db = new dbCollector())
            {
                db.Rubr4Set.Add(new Rubr4Set { setId = a, rubrId = color });
                db.Cat4Set.Add(new Cat4Set { setId = a, rubrId = color, catId = Cat("Красный") });
                for (int i = 0; i < 3; i++) { var c = new Cells { setId = a, cellName = "c" + i }; db.Cells.Add(c); cells.Add(c); }
                db.SaveChanges();
                // c0 and c1 follow the set's category; c2 was given its own.
                foreach (var c in cells)
                    db.Cat4Cell.Add(new Cat4Cell { setId = a, cellId = c.ID, rubrId = color, catId = Cat(c.cellName == "c2" ? "Зелёный" : "Красный") });
                db.SaveChanges();
            }
            using (var fm = new frmMain())
            {
                fm.curSetID = a; fm.curSetName = "A";
                string[] afterBlue = null, ticked = null;
                Ui.Answer(() => Ui.Call(fm, "mnPreset_Click", null, EventArgs.Empty),
                    Later<frmSetOptions>(o =>
                    {
                        Select(o.listRubr, "Цвет");
                        Tick(o, "Синий");
                        // Read before butExit_Click, so the move must already be stored at the
                        // moment the category is ticked.
                        afterBlue = CellCategories(a);
                        Tick(o, "Зелёный");
                        // Only one category stays ticked for the rubric.
                        ticked = Texts(Ui.Get<ListView>(o, "listCateg"), true);
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                    }));
                Assert.Equal(new[] { "Синий", "Синий", "Зелёный" }, afterBlue);
                Assert.Equal(new[] { "Зелёный" }, ticked);
                Assert.Equal(new[] { "Зелёный", "Зелёный", "Зелёный" }, CellCategories(a));
                using (var db = new dbCollector())
                    Assert.Equal(Cat("Зелёный"), db.Cat4Set.Single(p => p.setId == a).catId);
                Done(fm);
            }
        }

        /// <summary>
        /// Creates a second set named A through the dialog while a seeded set A exists, and checks
        /// that the new one gets its own ID and rows. Choosing Размер and then Вес for slot 1 must
        /// free Размер: after the tab is left and re-entered, slot 2 offers only Размер, since Цвет
        /// is main and Вес holds slot 1.
        /// </summary>
        [Fact]
        public void NewSetNamedLikeAnotherGetsItsOwnRubricsAndASwappedSlotRubricIsFreeAgain()
        {
            Ui.FreshDb();
            int color = Rubric("Цвет", "Красный", "Синий");
            Rubric("Размер", "Малый"); int weight = Rubric("Вес", "Лёгкий");
            int old = NewSet("A");
            string[] offered = null;
            using (var fm = new frmMain())
            {
                NewSetDialog(fm, o =>
                    {
                        var tabs = Ui.Get<TabControl>(o, "tabControl1");
                        tabs.SelectedIndex = 1;
                        Ui.Get<ComboBox>(o, "cbRubr1").SelectedItem = "Размер";
                        Ui.Get<ComboBox>(o, "cbRubr1").SelectedItem = "Вес";
                        tabs.SelectedIndex = 0; tabs.SelectedIndex = 1;
                        offered = Ui.Get<ComboBox>(o, "cbRubr2").Items.Cast<string>().ToArray();
                        Ui.Call(o, "butExit_Click", null, EventArgs.Empty);
                    });
                Assert.Equal(new[] { "Размер" }, offered);
                // The new set is current once the dialog closes.
                int made = fm.curSetID;
                Assert.NotEqual(old, made);
                using (var db = new dbCollector())
                {
                    // The seeded A has no Rubr4Set row, and none may be added to it.
                    Assert.DoesNotContain(db.Rubr4Set, p => p.setId == old);
                    Assert.Equal(new[] { color }, db.Rubr4Set.Where(p => p.setId == made).Select(p => p.rubrId));
                    Assert.Equal(new[] { weight }, db.AdditionRubric.Where(p => p.setId == made).Select(p => p.rubrId));
                }
                Done(fm);
            }
        }

        // ---- helpers ----

        /// <summary>An answer that drives the dialog once its own message loop runs.</summary>
        static Action<Form> Later<T>(Action<T> act) where T : Form
        {
            // The cast to T fails when the dialog shown is of a different type than the answer
            // expects.
            return f => f.BeginInvoke(new Action(() => act((T)f)));
        }

        /// <summary>
        /// Набор → Создать: names the new set "A", gives it the main rubric Цвет with Синий, then
        /// runs fill in the options dialog; more answers the dialogs that fill opens.
        /// </summary>
        static void NewSetDialog(frmMain fm, Action<frmSetOptions> fill, params Action<Form>[] more)
        {
            // Answers in dialog order: frmSets (butNew_Click, then DialogResult OK), then
            // frmSetOptions, then the caller's extra answers.
            Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty), new[]
            {
                Later<frmSets>(s => { Ui.Call(s, "butNew_Click", null, EventArgs.Empty); s.DialogResult = DialogResult.OK; }),
                Later<frmSetOptions>(o =>
                {
                    Ui.Get<TextBox>(o, "tbName").Text = "A";
                    AddMain(fm, o, "Цвет", "Синий");
                    fill(o);
                })
            }.Concat(more).ToArray());
        }

        /// <summary>
        /// Saves the rubric first so that its ID exists for the categories, then returns that ID.
        /// </summary>
        static int Rubric(string name, params string[] cats)
        {
            using (var db = new dbCollector())
            {
                var r = new Rubrics { rubrName = name };
                db.Rubrics.Add(r);
                db.SaveChanges();
                foreach (string c in cats) db.Categories.Add(new Categories { catName = c, rubrId = r.ID });
                db.SaveChanges();
                return r.ID;
            }
        }

        /// <summary>
        /// Looks a category up by name alone; Single throws if two categories share the name, so
        /// this works only while names are distinct across rubrics.
        /// </summary>
        static int Cat(string name)
        {
            using (var db = new dbCollector()) return db.Categories.Single(c => c.catName == name).ID;
        }

        /// <summary>
        /// Stores only a Sets row and returns its ID; rubrics and cells are added by the caller.
        /// </summary>
        static int NewSet(string name)
        {
            using (var db = new dbCollector())
            {
                var s = new Sets { setName = name };
                db.Sets.Add(s);
                db.SaveChanges();
                return s.ID;
            }
        }

        /// <summary>Gives the set a row in every table that belongs to a set.</summary>
        static void Belongings(int set, int cells)
        {
            // Rubric, category, cell and profile IDs are fixed at 1; only setId varies, and cells
            // sets how many Cells rows are added. With cells = 1, RowsOf returns nine 1s for a set
            // that had only its Sets row.
            using (var db = new dbCollector())
            {
                for (int i = 0; i < cells; i++) db.Cells.Add(new Cells { setId = set, cellName = "c" + i });
                db.Cat4Set.Add(new Cat4Set { setId = set, rubrId = 1, catId = 1 });
                db.Cat4Cell.Add(new Cat4Cell { setId = set, rubrId = 1, catId = 1, cellId = 1 });
                db.Rubr4Set.Add(new Rubr4Set { setId = set, rubrId = 1 });
                db.AdditionRubric.Add(new AdditionRubric { setId = set, rubrId = 1, number = 1 });
                db.ProfiliesSets.Add(new ProfiliesSets { setId = set, profId = 1 });
                db.addCat4Set.Add(new addCat4Set { setId = set, rubrId = 1, catId = 1 });
                db.Cat4Profile.Add(new Cat4Profile { setId = set, rubrId = 1, catId = 1, cellId = 1 });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Counts a set's rows in Sets, Cells, Cat4Set, Cat4Cell, Rubr4Set, AdditionRubric,
        /// ProfiliesSets, addCat4Set and Cat4Profile, in that order, which are the same tables
        /// Belongings fills; a fully deleted set gives nine zeros.
        /// </summary>
        static int[] RowsOf(int set)
        {
            using (var db = new dbCollector())
                return new[]
                {
                    db.Sets.Count(p => p.ID == set), db.Cells.Count(p => p.setId == set), db.Cat4Set.Count(p => p.setId == set),
                    db.Cat4Cell.Count(p => p.setId == set), db.Rubr4Set.Count(p => p.setId == set), db.AdditionRubric.Count(p => p.setId == set),
                    db.ProfiliesSets.Count(p => p.setId == set), db.addCat4Set.Count(p => p.setId == set), db.Cat4Profile.Count(p => p.setId == set)
                };
        }

        /// <summary>
        /// Gives the category name of each Cat4Cell row of the set, ordered by cellId; ToList ends
        /// the query, so Categories.Find runs for each row afterwards.
        /// </summary>
        static string[] CellCategories(int set)
        {
            using (var db = new dbCollector())
                return db.Cat4Cell.Where(p => p.setId == set).OrderBy(p => p.cellId).ToList().Select(p => db.Categories.Find(p.catId).catName).ToArray();
        }

        /// <summary>
        /// With checkedOnly, the result holds only ticked rows, in display order.
        /// </summary>
        static string[] Texts(ListView list, bool checkedOnly = false)
        {
            return list.Items.Cast<ListViewItem>().Where(i => !checkedOnly || i.Checked).Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Selects the first row with that text and leaves the other rows' selection as it is;
        /// First throws when no row matches.
        /// </summary>
        static void Select(ListView list, string text)
        {
            list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
        }

        static void Select(frmSets s, string text)
        {
            Select(Ui.Get<ListView>(s, "listSets"), text);
        }

        /// <summary>Ticks a category in the form's listCateg, as a click on its box does.</summary>
        static void Tick(Form f, string text)
        {
            // Works on any form with a listCateg, which here is frmSetOptions or frmCateg.
            Ui.Get<ListView>(f, "listCateg").Items.Cast<ListViewItem>().First(i => i.Text == text).Checked = true;
        }

        static string[] ShownCategories(frmSetOptions o, string rubric)
        {
            // The rubric is selected first so that listCateg shows its categories.
            Select(o.listRubr, rubric);
            return Texts(Ui.Get<ListView>(o, "listCateg"), true);
        }

        /// <summary>Adds a main rubric through frmRubricsAdd and ticks its category (if any).</summary>
        static void AddMain(frmMain fm, frmSetOptions o, string rubric, string category)
        {
            // butRubrAdd_Click leaves frmRubricsAdd on fm.fra, where the rubric is checked and
            // butAdd_Click puts it into o.listRubr.
            Ui.Call(o, "butRubrAdd_Click", null, EventArgs.Empty);
            Ui.Get<ListView>(fm.fra, "listRubr").Items.Cast<ListViewItem>().First(i => i.Text == rubric).Checked = true;
            Ui.Call(fm.fra, "butAdd_Click", null, EventArgs.Empty);
            Select(o.listRubr, rubric);
            // A null category leaves the rubric without a ticked category, as the refusal test
            // needs.
            if (category != null) Tick(o, category);
        }

        /// <summary>Picks an additional rubric for a slot and opens its frmCateg (answered by the caller).</summary>
        static void Additional(frmSetOptions o, int slot, string rubric)
        {
            // The slot controls sit on the second tab and are named by slot number, so slot 2 uses
            // cbRubr2 and butCat2_Click.
            Ui.Get<TabControl>(o, "tabControl1").SelectedIndex = 1;
            Ui.Get<ComboBox>(o, "cbRubr" + slot).SelectedItem = rubric;
            Ui.Call(o, "butCat" + slot + "_Click", null, EventArgs.Empty);
        }

        static void Done(frmMain fm)
        {
            // Dialogs kept on frmMain fields outlive the using block over fm, so each one that
            // exists is disposed here; fs is read by name and may be null.
            if (fm.fso != null) fm.fso.Dispose();
            if (fm.fra != null) fm.fra.Dispose();
            var fs = Ui.Get<frmSets>(fm, "fs");
            if (fs != null) fs.Dispose();
        }
    }
}
