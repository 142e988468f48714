/*
 * Builds a detail window: a grid docked at the top, a label showing "合计：" beneath it, and a bottom
 * panel holding a "返回" button. The constructor only lays out these controls; no data is loaded
 * into the grid and no event handler is attached here.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;

namespace MIVIREL
{
    public class TFormOfWXSY_Detail : Form
    {

        #region 控件声明


        private System.ComponentModel.IContainer components;

        private DataGrid dataGrid1;
        private Panel panel2;
        private PDADemo.GradientButton gradientButton5;
        private Label label6;
        #endregion 控件声明

        #region 类的构造过程、窗体的初始化及释放

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            //
            // 设置窗体基本属性
            //
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGrid1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(638, 180);
            this.dataGrid1.TabIndex = 75;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.panel2.Controls.Add(this.gradientButton5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 430);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 25);
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new System.Drawing.Point(79, 0);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new System.Drawing.Size(75, 27);
            this.gradientButton5.TabIndex = 123;
            this.gradientButton5.Text = "返回";
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(0, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(638, 20);
            this.label6.Text = "合计：";
            // 
            // TFormOfWXSY_Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.dataGrid1);
            this.Name = "TFormOfWXSY_Detail";
            this.Text = "TFormOfWXSY_Detail";

            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public TFormOfWXSY_Detail()
        {
            InitializeComponent();
        }
        #endregion


       #region  方法定义

        #region 查询类操作
        /// <summary>
        /// InitializeComponent attaches no Click handler to gradientButton5, so this method runs
        /// only if something else subscribes it.
        /// </summary>
        private void gradientButton5_Click(object sender, EventArgs e)
        {
        }

        private void gradientButton3_Click(object sender, EventArgs e)
        {
        }

       #endregion
        #endregion
    }
}
