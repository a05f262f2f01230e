/*
 * Builds a small database and a three-colour scan for each test, opens the set view or a profile's
 * cards view through the main window's own handlers, and checks layout, drawing, zoom, panning,
 * selection, deletion, cell properties and saving. MakeSet and MakeBigSet write the data before
 * frmMain is created. The view computes each tile's place, which Read fetches back through a fresh
 * context. Press and Click turn that place into screen coordinates with On and call the mouse
 * handler directly, while Ui.Answer closes every modal window the code opens.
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
    /// <summary>
    /// "Сбор данных → Просмотр": the set's tiles, and the cell properties opened from them; and the
    /// cards view of a profile ("Классификация"), which lays out its cells the same way.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Integer division, and every region and expected width below derives from it, so the
        /// layout checks follow the screen the tests run on.
        /// </summary>
        static readonly int W = Screen.PrimaryScreen.WorkingArea.Width / 2;

        /// <summary>
        /// A jpg as wide as the view (half the screen), 100 high, left third red, middle green,
        /// right blue, and a set "Образцы" with one cell per region, stored as frmPreset.AddToSet
        /// stores them: Files row with the full path, cells in image pixels with the file's scale,
        /// the set's rubric "Цвет - Красный" given to each cell. Rubric "Форма" (category "Круг")
        /// exists but is not the set's. A second set "Другой" holds one cell of its own. Returns
        /// the set's cells in order.
        /// </summary>
        static List<Cells> MakeSet(string dir, params Rectangle[] regions)
        {
            string jpg = Path.Combine(dir, "scan.jpg");
            using (var bmp = new Bitmap(W, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // With W = 960 the thirds start at 0, 320 and 640; the blue band's width W - 2*W/3
                // makes it reach the right edge whatever the remainder.
                g.FillRectangle(Brushes.Red, 0, 0, W / 3, 100);
                g.FillRectangle(Brushes.Lime, W / 3, 0, W / 3, 100);
                g.FillRectangle(Brushes.Blue, 2 * W / 3, 0, W - 2 * W / 3, 100);
                bmp.Save(jpg, ImageFormat.Jpeg);
            }
            // The first SaveChanges gives colour and shape their database keys, which the
            // categories and links below need in rubrId.
            using (var db = new dbCollector())
            {
                var set = new Sets { setName = "Образцы" };
                var other = new Sets { setName = "Другой" };
                var colour = new Rubrics { rubrName = "Цвет" };
                var shape = new Rubrics { rubrName = "Форма" };
                var file = new Files { FileName = jpg, iScale = 120, Comment = "", Dpi = 300, Pm = 0 };
                db.Sets.Add(set); db.Sets.Add(other); db.Rubrics.Add(colour); db.Rubrics.Add(shape); db.Files.Add(file);
                db.SaveChanges();
                var red = new Categories { catName = "Красный", rubrId = colour.ID };
                db.Categories.Add(red);
                db.Categories.Add(new Categories { catName = "Синий", rubrId = colour.ID });
                db.Categories.Add(new Categories { catName = "Круг", rubrId = shape.ID });
                // Only "Цвет" is linked to the set, so "Форма" is a rubric the cell dialog can
                // offer to add.
                db.Rubr4Set.Add(new Rubr4Set { setId = set.ID, rubrId = colour.ID });
                db.SaveChanges();
                db.Cat4Set.Add(new Cat4Set { setId = set.ID, rubrId = colour.ID, catId = red.ID });
                var cells = new List<Cells>();
                foreach (Rectangle r in regions)
                    cells.Add(AddCell(db, set.ID, file.ID, r, cells.Count));
                // This cell of the other set has no category; the deletion tests expect it to
                // stay, as Assert.Single(db.Cells) shows.
                AddCell(db, other.ID, file.ID, new Rectangle(0, 0, 50, 50), 0);
                // Each of the set's cells gets the set's category, so a deletion must also remove
                // these rows.
                foreach (Cells c in cells)
                    db.Cat4Cell.Add(new Cat4Cell { setId = set.ID, cellId = c.ID, rubrId = colour.ID, catId = red.ID });
                db.SaveChanges();
                return cells;
            }
        }

        static Cells AddCell(dbCollector db, int setId, int fileId, Rectangle r, int nn)
        {
            // The cell's iScale equals the file's 120, and the tests expect it drawn at its own
            // size; cellDate uses the culture's short date, which the properties test compares in
            // the same format.
            var c = new Cells { setId = setId, xSrc = r.X, ySrc = r.Y, wSrc = r.Width, hSrc = r.Height, iScale = 120, NN = nn,
                cellName = (nn + 1).ToString(), bHide = false, fileId = fileId, cellDate = DateTime.Today.ToString("d") };
            db.Cells.Add(c);
            // Saving each cell at once gives it an ID before the next is added, and later cells
            // get their order from cells.Count.
            db.SaveChanges();
            // Id1 is set only after ID exists; it reaches the database only through a later
            // SaveChanges on the same context, as MakeSet's final one.
            c.Id1 = "MAC" + c.ID;
            return c;
        }

        /// <summary>Opens the set as the user does: Набор → select it → Открыть → "Окрыть окно просмотра?" Yes.</summary>
        static frmViewSet OpenView(frmMain fm, string name)
        {
            // Two modal windows open in turn: the set list, answered by selecting the row, opening
            // it and closing with OK, then the question, answered Yes.
            Ui.Answer(() => Ui.Call(fm, "mnSet_Click", null, EventArgs.Empty), f =>
            {
                var list = Ui.Get<ListView>(f, "listSets");
                list.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                Ui.Call(f, "butOpen_Click", null, EventArgs.Empty);
                f.DialogResult = DialogResult.OK;
            }, Ui.Press(DialogResult.Yes));
            Assert.True(fm.fvs.Visible);
            return fm.fvs;
        }

        static Cells Read(int id)
        {
            // A new context per read returns what the view has stored, such as xPlate, rather than
            // the entity objects MakeSet kept.
            using (var db = new dbCollector()) return db.Cells.Find(id);
        }

        static List<Cat4Cell> CatsOf(int cellId)
        {
            // Ordered by rubric so that "Цвет", created before "Форма", comes first, as the
            // assertions on two categories expect.
            using (var db = new dbCollector()) return db.Cat4Cell.Where(p => p.cellId == cellId).OrderBy(p => p.rubrId).ToList();
        }

        /// <summary>Presses a mouse button on the middle of the cell's tile as drawn now.</summary>
        static void Press(frmViewSet v, int cellId, MouseButtons button)
        {
            // The handler is called directly, with no real mouse event, at the point On computes
            // for the current zoom and pan.
            Point p = On(v.bmpView, v.x, v.y, v.w, v.h, cellId);
            v.pbView_MouseDown(v.pbView, new MouseEventArgs(button, 1, p.X, p.Y, 0));
        }

        /// <summary>Where the middle of the cell's tile is on screen: the picture is drawn at (x, y) stretched to w by h.</summary>
        static Point On(Bitmap bmp, int x, int y, int w, int h, int cellId)
        {
            Cells c = Read(cellId);
            // Picture coordinates are scaled by w/bmp.Width, multiplying before dividing to keep
            // integer precision: a tile middle at 720 in a 960-wide picture shown 1160 wide at x =
            // 0 lands at 720*1160/960 = 870.
            return new Point(x + (c.xPlate + c.wPlate / 2) * w / bmp.Width, y + (c.yPlate + c.hPlate / 2) * h / bmp.Height);
        }

        static void Key(frmViewSet v, Keys keys)
        {
            // Keys.None stands for releasing the keys and calls KeyUp; any other value is passed
            // to KeyDown, with Shift|ShiftKey as a real Shift press reports it.
            Ui.Call(v, keys == Keys.None ? "frmViewSet_KeyUp" : "frmViewSet_KeyDown", v, new KeyEventArgs(keys));
        }

        static Color Middle(frmViewSet v, int cellId)
        {
            Cells c = Read(cellId);
            // Reads the picture itself, in unscaled coordinates, so the result does not depend on
            // zoom or pan.
            return v.bmpView.GetPixel(c.xPlate + c.wPlate / 2, c.yPlate + c.hPlate / 2);
        }

        [Fact]
        public void ViewDrawsTheTilesZoomsPansSelectsDeletesAndSavesThePicture()
        {
            string dir = Ui.FreshDb();
            // With W = 960 the first region spans x 0..480, whose middle 240 is red, and the
            // second spans 480..960, whose middle 720 is blue.
            List<Cells> cells = MakeSet(dir, new Rectangle(0, 10, W / 2, 60), new Rectangle(W / 2, 20, W / 2, 50));
            using (var fm = new frmMain())
            {
                frmViewSet v = OpenView(fm, "Образцы");
                Assert.Equal("Набор - \"Образцы\" - (Ячеек : 2)", v.Text);
                Cells a = Read(cells[0].ID), b = Read(cells[1].ID);
                // Same scale as the file, so each tile keeps its region's size.
                Assert.Equal(new[] { W / 2, 60, W / 2, 50 }, new[] { a.wPlate, a.hPlate, b.wPlate, b.hPlate });
                // Two tiles wider than the view together: the second starts a new row.
                Assert.Equal(new[] { 0, 0, 0, 80 }, new[] { a.xPlate, a.yPlate, b.xPlate, b.yPlate });
                // The tiles were cut from a jpg, so colours are checked with margins rather than
                // exact values.
                Assert.True(Middle(v, a.ID).R > 200 && Middle(v, a.ID).B < 60, "tile 1 is the red region");
                Assert.True(Middle(v, b.ID).B > 200 && Middle(v, b.ID).R < 60, "tile 2 is the blue region");
                // Counts dark pixels in 19 columns of tile b's caption band, from 2 pixels under
                // the tile to NN pixels under it, to show the name was drawn.
                int ink = 0;
                for (int x = b.xPlate + 1; x < b.xPlate + 20; x++)
                    for (int y = b.yPlate + b.hPlate + 2; y < b.yPlate + b.hPlate + v.NN; y++)
                        if (v.bmpView.GetPixel(x, y).GetBrightness() < 0.5) ink++;
                Assert.True(ink > 5, "the name is written under the tile");

                var zoom = Ui.Get<Label>(v, "lbZoom");
                int w0 = v.w;
                // Each plus step adds 200 to the drawn width, and the label shows the truncated
                // percentage: 960 becomes 1160, shown as "120%".
                Ui.Call(v, "butPl_Click", null, EventArgs.Empty);
                Assert.Equal(w0 + 200, v.w);
                Assert.Equal((int)(100.0 * v.w / w0) + "%", zoom.Text);

                // Pan mode is switched on here and off again at 323.
                Ui.Call(v, "butScroll_Click", null, EventArgs.Empty);
                int x0 = v.x;
                // A drag from x 100 to 70 shifts the picture 30 left, and the expected x is never
                // above 0; the later move with no button pressed must not shift it further.
                v.pbView_MouseDown(v.pbView, new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                Ui.Call(v, "pbView_MouseMove", v.pbView, new MouseEventArgs(MouseButtons.Left, 0, 70, 50, 0));
                Ui.Call(v, "pbView_MouseUp", v.pbView, new MouseEventArgs(MouseButtons.Left, 1, 70, 50, 0));
                Ui.Call(v, "pbView_MouseMove", v.pbView, new MouseEventArgs(MouseButtons.None, 0, 10, 50, 0));
                Assert.Equal(Math.Min(x0 - 30, 0), v.x);
                Ui.Call(v, "butScroll_Click", null, EventArgs.Empty);
                // The press in pan mode must not select a tile.
                Assert.Empty(v.arrSelCells);

                // One minus step returns to the original width and "100%".
                Ui.Call(v, "butMin_Click", null, EventArgs.Empty);
                Assert.Equal(w0, v.w);
                Assert.Equal("100%", zoom.Text);

                var del = Ui.Get<ToolStripMenuItem>(v, "mnDelFromSet");
                // Selection stores the cell's NN, boxed in the list, hence the object array; the
                // delete item appears only while something is selected.
                Press(v, b.ID, MouseButtons.Left);
                Assert.Equal(new object[] { b.NN }, v.arrSelCells.ToArray());
                Assert.True(del.Visible);
                // Two pixels above the tile's bottom, a selected tile shows red over what is
                // otherwise the blue region; after undo the pixel is blue again.
                Color line = v.bmpView.GetPixel(b.xPlate + b.wPlate / 2, b.yPlate + b.hPlate - 2);
                Assert.True(line.R > 200 && line.B < 60, "a selected tile is underlined red");
                Ui.Call(v, "mnUndoSel_Click", null, EventArgs.Empty);
                Assert.Empty(v.arrSelCells);
                Assert.False(del.Visible);
                Assert.True(v.bmpView.GetPixel(b.xPlate + b.wPlate / 2, b.yPlate + b.hPlate - 2).B > 200);

                Press(v, b.ID, MouseButtons.Left);
                // Deleting removes the cell and its category rows; one Cat4Cell row remains, tile
                // a's, since the other set's cell never had one.
                Ui.Call(v, "mnDelFromSet_Click", null, EventArgs.Empty);
                using (var db = new dbCollector())
                {
                    Assert.Equal(new[] { a.ID }, db.Cells.Where(p => p.setId == a.setId).Select(p => p.ID));
                    Assert.Single(db.Cat4Cell);
                    Assert.DoesNotContain(db.Cat4Cell, p => p.cellId == b.ID);
                }
                // The main window's count and caption, and the view's caption, follow the
                // deletion.
                Assert.Equal(1, fm.curCellCount);
                Assert.Equal("Набор - \"Образцы\" - (Ячеек : 1)", fm.Text);
                Assert.Equal(fm.Text, v.Text);
                Assert.Empty(v.arrSelCells);

                string png = Path.Combine(dir, "view.jpg");
                // The save dialog is answered with the path; the stored picture must have the view
                // bitmap's size and be a JPEG.
                Ui.Answer(() => Ui.Call(v, "mnSave_Click", null, EventArgs.Empty), Ui.ChooseFile(png));
                using (var saved = Image.FromFile(png))
                {
                    Assert.Equal(v.bmpView.Size, saved.Size);
                    Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                }
                v.Close();
            }
        }

        /// <summary>
        /// An answer for frmCat4Cell (modal): after it has loaded, selects rubric row `rubric` and
        /// ticks category `category` as a click does, runs `more`, then closes it.
        /// </summary>
        static Action<Form> Categories(int rubric, string category, Action<Form> more = null)
        {
            // The answer is posted rather than run in the timer tick, so it runs once the modal
            // form is shown and its message loop runs; Close then ends the dialog.
            return f => f.BeginInvoke(new Action(() =>
            {
                // A negative rubric skips ticking, for callers that only need the extra steps in
                // more.
                if (rubric >= 0) Tick(f, rubric, category);
                if (more != null) more(f);
                f.Close();
            }));
        }

        static void Tick(Form f, int rubric, string category)
        {
            var rubr = Ui.Get<ListView>(f, "listRubr");
            // Clearing first leaves exactly one rubric row selected before the category list is
            // read.
            rubr.SelectedItems.Clear();
            rubr.Items[rubric].Selected = true;
            // First throws when the category is not listed, which fails the test instead of
            // ticking nothing.
            if (category != null) Ui.Get<ListView>(f, "listCateg").Items.Cast<ListViewItem>().First(i => i.Text == category).Checked = true;
        }

        static string Text(Form f, string box)
        {
            return Ui.Get<TextBox>(f, box).Text;
        }

        [Fact]
        public void CellPropertiesStoreACategoryChangeAndThenARenameWithAnAddedRubric()
        {
            string dir = Ui.FreshDb();
            List<Cells> cells = MakeSet(dir, new Rectangle(10, 10, 80, 60), new Rectangle(210, 20, 70, 50));
            using (var fm = new frmMain())
            {
                frmViewSet v = OpenView(fm, "Образцы");
                int id = cells[0].ID;
                // A right press opens the properties window without blocking, so its fields can be
                // read and set directly.
                Press(v, id, MouseButtons.Right);
                frmCellOptions co = fm.fco;
                Assert.True(co.Visible && !co.Modal);
                // Each category line ends with \r\n, including the last one.
                Assert.Equal(new[] { "1", "Образцы", Path.Combine(dir, "scan.jpg"), DateTime.Today.ToString("d"), "Цвет - Красный\r\n" },
                    new[] { Text(co, "tbName"), Text(co, "tbSet"), Text(co, "tbFile"), Text(co, "tbDate"), Text(co, "tbCategor") });

                // A change of category alone is asked about and stored.
                Ui.Answer(() => Ui.Call(co, "butCat_Click", null, EventArgs.Empty), Categories(0, "Синий"));
                Assert.Equal("Цвет - Синий\r\n", Text(co, "tbCategor"));
                // Closing after a change asks to save; Yes stores the new category in place of
                // "Красный".
                var seen = Ui.Answer(() => co.Close(), Ui.Press(DialogResult.Yes));
                Assert.Equal("Сохранить изменение свойств ячейки ?", seen[0]);
                Assert.Equal(new[] { "Синий" }, CatsOf(id).Select(c => Category(c.catId)));

                // Rename, comment, and a rubric added through frmRubricsAdd(fm, false) with its category.
                Press(v, id, MouseButtons.Right);
                co = fm.fco;
                Ui.Get<TextBox>(co, "tbName").Text = "Пятно";
                Ui.Get<TextBox>(co, "tbComment").Text = "край листа";
                // The first answer handles frmCat4Cell; inside it butRubrAdd_Click opens a second
                // modal window, which the second answer handles while the first is still open, and
                // only then does Tick set row 1, the added rubric, to "Круг".
                Ui.Answer(() => Ui.Call(co, "butCat_Click", null, EventArgs.Empty),
                    Categories(-1, null, f => { Ui.Call(f, "butRubrAdd_Click", null, EventArgs.Empty); Tick(f, 1, "Круг"); }),
                    f => f.BeginInvoke(new Action(() =>
                    {
                        Assert.Equal("Рубрики для ячейки", f.Text);
                        var list = Ui.Get<ListView>(f, "listRubr");
                        // Only "Форма" is offered, as "Цвет" is already the cell's rubric; this
                        // answer does not close the window, so the test relies on butAdd_Click
                        // ending it.
                        Assert.Equal(new[] { "Форма" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                        list.Items[0].Checked = true;
                        Ui.Call(f, "butAdd_Click", null, EventArgs.Empty);
                    })));
                Assert.Equal("Цвет - Синий\r\nФорма - Круг\r\n", Text(co, "tbCategor"));
                Ui.Answer(() => co.Close(), Ui.Press(DialogResult.Yes));
                Cells c1 = Read(id);
                Assert.Equal(new[] { "Пятно", "край листа" }, new[] { c1.cellName, c1.Comment });
                Assert.Equal(new[] { "Синий", "Круг" }, CatsOf(id).Select(c => Category(c.catId)));
                // The second cell's categories are untouched by the first cell's edits.
                Assert.Equal(new[] { "Красный" }, CatsOf(cells[1].ID).Select(c => Category(c.catId)));
                v.Close();
            }
        }

        static string Category(int id)
        {
            using (var db = new dbCollector()) return db.Categories.Find(id).catName;
        }

        [Fact]
        public void SavePromptCancelKeepsThePropertiesOpenAndNoDropsTheEdits()
        {
            string dir = Ui.FreshDb();
            List<Cells> cells = MakeSet(dir, new Rectangle(10, 10, 80, 60));
            using (var fm = new frmMain())
            {
                frmViewSet v = OpenView(fm, "Образцы");
                int id = cells[0].ID;
                Press(v, id, MouseButtons.Right);
                frmCellOptions co = fm.fco;
                Ui.Get<TextBox>(co, "tbName").Text = "Другое";
                // Selecting rubric row 0 and removing it leaves the cell without categories in the
                // dialog, not yet in the database.
                Ui.Answer(() => Ui.Call(co, "butCat_Click", null, EventArgs.Empty),
                    Categories(-1, null, f => { Tick(f, 0, null); Ui.Call(f, "butRubrDel_Click_1", null, EventArgs.Empty); }));
                Assert.Equal("", Text(co, "tbCategor"));
                // Cancel at the save question keeps the window open; No closes it and drops the
                // edits, so the name and category stay as stored.
                Ui.Answer(() => co.Close(), Ui.Press(DialogResult.Cancel));
                Assert.True(co.Visible);
                Ui.Answer(() => co.Close(), Ui.Press(DialogResult.No));
                Assert.False(co.Visible);
                Assert.Equal("1", Read(id).cellName);
                Assert.Equal(new[] { "Красный" }, CatsOf(id).Select(c => Category(c.catId)));
                v.Close();
            }
        }

        [Fact]
        public void ShiftAndCtrlClicksSelectTilesAndDeletingThemAllEmptiesTheSet()
        {
            string dir = Ui.FreshDb();
            // The fourth region sits below the others, so its tile may be placed apart from them
            // while its NN still comes last.
            List<Cells> cells = MakeSet(dir, new Rectangle(0, 0, 40, 40), new Rectangle(100, 0, 40, 40),
                new Rectangle(200, 0, 40, 40), new Rectangle(50, 50, 40, 40));
            using (var fm = new frmMain())
            {
                frmViewSet v = OpenView(fm, "Образцы");
                // NN values are read back as stored, since the selection assertions compare
                // against them.
                int[] nn = cells.Select(c => Read(c.ID).NN).ToArray();
                // A click on the last tile, then a Shift-click on the second, selects every NN
                // between them; Distinct allows the list to hold a value more than once.
                Press(v, cells[3].ID, MouseButtons.Left);
                Key(v, Keys.Shift | Keys.ShiftKey);
                Press(v, cells[1].ID, MouseButtons.Left);
                Key(v, Keys.None);
                Assert.Equal(new[] { nn[1], nn[2], nn[3] }, v.arrSelCells.Cast<int>().Distinct().OrderBy(n => n));
                // A Ctrl-click adds the first tile without dropping the range, so every tile of
                // the set is selected.
                Key(v, Keys.Control | Keys.ControlKey);
                Press(v, cells[0].ID, MouseButtons.Left);
                Key(v, Keys.None);
                Assert.Equal(nn, v.arrSelCells.Cast<int>().Distinct().OrderBy(n => n));
                Ui.Call(v, "mnDelFromSet_Click", null, EventArgs.Empty);
                using (var db = new dbCollector())
                {
                    // The set is emptied; only the other set's cell remains, and no category row
                    // is left.
                    Assert.Empty(db.Cells.Where(p => p.setId == cells[0].setId));
                    Assert.Single(db.Cells);
                    Assert.Empty(db.Cat4Cell);
                }
                Assert.Equal(0, fm.curCellCount);
                Assert.Equal("Набор - \"Образцы\" - (Ячеек : 0)", v.Text);
                v.Close();
            }
        }

        /// <summary>
        /// Tiles 1 and 2 small (red, blue), 3 cut from a scan three times coarser so it is drawn
        /// three times as large and wider than the view, 4 and 5 nearly as wide as the image.
        /// </summary>
        static List<Cells> MakeBigSet(string dir)
        {
            // With W = 960 the third region is 460 wide, which is 1380 once drawn three times
            // larger; the fourth and fifth are 950 wide.
            List<Cells> cells = MakeSet(dir, new Rectangle(0, 0, 100, 40), new Rectangle(W - 50, 0, 40, 40),
                new Rectangle(W / 3 + 10, 0, W / 2 - 20, 30), new Rectangle(0, 50, W - 10, 40), new Rectangle(0, 0, W - 10, 40));
            Rescale(cells[2].ID);
            return cells;
        }

        static void Rescale(int id)
        {
            using (var db = new dbCollector())
            {
                Cells c = db.Cells.Find(id);
                // 40 against the file's 120 makes the cell's pixels three times coarser, so it is
                // drawn three times as large.
                c.iScale = 40;
                // Marking the entry Modified makes SaveChanges update the row fetched by Find.
                db.Entry(c).State = System.Data.EntityState.Modified;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Adds to the set rows of single wide cells, then a cell of the coarser scan 240 by 270,
        /// so that its top lies where its unscaled height would still fit a picture that high.
        /// </summary>
        static int AddLow(Cells first, int height)
        {
            using (var db = new dbCollector())
            {
                // One filler row per 120 pixels of picture height beyond 400: a height of 1000
                // gives 5 rows, each a 100-high cell nearly as wide as the image.
                for (int i = 0; i < (height - 400) / 120; i++) AddCell(db, first.setId, (int)first.fileId, new Rectangle(0, 0, W - 10, 100), 9);
                // The last cell is 80 by 90 before Rescale and 240 by 270 after it; AddCell has
                // already saved the cells, so Rescale's own context finds it.
                int id = AddCell(db, first.setId, (int)first.fileId, new Rectangle(W / 3, 0, 80, 90), 9).ID;
                Rescale(id);
                return id;
            }
        }

        static void AssertPlaced(List<Cells> cells, Bitmap bmp, int nn)
        {
            List<Cells> c = cells.Select(p => Read(p.ID)).ToList();
            // Tiles 1 and 2 fill the first row, 40 high, at x 0 and 100; tile 3 is too wide for it
            // and starts the next row at 60, 20 below. Tile 3 is 90 high, so tile 4 starts at 60 +
            // 90 + 20 = 170, and tile 4 is 40 high, so tile 5 starts at 230.
            Assert.Equal(new[] { 0, 100, 0, 0, 0 }, c.Take(5).Select(p => p.xPlate));
            // Each row is as tall as its own tallest tile and caption.
            Assert.Equal(new[] { 0, 0, 60, 170, 230 }, c.Take(5).Select(p => p.yPlate));
            Assert.Equal((int)((W / 2 - 20) * 3f), c[2].wPlate);
            foreach (Cells p in c)
                Assert.True(p.xPlate + p.wPlate <= bmp.Width && p.yPlate + p.hPlate + nn <= bmp.Height, "tile " + p.ID + " and its caption lie on the picture");
            // (20, 20) lies in tile 1's red, (120, 20) in tile 2, cut near the right edge, so
            // blue; 5 pixels inside tile 3's right end at y 100 lies within its row 60..150, on
            // the blue part of its region.
            Color red = bmp.GetPixel(20, 20), blue = bmp.GetPixel(120, 20), end = bmp.GetPixel(c[2].wPlate - 5, 100);
            Assert.True(red.R > 200 && blue.B > 200 && blue.R < 60 && end.B > 200, "the tiles drawn before the large one are kept, and it is whole");
        }

        [Fact]
        public void ALargeTileRestartsTheLayoutAndEveryTileStaysWholeAndClickable()
        {
            string dir = Ui.FreshDb();
            List<Cells> cells = MakeBigSet(dir);
            using (var fm = new frmMain())
            {
                frmViewSet v = OpenView(fm, "Образцы");
                AssertPlaced(cells, v.bmpView, v.NN);
                Press(v, cells[1].ID, MouseButtons.Left);
                Assert.Equal(new object[] { Read(cells[1].ID).NN }, v.arrSelCells.ToArray());

                // A cell saved in the file job reloads the view.
                cells.Add(Read(AddLow(cells[0], v.bmpView.Height)));
                // CellLoad reads the set again, picking up the cell AddLow wrote behind the view's
                // back.
                v.CellLoad();
                AssertPlaced(cells, v.bmpView, v.NN);
                Press(v, cells[4].ID, MouseButtons.Left);
                Assert.Equal(new object[] { Read(cells[4].ID).NN }, v.arrSelCells.ToArray());
                // The low cell must be hit by its computed point, and deleting it must remove only
                // that cell.
                Press(v, cells.Last().ID, MouseButtons.Left);
                Ui.Call(v, "mnDelFromSet_Click", null, EventArgs.Empty);
                Assert.Null(Read(cells.Last().ID));
                Assert.All(cells.Take(cells.Count - 1), c => Assert.NotNull(Read(c.ID)));

                // Ten minus steps from a width near half the screen; the test expects w and h to
                // stay positive and the label never to show a negative percentage.
                for (int i = 0; i < 10; i++) Ui.Call(v, "butMin_Click", null, EventArgs.Empty);
                Assert.True(v.w > 0 && v.h > 0 && !Ui.Get<Label>(v, "lbZoom").Text.StartsWith("-"), "zoomed out to " + v.w + "x" + v.h);
                v.Close();
            }
        }

        [Fact]
        public void CardsOfAProfileKeepEveryCardWholeAndClickableAndAnEmptyNodeTakesClicks()
        {
            string dir = Ui.FreshDb();
            List<Cells> cells = MakeBigSet(dir);
            using (var db = new dbCollector())
            {
                var prof = new Profilies { profName = "Все" };
                db.Profilies.Add(prof); db.SaveChanges();
                db.ProfiliesSets.Add(new ProfiliesSets { profId = prof.ID, setId = cells[0].setId }); db.SaveChanges();
            }
            using (var fm = new frmMain())
            {
                // The answer's body runs in a posted callback; catching there lets f.Close run so
                // the modal loop ends, and the failure is checked after Answer returns.
                int[] hit = new int[4]; Exception failure = null;
                // Классификация → the profile → Открыть: with no levels its cards view opens.
                Ui.Call(fm, "mnProfil_Click", null, EventArgs.Empty);
                // The profile list is the window mnProfil_Click leaves in fm.fpc; selecting its
                // only row prepares butOpen_Click.
                Ui.Get<ListView>(fm.fpc, "listProfil").Items[0].Selected = true;
                Ui.Answer(() => Ui.Call(fm.fpc, "butOpen_Click", null, EventArgs.Empty), f => f.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The cards view is fm.fvpr, checked while the modal window opened by
                        // butOpen_Click is still up.
                        frmViewProf v = fm.fvpr;
                        AssertPlaced(cells, v.bmpView, v.NN);
                        hit[0] = Click(v, cells[1].ID);
                        // A new result, as a node of the tree gives, with a card low on the picture.
                        cells.Add(Read(AddLow(cells[0], v.bmpView.Height)));
                        // The cards view takes its cells as an ArrayList of IDs rather than
                        // reading a set.
                        v.CellLoad(new System.Collections.ArrayList(cells.Select(c => c.ID).ToList()));
                        AssertPlaced(cells, v.bmpView, v.NN);
                        hit[1] = Click(v, cells[4].ID);
                        hit[2] = Click(v, cells.Last().ID);
                        for (int i = 0; i < 10; i++) Ui.Call(v, "butMin_Click", null, EventArgs.Empty);
                        Assert.True(v.w > 0 && v.h > 0, "zoomed out to " + v.w + "x" + v.h);
                        // A suggested category in the tree has no list of cells: the view is empty.
                        v.CellLoad(null);
                        hit[3] = Click(v, cells[1].ID);
                    }
                    catch (Exception e) { failure = e; }
                    f.Close();
                })));
                Assert.Null(failure);
                Assert.Equal(new[] { cells[1].ID, cells[4].ID, cells.Last().ID, -1 }, hit);
                // Disposes whichever profile windows were created, skipping null ones.
                foreach (Form f in new Form[] { fm.fvpr, fm.fps, fm.fpc }) if (f != null) f.Dispose();
            }
        }

        /// <summary>A left click on the middle of the card as drawn now; returns the card found.</summary>
        static int Click(frmViewProf v, int cellId)
        {
            Point p = On(v.bmpView, v.x, v.y, v.w, v.h, cellId);
            Ui.Call(v, "pbView_MouseDown", v.pbView, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            // SearchId holds the card the mouse handler found at the point.
            return v.SearchId;
        }
    }
}
