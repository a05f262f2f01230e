namespace QuavaLor
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuCollector = new System.Windows.Forms.MenuStrip();
            this.наборыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnClassific = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnProfil = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogCollector = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.optionsExport = new System.Windows.Forms.SaveFileDialog();
            this.optionsImport = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.lbMAC = new System.Windows.Forms.Label();
            this.menuCollector.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuCollector
            // 
            this.menuCollector.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.наборыToolStripMenuItem,
            this.mnClassific,
            this.mnPreset,
            this.mnProfil,
            this.mnAbout});
            this.menuCollector.Location = new System.Drawing.Point(0, 0);
            this.menuCollector.Name = "menuCollector";
            this.menuCollector.Size = new System.Drawing.Size(696, 24);
            this.menuCollector.TabIndex = 0;
            this.menuCollector.Text = "menuStrip1";
            // 
            // наборыToolStripMenuItem
            // 
            this.наборыToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSet,
            this.mnFile,
            this.mnView});
            this.наборыToolStripMenuItem.Name = "наборыToolStripMenuItem";
            this.наборыToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
            this.наборыToolStripMenuItem.Text = "Сбор данных";
            // 
            // mnSet
            // 
            this.mnSet.Name = "mnSet";
            this.mnSet.Size = new System.Drawing.Size(131, 22);
            this.mnSet.Text = "Набор";
            this.mnSet.Click += new System.EventHandler(this.mnSet_Click);
            // 
            // mnFile
            // 
            this.mnFile.Enabled = false;
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(131, 22);
            this.mnFile.Text = "Файл";
            this.mnFile.Click += new System.EventHandler(this.mnFile_Click);
            // 
            // mnView
            // 
            this.mnView.Enabled = false;
            this.mnView.Name = "mnView";
            this.mnView.Size = new System.Drawing.Size(131, 22);
            this.mnView.Text = "Просмотр";
            this.mnView.Click += new System.EventHandler(this.mnView_Click);
            // 
            // mnClassific
            // 
            this.mnClassific.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnOptions,
            this.mnImport,
            this.mnExport});
            this.mnClassific.Name = "mnClassific";
            this.mnClassific.Size = new System.Drawing.Size(76, 20);
            this.mnClassific.Text = "Категории";
            // 
            // mnOptions
            // 
            this.mnOptions.Name = "mnOptions";
            this.mnOptions.Size = new System.Drawing.Size(133, 22);
            this.mnOptions.Text = "Настройка";
            this.mnOptions.Click += new System.EventHandler(this.mnOptions_Click);
            // 
            // mnImport
            // 
            this.mnImport.Name = "mnImport";
            this.mnImport.Size = new System.Drawing.Size(133, 22);
            this.mnImport.Text = "Импорт";
            this.mnImport.Click += new System.EventHandler(this.mnImport_Click);
            // 
            // mnExport
            // 
            this.mnExport.Name = "mnExport";
            this.mnExport.Size = new System.Drawing.Size(133, 22);
            this.mnExport.Text = "Экспорт";
            this.mnExport.Click += new System.EventHandler(this.mnExport_Click);
            // 
            // mnPreset
            // 
            this.mnPreset.Enabled = false;
            this.mnPreset.Name = "mnPreset";
            this.mnPreset.Size = new System.Drawing.Size(113, 20);
            this.mnPreset.Text = "Свойства набора";
            this.mnPreset.Click += new System.EventHandler(this.mnPreset_Click);
            // 
            // mnProfil
            // 
            this.mnProfil.Name = "mnProfil";
            this.mnProfil.Size = new System.Drawing.Size(106, 20);
            this.mnProfil.Text = "Классификация";
            this.mnProfil.Click += new System.EventHandler(this.mnProfil_Click);
            // 
            // mnAbout
            // 
            this.mnAbout.Name = "mnAbout";
            this.mnAbout.Size = new System.Drawing.Size(94, 20);
            this.mnAbout.Text = "О программе";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // openFileDialogCollector
            // 
            this.openFileDialogCollector.Title = "Открыть файл изображения";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(12, 382);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(374, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Авторы : А. Петров, В. Соколов, Г. Морозов  -  2015 г.";
            // 
            // optionsExport
            // 
            this.optionsExport.Filter = "Определения (*.lc)|*.lc";
            this.optionsExport.Title = " Експорт категорий";
            // 
            // optionsImport
            // 
            this.optionsImport.Filter = "Определения (*.lc)|*.lc";
            this.optionsImport.Title = "Иморт категорий";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(484, 351);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Версия 1.0";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMAC
            // 
            this.lbMAC.Location = new System.Drawing.Point(573, 412);
            this.lbMAC.Name = "lbMAC";
            this.lbMAC.Size = new System.Drawing.Size(111, 21);
            this.lbMAC.TabIndex = 3;
            this.lbMAC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.BackgroundImage = global::QuavaLor.Properties.Resources.Carl_von_Linné;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(696, 442);
            this.Controls.Add(this.lbMAC);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuCollector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuCollector;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuavaLor";
            this.menuCollector.ResumeLayout(false);
            this.menuCollector.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuCollector;
        private System.Windows.Forms.ToolStripMenuItem mnClassific;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        private System.Windows.Forms.OpenFileDialog openFileDialogCollector;
        private System.Windows.Forms.ToolStripMenuItem наборыToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnSet;
        public System.Windows.Forms.ToolStripMenuItem mnFile;
        public System.Windows.Forms.ToolStripMenuItem mnView;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ToolStripMenuItem mnPreset;
        private System.Windows.Forms.ToolStripMenuItem mnProfil;
        private System.Windows.Forms.ToolStripMenuItem mnOptions;
        private System.Windows.Forms.ToolStripMenuItem mnImport;
        private System.Windows.Forms.ToolStripMenuItem mnExport;
        private System.Windows.Forms.SaveFileDialog optionsExport;
        private System.Windows.Forms.OpenFileDialog optionsImport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbMAC;
    }
}
