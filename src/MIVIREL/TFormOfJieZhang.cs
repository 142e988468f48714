/*
 * Checkout dialog that shows the amount due from PassPrice rounded to two places and shows the
 * change as the received amount is typed. On confirm it closes with BackInt 1 only when the
 * received amount covers the amount due. The caller sets PassPrice before showing the form and
 * reads BackInt after it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PDADemo;

namespace MIVIREL
{
    /// <summary>
    /// 结账: shows the amount due (PassPrice), takes the amount received and shows the change.
    /// BackInt is 1 when the payment was confirmed and 0 when checkout was cancelled.
    /// </summary>
    public class TFormOfJieZhang : Form
    {
        public string PassPrice = "0";
        public int BackInt = 0;

        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label labelChange;
        private PDADemo.GradientButton gradientButton1;
        private PDADemo.GradientButton gradientButton2;

        public TFormOfJieZhang()
        {
            InitializeComponent();
        }

        private double AmountDue()
        {
            return Math.Round(Convert.ToDouble(PassPrice), 2);
        }

        private void TFormOfJieZhang_Load(object sender, EventArgs e)
        {
            textBox1.Text = string.Format("{0:0.00}", AmountDue());
            textBox2.SelectAll();
            textBox2.Focus();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            double received;
            // Change is shown only when the text parses and covers the amount due: due 12.50 and
            // received 20 shows 7.50. Otherwise the label is cleared.
            if (double.TryParse(textBox2.Text.Trim(), out received) && received >= AmountDue())
            {
                labelChange.Text = string.Format("{0:0.00}", received - AmountDue());
            }
            else
            {
                labelChange.Text = "";
            }
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Enter (character 13) confirms in the same way as the OK button.
                gradientButton1_Click(null, null);
            }
        }

        private void gradientButton1_Click(object sender, EventArgs e)
        {
            double received;
            // An unreadable or short amount plays the warning sound, shows a message and keeps the
            // form open with the text selected for retyping.
            if (!double.TryParse(textBox2.Text.Trim(), out received) || Math.Round(received, 2) < AmountDue())
            {
                AppConfig.PlayWarning3();
                MessageBox.Show("实收金额不足");
                textBox2.SelectAll();
                textBox2.Focus();
                return;
            }
            BackInt = 1;
            this.Close();
        }

        private void gradientButton2_Click(object sender, EventArgs e)
        {
            BackInt = 0;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.labelChange = new Label();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 20);
            this.label1.Text = "应收金额：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(95, 17);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(120, 23);
            this.textBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new Point(10, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 20);
            this.label2.Text = "实收金额：";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(95, 57);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(120, 23);
            this.textBox2.TabIndex = 0;
            this.textBox2.TextChanged += new EventHandler(this.textBox2_TextChanged);
            this.textBox2.KeyPress += new KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new Point(10, 100);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 20);
            this.label3.Text = "找零：";
            // 
            // labelChange
            // 
            this.labelChange.ForeColor = Color.Red;
            this.labelChange.Location = new Point(95, 100);
            this.labelChange.Name = "labelChange";
            this.labelChange.Size = new Size(120, 20);
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new Point(30, 150);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new Size(75, 35);
            this.gradientButton1.TabIndex = 1;
            this.gradientButton1.Text = "确定";
            this.gradientButton1.Click += new EventHandler(this.gradientButton1_Click);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new Point(130, 150);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new Size(75, 35);
            this.gradientButton2.TabIndex = 2;
            this.gradientButton2.Text = "取消";
            this.gradientButton2.Click += new EventHandler(this.gradientButton2_Click);
            // 
            // TFormOfJieZhang
            // 
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Info;
            this.ClientSize = new Size(238, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelChange);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.gradientButton2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfJieZhang";
            this.Text = "结账";
            this.Load += new EventHandler(this.TFormOfJieZhang_Load);
            this.ResumeLayout(false);
        }
    }
}
