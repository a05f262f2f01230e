namespace QuavaLor
{
    partial class frmSetOptions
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
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.listRubr = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.butRubrDel = new System.Windows.Forms.Button();
            this.listCateg = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.butRubrAdd = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabAddition = new System.Windows.Forms.TabPage();
            this.butCat3 = new System.Windows.Forms.Button();
            this.butCat2 = new System.Windows.Forms.Button();
            this.butCat1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cbRubr3 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbRubr2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRubr1 = new System.Windows.Forms.ComboBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabAddition.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(79, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "Имя набора";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabMain);
            this.tabControl1.Controls.Add(this.tabAddition);
            this.tabControl1.Location = new System.Drawing.Point(-3, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(576, 323);
            this.tabControl1.TabIndex = 17;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabMain
            // 
            this.tabMain.BackColor = System.Drawing.Color.DarkGray;
            this.tabMain.Controls.Add(this.listRubr);
            this.tabMain.Controls.Add(this.butRubrDel);
            this.tabMain.Controls.Add(this.listCateg);
            this.tabMain.Controls.Add(this.butRubrAdd);
            this.tabMain.Controls.Add(this.label4);
            this.tabMain.Controls.Add(this.label3);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(568, 297);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Основные";
            // 
            // listRubr
            // 
            this.listRubr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listRubr.FullRowSelect = true;
            this.listRubr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listRubr.HideSelection = false;
            this.listRubr.Location = new System.Drawing.Point(13, 39);
            this.listRubr.MultiSelect = false;
            this.listRubr.Name = "listRubr";
            this.listRubr.Size = new System.Drawing.Size(270, 215);
            this.listRubr.TabIndex = 10;
            this.listRubr.UseCompatibleStateImageBehavior = false;
            this.listRubr.View = System.Windows.Forms.View.Details;
            this.listRubr.SelectedIndexChanged += new System.EventHandler(this.listRubr_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 265;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 0;
            // 
            // butRubrDel
            // 
            this.butRubrDel.BackColor = System.Drawing.Color.Red;
            this.butRubrDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butRubrDel.ForeColor = System.Drawing.Color.White;
            this.butRubrDel.Location = new System.Drawing.Point(177, 265);
            this.butRubrDel.Name = "butRubrDel";
            this.butRubrDel.Size = new System.Drawing.Size(59, 23);
            this.butRubrDel.TabIndex = 15;
            this.butRubrDel.Text = "Удалить";
            this.butRubrDel.UseVisualStyleBackColor = false;
            this.butRubrDel.Visible = false;
            this.butRubrDel.Click += new System.EventHandler(this.butRubrDel_Click);
            // 
            // listCateg
            // 
            this.listCateg.CheckBoxes = true;
            this.listCateg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listCateg.FullRowSelect = true;
            this.listCateg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listCateg.Location = new System.Drawing.Point(287, 39);
            this.listCateg.Name = "listCateg";
            this.listCateg.Size = new System.Drawing.Size(270, 217);
            this.listCateg.TabIndex = 11;
            this.listCateg.UseCompatibleStateImageBehavior = false;
            this.listCateg.View = System.Windows.Forms.View.Details;
            this.listCateg.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listCateg_ItemCheck);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 265;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 0;
            // 
            // butRubrAdd
            // 
            this.butRubrAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butRubrAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butRubrAdd.ForeColor = System.Drawing.Color.White;
            this.butRubrAdd.Location = new System.Drawing.Point(69, 265);
            this.butRubrAdd.Name = "butRubrAdd";
            this.butRubrAdd.Size = new System.Drawing.Size(69, 23);
            this.butRubrAdd.TabIndex = 14;
            this.butRubrAdd.Text = "Добавить";
            this.butRubrAdd.UseVisualStyleBackColor = false;
            this.butRubrAdd.Click += new System.EventHandler(this.butRubrAdd_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(126, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Рубрики";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(395, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Категории";
            // 
            // tabAddition
            // 
            this.tabAddition.BackColor = System.Drawing.Color.DarkGray;
            this.tabAddition.Controls.Add(this.butCat3);
            this.tabAddition.Controls.Add(this.butCat2);
            this.tabAddition.Controls.Add(this.butCat1);
            this.tabAddition.Controls.Add(this.label6);
            this.tabAddition.Controls.Add(this.cbRubr3);
            this.tabAddition.Controls.Add(this.label5);
            this.tabAddition.Controls.Add(this.cbRubr2);
            this.tabAddition.Controls.Add(this.label2);
            this.tabAddition.Controls.Add(this.cbRubr1);
            this.tabAddition.Location = new System.Drawing.Point(4, 22);
            this.tabAddition.Name = "tabAddition";
            this.tabAddition.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddition.Size = new System.Drawing.Size(568, 297);
            this.tabAddition.TabIndex = 1;
            this.tabAddition.Text = "Дополнительные";
            // 
            // butCat3
            // 
            this.butCat3.BackColor = System.Drawing.Color.Yellow;
            this.butCat3.Location = new System.Drawing.Point(441, 165);
            this.butCat3.Name = "butCat3";
            this.butCat3.Size = new System.Drawing.Size(75, 23);
            this.butCat3.TabIndex = 8;
            this.butCat3.Text = "Категории";
            this.butCat3.UseVisualStyleBackColor = false;
            this.butCat3.Click += new System.EventHandler(this.butCat3_Click);
            // 
            // butCat2
            // 
            this.butCat2.BackColor = System.Drawing.Color.Yellow;
            this.butCat2.Location = new System.Drawing.Point(441, 126);
            this.butCat2.Name = "butCat2";
            this.butCat2.Size = new System.Drawing.Size(75, 23);
            this.butCat2.TabIndex = 7;
            this.butCat2.Text = "Категории";
            this.butCat2.UseVisualStyleBackColor = false;
            this.butCat2.Click += new System.EventHandler(this.butCat2_Click);
            // 
            // butCat1
            // 
            this.butCat1.BackColor = System.Drawing.Color.Yellow;
            this.butCat1.ForeColor = System.Drawing.Color.Black;
            this.butCat1.Location = new System.Drawing.Point(441, 86);
            this.butCat1.Name = "butCat1";
            this.butCat1.Size = new System.Drawing.Size(75, 23);
            this.butCat1.TabIndex = 6;
            this.butCat1.Text = "Категории";
            this.butCat1.UseVisualStyleBackColor = false;
            this.butCat1.Click += new System.EventHandler(this.butCat1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(74, 170);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Рубрика 3";
            // 
            // cbRubr3
            // 
            this.cbRubr3.FormattingEnabled = true;
            this.cbRubr3.Location = new System.Drawing.Point(149, 167);
            this.cbRubr3.Name = "cbRubr3";
            this.cbRubr3.Size = new System.Drawing.Size(269, 21);
            this.cbRubr3.TabIndex = 4;
            this.cbRubr3.SelectedIndexChanged += new System.EventHandler(this.cbRubr3_SelectedIndexChanged);
            this.cbRubr3.TextChanged += new System.EventHandler(this.cbRubr3_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(76, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Рубрика 2";
            // 
            // cbRubr2
            // 
            this.cbRubr2.FormattingEnabled = true;
            this.cbRubr2.Location = new System.Drawing.Point(149, 128);
            this.cbRubr2.Name = "cbRubr2";
            this.cbRubr2.Size = new System.Drawing.Size(269, 21);
            this.cbRubr2.TabIndex = 2;
            this.cbRubr2.SelectedIndexChanged += new System.EventHandler(this.cbRubr2_SelectedIndexChanged);
            this.cbRubr2.TextChanged += new System.EventHandler(this.cbRubr2_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(76, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Рубрика 1";
            // 
            // cbRubr1
            // 
            this.cbRubr1.FormattingEnabled = true;
            this.cbRubr1.Location = new System.Drawing.Point(149, 88);
            this.cbRubr1.Name = "cbRubr1";
            this.cbRubr1.Size = new System.Drawing.Size(269, 21);
            this.cbRubr1.TabIndex = 0;
            this.cbRubr1.SelectedIndexChanged += new System.EventHandler(this.cbRubr1_SelectedIndexChanged);
            this.cbRubr1.TextChanged += new System.EventHandler(this.cbRubr1_TextChanged);
            // 
            // butCancel
            // 
            this.butCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butCancel.Location = new System.Drawing.Point(344, 368);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 17;
            this.butCancel.Text = "Отмена";
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butExit
            // 
            this.butExit.BackColor = System.Drawing.Color.Blue;
            this.butExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butExit.ForeColor = System.Drawing.Color.White;
            this.butExit.Location = new System.Drawing.Point(150, 368);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(75, 23);
            this.butExit.TabIndex = 16;
            this.butExit.Text = "Сохранить";
            this.butExit.UseVisualStyleBackColor = false;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(161, 13);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(315, 20);
            this.tbName.TabIndex = 0;
            this.tbName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmSetOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(574, 403);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Свойства набора";
            this.Load += new System.EventHandler(this.frmSetOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            this.tabAddition.ResumeLayout(false);
            this.tabAddition.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.TabPage tabAddition;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        public System.Windows.Forms.ListView listRubr;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ListView listCateg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button butRubrAdd;
        public System.Windows.Forms.Button butRubrDel;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbRubr3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbRubr2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbRubr1;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button butCat3;
        private System.Windows.Forms.Button butCat2;
        private System.Windows.Forms.Button butCat1;
    }
}
