namespace QuavaLor
{
    partial class frmCateg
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
            this.listCateg = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.butSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listCateg
            // 
            this.listCateg.CheckBoxes = true;
            this.listCateg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listCateg.FullRowSelect = true;
            this.listCateg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listCateg.HideSelection = false;
            this.listCateg.Location = new System.Drawing.Point(3, 2);
            this.listCateg.Name = "listCateg";
            this.listCateg.Size = new System.Drawing.Size(260, 349);
            this.listCateg.TabIndex = 0;
            this.listCateg.UseCompatibleStateImageBehavior = false;
            this.listCateg.View = System.Windows.Forms.View.Details;
            this.listCateg.SelectedIndexChanged += new System.EventHandler(this.listCateg_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 255;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 0;
            // 
            // butSave
            // 
            this.butSave.BackColor = System.Drawing.Color.Blue;
            this.butSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butSave.ForeColor = System.Drawing.Color.White;
            this.butSave.Location = new System.Drawing.Point(101, 359);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(75, 23);
            this.butSave.TabIndex = 1;
            this.butSave.Text = "Сохранить";
            this.butSave.UseVisualStyleBackColor = false;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // frmCateg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(266, 389);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.listCateg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCateg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmCateg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listCateg;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button butSave;
    }
}
