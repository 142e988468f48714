/*
 * Goods lookup dialog over the local SQLite table CJQ_GOODLIST. The search text is matched
 * anywhere in the barcode, the name or GNameJian, and the results fill a three-column list.
 * Confirming copies the chosen row's barcode into SelectBarcode before closing. Each search text
 * is saved to MSPRO.INI beside the executable and run again when the form next loads.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SQLite;

namespace MIVIREL
{
    /// <summary>
    /// 商品查询: finds goods in the local list CJQ_GOODLIST by barcode or name. The picked barcode
    /// is left in SelectBarcode, which stays empty when nothing was picked. The last search is
    /// kept in MSPRO.INI [GOODINFO] LASTSEARCH and shown again.
    /// </summary>
    public class TFormOfViewProp : Form
    {
        public string SelectBarcode = "";
        /// <summary>
        /// The path comes from the directory of the running assembly's first module, so the INI
        /// file is found beside the executable whatever the working directory is.
        /// </summary>
        private string inifilename = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\MSPRO.INI";

        private Label label1;
        private TextBox textBox1;
        private ListView listview;
        private ColumnHeader colBarCode;
        private ColumnHeader colName;
        private ColumnHeader colPrice;
        private PDADemo.GradientButton gradientButton1;
        private PDADemo.GradientButton gradientButton2;
        private PDADemo.GradientButton gradientButton3;

        public TFormOfViewProp()
        {
            InitializeComponent();
        }

        private void TFormOfViewProp_Load(object sender, EventArgs e)
        {
            textBox1.Text = INI.GetINI("GOODINFO", "LASTSEARCH", "", inifilename);
            if (textBox1.Text.Length > 0)
            {
                // Only a saved text that is not empty is searched again on load.
                SearchGoods();
            }
            textBox1.SelectAll();
            textBox1.Focus();
        }

        private void SearchGoods()
        {
            string key = textBox1.Text.Trim();
            // The text is saved before querying, so a search that finds nothing is still
            // remembered.
            INI.PutINI("GOODINFO", "LASTSEARCH", key, inifilename);
            listview.Items.Clear();
            string sqlstr = "Select GBarcode,GNameX,GSalePrice From CJQ_GOODLIST Where GBarcode Like @key Or GNameX Like @key Or GNameJian Like @key Order By GID";
            // One parameter serves all three LIKE tests, and wrapping it in % makes each test a
            // substring match.
            SQLiteDataReader sr = SqliteHelper.ExecuteReader(sqlstr, new SQLiteParameter[] { new SQLiteParameter("@key", "%" + key + "%") });
            while (sr.Read())
            {
                listview.Items.Add(new ListViewItem(new string[] { sr["GBarcode"].ToString(), sr["GNameX"].ToString(), string.Format("{0:0.00}", sr["GSalePrice"]) }));
            }
            sr.Close();
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                SearchGoods();
            }
        }

        private void gradientButton1_Click(object sender, EventArgs e)
        {
            SearchGoods();
        }

        private void gradientButton2_Click(object sender, EventArgs e)
        {
            if (listview.SelectedItems.Count < 1)
            {
                MessageBox.Show("未选择任何数据", "提示信息");
                return;
            }
            // The Text of a ListViewItem is its first column, which holds the barcode.
            SelectBarcode = listview.SelectedItems[0].Text;
            this.Close();
        }

        private void gradientButton3_Click(object sender, EventArgs e)
        {
            // Closing without picking leaves SelectBarcode unchanged.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.listview = new ListView();
            this.colBarCode = new ColumnHeader();
            this.colName = new ColumnHeader();
            this.colPrice = new ColumnHeader();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 20);
            this.label1.Text = "条码/名称：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(75, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(100, 23);
            this.textBox1.TabIndex = 0;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new Point(180, 2);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new Size(55, 25);
            this.gradientButton1.TabIndex = 1;
            this.gradientButton1.Text = "查询";
            this.gradientButton1.Click += new EventHandler(this.gradientButton1_Click);
            // 
            // listview
            // 
            this.listview.Columns.Add(this.colBarCode);
            this.listview.Columns.Add(this.colName);
            this.listview.Columns.Add(this.colPrice);
            this.listview.FullRowSelect = true;
            this.listview.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listview.Location = new Point(0, 32);
            this.listview.Name = "listview";
            this.listview.Size = new Size(238, 190);
            this.listview.TabIndex = 2;
            this.listview.View = View.Details;
            this.colBarCode.Text = "商品条码";
            this.colBarCode.Width = 100;
            this.colName.Text = "商品名称";
            this.colName.Width = 80;
            this.colPrice.Text = "零售价";
            this.colPrice.Width = 55;
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new Point(30, 228);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new Size(75, 30);
            this.gradientButton2.TabIndex = 3;
            this.gradientButton2.Text = "确定";
            this.gradientButton2.Click += new EventHandler(this.gradientButton2_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new Point(130, 228);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new Size(75, 30);
            this.gradientButton3.TabIndex = 4;
            this.gradientButton3.Text = "返回";
            this.gradientButton3.Click += new EventHandler(this.gradientButton3_Click);
            // 
            // TFormOfViewProp
            // 
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Info;
            this.ClientSize = new Size(238, 268);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.listview);
            this.Controls.Add(this.gradientButton2);
            this.Controls.Add(this.gradientButton3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfViewProp";
            this.Text = "商品查询";
            this.Load += new EventHandler(this.TFormOfViewProp_Load);
            this.ResumeLayout(false);
        }
    }
}
