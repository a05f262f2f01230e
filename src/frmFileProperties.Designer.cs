namespace QuavaLor
{
    partial class frmFileProperties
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
            this.lbZoom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDPI = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butMeasure = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Текущее разрешение :";
            // 
            // lbZoom
            // 
            this.lbZoom.AutoSize = true;
            this.lbZoom.Location = new System.Drawing.Point(200, 15);
            this.lbZoom.Name = "lbZoom";
            this.lbZoom.Size = new System.Drawing.Size(0, 13);
            this.lbZoom.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Новое разрешение, DPI :";
            // 
            // tbDPI
            // 
            this.tbDPI.Location = new System.Drawing.Point(200, 39);
            this.tbDPI.Name = "tbDPI";
            this.tbDPI.Size = new System.Drawing.Size(118, 20);
            this.tbDPI.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Комментарий :";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(12, 86);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(306, 20);
            this.tbComment.TabIndex = 5;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(12, 120);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(90, 23);
            this.butOK.TabIndex = 6;
            this.butOK.Text = "Сохранить";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // butMeasure
            // 
            this.butMeasure.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butMeasure.Location = new System.Drawing.Point(108, 120);
            this.butMeasure.Name = "butMeasure";
            this.butMeasure.Size = new System.Drawing.Size(130, 23);
            this.butMeasure.TabIndex = 7;
            this.butMeasure.Text = "Измерить заново";
            this.butMeasure.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(244, 120);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(74, 23);
            this.butCancel.TabIndex = 8;
            this.butCancel.Text = "Отмена";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // frmFileProperties
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(330, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbZoom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbDPI);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butMeasure);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Свойства файла";
            this.VisibleChanged += new System.EventHandler(this.frmFileProperties_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lbZoom;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbDPI;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butMeasure;
        private System.Windows.Forms.Button butCancel;
    }
}
