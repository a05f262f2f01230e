namespace QuavaLor
{
    public partial class frmPreset
    {

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreset));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.butMark = new System.Windows.Forms.Button();
            this.labClick = new System.Windows.Forms.Label();
            this.labAdd = new System.Windows.Forms.Label();
            this.labScale = new System.Windows.Forms.Label();
            this.labRect = new System.Windows.Forms.Label();
            this.butScale = new System.Windows.Forms.Button();
            this.lbZoom = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butNextFile = new System.Windows.Forms.Button();
            this.butPreFile = new System.Windows.Forms.Button();
            this.pbFr = new System.Windows.Forms.PictureBox();
            this.butZoomPl = new System.Windows.Forms.Button();
            this.butZoomMin = new System.Windows.Forms.Button();
            this.compPic = new System.Windows.Forms.PictureBox();
            this.butEditFile = new System.Windows.Forms.Button();
            this.butSave = new System.Windows.Forms.Button();
            this.butSaveAs = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbFr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compPic)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // butMark
            // 
            resources.ApplyResources(this.butMark, "butMark");
            this.butMark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butMark.ForeColor = System.Drawing.Color.White;
            this.butMark.Name = "butMark";
            this.butMark.TabStop = false;
            this.butMark.UseVisualStyleBackColor = false;
            this.butMark.Click += new System.EventHandler(this.butMark_Click);
            // 
            // labClick
            // 
            this.labClick.BackColor = System.Drawing.Color.White;
            this.labClick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labClick, "labClick");
            this.labClick.Name = "labClick";
            // 
            // labAdd
            // 
            this.labAdd.BackColor = System.Drawing.Color.White;
            this.labAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.labAdd, "labAdd");
            this.labAdd.Name = "labAdd";
            // 
            // labScale
            // 
            this.labScale.BackColor = System.Drawing.Color.White;
            this.labScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labScale, "labScale");
            this.labScale.Name = "labScale";
            // 
            // labRect
            // 
            this.labRect.BackColor = System.Drawing.Color.White;
            this.labRect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labRect, "labRect");
            this.labRect.Name = "labRect";
            // 
            // butScale
            // 
            resources.ApplyResources(this.butScale, "butScale");
            this.butScale.BackColor = System.Drawing.Color.Yellow;
            this.butScale.ForeColor = System.Drawing.Color.Black;
            this.butScale.Name = "butScale";
            this.butScale.TabStop = false;
            this.butScale.UseVisualStyleBackColor = false;
            this.butScale.Click += new System.EventHandler(this.butScale_Click);
            // 
            // lbZoom
            // 
            this.lbZoom.BackColor = System.Drawing.Color.White;
            this.lbZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbZoom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.lbZoom, "lbZoom");
            this.lbZoom.Name = "lbZoom";
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butCancel.ForeColor = System.Drawing.Color.Black;
            this.butCancel.Name = "butCancel";
            this.butCancel.TabStop = false;
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            this.butCancel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butCancel_PreviewKeyDown);
            // 
            // butNextFile
            // 
            resources.ApplyResources(this.butNextFile, "butNextFile");
            this.butNextFile.BackColor = System.Drawing.Color.White;
            this.butNextFile.BackgroundImage = global::QuavaLor.Properties.Resources.Right;
            this.butNextFile.Name = "butNextFile";
            this.butNextFile.TabStop = false;
            this.butNextFile.UseVisualStyleBackColor = false;
            this.butNextFile.Click += new System.EventHandler(this.butNextFile_Click);
            this.butNextFile.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butNextFile_PreviewKeyDown);
            // 
            // butPreFile
            // 
            resources.ApplyResources(this.butPreFile, "butPreFile");
            this.butPreFile.BackgroundImage = global::QuavaLor.Properties.Resources.Left1;
            this.butPreFile.Name = "butPreFile";
            this.butPreFile.TabStop = false;
            this.butPreFile.UseVisualStyleBackColor = true;
            this.butPreFile.Click += new System.EventHandler(this.butPreFile_Click);
            this.butPreFile.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butPreFile_PreviewKeyDown);
            // 
            // pbFr
            // 
            resources.ApplyResources(this.pbFr, "pbFr");
            this.pbFr.BackColor = System.Drawing.Color.White;
            this.pbFr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbFr.Name = "pbFr";
            this.pbFr.TabStop = false;
            this.pbFr.Paint += new System.Windows.Forms.PaintEventHandler(this.pbFr_Paint);
            this.pbFr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbFr_MouseDown);
            this.pbFr.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbFr_MouseUp_1);
            // 
            // butZoomPl
            // 
            resources.ApplyResources(this.butZoomPl, "butZoomPl");
            this.butZoomPl.BackgroundImage = global::QuavaLor.Properties.Resources.ZoomPlus;
            this.butZoomPl.Name = "butZoomPl";
            this.butZoomPl.TabStop = false;
            this.butZoomPl.UseVisualStyleBackColor = true;
            this.butZoomPl.Click += new System.EventHandler(this.butZoomPl_Click);
            // 
            // butZoomMin
            // 
            resources.ApplyResources(this.butZoomMin, "butZoomMin");
            this.butZoomMin.BackgroundImage = global::QuavaLor.Properties.Resources.ZoomMinus;
            this.butZoomMin.Name = "butZoomMin";
            this.butZoomMin.TabStop = false;
            this.butZoomMin.UseVisualStyleBackColor = true;
            this.butZoomMin.Click += new System.EventHandler(this.butZoomMin_Click);
            // 
            // compPic
            // 
            resources.ApplyResources(this.compPic, "compPic");
            this.compPic.BackColor = System.Drawing.Color.DarkGray;
            this.compPic.Name = "compPic";
            this.compPic.TabStop = false;
            this.compPic.Paint += new System.Windows.Forms.PaintEventHandler(this.compPic_Paint);
            this.compPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.compPic_MouseDown);
            this.compPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.compPic_MouseMove);
            this.compPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.compPic_MouseUp);
            // 
            // butEditFile
            // 
            resources.ApplyResources(this.butEditFile, "butEditFile");
            this.butEditFile.BackColor = System.Drawing.Color.Yellow;
            this.butEditFile.Name = "butEditFile";
            this.butEditFile.TabStop = false;
            this.butEditFile.UseVisualStyleBackColor = false;
            this.butEditFile.Click += new System.EventHandler(this.butEditFile_Click);
            this.butEditFile.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butEditFile_PreviewKeyDown);
            // 
            // butSave
            // 
            this.butSave.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.butSave, "butSave");
            this.butSave.Name = "butSave";
            this.butSave.TabStop = false;
            this.butSave.UseVisualStyleBackColor = false;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            this.butSave.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butSave_PreviewKeyDown);
            // 
            // butSaveAs
            // 
            this.butSaveAs.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.butSaveAs, "butSaveAs");
            this.butSaveAs.Name = "butSaveAs";
            this.butSaveAs.TabStop = false;
            this.butSaveAs.UseVisualStyleBackColor = false;
            this.butSaveAs.Click += new System.EventHandler(this.butSaveAs_Click);
            this.butSaveAs.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.butSaveAs_PreviewKeyDown);
            // 
            // frmPreset
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butSaveAs);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butEditFile);
            this.Controls.Add(this.butNextFile);
            this.Controls.Add(this.butPreFile);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.lbZoom);
            this.Controls.Add(this.butScale);
            this.Controls.Add(this.pbFr);
            this.Controls.Add(this.labRect);
            this.Controls.Add(this.labScale);
            this.Controls.Add(this.labAdd);
            this.Controls.Add(this.labClick);
            this.Controls.Add(this.butMark);
            this.Controls.Add(this.butZoomPl);
            this.Controls.Add(this.butZoomMin);
            this.Controls.Add(this.compPic);
            this.Controls.Add(this.splitter1);
            this.KeyPreview = true;
            this.Name = "frmPreset";
            this.ResizeEnd += new System.EventHandler(this.frmPreset_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.frmPreset_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPreset_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmPreset_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbFr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button butZoomMin;
        private System.Windows.Forms.Button butZoomPl;
        private System.Windows.Forms.Button butMark;
        private System.Windows.Forms.Label labClick;
        private System.Windows.Forms.Label labAdd;
        private System.Windows.Forms.Label labScale;
        private System.Windows.Forms.Label labRect;
        public System.Windows.Forms.PictureBox compPic;
        private System.Windows.Forms.PictureBox pbFr;
        private System.Windows.Forms.Button butScale;
        private System.Windows.Forms.Label lbZoom;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butPreFile;
        private System.Windows.Forms.Button butNextFile;
        public System.Windows.Forms.Button butEditFile;
        private System.Windows.Forms.Button butSaveAs;
        public System.Windows.Forms.Button butSave;
    }
}
