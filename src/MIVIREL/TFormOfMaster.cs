/*
 * Runs a handheld counting form: the user picks a supplier, scans or types a barcode, looks the
 * good up on the server, enters a quantity, and the form keeps the counted lines in a local SQLite
 * table, filtered everywhere by CurrDanCode. Load starts a background scanner thread, and each
 * decoded barcode is posted to the UI thread into OnBarcodeScanned, which joins the same lookup
 * path as manual entry. GetInfoByBarcode fills the info list and the price and good fields that
 * textBox4_KeyPress later writes, so a lookup must come before each save. Upload copies the local
 * lines to server tables under a newly numbered code, compares the server row count, and only then
 * deletes the local lines. Closing stops the scanner thread and clears a key in an INI file.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Text;
using PDADemo;
using System.Threading;
using Urovo;
using System.IO;
using System.Reflection;

#endregion

namespace MIVIREL
{
    public partial class TFormOfMaster : Form
    {
        /// <summary>
        /// At load this holds a one-row result used only to build the grid style; RefreshGridData
        /// then replaces it with every line of the order.
        /// </summary>
        DataSet MaindsPropForm = null;
        /// <summary>
        /// Set from the twelfth lookup field with two decimals, then placed unquoted into the
        /// update and insert SQL and multiplied by the quantity for line money.
        /// </summary>
        string DianBuPrice = "";//点补价格
        /// <summary>
        /// GOODID and AddInfo1 to AddInfo3 come from lookup fields 12 to 15 (GID, name, spec,
        /// unit); they are reset at each successful lookup and written only when a new line is
        /// inserted.
        /// </summary>
        string GOODID = "";
        string AddInfo1 = "";
        string AddInfo2 = "";
        string AddInfo3 = "";
        /// <summary>
        /// Every query on CJQ_DIANBUDAN in this form filters on this code, so it must be set before
        /// Load reads the lines.
        /// </summary>
        public string CurrDanCode = "";
        /// <summary>
        /// Load preselects the supplier whose name equals this value; each save overwrites it with
        /// the combo text and stores it as AddInfo8.
        /// </summary>
        public string CurrDanMemo = "";
        /// <summary>
        /// Running totals for the looked-up good shown in label1: a lookup resets them from the
        /// stored line or to "0", and each save adds to them locally without querying again.
        /// </summary>
        string CurrGoodCount = "";
        string CurrGoodMoney = "";
        /// <summary>
        /// Written by SetNewCodeNum and reused as DBOrderNum of the uploaded header, so header and
        /// code carry the same number.
        /// </summary>
        int MaxOrder = 0;

        public TFormOfMaster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the trimmed text as a float in the current culture and writes it back in
        /// invariant culture, so the SQL always gets a dot decimal separator; text that is not a
        /// number throws FormatException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return Convert.ToSingle(value.Trim()).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only while isScaning is set, counts ticks and on the tenth puts the trigger back to
        /// normal mode; isScaning is cleared only if that call succeeds, so a failed call is
        /// retried on the next tick.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            if (isScaning)
            {
                if (++scanCount >= 10)
                {
                    if (Urovo.I60X0.SCA_SetTriggerMode(Urovo.I60X0.TriggerMode.Normal))
                    {
                        isScaning = false;
                    }
                }
            }
        }

        /// <summary>
        /// Set only when Start had to power the module on, so Stop powers down only a module this
        /// form switched on.
        /// </summary>
        bool needClose;

        Thread scanThread;

        /// <summary>
        /// Blocks on the two handles in hEvent: result 0 is the stop event set by Stop and ends the
        /// thread, result 1 is the message queue, and any other result loops back to waiting.
        /// </summary>
        private void ScanThreadPorc()
        {
            uint nRet, dwNrOfBytesRead, dwFlags;
            Action<string> updateBarcode = null;
            while (true)
            {
                nRet = Win32.WaitForMultipleObjects(2, hEvent, false, Win32.INFINITE);
                switch (nRet)
                {
                    case 0:
                        return;
                    case 1:
                        break;
                    default:
                        continue;
                }
                // Each message holds its length in byte 0 and the ASCII barcode from byte 2, e.g.
                // buffer[0] = 13 gives the 13 characters at indexes 2 to 14.
                byte[] buffer = new byte[64];
                if (Win32.ReadMsgQueue(hEvent[1], buffer, 64, out dwNrOfBytesRead, Win32.INFINITE, out dwFlags))
                {
                    // The sound plays asynchronously from the in-memory resource before the
                    // barcode is handed on.
                    Win32.sndPlaySound(Properties.Resources._1, Win32.SND_ASYNC | Win32.SND_MEMORY);
                    // The delegate is made once on the first read and reused for every later
                    // barcode.
                    if (updateBarcode == null)
                    {
                        updateBarcode = new Action<string>(OnBarcodeScanned);
                    }
                    int len = buffer[0];
                    string barcode = Encoding.ASCII.GetString(buffer, 2, len);
                    // BeginInvoke posts to the UI thread without waiting, so controls are only
                    // touched there and this thread goes straight back to waiting.
                    base.BeginInvoke(updateBarcode, barcode);
                }
            }
        }

        /// <summary>
        /// The order matters: WaitForMultipleObjects returns the array index, so slot 0 must be the
        /// stop event and slot 1 the queue.
        /// </summary>
        private IntPtr[] hEvent = new IntPtr[2];

        /// <summary>
        /// Kept so Stop can unregister the scanner notification.
        /// </summary>
        private IntPtr hNotify = IntPtr.Zero;

        /// <summary>
        /// 启动扫描线程
        /// </summary>
        /// <returns>启动成功返回true，失败返回false</returns>
        public bool Start()
        {
            // Powers the module only if it is off, and notes that for Stop.
            if (Urovo.I60X0.SCA_GetPowerStatus() == 0)
            {
                Urovo.I60X0.SCA_EnableModule();
                needClose = true;
            }
            // Queue for up to 64 messages of at most 32 bytes each, opened for reading; dwSize 20
            // is the size of the options structure.
            Win32.MSGQUEUEOPTIONS option = new Win32.MSGQUEUEOPTIONS();
            option.dwSize = 20;
            option.dwFlags = Win32.MSGQUEUE_ALLOW_BROKEN;
            option.dwMaxMessages = 64;
            option.cbMaxMessage = 32;
            option.bReadAccess = true;
            IntPtr hQueue = Win32.CreateMsgQueue(null, option);
            // If either the queue or the notification cannot be created, Start returns false
            // before the thread exists. Stop then skips the thread and still powers the module
            // down.
            if (hQueue == IntPtr.Zero)
            {
                return false;
            }
            hNotify = Urovo.I60X0.SCA_RegisterNotification(hQueue);
            if (hNotify == IntPtr.Zero)
            {
                return false;
            }
            // Auto-reset, initially unsignalled stop event; it is created after the queue so slot
            // 1 already holds the queue when the thread starts.
            hEvent[0] = Win32.CreateEvent(IntPtr.Zero, false, false, null);
            hEvent[1] = hQueue;
            scanThread = new Thread(ScanThreadPorc);
            // The thread starts last, once both handles are in hEvent.
            scanThread.Start();
            return true;
        }

        /// <summary>
        /// 关闭扫描线程
        /// </summary>
        public void Stop()
        {
            try
            {
                // Unregistering first stops new messages before the thread is told to end.
                Urovo.I60X0.SCA_UnRegisterNotification(hNotify);
                // Setting the stop event makes the wait return 0, so the thread returns on its
                // own.
                Win32.EventModify(hEvent[0], Win32.EVENT_SET);
                // Waits up to 1000 ms for the thread and aborts it only if it has not ended.
                if (scanThread != null && !scanThread.Join(1000))
                {
                    scanThread.Abort();
                }
                if (needClose)
                {
                    Urovo.I60X0.SCA_DisableModule();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Builds one table style for the loaded table, giving each column by its position a header
        /// and width, so the order must match the SELECT lists in Load and RefreshGridData. Column
        /// 0 (DBID) gets width 0: hidden, yet still readable by the delete handler through
        /// dataGrid1[row, 0].
        /// </summary>
        private void DataGridStateControl()
        {
            DataGridTableStyle ts = new DataGridTableStyle();
            // The style is matched by table name, so it keeps working when RefreshGridData loads a
            // new data set with the same name, DianBuTable.
            ts.MappingName = MaindsPropForm.Tables[0].TableName;
            int i = MaindsPropForm.Tables[0].Columns.Count;
            for (int k = 0; k < i; k++)
            {
                DataGridTextBoxColumn np = new DataGridTextBoxColumn();
                np.MappingName = MaindsPropForm.Tables[0].Columns[k].ColumnName;
                switch (k)
                {
                    case 0:
                        {
                            np.HeaderText = " No. ";
                            np.Width = 0;
                            break;
                        }
                    case 1:
                        {
                            np.HeaderText = " 商品条码 ";
                            np.Width = 130;
                            break;
                        }
                    case 2:
                        {
                            np.HeaderText = " 商品名称 ";
                            np.Width = 70;
                            break;
                        }
                    case 3:
                        {
                            np.HeaderText = " 数量 ";
                            np.Width = 70;
                            break;
                        }
                    case 4:
                        {
                            np.HeaderText = " 单价 ";
                            np.Width = 70;
                            break;
                        }
                    case 5:
                        {
                            np.HeaderText = " 合计 ";
                            np.Width = 70;
                            break;
                        }
                    case 6:
                        {
                            np.HeaderText = " 规格 ";
                            np.Width = 70;
                            break;
                        }
                    case 7:
                        {
                            np.HeaderText = " 单位 ";
                            np.Width = 70;
                            break;
                        }
                    case 8:
                        {
                            np.HeaderText = " 商品编码 ";
                            np.Width = 70;
                            break;
                        }

                }
                // Every column gets empty null text and format "F", text columns included.
                np.NullText = "";
                np.Format = "F";
                ts.GridColumnStyles.Add(np);
            }
            dataGrid1.TableStyles.Add(ts);
        }

        private void gradientButton3_Click(object sender, EventArgs e)
        {
            // Writes the chosen supplier name into AddInfo8 of every line already in this order,
            // then moves to the entry tab with the barcode box ready.
            string sqlstr = "Update CJQ_DIANBUDAN Set AddInfo8='" + SqlText(comboBoxGYS.Text.Trim()) + "' Where DBDDanCode='" + SqlText(CurrDanCode) + "'";
            SqliteHelper.ExecuteNonQuery(sqlstr, null);
            tabControl1.SelectedIndex = 1;
            textBox2.Focus();
            textBox2.SelectAll();
        }

        /// <summary>
        /// Reloads every line of the order into the grid, then shows the totals of count and money
        /// from a second query.
        /// </summary>
        void RefreshGridData()
        {
            string[] SqlStr = new string[1];
            string[] tbname = new string[1];
            string sqlstr;
            tbname[0] = "DianBuTable";
            SqlStr[0] = "SELECT DBID,DBDBARCODE,AddInfo1,DBDCOUNT,DBDPRICE,DBDMONEY,AddInfo2,AddInfo3,DBDGOODID FROM CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' Order By DBID ";
            MaindsPropForm = SqliteHelper.GetDataSet(SqlStr, tbname);
            if (MaindsPropForm != null)
            {
                dataGrid1.DataSource = MaindsPropForm.Tables["DianBuTable"];
            }
            double SumCount, SumMoney;
            // ifnull counts null fields as 0; with no lines SUM gives NULL, read back as an empty
            // string, which the length checks turn into 0. E.g. counts 2 and 3 with money 5 and
            // 7.5 show a total of 5 and a cost of 12.5.
            sqlstr = "Select Sum(ifnull(DBDCOUNT,0)) As SumCount,Sum(ifnull(DBDMONEY,0)) As SumMoney From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "'";
            SQLiteDataReader sr1 = SqliteHelper.ExecuteReader(sqlstr, null);
            if (sr1 != null && sr1.Read())
            {
                if (sr1["SumCount"].ToString().Length < 1)
                {
                    SumCount = 0;
                }
                else
                {
                    SumCount = Convert.ToDouble(sr1["SumCount"].ToString().Trim());
                }
                if (sr1["SumMoney"].ToString().Length < 1)
                {
                    SumMoney = 0;
                }
                else
                {
                    SumMoney = Convert.ToDouble(sr1["SumMoney"].ToString().Trim());
                }
            }
            else
            {
                SumCount = 0;
                SumMoney = 0;
            }
            sr1.Close();
            label6.Text = "合计：" + SumCount.ToString() + " 成本：" + SumMoney.ToString();
        }

        private void TFormOfMaster_Load(object sender, EventArgs e)
        {
            // The scanner thread starts before any data is loaded; the result of Start is not used
            // here.
            Start();
            tabControl1.SelectedIndex = 0;

            string[] SqlStr = new string[1];
            string[] tbname = new string[1];
            tbname[0] = "DianBuTable";
            // Limit 1 fetches just the columns so DataGridStateControl can build the style once;
            // RefreshGridData does not add styles, so they are not duplicated on each refresh.
            SqlStr[0] = "SELECT DBID,DBDBARCODE,AddInfo1,DBDCOUNT,DBDPRICE,DBDMONEY,AddInfo2,AddInfo3,DBDGOODID FROM CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' Order By DBID Limit 1";
            MaindsPropForm = SqliteHelper.GetDataSet(SqlStr, tbname);
            if (MaindsPropForm != null)
            {
                DataGridStateControl();
                dataGrid1.DataSource = MaindsPropForm.Tables["DianBuTable"];
            }
            RefreshGridData();
            // Suppliers load after the grid; the loop then selects the entry equal to CurrDanMemo
            // and sets both combos to the same index to keep code and name paired. With no match,
            // nothing is selected.
            LoadGysInfoToCom();
            for (int i = 0; i < comboBoxGYS.Items.Count; i++)
            {
                if (CurrDanMemo.Equals(comboBoxGYS.Items[i].ToString().Trim()))
                {
                    comboBoxGYS.SelectedIndex = i;
                    comboBoxCode.SelectedIndex = i;
                    break;
                }
            }
        }

        private void TFormOfMaster_Closed(object sender, EventArgs e)
        {
            Stop();
            // Clears LASTSEARCH under GOODINFO in the INI file beside the executable.
            INI.PutINI("GOODINFO", "LASTSEARCH", "", inifilename);
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) starts the lookup for the typed or pasted barcode.
            if (e.KeyChar == 13)
            {
                GetInfoByBarcode(textBox2.Text.Trim());
            }
        }

        /// <summary>
        /// Asks the server for one good by barcode through SYSCOMMAND2; the reply is "ERROR",
        /// "NULL" or one row joined by '|', read by position: 0 to 10 fill the info list, 11
        /// becomes DianBuPrice, and 12 to 15 (GID, name, spec, unit) fill GOODID and AddInfo1 to
        /// AddInfo3.
        /// </summary>
        void GetInfoByBarcode(string ScanStr)
        {
            if (ScanStr.Length < 1)
            {
                AppConfig.PlayWarning3();
                MessageBox.Show("请正确扫描条码");
                textBox2.SelectAll();
                textBox2.Focus();
                return;
            }
            // Server-side SQL uses Top, while the local SQLite queries use Limit.
            string sqlstr = "Select Top 1 GNameX,GPrice,GSalePrice,GHuiPrice,GPiPrice,GAddInfo6,RTypeName,GSui,GRuler,UName,GUpdateTime,GPrice,GID,GNameX,GRuler,UName From MS_VIEW_GOODLISTINFO Where GBarcode='" + SqlText(ScanStr) + "'";
            string sqlstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND2);
            // On "ERROR" the box is cleared with no message of its own here.
            if (sqlstrx == "ERROR")
            {
                textBox2.Text = "";
                textBox2.SelectAll();
                textBox2.Focus();
                return;
            }
            if (sqlstrx == "NULL")
            {
                AppConfig.PlayWarning3();
                MessageBox.Show("条码不存在");
                textBox2.SelectAll();
                textBox2.Focus();
                return;
            }
            string[] str_x = sqlstrx.Split(new char[] { '|' });
            if (str_x.Length < 1)
            {
                return;
            }
            // Clearing the list and fields here means a failed lookup above leaves the previous
            // good's data in place.
            listview.Items.Clear();
            DianBuPrice = "";
            GOODID = "";
            AddInfo1 = "";
            AddInfo2 = "";
            AddInfo3 = "";
            
            listview.Items.Clear();
            listview.FullRowSelect = true;
            ListViewItem lvitem = null;
            string[] geline = new string[2];
            geline[0] = "商品西名";
            geline[1] = str_x[0];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "成本价";
            geline[1] = string.Format("{0:0.00}", Convert.ToSingle(str_x[1]));
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "零售价";
            geline[1] = string.Format("{0:0.00}", Convert.ToSingle(str_x[2]));
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "会员价";
            geline[1] = string.Format("{0:0.00}", Convert.ToSingle(str_x[3]));
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "批发价";
            geline[1] = string.Format("{0:0.00}", Convert.ToSingle(str_x[4]));
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);


            geline[0] = "商品简称";
            geline[1] = str_x[5];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "分类";
            geline[1] = str_x[6];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "税率";
            geline[1] = str_x[7];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "规格";
            geline[1] = str_x[8];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "单位";
            geline[1] = str_x[9];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            geline[0] = "更新日期";
            geline[1] = str_x[10];
            lvitem = new ListViewItem(geline);
            listview.Items.Add(lvitem);

            DianBuPrice = string.Format("{0:0.00}", Convert.ToSingle(str_x[11]));
            GOODID = str_x[12];
            AddInfo1 = str_x[13];
            AddInfo2 = str_x[14];
            AddInfo3 = str_x[15];

            // Shows what this order already holds for the barcode across all suppliers. It reads
            // textBox2 rather than ScanStr; for scanned input OnBarcodeScanned has put the same
            // text there first.
            string sqlstr1 = "Select DBDCOUNT,DBDMONEY From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And DBDBARCODE='" + SqlText(textBox2.Text.Trim()) + "'";
            SQLiteDataReader sr = SqliteHelper.ExecuteReader(sqlstr1, null);
            if (sr != null && sr.Read())
            {
                CurrGoodCount = sr["DBDCOUNT"].ToString();
                CurrGoodMoney = sr["DBDMONEY"].ToString();
                label1.Text = "当前已补：" + CurrGoodCount + " 成本：" + CurrGoodMoney;
            }
            else
            {
                CurrGoodCount = "0";
                CurrGoodMoney = "0";
                label1.Text = "当前已补：0 成本：0";
            }
            sr.Close();
            // Focus moves to the quantity box so the next Enter saves this good.
            textBox4.SelectAll();
            textBox4.Focus();
            return;
        }

        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // A save needs a lookup (filled list) and the barcode text; since the barcode is
                // cleared after each save, pressing Enter again without a new lookup stops here.
                if (listview.Items.Count <= 0 || textBox2.Text.Trim().Length < 1)
                {
                    AppConfig.PlayWarning3();
                    MessageBox.Show("无商品需要保存");
                    textBox2.SelectAll();
                    textBox2.Focus();
                    return;
                }

                if (textBox4.Text.Length < 1)
                {
                    AppConfig.PlayWarning3();
                    MessageBox.Show("请正确输入数量");
                    textBox4.SelectAll();
                    textBox4.Focus();
                    return;
                }

                string sqlstr = "";
                CurrDanMemo = comboBoxGYS.Text.Trim();

                // The first check finds a line of this order with the same supplier name
                // (AddInfo8). If one exists, the user chooses to add to it or to drop the entry.
                // Both answers return without reaching the insert below.
                string sqlstr1 = "Select DBDCOUNT From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And DBDBARCODE='" + SqlText(textBox2.Text.Trim()) + "' and AddInfo8='" + SqlText(CurrDanMemo) + "'";
                SQLiteDataReader sr = SqliteHelper.ExecuteReader(sqlstr1, null);
                if (sr != null && sr.Read())
                {
                    string ss = sr[0].ToString();
                    sr.Close();
                    DialogResult dtt;
                    dtt = MessageBox.Show("此商品存在 " + ss + " 件\r\n是否增加", "系统提示!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dtt == DialogResult.Yes)
                    {
                        // In an UPDATE the right-hand DBDCOUNT is the old value, so money becomes
                        // (old count + quantity) × current price, e.g. 3 + 2 at 2.50 gives 12.5.
                        sqlstr = "Update CJQ_DIANBUDAN Set DBDCOUNT=DBDCOUNT+" + SqlNumber(textBox4.Text) + " ,DBDPRICE=" + DianBuPrice +
                             ",DBDMONEY=(DBDCOUNT+" + SqlNumber(textBox4.Text) + ")*" + DianBuPrice + " Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And AddInfo8='" + SqlText(CurrDanMemo) + "' And DBDBARCODE='" + SqlText(textBox2.Text.Trim()) + "'";
                        SqliteHelper.ExecuteNonQuery(sqlstr, null);
                        CurrGoodCount = (Convert.ToSingle(CurrGoodCount) + Convert.ToSingle(textBox4.Text.Trim())).ToString();
                        CurrGoodMoney = (Convert.ToSingle(CurrGoodMoney) + Convert.ToSingle(textBox4.Text.Trim()) * Convert.ToSingle(DianBuPrice)).ToString();
                        label1.Text = "当前已补：" + CurrGoodCount + " 成本：" + CurrGoodMoney;
                    }
                    // Both answers reset the entry boxes; only Yes changes the stored line and the
                    // totals.
                    textBox2.Text = "";
                    textBox4.Text = "1";
                    textBox2.SelectAll();
                    textBox2.Focus();
                    return;
                }
                sr.Close();
                // Second check: the same barcode under another supplier is added to that line,
                // keeping its AddInfo8; with no line at all a new one is inserted with money =
                // quantity × price to two decimals.
                string sqlstr2 = "Select * From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And DBDBARCODE='" + SqlText(textBox2.Text.Trim()) + "'";
                SQLiteDataReader sr1 = SqliteHelper.ExecuteReader(sqlstr2, null);
                if (sr1 != null && sr1.Read())
                {
                    sqlstr = "Update CJQ_DIANBUDAN Set DBDCOUNT=DBDCOUNT+" + SqlNumber(textBox4.Text) + " ,DBDPRICE=" + DianBuPrice +
                            ",DBDMONEY=(DBDCOUNT+" + SqlNumber(textBox4.Text) + ")*" + DianBuPrice + " Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And DBDBARCODE='" + SqlText(textBox2.Text.Trim()) + "'";
                }
                else
                {
                    sqlstr = "Insert Into CJQ_DIANBUDAN(DBDDANCODE,DBDGOODID,DBDBARCODE,DBDCOUNT,DBDPRICE,DBDMONEY,AddInfo1,AddInfo2,AddInfo3,AddInfo8)Values('" + SqlText(CurrDanCode) + "','" + SqlText(GOODID) +
                        "','" + SqlText(textBox2.Text.Trim()) + "'," + SqlNumber(textBox4.Text) + "," + DianBuPrice + "," + string.Format("{0:0.00}", Convert.ToSingle(textBox4.Text.Trim()) * Convert.ToSingle(DianBuPrice))
                        + ",'" + SqlText(AddInfo1) + "','" + SqlText(AddInfo2) + "','" + SqlText(AddInfo3) + "','" + SqlText(CurrDanMemo) + "')";
                }
                sr1.Close();
                SqliteHelper.ExecuteNonQuery(sqlstr, null);
                // Local totals grow by quantity and quantity × price, e.g. count 3, money 7.5,
                // quantity 2 at 2.50 give 5 and 12.5.
                CurrGoodCount = (Convert.ToSingle(CurrGoodCount) + Convert.ToSingle(textBox4.Text.Trim())).ToString();
                CurrGoodMoney = (Convert.ToSingle(CurrGoodMoney) + Convert.ToSingle(textBox4.Text.Trim()) * Convert.ToSingle(DianBuPrice)).ToString();
                label1.Text = "当前已补：" + CurrGoodCount + " 成本：" + CurrGoodMoney;
                textBox2.Text = "";
                textBox4.Text = "1";
                textBox2.SelectAll();
                textBox2.Focus();
            }
        }

        private void gradientButton2_Click(object sender, EventArgs e)
        {
            // Going back reloads the grid so the lines just saved appear.
            tabControl1.SelectedIndex = 0;
            RefreshGridData();
        }

        private void gradientButton5_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row.
            if (dataGrid1.CurrentRowIndex < 0)
            {
                return;
            }
            int selectRow = dataGrid1.CurrentCell.RowNumber;
            if (selectRow < 0)
            {
                System.Windows.Forms.MessageBox.Show("未选择任何数据", "提示信息");
                return;
            }
            DialogResult dlgSrt;
            dlgSrt = MessageBox.Show("确认删除选择项", "系统提示!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgSrt == DialogResult.No)
            {
                return;
            }
            // Column 0 is the hidden DBID, so the delete hits exactly one line, and only within
            // this order.
            string dbid = dataGrid1[selectRow, 0].ToString();
            string sqlstr = "Delete From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' And DBID=" + dbid.Trim();
            SqliteHelper.ExecuteNonQuery(sqlstr, null);
            RefreshGridData();
        }

        #region //单号递增
        /// <summary>
        /// Builds "CDB-" + yyyyMMdd + "-" + six digits, where the number is the highest DBORDERNUM
        /// among server headers whose code starts with CDB-yyyyMM, plus one; numbering therefore
        /// runs on through the month. With no header ISNULL gives 0 and the suffix is 000001; a
        /// maximum of 41 gives 000042.
        /// </summary>
        string SetNewCodeNum()
        {
            string codestr = "CDB-" + string.Format("{0:yyyyMMdd}", DateTime.Now) + "-";//CDB-20160305-000001
            string codedatestr = "CDB-" + string.Format("{0:yyyyMM}", DateTime.Now);
            string sqlstr = "Select ISNULL(MAX(DBORDERNUM),0) As Num From MS_DIANBUDAN Where DBDANCODE Like '" + codedatestr + "%'";
            //取得最大编号
            string retstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND2);
            if (retstrx == "ERROR")
            {
                return "";
            }
            else
            {
                string[] str_x = retstrx.Split(new char[] { '|' });
                codestr = codestr + string.Format("{0:000000}", (Convert.ToInt16(str_x[0]) + 1));
                // MaxOrder keeps the same number for the header insert. On "ERROR" the method
                // returns an empty code, MaxOrder stays as it was, and the upload stops.
                MaxOrder = Convert.ToInt16(str_x[0]) + 1;
            }
            return codestr;
        }
        #endregion

        /// <summary>
        /// Uploads only after confirmation: reads all local lines, takes a new code, inserts each
        /// line and then the header through SYSCOMMAND3, and checks the result with a count through
        /// SYSCOMMAND2.
        /// </summary>
        private void gradientButton4_Click(object sender, EventArgs e)
        {
            DialogResult dtt;
            dtt = MessageBox.Show("是否上传数据", "系统提示!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dtt == DialogResult.No)
            {
                return;
            }
            string[] SqlStr = new string[1];
            string[] tbname = new string[1];
            DataSet MainDs = null;
            int RecCount = 0;
            SqlStr[0] = "Select * From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "' Order By DBID";
            tbname[0] = "CheckResult";
            MainDs = SqliteHelper.GetDataSet(SqlStr, tbname);
            if (MainDs != null)
            {
                DataRowCollection rows = MainDs.Tables["CheckResult"].Rows;
                DataRow row = null;
                RecCount = rows.Count;
                if (RecCount < 1)
                {
                    AppConfig.PlayWarning2();
                    MessageBox.Show("没有扫描记录上传");
                    return;
                }
                // The code is taken only when there is at least one line, so empty uploads use no
                // number.
                string strCode = SetNewCodeNum();
                if (strCode.Length < 1)
                {
                    AppConfig.PlayWarning2();
                    MessageBox.Show("数据传送失败");
                    return;
                }
                string sqlstr = "", sqlstrx = "";
                for (int i = 0; i < rows.Count; i++)
                {
                    row = rows[i];
                    //商品
                    sqlstr = "Insert Into MS_DIANBUDANTABLE(DBDDANCODE,DBDGOODID,DBDBARCODE,DBDCOUNT,DBDPRICE,DBDMONEY)Values('" + strCode + "','"
                    + SqlText(row["DBDGOODID"].ToString()) + "','" + SqlText(row["DBDBARCODE"].ToString()) + "'," + row["DBDCOUNT"] + "," + row["DBDPRICE"] + "," + row["DBDMONEY"] + ")";
                    sqlstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND3);
                    // A failed insert returns at once; lines already sent stay on the server and
                    // the local lines are kept.
                    if (sqlstrx == "ERROR")
                    {
                        AppConfig.PlayWarning2();
                        MessageBox.Show("数据传送失败");
                        return;
                    }
                }
                //单头
                sqlstr = "Insert Into MS_DIANBUDAN(DBDanMan,DBDanDate,DBDanCode,DBDanCount,DBDanMoney,DBOrderNum,DBCJQFLAG)Values('CJQ',CONVERT(varchar(100), GETDATE(), 23),'"
                    + strCode + "',0,0," + MaxOrder.ToString() + ",1)";
                sqlstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND3);
                if (sqlstrx == "ERROR")
                {
                    AppConfig.PlayWarning2();
                    MessageBox.Show("数据传送失败");
                    return;
                }
                //若不等，提示错误
                sqlstr = "Select Count(*) As RecordCount From MS_DIANBUDANTABLE Where DBDDANCODE='" + strCode + "'";
                sqlstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND2);
                if (sqlstrx == "ERROR")
                {
                    AppConfig.PlayWarning2();
                    MessageBox.Show("上传失败，请重新操作", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    textBox4.Text = "1";
                    textBox2.Text = "";
                    textBox2.SelectAll();
                    textBox2.Focus();
                    return;
                }
                string[] str_x = sqlstrx.Split(new char[] { '|' });
                // Success means the server holds as many lines under the new code as were read
                // locally, e.g. 5 and 5; only then are the local lines deleted and the grid
                // refreshed.
                if (Convert.ToDouble(str_x[0]) == RecCount)
                {
                    AppConfig.PlayWarning4();
                    MessageBox.Show("上传成功");
                    //上传成功，处理
                    sqlstr = "Delete From CJQ_DIANBUDAN Where DBDDANCODE='" + SqlText(CurrDanCode) + "'";
                    SqliteHelper.ExecuteNonQuery(sqlstr, null);
                    RefreshGridData();
                }
                else
                {
                    AppConfig.PlayWarning2();
                    MessageBox.Show("上传失败，请重新操作", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

            }
            else
            {
                AppConfig.PlayWarning2();
                MessageBox.Show("无数据可以上传");
            }
        }
        //加载供应商
        private bool LoadGysInfoToCom()
        {
            // Both lists are cleared first, so on "ERROR" they stay empty.
            comboBoxCode.Items.Clear();
            comboBoxGYS.Items.Clear();
            // Loads only suppliers with GStopFlag 0, in GID order; e.g. "c1|n1|c2|n2" gives codes
            // c1, c2 and names n1, n2.
            string sqlstr = "Select GNumCode,GName From MS_GysList Where GStopFlag=0 Order by GID";
            string sqlstrx = AppConfig.PublicGetStrBySQL(sqlstr, AppConfig.SYSCOMMAND2);
            if (sqlstrx == "ERROR")
            {
                return false;
            }
            string[] str_x = sqlstrx.Split(new char[] { '|' });
            for (int i = 0; i < str_x.Length; i++)
            {
                // The reply alternates code, name, code, name, so even positions go to
                // comboBoxCode and odd ones to comboBoxGYS. An empty code is kept too, so the two
                // lists stay pairwise.
                if (i % 2 == 0)
                {
                    comboBoxCode.Items.Add(str_x[i]);
                }
                if (i % 2 == 1)
                {
                    comboBoxGYS.Items.Add(str_x[i]);
                }
            }
            return true;
        }

        private void comboBoxGYS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the hidden code combo on the same index as the name combo, including -1 when
            // nothing is selected.
            comboBoxCode.SelectedIndex = comboBoxGYS.SelectedIndex;
        }

        private void gradientButton1_Click(object sender, EventArgs e)
        {
            // Opens a modal search form; a non-empty SelectBarcode goes through the same lookup as
            // typed input, and the form is disposed on both paths after it is read.
            TFormOfViewProp frmViewProp = new TFormOfViewProp();
            frmViewProp.ShowDialog();
            if (frmViewProp.SelectBarcode.Trim().Length > 0)
            {
                textBox2.Text = frmViewProp.SelectBarcode.Trim();
                frmViewProp.Dispose();
                GetInfoByBarcode(textBox2.Text.Trim());
            }
            else
            {
                frmViewProp.Dispose();
                textBox2.Focus();
            }
        }

        private void textBox4_GotFocus(object sender, EventArgs e)
        {
            Urovo.I60X0.SetKeyboardMode(0);
        }


        /// <summary>
        /// The INI file sits in the directory of the running executable.
        /// </summary>
        private static string inifilename = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\MSPRO.INI";

        bool isScaning = false;

        int scanCount = 0;

        /// <summary>
        /// Runs on the UI thread through BeginInvoke; while scanning it resets scanCount so the
        /// timer's ten-tick count starts again, then puts the barcode in textBox2, which the lookup
        /// and the save both read.
        /// </summary>
        private void OnBarcodeScanned(string barcode)
        {
            if (isScaning)
            {
                scanCount = 0;
            }
            textBox2.Text = barcode;
            GetInfoByBarcode(barcode);
        }
    }
}
