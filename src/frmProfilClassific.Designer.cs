namespace QuavaLor
{
    partial class frmProfilClassific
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfilClassific));
            this.butCreate = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.butDelete = new System.Windows.Forms.Button();
            this.listProfil = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // butCreate
            // 
            this.butCreate.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.butCreate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butCreate.ForeColor = System.Drawing.Color.White;
            this.butCreate.Location = new System.Drawing.Point(36, 279);
            this.butCreate.Name = "butCreate";
            this.butCreate.Size = new System.Drawing.Size(75, 23);
            this.butCreate.TabIndex = 0;
            this.butCreate.Text = "Создать";
            this.butCreate.UseVisualStyleBackColor = false;
            this.butCreate.Click += new System.EventHandler(this.butCreate_Click);
            // 
            // butOpen
            // 
            this.butOpen.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.butOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butOpen.ForeColor = System.Drawing.Color.White;
            this.butOpen.Location = new System.Drawing.Point(141, 279);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(75, 23);
            this.butOpen.TabIndex = 1;
            this.butOpen.Text = "Открыть";
            this.butOpen.UseVisualStyleBackColor = false;
            this.butOpen.Visible = false;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // butDelete
            // 
            this.butDelete.BackColor = System.Drawing.Color.Red;
            this.butDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.butDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butDelete.ForeColor = System.Drawing.Color.White;
            this.butDelete.Location = new System.Drawing.Point(255, 279);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(75, 23);
            this.butDelete.TabIndex = 2;
            this.butDelete.Text = "Удалить";
            this.butDelete.UseVisualStyleBackColor = false;
            this.butDelete.Visible = false;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // listProfil
            // 
            this.listProfil.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listProfil.FullRowSelect = true;
            this.listProfil.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listProfil.HideSelection = false;
            this.listProfil.Location = new System.Drawing.Point(26, 26);
            this.listProfil.MultiSelect = false;
            this.listProfil.Name = "listProfil";
            this.listProfil.Size = new System.Drawing.Size(323, 226);
            this.listProfil.TabIndex = 3;
            this.listProfil.UseCompatibleStateImageBehavior = false;
            this.listProfil.View = System.Windows.Forms.View.Details;
            this.listProfil.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listProfil_AfterLabelEdit);
            this.listProfil.SelectedIndexChanged += new System.EventHandler(this.listProfil_SelectedIndexChanged);
            this.listProfil.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listProfil_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 320;
            // 
            // frmProfilClassific
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(380, 329);
            this.Controls.Add(this.listProfil);
            this.Controls.Add(this.butDelete);
            this.Controls.Add(this.butOpen);
            this.Controls.Add(this.butCreate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProfilClassific";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Профили классификации";
            this.Load += new System.EventHandler(this.frmProfilClassific_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button butCreate;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.Button butDelete;
        private System.Windows.Forms.ListView listProfil;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
