/*
 * Runs rubric and category setup, export and import against the real forms and database. Each test
 * starts from Ui.FreshDb, calls form handlers by name through Ui.Call with Action<Form> answers
 * for the dialogs that follow, and then checks both the visible lists and the rows read back
 * through a new dbCollector. Setup tests keep frmOpredel open through OpenSetup and drive it with
 * Click, Select and Name, while Texts reads list rows in display order. Export returns the path of
 * the file it wrote; the XML test loads that file, and the import test replays it into a second
 * fresh database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace QuavaLor.Tests
{
    /// <summary>"Категории → Настройка", "Экспорт", "Импорт".</summary>
    public class RubricsTests
    {
        /// <summary>
        /// Builds an answer for the name prompt: the form is cast to frmName, tbName gets the text
        /// and DialogResult is set to OK. Passing "" reaches the empty-name messages, and a form of
        /// any other type makes the cast throw InvalidCastException.
        /// </summary>
        static Action<Form> Name(string name)
        {
            return f => { var d = (frmName)f; d.tbName.Text = name; d.DialogResult = DialogResult.OK; };
        }

        /// <summary>frmOpredel as mnOptions_Click builds it, shown modeless so that its own dialogs can be answered one by one.</summary>
        static frmOpredel OpenSetup(frmMain fm)
        {
            fm.fopr = new frmOpredel(fm);
            fm.fopr.Show();
            return fm.fopr;
        }

        /// <summary>
        /// Runs a named handler with a null sender and EventArgs.Empty and returns the texts seen
        /// while it runs. Tests read them by position: after a name answer the message text is at
        /// [1], while butExit_Click, whose message is the only dialog, puts it at [0].
        /// </summary>
        static List<string> Click(Form f, string handler, params Action<Form>[] answers)
        {
            return Ui.Answer(() => Ui.Call(f, handler, null, EventArgs.Empty), answers);
        }

        /// <summary>
        /// Other rows are cleared before the match is selected, so a handler reading the selection
        /// finds only this row. First throws InvalidOperationException when no row carries the
        /// text, which fails the test at the step that expected it.
        /// </summary>
        static void Select(Form fo, string list, string text)
        {
            // as a click does: the other rows lose their selection
            var items = Ui.Get<ListView>(fo, list).Items.Cast<ListViewItem>().ToList();
            foreach (var i in items.Where(i => i.Text != text)) i.Selected = false;
            items.First(i => i.Text == text).Selected = true;
        }

        /// <summary>
        /// Row texts in display order; an empty list gives an empty array, which Assert.Empty
        /// checks after a rubric is deleted together with its categories.
        /// </summary>
        static string[] Texts(Form fo, string list)
        {
            return Ui.Get<ListView>(fo, list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static string Export(frmMain fm)
        {
            // Guid format "N" gives 32 hex digits without hyphens, so each call writes a new .lc
            // file under the quavalor-tests folder of the temp directory.
            string path = Path.Combine(Path.GetTempPath(), "quavalor-tests", Guid.NewGuid().ToString("N") + ".lc");
            var seen = Ui.Answer(() => Ui.Call(fm, "mnExport_Click", null, EventArgs.Empty), Ui.ChooseFile(path), Ui.Press(DialogResult.OK));
            // Entry [1] is the confirmation shown after the file dialog; the path is returned for
            // XmlDocument.Load or for mnImport_Click.
            Assert.Equal("Экспорт категорий выполнен !", seen[1]);
            return path;
        }

        /// <summary>
        /// Walks the setup dialog through create, delete, rename and exit, then checks the stored
        /// rows and that a new frmMain lists them again. The renames go through the AfterLabelEdit
        /// handlers with item indexes, not through an edit box.
        /// </summary>
        [Fact]
        public void SetupCreatesRenamesDeletesAndKeepsRubricsAndCategories()
        {
            Ui.FreshDb();
            string mac;
            using (var fm = new frmMain())
            using (var fo = OpenSetup(fm))
            {
                // Read while the form lives; every stored rubric and category must carry this
                // value.
                mac = fm.strMAC;
                Click(fo, "butRubrCreate_Click", Name("Цвет"));
                Click(fo, "butRubrCreate_Click", Name("Форма"));
                Select(fo, "listRubr", "Форма");
                Click(fo, "butCategCreate_Click", Name("круг"));
                // the rubric is deleted while one of its categories is selected: its row must go
                Select(fo, "listCateg", "круг");
                Click(fo, "butRubrDelete_Click", Ui.Press(DialogResult.Yes));
                Assert.Equal(new[] { "Цвет" }, Texts(fo, "listRubr"));
                Assert.Empty(Texts(fo, "listCateg"));

                Select(fo, "listRubr", "Цвет");
                Click(fo, "butCategCreate_Click", Name("красный"));
                Click(fo, "butCategCreate_Click", Name("синий"));
                Assert.Equal(new[] { "красный", "синий" }, Texts(fo, "listCateg"));
                // Index 0 is Цвет, the only rubric left after Форма was deleted.
                Ui.Call(fo, "listRubr_AfterLabelEdit", null, new LabelEditEventArgs(0, "Окраска"));
                Select(fo, "listCateg", "синий");
                // listCateg holds красный and синий, so index 1 renames синий.
                Ui.Call(fo, "listCateg_AfterLabelEdit", null, new LabelEditEventArgs(1, "голубой"));
                Select(fo, "listCateg", "красный");
                Click(fo, "butCategDelete_Click", Ui.Press(DialogResult.Yes));
                Assert.Equal(new[] { "синий" }, Texts(fo, "listCateg"));
                Click(fo, "butExit_Click");
                // butExit_Click hides the dialog; the using block disposes it afterwards.
                Assert.False(fo.Visible);
            }
            using (var db = new dbCollector())
            {
                // Single fails on zero or several rows, so these reads also prove the deleted
                // rubric and categories are gone.
                var r = db.Rubrics.Single();
                Assert.Equal(new object[] { "Окраска", mac }, new object[] { r.rubrName, r.MAC });
                var c = db.Categories.Single();
                Assert.Equal(new object[] { "голубой", r.ID, mac }, new object[] { c.catName, c.rubrId, c.MAC });
            }
            // restart: the dialog lists what was stored
            using (var fm = new frmMain())
            {
                string[] rubrics = null, categories = null;
                // The answer reads the dialog mnOptions_Click shows and closes it with
                // butExit_Click; the values are kept in locals and asserted after the call
                // returns.
                Ui.Answer(() => Ui.Call(fm, "mnOptions_Click", null, EventArgs.Empty), f =>
                {
                    rubrics = Texts(f, "listRubr");
                    Select(f, "listRubr", "Окраска");
                    categories = Texts(f, "listCateg");
                    Ui.Call(f, "butExit_Click", null, EventArgs.Empty);
                });
                Assert.Equal(new[] { "Окраска" }, rubrics);
                Assert.Equal(new[] { "голубой" }, categories);
                // The dialog stays on fm.fopr and is disposed here, since the using block covers
                // only fm.
                fm.fopr.Dispose();
            }
        }

        /// <summary>
        /// Seeds two rubrics with categories and the rows that link them to set 1 and cell 1, then
        /// deletes the category круг and the rubric Форма through the dialog. Afterwards only rows
        /// naming Цвет or красный may remain: deleting Форма must also take квадрат and every link
        /// row of both.
        /// </summary>
        [Fact]
        public void DeletesTakeTheRowsThatPointAtTheCategoryOrRubric()
        {
            Ui.FreshDb();
            int keep, gone, red, round, square;
            using (var db = new dbCollector())
            {
                var r1 = new Rubrics { rubrName = "Цвет" }; var r2 = new Rubrics { rubrName = "Форма" };
                db.Rubrics.Add(r1); db.Rubrics.Add(r2); db.SaveChanges();
                // IDs come from the database after SaveChanges and are used to check which rows
                // survive.
                keep = r1.ID; gone = r2.ID;
                var c1 = new Categories { catName = "красный", rubrId = keep };
                var c2 = new Categories { catName = "круг", rubrId = gone };
                var c3 = new Categories { catName = "квадрат", rubrId = gone };
                db.Categories.Add(c1); db.Categories.Add(c2); db.Categories.Add(c3); db.SaveChanges();
                red = c1.ID; round = c2.ID; square = c3.ID;
                foreach (var c in new[] { c1, c2, c3 })
                {
                    // Each category gets one Cat4Set and one Cat4Cell row carrying its rubric, so
                    // the asserts below can pick them out by catId.
                    db.Cat4Set.Add(new Cat4Set { setId = 1, rubrId = c.rubrId, catId = c.ID });
                    db.Cat4Cell.Add(new Cat4Cell { setId = 1, cellId = 1, rubrId = c.rubrId, catId = c.ID });
                }
                db.Rubr4Set.Add(new Rubr4Set { setId = 1, rubrId = keep });
                db.Rubr4Set.Add(new Rubr4Set { setId = 1, rubrId = gone });
                db.SaveChanges();
            }
            using (var fm = new frmMain())
            using (var fo = OpenSetup(fm))
            {
                // listCateg is filled for the selected rubric, so Форма is selected before круг.
                Select(fo, "listRubr", "Форма");
                Select(fo, "listCateg", "круг");
                Click(fo, "butCategDelete_Click", Ui.Press(DialogResult.Yes));
                using (var db = new dbCollector())
                {
                    // Sorted because query order is not asserted; the expected arrays are in ID
                    // order, red before square, as they were saved.
                    Assert.Equal(new[] { red, square }, db.Categories.Select(c => c.ID).OrderBy(i => i));
                    Assert.Equal(new[] { red, square }, db.Cat4Set.Select(c => c.catId).OrderBy(i => i));
                    Assert.Equal(new[] { red, square }, db.Cat4Cell.Select(c => c.catId).OrderBy(i => i));
                }
                // Форма is still selected; deleting it must also remove квадрат and the Cat4Set,
                // Cat4Cell and Rubr4Set rows that point at either.
                Click(fo, "butRubrDelete_Click", Ui.Press(DialogResult.Yes));
                Assert.Equal(new[] { "Цвет" }, Texts(fo, "listRubr"));
            }
            using (var db = new dbCollector())
            {
                // Each Single asserts that exactly one row remains per table, the one for Цвет or
                // красный.
                Assert.Equal(keep, db.Rubrics.Single().ID);
                Assert.Equal(red, db.Categories.Single().ID);
                Assert.Equal(keep, db.Rubr4Set.Single().rubrId);
                Assert.Equal(red, db.Cat4Set.Single().catId);
                Assert.Equal(red, db.Cat4Cell.Single().catId);
            }
        }

        /// <summary>
        /// Checks each refusal of the setup dialog and that nothing refused is stored. A category
        /// name may repeat only across rubrics: the second красный under Цвет is refused, while the
        /// one under Форма is accepted, which then lets butExit_Click pass.
        /// </summary>
        [Fact]
        public void SetupRefusesEmptyNamesDuplicateCategoryAndExitWithAnEmptyRubric()
        {
            Ui.FreshDb();
            using (var fm = new frmMain())
            using (var fo = OpenSetup(fm))
            {
                // Name("") submits an empty name; Press(OK) dismisses the message that is read at
                // [1].
                Assert.Equal("Не введено имя рубрики !", Click(fo, "butRubrCreate_Click", Name(""), Ui.Press(DialogResult.OK))[1]);
                Click(fo, "butRubrCreate_Click", Name("Цвет"));
                Click(fo, "butRubrCreate_Click", Name("Форма"));
                Select(fo, "listRubr", "Цвет");
                Assert.Equal("Не введено имя категории !", Click(fo, "butCategCreate_Click", Name(""), Ui.Press(DialogResult.OK))[1]);
                Click(fo, "butCategCreate_Click", Name("красный"));
                // The rejected duplicate must not reach the list, which still shows a single
                // красный.
                Assert.Equal("В одной рубрике не могут быть одинаковые категории !",
                    Click(fo, "butCategCreate_Click", Name("красный"), Ui.Press(DialogResult.OK))[1]);
                Assert.Equal(new[] { "красный" }, Texts(fo, "listCateg"));
                // "Выход" is refused while "Форма" has no category; the same name is fine in another rubric
                Assert.Equal("У вас есть рубрики без категорий !", Click(fo, "butExit_Click", Ui.Press(DialogResult.OK))[0]);
                // The refused exit leaves the dialog shown, so the test can fill Форма and try
                // again.
                Assert.True(fo.Visible);
                Select(fo, "listRubr", "Форма");
                Click(fo, "butCategCreate_Click", Name("красный"));
                // a blank new name is refused
                var edit = new LabelEditEventArgs(0, " ");
                Ui.Call(fo, "listCateg_AfterLabelEdit", null, edit);
                Assert.True(edit.CancelEdit);
                Click(fo, "butExit_Click");
                Assert.False(fo.Visible);
            }
            using (var db = new dbCollector())
            {
                // Rows are compared in creation order, without sorting.
                Assert.Equal(new[] { "Цвет", "Форма" }, db.Rubrics.Select(r => r.rubrName));
                // Each rubric ID pairs with one красный row, Цвет's first and Форма's second, and
                // the count below confirms that no other category exists.
                Assert.Equal(db.Rubrics.Select(r => r.ID), db.Categories.Where(c => c.catName == "красный").Select(c => c.rubrId));
                Assert.Equal(2, db.Categories.Count());
            }
        }

        /// <summary>
        /// Seeds one row in each exported table and checks that Export writes an XML root named
        /// Quadatra with one element per table, whose attributes hold the column values. The
        /// asserted "1" values expect each table's first row to get ID 1 after Ui.FreshDb.
        /// </summary>
        [Fact]
        public void ExportWritesRubricsCategoriesSetsFilesAndCells()
        {
            Ui.FreshDb();
            using (var db = new dbCollector())
            {
                var r = new Rubrics { rubrName = "Цвет" }; db.Rubrics.Add(r); db.SaveChanges();
                db.Categories.Add(new Categories { catName = "красный", rubrId = r.ID });
                db.Sets.Add(new Sets { setName = "Набор" });
                // Files is saved before the Cells row is built, because the cell needs f.ID as its
                // fileId.
                var f = new Files { FileName = "C:\\scan\\a.jpg" }; db.Files.Add(f); db.SaveChanges();
                db.Cells.Add(new Cells { cellName = "ячейка", fileId = f.ID, Id1 = "x1" });
                db.SaveChanges();
            }
            using (var fm = new frmMain())
            {
                var doc = new XmlDocument();
                doc.Load(Export(fm));
                var root = doc.DocumentElement;
                Assert.Equal("Quadatra", root.Name);
                // SelectSingleNode with a bare name returns the first child element of root with
                // that name; the attribute is read from it.
                Func<string, string, string> at = (el, name) => ((XmlElement)root.SelectSingleNode(el)).GetAttribute(name);
                Assert.Equal(new[] { "Цвет", "1" }, new[] { at("Rubrics", "rubrName"), at("Rubrics", "ID") });
                Assert.Equal(new[] { "красный", "1", "1" }, new[] { at("Categories", "catName"), at("Categories", "ID"), at("Categories", "rubrId") });
                Assert.Equal("Набор", at("Sets", "setName"));
                Assert.Equal("C:\\scan\\a.jpg", at("Files", "FileName"));
                Assert.Equal(new[] { "ячейка", "1", "x1" }, new[] { at("Cells", "cellName"), at("Cells", "fileId"), at("Cells", "Id1") });
            }
        }

        /// <summary>
        /// Exports three categories under two rubrics, starts a second fresh database and imports
        /// the file, then checks that each category landed under the rubric of the same name.
        /// Categories are saved interleaved (круг, красный, квадрат), so each one must be mapped
        /// from the file's rubrId to the new rubric's ID.
        /// </summary>
        [Fact]
        public void ImportAddsTheExportedRubricsWithEachCategoryUnderItsRubric()
        {
            Ui.FreshDb();
            string path;
            using (var db = new dbCollector())
            {
                // a rubric deleted first, so the file's IDs differ from the ones the import gets
                var old = new Rubrics { rubrName = "старая" }; db.Rubrics.Add(old); db.SaveChanges();
                // The removal is stored by the next SaveChanges, together with the two new
                // rubrics.
                db.Rubrics.Remove(old);
                var color = new Rubrics { rubrName = "Цвет" }; var shape = new Rubrics { rubrName = "Форма" };
                db.Rubrics.Add(color); db.Rubrics.Add(shape); db.SaveChanges();
                db.Categories.Add(new Categories { catName = "круг", rubrId = shape.ID });
                db.Categories.Add(new Categories { catName = "красный", rubrId = color.ID });
                db.Categories.Add(new Categories { catName = "квадрат", rubrId = shape.ID });
                db.SaveChanges();
            }
            // Export writes the file, which is read again after the database is recreated.
            using (var fm = new frmMain()) path = Export(fm);

            Ui.FreshDb();
            string mac;
            using (var fm = new frmMain())
            {
                mac = fm.strMAC;
                var seen = Ui.Answer(() => Ui.Call(fm, "mnImport_Click", null, EventArgs.Empty), Ui.ChooseFile(path), Ui.Press(DialogResult.OK));
                // Entry [1] is the import confirmation that follows the file dialog.
                Assert.Equal("Импорт категорий выполнен !", seen[1]);
            }
            using (var db = new dbCollector())
            {
                var rubrics = db.Rubrics.ToList();
                Assert.Equal(new[] { "Цвет", "Форма" }, rubrics.Select(r => r.rubrName));
                var cats = db.Categories.ToList();
                // Finds the rubric by name among the imported rows and returns the names of the
                // categories pointing at its new ID, in stored order.
                Func<string, IEnumerable<string>> under = name => cats.Where(c => c.rubrId == rubrics.Single(r => r.rubrName == name).ID).Select(c => c.catName);
                Assert.Equal(new[] { "красный" }, under("Цвет"));
                // круг comes before квадрат, the order in which they were saved.
                Assert.Equal(new[] { "круг", "квадрат" }, under("Форма"));
                Assert.Equal(3, cats.Count);
                // Every imported rubric and category takes the strMAC of the importing frmMain.
                Assert.All(rubrics.Select(r => r.MAC).Concat(cats.Select(c => c.MAC)), m => Assert.Equal(mac, m));
            }
        }
    }
}
