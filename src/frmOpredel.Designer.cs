namespace QuavaLor
{
    partial class frmOpredel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpredel));
            this.listRubr = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.listCateg = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.butRubrCreate = new System.Windows.Forms.Button();
            this.butRubrDelete = new System.Windows.Forms.Button();
            this.butCategDelete = new System.Windows.Forms.Button();
            this.butCategCreate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listRubr
            // 
            this.listRubr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listRubr.FullRowSelect = true;
            this.listRubr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listRubr.HideSelection = false;
            this.listRubr.LabelEdit = true;
            this.listRubr.Location = new System.Drawing.Point(5, 46);
            this.listRubr.MultiSelect = false;
            this.listRubr.Name = "listRubr";
            this.listRubr.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.listRubr.Size = new System.Drawing.Size(270, 445);
            this.listRubr.TabIndex = 0;
            this.listRubr.UseCompatibleStateImageBehavior = false;
            this.listRubr.View = System.Windows.Forms.View.Details;
            this.listRubr.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listRubr_AfterLabelEdit);
            this.listRubr.SelectedIndexChanged += new System.EventHandler(this.listRubr_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 265;
            // 
            // columnHeader2
            // 
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 0;
            // 
            // listCateg
            // 
            this.listCateg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listCateg.FullRowSelect = true;
            this.listCateg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listCateg.HideSelection = false;
            this.listCateg.LabelEdit = true;
            this.listCateg.Location = new System.Drawing.Point(289, 46);
            this.listCateg.Name = "listCateg";
            this.listCateg.Size = new System.Drawing.Size(270, 445);
            this.listCateg.TabIndex = 1;
            this.listCateg.UseCompatibleStateImageBehavior = false;
            this.listCateg.View = System.Windows.Forms.View.Details;
            this.listCateg.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listCateg_AfterLabelEdit);
            this.listCateg.SelectedIndexChanged += new System.EventHandler(this.listCateg_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 265;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 0;
            // 
            // butRubrCreate
            // 
            this.butRubrCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butRubrCreate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butRubrCreate.ForeColor = System.Drawing.Color.White;
            this.butRubrCreate.Location = new System.Drawing.Point(56, 500);
            this.butRubrCreate.Name = "butRubrCreate";
            this.butRubrCreate.Size = new System.Drawing.Size(75, 23);
            this.butRubrCreate.TabIndex = 2;
            this.butRubrCreate.Text = "Создать";
            this.butRubrCreate.UseVisualStyleBackColor = false;
            this.butRubrCreate.Click += new System.EventHandler(this.butRubrCreate_Click);
            // 
            // butRubrDelete
            // 
            this.butRubrDelete.BackColor = System.Drawing.Color.Red;
            this.butRubrDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butRubrDelete.ForeColor = System.Drawing.Color.White;
            this.butRubrDelete.Location = new System.Drawing.Point(148, 500);
            this.butRubrDelete.Name = "butRubrDelete";
            this.butRubrDelete.Size = new System.Drawing.Size(75, 23);
            this.butRubrDelete.TabIndex = 3;
            this.butRubrDelete.Text = "Удалить";
            this.butRubrDelete.UseVisualStyleBackColor = false;
            this.butRubrDelete.Visible = false;
            this.butRubrDelete.Click += new System.EventHandler(this.butRubrDelete_Click);
            // 
            // butCategDelete
            // 
            this.butCategDelete.BackColor = System.Drawing.Color.Red;
            this.butCategDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butCategDelete.ForeColor = System.Drawing.Color.White;
            this.butCategDelete.Location = new System.Drawing.Point(424, 503);
            this.butCategDelete.Name = "butCategDelete";
            this.butCategDelete.Size = new System.Drawing.Size(75, 23);
            this.butCategDelete.TabIndex = 5;
            this.butCategDelete.Text = "Удалить";
            this.butCategDelete.UseVisualStyleBackColor = false;
            this.butCategDelete.Visible = false;
            this.butCategDelete.Click += new System.EventHandler(this.butCategDelete_Click);
            // 
            // butCategCreate
            // 
            this.butCategCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butCategCreate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butCategCreate.ForeColor = System.Drawing.Color.White;
            this.butCategCreate.Location = new System.Drawing.Point(331, 503);
            this.butCategCreate.Name = "butCategCreate";
            this.butCategCreate.Size = new System.Drawing.Size(75, 23);
            this.butCategCreate.TabIndex = 6;
            this.butCategCreate.Text = "Создать";
            this.butCategCreate.UseVisualStyleBackColor = false;
            this.butCategCreate.Visible = false;
            this.butCategCreate.Click += new System.EventHandler(this.butCategCreate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(130, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Рубрики";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(398, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Категории";
            // 
            // butExit
            // 
            this.butExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butExit.Location = new System.Drawing.Point(239, 532);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(75, 23);
            this.butExit.TabIndex = 10;
            this.butExit.Text = "Выход";
            this.butExit.UseVisualStyleBackColor = false;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // frmOpredel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(566, 565);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butCategCreate);
            this.Controls.Add(this.butCategDelete);
            this.Controls.Add(this.butRubrDelete);
            this.Controls.Add(this.butRubrCreate);
            this.Controls.Add(this.listCateg);
            this.Controls.Add(this.listRubr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpredel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Категории";
            this.Load += new System.EventHandler(this.frmOpredel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView listRubr;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listCateg;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button butRubrCreate;
        private System.Windows.Forms.Button butRubrDelete;
        private System.Windows.Forms.Button butCategDelete;
        private System.Windows.Forms.Button butCategCreate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butExit;
    }
}
