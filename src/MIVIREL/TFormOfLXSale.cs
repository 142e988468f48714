/*
 * Runs an offline sales screen on a handheld scanner. Barcodes come from two places: the scanner
 * module, whose message queue is read on a background thread and handed to the UI thread, or Enter
 * in the barcode box. Each barcode is looked up in the local SQLite goods table. The goods tab
 * builds one order: a new order code and sequence number are made first, then each saved price and
 * quantity becomes or adds to a line in CJQ_SALETABLE under that code, while CurrGoodMoney keeps a
 * running total. The list tab shows orders grouped by code and date with a grand total, and can
 * delete one order or every line.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Threading;
using Urovo;
using MIVIREL.Properties;
using PDADemo;



namespace MIVIREL
{
    public partial class TFormOfLXSale : Form
    {
        public TFormOfLXSale()
        {
            InitializeComponent();
        }

        #region 一维码
        /// <summary>
        /// Index 0 is the stop event and index 1 the scanner's message queue; this order matches
        /// the results WaitForMultipleObjects returns in ScanThreadPorc.
        /// </summary>
        private IntPtr[] hEvent = new IntPtr[2];
        private IntPtr hNotify = IntPtr.Zero;
        private Thread scanThread;
        /// <summary>
        /// Counts timer ticks while isScaning is set; each decoded barcode resets it to zero, so
        /// the trigger mode is restored only after ten ticks with no barcode.
        /// </summary>
        private Int32 scanCount;
        private bool isScaning;
        /// <summary>
        /// Set only when Start powered the module on, so Stop powers down only a module this form
        /// enabled.
        /// </summary>
        private bool needClose;

        /// <summary>
        /// Clears isScaning only if setting Normal trigger mode succeeds, so a failed call is tried
        /// again on the next tick.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            if (isScaning)
            {
                if (++scanCount >= 10)
                {
                    if (I60X0.SCA_SetTriggerMode(I60X0.TriggerMode.Normal))
                        isScaning = false;
                }
            }
        }
        /// <summary>
        /// Runs on the background thread until the stop event is set, blocking with no timeout on
        /// both handles.
        /// </summary>
        private void ScanThreadPorc()
        {
            while (true)
            {
                uint idx = Win32.WaitForMultipleObjects(2, hEvent, false, Win32.INFINITE);
                // WAIT_OBJECT_0 + 0 is the stop event set by Stop and ends the thread; + 1 means
                // the queue holds a message; any other result waits again.
                switch (idx)
                {
                    case Win32.WAIT_OBJECT_0 + 0:
                        return;
                    case Win32.WAIT_OBJECT_0 + 1:
                        break;
                    default:
                        continue;
                }

                uint dwFlags;
                uint dwBytesRead;
                // Byte 0 of each message holds the barcode length and the text starts at byte 2,
                // so a length of 12 decodes bytes 2 through 13.
                byte[] read_buffer = new byte[64];
                if (Win32.ReadMsgQueue(hEvent[1], read_buffer, 64, out dwBytesRead, Win32.INFINITE, out dwFlags))
                {
                    // Plays the embedded sound resource asynchronously from memory, so the beep
                    // does not hold up reading.
                    Win32.sndPlaySound(Resources._1, Win32.SND_ASYNC | Win32.SND_MEMORY);

                    Action<string> action = (barcode) =>
                    {
                        if (isScaning)
                            scanCount = 0;
                        this.textBarcode.Text = barcode;
                        this.GetInfoByBarcode(barcode);
                    };
                    // Controls may only be touched on the UI thread, so the decoded text is queued
                    // there with BeginInvoke and this thread goes back to waiting.
                    this.BeginInvoke(action, Encoding.ASCII.GetString(read_buffer, 2, read_buffer[0]));
                }
            }
        }

        /// <summary>
        /// Returns false if the queue or the notification cannot be created; on success the thread
        /// is running and Stop must be called to end it.
        /// </summary>
        public bool Start()
        {
            // A power status of 0 makes this method enable the module itself and record that in
            // needClose.
            if (I60X0.SCA_GetPowerStatus() == 0)
            {
                I60X0.SCA_EnableModule();
                needClose = true;
            }

            // The queue is opened for reading and holds up to 64 messages of at most 32 bytes
            // each.
            Win32.MSGQUEUEOPTIONS option = new Win32.MSGQUEUEOPTIONS();
            option.dwSize = 20;
            option.dwFlags = Win32.MSGQUEUE_ALLOW_BROKEN;
            option.dwMaxMessages = 64;
            option.cbMaxMessage = 32;
            option.bReadAccess = true;
            // A zero handle from either call makes Start return false before the event and thread
            // are created; Stop then skips the thread and still powers the module down.
            IntPtr hQueue = Win32.CreateMsgQueue(null, option);
            if (hQueue == IntPtr.Zero)
            {
                return false;
            }
            // Once registered, the scanner module writes decoded barcodes into hQueue.
            hNotify = I60X0.SCA_RegisterNotification(hQueue);
            if (hNotify == IntPtr.Zero)
            {
                return false;
            }

            // Auto-reset event, created unsignaled; Stop signals it to end ScanThreadPorc.
            hEvent[0] = Win32.CreateEvent(IntPtr.Zero, false, false, null);
            hEvent[1] = hQueue;
            // The thread starts only after both handles are in hEvent, because it waits on both at
            // once.
            scanThread = new Thread(new ThreadStart(ScanThreadPorc));
            scanThread.Start();

            return true;
        }
        /// <summary>
        /// Unregisters first so no new barcodes arrive, then signals the stop event and gives the
        /// thread one second to return before aborting it; any exception is swallowed, so closing
        /// the form cannot fail here.
        /// </summary>
        public void Stop()
        {
            try
            {
                I60X0.SCA_UnRegisterNotification(hNotify);
                Win32.EventModify(hEvent[0], Win32.EVENT_SET);
                if (scanThread != null && !scanThread.Join(1000))
                    scanThread.Abort();
                if (needClose)
                    I60X0.SCA_DisableModule();
            }
            catch (Exception) { };
        }
        #endregion


        /// <summary>
        /// Builds one column style per column of the first table, mapped by the table's name, so
        /// any later DataSource with the same table name reuses it. Columns 0 to 2 get header text
        /// and widths, and every column shows null as blank and numbers in fixed-point format.
        /// </summary>
        private void DataGridStateControl()
        {

            DataGridTableStyle dgt = new DataGridTableStyle();
            dgt.MappingName = MaindsPropForm.Tables[0].TableName;
            DataColumnCollection dcc = MaindsPropForm.Tables[0].Columns;
            int i = dcc.Count;
            for (int j = 0; j < i; j++)
            {
                DataGridTextBoxColumn dgColumn = new DataGridTextBoxColumn();
                dgColumn.MappingName = MaindsPropForm.Tables[0].Columns[j].ColumnName;

                switch (j)
                {

                    case 0:
                        dgColumn.HeaderText = " 离售单号 ";
                        dgColumn.Width = 130;
                        break;
                    case 1:
                        dgColumn.HeaderText = " 离售日期 ";
                        dgColumn.Width = 130;
                        break;
                    case 2:
                        dgColumn.HeaderText = " 离售小计 ";
                        dgColumn.Width = 70;
                        break;
                }
                dgColumn.NullText = "";
                dgColumn.Format = "F";
                dgt.GridColumnStyles.Add(dgColumn);
            }
            dataGrid1.TableStyles.Add(dgt);
        }

        /// <summary>
        /// Starts a new order; SetNewCodeNum also sets MaxOrder, which Save writes into every line
        /// inserted for this order.
        /// </summary>
        private void gradientButton3_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 1;
            listview.Items.Clear();
            //第一步：确定单号
            CurrGetDanCode = SetNewCodeNum();
            label2.Text = CurrGetDanCode;
            // SUM over no rows still yields one row with a null value, whose empty string becomes
            // "0", so a fresh code shows a total of 0.
            string SQLStr = "Select Sum(CURRMONEY) As SumMoney From CJQ_SALETABLE Where CURRDANCODE='" + SqlText(CurrGetDanCode) + "'";
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(SQLStr, null);
            if (sdr != null && sdr.Read())
            {
                if (sdr["SumMoney"].ToString().Length < 1) CurrGoodMoney = "0";
                else CurrGoodMoney = Convert.ToDouble(sdr["SumMoney"].ToString().Trim()).ToString();

            }
            sdr.Close();
            label1.Text = "合计：" + CurrGoodMoney;
            // Focus goes to the barcode box so the next scan or typed code begins the order.
            textBarcode.Focus();
            textBarcode.SelectAll();

        }

        /// <summary>
        /// Rebinds the grid to one row per order code and date, ordered by date, then shows the sum
        /// of every line of every order in label6.
        /// </summary>
        private void RefreshGridData()
        {
            string[] cmdStr = null;
            string[] tablenames = null;
            tablenames = new string[] { "LxSaleTable" };
            cmdStr = new string[] {
           "select CURRDANCODE,CURRDATE,sum(CURRMONEY)as SUMMONEY from CJQ_SALETABLE group by CURRDANCODE,CURRDATE Order By CURRDATE "
           };
            MaindsPropForm = SqliteHelper.GetDataSet(cmdStr, tablenames);
            if (MaindsPropForm != null)
                this.dataGrid1.DataSource = MaindsPropForm.Tables["LxSaleTable"];

            double SumMoney = 0;
            string SQLStr = "Select Sum(CURRMONEY) As SumMoney From CJQ_SALETABLE ";
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(SQLStr, null);
            if (sdr != null && sdr.Read())
            {
                // An empty table gives a null sum, which is shown as 0.
                if (sdr["SumMoney"].ToString().Length < 1) SumMoney = 0;
                else SumMoney = Convert.ToDouble(sdr["SumMoney"].ToString().Trim());

            }
            else
            {
                SumMoney = 0;
            }
            sdr.Close();
            label6.Text = "合计：" + SumMoney.ToString();
        }
        /// <summary>
        /// Order matters: the scanner starts first, then a one-row query with the same table name
        /// and columns as RefreshGridData gives DataGridStateControl a schema to style before real
        /// data is loaded.
        /// </summary>
        private void TFormOfLXSale_Load(object sender, EventArgs e)
        {
            Start();
            tabControl1.SelectedIndex = 0;
            string[] cmdStr = null;
            string[] tablenames = null;
            tablenames = new string[] { "LxSaleTable" };
            cmdStr = new string[] {
           "SELECT CURRDANCODE,CURRDATE,0 As SUMMONEY FROM CJQ_SALETABLE Limit 1"
           };

            MaindsPropForm = SqliteHelper.GetDataSet(cmdStr, tablenames);
            if (MaindsPropForm != null)
            {
                DataGridStateControl();
                this.dataGrid1.DataSource = MaindsPropForm.Tables["LxSaleTable"];
            }
            RefreshGridData();

        }

        private void TFormOfLXSale_Closed(object sender, EventArgs e)
        {
            // Closing the form ends the scan thread and powers down a module this form enabled.
            Stop();
        }

        private void textBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 13 is Enter, so a typed barcode is looked up only once it is confirmed.
            if (e.KeyChar == 13)
            {
                GetInfoByBarcode(textBarcode.Text.Trim());
            }
        }

        /// <summary>
        /// Fills the detail list and the price and quantity boxes for one barcode. An empty code, a
        /// failed query or no match puts the placeholder 99999999 in the barcode box and moves
        /// focus to the price box for manual entry.
        /// </summary>
        private void GetInfoByBarcode(string ScanStr)
        {
            if (ScanStr.Length < 1)
            {
                textBarcode.Text = "99999999";
                textBox21.SelectAll();
                textBox21.Focus();
                return;
            }
            string[] cmdStr = new string[1];
            string[] tablenames = new string[1];
            // This local hides the form's field of the same name, so a lookup never replaces the
            // data set behind the grid.
            DataSet MaindsPropForm = null;

            // Single quotes are doubled so a barcode containing one stays inside the SQL string
            // literal; only the first match is used.
            cmdStr[0] = "Select * From CJQ_GOODLIST Where GBarcode='" + ScanStr.Replace("'", "''") + "' limit 1";
            tablenames[0] = "DownResult";
            MaindsPropForm = SqliteHelper.GetDataSet(cmdStr, tablenames);
            listview.Items.Clear();
            BarcodeInfo = "";
            if (MaindsPropForm != null)
            {
                DataRowCollection dr = MaindsPropForm.Tables["DownResult"].Rows;
                if (dr.Count < 1)
                {
                    textBarcode.Text = "99999999";
                    textBox21.SelectAll();
                    textBox21.Focus();
                    return;
                }

                DataRow mydr = dr[0];
                listview.Items.Clear();
                listview.FullRowSelect = true;
                ListViewItem item = null;
                String[] columns = new String[2];
                columns[0] = "商品西名";
                columns[1] = mydr["GNameX"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "零售价";
                // Prices are shown with two decimals, so a stored 3.5 appears as 3.50.
                columns[1] = String.Format("{0:0.00}", Convert.ToSingle(mydr["GSalePrice"].ToString()));
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "会员价";
                columns[1] = String.Format("{0:0.00}", Convert.ToSingle(mydr["GHuiPrice"].ToString()));
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "批发价";
                columns[1] = String.Format("{0:0.00}", Convert.ToSingle(mydr["GPiPrice"].ToString()));
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "商品简称";
                columns[1] = mydr["GNameJian"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "分类";
                columns[1] = mydr["RTypeName"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "税率";
                columns[1] = mydr["GSui"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "规格";
                columns[1] = mydr["GRuler"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "单位";
                columns[1] = mydr["UName"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                columns[0] = "更新日期";
                columns[1] = mydr["GUpdateTime"].ToString();
                item = new ListViewItem(columns);
                listview.Items.Add(item);
                // BarcodeInfo keeps the barcode of the last product found; Save writes lines under
                // the barcode in the box, which is this one or the placeholder 99999999.
                BarcodeInfo = mydr["GBarcode"].ToString();


                /* 金额计算 */


                textBox21.Text = String.Format("{0:0.00}", Convert.ToSingle(mydr["GSalePrice"].ToString()));
                // Price is prefilled from the retail price and quantity defaults to 1, with focus
                // on quantity so that Enter there saves the line at once.
                textBox22.Text = "1";
                textBox22.SelectAll();
                textBox22.Focus();
            }
            else
            {
                textBarcode.Text = "99999999";
                textBox21.SelectAll();
                textBox21.Focus();
            }
        }

        /// <summary>
        /// Saves one line of the current order; the same barcode again in the same order adds to
        /// its count and money instead of making a second row.
        /// </summary>
        private void gradientButton2_Click(object sender, EventArgs e)
        {
            // An empty box is saved under the placeholder code 99999999.
            if (textBarcode.TextLength < 1) textBarcode.Text = "99999999";
            BarcodeInfo = textBarcode.Text.Trim();
            if (textBox21.Text.Length < 1)
            {
                AppConfig.PlayWarning3();
                MessageBox.Show("请正确输入价格");
                textBox21.SelectAll();
                textBox21.Focus();
                return;
            }

            if (textBox22.Text.Length < 1)
            {
                AppConfig.PlayWarning3();
                MessageBox.Show("请正确输入数量");
                textBox22.SelectAll();
                textBox22.Focus();
                return;
            }

            string SQLStr = "";
            double CurrCount = Convert.ToDouble(textBox22.Text.Trim());
            double CurrPrice = Convert.ToDouble(textBox21.Text.Trim());
            SQLStr = "Select * From CJQ_SALETABLE Where CURRDANCODE='" + SqlText(CurrGetDanCode) + "' And GBarcode='" + SqlText(BarcodeInfo) + "'";
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(SQLStr, null);
            // Example: quantity 3 at price 2.5 gives money 7.5.
            double CurrMoney = CurrCount * CurrPrice;
            if (sdr != null && sdr.Read())
            {
                // On update, count and money are added to the stored values, while price and date
                // are overwritten with the latest ones.
                SQLStr = "Update CJQ_SALETABLE Set CURRCOUNT=CURRCOUNT+" + CurrCount.ToString() + " ,CURRPRICE=" + CurrPrice.ToString() + ",CURRMONEY=CURRMONEY+" + CurrMoney.ToString() + ",CURRDATE='" + String.Format("{0:yyyy-MM-dd}", DateTime.Now) + "' Where CURRDANCODE='" + SqlText(CurrGetDanCode) + "' And GBarcode='" + SqlText(BarcodeInfo) + "'";
            }
            else
            {
                // New lines take MaxOrder from SetNewCodeNum as their sequence number, which is
                // the value the next SetNewCodeNum reads; money is written with two decimals.
                SQLStr = "Insert Into CJQ_SALETABLE(GBARCODE,CURRCOUNT,CURRPRICE,CURRMONEY,CURRDANCODE,LxORDERNUM,CURRDATE)Values('" + SqlText(BarcodeInfo) + "'," + CurrCount.ToString() + "," + CurrPrice.ToString() + "," + String.Format("{0:0.00}", CurrMoney) + ",'" + SqlText(CurrGetDanCode) + "'," + MaxOrder + ",'" + String.Format("{0:yyyy-MM-dd}", DateTime.Now) + "')";
            }
            sdr.Close();
            SqliteHelper.ExecuteNonQuery(SQLStr, null);
            // The running total is kept as text and summed in single precision, so adding 7.5 to
            // "0" gives "7.5".
            CurrGoodMoney = (Convert.ToSingle(CurrGoodMoney) + Convert.ToSingle(CurrMoney)).ToString();
            label1.Text = "合计：" + CurrGoodMoney;
            textBarcode.Text = "";
            textBox21.Text = "";
            textBox22.Text = "";
            // Fields are cleared and focus returns to the price box, ready for the next scan or
            // manual entry.
            textBox21.SelectAll();
            textBox21.Focus();
        }
        /// <summary>
        /// Null becomes an empty string and each single quote is doubled, for use inside a quoted
        /// SQL literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Codes read LXD-, the day as yyyyMMdd, a hyphen and a six-digit sequence. The sequence is
        /// the highest LXORDERNUM among this month's codes plus one, so it keeps counting across
        /// days and starts at 000001 in a month with none.
        /// </summary>
        private string SetNewCodeNum()
        {

            string newcode = "LXD-" + String.Format("{0:yyyyMMdd}", DateTime.Now) + "-";
            string newcodeASC = "LXD-" + String.Format("{0:yyyyMM}", DateTime.Now);
            string SQLStr = "Select ifnull(MAX(LXORDERNUM),0) As Num From CJQ_SALETABLE Where CURRDANCODE Like '" + newcodeASC + "%'";
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(SQLStr, null);
            if (sdr != null && sdr.Read())
            {
                // Example: if the month's highest LXORDERNUM is 41, the code ends in -000042 and
                // MaxOrder becomes 42; until a line is saved with 42, another call returns the
                // same code.
                newcode = newcode + String.Format("{0:000000}", Convert.ToInt16(sdr["Num"].ToString()) + 1);
                MaxOrder = Convert.ToInt16(sdr["Num"].ToString()) + 1;
                sdr.Close();
                return newcode;
            }
            else
            {
                // With no row read, the empty code is returned and MaxOrder keeps its previous
                // value.
                return "";
            }
        }
        #region 编辑框金额校验
        /// <summary>
        /// Lets through digits, the dot (46) and backspace (8); every other key is marked handled,
        /// so it never reaches the box.
        /// </summary>
        public void moneycheck(KeyPressEventArgs e, TextBox textBox)
        {
            // 允许输入数字、小数点、退格
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 46 || e.KeyChar == 8)
            {
                e.Handled = false;

                // 不能超过一个小数点
                int dotnum = 0;
                // Scans the current text, and once a dot is found a further dot is rejected, so
                // typing "." into "12.5" is blocked while "3" is allowed.
                for (int i = 0; i < textBox.Text.Length; i++)
                {
                    if (textBox.Text[i] == '.')
                    {
                        dotnum++;
                    }
                    if (dotnum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            e.Handled = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        private void textBox21_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is outside the keys moneycheck allows and is marked handled, but KeyChar is
            // still 13 here, so Enter moves on to the quantity box with 1 in it.
            moneycheck(e, textBox21);
            if (e.KeyChar == 13)
            {
                textBox22.Text = "1";
                textBox22.SelectAll();
                textBox22.Focus();
            }
        }

        private void textBox22_KeyPress(object sender, KeyPressEventArgs e)
        {
            moneycheck(e, textBox22);
            // Enter in the quantity box saves the line, as the Save button would.
            if (e.KeyChar == 13)
            {
                gradientButton2_Click(null, null);
            }
        }





        /// <summary>
        /// After a Yes answer, deletes every line of the order whose code is in column 0 of the
        /// selected grid row, then reloads the grid and the grand total.
        /// </summary>
        private void gradientButton5_Click(object sender, EventArgs e)
        {
            if ((dataGrid1.CurrentRowIndex < 0))
            {
                return;
            }
            int i = dataGrid1.CurrentCell.RowNumber;
            if (i < 0)
            {
                MessageBox.Show("未选择任何数据", "提示信息");
                return;
            }
            DialogResult myResult =
            MessageBox.Show("确认删除选择项", "系统提示!",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button1);

            if (myResult == DialogResult.No)
            {
                return;
            }


            string SQLStr = dataGrid1[i, 0].ToString();
            SQLStr = "Delete From CJQ_SALETABLE Where CURRDANCODE='" + SqlText(SQLStr.Trim()) + "'";
            SqliteHelper.ExecuteNonQuery(SQLStr, null);
            RefreshGridData();
        }

        /// <summary>
        /// After confirmation, removes all lines of every order, not only the selected one; a
        /// selected row is still needed before the prompt appears.
        /// </summary>
        private void gradientButton6_Click(object sender, EventArgs e)
        {
            if ((dataGrid1.CurrentRowIndex < 0))
            {
                return;
            }
            int i = dataGrid1.CurrentCell.RowNumber;
            if (i < 0)
            {
                MessageBox.Show("未选择任何数据", "提示信息");
                return;
            }
            DialogResult myResult =
            MessageBox.Show("确认清空所有项", "系统提示!",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button1);

            if (myResult == DialogResult.No)
            {
                return;
            }


            string SQLStr = dataGrid1[i, 0].ToString();
            SQLStr = "Delete From CJQ_SALETABLE ";
            SqliteHelper.ExecuteNonQuery(SQLStr, null);
            RefreshGridData();
        }

        /// <summary>
        /// Opens the payment dialog with the current order's running total; a BackInt of 0 leaves
        /// this tab as it is, and any other value returns to the list tab and reloads it.
        /// </summary>
        private void gradientButton4_Click(object sender, EventArgs e)
        {
            TFormOfJieZhang frmJieZhang = new TFormOfJieZhang();
            frmJieZhang.PassPrice = CurrGoodMoney;
            frmJieZhang.ShowDialog();
            if (frmJieZhang.BackInt == 0)
            {
                return;
            }
            else
            {
                tabControl1.SelectedIndex = 0;
                RefreshGridData();
            }
        }

        private void gradientButton7_Click(object sender, EventArgs e)
        {



        }

        /// <summary>
        /// Lists the current order's lines and their total, as the boss reports show theirs.
        /// </summary>
        private void gradientButton1_Click(object sender, EventArgs e)
        {
            string SQLStr = "Select GBARCODE,CURRCOUNT,CURRPRICE,CURRMONEY From CJQ_SALETABLE Where CURRDANCODE=@DanCode Order By LXID";
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(SQLStr, new SQLiteParameter[] { new SQLiteParameter("@DanCode", CurrGetDanCode) });
            string tmp = "";
            double SumMoney = 0;
            // Each line becomes barcode, count, price and money separated by four spaces, and its
            // money is also added to the total.
            while (sdr.Read())
            {
                tmp = tmp + sdr["GBARCODE"].ToString() + "    " + sdr["CURRCOUNT"].ToString() + "    " + String.Format("{0:0.00}", sdr["CURRPRICE"])
                    + "    " + String.Format("{0:0.00}", sdr["CURRMONEY"]) + "\r\n";
                SumMoney += Convert.ToDouble(sdr["CURRMONEY"]);
            }
            sdr.Close();
            // When the current code has no lines the text stays empty, and a message is shown
            // instead of the list.
            if (tmp.Length < 1)
            {
                MessageBox.Show("无数据可显示");
                return;
            }
            MessageBox.Show("条码    数量    单价    金额\r\n" + tmp + "合计：" + String.Format("{0:0.00}", SumMoney));
        }

        private void TFormOfLXSale_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F11 or F12 reach this handler from any control: on
            // the list tab they start a new order, on the goods tab they open payment.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                if (tabControl1.SelectedIndex == 0)
                {
                    gradientButton3_Click(null, null);
                }
                else
                {
                    gradientButton4_Click(null, null);
                }

            }
        }

        /// <summary>
        /// Does the same as the action queued by ScanThreadPorc but on the calling thread, so it
        /// must be called from the UI thread.
        /// </summary>
        private void OnBarcodeScanned(string barcode)
        {
            if (isScaning)
                scanCount = 0;
            this.textBarcode.Text = barcode;
            this.GetInfoByBarcode(barcode);
        }





    }
}
