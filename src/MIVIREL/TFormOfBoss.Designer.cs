namespace MIVIREL
{
    partial class TFormOfBoss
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gradientButton8 = new PDADemo.GradientButton();
            this.gradientButton6 = new PDADemo.GradientButton();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.gradientButton4 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(3, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 20);
            this.label4.Text = "查询日期选择：";
            // 
            // comboBox2
            // 
            this.comboBox2.Items.Add("当天");
            this.comboBox2.Items.Add("昨天");
            this.comboBox2.Items.Add("近三天");
            this.comboBox2.Items.Add("近一周");
            this.comboBox2.Items.Add("近一月");
            this.comboBox2.Items.Add("当前月");
            this.comboBox2.Items.Add("上周同天");
            this.comboBox2.Items.Add("上月同天");
            this.comboBox2.Location = new System.Drawing.Point(107, 6);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(88, 23);
            this.comboBox2.TabIndex = 276;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.panel5.Controls.Add(this.gradientButton8);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 433);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(638, 22);
            // 
            // gradientButton8
            // 
            this.gradientButton8.Location = new System.Drawing.Point(3, 0);
            this.gradientButton8.Name = "gradientButton8";
            this.gradientButton8.Size = new System.Drawing.Size(192, 23);
            this.gradientButton8.TabIndex = 122;
            this.gradientButton8.Text = "返回";
            this.gradientButton8.Click += new System.EventHandler(this.gradientButton8_Click);
            // 
            // gradientButton6
            // 
            this.gradientButton6.Location = new System.Drawing.Point(3, 178);
            this.gradientButton6.Name = "gradientButton6";
            this.gradientButton6.Size = new System.Drawing.Size(192, 23);
            this.gradientButton6.TabIndex = 282;
            this.gradientButton6.Text = "库存报警中心";
            this.gradientButton6.Click += new System.EventHandler(this.gradientButton6_Click);
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new System.Drawing.Point(3, 149);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new System.Drawing.Size(192, 23);
            this.gradientButton5.TabIndex = 281;
            this.gradientButton5.Text = "收款结账查询";
            this.gradientButton5.Click += new System.EventHandler(this.gradientButton5_Click);
            // 
            // gradientButton4
            // 
            this.gradientButton4.Location = new System.Drawing.Point(3, 120);
            this.gradientButton4.Name = "gradientButton4";
            this.gradientButton4.Size = new System.Drawing.Size(192, 23);
            this.gradientButton4.TabIndex = 280;
            this.gradientButton4.Text = "退货记录查询";
            this.gradientButton4.Click += new System.EventHandler(this.gradientButton4_Click);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new System.Drawing.Point(3, 91);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new System.Drawing.Size(192, 23);
            this.gradientButton2.TabIndex = 279;
            this.gradientButton2.Text = "签单对账查询";
            this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new System.Drawing.Point(3, 62);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new System.Drawing.Size(192, 23);
            this.gradientButton1.TabIndex = 278;
            this.gradientButton1.Text = "分类单查询";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new System.Drawing.Point(3, 33);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new System.Drawing.Size(192, 23);
            this.gradientButton3.TabIndex = 277;
            this.gradientButton3.Text = "销售单查询";
            this.gradientButton3.Click += new System.EventHandler(this.gradientButton3_Click);
            // 
            // TFormOfBoss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.gradientButton6);
            this.Controls.Add(this.gradientButton5);
            this.Controls.Add(this.gradientButton4);
            this.Controls.Add(this.gradientButton2);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.gradientButton3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfBoss";
            this.Text = "老板助手";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TFormOfBoss_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TFormOfBoss_KeyDown);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox2;
        private PDADemo.GradientButton gradientButton3;
        private PDADemo.GradientButton gradientButton1;
        private PDADemo.GradientButton gradientButton2;
        private PDADemo.GradientButton gradientButton4;
        private PDADemo.GradientButton gradientButton5;
        private PDADemo.GradientButton gradientButton6;
        private System.Windows.Forms.Panel panel5;
        private PDADemo.GradientButton gradientButton8;
    }
}
