namespace QuavaLor
{
    partial class frmCellOptions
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

        protected void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.tbSet = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabName = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCategor = new System.Windows.Forms.TextBox();
            this.butCat = new System.Windows.Forms.Button();
            this.tabComment = new System.Windows.Forms.TabPage();
            this.tabAttrib = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabName.SuspendLayout();
            this.tabComment.SuspendLayout();
            this.tabAttrib.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Location = new System.Drawing.Point(104, -54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 23);
            this.label6.TabIndex = 27;
            this.label6.Text = "Категории : ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbSet
            // 
            this.tbSet.Location = new System.Drawing.Point(14, 49);
            this.tbSet.Name = "tbSet";
            this.tbSet.ReadOnly = true;
            this.tbSet.Size = new System.Drawing.Size(251, 20);
            this.tbSet.TabIndex = 26;
            this.tbSet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.DarkGray;
            this.label5.Location = new System.Drawing.Point(99, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 21);
            this.label5.TabIndex = 25;
            this.label5.Text = "Набор ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(14, 115);
            this.tbFile.Multiline = true;
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            this.tbFile.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.tbFile.Size = new System.Drawing.Size(251, 64);
            this.tbFile.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.DarkGray;
            this.label4.Location = new System.Drawing.Point(96, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 19);
            this.label4.TabIndex = 23;
            this.label4.Text = "Из файла";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbDate
            // 
            this.tbDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDate.Location = new System.Drawing.Point(90, 220);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(93, 21);
            this.tbDate.TabIndex = 22;
            this.tbDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DarkGray;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(77, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 21);
            this.label3.TabIndex = 21;
            this.label3.Text = "Дата создания";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(6, 3);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.Size = new System.Drawing.Size(273, 277);
            this.tbComment.TabIndex = 20;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbName.Location = new System.Drawing.Point(11, 27);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(261, 21);
            this.tbName.TabIndex = 19;
            this.tbName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(95, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 19);
            this.label1.TabIndex = 17;
            this.label1.Text = "Имя ячейки";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabName);
            this.tabControl1.Controls.Add(this.tabComment);
            this.tabControl1.Controls.Add(this.tabAttrib);
            this.tabControl1.Location = new System.Drawing.Point(-3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(290, 312);
            this.tabControl1.TabIndex = 31;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabName
            // 
            this.tabName.BackColor = System.Drawing.Color.DarkGray;
            this.tabName.Controls.Add(this.label2);
            this.tabName.Controls.Add(this.tbCategor);
            this.tabName.Controls.Add(this.butCat);
            this.tabName.Controls.Add(this.tbName);
            this.tabName.Controls.Add(this.label1);
            this.tabName.Controls.Add(this.label6);
            this.tabName.Location = new System.Drawing.Point(4, 22);
            this.tabName.Name = "tabName";
            this.tabName.Padding = new System.Windows.Forms.Padding(3);
            this.tabName.Size = new System.Drawing.Size(282, 286);
            this.tabName.TabIndex = 0;
            this.tabName.Text = "Описание";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 51;
            this.label2.Text = "Категории";
            // 
            // tbCategor
            // 
            this.tbCategor.Enabled = false;
            this.tbCategor.Location = new System.Drawing.Point(8, 74);
            this.tbCategor.Multiline = true;
            this.tbCategor.Name = "tbCategor";
            this.tbCategor.Size = new System.Drawing.Size(266, 172);
            this.tbCategor.TabIndex = 50;
            // 
            // butCat
            // 
            this.butCat.BackColor = System.Drawing.Color.Yellow;
            this.butCat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butCat.ForeColor = System.Drawing.Color.Black;
            this.butCat.Location = new System.Drawing.Point(101, 254);
            this.butCat.Name = "butCat";
            this.butCat.Size = new System.Drawing.Size(75, 23);
            this.butCat.TabIndex = 49;
            this.butCat.Text = "Категории";
            this.butCat.UseVisualStyleBackColor = false;
            this.butCat.Click += new System.EventHandler(this.butCat_Click);
            // 
            // tabComment
            // 
            this.tabComment.BackColor = System.Drawing.Color.DarkGray;
            this.tabComment.Controls.Add(this.tbComment);
            this.tabComment.Location = new System.Drawing.Point(4, 22);
            this.tabComment.Name = "tabComment";
            this.tabComment.Padding = new System.Windows.Forms.Padding(3);
            this.tabComment.Size = new System.Drawing.Size(282, 286);
            this.tabComment.TabIndex = 1;
            this.tabComment.Text = "Комментарий";
            // 
            // tabAttrib
            // 
            this.tabAttrib.BackColor = System.Drawing.Color.DarkGray;
            this.tabAttrib.Controls.Add(this.tbFile);
            this.tabAttrib.Controls.Add(this.tbSet);
            this.tabAttrib.Controls.Add(this.label3);
            this.tabAttrib.Controls.Add(this.label5);
            this.tabAttrib.Controls.Add(this.tbDate);
            this.tabAttrib.Controls.Add(this.label4);
            this.tabAttrib.Location = new System.Drawing.Point(4, 22);
            this.tabAttrib.Name = "tabAttrib";
            this.tabAttrib.Padding = new System.Windows.Forms.Padding(3);
            this.tabAttrib.Size = new System.Drawing.Size(282, 286);
            this.tabAttrib.TabIndex = 2;
            this.tabAttrib.Text = "Атрибуты";
            // 
            // frmCellOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(285, 351);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCellOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Свойства ячейки";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCellOptions_FormClosing);
            this.Load += new System.EventHandler(this.frmCellOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabName.ResumeLayout(false);
            this.tabName.PerformLayout();
            this.tabComment.ResumeLayout(false);
            this.tabComment.PerformLayout();
            this.tabAttrib.ResumeLayout(false);
            this.tabAttrib.PerformLayout();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.TextBox tbSet;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.TextBox tbFile;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.TextBox tbDate;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.TextBox tbComment;
        protected System.Windows.Forms.TextBox tbName;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabName;
        private System.Windows.Forms.TabPage tabComment;
        private System.Windows.Forms.TabPage tabAttrib;
        private System.Windows.Forms.Button butCat;
        private System.Windows.Forms.TextBox tbCategor;
        private System.Windows.Forms.Label label2;
    }
}
