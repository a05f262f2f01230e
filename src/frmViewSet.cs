/*
 * Lays out the cells of the main form's current set as a grid of image tiles on one bitmap, lets
 * the user zoom, drag and select tiles, and edits the set through the database. Start sizes the
 * view from the form and has to run before CellLoad, which creates the drawing surface that
 * CellLoad draws on. CellLoad reads each cell of fm.curSetID through dbCollector, crops its region
 * from the source image file, draws plate, frame and caption, and writes the plate rectangle and
 * draw number back to the cell. pbView_Paint shows that bitmap at offset x,y and size w,h; the
 * zoom buttons change w and h, and dragging in scroll mode moves x and y. Clicks map back to cells
 * through the stored plate rectangles and update a selection list of draw numbers, and each change
 * reruns CellLoad to redraw.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;


namespace QuavaLor
{
	/// <summary>
	/// Form that shows one set's cells as tiles; it depends on the frmMain passed to it for the
	/// current set id, the cell options form and the window titles.
	/// </summary>
	public class frmViewSet : System.Windows.Forms.Form
	{

        #region Class Level Variables
        /// <summary>
        /// One-pixel pen for the plate and caption frames of every tile.
        /// </summary>
        public Pen pBlack = new Pen(Color.Black, 1);

        frmMain fm;
        /// <summary>
        /// Four-pixel pen for the line drawn along the bottom of each selected plate.
        /// </summary>
        Pen pRed = new Pen(Color.Red, 4);
        private const int SEL_CEL = 2;
        /// <summary>
        /// Width of the pen created and disposed in CellLoad.
        /// </summary>
        private const int CAT_PEN = 7;

        /// <summary>
        /// Zoom steps in pixels; zoomStepY is derived from zoomStepX and the width-to-height ratio
        /// in Start.
        /// </summary>
        int zoomStepX,
            zoomStepY;
        /// <summary>
        /// Height of the caption band added under each plate, used for the frame height and for the
        /// bitmap growth test.
        /// </summary>
        public int NN = 20;

        /// <summary>
        /// kZoom is the drawn width over the layout width; CellSearch scales the stored plate
        /// rectangles by it.
        /// </summary>
        protected double kZoom,
            kW,
            kH;

        /// <summary>
        /// bScroll is set by butScroll to turn clicks into drags; bDown is true only between a
        /// mouse down and up in that mode.
        /// </summary>
        bool
            bScroll = false,
            bDown=false;

        /// <summary>
        /// Last mouse position of a drag; each move shifts the view by the change since this point.
        /// </summary>
        Point
            pDown;
        /// <summary>
        /// Scratch rectangle reused by CellSearch for each hit test.
        /// </summary>
        Rectangle
            rect = new Rectangle();

        /// <summary>
        /// Composite bitmap of all tiles, drawn through grView; both are replaced whenever the
        /// bitmap is regrown.
        /// </summary>
        public Bitmap
            bmpView;
        public Graphics
            grView;
        public int
            curViewWidth,
            curViewHeight;

        float rel;
        /// <summary>
        /// Screen area from Start: form size less 40 pixels of width and 100 of height; rows wrap
        /// against scrWidth.
        /// </summary>
        protected int scrWidth,
             scrHeight;


        /// <summary>
        /// x,y is the paint offset of the bitmap in pbView and w,h its drawn size; widthInit and
        /// heightInit are the layout size that zoom is measured against.
        /// </summary>
        public int
            x,
            y,
            w,
            h,
            widthInit,
            heightInit;

        /// <summary>
        /// Source image of the file whose cells are being drawn, reloaded in CellLoad only when the
        /// file changes.
        /// </summary>
        protected Bitmap
            bmpWork;
        protected Graphics
            grWork;
        protected int MaxHeight;
        private bool bSel = false;
        /// <summary>
        /// Modifier state kept by the key handlers and read by the mouse-down selection logic.
        /// </summary>
        private bool bShift = false;
        private bool bCtrl = false;
        private bool bAlt = false;

        /// <summary>
        /// File name of the last cell hit by CellSearch.
        /// </summary>
        private string strFile;

        public int
            SearchId = 0,
            SearchInd,
            SearchIndLast = 0,
            cellsNN = 0,
            hideSearchId = 0,
            hideCellInd = 0;


        /// <summary>
        /// arrSelCells holds the draw numbers (cell NN) of the selected tiles; arrSelCat holds
        /// category ids whose links mnDelCatFromSet_Click removes.
        /// </summary>
        public ArrayList
            arrSelCells = new ArrayList(),
            arrSelCat = new ArrayList();

        /// <summary>
        /// Scratch list of the category ids linked to one cell, refilled for each cell in
        /// mnDelCatFromSet_Click.
        /// </summary>
        private ArrayList
            arrCatCell = new ArrayList();

        #endregion
        public System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnDelFromSet;
        private System.Windows.Forms.ToolStripMenuItem mnUndoSel;
        private System.Windows.Forms.ContextMenuStrip contextMn;
        private System.Windows.Forms.ToolStripMenuItem contextProperties;


        #region Window Class Members
        protected System.Windows.Forms.Button
        butMin,
        butPl,
        butScroll;
        protected System.Windows.Forms.Label
        lbZoom;
        public System.Windows.Forms.PictureBox
                pbView;
        private System.Windows.Forms.ToolStripMenuItem mnSave;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.ComponentModel.IContainer components = null;
 
        #endregion
        #region Constructors/Destructors
		/// <summary>
		/// Parameterless form at 300 by 200; fm stays null here, so the members that read fm need
		/// the other constructor.
		/// </summary>
		public frmViewSet()
		{
            InitializeComponent();
            this.Width = 300;
            this.Height = 200;
		}

        /// <summary>
        /// Sizes the form to half the width and the full height of the primary screen's working
        /// area before Start reads that size.
        /// </summary>
        public frmViewSet(frmMain FM)
        {
            InitializeComponent();
            this.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height ;
            fm = FM;
        }
        

        #endregion

        #region Window Methods
        /// <summary>
        /// Must run after the form is sized and before CellLoad: it builds bmpView and grView at
        /// the screen area and resets zoom to 100 percent and the offset to zero.
        /// </summary>
        public void Start()
        {
            scrWidth = this.Width - 40;
            w = scrWidth;
            widthInit = w;
            scrHeight = this.Height - 100;
            h = scrHeight;
            heightInit = h;

            // Example: a 700 by 500 form gives scrWidth 660 and scrHeight 400, rel 1.65, and
            // zoomStepY (int)(200 / 1.65 + 0.5) = 121.
            rel = (float)w / h;
            zoomStepX = 200;
            zoomStepY = (int)(zoomStepX / rel + 0.5);

            bmpView = new Bitmap(w, h);
            graphicsNew();
            kZoom = 1;
            x = y = 0;
            lbZoom.Text = (int)(kZoom * 100.0) + "%";
        }

        /// <summary>
        /// Redraws the whole set: each pass clears the layout, draws the cells in query order, and
        /// restarts if the bitmap has to grow, so only the last pass's drawing and stored
        /// rectangles remain.
        /// </summary>
        public void CellLoad()
        {

            // This local x is the tile's left edge in the layout and hides the field x, the paint
            // offset.
            int x = 0,
                maxOS = 0,
                x0 = 0,
                y0 = 0,
                fileId = 0;

            string strFile = "";



            Font destFont = new Font("Lucida Sans Unicode", 10, FontStyle.Regular);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Rectangle cRect = new Rectangle();
            Rectangle cPlate = new Rectangle();

            int yAddL = 0;
            Pen pCat = new Pen(Color.White, CAT_PEN);

            int yAdd = NN;
            int xa;
            cellsNN = 0;
            bool bRestart;

            grView.Clear(Color.White);
            do
            {
                bRestart = false;

                // Every pass, including a restart, begins the layout and the draw numbering from
                // zero.
                y0 = x0 = maxOS = x = cellsNN = 0;
                cPlate.Y = y0;

                using (dbCollector db = new dbCollector())
                {
                    // An empty set leaves the cleared white bitmap, repaints it and releases the
                    // drawing objects before returning.
                    if (db.Cells.Count(p => p.setId == fm.curSetID) == 0)
                    {
                        this.pbView.Invalidate();    
                        destFont.Dispose(); drawBrush.Dispose(); pCat.Dispose();
                        return;
                    }

                    // The first cell of the set gives the reference scale; a set with no cells
                    // returned early above.
                    Cells z = db.Cells.First(p => p.setId == fm.curSetID);

                    int sc = z.iScale;

                    var query = db.Cells.Where(p => p.setId == fm.curSetID);
                    foreach (Cells cell in query)
                    {

                        int x1 = cell.xSrc,
                            y1 = cell.ySrc,
                            wSrc = cell.wSrc,
                            hSrc = cell.hSrc,
                            id = cell.ID,
                            scale = cell.iScale;
                        string pName = cell.cellName;
                        int cellNN = cell.NN;

                        // Tiles are scaled to the first cell's scale; for example sc 4 and a cell
                        // scale of 2 give f = 2, so a 100-pixel-wide source region becomes a
                        // 200-pixel plate.
                        float f = ((float)sc) / scale;

                        // The source image is reopened only when a cell's file differs from the
                        // previous cell's, and the previous image and its Graphics are disposed
                        // first.
                        if (fileId != (int)cell.fileId)
                        {
                            fileId = (int)cell.fileId;

                            Files f2 = db.Files.Where(p => p.ID == fileId).First();
                            strFile = f2.FileName;
                            if (grWork != null)
                                grWork.Dispose();
                            if (bmpWork != null)
                                bmpWork.Dispose();
                            bmpWork = (Bitmap)System.Drawing.Image.FromFile(strFile);
                            grWork = System.Drawing.Graphics.FromImage(bmpWork);
                            grWork.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            grWork.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                        }

                        cRect.Width = (int)(wSrc * f);
                        cPlate.Width = (int)(wSrc * f);
                        cPlate.Height = (int)(hSrc * f);

                        // Widening widthInit or heightInit here changes kZoom, kW and kH computed
                        // after the loop; the view bitmap is recreated at the new widthInit and
                        // heightInit, shown at that size, and the layout restarts from the first
                        // cell as it does below.
                        if (cPlate.Width > widthInit || cPlate.Height > heightInit)
                        {
                            if(cPlate.Width>widthInit)  widthInit=cPlate.Width;
                            if(cPlate.Height>heightInit) heightInit=cPlate.Height;
                            bmpView.Dispose();
                            bmpView = new Bitmap(widthInit, heightInit);
                            graphicsNew();
                            w = bmpView.Width;
                            h = bmpView.Height;
                            rel = (float)w / h;
                            bRestart = true;
                            break;
                        }

                        // Row wrap tests the running row width against scrWidth; the first tile of
                        // a new row starts the new running width (x0 = its plate width).
                        if (x0 + cPlate.Width > scrWidth)
                        {
                            x = 0;
                            y0 = y0 + maxOS;
                            maxOS = 0;
                            cPlate.Y = y0;

                            x0 = cPlate.Width;
                        }
                        else
                            x0 = x0 + cPlate.Width;
                        cRect.X = xa = x;
                        cPlate.X = xa;
                        cRect.Y = xa = y0;
                        cPlate.Y = xa;
                        // The frame spans the plate plus the caption band; maxOS keeps the tallest
                        // frame in the row as the step to the next row.
                        cRect.Height = cPlate.Height + yAdd;

                        if (cRect.Height > maxOS)
                            maxOS = cRect.Height;
                        // When a tile's bottom (plate top + plate height + caption band NN) would
                        // pass the view bitmap, the bitmap is regrown to that height and the whole
                        // layout restarts from the first cell, so every tile is drawn onto the new
                        // bitmap.
                        if (cPlate.Y + cPlate.Height + NN > bmpView.Height)
                        {
                            bmpView.Dispose();
                            bmpView = new Bitmap(widthInit, cPlate.Y + cPlate.Height + NN);
                            graphicsNew();
                            w = bmpView.Width;
                            h = bmpView.Height;
                            rel = (float)w / h;
                            bRestart = true;
                            break;
                        }


                        // Copies the wSrc by hSrc source region into the plate, scaling it by f,
                        // then frames plate and caption and writes the cell name under the plate.
                        grView.DrawImage(bmpWork, cPlate, x1, y1, wSrc, hSrc, GraphicsUnit.Pixel);
                        grView.DrawRectangle(pBlack, cPlate);
                        grView.DrawRectangle(pBlack, cRect);
                        grView.DrawString(pName, destFont, drawBrush, x + 2, cPlate.Bottom + 1);

                        // The selection test uses the draw number stored by the previous layout,
                        // read before it is rewritten below.
                        if (arrSelCells.Contains(cellNN))
                            grView.DrawLine(pRed, new Point(cPlate.X, cPlate.Y + cPlate.Height - 2), new Point(cPlate.X + cPlate.Width, cPlate.Y + cPlate.Height - 2));


                        // Each cell's plate rectangle and new draw number are saved at once, so
                        // CellSearch and the delete handlers find the positions and numbers just
                        // drawn.
                        x = x + cRect.Width;
                        cell.xPlate = cPlate.X;
                        cell.yPlate = cPlate.Y;
                        cell.wPlate = cPlate.Width;
                        cell.hPlate = cPlate.Height;
                        cell.NN = cellsNN;

                        db.Entry(cell).State = EntityState.Modified;
                        db.SaveChanges();
                        cellsNN++;

                        xa = cRect.Left;
                        yAddL = cRect.Bottom - 4;
                    }
                }
            } while (bRestart);
            destFont.Dispose(); drawBrush.Dispose(); pCat.Dispose();

            // kZoom compares the current bitmap width with the layout width; kW and kH are the
            // layout size over the screen size.
            kZoom = (double)w / widthInit;
            kW = (double)widthInit / scrWidth;
            kH = (double)heightInit / scrHeight;

            lbZoom.Text = (int)(kZoom * 100) + "%";

            pbView.Invalidate();

            // The scroll button appears only when the drawn size exceeds the screen area from
            // Start.
            if (w > scrWidth || h > scrHeight)
                butScroll.Visible = true;
            else
                butScroll.Visible = false;
        }

        /// <summary>
        /// Stretches the composite bitmap to w by h at offset x,y, so zoom and drag only change
        /// these four fields.
        /// </summary>
        protected void pbView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
                e.Graphics.DrawImage(bmpView, x, y, w, h);
        }

        /// <summary>
        /// Example: w 600 with rel 1.5 becomes 800, h (int)(800 / 1.5 + 0.5) = 533, and with
        /// widthInit 600 the label shows 133%.
        /// </summary>
        protected void butPl_Click(object sender, System.EventArgs e)
        {
            w = w + zoomStepX;
            h = (int)(w / rel + 0.5);
            kZoom = (double)w / widthInit;
            lbZoom.Text = (int)(kZoom * 100) + "%";
            pbView.Invalidate();
        }

        protected void butMin_Click(object sender, System.EventArgs e)
        {
            // A click that would bring w to zero or below is not taken.
            if (w <= zoomStepX) return;
            w = w - zoomStepX;
            h = (int)(w / rel + 0.5);
            kZoom = (double)w / widthInit;
            lbZoom.Text = (int)(kZoom * 100) + "%";
            pbView.Invalidate();
        }

        public void SetToView()
        {
        }

        public void graphicsNew()
        {
            if (grView != null)
                grView.Dispose();
            grView = System.Drawing.Graphics.FromImage(bmpView);
            grView.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grView.Clear(Color.White);
        }
        #endregion

        #region Window Event Handlers



        /// <summary>
        /// In scroll mode a press starts a drag; otherwise it finds the clicked cell, then a left
        /// click edits the selection and redraws, and any other button opens cell options.
        /// </summary>
        public virtual void pbView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bScroll)
            {
                bDown = true;
                pDown = new Point(e.X, e.Y);
            }
            else
            {
                // CellSearch returns the cell's database id, or -1 when the click is on no plate.
                SearchId = CellSearch(e.X, e.Y);
                if (SearchId != -1)
                {
                    int cellNN;
                    using (dbCollector db = new dbCollector())
                    {
                        // The cell name goes to the main form and the stored draw number is the
                        // key used in the selection list.
                        var query = db.Cells.Find(SearchId);
                            fm.curCellName = query.cellName; 
                        cellNN = query.NN;
                    }
                    if (e.Button == MouseButtons.Left)
                    {

                        // Without modifiers, or with an empty selection, a click toggles: an
                        // unselected tile becomes the only selection and a selected one is
                        // removed.
                        if ((!bShift && !bCtrl) || (arrSelCells.Count == 0))
                        {
                            if (!arrSelCells.Contains(cellNN))
                            {
                                arrSelCells.Clear();
                                arrSelCells.Add(cellNN);
                                mnDelFromSet.Visible = true;
                            }
                            else
                            {
                                    arrSelCells.Remove(cellNN);
                                    if (arrSelCells.Count == 0)
                                    {
                                        mnDelFromSet.Visible = false;
                                    }
                            }

                            if (arrSelCells.Count != 0)
                            {
                                mnUndoSel.Visible = true;
                            }
                            else
                            {
                                mnUndoSel.Visible = false;
                            }
                        }
                        // With Ctrl held the clicked number is appended to the selection.
                        if (bCtrl)
                        {
                                    arrSelCells.Add(cellNN);
                        }

                        // Shift extends from the first selected number down to the clicked one, or
                        // from the last selected number (the clicked one if lower) up to it;
                        // existing entries are not removed, so numbers can repeat.
                        if (bShift)
                        {
                            if (arrSelCells.Count != 0)
                            {
                                int index, n;
                                // Example: a selection of [5] and a click on 2 adds 5, 4, 3 and 2.
                                index = (int)arrSelCells[0];
                                    if (index > cellNN)
                                {
                                    n = index;
                                    for (; n >= cellNN; n--)
                                    {
                                        arrSelCells.Add(n);
                                    }
                                }
                                else
                                {
                                    n = Math.Min((int)arrSelCells[arrSelCells.Count - 1], cellNN);
                                    for (; n <= cellNN; n++)
                                    {
                                        arrSelCells.Add(n);
                                    }
                                }
                            }
                        }
                        CellLoad();
                    }
                    else
                    {
                        // The cell options form is created on first use, recreated when it exists
                        // but is hidden, and reloaded with the new cell when it is already
                        // visible.
                        if (fm.fco == null)
                        {
                            fm.fco = new frmCellOptions(fm, SearchId);
                            fm.fco.Show();
                        }
                        else
                        {
                            if (!fm.fco.Visible)
                            {
                                fm.fco.Dispose();
                                fm.fco = new frmCellOptions(fm, SearchId);
                                fm.fco.Show();
                            }
                            else
                            {
                                fm.fco.coLoad(SearchId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dragging along an axis only happens when the drawn size exceeds the picture box; the
        /// offset is kept between pbView size minus drawn size and zero, so for width 600 and w 800
        /// x stays within -200 to 0.
        /// </summary>
        protected void pbView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (bDown)
            {
                if (pbView.Width < w)
                {
                    x = x + e.X - pDown.X;
                    if (x > 0) x = 0;
                    if (x < pbView.Width-w) x = pbView.Width-w;
                }
                if (pbView.Height < h)
                {
                    y = y + e.Y - pDown.Y;
                    if (y > 0) y = 0;
                    if (y < pbView.Height-h) y = pbView.Height-h;
                }
                pDown = new Point(e.X, e.Y);
                pbView.Invalidate();
            }
        }

        protected void pbView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bDown = false;
        }

        /// <summary>
        /// When the user finishes resizing, the scroll button shows only if the drawn bitmap no
        /// longer fits the picture box.
        /// </summary>
        protected void frmViewSet_ResizeEnd(object sender, System.EventArgs e)
        {
            if (pbView.Width < w || pbView.Height < h)
            {
                butScroll.Visible = true;
            }
            else
            {
                butScroll.Visible = false;
            }
        }

        /// <summary>
        /// A picture box larger than the drawing centres it: width 800 and w 600 give x = 100; an
        /// axis that does not fit keeps its offset.
        /// </summary>
        protected void frmViewSet_SizeChanged(object sender, System.EventArgs e)
        {
            int xN, yN;
            if (pbView.Width > w)
            {
                xN = (pbView.Width - w) / 2;
                if(xN>0)
                    x = xN;
            }
            if (pbView.Height > h)
            {
                yN = (pbView.Height - h) / 2;
                if (yN > 0)
                    y = yN;
            }
            pbView.Invalidate();
        }

        /// <summary>
        /// Returns the id of the first cell in query order whose zoomed and shifted plate contains
        /// the point, or -1.
        /// </summary>
        private int CellSearch(int xx, int yy)
        {
            // The plates are zoomed and shifted as pbView_Paint draws them, so the click is tested
            // as it is.
            using (dbCollector db = new dbCollector())
            {
                var query = db.Cells.Where(p => p.setId == fm.curSetID);
                foreach (Cells w in query)
                {
                    rect.X = (int)(w.xPlate * kZoom)+x;
                    rect.Y = (int)(w.yPlate * kZoom)+y;
                    rect.Width = (int)(w.wPlate * kZoom);
                    rect.Height = (int)(w.hPlate * kZoom);
                    if (rect.Contains(xx, yy))
                    {

                        Files f = db.Files.Where(p => p.ID == w.fileId).First();
                        strFile = f.FileName;

                        return w.ID;

                    }
                }

            }
            return -1;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees keys before its controls; any
        /// key release clears all three flags.
        /// </summary>
        protected void frmViewSet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift) bShift = true;
            if (e.Control) bCtrl = true;
            if (e.Alt) bAlt = true;
        }

        protected void frmViewSet_KeyUp(object sender, KeyEventArgs e)
        {
            bShift = false;
            bCtrl = false;
            bAlt = false;
        }


        /// <summary>
        /// After the deletions the selection and its menu items are cleared, the cell count in the
        /// window titles is updated, and CellLoad renumbers the remaining tiles from zero.
        /// </summary>
        private void mnDelFromSet_Click(object sender, System.EventArgs e)
        {

            using (dbCollector db = new dbCollector())
            {
                // Each selected draw number, once even if listed twice, is resolved to a cell of the
                // current set; its category links are removed with it, and all deletions commit in
                // one SaveChanges.
                foreach (int n in arrSelCells.Cast<int>().Distinct())
                {
                    var c = db.Cells.First(p => p.NN == n && p.setId == fm.curSetID);
                    db.Cells.Remove(c);
                    fm.curCellCount--;
                    var is4C = db.Cat4Cell.Where(p => p.cellId == c.ID);
                    foreach (Cat4Cell ic in is4C)
                    {
                        db.Cat4Cell.Remove(ic);
                    }
                }
                db.SaveChanges();
            }

            arrSelCells.Clear();
            mnDelFromSet.Visible = false;
            mnUndoSel.Visible = false;


            fm.textCell = " - (Ячеек : " + fm.curCellCount.ToString() + ")";
            fm.Text = fm.textSet + fm.textCell;
            fm.fvs.Text = fm.textSet + fm.textCell;
            CellLoad();
        }
        
        /// <summary>
        /// For each selected draw number, collects the category ids linked to that cell in the
        /// current set and removes the links whose category is in arrSelCat, saving once per cell.
        /// </summary>
        private void mnDelCatFromSet_Click(object sender, System.EventArgs e)
        {
            int cellId = 0;
            Cat4Cell db4Cell;
            using (dbCollector db = new dbCollector())
            {
                foreach (int cell in arrSelCells)
                {
                    var c = db.Cells.First(p => p.NN == cell && p.setId==fm.curSetID);
                    cellId = c.ID;

                    arrCatCell.Clear();

                    var cat4Cell = db.Cat4Cell.Where(p => p.cellId == cellId  && p.setId == fm.curSetID);
                    foreach (Cat4Cell cc in cat4Cell)
                    {
                        arrCatCell.Add(cc.catId);
                    }

                    foreach (int cat in arrSelCat)
                    {
                        if (arrCatCell.Contains(cat))
                        {
                            db4Cell = db.Cat4Cell.First(p => p.catId == cat && p.cellId == cellId);
                            db.Cat4Cell.Remove(db4Cell);
                        }
                        
                    }
                    db.SaveChanges();
                }
            }
            CellLoad();
        }

        /// <summary>
        /// Clears the selection, hides both selection menu items and redraws so the red underlines
        /// disappear.
        /// </summary>
        private void mnUndoSel_Click(object sender, System.EventArgs e)
        {
            arrSelCells.Clear();
            mnDelFromSet.Visible = false;
            mnUndoSel.Visible = false;

            CellLoad();
        }

        /// <summary>
        /// The cursor shape is the toggle state: the hand cursor with a red button means drag mode,
        /// the default cursor with a pink button means selection mode.
        /// </summary>
        private void butScroll_Click(object sender, System.EventArgs e)
        {
            if (pbView.Cursor == Cursors.Default)
            {
                pbView.Cursor = Cursors.Hand;
                butScroll.BackColor = Color.Red;
                bScroll = true;
            }
            else
            {
                pbView.Cursor = Cursors.Default;
                butScroll.BackColor = Color.Pink;
                bScroll = false;
            }

        }

        /// <summary>
        /// Saves the composite bitmap at its layout size, not the zoomed size shown on screen.
        /// </summary>
        private void mnSave_Click(object sender, System.EventArgs e)
        {
            dlgSave.Filter = "Файлы TIFF (*.tiff)|*.tiff|Файлы JPG (*.jpg)|*.jpg";
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                string strFile = dlgSave.FileName;
                // The format comes from the extension: .jpg gives JPEG, anything else TIFF.
                bmpView.Save(strFile, strFile.ToLower().EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Tiff);
            }
        }
        /// <summary>
        /// Closing this view also closes the cell options form if it is showing.
        /// </summary>
        public void frmViewSet_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (fm.fco!=null &&  fm.fco.Visible)
                fm.fco.Close();
        }

		
		/// <summary>
		/// Also releases the source image and its Graphics left from the last CellLoad.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
                if (grWork != null) grWork.Dispose();
                if (bmpWork != null) bmpWork.Dispose();
			}
			base.Dispose( disposing );
        }
        #endregion 

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the menu, zoom and scroll buttons, zoom label and picture box, docks pbView to
        /// fill the form, and wires the mouse, paint, key, resize and closing handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewSet));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lbZoom = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnDelFromSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUndoSel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.butScroll = new System.Windows.Forms.Button();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.butPl = new System.Windows.Forms.Button();
            this.butMin = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.contextMn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 449);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(654, 67);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // lbZoom
            // 
            this.lbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbZoom.AutoSize = true;
            this.lbZoom.BackColor = System.Drawing.Color.White;
            this.lbZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbZoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbZoom.Location = new System.Drawing.Point(113, 480);
            this.lbZoom.Name = "lbZoom";
            this.lbZoom.Size = new System.Drawing.Size(2, 15);
            this.lbZoom.TabIndex = 4;
            this.lbZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnDelFromSet,
            this.mnUndoSel,
            this.mnSave});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(654, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnDelFromSet
            // 
            this.mnDelFromSet.Name = "mnDelFromSet";
            this.mnDelFromSet.Size = new System.Drawing.Size(121, 20);
            this.mnDelFromSet.Text = "Удалить из набора";
            this.mnDelFromSet.Visible = false;
            this.mnDelFromSet.Click += new System.EventHandler(mnDelFromSet_Click);
            // 
            // mnUndoSel
            // 
            this.mnUndoSel.Name = "mnUndoSel";
            this.mnUndoSel.Size = new System.Drawing.Size(114, 20);
            this.mnUndoSel.Text = "Снять выделение";
            this.mnUndoSel.Visible = false;
            this.mnUndoSel.Click += new System.EventHandler(mnUndoSel_Click);
            // 
            // mnSave
            // 
            this.mnSave.Name = "mnSave";
            this.mnSave.Size = new System.Drawing.Size(77, 20);
            this.mnSave.Text = "Сохранить";
            this.mnSave.Click += new System.EventHandler(this.mnSave_Click);
            // 
            // contextMn
            // 
            this.contextMn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextProperties});
            this.contextMn.Name = "contextMn";
            this.contextMn.Size = new System.Drawing.Size(126, 26);
            // 
            // contextProperties
            // 
            this.contextProperties.Name = "contextProperties";
            this.contextProperties.Size = new System.Drawing.Size(125, 22);
            this.contextProperties.Text = "Свойства";
            // 
            // dlgSave
            // 
            this.dlgSave.Title = "Сохранить файл";
            // 
            // butScroll
            // 
            this.butScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.butScroll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butScroll.BackgroundImage")));
            this.butScroll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.butScroll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butScroll.Location = new System.Drawing.Point(184, 476);
            this.butScroll.Name = "butScroll";
            this.butScroll.Size = new System.Drawing.Size(78, 23);
            this.butScroll.TabIndex = 6;
            this.butScroll.UseVisualStyleBackColor = false;
            this.butScroll.Visible = false;
            this.butScroll.Click += new System.EventHandler(this.butScroll_Click);
            // 
            // pbView
            // 
            this.pbView.BackColor = System.Drawing.Color.DarkGray;
            this.pbView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbView.Location = new System.Drawing.Point(0, 24);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(654, 425);
            this.pbView.TabIndex = 3;
            this.pbView.TabStop = false;
            this.pbView.Paint += new System.Windows.Forms.PaintEventHandler(this.pbView_Paint);
            this.pbView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseDown);
            this.pbView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseMove);
            this.pbView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseUp);
            // 
            // butPl
            // 
            this.butPl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butPl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPl.BackgroundImage")));
            this.butPl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butPl.Location = new System.Drawing.Point(67, 476);
            this.butPl.Name = "butPl";
            this.butPl.Size = new System.Drawing.Size(25, 25);
            this.butPl.TabIndex = 2;
            this.butPl.UseVisualStyleBackColor = true;
            this.butPl.Click += new System.EventHandler(this.butPl_Click);
            // 
            // butMin
            // 
            this.butMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butMin.BackgroundImage")));
            this.butMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butMin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butMin.Location = new System.Drawing.Point(26, 476);
            this.butMin.Name = "butMin";
            this.butMin.Size = new System.Drawing.Size(25, 25);
            this.butMin.TabIndex = 1;
            this.butMin.UseVisualStyleBackColor = true;
            this.butMin.Click += new System.EventHandler(this.butMin_Click);
            // 
            // frmViewSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 516);
            this.Controls.Add(this.butScroll);
            this.Controls.Add(this.lbZoom);
            this.Controls.Add(this.pbView);
            this.Controls.Add(this.butPl);
            this.Controls.Add(this.butMin);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(16, 100);
            this.Name = "frmViewSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmViewSet_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmViewSet_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.frmViewSet_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmViewSet_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmViewSet_KeyUp);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
