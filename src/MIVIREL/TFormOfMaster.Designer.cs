namespace MIVIREL
{
    partial class TFormOfMaster
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
            this.comboBoxGYS = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.label6 = new System.Windows.Forms.Label();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.gradientButton4 = new PDADemo.GradientButton();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listview = new System.Windows.Forms.ListView();
            this.colBarCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.textBoxGYS = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 455);
            this.tabControl1.TabIndex = 90;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Info;
            this.tabPage1.Controls.Add(this.textBoxGYS);
            this.tabPage1.Controls.Add(this.comboBoxCode);
            this.tabPage1.Controls.Add(this.comboBoxGYS);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.gradientButton5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.gradientButton3);
            this.tabPage1.Controls.Add(this.gradientButton4);
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(630, 426);
            this.tabPage1.Text = "点货明细";
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.Location = new System.Drawing.Point(238, 2);
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(79, 23);
            this.comboBoxCode.TabIndex = 360;
            this.comboBoxCode.Visible = false;
            // 
            // comboBoxGYS
            // 
            this.comboBoxGYS.Location = new System.Drawing.Point(57, 3);
            this.comboBoxGYS.Name = "comboBoxGYS";
            this.comboBoxGYS.Size = new System.Drawing.Size(175, 23);
            this.comboBoxGYS.TabIndex = 359;
            this.comboBoxGYS.SelectedIndexChanged += new System.EventHandler(this.comboBoxGYS_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "供应商：";
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new System.Drawing.Point(83, 205);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new System.Drawing.Size(63, 30);
            this.gradientButton5.TabIndex = 79;
            this.gradientButton5.Text = "删除明细";
            this.gradientButton5.Click += new System.EventHandler(this.gradientButton5_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 185);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 20);
            this.label6.Text = "合计：";
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new System.Drawing.Point(7, 205);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new System.Drawing.Size(63, 30);
            this.gradientButton3.TabIndex = 74;
            this.gradientButton3.Text = "开始采集";
            this.gradientButton3.Click += new System.EventHandler(this.gradientButton3_Click);
            // 
            // gradientButton4
            // 
            this.gradientButton4.Location = new System.Drawing.Point(156, 205);
            this.gradientButton4.Name = "gradientButton4";
            this.gradientButton4.Size = new System.Drawing.Size(63, 30);
            this.gradientButton4.TabIndex = 73;
            this.gradientButton4.Text = "上传数据";
            this.gradientButton4.Click += new System.EventHandler(this.gradientButton4_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGrid1.Location = new System.Drawing.Point(0, 28);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(232, 150);
            this.dataGrid1.TabIndex = 72;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Info;
            this.tabPage2.Controls.Add(this.gradientButton1);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.textBox4);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Controls.Add(this.gradientButton2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(630, 426);
            this.tabPage2.Text = "数据采集";
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new System.Drawing.Point(138, 3);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new System.Drawing.Size(25, 23);
            this.gradientButton1.TabIndex = 99;
            this.gradientButton1.Text = "查询";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 20);
            this.label1.Text = "当前已补：";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(168, 27);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(53, 23);
            this.textBox4.TabIndex = 95;
            this.textBox4.Text = "1";
            this.textBox4.GotFocus += new System.EventHandler(this.textBox4_GotFocus);
            this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox4_KeyPress);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(169, 4);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 20);
            this.label17.Text = "数量：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 20);
            this.label8.Text = "商品条码/商品编码：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listview);
            this.panel1.Location = new System.Drawing.Point(2, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 128);
            // 
            // listview
            // 
            this.listview.BackColor = System.Drawing.Color.White;
            this.listview.Columns.Add(this.colBarCode);
            this.listview.Columns.Add(this.columnHeader1);
            this.listview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listview.FullRowSelect = true;
            this.listview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview.Location = new System.Drawing.Point(0, 0);
            this.listview.Name = "listview";
            this.listview.Size = new System.Drawing.Size(217, 128);
            this.listview.TabIndex = 81;
            this.listview.View = System.Windows.Forms.View.Details;
            // 
            // colBarCode
            // 
            this.colBarCode.Text = "名称";
            this.colBarCode.Width = 53;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "内容";
            this.columnHeader1.Width = 157;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(3, 27);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(160, 23);
            this.textBox2.TabIndex = 86;
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new System.Drawing.Point(3, 205);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new System.Drawing.Size(216, 29);
            this.gradientButton2.TabIndex = 87;
            this.gradientButton2.Text = "返回";
            this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
            // 
            // textBoxGYS
            // 
            this.textBoxGYS.Location = new System.Drawing.Point(57, 3);
            this.textBoxGYS.Name = "textBoxGYS";
            this.textBoxGYS.Size = new System.Drawing.Size(173, 23);
            this.textBoxGYS.TabIndex = 363;
            // 
            // TFormOfMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfMaster";
            this.Text = "点货补货单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TFormOfMaster_Load);
            this.Closed += new System.EventHandler(this.TFormOfMaster_Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private PDADemo.GradientButton gradientButton5;
        private System.Windows.Forms.Label label6;
        private PDADemo.GradientButton gradientButton3;
        private PDADemo.GradientButton gradientButton4;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label8;
        private PDADemo.GradientButton gradientButton2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ListView listview;
        private System.Windows.Forms.ColumnHeader colBarCode;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxGYS;
        private System.Windows.Forms.ComboBox comboBoxCode;
        private PDADemo.GradientButton gradientButton1;
        private System.Windows.Forms.TextBox textBoxGYS;
    }
}
