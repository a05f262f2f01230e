namespace QuavaLor
{
    partial class frmZoom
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
            this.tbDPI = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.cbZoom = new System.Windows.Forms.CheckBox();
            this.cbComment = new System.Windows.Forms.CheckBox();
            this.butLast = new System.Windows.Forms.Button();
            this.line1 = new System.Windows.Forms.Label();
            this.line2 = new System.Windows.Forms.Label();
            this.line3 = new System.Windows.Forms.Label();
            this.line4 = new System.Windows.Forms.Label();
            this.line5 = new System.Windows.Forms.Label();
            this.line6 = new System.Windows.Forms.Label();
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
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Разрешение, DPI :";
            // 
            // tbDPI
            // 
            this.tbDPI.Location = new System.Drawing.Point(200, 12);
            this.tbDPI.Name = "tbDPI";
            this.tbDPI.Size = new System.Drawing.Size(118, 20);
            this.tbDPI.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Комментарий :";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(12, 60);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(306, 20);
            this.tbComment.TabIndex = 3;
            // 
            // cbZoom
            // 
            this.cbZoom.AutoSize = true;
            this.cbZoom.Checked = true;
            this.cbZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbZoom.Location = new System.Drawing.Point(24, 100);
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new System.Drawing.Size(84, 17);
            this.cbZoom.TabIndex = 4;
            this.cbZoom.Text = "разрешение";
            this.cbZoom.UseVisualStyleBackColor = true;
            // 
            // cbComment
            // 
            this.cbComment.AutoSize = true;
            this.cbComment.Location = new System.Drawing.Point(24, 126);
            this.cbComment.Name = "cbComment";
            this.cbComment.Size = new System.Drawing.Size(88, 17);
            this.cbComment.TabIndex = 5;
            this.cbComment.Text = "комментарий";
            this.cbComment.UseVisualStyleBackColor = true;
            // 
            // butLast
            // 
            this.butLast.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.butLast.Location = new System.Drawing.Point(182, 104);
            this.butLast.Name = "butLast";
            this.butLast.Size = new System.Drawing.Size(124, 36);
            this.butLast.TabIndex = 6;
            this.butLast.Text = "Взять из последнего файла";
            this.butLast.UseVisualStyleBackColor = true;
            // 
            // line1
            // 
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line1.Location = new System.Drawing.Point(12, 92);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(306, 2);
            // 
            // line2
            // 
            this.line2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line2.Location = new System.Drawing.Point(12, 152);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(306, 2);
            // 
            // line3
            // 
            this.line3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line3.Location = new System.Drawing.Point(12, 92);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(2, 62);
            // 
            // line4
            // 
            this.line4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line4.Location = new System.Drawing.Point(316, 92);
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(2, 62);
            // 
            // line5
            // 
            this.line5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line5.Location = new System.Drawing.Point(170, 92);
            this.line5.Name = "line5";
            this.line5.Size = new System.Drawing.Size(2, 62);
            // 
            // line6
            // 
            this.line6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line6.Location = new System.Drawing.Point(12, 164);
            this.line6.Name = "line6";
            this.line6.Size = new System.Drawing.Size(306, 2);
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(12, 174);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 7;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // butMeasure
            // 
            this.butMeasure.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butMeasure.Location = new System.Drawing.Point(93, 174);
            this.butMeasure.Name = "butMeasure";
            this.butMeasure.Size = new System.Drawing.Size(150, 23);
            this.butMeasure.TabIndex = 8;
            this.butMeasure.Text = "Измерить на изображении";
            this.butMeasure.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(249, 174);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(69, 23);
            this.butCancel.TabIndex = 9;
            this.butCancel.Text = "Отмена";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // frmZoom
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(330, 209);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbDPI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.cbZoom);
            this.Controls.Add(this.cbComment);
            this.Controls.Add(this.butLast);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.line4);
            this.Controls.Add(this.line5);
            this.Controls.Add(this.line6);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butMeasure);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZoom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Свойства файла";
            this.VisibleChanged += new System.EventHandler(this.frmZoom_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox tbDPI;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbComment;
        public System.Windows.Forms.CheckBox cbZoom;
        public System.Windows.Forms.CheckBox cbComment;
        public System.Windows.Forms.Button butLast;
        public System.Windows.Forms.Label line1;
        public System.Windows.Forms.Label line2;
        public System.Windows.Forms.Label line3;
        public System.Windows.Forms.Label line4;
        public System.Windows.Forms.Label line5;
        public System.Windows.Forms.Label line6;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butMeasure;
        private System.Windows.Forms.Button butCancel;
    }
}
