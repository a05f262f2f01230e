/*
 * Lays out a list of cell IDs as scaled thumbnails cut from their source plate images into the
 * off-screen bitmap bmpView, writes each thumbnail's position back to the database, and paints
 * that bitmap into pbView at offset x, y and size w, h. Start has to run before CellLoad, because
 * it creates bmpView and grView and sets scrWidth, scrHeight and widthInit, which CellLoad reads.
 * The zoom buttons change w and h while keeping the ratio rel. Once scroll mode is switched on
 * with butScroll, a mouse drag pans the picture; otherwise a mouse-down hit-tests the stored
 * thumbnail rectangles, and a right click opens or reloads the cell options form kept on frmMain.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
// Глобальный просмотр планшета

namespace QuavaLor
{
    public partial class frmViewProf : Form
    {
        public Pen pBlack = new Pen(Color.Black, 1);  // карандаши
        private Pen pRed = new Pen(Color.Red, 4);
        private const int SEL_CEL = 2;    // ячейка выбрана
        private const int CAT_PEN = 7;    // карандаш каталога
        /// <summary>
        /// Items are boxed int cell IDs, because the foreach loops in CellLoad and CellSearch unbox
        /// each one as int. List order sets both the layout order and which cell wins a hit test.
        /// </summary>
        public ArrayList cells;  // спиок ячеек для выбранного профиля
        private frmMain fm;
        /// <summary>
        /// Height in pixels of the caption strip under each thumbnail. It is added to every frame
        /// height and to the bitmap height check.
        /// </summary>
        public int  NN = 20;
        Rectangle rect = new Rectangle();
        int zoomStepX, zoomStepY;
        /// <summary>
        /// Displayed width over canvas width (w / widthInit). CellSearch multiplies the stored
        /// canvas coordinates by it to get screen coordinates.
        /// </summary>
        protected double kZoom;
        protected double kW, kH;   // коэффициенты соотношения фактический-отображенный
        public ArrayList arrSelCells = new ArrayList();  // список выделенных ячеек
        public ArrayList arrSelCat = new ArrayList();    // список выделенных ячеек каталога
        private ArrayList arrCatCell = new ArrayList();   // стек вставленных ячеек
        /// <summary>
        /// bScroll follows the butScroll toggle. bDown is true only between a mouse-down in scroll
        /// mode and the next mouse-up.
        /// </summary>
        private bool bScroll, bDown;
        /// <summary>
        /// Updated on every drag move, so each move pans only by the distance since the previous
        /// event.
        /// </summary>
        private Point pDown;          // начальные координаты мыши

        /// <summary>
        /// Whenever bmpView is replaced, graphicsNew must be called, because grView is bound to the
        /// bitmap it was created from.
        /// </summary>
        public Bitmap bmpView;
        public Graphics grView;
        public int curViewWidth, curViewHeight;
        /// <summary>
        /// Width-to-height ratio of bmpView, so zooming keeps the picture's proportions.
        /// </summary>
        private float rel;

        /// <summary>
        /// View area taken from the form size in Start. scrWidth is the limit at which CellLoad
        /// wraps a row.
        /// </summary>
        protected int scrWidth, scrHeight;
        /// <summary>
        /// x, y is where bmpView's top-left corner is drawn inside pbView, and w, h is its drawn
        /// size. CellLoad has locals named w and h, so inside it the fields are reached as this.w
        /// and this.h.
        /// </summary>
        public int x, y, w, h;
        /// <summary>
        /// Canvas size. CellLoad enlarges it so that the widest and tallest scaled cell fits.
        /// </summary>
        public int widthInit, heightInit;
        /// <summary>
        /// The plate image currently loaded. It is reloaded only when the fileId changes between
        /// consecutive cells.
        /// </summary>
        protected Bitmap bmpWork;
        protected Graphics grWork;
        protected int MaxHeight;
        private bool bSel;
        private bool bShift, bCtrl, bAlt;
        private string strFile;
        public int SearchId;  
        public int SearchInd, SearchIndLast; 
        public int cellsNN;  // индекс для коэффициентной записи 
        public int hideSearchId;  // индекс для найденных скрытых файлов
        public int hideCellInd;
        /// <summary>
        /// Keeps the main form for its shared fields. No bitmaps exist until Start is called.
        /// </summary>
        public frmViewProf(frmMain FM)
        {
            InitializeComponent();
            fm = FM;
        }
        // Показать профиль планшета
        public void CellLoad(ArrayList cc)
        {
            // Top-left corner, in canvas pixels, where the next thumbnail frame goes.
            int plus_x, plus_y;
            int x_w_max;   // заполненная ширина строки
            int h_max;     // высота строки
            string s = "";
            Font ft = new Font("Lucida Sans Unicode", 10);
            SolidBrush brush = new SolidBrush(Color.Black);

            Rectangle r = new Rectangle();
            Rectangle dstRect = new Rectangle();
            // Extra height added to each frame so the caption fits under the image.
            int plus_h = NN;
            bool bAgain;

            // Tracks which file's plate bmpWork holds. Starting at 0 makes the first cell load its
            // plate unless its fileId is 0.
            int fileId = 0;
                     
            cellsNN = 0;  // начало коэффициентов

            // Stored before layout so that CellSearch later hit-tests the same list.
            cells = cc;
            // очистить план
            grView.Clear(Color.White);
            // Layout restarts from the top whenever a cell is larger than the canvas or would run
            // past the bottom of bmpView; the bitmap is regrown first, so each pass fits more rows
            // until one finishes without a break.
            do
            {
                bAgain = false;
                plus_x = plus_y = x_w_max = h_max = 0;
                dstRect.Y = plus_y;

                using (dbCollector db = new dbCollector())
                {
                    // If the table or the list is empty, the view is repainted blank and the
                    // method returns without touching the zoom.
                    if (db.Cells.Count() == 0 || cells == null || cells.Count == 0)
                    {
                        pbView.Invalidate();
                        ft.Dispose(); brush.Dispose();
                        return;
                    }
                    // масштаб
                    int i = (int)cells[0];
                    // First throws if the first ID is missing from the table, while later missing
                    // IDs are skipped by FirstOrDefault.
                    Cells c = db.Cells.First(p => p.ID == i);
                    // Every cell is scaled to the first cell's scale.
                    int w_scale = c.iScale;

                    // циклическая обработка ячеек
                    foreach (int o in cells)
                    {
                        Cells cc1 = db.Cells.FirstOrDefault(p => p.ID == o);
                        if (cc1 == null) continue;

                        int dat_x = cc1.xSrc;
                        int dat_y = cc1.ySrc;
                        int w = cc1.wSrc;
                        int h = cc1.hSrc;
                        int k_scale = cc1.iScale;
                        string cellName = cc1.cellName;

                        // Example: w_scale 2, k_scale 4 and a source width of 400 give kk 0.5 and
                        // a thumbnail 200 wide. The float cast keeps the ratio from being
                        // integer-divided to 0.
                        float kk = (float)w_scale / k_scale;
  
                        if (fileId != cc1.fileId)
                        {
                            fileId = (int)cc1.fileId;
                            Files ff = db.Files.First(p => p.ID == fileId);
                            s = ff.FileName;
                            // загрузка картинки планшета
                            if (grWork != null) grWork.Dispose();
                            if (bmpWork != null) bmpWork.Dispose();
                            bmpWork = (Bitmap)Image.FromFile(s);
                            grWork = Graphics.FromImage(bmpWork);
                            grWork.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            grWork.CompositingMode = CompositingMode.SourceCopy;
                        }
                        r.Width = (int)((float)w * kk);
                        dstRect.Width = r.Width;
                        dstRect.Height = (int)((float)h * kk);

                        // Example: a 900-pixel-wide thumbnail on a 626-wide canvas grows widthInit
                        // to 900 and restarts the layout.
                        if (dstRect.Width > widthInit || dstRect.Height > heightInit)
                        {
                            if (dstRect.Width > widthInit) widthInit = dstRect.Width;
                            if (dstRect.Height > heightInit) heightInit = dstRect.Height;
                            // создать нужный растр
                            bmpView.Dispose();
                            bmpView = new Bitmap(widthInit, heightInit);
                            graphicsNew();
                            // Sets the drawn size to the new canvas size, which is 100% zoom.
                            this.w = bmpView.Width;
                            this.h = bmpView.Height;
                            rel = (float)this.w / this.h;
                            bAgain = true;
                            break;
                        }

                        // The row is wrapped when it would run past the view's width.
                        if (x_w_max + dstRect.Width > scrWidth)
                        {
                            plus_x = 0;
                            // The next row starts below the tallest frame of the finished row,
                            // caption included. Example: frames 220 and 320 high move plus_y down
                            // by 320.
                            plus_y += h_max;
                            h_max = 0;
                            dstRect.Y = plus_y;
                            x_w_max = dstRect.Width;
                        }
                        else
                        {
                            x_w_max = x_w_max + dstRect.Width;
                        }
                        r.X = dstRect.X = plus_x;
                        dstRect.Y = plus_y;
                        r.Y = plus_y;
                        r.Height = dstRect.Height + plus_h;

                        // The tracked height is the frame height r.Height, caption included, not
                        // the image height.
                        if (r.Height > h_max) h_max = r.Height;
                        // Uses the scaled height dstRect.Height plus NN for the caption strip.
                        // Example: plus_y 900, dstRect.Height 300, NN 20 needs a bitmap at least
                        // 1220 high.
                        if (plus_y + dstRect.Height + NN > bmpView.Height)
                        {
                            bmpView.Dispose();
                            // The width stays widthInit and the height is exactly enough for this
                            // frame.
                            bmpView = new Bitmap(widthInit, plus_y + dstRect.Height + NN);
                            graphicsNew();
                            this.w = bmpView.Width;
                            this.h = bmpView.Height;
                            rel = (float)this.w / this.h;
                            bAgain = true;
                            break;
                        }

                        // прорисовка
                        grView.DrawImage(bmpWork, dstRect, dat_x, dat_y, w, h, GraphicsUnit.Pixel);

                        grView.DrawRectangle(pBlack, dstRect);
                        // r is the outer frame, enclosing the image and the caption strip below
                        // it.
                        grView.DrawRectangle(pBlack, r);
                        grView.DrawString(cellName, ft, brush, plus_x + 2, dstRect.Bottom + 1);
                        // r.Width equals dstRect.Width, so frames in a row sit edge to edge.
                        plus_x += r.Width;

                        // These canvas coordinates are what CellSearch reads back for hit testing.
                        // Each cell is saved as it is drawn, with NN holding its position in the
                        // layout order.
                        cc1.xPlate = dstRect.X;
                        cc1.yPlate = dstRect.Y;
                        cc1.wPlate = dstRect.Width;
                        cc1.hPlate = dstRect.Height;
                        cc1.NN = cellsNN;
                        db.Entry(cc1).State = EntityState.Modified;
                        db.SaveChanges();

                        cellsNN++;
                    }
                }
            } while (bAgain);
            // The font and brush are disposed on this path as well as on the early return.
            ft.Dispose(); brush.Dispose();

            // The zoom is the displayed width over the full canvas width. kW and kH are the canvas
            // over the view.
            kZoom = (double)w / (double)widthInit;
            kW = (double)widthInit / (double)scrWidth;
            kH = (double)heightInit/ (double)scrHeight;
            lbZoom.Text = ((int)(kZoom * 100)).ToString() + "%";
            pbView.Invalidate();
        }
        // начальная подготовка
        public void Start()
        {
            // Margins for the frame and the button strip. Example: a 666×516 form gives a 626×416
            // view.
            scrWidth = Width - 40;
            w = scrWidth;
            widthInit = w;
            scrHeight = Height - 100;
            h = scrHeight;
            heightInit = h;

            rel = (float)w / (float)h;  // реляция w / h
            // Each zoom click changes the drawn width by 200 pixels.
            zoomStepX = 200;
            zoomStepY = (int)(zoomStepX / rel + 0.5);

            // начально графический растр
            bmpView = new Bitmap(w, h);
            graphicsNew();
       
            // Display starts at 100%, drawn at the top-left corner.
            kZoom = 1;
            x = y = 0;
            lbZoom.Text = ((int)(kZoom * 100)).ToString() + "%";
        }

        // новый графический буфер под размер кадра
        public void graphicsNew()
        {
            // Only the old Graphics is disposed here; callers dispose the old bitmap before
            // replacing it.
            if (grView != null) grView.Dispose();
            grView = Graphics.FromImage(bmpView);
            // Bicubic interpolation smooths the scaled DrawImage calls in CellLoad.
            grView.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grView.Clear(Color.White);
        }
        // Есть ли ячейка
        int CellSearch(int xx, int yy)
        {
            // The cell rectangles are scaled by kZoom and offset by x and y, as pbView_Paint draws
            // them, and compared with the mouse point. The first cell in list order that contains
            // the point wins; an empty view (no list) has none.
            if (cells == null) return -1;

            using (dbCollector db = new dbCollector())
            {
                foreach (int ii in cells)
                {
                    Cells cc = db.Cells.Find((int)ii);
                    // Example: xPlate 300, kZoom 0.5 and x 10 give a screen X of 160.
                    rect.X = (int)(cc.xPlate * kZoom) + x;
                    rect.Y = (int)(cc.yPlate * kZoom) + y;
                    rect.Width = (int)(cc.wPlate * kZoom);
                    rect.Height = (int)(cc.hPlate * kZoom);

                    if (rect.Contains(xx, yy))
                    {
                        // The plate file name is kept in strFile as a side effect. The returned
                        // value is the database ID, not the list index.
                        Files ff = db.Files.First(p => p.ID == cc.fileId);
                        strFile = ff.FileName;
                        return cc.ID;
                    }
                }

                return  -1;
            }
        }
        // сохранить снимок
        private void mnSave_Click(object sender, EventArgs e)
        {
            dlgSave.Filter = "Файлы TIFF (*.tiff)|*.tiff|Файлы JPG (*.jpg)|*.jpg";
            if (dlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string s = dlgSave.FileName;
                // The format comes from the extension: .jpg gives JPEG, anything else TIFF.
                bmpView.Save(s, s.ToLower().EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Tiff);
            }
        }
        // закрыть доп. форму о текущей ячейке
        private void frmViewProf_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The cell options form is closed together with this view.
            if(fm.fco != null && fm.fco.Visible) fm.fco.Close();
        }
        //----------------------------------------------------
        // события ------------------
        //----------------------------------------------------
        private void pbView_MouseDown(object sender, MouseEventArgs e)
        {
            // In scroll mode a press only starts a drag; no cell is selected.
            if (bScroll)
            {
                bDown = true;
                pDown = new Point(e.X, e.Y);
                return;
            }

            // SearchId is left at -1 when the click misses every cell.
            SearchId = CellSearch(e.X, e.Y);
            if (SearchId == -1) return;

            using (dbCollector db = new dbCollector())
            {
                Cells cc = db.Cells.Find((int)SearchId);
                // The name is passed to the main form for either button; only the right button
                // goes on to the options form.
                fm.curCellName = cc.cellName;
                if (e.Button == MouseButtons.Right)   // вызвать форму свойств ячейки
                {
                    // If no options form exists yet, one is created for this cell.
                    if (fm.fco == null)
                    {
                        fm.fco = new frmCellOptions(fm, SearchId);
                        fm.fco.Show();
                    }
                    else
                    {
                        // A form that exists but is hidden is disposed and recreated for the new
                        // cell.
                        if (!fm.fco.Visible)
                        {
                            fm.fco.Dispose();
                            fm.fco = new frmCellOptions(fm, SearchId);
                            fm.fco.Show();
                        }
                        else
                        {
                            // сохранить свойства предыдущей ячейки
                            if (fm.bSave)
                            {
                                // TopMost is dropped so the question box is not hidden behind the
                                // options form.
                                fm.fco.TopMost = false;
                                DialogResult result = MessageBox.Show("Сохранить изменение свойств ячейки ?", "",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    fm.fco.PropertiesSave();
                                    fm.fps.ViewProfile();
                                }
                            }
                            // вызвать свойства новой
                            fm.fco.TopMost = true;
                            // Cleared so the newly loaded cell starts with no pending changes.
                            fm.bSave = false;
                            fm.fco.coLoad(SearchId);
                        }           
                    }
                }
            }
         }
        // прорисовка -----------------
        private void pbView_Paint(object sender, PaintEventArgs e)
        {
            // The whole canvas is stretched to w×h at x, y; the parts outside pbView are clipped,
            // and pbView's background shows around a smaller picture.
            e.Graphics.DrawImage(bmpView, x, y, w, h);
        }
        // масштаб --
        private void butMin_Click(object sender, EventArgs e)
        {
            // The width stays above zero: a step that would bring it to zero or below is not taken.
            if (w <= zoomStepX) return;
            w = w - zoomStepX;
            // Example: w 626 and rel 626/416 drop to w 426 and h 283 (426·416/626 = 283.09, plus
            // 0.5, truncated).
            h = (int)((float)w / rel + 0.5);
            // Example: 426/626 shows as 68%.
            kZoom = (double)w / (double)widthInit;
            lbZoom.Text = ((int)(kZoom * 100)).ToString() + "%";
            pbView.Invalidate();
        }
        // масштаб ++
        private void butPl_Click(object sender, EventArgs e)
        {
            // Zooming in has no upper limit.
            w = w + zoomStepX;
            h = (int)((float)w / rel + 0.5);
            kZoom = (double)w / (double)widthInit;
            lbZoom.Text = ((int)(kZoom * 100)).ToString() + "%";
            pbView.Invalidate();
            // Panning is offered after any zoom-in, even when the picture still fits.
            butScroll.Visible = true;
        }
        private void butScroll_Click(object sender, EventArgs e)
        {
            // The cursor itself records the mode: the default cursor means scrolling is off.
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

        private void frmViewProf_ResizeEnd(object sender, EventArgs e)
        {
            // The pan button is shown only when the drawn picture is larger than the box on either
            // axis.
            if (pbView.Width < w || pbView.Height < h)
            {
                butScroll.Visible = true;
            }
            else
            {
                butScroll.Visible = false;
            }
        }

        private void frmViewProf_SizeChanged(object sender, EventArgs e)
        {
            // A picture smaller than the box is centred. Example: box 666, w 426 gives x = 120.
            // Otherwise the offset is left as it is.
            if (pbView.Width > w)
            {
                int p = (pbView.Width - w) / 2;
                if (p > 0) x = p;
            }
            if (pbView.Height > h)
            {
                int p = (pbView.Height - h) / 2;
                if (p > 0) y = p;
            }
            pbView.Invalidate();
        }
        // перемещение картинки программно
        private void pbView_MouseMove(object sender, MouseEventArgs e)
        {
            if (bDown)
            {
                // Panning works only along an axis where the picture is larger than the box. x is
                // clamped to [pbView.Width − w, 0]; example: box 666, w 826 allows -160 to 0.
                if (pbView.Width < w)
                {
                    x = x + e.X - pDown.X;
                    if (x > 0) x = 0;
                    if (x < pbView.Width - w) x = pbView.Width - w;
                }
                if (pbView.Height < h)
                {
                    y = y + e.Y - pDown.Y;
                    if (y > 0) y = 0;
                    if (y < pbView.Height - h) y = pbView.Height - h;
                }

                pDown = new Point(e.X, e.Y);
                pbView.Invalidate();
                return;
            }
        }
        private void pbView_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends a drag.
            bDown = false;
        }
    }
}
