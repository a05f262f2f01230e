namespace QuavaLor
{
    partial class frmViewProf
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewProf));
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.butMin = new System.Windows.Forms.Button();
            this.butPl = new System.Windows.Forms.Button();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.lbZoom = new System.Windows.Forms.Label();
            this.butScroll = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.SuspendLayout();
            // 
            // dlgSave
            // 
            this.dlgSave.Title = "Сохранить файл";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSave});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(666, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnSave
            // 
            this.mnSave.Name = "mnSave";
            this.mnSave.Size = new System.Drawing.Size(77, 20);
            this.mnSave.Text = "Сохранить";
            this.mnSave.Click += new System.EventHandler(this.mnSave_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 449);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(666, 67);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // butMin
            // 
            this.butMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butMin.BackgroundImage")));
            this.butMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butMin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butMin.Location = new System.Drawing.Point(29, 467);
            this.butMin.Name = "butMin";
            this.butMin.Size = new System.Drawing.Size(25, 25);
            this.butMin.TabIndex = 2;
            this.butMin.UseVisualStyleBackColor = true;
            this.butMin.Click += new System.EventHandler(this.butMin_Click);
            // 
            // butPl
            // 
            this.butPl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butPl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPl.BackgroundImage")));
            this.butPl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butPl.Location = new System.Drawing.Point(74, 467);
            this.butPl.Name = "butPl";
            this.butPl.Size = new System.Drawing.Size(25, 25);
            this.butPl.TabIndex = 3;
            this.butPl.UseVisualStyleBackColor = true;
            this.butPl.Click += new System.EventHandler(this.butPl_Click);
            // 
            // pbView
            // 
            this.pbView.BackColor = System.Drawing.Color.DarkGray;
            this.pbView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbView.Location = new System.Drawing.Point(0, 24);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(666, 425);
            this.pbView.TabIndex = 4;
            this.pbView.TabStop = false;
            this.pbView.Paint += new System.Windows.Forms.PaintEventHandler(this.pbView_Paint);
            this.pbView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseDown);
            this.pbView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseMove);
            this.pbView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseUp);
            // 
            // lbZoom
            // 
            this.lbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbZoom.AutoSize = true;
            this.lbZoom.BackColor = System.Drawing.Color.White;
            this.lbZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbZoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbZoom.Location = new System.Drawing.Point(130, 473);
            this.lbZoom.Name = "lbZoom";
            this.lbZoom.Size = new System.Drawing.Size(2, 15);
            this.lbZoom.TabIndex = 5;
            this.lbZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butScroll
            // 
            this.butScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.butScroll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butScroll.BackgroundImage")));
            this.butScroll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.butScroll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butScroll.Location = new System.Drawing.Point(193, 467);
            this.butScroll.Name = "butScroll";
            this.butScroll.Size = new System.Drawing.Size(78, 23);
            this.butScroll.TabIndex = 7;
            this.butScroll.UseVisualStyleBackColor = false;
            this.butScroll.Visible = false;
            this.butScroll.Click += new System.EventHandler(this.butScroll_Click);
            // 
            // frmViewProf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 516);
            this.Controls.Add(this.butScroll);
            this.Controls.Add(this.lbZoom);
            this.Controls.Add(this.pbView);
            this.Controls.Add(this.butPl);
            this.Controls.Add(this.butMin);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(16, 100);
            this.Name = "frmViewProf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmViewProf_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmViewProf_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.frmViewProf_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnSave;
        private System.Windows.Forms.Splitter splitter1;
        protected System.Windows.Forms.Button butMin;
        protected System.Windows.Forms.Button butPl;
        public System.Windows.Forms.PictureBox pbView;
        protected System.Windows.Forms.Label lbZoom;
        protected System.Windows.Forms.Button butScroll;
    }
}
