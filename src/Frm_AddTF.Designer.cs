namespace valsaNor
{
    partial class Frm_AddTF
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_add = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_bz = new System.Windows.Forms.TabPage();
            this.cmb_addleng = new System.Windows.Forms.ComboBox();
            this.cmb_jbtf = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tab_zdy = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_tfname = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ii_h = new DevComponents.Editors.IntegerInput();
            this.ii_w = new DevComponents.Editors.IntegerInput();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_bz.SuspendLayout();
            this.tab_zdy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ii_h)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ii_w)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_add);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 123);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(252, 34);
            this.panel1.TabIndex = 0;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(170, 4);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_add
            // 
            this.btn_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_add.Location = new System.Drawing.Point(86, 4);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(75, 23);
            this.btn_add.TabIndex = 0;
            this.btn_add.Text = "添加";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_bz);
            this.tabControl1.Controls.Add(this.tab_zdy);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(252, 123);
            this.tabControl1.TabIndex = 1;
            // 
            // tab_bz
            // 
            this.tab_bz.Controls.Add(this.cmb_addleng);
            this.tab_bz.Controls.Add(this.cmb_jbtf);
            this.tab_bz.Controls.Add(this.label2);
            this.tab_bz.Controls.Add(this.label1);
            this.tab_bz.Location = new System.Drawing.Point(4, 22);
            this.tab_bz.Name = "tab_bz";
            this.tab_bz.Padding = new System.Windows.Forms.Padding(3);
            this.tab_bz.Size = new System.Drawing.Size(244, 97);
            this.tab_bz.TabIndex = 0;
            this.tab_bz.Text = "标准";
            this.tab_bz.UseVisualStyleBackColor = true;
            // 
            // cmb_addleng
            // 
            this.cmb_addleng.FormattingEnabled = true;
            this.cmb_addleng.Items.AddRange(new object[] {
            "0.125",
            "0.250",
            "0.375",
            "0.500",
            "0.625",
            "0.750",
            "0.875",
            "1.000",
            "1.125",
            "1.250",
            "1.375",
            "1.500",
            "1.625",
            "1.750",
            "1.875",
            "2.000"});
            this.cmb_addleng.Location = new System.Drawing.Point(70, 36);
            this.cmb_addleng.Name = "cmb_addleng";
            this.cmb_addleng.Size = new System.Drawing.Size(166, 20);
            this.cmb_addleng.TabIndex = 3;
            // 
            // cmb_jbtf
            // 
            this.cmb_jbtf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_jbtf.FormattingEnabled = true;
            this.cmb_jbtf.Items.AddRange(new object[] {
            "A0",
            "A1",
            "A2",
            "A3",
            "A4"});
            this.cmb_jbtf.Location = new System.Drawing.Point(70, 7);
            this.cmb_jbtf.Name = "cmb_jbtf";
            this.cmb_jbtf.Size = new System.Drawing.Size(166, 20);
            this.cmb_jbtf.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "加长长度";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "基础图幅";
            // 
            // tab_zdy
            // 
            this.tab_zdy.Controls.Add(this.label6);
            this.tab_zdy.Controls.Add(this.label7);
            this.tab_zdy.Controls.Add(this.txt_tfname);
            this.tab_zdy.Controls.Add(this.ii_h);
            this.tab_zdy.Controls.Add(this.ii_w);
            this.tab_zdy.Controls.Add(this.label5);
            this.tab_zdy.Controls.Add(this.label4);
            this.tab_zdy.Controls.Add(this.label3);
            this.tab_zdy.Location = new System.Drawing.Point(4, 22);
            this.tab_zdy.Name = "tab_zdy";
            this.tab_zdy.Padding = new System.Windows.Forms.Padding(3);
            this.tab_zdy.Size = new System.Drawing.Size(244, 97);
            this.tab_zdy.TabIndex = 1;
            this.tab_zdy.Text = "自定义";
            this.tab_zdy.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(152, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "单位:毫米";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(152, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "单位:毫米";
            // 
            // txt_tfname
            // 
            this.txt_tfname.Border.Class = "TextBoxBorder";
            this.txt_tfname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_tfname.Location = new System.Drawing.Point(70, 6);
            this.txt_tfname.Name = "txt_tfname";
            this.txt_tfname.PreventEnterBeep = true;
            this.txt_tfname.Size = new System.Drawing.Size(166, 21);
            this.txt_tfname.TabIndex = 6;
            // 
            // ii_h
            // 
            this.ii_h.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ii_h.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ii_h.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ii_h.Location = new System.Drawing.Point(70, 66);
            this.ii_h.MinValue = 0;
            this.ii_h.Name = "ii_h";
            this.ii_h.ShowUpDown = true;
            this.ii_h.Size = new System.Drawing.Size(80, 21);
            this.ii_h.TabIndex = 5;
            // 
            // ii_w
            // 
            this.ii_w.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ii_w.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ii_w.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ii_w.Location = new System.Drawing.Point(70, 36);
            this.ii_w.MinValue = 0;
            this.ii_w.Name = "ii_w";
            this.ii_w.ShowUpDown = true;
            this.ii_w.Size = new System.Drawing.Size(80, 21);
            this.ii_w.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(34, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "高度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(34, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "宽度";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "图幅名称";
            // 
            // Frm_AddTF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(252, 157);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_AddTF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增图框";
            this.Load += new System.EventHandler(this.Frm_AddTF_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_bz.ResumeLayout(false);
            this.tab_bz.PerformLayout();
            this.tab_zdy.ResumeLayout(false);
            this.tab_zdy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ii_h)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ii_w)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_bz;
        private System.Windows.Forms.TabPage tab_zdy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_addleng;
        private System.Windows.Forms.ComboBox cmb_jbtf;
        private DevComponents.DotNetBar.Controls.TextBoxX txt_tfname;
        private DevComponents.Editors.IntegerInput ii_h;
        private DevComponents.Editors.IntegerInput ii_w;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
