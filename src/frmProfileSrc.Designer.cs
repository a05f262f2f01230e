namespace QuavaLor
{
    public partial class frmProfileSrc
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listSets;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listProfilSets;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butDel;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.ComboBox cb1;
        private System.Windows.Forms.ComboBox cb5;
        private System.Windows.Forms.ComboBox cb4;
        private System.Windows.Forms.ComboBox cb3;
        private System.Windows.Forms.ComboBox cb2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSrc;
        private System.Windows.Forms.TabPage tabName;
        private System.Windows.Forms.TabPage tabCateg;
        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.TextBox tbName5;
        private System.Windows.Forms.TextBox tbName4;
        private System.Windows.Forms.TextBox tbName3;
        private System.Windows.Forms.TextBox tbName2;
        private System.Windows.Forms.TextBox tbName1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbRubr1;
        private System.Windows.Forms.ComboBox cbRubr5;
        private System.Windows.Forms.ComboBox cbRubr4;
        private System.Windows.Forms.ComboBox cbRubr3;
        private System.Windows.Forms.ComboBox cbRubr2;
        private System.Windows.Forms.GroupBox gr1;
        private System.Windows.Forms.RadioButton rbOr1;
        private System.Windows.Forms.RadioButton rbAnd1;
        private System.Windows.Forms.GroupBox gr2;
        private System.Windows.Forms.RadioButton rbOr2;
        private System.Windows.Forms.RadioButton rbAnd2;
        private System.Windows.Forms.GroupBox gr3;
        private System.Windows.Forms.RadioButton rbOr3;
        private System.Windows.Forms.RadioButton rbAnd3;
        private System.Windows.Forms.GroupBox gr4;
        private System.Windows.Forms.RadioButton rbOr4;
        private System.Windows.Forms.RadioButton rbAnd4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListView lvCat;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Button butAssign;
        private System.Windows.Forms.TabPage tabVolume;
        private System.Windows.Forms.TabPage tabFilter;
        private System.Windows.Forms.TabControl tabControl2;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfileSrc));
            this.listSets = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listProfilSets = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butDel = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.cb1 = new System.Windows.Forms.ComboBox();
            this.cb5 = new System.Windows.Forms.ComboBox();
            this.cb4 = new System.Windows.Forms.ComboBox();
            this.cb3 = new System.Windows.Forms.ComboBox();
            this.cb2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSrc = new System.Windows.Forms.TabPage();
            this.tabName = new System.Windows.Forms.TabPage();
            this.tabCateg = new System.Windows.Forms.TabPage();
            this.butSave = new System.Windows.Forms.Button();
            this.tbName5 = new System.Windows.Forms.TextBox();
            this.tbName4 = new System.Windows.Forms.TextBox();
            this.tbName3 = new System.Windows.Forms.TextBox();
            this.tbName2 = new System.Windows.Forms.TextBox();
            this.tbName1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbRubr1 = new System.Windows.Forms.ComboBox();
            this.cbRubr5 = new System.Windows.Forms.ComboBox();
            this.cbRubr4 = new System.Windows.Forms.ComboBox();
            this.cbRubr3 = new System.Windows.Forms.ComboBox();
            this.cbRubr2 = new System.Windows.Forms.ComboBox();
            this.gr1 = new System.Windows.Forms.GroupBox();
            this.rbOr1 = new System.Windows.Forms.RadioButton();
            this.rbAnd1 = new System.Windows.Forms.RadioButton();
            this.gr2 = new System.Windows.Forms.GroupBox();
            this.rbOr2 = new System.Windows.Forms.RadioButton();
            this.rbAnd2 = new System.Windows.Forms.RadioButton();
            this.gr3 = new System.Windows.Forms.GroupBox();
            this.rbOr3 = new System.Windows.Forms.RadioButton();
            this.rbAnd3 = new System.Windows.Forms.RadioButton();
            this.gr4 = new System.Windows.Forms.GroupBox();
            this.rbOr4 = new System.Windows.Forms.RadioButton();
            this.rbAnd4 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.lvCat = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.butAssign = new System.Windows.Forms.Button();
            this.tabVolume = new System.Windows.Forms.TabPage();
            this.tabFilter = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabControl1.SuspendLayout();
            this.tabSrc.SuspendLayout();
            this.tabName.SuspendLayout();
            this.tabCateg.SuspendLayout();
            this.gr1.SuspendLayout();
            this.gr2.SuspendLayout();
            this.gr3.SuspendLayout();
            this.gr4.SuspendLayout();
            this.tabVolume.SuspendLayout();
            this.tabFilter.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listSets
            // 
            this.listSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listSets.FullRowSelect = true;
            this.listSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listSets.Location = new System.Drawing.Point(18, 32);
            this.listSets.MultiSelect = false;
            this.listSets.Name = "listSets";
            this.listSets.Size = new System.Drawing.Size(270, 262);
            this.listSets.TabIndex = 0;
            this.listSets.UseCompatibleStateImageBehavior = false;
            this.listSets.View = System.Windows.Forms.View.Details;
            this.listSets.SelectedIndexChanged += new System.EventHandler(this.listSets_SelectedIndexChanged);
            this.listSets.DoubleClick += new System.EventHandler(this.listSets_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 265;
            // 
            // listProfilSets
            // 
            this.listProfilSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listProfilSets.FullRowSelect = true;
            this.listProfilSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listProfilSets.Location = new System.Drawing.Point(291, 32);
            this.listProfilSets.MultiSelect = false;
            this.listProfilSets.Name = "listProfilSets";
            this.listProfilSets.Size = new System.Drawing.Size(270, 262);
            this.listProfilSets.TabIndex = 1;
            this.listProfilSets.UseCompatibleStateImageBehavior = false;
            this.listProfilSets.View = System.Windows.Forms.View.Details;
            this.listProfilSets.SelectedIndexChanged += new System.EventHandler(this.listProfilSets_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 265;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(144, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Наборы";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(364, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Назначенные наборы";
            // 
            // butDel
            // 
            this.butDel.BackColor = System.Drawing.Color.Red;
            this.butDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butDel.ForeColor = System.Drawing.Color.White;
            this.butDel.Location = new System.Drawing.Point(392, 305);
            this.butDel.Name = "butDel";
            this.butDel.Size = new System.Drawing.Size(75, 23);
            this.butDel.TabIndex = 4;
            this.butDel.Text = "Удалить";
            this.butDel.UseVisualStyleBackColor = false;
            this.butDel.Visible = false;
            this.butDel.Click += new System.EventHandler(this.butDel_Click);
            // 
            // butNext
            // 
            this.butNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butNext.ForeColor = System.Drawing.Color.White;
            this.butNext.Location = new System.Drawing.Point(184, 384);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 27);
            this.butNext.TabIndex = 6;
            this.butNext.Text = "Показать";
            this.butNext.UseVisualStyleBackColor = false;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // cb1
            // 
            this.cb1.FormattingEnabled = true;
            this.cb1.Location = new System.Drawing.Point(196, 68);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(270, 21);
            this.cb1.TabIndex = 21;
            this.cb1.SelectedIndexChanged += new System.EventHandler(this.cb1_SelectedIndexChanged);
            this.cb1.TextChanged += new System.EventHandler(this.cb1_TextChanged);
            // 
            // cb5
            // 
            this.cb5.Enabled = false;
            this.cb5.FormattingEnabled = true;
            this.cb5.Location = new System.Drawing.Point(196, 235);
            this.cb5.Name = "cb5";
            this.cb5.Size = new System.Drawing.Size(270, 21);
            this.cb5.TabIndex = 20;
            this.cb5.SelectedIndexChanged += new System.EventHandler(this.cb5_SelectedIndexChanged);
            this.cb5.TextChanged += new System.EventHandler(this.cb5_TextChanged);
            // 
            // cb4
            // 
            this.cb4.Enabled = false;
            this.cb4.FormattingEnabled = true;
            this.cb4.Location = new System.Drawing.Point(196, 195);
            this.cb4.Name = "cb4";
            this.cb4.Size = new System.Drawing.Size(270, 21);
            this.cb4.TabIndex = 19;
            this.cb4.SelectedIndexChanged += new System.EventHandler(this.cb4_SelectedIndexChanged);
            this.cb4.TextChanged += new System.EventHandler(this.cb4_TextChanged);
            // 
            // cb3
            // 
            this.cb3.Enabled = false;
            this.cb3.FormattingEnabled = true;
            this.cb3.Location = new System.Drawing.Point(196, 154);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(270, 21);
            this.cb3.TabIndex = 18;
            this.cb3.SelectedIndexChanged += new System.EventHandler(this.cb3_SelectedIndexChanged);
            this.cb3.TextChanged += new System.EventHandler(this.cb3_TextChanged);
            // 
            // cb2
            // 
            this.cb2.Enabled = false;
            this.cb2.FormattingEnabled = true;
            this.cb2.Location = new System.Drawing.Point(196, 112);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(270, 21);
            this.cb2.TabIndex = 17;
            this.cb2.SelectedIndexChanged += new System.EventHandler(this.cb2_SelectedIndexChanged);
            this.cb2.TextChanged += new System.EventHandler(this.cb2_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(105, 238);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Уровень 5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(105, 198);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Уровень 4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(105, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Уровень 3";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(105, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Уровень 2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(105, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Уровень 1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSrc);
            this.tabControl1.Controls.Add(this.tabVolume);
            this.tabControl1.Controls.Add(this.tabFilter);
            this.tabControl1.Location = new System.Drawing.Point(5, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(588, 366);
            this.tabControl1.TabIndex = 24;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabSrc
            // 
            this.tabSrc.BackColor = System.Drawing.Color.DarkGray;
            this.tabSrc.Controls.Add(this.listSets);
            this.tabSrc.Controls.Add(this.listProfilSets);
            this.tabSrc.Controls.Add(this.label1);
            this.tabSrc.Controls.Add(this.label2);
            this.tabSrc.Controls.Add(this.butDel);
            this.tabSrc.Location = new System.Drawing.Point(4, 22);
            this.tabSrc.Name = "tabSrc";
            this.tabSrc.Padding = new System.Windows.Forms.Padding(3);
            this.tabSrc.Size = new System.Drawing.Size(580, 340);
            this.tabSrc.TabIndex = 0;
            this.tabSrc.Text = "Источники";
            // 
            // tabName
            // 
            this.tabName.BackColor = System.Drawing.Color.DarkGray;
            this.tabName.Controls.Add(this.tbName5);
            this.tabName.Controls.Add(this.tbName4);
            this.tabName.Controls.Add(this.tbName3);
            this.tabName.Controls.Add(this.tbName2);
            this.tabName.Controls.Add(this.tbName1);
            this.tabName.Location = new System.Drawing.Point(4, 22);
            this.tabName.Name = "tabName";
            this.tabName.Padding = new System.Windows.Forms.Padding(3);
            this.tabName.Size = new System.Drawing.Size(563, 302);
            this.tabName.TabIndex = 0;
            this.tabName.Text = "Имя ячейки";
            // 
            // tabCateg
            // 
            this.tabCateg.BackColor = System.Drawing.Color.DarkGray;
            this.tabCateg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabCateg.Controls.Add(this.butAssign);
            this.tabCateg.Controls.Add(this.lvCat);
            this.tabCateg.Controls.Add(this.label9);
            this.tabCateg.Controls.Add(this.gr4);
            this.tabCateg.Controls.Add(this.gr3);
            this.tabCateg.Controls.Add(this.gr2);
            this.tabCateg.Controls.Add(this.gr1);
            this.tabCateg.Controls.Add(this.cbRubr2);
            this.tabCateg.Controls.Add(this.cbRubr3);
            this.tabCateg.Controls.Add(this.cbRubr4);
            this.tabCateg.Controls.Add(this.cbRubr5);
            this.tabCateg.Controls.Add(this.cbRubr1);
            this.tabCateg.Controls.Add(this.label8);
            this.tabCateg.Location = new System.Drawing.Point(4, 22);
            this.tabCateg.Name = "tabCateg";
            this.tabCateg.Padding = new System.Windows.Forms.Padding(3);
            this.tabCateg.Size = new System.Drawing.Size(563, 302);
            this.tabCateg.TabIndex = 1;
            this.tabCateg.Text = "Категории";
            // 
            // butSave
            // 
            this.butSave.BackColor = System.Drawing.Color.Blue;
            this.butSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butSave.ForeColor = System.Drawing.Color.White;
            this.butSave.Location = new System.Drawing.Point(333, 386);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(75, 23);
            this.butSave.TabIndex = 25;
            this.butSave.Text = "Сохранить";
            this.butSave.UseVisualStyleBackColor = false;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // tbName5
            // 
            this.tbName5.Location = new System.Drawing.Point(119, 225);
            this.tbName5.Name = "tbName5";
            this.tbName5.Size = new System.Drawing.Size(303, 20);
            this.tbName5.TabIndex = 5;
            this.tbName5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName5.TextChanged += new System.EventHandler(this.tbName5_TextChanged);
            // 
            // tbName4
            // 
            this.tbName4.Location = new System.Drawing.Point(119, 186);
            this.tbName4.Name = "tbName4";
            this.tbName4.Size = new System.Drawing.Size(303, 20);
            this.tbName4.TabIndex = 4;
            this.tbName4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName4.TextChanged += new System.EventHandler(this.tbName4_TextChanged);
            // 
            // tbName3
            // 
            this.tbName3.Location = new System.Drawing.Point(119, 141);
            this.tbName3.Name = "tbName3";
            this.tbName3.Size = new System.Drawing.Size(303, 20);
            this.tbName3.TabIndex = 2;
            this.tbName3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName3.TextChanged += new System.EventHandler(this.tbName3_TextChanged);
            // 
            // tbName2
            // 
            this.tbName2.Location = new System.Drawing.Point(119, 100);
            this.tbName2.Name = "tbName2";
            this.tbName2.Size = new System.Drawing.Size(303, 20);
            this.tbName2.TabIndex = 1;
            this.tbName2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName2.TextChanged += new System.EventHandler(this.tbName2_TextChanged);
            // 
            // tbName1
            // 
            this.tbName1.Location = new System.Drawing.Point(119, 57);
            this.tbName1.Name = "tbName1";
            this.tbName1.Size = new System.Drawing.Size(303, 20);
            this.tbName1.TabIndex = 0;
            this.tbName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbName1.TextChanged += new System.EventHandler(this.tbName1_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(122, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Рубрики";
            // 
            // cbRubr1
            // 
            this.cbRubr1.Location = new System.Drawing.Point(14, 27);
            this.cbRubr1.Name = "cbRubr1";
            this.cbRubr1.Size = new System.Drawing.Size(259, 21);
            this.cbRubr1.TabIndex = 1;
            this.cbRubr1.SelectedIndexChanged += new System.EventHandler(this.cbRubr1_SelectedIndexChanged);
            this.cbRubr1.TextChanged += new System.EventHandler(this.cbRubr1_TextChanged);
            // 
            // cbRubr5
            // 
            this.cbRubr5.FormattingEnabled = true;
            this.cbRubr5.Location = new System.Drawing.Point(14, 252);
            this.cbRubr5.Name = "cbRubr5";
            this.cbRubr5.Size = new System.Drawing.Size(259, 21);
            this.cbRubr5.TabIndex = 2;
            this.cbRubr5.Visible = false;
            this.cbRubr5.SelectedIndexChanged += new System.EventHandler(this.cbRubr5_SelectedIndexChanged);
            this.cbRubr5.TextChanged += new System.EventHandler(this.cbRubr5_TextChanged);
            // 
            // cbRubr4
            // 
            this.cbRubr4.FormattingEnabled = true;
            this.cbRubr4.Location = new System.Drawing.Point(14, 197);
            this.cbRubr4.Name = "cbRubr4";
            this.cbRubr4.Size = new System.Drawing.Size(259, 21);
            this.cbRubr4.TabIndex = 3;
            this.cbRubr4.Visible = false;
            this.cbRubr4.SelectedIndexChanged += new System.EventHandler(this.cbRubr4_SelectedIndexChanged);
            this.cbRubr4.TextChanged += new System.EventHandler(this.cbRubr4_TextChanged);
            // 
            // cbRubr3
            // 
            this.cbRubr3.FormattingEnabled = true;
            this.cbRubr3.Location = new System.Drawing.Point(14, 141);
            this.cbRubr3.Name = "cbRubr3";
            this.cbRubr3.Size = new System.Drawing.Size(259, 21);
            this.cbRubr3.TabIndex = 4;
            this.cbRubr3.Visible = false;
            this.cbRubr3.SelectedIndexChanged += new System.EventHandler(this.cbRubr3_SelectedIndexChanged);
            this.cbRubr3.TextChanged += new System.EventHandler(this.cbRubr3_TextChanged);
            // 
            // cbRubr2
            // 
            this.cbRubr2.FormattingEnabled = true;
            this.cbRubr2.Location = new System.Drawing.Point(14, 87);
            this.cbRubr2.Name = "cbRubr2";
            this.cbRubr2.Size = new System.Drawing.Size(259, 21);
            this.cbRubr2.TabIndex = 5;
            this.cbRubr2.Visible = false;
            this.cbRubr2.SelectedIndexChanged += new System.EventHandler(this.cbRubr2_SelectedIndexChanged);
            this.cbRubr2.TextChanged += new System.EventHandler(this.cbRubr2_TextChanged);
            // 
            // gr1
            // 
            this.gr1.Controls.Add(this.rbOr1);
            this.gr1.Controls.Add(this.rbAnd1);
            this.gr1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gr1.Location = new System.Drawing.Point(100, 51);
            this.gr1.Margin = new System.Windows.Forms.Padding(0);
            this.gr1.Name = "gr1";
            this.gr1.Padding = new System.Windows.Forms.Padding(0);
            this.gr1.Size = new System.Drawing.Size(96, 35);
            this.gr1.TabIndex = 7;
            this.gr1.TabStop = false;
            this.gr1.Visible = false;
            // 
            // rbOr1
            // 
            this.rbOr1.AutoSize = true;
            this.rbOr1.Location = new System.Drawing.Point(42, 14);
            this.rbOr1.Name = "rbOr1";
            this.rbOr1.Size = new System.Drawing.Size(49, 17);
            this.rbOr1.TabIndex = 1;
            this.rbOr1.Text = "ИЛИ";
            this.rbOr1.UseVisualStyleBackColor = true;
            // 
            // rbAnd1
            // 
            this.rbAnd1.AutoSize = true;
            this.rbAnd1.Checked = true;
            this.rbAnd1.Location = new System.Drawing.Point(3, 14);
            this.rbAnd1.Name = "rbAnd1";
            this.rbAnd1.Size = new System.Drawing.Size(33, 17);
            this.rbAnd1.TabIndex = 0;
            this.rbAnd1.TabStop = true;
            this.rbAnd1.Text = "И";
            this.rbAnd1.UseVisualStyleBackColor = true;
            // 
            // gr2
            // 
            this.gr2.Controls.Add(this.rbOr2);
            this.gr2.Controls.Add(this.rbAnd2);
            this.gr2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gr2.Location = new System.Drawing.Point(100, 106);
            this.gr2.Margin = new System.Windows.Forms.Padding(0);
            this.gr2.Name = "gr2";
            this.gr2.Padding = new System.Windows.Forms.Padding(0);
            this.gr2.Size = new System.Drawing.Size(95, 35);
            this.gr2.TabIndex = 8;
            this.gr2.TabStop = false;
            this.gr2.Visible = false;
            // 
            // rbOr2
            // 
            this.rbOr2.AutoSize = true;
            this.rbOr2.Location = new System.Drawing.Point(42, 14);
            this.rbOr2.Name = "rbOr2";
            this.rbOr2.Size = new System.Drawing.Size(49, 17);
            this.rbOr2.TabIndex = 1;
            this.rbOr2.Text = "ИЛИ";
            this.rbOr2.UseVisualStyleBackColor = true;
            // 
            // rbAnd2
            // 
            this.rbAnd2.AutoSize = true;
            this.rbAnd2.Checked = true;
            this.rbAnd2.Location = new System.Drawing.Point(3, 14);
            this.rbAnd2.Name = "rbAnd2";
            this.rbAnd2.Size = new System.Drawing.Size(33, 17);
            this.rbAnd2.TabIndex = 0;
            this.rbAnd2.TabStop = true;
            this.rbAnd2.Text = "И";
            this.rbAnd2.UseVisualStyleBackColor = true;
            // 
            // gr3
            // 
            this.gr3.Controls.Add(this.rbOr3);
            this.gr3.Controls.Add(this.rbAnd3);
            this.gr3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gr3.Location = new System.Drawing.Point(101, 161);
            this.gr3.Margin = new System.Windows.Forms.Padding(0);
            this.gr3.Name = "gr3";
            this.gr3.Padding = new System.Windows.Forms.Padding(0);
            this.gr3.Size = new System.Drawing.Size(95, 35);
            this.gr3.TabIndex = 9;
            this.gr3.TabStop = false;
            this.gr3.Visible = false;
            // 
            // rbOr3
            // 
            this.rbOr3.AutoSize = true;
            this.rbOr3.Location = new System.Drawing.Point(42, 15);
            this.rbOr3.Name = "rbOr3";
            this.rbOr3.Size = new System.Drawing.Size(49, 17);
            this.rbOr3.TabIndex = 1;
            this.rbOr3.Text = "ИЛИ";
            this.rbOr3.UseVisualStyleBackColor = true;
            // 
            // rbAnd3
            // 
            this.rbAnd3.AutoSize = true;
            this.rbAnd3.Checked = true;
            this.rbAnd3.Location = new System.Drawing.Point(3, 14);
            this.rbAnd3.Name = "rbAnd3";
            this.rbAnd3.Size = new System.Drawing.Size(33, 17);
            this.rbAnd3.TabIndex = 0;
            this.rbAnd3.TabStop = true;
            this.rbAnd3.Text = "И";
            this.rbAnd3.UseVisualStyleBackColor = true;
            // 
            // gr4
            // 
            this.gr4.Controls.Add(this.rbOr4);
            this.gr4.Controls.Add(this.rbAnd4);
            this.gr4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gr4.Location = new System.Drawing.Point(101, 216);
            this.gr4.Margin = new System.Windows.Forms.Padding(0);
            this.gr4.Name = "gr4";
            this.gr4.Padding = new System.Windows.Forms.Padding(0);
            this.gr4.Size = new System.Drawing.Size(95, 35);
            this.gr4.TabIndex = 10;
            this.gr4.TabStop = false;
            this.gr4.Visible = false;
            // 
            // rbOr4
            // 
            this.rbOr4.AutoSize = true;
            this.rbOr4.Location = new System.Drawing.Point(42, 14);
            this.rbOr4.Name = "rbOr4";
            this.rbOr4.Size = new System.Drawing.Size(49, 17);
            this.rbOr4.TabIndex = 1;
            this.rbOr4.Text = "ИЛИ";
            this.rbOr4.UseVisualStyleBackColor = true;
            // 
            // rbAnd4
            // 
            this.rbAnd4.AutoSize = true;
            this.rbAnd4.Checked = true;
            this.rbAnd4.Location = new System.Drawing.Point(3, 14);
            this.rbAnd4.Name = "rbAnd4";
            this.rbAnd4.Size = new System.Drawing.Size(33, 17);
            this.rbAnd4.TabIndex = 0;
            this.rbAnd4.TabStop = true;
            this.rbAnd4.Text = "И";
            this.rbAnd4.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(387, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Категории";
            // 
            // lvCat
            // 
            this.lvCat.AllowDrop = true;
            this.lvCat.CheckBoxes = true;
            this.lvCat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.lvCat.FullRowSelect = true;
            this.lvCat.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCat.HideSelection = false;
            this.lvCat.Location = new System.Drawing.Point(287, 42);
            this.lvCat.Name = "lvCat";
            this.lvCat.Size = new System.Drawing.Size(260, 218);
            this.lvCat.TabIndex = 12;
            this.lvCat.UseCompatibleStateImageBehavior = false;
            this.lvCat.View = System.Windows.Forms.View.Details;
            this.lvCat.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvCat_ItemChecked);
            this.lvCat.SelectedIndexChanged += new System.EventHandler(this.lvCat_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Width = 255;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 0;
            // 
            // butAssign
            // 
            this.butAssign.AllowDrop = true;
            this.butAssign.BackColor = System.Drawing.Color.Yellow;
            this.butAssign.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butAssign.ForeColor = System.Drawing.Color.Black;
            this.butAssign.Location = new System.Drawing.Point(381, 266);
            this.butAssign.Name = "butAssign";
            this.butAssign.Size = new System.Drawing.Size(75, 23);
            this.butAssign.TabIndex = 13;
            this.butAssign.Text = "Выбрать";
            this.butAssign.UseVisualStyleBackColor = false;
            this.butAssign.Visible = false;
            this.butAssign.Click += new System.EventHandler(this.butAssign_Click);
            // 
            // tabVolume
            // 
            this.tabVolume.BackColor = System.Drawing.Color.DarkGray;
            this.tabVolume.Controls.Add(this.cb2);
            this.tabVolume.Controls.Add(this.cb1);
            this.tabVolume.Controls.Add(this.label7);
            this.tabVolume.Controls.Add(this.cb5);
            this.tabVolume.Controls.Add(this.label6);
            this.tabVolume.Controls.Add(this.cb4);
            this.tabVolume.Controls.Add(this.label3);
            this.tabVolume.Controls.Add(this.cb3);
            this.tabVolume.Controls.Add(this.label4);
            this.tabVolume.Controls.Add(this.label5);
            this.tabVolume.Location = new System.Drawing.Point(4, 22);
            this.tabVolume.Name = "tabVolume";
            this.tabVolume.Padding = new System.Windows.Forms.Padding(3);
            this.tabVolume.Size = new System.Drawing.Size(580, 340);
            this.tabVolume.TabIndex = 1;
            this.tabVolume.Text = "Уровни";
            // 
            // tabFilter
            // 
            this.tabFilter.BackColor = System.Drawing.Color.White;
            this.tabFilter.Controls.Add(this.tabControl2);
            this.tabFilter.Location = new System.Drawing.Point(4, 22);
            this.tabFilter.Name = "tabFilter";
            this.tabFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabFilter.Size = new System.Drawing.Size(580, 340);
            this.tabFilter.TabIndex = 2;
            this.tabFilter.Text = "Фильтр";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabName);
            this.tabControl2.Controls.Add(this.tabCateg);
            this.tabControl2.Location = new System.Drawing.Point(6, 6);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(571, 328);
            this.tabControl2.TabIndex = 26;
            // 
            // frmProfileSrc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(605, 418);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProfileSrc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProfileSrc_FormClosing);
            this.Load += new System.EventHandler(this.frmProfileSrc_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabSrc.ResumeLayout(false);
            this.tabSrc.PerformLayout();
            this.tabName.ResumeLayout(false);
            this.tabName.PerformLayout();
            this.tabCateg.ResumeLayout(false);
            this.tabCateg.PerformLayout();
            this.gr1.ResumeLayout(false);
            this.gr1.PerformLayout();
            this.gr2.ResumeLayout(false);
            this.gr2.PerformLayout();
            this.gr3.ResumeLayout(false);
            this.gr3.PerformLayout();
            this.gr4.ResumeLayout(false);
            this.gr4.PerformLayout();
            this.tabVolume.ResumeLayout(false);
            this.tabVolume.PerformLayout();
            this.tabFilter.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
