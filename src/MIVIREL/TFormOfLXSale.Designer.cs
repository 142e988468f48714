namespace MIVIREL
{
    partial class TFormOfLXSale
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
            this.label6 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradientButton7 = new PDADemo.GradientButton();
            this.gradientButton6 = new PDADemo.GradientButton();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listview = new System.Windows.Forms.ListView();
            this.colBarCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gradientButton4 = new PDADemo.GradientButton();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBarcode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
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
            this.tabControl1.TabIndex = 397;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(630, 426);
            this.tabPage1.Text = "离售列表";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 20);
            this.label6.Text = "合计：";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGrid1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(630, 175);
            this.dataGrid1.TabIndex = 73;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.gradientButton7);
            this.panel1.Controls.Add(this.gradientButton6);
            this.panel1.Controls.Add(this.gradientButton5);
            this.panel1.Controls.Add(this.gradientButton3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 389);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 37);
            // 
            // gradientButton7
            // 
            this.gradientButton7.Location = new System.Drawing.Point(185, 3);
            this.gradientButton7.Name = "gradientButton7";
            this.gradientButton7.Size = new System.Drawing.Size(71, 27);
            this.gradientButton7.TabIndex = 125;
            this.gradientButton7.Text = "上传数据";
            this.gradientButton7.Visible = false;
            this.gradientButton7.Click += new System.EventHandler(this.gradientButton7_Click);
            // 
            // gradientButton6
            // 
            this.gradientButton6.Location = new System.Drawing.Point(134, 3);
            this.gradientButton6.Name = "gradientButton6";
            this.gradientButton6.Size = new System.Drawing.Size(45, 27);
            this.gradientButton6.TabIndex = 124;
            this.gradientButton6.Text = "清空";
            this.gradientButton6.Click += new System.EventHandler(this.gradientButton6_Click);
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new System.Drawing.Point(83, 3);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new System.Drawing.Size(45, 27);
            this.gradientButton5.TabIndex = 123;
            this.gradientButton5.Text = "删除";
            this.gradientButton5.Click += new System.EventHandler(this.gradientButton5_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new System.Drawing.Point(3, 3);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new System.Drawing.Size(75, 27);
            this.gradientButton3.TabIndex = 121;
            this.gradientButton3.Text = "离售开单";
            this.gradientButton3.Click += new System.EventHandler(this.gradientButton3_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Controls.Add(this.textBox22);
            this.tabPage2.Controls.Add(this.textBox21);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.textBarcode);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(630, 426);
            this.tabPage2.Text = "离售商品";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(90, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.Text = "单号：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 190);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 20);
            this.label1.Text = "合计：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listview);
            this.panel2.Location = new System.Drawing.Point(3, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(237, 128);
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
            this.listview.Size = new System.Drawing.Size(237, 128);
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
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.panel5.Controls.Add(this.gradientButton4);
            this.panel5.Controls.Add(this.gradientButton1);
            this.panel5.Controls.Add(this.gradientButton2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 401);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(630, 25);
            // 
            // gradientButton4
            // 
            this.gradientButton4.Location = new System.Drawing.Point(81, 2);
            this.gradientButton4.Name = "gradientButton4";
            this.gradientButton4.Size = new System.Drawing.Size(76, 21);
            this.gradientButton4.TabIndex = 426;
            this.gradientButton4.Text = "PAGO";
            this.gradientButton4.Click += new System.EventHandler(this.gradientButton4_Click);
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new System.Drawing.Point(3, 2);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new System.Drawing.Size(76, 21);
            this.gradientButton1.TabIndex = 425;
            this.gradientButton1.Text = "销售清单";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new System.Drawing.Point(160, 2);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new System.Drawing.Size(76, 21);
            this.gradientButton2.TabIndex = 122;
            this.gradientButton2.Text = "保存";
            this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(168, 164);
            this.textBox22.MaxLength = 8;
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(72, 23);
            this.textBox22.TabIndex = 405;
            this.textBox22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox22_KeyPress);
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(49, 164);
            this.textBox21.MaxLength = 8;
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(65, 23);
            this.textBox21.TabIndex = 404;
            this.textBox21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox21_KeyPress);
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.Color.Navy;
            this.label17.Location = new System.Drawing.Point(120, 167);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 20);
            this.label17.Text = "数量：";
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Navy;
            this.label9.Location = new System.Drawing.Point(2, 167);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 20);
            this.label9.Text = "售价：";
            // 
            // textBarcode
            // 
            this.textBarcode.Location = new System.Drawing.Point(43, 1);
            this.textBarcode.MaxLength = 48;
            this.textBarcode.Name = "textBarcode";
            this.textBarcode.Size = new System.Drawing.Size(197, 23);
            this.textBarcode.TabIndex = 394;
            this.textBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBarcode_KeyPress);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 20);
            this.label4.Text = "条码：";
            // 
            // TFormOfLXSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfLXSale";
            this.Text = "离线销售";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TFormOfLXSale_Load);
            this.Closed += new System.EventHandler(this.TFormOfLXSale_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TFormOfLXSale_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Panel panel1;
        private PDADemo.GradientButton gradientButton7;
        private PDADemo.GradientButton gradientButton6;
        private PDADemo.GradientButton gradientButton5;
        private PDADemo.GradientButton gradientButton3;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel5;
        private PDADemo.GradientButton gradientButton2;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBarcode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListView listview;
        private System.Windows.Forms.ColumnHeader colBarCode;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label1;
        private System.Data.DataSet MaindsPropForm;
        private string DianBuPrice = "";
        private string CurrGoodMoney = "0";
        private string BarcodeInfo;
        private string CurrGetDanCode = "";
        private int MaxOrder;
        private System.Windows.Forms.Label label6;
        private PDADemo.GradientButton gradientButton1;
        private System.Windows.Forms.Label label2;
        private PDADemo.GradientButton gradientButton4;
    }
}
