namespace MIVIREL
{
    partial class TFormOfMenu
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
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.gradientButton4 = new PDADemo.GradientButton();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.gradientButton6 = new PDADemo.GradientButton();
            this.gradientButton7 = new PDADemo.GradientButton();
            this.gradientButton8 = new PDADemo.GradientButton();
            this.gradientButton9 = new PDADemo.GradientButton();
            this.SuspendLayout();
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new System.Drawing.Point(10, 10);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new System.Drawing.Size(104, 40);
            this.gradientButton1.TabIndex = 0;
            this.gradientButton1.Text = "老板助手";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new System.Drawing.Point(124, 10);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new System.Drawing.Size(104, 40);
            this.gradientButton2.TabIndex = 1;
            this.gradientButton2.Text = "点货补货单";
            this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new System.Drawing.Point(10, 60);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new System.Drawing.Size(104, 40);
            this.gradientButton3.TabIndex = 2;
            this.gradientButton3.Text = "按量促销";
            this.gradientButton3.Click += new System.EventHandler(this.gradientButton3_Click);
            // 
            // gradientButton4
            // 
            this.gradientButton4.Location = new System.Drawing.Point(124, 60);
            this.gradientButton4.Name = "gradientButton4";
            this.gradientButton4.Size = new System.Drawing.Size(104, 40);
            this.gradientButton4.TabIndex = 3;
            this.gradientButton4.Text = "传单促销";
            this.gradientButton4.Click += new System.EventHandler(this.gradientButton4_Click);
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new System.Drawing.Point(10, 110);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new System.Drawing.Size(104, 40);
            this.gradientButton5.TabIndex = 4;
            this.gradientButton5.Text = "买送促销";
            this.gradientButton5.Click += new System.EventHandler(this.gradientButton5_Click);
            // 
            // gradientButton6
            // 
            this.gradientButton6.Location = new System.Drawing.Point(124, 110);
            this.gradientButton6.Name = "gradientButton6";
            this.gradientButton6.Size = new System.Drawing.Size(104, 40);
            this.gradientButton6.TabIndex = 5;
            this.gradientButton6.Text = "离线销售";
            this.gradientButton6.Click += new System.EventHandler(this.gradientButton6_Click);
            // 
            // gradientButton7
            // 
            this.gradientButton7.Location = new System.Drawing.Point(10, 160);
            this.gradientButton7.Name = "gradientButton7";
            this.gradientButton7.Size = new System.Drawing.Size(104, 40);
            this.gradientButton7.TabIndex = 6;
            this.gradientButton7.Text = "离线包下载";
            this.gradientButton7.Click += new System.EventHandler(this.gradientButton7_Click);
            // 
            // gradientButton8
            // 
            this.gradientButton8.Location = new System.Drawing.Point(124, 160);
            this.gradientButton8.Name = "gradientButton8";
            this.gradientButton8.Size = new System.Drawing.Size(104, 40);
            this.gradientButton8.TabIndex = 7;
            this.gradientButton8.Text = "同步离线包";
            this.gradientButton8.Click += new System.EventHandler(this.gradientButton8_Click);
            // 
            // gradientButton9
            // 
            this.gradientButton9.Location = new System.Drawing.Point(10, 210);
            this.gradientButton9.Name = "gradientButton9";
            this.gradientButton9.Size = new System.Drawing.Size(104, 40);
            this.gradientButton9.TabIndex = 8;
            this.gradientButton9.Text = "退出";
            this.gradientButton9.Click += new System.EventHandler(this.gradientButton9_Click);
            // 
            // TFormOfMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(238, 268);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.gradientButton2);
            this.Controls.Add(this.gradientButton3);
            this.Controls.Add(this.gradientButton4);
            this.Controls.Add(this.gradientButton5);
            this.Controls.Add(this.gradientButton6);
            this.Controls.Add(this.gradientButton7);
            this.Controls.Add(this.gradientButton8);
            this.Controls.Add(this.gradientButton9);
            this.Name = "TFormOfMenu";
            this.Text = "主菜单";
            this.ResumeLayout(false);
        }

        #endregion

        private PDADemo.GradientButton gradientButton1;
        private PDADemo.GradientButton gradientButton2;
        private PDADemo.GradientButton gradientButton3;
        private PDADemo.GradientButton gradientButton4;
        private PDADemo.GradientButton gradientButton5;
        private PDADemo.GradientButton gradientButton6;
        private PDADemo.GradientButton gradientButton7;
        private PDADemo.GradientButton gradientButton8;
        private PDADemo.GradientButton gradientButton9;
    }
}
