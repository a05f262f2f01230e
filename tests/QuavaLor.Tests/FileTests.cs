/*
 * Drives the main form's "Сбор данных → Файл" path end to end: each test builds a fresh database
 * and set through NewMain, writes JPEG images generated on the spot, and opens them through the
 * file menu. Private handlers are called by name through Ui.Call, and every modal window is
 * answered by an Action<Form>, in the order the windows appear. Ui.Answer returns a list of
 * strings that the tests index by position to check message texts. Mouse and Screen move the
 * picture box in image pixels, and Dpi, TakeLast and OkThen answer the resolution dialog. Results
 * are read back through dbCollector, and Done disposes the forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuavaLor.Tests
{
    /// <summary>"Сбор данных → Файл": images, their resolution, and cells cut from them.</summary>
    public class FileTests
    {
        /// <summary>
        /// Filled by NewMain with the IDs of the rows it creates, so tests can compare Cat4Cell
        /// rows. cat2 is in no Cat4Set row, so it can only appear when a test chooses it by hand.
        /// </summary>
        int setId, rubr1, cat1, cat2, rubr2, cat3;

        /// <summary>
        /// A fresh database with a set whose Cat4Set rows are (rubr1, cat1) and (rubr2, cat3), made
        /// current as frmSets.setOpen does. Images go into their own folder.
        /// </summary>
        frmMain NewMain(out string img)
        {
            // The images get their own subfolder of the folder Ui.FreshDb returns, and Open points
            // the dialog at that parent.
            img = Path.Combine(Ui.FreshDb(), "img");
            Directory.CreateDirectory(img);
            using (var db = new dbCollector())
            {
                var r1 = new Rubrics { rubrName = "Цвет" };
                var r2 = new Rubrics { rubrName = "Форма" };
                var s = new Sets { setName = "S" };
                // The IDs are read only after SaveChanges, so rubrics and the set are saved before
                // the categories and Cat4Set rows that refer to them.
                db.Rubrics.Add(r1); db.Rubrics.Add(r2); db.Sets.Add(s); db.SaveChanges();
                var c1 = new Categories { catName = "красный", rubrId = r1.ID };
                var c2 = new Categories { catName = "синий", rubrId = r1.ID };
                var c3 = new Categories { catName = "круг", rubrId = r2.ID };
                db.Categories.Add(c1); db.Categories.Add(c2); db.Categories.Add(c3); db.SaveChanges();
                // Only c1 and c3 are made the set's defaults; c2 ("синий") stays a second choice
                // in rubric r1.
                db.Cat4Set.Add(new Cat4Set { setId = s.ID, rubrId = r1.ID, catId = c1.ID });
                db.Cat4Set.Add(new Cat4Set { setId = s.ID, rubrId = r2.ID, catId = c3.ID });
                db.SaveChanges();
                setId = s.ID; rubr1 = r1.ID; rubr2 = r2.ID; cat1 = c1.ID; cat2 = c2.ID; cat3 = c3.ID;
            }
            var fm = new frmMain();
            // The title is textSet + textCell, so later tests can expect the cell count in fm.Text
            // to change from 0 to 1 and 2.
            fm.curSetID = setId; fm.curSetName = "S"; fm.curCellCount = 0;
            fm.textSet = "Набор - \"S\""; fm.textCell = " - (Ячеек : 0)"; fm.Text = fm.textSet + fm.textCell;
            fm.mnFile.Enabled = true;
            return fm;
        }

        /// <summary>A white image with a red rectangle at a quarter of its size from the top left.</summary>
        static string Jpg(string dir, string name, int w, int h)
        {
            string path = Path.Combine(dir, name);
            using (var b = new Bitmap(w, h))
            {
                // For 800×600 the red rectangle covers image pixels (200,150) to (600,450), the
                // area the marking test selects.
                using (var g = Graphics.FromImage(b)) { g.Clear(Color.White); g.FillRectangle(Brushes.Red, w / 4, h / 4, w / 2, h / 2); }
                b.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>"Сбор данных → Файл" with the file typed in the open dialog, then the given answers.</summary>
        static List<string> Open(frmMain fm, string path, params Action<Form>[] answers)
        {
            // Mono's dialog otherwise starts in the last folder any run used, and can hang closing
            // while it still makes thumbnails of the images there.
            Ui.Get<OpenFileDialog>(fm, "openFileDialogCollector").InitialDirectory = Path.GetDirectoryName(Path.GetDirectoryName(path));
            // The file choice is always the first answer, so in the returned list the texts after
            // the file dialog start at entry 1.
            return Ui.Answer(() => Ui.Call(fm, "mnFile_Click", null, EventArgs.Empty), new[] { Ui.ChooseFile(path) }.Concat(answers).ToArray());
        }

        static Action<Form> Dpi(string dpi, string comment = "")
        {
            // Fills DPI and comment and closes with OK. TakeLast instead sets the two check boxes
            // and closes with Ignore, which the tests pair with copying scale and comment from the
            // last Files row.
            return f => { var z = (frmZoom)f; z.tbDPI.Text = dpi; z.tbComment.Text = comment; z.DialogResult = DialogResult.OK; };
        }

        static Action<Form> TakeLast(bool scale, bool comment)
        {
            return f => { var z = (frmZoom)f; z.cbZoom.Checked = scale; z.cbComment.Checked = comment; z.DialogResult = DialogResult.Ignore; };
        }

        /// <summary>
        /// An answer to a message box that setZoom or EditFile shows before asking again with the
        /// same (reused) dialog, which Ui.Answer hands over only once: presses OK, then gives
        /// the dialog to the answer when it shows again.
        /// </summary>
        static Action<Form> OkThen(Form dialog, Action<Form> answer)
        {
            return m =>
            {
                m.DialogResult = DialogResult.OK;
                var t = new Timer { Interval = 50 };
                // Polls every 50 ms until the same dialog is visible and modal again, then stops
                // and disposes the timer before answering, so the answer runs only once.
                t.Tick += delegate { if (dialog.Visible && dialog.Modal) { t.Stop(); t.Dispose(); answer(dialog); } };
                t.Start();
            };
        }

        static void Mouse(frmPreset fp, string ev, MouseButtons b, int x, int y)
        {
            // The handler is called directly with compPic as sender, one click and no wheel delta,
            // so no real mouse input is needed.
            Ui.Call(fp, "compPic_Mouse" + ev, fp.compPic, new MouseEventArgs(b, 1, x, y, 0));
        }

        /// <summary>Screen point (in compPic) of an image pixel at the current zoom.</summary>
        static Point Screen(frmPreset fp, int px, int py)
        {
            // kZoom is a private field read by reflection. The point is the image origin (fp.x,
            // fp.y) plus pixel times zoom, rounded: at k = 0.5 and fp.x = 10, pixel 200 gives x =
            // 110.
            double k = Ui.Get<double>(fp, "kZoom");
            return new Point(fp.x + (int)Math.Round(px * k), fp.y + (int)Math.Round(py * k));
        }

        /// <summary>A 300 dpi image opened in the set and a region marked on it with the mouse.</summary>
        frmMain MarkedRegion()
        {
            string img;
            var fm = NewMain(out img);
            Open(fm, Jpg(img, "a.jpg", 800, 600), Dpi("300"));
            Ui.Call(fm.fp, "butMark_Click", null, EventArgs.Empty);
            // These are screen points in compPic, not image pixels; the drag from (300,200) to
            // (500,400) just makes some region to work on.
            Mouse(fm.fp, "Down", MouseButtons.Left, 300, 200);
            Mouse(fm.fp, "Move", MouseButtons.Left, 500, 400);
            Mouse(fm.fp, "Up", MouseButtons.Left, 500, 400);
            return fm;
        }

        static void Done(frmMain fm)
        {
            // fp is null when no image was ever opened.
            if (fm.fp != null) fm.fp.Dispose();
            fm.Dispose();
        }

        [Fact]
        public void OpeningAnImageShowsItFittedAndAsksItsDpiOnce()
        {
            string img;
            var fm = NewMain(out img);
            string a = Jpg(img, "a.jpg", 800, 600);
            Open(fm, a, Dpi("300", "скан"));
            var fp = fm.fp;
            Assert.True(fp.Visible);
            // Fitted means the image fills the box along at least one side.
            Assert.True(fp.w == fp.compPic.Width || fp.h == fp.compPic.Height);
            // The zoom label is the shown width as a whole percentage of the 800-pixel original,
            // truncated by the int cast.
            Assert.Equal((int)(fp.w * 100.0 / 800) + "%", Ui.Get<Label>(fp, "lbZoom").Text);
            Assert.Equal(" - Файл : \"a.jpg\"", fp.Text);
            using (var db = new dbCollector())
            {
                var f = db.Files.Single();
                // A 300 dpi answer is expected to store iScale 120, Pm 0, and the comment typed in
                // the same dialog.
                Assert.Equal(new object[] { a, 120, 300, 0, "скан" }, new object[] { f.FileName, f.iScale, f.Dpi, f.Pm, f.Comment });
                Assert.Equal(f.ID, fm.curFileID);
            }
            // No answers are given, so no dialog may appear; the stored row supplies curScale.
            Open(fm, a);   // seen before: no question, no new row
            Assert.Single(new dbCollector().Files);
            Assert.Equal(120, fm.curScale);
            Done(fm);
        }

        [Fact]
        public void MeasuringTwoPointsSetsTheScaleAndMeasuringAgainUpdatesIt()
        {
            string img;
            var fm = NewMain(out img);
            string a = Jpg(img, "a.jpg", 3000, 2000);   // taken as 8 pixels per millimetre
            // After Yes no DPI dialog is answered; the Files row appears only once the measure
            // ends.
            Open(fm, a, Ui.Press(DialogResult.Yes));
            var fp = fm.fp;
            Assert.Empty(new dbCollector().Files);   // written only when the measure ends
            Func<string, Action<Form>> said = dist => f => { fm.frScale.tbMillim.Text = dist; f.DialogResult = DialogResult.OK; };
            Func<int, Action<Form>[], List<string>> measure = (mm, answers) =>
            {
                Ui.Call(fp, "butScale_Click", null, EventArgs.Empty);
                // Both points lie on image row 1000, 8·mm pixels apart: for 200 mm that is 1600
                // pixels, so 8 pixels per millimetre.
                Point p1 = Screen(fp, 500, 1000), p2 = Screen(fp, 500 + 8 * mm, 1000);
                // Wrapped in Ui.Answer with no answers, so the first point is expected to show no
                // window.
                Ui.Answer(() => Mouse(fp, "Up", MouseButtons.Left, p1.X, p1.Y));   // the first point asks nothing
                // A move with no button between the clicks, as the mouse travels from the first
                // point to the second.
                Mouse(fp, "Move", MouseButtons.None, p2.X, p2.Y);
                return Ui.Answer(() => Mouse(fp, "Up", MouseButtons.Left, p2.X, p2.Y), answers);
            };
            measure(200, new[] { said("200") });
            using (var db = new dbCollector())
            {
                var f = db.Files.Single();
                // 8 pixels per millimetre is expected to store Pm 8, iScale 80, and Dpi 0.
                Assert.Equal(new[] { 8, 80, 0 }, new[] { f.Pm, f.iScale, f.Dpi });
            }
            // Properties → "Измерить заново": two new clicks, 100 mm said for 1600 pixels.
            string shown = null;
            // For a measured file the properties dialog shows pixels per millimetre instead of
            // dpi, and Yes chooses to measure again.
            Ui.Answer(() => Ui.Call(fp, "butEditFile_Click", null, EventArgs.Empty), f => { shown = fm.ffp.lbZoom.Text; f.DialogResult = DialogResult.Yes; });
            Assert.Equal("8 пикс/мм", shown);
            // "0" and a word are refused, and the distance is asked again.
            var seen = measure(200, new[] { said("0"), OkThen(fm.frScale, said("сто")), OkThen(fm.frScale, said("100")) });
            // Entry 0 is the distance dialog itself; the "0" and "сто" answers each give the same
            // refusal before "100" is taken.
            Assert.Equal(new[] { "Не введено число миллиметров !", "Не введено число миллиметров !" }, seen.Skip(1));
            using (var db = new dbCollector())
            {
                var f = db.Files.Single();
                // The same 1600 pixels now called 100 mm gives 16 pixels per millimetre and iScale
                // 160.
                Assert.Equal(new[] { 16, 160 }, new[] { f.Pm, f.iScale });
            }
            Done(fm);
        }

        [Fact]
        public void FilePropertiesStoreANewDpiOnTheFileAndItsCellsOrOnlyTheComment()
        {
            string img;
            var fm = NewMain(out img);
            Open(fm, Jpg(img, "a.jpg", 800, 600), Dpi("300", "первый"));
            using (var db = new dbCollector())
            {
                db.Cells.Add(new Cells { setId = setId, fileId = fm.curFileID, iScale = 120, cellName = "1" });
                // This cell points at another file ID, so it must keep iScale 120 while the cell
                // of the edited file changes.
                db.Cells.Add(new Cells { setId = setId, fileId = fm.curFileID + 1, iScale = 120, cellName = "2" });
                db.SaveChanges();
            }
            string shown = null;
            // "2OO" is written with letter O's and must be refused, after which the reused dialog
            // gets 200.
            var seen = Ui.Answer(() => Ui.Call(fm.fp, "butEditFile_Click", null, EventArgs.Empty),
                f => { shown = fm.ffp.lbZoom.Text + "|" + fm.ffp.tbComment.Text; fm.ffp.tbDPI.Text = "2OO"; f.DialogResult = DialogResult.OK; },
                OkThen(fm.ffp, f => { fm.ffp.tbDPI.Text = "200"; fm.ffp.tbComment.Text = "второй"; f.DialogResult = DialogResult.OK; }));
            Assert.Equal("300 dpi|первый", shown);
            Assert.Equal("Неправильно введено значение DPI.", seen[1]);
            using (var db = new dbCollector())
            {
                var f = db.Files.Single();
                // 200 dpi is expected to give iScale 80, the same value as 8 pixels per millimetre
                // in the measuring test.
                Assert.Equal(new object[] { 80, 200, 0, "второй" }, new object[] { f.iScale, f.Dpi, f.Pm, f.Comment });
                Assert.Equal(new[] { 80, 120 }, db.Cells.OrderBy(c => c.ID).Select(c => c.iScale));
            }
            // An empty DPI keeps the resolution and stores the comment only.
            Ui.Answer(() => Ui.Call(fm.fp, "butEditFile_Click", null, EventArgs.Empty),
                f => { fm.ffp.tbComment.Text = "третий"; f.DialogResult = DialogResult.OK; });
            var g = new dbCollector().Files.Single();
            Assert.Equal(new object[] { 80, 200, "третий" }, new object[] { g.iScale, g.Dpi, g.Comment });
            Done(fm);
        }

        [Fact]
        public void NextAndPreviousImagesThenZoomAndPan()
        {
            string img;
            var fm = NewMain(out img);
            string a = Jpg(img, "a.jpg", 800, 600), b = Jpg(img, "b.jpg", 600, 800);
            Open(fm, a, Dpi("300", "из а"));
            // The new image takes scale and comment from the last Files row.
            Ui.Answer(() => Ui.Call(fm.fp, "butNextFile_Click", null, EventArgs.Empty), TakeLast(true, true));
            Assert.Equal(" - Файл : \"b.jpg\"", fm.fp.Text);
            using (var db = new dbCollector())
            {
                var f = db.Files.Single(x => x.FileName == b);
                Assert.Equal(new object[] { 120, 300, "из а" }, new object[] { f.iScale, f.Dpi, f.Comment });
            }
            // a.jpg already has a row, so going back asks nothing and adds no row.
            Ui.Call(fm.fp, "butPreFile_Click", null, EventArgs.Empty);   // seen before: no question
            var fp = fm.fp;
            Assert.Equal(" - Файл : \"a.jpg\"", fp.Text);
            Assert.Equal(2, new dbCollector().Files.Count());

            int w0 = fp.w, h0 = fp.h, x0 = fp.x;
            string zoom0 = Ui.Get<Label>(fp, "lbZoom").Text;
            Ui.Call(fp, "butZoomPl_Click", null, EventArgs.Empty);
            Ui.Call(fp, "butZoomPl_Click", null, EventArgs.Empty);
            // Two zoom-in steps together widen the image by 400 pixels, and the zoom-out button
            // then shows.
            Assert.Equal(w0 + 400, fp.w);
            Assert.Equal((int)(fp.w * 100.0 / 800) + "%", Ui.Get<Label>(fp, "lbZoom").Text);
            Assert.True(Ui.Get<Button>(fp, "butZoomMin").Visible);
            // Drag: the image follows the mouse and stays inside the box.
            int x1 = fp.x, y1 = fp.y;
            Mouse(fp, "Down", MouseButtons.Left, 600, 400);
            Mouse(fp, "Move", MouseButtons.Left, 580, 390);
            Mouse(fp, "Up", MouseButtons.Left, 580, 390);
            // A drag of (−20, −10) moves the image origin by the same amount.
            Assert.Equal(new[] { x1 - 20, y1 - 10 }, new[] { fp.x, fp.y });
            Mouse(fp, "Down", MouseButtons.Left, 600, 400);
            Mouse(fp, "Move", MouseButtons.Left, 5000, 5000);
            Mouse(fp, "Up", MouseButtons.Left, 5000, 5000);
            // A drag far to the bottom right is clamped so the origin stops at (0,0) and no gap
            // opens at the top left.
            Assert.Equal(new[] { 0, 0 }, new[] { fp.x, fp.y });
            Ui.Call(fp, "butZoomMin_Click", null, EventArgs.Empty);
            Ui.Call(fp, "butZoomMin_Click", null, EventArgs.Empty);
            // Two zoom-out steps undo the two zoom-in steps exactly, bringing back size, position
            // and label.
            Assert.Equal(new[] { w0, h0, x0 }, new[] { fp.w, fp.h, fp.x });
            Assert.Equal(zoom0, Ui.Get<Label>(fp, "lbZoom").Text);
            Assert.False(Ui.Get<Button>(fp, "butZoomMin").Visible);
            Done(fm);
        }

        [Fact]
        public void MarkingARegionStoresACellWithTheSetsCategories()
        {
            string img;
            var fm = NewMain(out img);
            Open(fm, Jpg(img, "a.jpg", 800, 600), Dpi("300"));
            var fp = fm.fp;
            int fileId = fm.curFileID;
            Assert.True(Ui.Get<Button>(fp, "butMark").Visible);
            Ui.Call(fp, "butMark_Click", null, EventArgs.Empty);
            Point p1 = Screen(fp, 200, 150), p2 = Screen(fp, 600, 450);   // the red rectangle
            // Dragged from the bottom right to the top left, yet the stored cell still starts near
            // (200,150), so a reversed drag must be handled.
            Mouse(fp, "Down", MouseButtons.Left, p2.X, p2.Y);
            Mouse(fp, "Move", MouseButtons.Left, p1.X, p1.Y);
            Mouse(fp, "Up", MouseButtons.Left, p1.X, p1.Y);
            Assert.True(fp.butSave.Visible);
            Assert.True(Ui.Get<PictureBox>(fp, "pbFr").Visible);
            // Shift+Right moves the region 10 screen pixels, Ctrl+Left its left edge one.
            Rectangle r0 = Ui.Get<Rectangle>(fp, "rect");
            // Shift reaches the form through KeyDown and KeyUp, while arrows go through butSave's
            // PreviewKeyDown. Shift+Right (+10) followed by a plain Left (−1) gives the net +9
            // asserted below.
            Ui.Call(fp, "frmPreset_KeyDown", fp, new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Ui.Call(fp, "butSave_PreviewKeyDown", null, new PreviewKeyDownEventArgs(Keys.Right | Keys.Shift));
            Ui.Call(fp, "frmPreset_KeyUp", fp, new KeyEventArgs(Keys.ShiftKey));
            Ui.Call(fp, "butSave_PreviewKeyDown", null, new PreviewKeyDownEventArgs(Keys.Left));
            Assert.Equal(new Rectangle(r0.X + 9, r0.Y, r0.Width, r0.Height), Ui.Get<Rectangle>(fp, "rect"));
            Ui.Call(fp, "butSave_PreviewKeyDown", null, new PreviewKeyDownEventArgs(Keys.Left));
            Ui.Call(fp, "butSave_PreviewKeyDown", null, new PreviewKeyDownEventArgs(Keys.Left));
            // Two more Lefts leave the region 7 screen pixels right of the drag, which is why the
            // stored x is checked as a range near 200. No refuses the preview window.
            var seen = Ui.Answer(() => Ui.Call(fp, "butSave_Click", null, EventArgs.Empty), Ui.Press(DialogResult.No));
            Assert.Equal("Окрыть окно просмотра?", seen[0]);
            Assert.Equal("Набор - \"S\" - (Ячеек : 1)", fm.Text);
            Assert.False(fp.butSave.Visible);
            using (var db = new dbCollector())
            {
                var c = db.Cells.Single();
                Assert.InRange(c.xSrc, 203, 207); Assert.InRange(c.ySrc, 149, 151);
                Assert.InRange(c.wSrc, 399, 401); Assert.InRange(c.hSrc, 299, 301);
                // The cell takes name "1", NN 0, the file's iScale, today's short date, and Id1
                // made of strMAC followed by the cell ID.
                Assert.Equal(new object[] { "1", 0, 120, fileId, setId, DateTime.Today.ToString("d"), fm.strMAC + c.ID },
                    new object[] { c.cellName, c.NN, c.iScale, c.fileId, c.setId, c.cellDate, c.Id1 });
                // With no choice made, the cell gets exactly the set's Cat4Set pairs.
                Assert.Equal(new[] { rubr1 + ":" + cat1, rubr2 + ":" + cat3 },
                    db.Cat4Cell.Where(x => x.cellId == c.ID && x.setId == setId).OrderBy(x => x.rubrId).Select(x => x.rubrId + ":" + x.catId));
            }
            // Later cells: a right click places the last cell's size; Z saves it, no question.
            Point p3 = Screen(fp, 400, 300);
            // A right click places a region of the last cell's size centred on the click, so the
            // second cell's centre is near x = 400. Z saves it without the preview question.
            Mouse(fp, "Up", MouseButtons.Right, p3.X, p3.Y);
            Ui.Call(fp, "frmPreset_KeyDown", fp, new KeyEventArgs(Keys.Z));
            // Another region, dropped by "Отмена".
            Mouse(fp, "Up", MouseButtons.Right, p3.X, p3.Y);
            // Cancel drops the placed region and shows the click hint again, so the following Z
            // finds nothing and the count stays at 2.
            Ui.Call(fp, "butCancel_Click", null, EventArgs.Empty);
            Assert.False(fp.butSave.Visible);
            Assert.True(Ui.Get<Label>(fp, "labClick").Visible);
            Ui.Call(fp, "frmPreset_KeyDown", fp, new KeyEventArgs(Keys.Z));   // nothing to save
            Assert.Equal("Набор - \"S\" - (Ячеек : 2)", fm.Text);
            using (var db = new dbCollector())
            {
                var c = db.Cells.OrderBy(x => x.ID).ToList();
                Assert.Equal(2, c.Count);
                Assert.Equal(new object[] { "2", 1 }, new object[] { c[1].cellName, c[1].NN });
                Assert.InRange(c[1].wSrc, c[0].wSrc - 2, c[0].wSrc + 2);
                Assert.InRange(c[1].xSrc + c[1].wSrc / 2, 398, 402);
                Assert.Equal(2, db.Cat4Cell.Count(x => x.cellId == c[1].ID));
            }
            Done(fm);
        }

        [Fact]
        public void SaveWithOptionsStoresTheNameCommentAndCategoriesChosen()
        {
            var fm = MarkedRegion();
            var fp = fm.fp;
            var shown = new List<string>();
            Action<Form> options = f =>
            {
                // The options dialog starts with name "1" and the set's default categories as
                // text.
                shown.Add(Ui.Get<TextBox>(f, "tbName").Text + "|" + Ui.Get<TextBox>(f, "tbCategor").Text);
                Ui.Get<TextBox>(f, "tbName").Text = "пятно";
                Ui.Get<TextBox>(f, "tbComment").Text = "заметка";
                // Queued with BeginInvoke so this answer returns first, and the category dialog
                // opens from the options form's own loop, where Ui.Answer can hand it the next
                // answer.
                f.BeginInvoke(new Action(() =>
                {
                    Ui.Call(f, "butCat_Click", null, EventArgs.Empty);
                    shown.Add(Ui.Get<TextBox>(f, "tbCategor").Text);
                    Ui.Call(f, "butSave_Click", null, EventArgs.Empty);
                }));
            };
            Action<Form> categories = f =>   // "Цвет" → "синий" in frmCat4Cell
            {
                // Selecting rubric row 0 ("Цвет") lists its categories. Ticking "синий" and
                // closing with Cancel still changes the shown text, as asserted below.
                Ui.Get<ListView>(f, "listRubr").Items[0].Selected = true;
                Ui.Get<ListView>(f, "listCateg").Items.Cast<ListViewItem>().Single(i => i.Text == "синий").Checked = true;
                f.DialogResult = DialogResult.Cancel;
            };
            // The answers go to options, categories, then No to the preview question, which is
            // entry 2.
            var seen = Ui.Answer(() => Ui.Call(fp, "butSaveAs_Click", null, EventArgs.Empty), options, categories, Ui.Press(DialogResult.No));
            Assert.Equal(new[] { "1|Цвет - красный\r\nФорма - круг\r\n", "Цвет - синий\r\nФорма - круг\r\n" }, shown);
            Assert.Equal("Окрыть окно просмотра?", seen[2]);
            // Saving from inside the options dialog is expected to leave its DialogResult at OK.
            Assert.Equal(DialogResult.OK, fm.fnco.DialogResult);
            using (var db = new dbCollector())
            {
                var c = db.Cells.Single();
                Assert.Equal(new object[] { "пятно", "заметка", 0, fm.curFileID }, new object[] { c.cellName, c.Comment, c.NN, c.fileId });
                Assert.Equal(new[] { rubr1 + ":" + cat2, rubr2 + ":" + cat3 },
                    db.Cat4Cell.Where(x => x.cellId == c.ID && x.setId == setId).OrderBy(x => x.rubrId).Select(x => x.rubrId + ":" + x.catId));
            }
            // Alt+Z opens the same dialog for the next region; Cancel stores nothing.
            Point p = Screen(fp, 400, 300);
            Mouse(fp, "Up", MouseButtons.Right, p.X, p.Y);
            // Alt+Z opens the same options dialog. Cancel stores no cell and keeps the region
            // ready to save.
            Ui.Answer(() => Ui.Call(fp, "frmPreset_KeyDown", fp, new KeyEventArgs(Keys.Z | Keys.Alt)), Ui.Press(DialogResult.Cancel));
            Assert.Single(new dbCollector().Cells);
            Assert.True(fp.butSave.Visible);
            Done(fm);
        }

        [Fact]
        public void UntickedCategoryLeavesItsRubricUnassignedAndClosingDropsIt()
        {
            var fm = MarkedRegion();
            var fp = fm.fp;
            string shown = null;
            string[] left = null;
            // Only opens the categories and records the text they leave, then cancels, so no cell
            // is stored.
            Action<Form> options = f => f.BeginInvoke(new Action(() =>
            {
                Ui.Call(f, "butCat_Click", null, EventArgs.Empty);
                shown = Ui.Get<TextBox>(f, "tbCategor").Text;
                f.DialogResult = DialogResult.Cancel;
            }));
            Action<Form> untick = f => f.BeginInvoke(new Action(() =>   // "Форма" → its ticked "круг" clicked off, then close
            {
                Ui.Get<ListView>(f, "listRubr").Items.Cast<ListViewItem>().Single(i => i.Text == "Форма").Selected = true;
                Ui.Get<ListView>(f, "listCateg").Items.Cast<ListViewItem>().Single(i => i.Text == "круг").Checked = false;
                f.DialogResult = DialogResult.Cancel;
            }));
            // Answers the warning message, then waits for the category dialog to reopen and
            // records the rubrics it still lists.
            Action<Form> stays = m => OkThen(fm.fcc, f =>
            {
                left = Ui.Get<ListView>(f, "listRubr").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                f.DialogResult = DialogResult.Cancel;
            })(m);
            var seen = Ui.Answer(() => Ui.Call(fp, "butSaveAs_Click", null, EventArgs.Empty), options, untick, stays);
            // Unticking "круг" leaves "Форма" with no category, so a warning appears and, once
            // closed, the rubric is gone from the list and the text.
            Assert.Equal("В рубрике \"Форма\" не назначена категория.", seen[2]);
            Assert.Equal(new[] { "Цвет" }, left);
            Assert.Equal("Цвет - красный\r\n", shown);
            Assert.Empty(new dbCollector().Cells);
            Done(fm);
        }

        [Fact]
        public void ResolutionRefusalsAndCancelCloseTheImage()
        {
            string img;
            var fm = NewMain(out img);
            string bad = Path.Combine(img, "bad.jpg");
            // A text file named .jpg; OK dismisses the "cannot open" message that is entry 1.
            File.WriteAllText(bad, "not an image");
            var seen = Open(fm, bad, Ui.Press(DialogResult.OK));
            Assert.Equal("Невозможно открыть файл bad.jpg.", seen[1]);

            string a = Jpg(img, "a.jpg", 800, 600);
            // Each answer to the reused resolution dialog is refused in turn: empty DPI, a word,
            // and Ignore with nothing ticked. Cancel then gives up.
            seen = Open(fm, a,
                Dpi(""), OkThen(fm.fz, Dpi("триста")), OkThen(fm.fz, TakeLast(false, false)), OkThen(fm.fz, Ui.Press(DialogResult.Cancel)));
            Assert.Equal(new[] { "Нужно обязательно назначить разрешение !", "Неправильно введено значение DPI.", "Нужно выбрать, что берем из последнего файла !" },
                seen.Skip(2));
            // Cancelling the resolution closes the image form and leaves no Files row.
            Assert.True(fm.fp.IsDisposed);
            Assert.Empty(new dbCollector().Files);
            Done(fm);
        }
    }
}
