/*
 * Shows one scanned image fitted into compPic and lets the user zoom and pan it, set the file's
 * scale by drawing a line of known length, and frame rectangular cells that are saved into the
 * current set. The fields x, y, w and h place the image on screen, and kZoom converts screen
 * pixels to image pixels. The corners pB and pE are normalised by CreateRect into rect, and
 * PointLoad turns rect into four drag handles. The flags bScroll, bScale, bFirstCell and bRect
 * pick which branch the mouse handlers take. A confirmed rectangle becomes xSrc, ySrc, wSrc and
 * hSrc, which feed the pbFr preview and AddToSet; Start loads bmpPic and the layout that painting
 * and all later steps read.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace QuavaLor
{
    public partial class frmPreset : Form
    {
        /// <summary>
        /// Main form passed to the constructor; its fields hold the current file, set, cell count,
        /// scale and dialogs that this form reads and updates.
        /// </summary>
        frmMain fm;
        /// <summary>
        /// Side in pixels of each square drag handle; pOffset is 7 / 2 = 3, so a handle is centred
        /// on the point it marks.
        /// </summary>
        private const int POINT_SIZE = 7;
        /// <summary>
        /// Loaded by Start and drawn by both compPic_Paint and pbFr_Paint; graphicsNew builds grBmp
        /// over it.
        /// </summary>
        public Bitmap bmpPic;
        public Graphics grBmp;
        public int compPicWidth;
        public int compPicHeight;
        /// <summary>
        /// Width divided by height of the loaded image; used to fit it into the box and to size the
        /// vertical zoom step.
        /// </summary>
        private float rel;
        /// <summary>
        /// x, y, w and h are where the image is drawn inside compPic, in screen pixels; zooming,
        /// panning and resizing change them.
        /// </summary>
        public int x;
        public int y;
        public int w;
        public int h;

        /// <summary>
        /// Handles built by PointLoad: index 0 on the left edge, 1 on the right, 2 on the top and 3
        /// on the bottom, each at its edge's midpoint.
        /// </summary>
        private Rectangle[] arrRect = new Rectangle[4];
        private int pOffset = POINT_SIZE / 2;

        /// <summary>
        /// ID of the cell row most recently inserted by AddToSet.
        /// </summary>
        private int cellId ;
        private int zoomStepX ;                 // Шаг приближения - по Х
        private int zoomStepY ;
        private int zoomCount ;                 // Счётчик приближения
        /// <summary>
        /// Screen pixels per image pixel; for example an image 2000 pixels wide drawn 800 wide
        /// gives 0.4, shown as "40%".
        /// </summary>
        private double kZoom;                   //  w / bmpWidth
        /// <summary>
        /// When set, dragging in compPic pans the image; bOldScroll keeps its value across
        /// ZoomClose so ZoomOpen can restore it.
        /// </summary>
        private bool bScroll ;
        private bool bOldScroll ;
        /// <summary>
        /// Scale mode, in which two clicks mark the ends of a line of known length.
        /// </summary>
        private bool bScale ;
        /// <summary>
        /// Framing the first cell of a set by dragging out a box with the left button.
        /// </summary>
        private bool bFirstCell ;
        /// <summary>
        /// Set when the first cell is framed, so the first save asks whether to open the view
        /// window.
        /// </summary>
        private bool bFirstView ;
        /// <summary>
        /// Chosen by EditFile (true) or setZoom (false); decides whether a new scale is written
        /// with FileUpdate or FileWrite.
        /// </summary>
        private bool bUpdate;
        /// <summary>
        /// Mouse button held in compPic, either for panning or for dragging the rectangle.
        /// </summary>
        private bool bDown ;
        /// <summary>
        /// pB and pE are the rectangle corners, or the scale line's ends, in compPic coordinates;
        /// CreateRect reorders them so pB is top-left.
        /// </summary>
        private System.Drawing.Point pB;
        private System.Drawing.Point pE;
        /// <summary>
        /// Last mouse position while panning; each move applies only the change since this point.
        /// </summary>
        private System.Drawing.Point pDown ;
        /// <summary>
        /// A rectangle exists and can be dragged, resized, nudged with keys or saved.
        /// </summary>
        private bool bRect ;
        /// <summary>
        /// While set, MouseMove copies the cursor into pE so the box or line follows the mouse.
        /// </summary>
        private bool bMove ;
        /// <summary>
        /// bFrDown and pointFrClick track a drag of the pbFr preview.
        /// </summary>
        private bool bFrDown ;
        private System.Drawing.Point pointFrClick ;
        /// <summary>
        /// Normalised rectangle built from pB and pE; never has negative width or height after
        /// CreateRect.
        /// </summary>
        private Rectangle rect ;
        private SolidBrush pBr = new SolidBrush(Color.Blue);
        
        /// <summary>
        /// Part of the rectangle grabbed on mouse down, as returned by CursorNumber: 0 to 3 a
        /// handle, 4 inside, 5 outside.
        /// </summary>
        private int PointNumber ;
        /// <summary>
        /// Mouse position at the last drag step of the rectangle.
        /// </summary>
        private System.Drawing.Point pointStart ;
        /// <summary>
        /// pW and pH are the box size at mouse down, held fixed when the whole box is moved.
        /// </summary>
        private int pW ;
        private int pH ;
        private System.Drawing.Pen pRed ;
        /// <summary>
        /// Number of scale points clicked so far, from 0 to 2.
        /// </summary>
        private int PointCount;
        /// <summary>
        /// xSrc, ySrc, wSrc and hSrc are the selected rectangle converted to image pixels.
        /// </summary>
        private int xSrc;
        private int ySrc;
        public int wSrc;
        public int hSrc;

        /// <summary>
        /// Modifier state set in KeyDown, cleared in KeyUp and read by OffsetRectangle, because
        /// PreviewKeyDown on the buttons does not pass these flags through here.
        /// </summary>
        private bool bShift ;
        private bool bCtrl ;
        private bool bAlt ;
        //----------------------------------------------------------

        public frmPreset(frmMain FM)
        {
            // Form size comes from fm.rctPreset, which ResizeEnd updates; the image box size is
            // kept for Start, e.g. screen height 1080 and preset height 600 give a box 1080 - 120
            // = 960 high.
            InitializeComponent();
            fm = FM;
            this.Width = fm.rctPreset.Width;
            this.Height = fm.rctPreset.Height-20;
            compPicWidth = fm.rctScreen.Width - 40;
            compPicHeight = fm.rctScreen.Height - fm.rctPreset.Height / 5;
            pRed = new Pen(Color.Red, 1);
        }

        /// <summary>
        /// Loads the image and fits it into compPic; returns false and changes nothing else when
        /// the file cannot be loaded as a bitmap.
        /// </summary>
        public bool Start(string fileName)
        {
            try
            {
                bmpPic = (Bitmap)Bitmap.FromFile(fileName);
            }
            catch
            {
                return false;
            }

            compPic.Left = 10;
            compPic.Top = 30;
            compPic.Width = compPicWidth;
            compPic.Height = compPicHeight;

            // Fits the image by width, then by height if too tall; e.g. a 3000 x 2000 image in a
            // 1200 x 700 box gives rel 1.5, w 1200 and h 800, and since 800 > 700, h 700 and w
            // 1050.
            rel = (float)bmpPic.Width / (float)bmpPic.Height;
            w = compPic.Width;
            h = (int)(w / rel);
            if (h > compPic.Height)
            {
                h = compPic.Height; w = (int)(h * rel);
            }

            // Replaces grBmp so it draws onto the newly loaded bitmap.
            graphicsNew();

            // Centres horizontally and aligns to the top; in the example above x = (1200 - 1050) /
            // 2 = 75.
            x = (compPic.Width - w) / 2;
            y = 0;
            butZoomMin.Visible = false;

            // Each zoom step adds 200 pixels of width and a height that keeps the aspect ratio;
            // with rel 1.5, 200 / 1.5 + 0.5 = 133.8, truncated to 133.
            zoomStepX = 200;
            zoomStepY = (int)((float)zoomStepX / rel + 0.5);
            zoomCount = 0;

            // In the example, 1050 / 3000 = 0.35, shown as "35%".
            kZoom = (double)w / (double)bmpPic.Width;
            lbZoom.Text = ((int)(kZoom * 100) + "%");

            fm.textFile = " - Файл : \"" + fm.ShortName(fileName) + "\"";
            this.Text = fm.textFile;

            return true;
        }

        private void compPic_Paint(object sender, PaintEventArgs e)
        {
            // Draws the image, then one overlay chosen in this order of priority: scale line,
            // editable rectangle, first-cell outline.
            e.Graphics.DrawImage(((Image)(bmpPic)), x, y, w, h);

            if (bScale)
            {
                // With one point the line runs to the cursor and only the start has a tick; with
                // two both ends have ticks.
                switch (PointCount)
                {
                    case 1:
                        DrawSerif(e.Graphics, pB);
                        e.Graphics.DrawLine(pRed, pB, pE);
                        break;
                    case 2:
                        DrawSerif(e.Graphics, pB);
                        e.Graphics.DrawLine(pRed, pB, pE);
                        DrawSerif(e.Graphics, pE);
                        break;
                }
            }
            else if (bRect)
            {

                // Outline plus the four blue handles filled from arrRect.
                e.Graphics.DrawRectangle(pRed, rect);
                if (bRect)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        e.Graphics.FillRectangle(pBr, arrRect[i]);
                    }
                }
            }
            else if (bFirstCell)
            {
                // Draws the outline as four segments straight from pB and pE, which are not yet
                // reordered while dragging, so any drag direction shows a box.
                e.Graphics.DrawLine(pRed, pB.X, pB.Y, pE.X, pB.Y);
                e.Graphics.DrawLine(pRed, pE.X, pB.Y, pE.X, pE.Y);
                e.Graphics.DrawLine(pRed, pE.X, pE.Y, pB.X, pE.Y);
                e.Graphics.DrawLine(pRed, pB.X, pE.Y, pB.X, pB.Y);
            }
        }

        /// <summary>
        /// Grows the image by one step and shifts it up and left by half a step so its centre stays
        /// put; e.g. x 75 and w 1050 become x -25 and w 1250, and panning is switched on.
        /// </summary>
        private void butZoomPl_Click(object sender, EventArgs e)
        {
            x = x - zoomStepX / 2;
            y = y - zoomStepY / 2;
            w = w + zoomStepX;
            h = h + zoomStepY;
            zoomCount = zoomCount + 1;
            bScroll = true;
            butZoomMin.Visible = true;
            compPic.Cursor = Cursors.Hand;
            
            kZoom = (double)w / (double)bmpPic.Width;
            lbZoom.Text = ((int)(kZoom * 100) + "%");

            compPic.Invalidate();
        }

        /// <summary>
        /// Shrinks by one step, then recentres x when the image no longer covers the box sideways
        /// and clamps y between compPic.Height - h and 0.
        /// </summary>
        private void butZoomMin_Click(object sender, EventArgs e)
        {
            x = x + zoomStepX / 2;
            y = y + zoomStepY / 2;
            w = w - zoomStepX;
            h = h - zoomStepY;
            zoomCount = zoomCount - 1;
            if (x > 0 || x < compPic.Width - w) 
            {x = (compPic.Width - w) / 2; }
            if (y > 0)
                y = 0;
            if (y < compPic.Height - h)
                y = compPic.Height - h;
            // Back at the fitted size, so panning is switched off again.
            if (zoomCount == 0) 
            {
                butZoomMin.Visible = false; 
                compPic.Cursor = Cursors.Arrow; 
                bScroll = false;
            }

            kZoom = (double)w / (double)bmpPic.Width;
            lbZoom.Text = ((int)(kZoom * 100) + "%");

            compPic.Invalidate();
        }

        /// <summary>
        /// Starts framing the first cell: zoom is locked and pB is set to pE so nothing stale is
        /// drawn.
        /// </summary>
        private void butMark_Click(object sender, EventArgs e)  // Кнопка Отсканированного материала
        {
            ZoomClose();

            compPic.Cursor = Cursors.Default;
            butMark.Visible = false;
            pB = pE;
            labRect.Visible = true;
            bFirstCell = true;

            butEditFile.Visible = false;
        }

        /// <summary>
        /// Enters scale mode with zoom locked; MouseUp then collects the two line ends.
        /// </summary>
        private void butScale_Click(object sender, EventArgs e)  // Кнопка Задать разрешение
        {
            compPic.Cursor = Cursors.Default;
            bScale = true;
            PointCount = 0;
            ZoomClose();

            butScale.Visible = false;
            labScale.Visible = true;
        }

        //---------------------------------------------------------
        public void graphicsNew()
        {
            if (grBmp != null)
            {
                grBmp.Dispose();
            }
            grBmp = Graphics.FromImage(bmpPic);
            grBmp.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grBmp.CompositingMode = CompositingMode.SourceCopy;
        }

        /// <summary>
        /// Mode order matters: panning wins over rectangle editing, which wins over starting a
        /// first-cell box; a right press never starts a first-cell box.
        /// </summary>
        private void compPic_MouseDown(object sender, MouseEventArgs e)
        {
            if (bScroll)
            {
                pDown.X = e.X;
                pDown.Y = e.Y;
                bDown = true;
            }
            else if (bRect)
            {
                
                    // Remembers what was grabbed, where, and the box size so a whole-box move
                    // keeps its dimensions.
                    bDown = true;
                    PointNumber = CursorNumber(e.X, e.Y);
                    pointStart.X = e.X;
                    pointStart.Y = e.Y;
                    pW = pE.X - pB.X;
                    pH = pE.Y - pB.Y;
            }
            else if (bFirstCell && e.Button != MouseButtons.Right)
            {
                // Both corners start at the press point; bMove lets MouseMove stretch pE until
                // release.
                pB.X = pE.X = e.X;
                pB.Y = pE.Y = e.Y;

                bMove = true;
                bRect = false;
                compPic.Invalidate();

                butEditFile.Visible = true; 
            }
        }

        /// <summary>
        /// Follows the mouse: stretches the box or scale line, drags the rectangle or a handle,
        /// shows the hover cursor, or pans.
        /// </summary>
        private void compPic_MouseMove(object sender, MouseEventArgs e)
        {
            int x1 = 0, y1 = 0, x2 = 0, y2 = 0 ;

            // While a box or scale line is being drawn, pE tracks the cursor and the picture is
            // repainted.
            if (bMove || bScale)
            {
                pE.X = e.X;
                pE.Y = e.Y;
                if (bFirstCell)
                { 
                    compPic.Invalidate();
                }   
                else compPic.Invalidate();
            }
            else
            {
            if (bRect)
            {
                // No button held: only updates the cursor shape over the rectangle.
                if (!bDown)
                {
                    CursorNumber(e.X,e.Y);
              
                }
                else  // Обработка мышки при перетаскивании прямоугольника
                {

                    // Applies only the movement since the previous event, then moves the reference
                    // point to the cursor.
                    int dX = e.X - pointStart.X;
                    int dY = e.Y - pointStart.Y;

                    pointStart.X = e.X;       // Новое начало
                    pointStart.Y = e.Y;
                    switch (PointNumber)
                    {
                        // Cases 0 to 3 move one edge, clamped to the box; case 4 moves the whole
                        // box and clamps it inside compPic, e.g. pW 100 in a box 1200 wide with x1
                        // 1150 gives x2 1250, clamped to x2 1200 and x1 1100.
                        case 0:
                            x1 = pB.X + dX;
                            if (x1 < 0) x1 = 0;
                            RectOffset(x1, pB.Y, pE.X, pE.Y);
                            break;
                        case 1:
                            x2 = pE.X + dX;
                            if (x2 >= compPic.Width) x2 = compPic.Width;
                            RectOffset(pB.X, pB.Y, x2, pE.Y);
                            break;
                        case 2:
                            y1 = pB.Y + dY;
                            if (y1 < 0) y1 = 0;
                            RectOffset(pB.X, y1, pE.X, pE.Y);
                            break;
                        case 3:
                            y2 = pE.Y + dY;
                            if (y2 >= compPic.Height) y2 = compPic.Height;
                            RectOffset(pB.X, pB.Y, pE.X, y2);
                            break;
                        case 4:
                            x1 = pB.X + dX;
                            x2 = x1 + pW;
                            if (x1 < 0) { x1 = 0; x2 = pW; }
                            if (x2 >= compPic.Width) { x2 = compPic.Width; x1 = x2 - pW; }
                            y1 = pB.Y + dY;
                            y2 = y1 + pH;
                            if (y1 < 0) { y1 = 0; y2 = pH; }
                            if (y2 >= compPic.Height) { y2 = compPic.Height; y1 = y2 - pH; }
                            RectOffset(x1, y1, x2, y2);
                            break;

                    }
                    // Rebuilds the handles and rect from the new corners and repaints; the return
                    // skips the panning code.
                    PointLoad();
                    CreateRect();

                    compPic.Invalidate();
                    return;
                }

            }
            // Pans only along an axis where the image is larger than the box, keeping it covered;
            // e.g. box 1200 wide and w 1600 keep x between -400 and 0.
            if (bDown)
            {
                if (compPic.Width < w)
                {
                    x = x + e.X - pDown.X;
                    if (x > 0) 
                        x = 0;
                    if (x < compPic.Width - w) 
                        x = compPic.Width - w;
                }
                if (compPic.Height < h)
                {
                    y = y + e.Y - pDown.Y;
                    if (y > 0) 
                        y = 0;
                    if (y < compPic.Height - h) 
                        y = compPic.Height - h;
                }
                pDown.X = e.X;
                pDown.Y = e.Y;
                compPic.Invalidate();
              }
            }
        }

        private void compPic_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release ends panning or rectangle dragging.
            bDown = false;

        // Right click while a later cell is awaited: NewCell centres a box the size of the set's
        // last cell at the click, using wSrc and hSrc from CellParameter.
        if (e.Button == MouseButtons.Right && labClick.Visible)          // Назначение новой ячейки по Правой кнопке мыши   
            {      
                ZoomClose(); 
                NewCell(e.X, e.Y);
                
                CreateRect();
                PointLoad();
                this.bRect = true;

                this.labClick.Visible = false;          // Следующий шаг
                this.butSave.Visible = true;
                this.butSaveAs.Visible = true;
                this.butCancel.Visible = true;

                // Screen to image pixels: subtract the image origin and divide by kZoom with
                // rounding; e.g. rect.X 175, x 75 and kZoom 0.35 give 100 / 0.35 + 0.5 = 286.
                xSrc = (int)((double)(rect.X - x) / kZoom + 0.5);
                ySrc = (int)((double)(rect.Y - y) / kZoom + 0.5);
                wSrc = (int)((double)rect.Width / kZoom + 0.5);
                hSrc = (int)((double)rect.Height / kZoom + 0.5);

                Preview();
               
                compPic.Invalidate();
                return;
            }
        else if (bRect)
            {
                // Right click re-centres the existing box; any release then refreshes the image
                // rectangle and the preview after a drag.
                if (e.Button == MouseButtons.Right)         // Изменение текущей ячейки правой кнопкой мыши
                {
                    NewCell(e.X, e.Y);
                    CreateRect();
                    PointLoad();
                }
                xSrc = (int)((double)(rect.X - x) / kZoom + 0.5);
                ySrc = (int)((double)(rect.Y - y) / kZoom + 0.5);
                wSrc = (int)((double)rect.Width / kZoom + 0.5);
                hSrc = (int)((double)rect.Height / kZoom + 0.5);

                Preview();

                compPic.Invalidate();
                return;
            }
        else if (bScale)
            {
                // The first click fixes the start and lets the line follow the mouse; the second
                // fixes the end and falls through to the length calculation.
                switch (PointCount)
                {
                    case 0:
                        PointCount = 1;
                        pB.X = e.X;
                        pB.Y = e.Y;
                        compPic.Invalidate();
                        bMove = true;
                        return;
                    case 1:
                        PointCount = 2;
                        pE.X = e.X;
                        pE.Y = e.Y;
                        bMove = false;
                        compPic.Invalidate();
                        labScale.Visible = false;
                        break;
                }
                // ввод конечных точек

                labScale.Visible = false;
            
                // Нормальное расстояние
                int dis = (int)Math.Sqrt((double)((pE.X - pB.X) * (pE.X - pB.X) + (pE.Y - pB.Y) * (pE.Y - pB.Y)));  
                    // По окончании показать Окно ввода
                while (true)
                {
                    // dis is the line length in screen pixels, truncated, e.g. ends 60 and 80
                    // apart give 100. The dialog repeats until a positive whole number of
                    // millimetres is entered; Cancel leaves scale mode, clears the points and runs
                    // setZoom to ask for the scale again.
                    if (fm.frScale.ShowDialog() == DialogResult.OK)
                    {
                        int mm;
                        if (!int.TryParse(fm.frScale.tbMillim.Text, out mm) || mm <= 0)
                        {
                            MessageBox.Show("Не введено число миллиметров !");
                        }
                        else break;
                    }
                    else
                    {
                        ZoomOpen();

                        bScale = false;

                        PointCount = 0;
                        setZoom();
                        return;
                    }
                }

                // The loop above let only a positive whole number through.
                int millim = Convert.ToInt32(fm.frScale.tbMillim.Text);

                // Screen pixels per millimetre, unzoomed, rounded and multiplied by 10. For
                // example, dis 100, millim 10 and kZoom 0.5 give 20, then 200. The writes pass
                // that value divided by 10 again.
                fm.curScale = (int)((double)dis / millim / kZoom + 0.5) * 10;
                    // Passing curScale / 10 rounded gives back the pixels-per-millimetre value
                    // computed above.
                    if (bUpdate) {              // Обновить
                          fm.FileUpdate((int)((double)fm.curScale / 10 + 0.5), 0);
                    }
                    else {                      // Записать
                       fm.FileWrite((int)((double)fm.curScale / 10 + 0.5), 0);
                    }
                    // Leaves scale mode so later clicks are treated as cell selection.
                    butScale.Visible = false;
                    bScale = false;
                    bMove = false;
 
                // With cells already in the set the next cell is taken by right click; otherwise
                // the first cell is framed after butMark.
                if (fm.curCellCount != 0)
                    labClick.Visible = true;
                else
                    butMark.Visible = true;

                ZoomOpen();

                butEditFile.Visible = true;

                return;
            }
        else if (bFirstCell && e.Button==MouseButtons.Left)
            {
                // A press and release at the same point leaves first-cell mode on, so the user can
                // drag again.
                if (pB == pE) return;
                bFirstCell = false;
                bMove = false;
                labRect.Visible = false;
                CreateRect();
                bFirstView = true;
                PointLoad();
                this.bRect = true;

                this.labClick.Visible = false;          // Следующий шаг
                this.butSave.Visible = true;
                this.butSaveAs.Visible = true;
                this.butCancel.Visible = true;

                xSrc = (int)((double)(rect.X - x) / kZoom + 0.5);
                ySrc = (int)((double)(rect.Y - y) / kZoom + 0.5);
                wSrc = (int)((double)rect.Width / kZoom + 0.5);
                hSrc = (int)((double)rect.Height / kZoom + 0.5);

                // A zero width or height in image pixels skips Preview, which divides by hSrc.
                if (wSrc == 0 || hSrc == 0) return;


                Preview();

                compPic.Invalidate();
          
            }
        }

      

        /// <summary>
        /// Records modifiers; with a cell ready to save, Alt+Z opens the new-cell options dialog,
        /// and Z alone saves the cell under the next number.
        /// </summary>
        private void frmPreset_KeyDown(object sender, KeyEventArgs e)
        {
        
            if (e.Shift) bShift = true;
            if (e.Control) bCtrl = true;
            if (e.Alt) bAlt = true;

            if (this.butSave.Visible==true)
            {
               
                if (e.KeyCode==Keys.Z)
                {
                    if (e.Alt)
                    {
                        if (fm.fnco != null)
                        {
                            fm.fnco.Dispose();
                        }

                        fm.fnco = new frmNewCellOptions(fm);
                        fm.fnco.ShowDialog();
                    }
                    else
                    {
                        // Next number as the name, e.g. 3 existing cells give "4".
                        string cellName = (fm.curCellCount + 1).ToString();
                        AddToSet(cellName);
                    }

                    fm.mnView.Visible = true;
                }
            }

            
        }

        private void frmPreset_KeyUp(object sender, KeyEventArgs e)
        {

            // Clears each flag once its key is no longer held.
            if (e.Shift == false) bShift = false;
            if (e.Control == false) bCtrl = false;
            if (e.Alt == false) bAlt = false;

           } 

        /// <summary>
        /// Switches panning on when the image now overflows the box, and stores the window position
        /// and size in fm.rctPreset, from which the constructor takes its size.
        /// </summary>
        private void frmPreset_ResizeEnd(object sender, EventArgs e)  // Отпущено левую мышку по краю формы
        {

            if (compPic.Width < w || compPic.Height < h)
            {
                bScroll = true;
                compPic.Cursor = Cursors.Hand;
            }
            else
            {
                bScroll = false;
                compPic.Cursor = Cursors.Default;
            }

            // Запомнить размер
            fm.rctPreset.X = this.Location.X;
            fm.rctPreset.Y = this.Location.Y;
            fm.rctPreset.Width = this.Width;
            fm.rctPreset.Height = this.Height;

         }

        private void frmPreset_SizeChanged(object sender, EventArgs e)     // Подгонка прокрутки при изменении окна
        {
    
                // Centres the image along any axis where the box is larger, e.g. box 1200 wide and
                // w 1000 give x 100.
                if (compPic.Width > w)
                {
                    int off = (compPic.Width - w) / 2;
                    if (off > 0) x = off;
                }
                if (compPic.Height > h)
                {
                    int off = (compPic.Height - h) / 2;
                    if (off > 0) y = off;
                }
                 
                compPic.Invalidate();

            
        }

        /// <summary>
        /// Undoes ZoomClose: shows zoom in, makes the window resizable again, restores panning if
        /// zoomed or panning was on before, and shows zoom out only when zoomed.
        /// </summary>
        public void ZoomOpen()
        {
            butZoomPl.Visible = true;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = true;

            if (zoomCount > 0 || bOldScroll)
            {
                bScroll = true;
                compPic.Cursor = Cursors.Hand;
            }
            if (zoomCount > 0) 
            {
                butZoomMin.Visible = true; 
            }
                
        }
       /// <summary>
       /// Locks the view while points are being picked: zoom buttons are hidden, panning is off and
       /// the border is fixed, so x, y, w, h and kZoom stay still.
       /// </summary>
       public void ZoomClose()
        {
            butZoomPl.Visible = false;
            butZoomMin.Visible = false;
            if (bScroll)
                bOldScroll = true;
            else
                bOldScroll = false;
            bScroll = false;
            compPic.Cursor = Cursors.Default;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
        }

        private void pbFr_Paint(object sender, PaintEventArgs e)
        {
            // Stretches the selected image rectangle over the whole preview box.
            System.Drawing.Rectangle re = new Rectangle(0, 0, pbFr.Width, pbFr.Height);
            e.Graphics.DrawImage(((Image)(bmpPic)), re, xSrc, ySrc, wSrc, hSrc, GraphicsUnit.Pixel);
               
        }

        public void Preview()
        {
 
            // Preview is 100 pixels high and as wide as the aspect ratio gives, plus 2; e.g. wSrc
            // 300 and hSrc 150 give 300 * 100 / 150 + 2 = 202.
            pbFr.Height = 100;                                      // Пропорция
            pbFr.Width = (int)(wSrc * pbFr.Height / hSrc + 0.5) + 2;

            // Placed where the user last dropped it, kept in fm.pointFr.
            pbFr.Left = fm.pointFr.X;
            pbFr.Top = fm.pointFr.Y;

            pbFr.Visible = true;
            pbFr.Invalidate();
        }

        /// <summary>
        /// Reads the stored scale for the current file; if it is 0 or no row exists, shows the
        /// file-properties dialog until a scale is set from the last file, a DPI value or by
        /// drawing. Returns false when cancelled.
        /// </summary>
        public bool setZoom() // Открыть файл и назначить Масштаб, если его не было
        {

            // Runs first so the cell size and visible buttons match the current set before any
            // dialog appears.
            CellParameter();
            fm.curScale = 0;

            using (dbCollector db = new dbCollector())
            {
                // When several rows match the path, the last one read sets the values.
                foreach (Files mf in db.Files.Where(p => p.FileName == fm.curFilePath))
                {
                    fm.curFileID = mf.ID;
                    fm.curScale = mf.iScale;
                    fm.curFileComment = mf.Comment;
                }
            }

            if (fm.curScale == 0)
            {
                fm.fz.Text = "Свойства файла : " + fm.curFileName;
                fm.fz.butLast.Visible = true;
                fm.fz.cbZoom.Visible = true;
                fm.fz.cbComment.Visible = true;
                fm.fz.line1.Visible = true;
                fm.fz.line2.Visible = true;
                fm.fz.line3.Visible = true;
                fm.fz.line4.Visible = true;
                fm.fz.line5.Visible = true;
                fm.fz.line6.Visible = true;

                while (true)
                {
                    // Cancel restores the title and closes this form; Ignore copies from the last
                    // file; Yes switches to drawing the scale; any other result reads the DPI box.
                    DialogResult ddd = fm.fz.ShowDialog();
                    if (ddd == DialogResult.Cancel)
                    {
                        this.Text = fm.textSet + fm.textCell;
                        Close();
                        return false;
                    }
                    if (ddd == DialogResult.Ignore)
                    {
                        if (!fm.fz.cbZoom.Checked && !fm.fz.cbComment.Checked)
                        {
                            MessageBox.Show("Нужно выбрать, что берем из последнего файла !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }

                 
                        using (dbCollector Dbm = new dbCollector())
                        {
                        if (Dbm.Files.Count() != 0)
                        {
                            int Dpi = 0;
                            int Pm = 0;
                                // The row with the highest ID is taken as the last file; the scale
                                // must be copied, so an unchecked scale box brings the dialog
                                // back.
                                Files mff = Dbm.Files.OrderBy(p => p.ID).ToList().Last();
                                if (fm.fz.cbComment.Checked)
                                {
                                    fm.fz.tbComment.Text = mff.Comment;
                                }
                                if (fm.fz.cbZoom.Checked)
                                {
                                    fm.curScale = mff.iScale;
                                    Dpi = mff.Dpi;
                                    Pm = mff.Pm;
                                }
                                else
                                {
                                    MessageBox.Show("Нужно обязательно назначить разрешение !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }
                            // Writes the file row with the copied Pm and Dpi values.
                            fm.FileWrite(Pm, Dpi);
                            return true;    
                        }
                        else
                        {
                            // With no files yet, OK shows the dialog again and Cancel returns
                            // false without closing the form.
                            DialogResult dr = MessageBox.Show("Файлов еще не было !", " Ошибка", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                            if (dr == DialogResult.OK) continue;
                            return false;
                        }
                        }
                    }

                    
                    // Shows butScale so the scale is drawn later; bUpdate false makes MouseUp call
                    // FileWrite.
                    if (ddd == DialogResult.Yes)   // Окрыть Изображение для назначения разрешения
                    {
 
                        labClick.Visible = false;
                        butMark.Visible = false;
                        butScale.Visible = true;
                        bUpdate = false;
                        return true;

                    }

                    // The scale is the DPI divided by 2.5 and truncated, e.g. 300 gives 120; text
                    // that is not a number brings the dialog back.
                    if (fm.fz.tbDPI.Text != "")  // Задать разрешение DPI
                    {
                        try
                        {
                            int dpi = Convert.ToInt32(fm.fz.tbDPI.Text);
                            fm.curScale = (int)((double)dpi / 2.5);
                        }
                        catch
                        {
                            MessageBox.Show("Неправильно введено значение DPI.", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        fm.FileWrite(0, Convert.ToInt32(fm.fz.tbDPI.Text));

                        break;
                    }
                    else
                    {
                        // An empty DPI box shows this error and the loop shows the dialog again.
                        MessageBox.Show("Нужно обязательно назначить разрешение !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Lets the user change the current file's scale or comment through fm.ffp, showing the
        /// stored scale as pixels per millimetre when Pm is nonzero, otherwise as DPI.
        /// </summary>
        private void EditFile()
        {
            int Pm=0, Dpi=0;  
            using (dbCollector Db = new dbCollector())
            {

                
                    foreach (Files mfq in Db.Files.Where(p => p.FileName == fm.curFilePath))
                    {
                        fm.curFileID = mfq.ID;
                        fm.curScale= mfq.iScale;
                        Dpi = mfq.Dpi;
                        Pm= mfq.Pm; 
                        fm.curFileComment =mfq.Comment;
                    }
            }
            if (Pm != 0)  fm.ffp.lbZoom.Text = Pm.ToString() + " пикс/мм"; else fm.ffp.lbZoom.Text = Dpi.ToString() + " dpi";
            fm.ffp.Text = "Свойства файла : " + fm.curFileName;
            fm.ffp.tbDPI.Text = "";
            fm.ffp.tbComment.Text = fm.curFileComment;
            while (true)
            {
                DialogResult ddd = fm.ffp.ShowDialog();
                // Yes sends the user to draw a new scale line; bUpdate true makes MouseUp call
                // FileUpdate.
                if (ddd==DialogResult.Yes)  // Обновить
                {
                    labClick.Visible = false;
                    butMark.Visible = false;
                    butScale.Visible = true;
                    butEditFile.Visible = false;
                    bUpdate = true;
                    return;

                }
                // Any result other than OK or Yes leaves the file unchanged.
                if (ddd != DialogResult.OK)
                {
                    return;
                }
                fm.curFileComment = fm.ffp.tbComment.Text;

                // With a DPI value the scale and DPI are updated; without one only the comment is
                // saved.
                if (fm.ffp.tbDPI.Text != "")
                {
                    try
                    {
                        int dpi = Convert.ToInt32(fm.ffp.tbDPI.Text);
                        fm.curScale = (int)((double)dpi / 2.5);
                    }
                    catch
                    {
                        MessageBox.Show("Неправильно введено значение DPI.", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    fm.FileUpdate(0, Convert.ToInt32(fm.ffp.tbDPI.Text));
                    break;
                }
                else
                {
                    fm.FileUpdateComment();
                    break;
                }
            }
        }
        /// <summary>
        /// For a set that already has cells, takes the cell size in image pixels from the last cell
        /// of the set so right-clicked cells match it; otherwise shows butMark for framing the
        /// first cell.
        /// </summary>
        private void CellParameter()
        {
                using (dbCollector db = new dbCollector())
                {
                    if (fm.curCellCount != 0) // Для второй и последующих ячеек: Окружение ячейки берется при каждом окрытии Образца
                    {
                        Cells ff = db.Cells.Where(p => p.setId == fm.curSetID).ToList().Last();
                        wSrc = ff.wSrc;
                        hSrc = ff.hSrc;
                        labClick.Visible = true;
                    }
                    else
                    {
                        butMark.Visible = true; // Кнопка "Отсканированный документ"
                    }

                } // using
        }// CellParameters

        private void NewCell(int X, int Y)
        {
            // Half the cell size in screen pixels; e.g. wSrc 200 and kZoom 0.5 give 50, so a click
            // at 300 gives corners 250 and 350. Horizontal checks slide the box to stay inside
            // compPic and the image, keeping its width; vertically it is kept between 0 and h.
            int XX = (int)(wSrc / 2 * kZoom + 0.5);
            int YY = (int)(hSrc / 2 * kZoom + 0.5);
            pB.X = X - XX;
            pE.X = X + XX;
            if (pB.X < 0) { pB.X = 0; pE.X = XX * 2; }
            if (pB.X < x) { pB.X = x; pE.X = pB.X + XX * 2; }
            if (pE.X > compPic.Width) { pE.X = compPic.Width; pB.X = pE.X - XX * 2; }
            if (pE.X > x + w) { pE.X = x + w; pB.X = pE.X - XX * 2; }

            pB.Y = Y - YY;
            pE.Y = Y + YY;
            if (pB.Y < 0) { pB.Y = 0; pE.Y = YY * 2; }
            if (pE.Y > h) { pE.Y = h; pB.Y = h - YY * 2; }
        }

        /// <summary>
        /// Swaps corners so pB is top-left; rect then has non-negative size, which DrawRectangle,
        /// Contains and the source conversion rely on.
        /// </summary>
        private void CreateRect()
        {
            int i;
            if (pB.X > pE.X) { i = pB.X; pB.X = pE.X; pE.X = i; }
            if (pB.Y > pE.Y) { i = pB.Y; pB.Y = pE.Y; pE.Y = i; }
            rect.X = pB.X;
            rect.Y = pB.Y;
            rect.Width = pE.X - pB.X;
            rect.Height = pE.Y - pB.Y;

        }

        /// <summary>
        /// Places each handle on an edge midpoint, shifted by pOffset; e.g. rect (100, 50, 200, 80)
        /// puts handle 0 at (97, 87).
        /// </summary>
        private void PointLoad()
        {
            int i = 0;
            arrRect[i].X = pB.X - pOffset;
            arrRect[i].Y = rect.Height / 2 + rect.Y - pOffset;
            arrRect[i].Width = POINT_SIZE;
            arrRect[i].Height = POINT_SIZE;

            i++;
            arrRect[i].X = pE.X - pOffset;
            arrRect[i].Y = rect.Height / 2 + rect.Y - pOffset;
            arrRect[i].Width = POINT_SIZE;
            arrRect[i].Height = POINT_SIZE;

            i++;
            arrRect[i].X = rect.Width / 2 + rect.X - pOffset;
            arrRect[i].Y = pB.Y - pOffset;
            arrRect[i].Width = POINT_SIZE;
            arrRect[i].Height = POINT_SIZE;

            i++;
            arrRect[i].X = rect.Width / 2 + rect.X - pOffset;
            arrRect[i].Y = pE.Y - pOffset;
            arrRect[i].Width = POINT_SIZE;
            arrRect[i].Height = POINT_SIZE;

        }

       /// <summary>
       /// Inserts the selected cell into the current set and returns its new ID. NN takes the count
       /// before it is incremented, so NN counts from 0 while default names count from 1.
       /// </summary>
       public int AddToSet(string cellName)
        {// Добавление ячейки в База данных
            using (dbCollector db = new dbCollector())
            {
                    Cells cl = new Cells();
                    cl.setId = fm.curSetID;
                    cl.xSrc = xSrc;
                    cl.ySrc = ySrc;
                    cl.wSrc = wSrc;
                    cl.hSrc = hSrc;
                    cl.iScale = fm.curScale;
                    cl.NN = fm.curCellCount;
                    cl.cellName = cellName; 
                    cl.bHide = false;
                    cl.fileId = fm.curFileID;
                    // Today's date as a short date string in the current culture.
                    cl.cellDate = DateTime.Today.ToString("d");

                    db.Cells.Add(cl);
                    db.SaveChanges();
                    // The ID is read after the first save so Id1 can be built from it and saved in
                    // a second update.
                    cellId = cl.ID;
                    // Обновить Id1

                    cl.Id1 = fm.strMAC + cellId.ToString();
                    db.Entry(cl).State = System.Data.EntityState.Modified;
                    db.SaveChanges();

                    // Copies every category link of the set to the new cell, saving each one as it
                    // is added.
                    foreach (Cat4Set mf in db.Cat4Set.Where(p => p.setId == fm.curSetID))
                    {
                        Cat4Cell m4 = new Cat4Cell();
                        m4.setId = fm.curSetID;
                        m4.catId = mf.catId;
                        m4.cellId = cl.ID;
                        m4.rubrId = mf.rubrId;
                        db.Cat4Cell.Add(m4);
                        db.SaveChanges();
                    }
            }
                  // The first save after framing the first cell asks whether to open the view
                  // window and enables its menu; later saves reload cells into fvs if it exists.
                  if (bFirstView)
                  {
                      // В первый раз вызов окна просмотра развернутся
                      bFirstView = false;
                      if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Окрыть окно просмотра?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                      {
                          fm.ViewOpen();
                      }
                      fm.mnView.Enabled = true;
                  }
                  else

                      if (fm.fvs != null)  // Окно уже было открыто
                          fm.fvs.CellLoad();
                                 
                  fm.curCellCount++;

                  // Сброс всего 
                  labClick.Visible = true;

                  bRect = false;
                  butSave.Visible = false;
                  butSaveAs.Visible = false;
                  // Clears the box and hides the preview so the next cell can be placed by right
                  // click.
                  pB.X = pB.Y = pE.X = pE.Y = 0;

                  compPic.Invalidate();
                  pbFr.Visible = false;

                  // Shows the new cell count in the main form title and in the view window title
                  // if visible.
                  fm.textCell = " - (Ячеек : " + fm.curCellCount.ToString() + ")";
                  fm.Text = fm.textSet + fm.textCell;
                  if (fm.fvs != null && fm.fvs.Visible) fm.fvs.Text = fm.textSet + fm.textCell;

                  butCancel.Visible = false;
                  ZoomOpen();

                  fm.mnView.Visible = true;
                  return cellId;
        } //end AddToSet

        /// <summary>
        /// Moves the whole box by the given amount, then recomputes the image rectangle; nothing
        /// here keeps the box inside compPic.
        /// </summary>
        public void rectOffset(int xx, int yy)
        {
            pB.X += xx;
            pB.Y += yy;
            pE.X += xx;
            pE.Y += yy;
            CreateRect();
            PointLoad();

            xSrc = (int)((double)(rect.X - x) / kZoom + 0.5);
            ySrc = (int)((double)(rect.Y - y) / kZoom + 0.5);
            wSrc = (int)((double)rect.Width / kZoom + 0.5);
            hSrc = (int)((double)rect.Height / kZoom + 0.5);

            return;
        }

        /// <summary>
        /// Moves each corner by its own amount; OffsetRectangle uses it to move the top-left corner
        /// (Ctrl) or the bottom-right one (Alt).
        /// </summary>
        public void rectChange(int xx1, int yy1, int xx2, int yy2)
        {
            pB.X += xx1;
            pB.Y += yy1;
            pE.X += xx2;
            pE.Y += yy2;
            CreateRect();
            PointLoad();

            xSrc = (int)((double)(rect.X - x) / kZoom + 0.5);
            ySrc = (int)((double)(rect.Y - y) / kZoom + 0.5);
            wSrc = (int)((double)rect.Width / kZoom + 0.5);
            hSrc = (int)((double)rect.Height / kZoom + 0.5);
        }
        
        /// <summary>
        /// Hit test that also sets the cursor: handles 0 and 1 give a horizontal cursor, 2 and 3 a
        /// vertical one, elsewhere inside gives 4, outside gives 5. Handles are tested only inside
        /// rect, so their outer halves do not count.
        /// </summary>
        private int CursorNumber(int x, int y)
        {
            int i = 5;
            if (rect.Contains(x, y))
            {
                for (i = 0; i < 2; i++)
                {
                    if (arrRect[i].Contains(x, y))
                    {
                        compPic.Cursor = Cursors.NoMoveHoriz;
                        return i;
                     }
                }
                    for (i = 2; i < 4; i++)
                    {
                        if (arrRect[i].Contains(x, y))
                        {
                            compPic.Cursor = Cursors.NoMoveVert;
                            return i;
                        }
                    }
                
                    compPic.Cursor = Cursors.SizeAll;
                    return 4;
            }
            else
            {
                compPic.Cursor = Cursors.Default;
                return 5;
            }
        }
     
        /// <summary>
        /// Sets the corners to absolute values, unlike rectOffset, which adds offsets.
        /// </summary>
        private void RectOffset(int x, int y, int x1, int y1)
        {
            pB.X = x;
            pB.Y = y;
            pE.X = x1;
            pE.Y = y1;

        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            CellCancel();
        }

        /// <summary>
        /// Drops the current box; with no cells in the set it goes back to butMark and empties
        /// rect, then restores zoom and hides the preview.
        /// </summary>
        public void CellCancel()
        {
            this.bRect = false;
            if (fm.curCellCount != 0 )
            {
                labClick.Visible = true;
                butSave.Visible = false;
                butSaveAs.Visible = false;
            }
            else
            {
                // Визуальная область выбор образца
                this.butMark.Visible = true;
                this.butSave.Visible = false;
                this.butSaveAs.Visible = false;
                rect = new Rectangle(0, 0, 0, 0);
            }

            this.butCancel.Visible = false;
            ZoomOpen();
            pbFr.Visible = false;
            compPic.Invalidate();
        }

        /// <summary>
        /// A tick 9 pixels long across the line end: horizontal for a mostly vertical line,
        /// vertical otherwise.
        /// </summary>
        private void DrawSerif(Graphics g, Point p)
        { // Засечки масштабы
            if (Math.Abs(pE.X - pB.X) < Math.Abs(pE.Y - pB.Y)) g.DrawLine(pRed, p.X - 4, p.Y, p.X + 5, p.Y);
            else g.DrawLine(pRed, p.X, p.Y - 4, p.X, p.Y + 5);
        }

        private void butPreFile_Click(object sender, EventArgs e)
        {
            // Steps back through fm.fi, wrapping from the first file to the last, and opens the
            // file from its directory and name.
            fm.curFileInd--;
            if (fm.curFileInd < 0) fm.curFileInd = fm.curFileCount - 1;
            fm.FileOpen(fm.fi[fm.curFileInd].DirectoryName + System.IO.Path.DirectorySeparatorChar + fm.fi[fm.curFileInd].Name);
        }

        private void butNextFile_Click(object sender, EventArgs e)
        {
            // Steps forward, wrapping from the last file to the first.
            fm.curFileInd++;
            if (fm.curFileInd > fm.curFileCount - 1 ) fm.curFileInd = 0;
            fm.FileOpen(fm.fi[fm.curFileInd].DirectoryName + System.IO.Path.DirectorySeparatorChar + fm.fi[fm.curFileInd].Name);
        }

        /// <summary>
        /// Arrow keys adjust the box: Ctrl moves the top-left corner 1 pixel, Alt the bottom-right
        /// corner, and with neither the whole box moves 1 pixel, or 10 with Shift. Ctrl is checked
        /// before Alt, and the preview is refreshed after any key.
        /// </summary>
        private void OffsetRectangle(PreviewKeyDownEventArgs e)
        {
            int kof = 1;
            if (bCtrl)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        rectChange(-1, 0, 0, 0);
                        break;
                    case Keys.Right:
                        rectChange(1, 0, 0, 0);
                        break;
                    case Keys.Up:
                        rectChange(0, -1, 0, 0);
                        break;
                    case Keys.Down:
                        rectChange(0, 1, 0, 0);
                        break;
                }
                Preview(); 
                compPic.Invalidate();
            }
            else
            {
                if (bAlt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            rectChange(0, 0, -1, 0);
                            break;
                        case Keys.Right:
                            rectChange(0, 0, 1, 0);
                            break;
                        case Keys.Up:
                            rectChange(0, 0, 0, -1);
                            break;
                        case Keys.Down:
                            rectChange(0, 0, 0, 1);
                            break;
                    }
                    Preview(); 
                    compPic.Invalidate();
                }
                else
                {
                    if (bShift)
                    {
                        kof = 10;
                    }
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            rectOffset(-kof, 0);
                            break;
                        case Keys.Right:
                            rectOffset(kof, 0);
                            break;
                        case Keys.Up:
                            rectOffset(0, -kof);
                            break;
                        case Keys.Down:
                            rectOffset(0, kof);
                            break;
                    }
                    Preview(); 
                    compPic.Invalidate();
                }
            }
        }

        /// <summary>
        /// Remembers the grab point inside the preview for the drag.
        /// </summary>
        private void pbFr_MouseDown(object sender, MouseEventArgs e)
        {
            bFrDown = true;
            pointFrClick = new Point(e.X, e.Y);
        }

        private void pbFr_MouseUp_1(object sender, MouseEventArgs e)
        {
            if (bFrDown)
            {
                // Moves the preview by the drag distance and stores the spot for later Preview
                // calls; e.g. Left 500, grabbed at 10 and released at 60 gives 550.
                fm.pointFr.X = pbFr.Left + e.X - pointFrClick.X;
                fm.pointFr.Y = pbFr.Top + e.Y - pointFrClick.Y;

                Preview(); 
                bFrDown = false;
            }
        }

        private void butEditFile_Click(object sender, EventArgs e)
        {
           
            EditFile();
        }

        /// <summary>
        /// Same as Z alone: saves the cell with the next number as its name.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            string cellName = (fm.curCellCount + 1).ToString();
            AddToSet(cellName);
        }

        private void butSaveAs_Click(object sender, EventArgs e)
        {
            // Same as Alt+Z: disposes any earlier options dialog and shows a new one.
            if (fm.fnco != null)
            {
                fm.fnco.Dispose();
            }

            fm.fnco = new frmNewCellOptions(fm);
            fm.fnco.ShowDialog();
        }

        /// <summary>
        /// Whichever of these buttons has focus, its arrow keys are sent to OffsetRectangle.
        /// </summary>
        private void butEditFile_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OffsetRectangle(e);
        }

        private void butSave_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OffsetRectangle(e);
        }

        private void butSaveAs_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OffsetRectangle(e);
        }

        private void butPreFile_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OffsetRectangle(e);
        }

        private void butNextFile_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OffsetRectangle(e);
        }

        private void butCancel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
           OffsetRectangle(e);
        }


    }
}
