/*
 * Collects promotion barcodes on a handheld device and uploads them as one numbered order. A
 * background thread waits on the scanner's message queue and posts each barcode to the UI thread,
 * where it is handled as a typed barcode followed by Enter. Each barcode is looked up through
 * PublicGetStrBySQL, its details are shown, and a row tagged with WhichModal is added to the local
 * SQLite table CJQ_CUXIAOTABLE unless that barcode is already stored for the mode. Upload copies
 * those rows to MS_CUXIAOTABLE under a new order code, counts what arrived, and only then deletes
 * the local rows. Start runs on load and Stop on close, so the scanner is only held while the form
 * is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace MIVIREL
{
    public class TFormOfCXSale : Form
    {
        /// <summary>
        /// Mode code the caller sets before the form loads. It is written as CXOptFlag on every
        /// local row and used as the filter in every local query, so each mode keeps its own list.
        /// It also starts each uploaded order code. Modes 910, 920 and 930 get their own tab
        /// titles.
        /// </summary>
        public int WhichModal;
        /// <summary>
        /// Dataset currently bound to dataGrid1. Its table is named CuXiaoTable, which is what the
        /// table style's MappingName must match. Each load and refresh replaces it.
        /// </summary>
        DataSet MaindsPropForm;       
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGrid dataGrid1;
        private Label label1;
        private Label label8;
        private Panel panel1;
        private ListView listview;
        private ColumnHeader colBarCode;
        private ColumnHeader columnHeader1;
        private Label label6;
        private TextBox textBox2;
        private PDADemo.GradientButton gradientButton4;
        private PDADemo.GradientButton gradientButton3;
        private PDADemo.GradientButton gradientButton5;
        private PDADemo.GradientButton gradientButton2;

        //扫描上传的数据
        private string AddInfo1;
        /// <summary>
        /// Together with AddInfo1, these hold fields 11 to 15 of the last successful
        /// GetInfoByBarcode result: GNameX, GSalePrice to two decimals, GRuler, UNAME and GID.
        /// textBox2_KeyPress stores them as CXAddField1 to CXAddField5.
        /// </summary>
        private string AddInfo2;
        private string AddInfo3;
        private string AddInfo4;
        private string AddInfo5;

        //返回单号最大值
        private int MaxOrder;
        #region 扫描
        /// <summary>
        /// Set by Start only when it had to power the scanner on, so Stop powers it off only in
        /// that case.
        /// </summary>
        private bool needClose;
        /// <summary>
        /// Index 0 is the exit event and index 1 the message queue. ScanThreadPorc depends on this
        /// order, because WaitForMultipleObjects returns the index of the signalled handle. When
        /// both are signalled the lowest index wins, so exit is taken first.
        /// </summary>
        IntPtr[] hEvent = new IntPtr[2];
        IntPtr hNotify = IntPtr.Zero;
        Thread scanThread;
        /// <summary>
        /// Counts timer ticks since the last scan. The scan delegate resets it to zero.
        /// </summary>
        private int scanCount;
        private bool isScaning;
        #endregion

        public TFormOfCXSale()
        {
            InitializeComponent();
        }

        #region 扫描
        /// <summary>
        /// After 10 ticks with no scan, the trigger goes back to Normal mode. isScaning is cleared
        /// only if that call succeeds; otherwise each later tick tries again.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            if (!isScaning)
            {
                return;
            }
            scanCount++;
            // Because && short-circuits, SCA_SetTriggerMode is only called once the count reaches
            // 10.
            if (scanCount >= 10 && Urovo.I60X0.SCA_SetTriggerMode(Urovo.I60X0.TriggerMode.Normal))
            {
                isScaning = false;
            }
        }
        /// <summary>
        /// Runs on its own thread until the exit event is set. Each pass blocks in
        /// WaitForMultipleObjects: result 0 ends the thread, 1 means a message is waiting, and any
        /// other result loops again. A message that fails to read is skipped. Each barcode that is
        /// read plays a sound and is posted with BeginInvoke, because WinForms controls may only be
        /// touched on the thread that created them.
        /// </summary>
        private void ScanThreadPorc()
        {
            const uint ExitThread = 0;
            const uint ReadMsg = 1;
            const uint ReadMsgSize = 64;

            Action<string> action = null;
            uint waitResult;
            while (true)
            {
                waitResult = Win32.WaitForMultipleObjects(2, hEvent, false, Win32.INFINITE);
                switch (waitResult)
                {
                    case ExitThread:
                        return;
                    case ReadMsg:
                        break;
                    default:
                        continue;
                }
                byte[] buffer = new byte[ReadMsgSize];
                uint bytesRead;
                uint flags;
                if (!Win32.ReadMsgQueue(hEvent[1], buffer, ReadMsgSize, out bytesRead, Win32.INFINITE, out flags))
                {
                    continue;
                }
                Win32.sndPlaySound(global::MIVIREL.Properties.Resources._1, Win32.SND_ASYNC | Win32.SND_MEMORY);
                if (action == null)
                {
                    // The delegate is built once and reused for every scan. A scan resets
                    // scanCount so that timer1_Tick_1 does not turn the trigger off while scans
                    // keep arriving. The scan is then handled as a typed barcode with Enter.
                    action = delegate(string barcode)
                    {
                        if (isScaning)
                        {
                            scanCount = 0;
                        }
                        this.textBox2.Text = barcode;
                        textBox2_KeyPress(this.textBox2, new KeyPressEventArgs((char)13));
                    };
                }
                // The first byte is taken as the barcode length and the text as starting at byte
                // 2. For a buffer beginning with 8, then 0, then eight ASCII digits, the string is
                // those eight digits. BeginInvoke returns at once, so the thread goes back to
                // waiting while the UI handles the scan.
                BeginInvoke(action, new object[] { Encoding.ASCII.GetString(buffer, 2, buffer[0]) });
            }
        }
        /// <summary>
        /// Returns false, with no thread started, if the queue or the notification cannot be
        /// created. TFormOfCXSale_Load ignores the result, so after a failure scans simply never
        /// arrive, while typed barcodes still work. The queue holds up to 64 messages of 32 bytes
        /// each. The exit event is auto-reset and starts unsignalled, so the thread blocks until a
        /// scan arrives or Stop runs.
        /// </summary>
        public bool Start()
        {
            // A module whose power status is 0 is switched on here, and needClose records it.
            if (Urovo.I60X0.SCA_GetPowerStatus() == 0)
            {
                Urovo.I60X0.SCA_EnableModule();
                needClose = true;
            }
            Win32.MSGQUEUEOPTIONS options = new Win32.MSGQUEUEOPTIONS();
            options.dwSize = 20;
            options.dwFlags = Win32.MSGQUEUE_ALLOW_BROKEN;
            options.dwMaxMessages = 64;
            options.cbMaxMessage = 32;
            options.bReadAccess = true;
            IntPtr hMsgQueue = Win32.CreateMsgQueue(null, options);
            if (hMsgQueue == IntPtr.Zero)
            {
                return false;
            }
            hNotify = Urovo.I60X0.SCA_RegisterNotification(hMsgQueue);
            if (hNotify == IntPtr.Zero)
            {
                return false;
            }
            hEvent[0] = Win32.CreateEvent(IntPtr.Zero, false, false, null);
            hEvent[1] = hMsgQueue;
            scanThread = new Thread(ScanThreadPorc);
            scanThread.Start();
            return true;
        }

        /// <summary>
        /// Undoes Start. It stops notifications and sets the exit event so the thread's wait
        /// returns 0. It waits up to one second for the thread to end before aborting it, then
        /// powers the scanner off if Start turned it on. Any exception is swallowed, so closing the
        /// form continues regardless.
        /// </summary>
        public void Stop()
        {
            try
            {
                Urovo.I60X0.SCA_UnRegisterNotification(hNotify);
                Win32.EventModify(hEvent[0], Win32.EVENT_SET);
                //等待关闭扫描线程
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
            }
        }
        #endregion

        /// <summary>
        /// Builds one column style per column of the loaded table, so MaindsPropForm must be loaded
        /// first. MappingName ties the style to the table by name, so the style keeps applying when
        /// RefreshGridData rebinds a new table with the same name. Column 0 is CXID: width 0 hides
        /// it, but the delete button can still read it.
        /// </summary>
        private void DataGridStateControl()
        {
            //设置 DataGrid 绑定表 CuXiaoTable 的列显示样式
            DataGridTableStyle TableStyle = new DataGridTableStyle();
            TableStyle.MappingName = MaindsPropForm.Tables[0].TableName;

            //循环设置各列的属性
            for (int i = 0; i < MaindsPropForm.Tables[0].Columns.Count; i++)
            {
                DataGridTextBoxColumn TextBoxColumnStyle = new DataGridTextBoxColumn();
                TextBoxColumnStyle.MappingName = MaindsPropForm.Tables[0].Columns[i].ColumnName;
                switch (i)
                {
                    case 0:
                        TextBoxColumnStyle.HeaderText= " No. ";
                        TextBoxColumnStyle.Width = 0;
                        break;
                    case 1:
                        TextBoxColumnStyle.HeaderText = " 商品条码 ";
                        TextBoxColumnStyle.Width = 130;
                        break;
                    case 2:
                        TextBoxColumnStyle.HeaderText = " 商品名称 ";
                        TextBoxColumnStyle.Width = 70;
                        break;
                    case 3:
                        TextBoxColumnStyle.HeaderText = " 单价 ";
                        TextBoxColumnStyle.Width = 70;
                        break;
                    case 4:
                        TextBoxColumnStyle.HeaderText = " 规格 ";
                        TextBoxColumnStyle.Width = 70;
                        break;
                    case 5:
                        TextBoxColumnStyle.HeaderText = " 单位 ";
                        TextBoxColumnStyle.Width = 70;
                        break;
                    case 6:
                        TextBoxColumnStyle.HeaderText = " 商品编码 ";
                        TextBoxColumnStyle.Width = 70;
                        break;        
                }
                TextBoxColumnStyle.NullText = "";
                TextBoxColumnStyle.Format = "F";
                TableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
            }

            //将列属性设置添加到 DataGrid 控件中
            dataGrid1.TableStyles.Add(TableStyle);
        }

        /// <summary>
        /// Switches to the scanning tab and selects the box's text, so the next scan or keystroke
        /// replaces it.
        /// </summary>
        private void gradientButton3_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 1;
            textBox2.Focus();
            textBox2.SelectAll();
        }

        /// <summary>
        /// Reloads every local row for the current mode in CXID order, rebinds the grid and shows
        /// the row count in label6. It is called after going back from scanning, after a deletion
        /// and after a successful upload, so the grid matches the table.
        /// </summary>
        private void RefreshGridData()
        {
            string[] aa1 = null;
            string[] aa2 = null;
            aa2 = new string[1];
            aa2[0] = "CuXiaoTable";
            aa1 = new string[1];
            aa1[0] = "SELECT CXID,CXBARCODE,CXAddField1,CXAddField2,CXAddField3,CXAddField4,CXAddField5 FROM CJQ_CUXIAOTABLE Where CXOptFlag=" + WhichModal.ToString()+" Order By CXID ";
            MaindsPropForm = SqliteHelper.GetDataSet(aa1, aa2);
            if (MaindsPropForm != null)
            {
                dataGrid1.DataSource = MaindsPropForm.Tables["CuXiaoTable"];
            }

            label6.Text = "合计："+MaindsPropForm.Tables["CuXiaoTable"].Rows.Count.ToString();
        }

        /// <summary>
        /// Starts the scanner, then names the list tab after the mode; any other mode keeps the
        /// designer's title. The one-row query only supplies the table name and columns that
        /// DataGridStateControl needs before binding. RefreshGridData then loads all rows.
        /// </summary>
        private void TFormOfCXSale_Load(object sender, EventArgs e)
        {
            //初始化队列扫描
            Start();

            tabControl1.SelectedIndex = 0;
            if (WhichModal == 920)
            {
                this.tabPage1.Text = "传单促销";
            }
            if (WhichModal == 930)
            {
                this.tabPage1.Text = "买送促销";
            }
            if (WhichModal == 910)
            {
                this.tabPage1.Text = "按量促销";
            }
            string[] aa1 = null;
            string[] aa2 = null;
            aa2 = new string[1];
            aa2[0] = "CuXiaoTable";
            aa1 = new string[1];
            aa1[0] = "SELECT CXID,CXBARCODE,CXAddField1,CXAddField2,CXAddField3,CXAddField4,CXAddField5 FROM CJQ_CUXIAOTABLE Where CXOptFlag=" + WhichModal.ToString() + " Order By CXID Limit 1";
            MaindsPropForm = SqliteHelper.GetDataSet(aa1, aa2);
            if (MaindsPropForm != null)
            {
                DataGridStateControl();
                dataGrid1.DataSource = MaindsPropForm.Tables["CuXiaoTable"];
            }
          
            RefreshGridData();
        }

        private void TFormOfCXSale_Closed(object sender, EventArgs e)
        {
            //关闭扫描
            Stop();
        }

        /// <summary>
        /// Acts only on Enter (character 13), which both the keyboard and the scan delegate supply.
        /// GetInfoByBarcode runs first. For an empty barcode, a failed lookup or an unknown barcode
        /// it clears textBox2, so the length check below skips the insert and only barcodes that
        /// were found get stored.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13)
            {
                return;
            }
            GetInfoByBarcode(this.textBox2.Text.Trim());
            if (this.textBox2.Text.Length > 0)
            {
                string sqlstr = "";
                sqlstr="Select * From CJQ_CUXIAOTABLE Where CXBARCODE='"+SqlText(this.textBox2.Text.Trim())+"' And CXOptFlag="+WhichModal.ToString()+"";
                SQLiteDataReader dr = SqliteHelper.ExecuteReader(sqlstr, null);
                // If a row with the same barcode already exists in the same mode, no insert is
                // made. Scanning one barcode twice therefore leaves a single row and keeps no
                // count. The reader is closed before the insert runs.
                bool found = dr != null && dr.Read();
                dr.Close();
                if (!found)
                {
                    // Stores the barcode together with the AddInfo values from the lookup just
                    // done. SqlText doubles single quotes so each value stays inside its literal.
                    sqlstr = "Insert Into CJQ_CUXIAOTABLE(CXBARCODE,CXAddField1,CXAddField2,CXAddField3,CXAddField4,CXAddField5,CXOptFlag)" +
                            "Values('" + SqlText(this.textBox2.Text.Trim()) + "','" + SqlText(AddInfo1) + "','" + SqlText(AddInfo2) + "','" + SqlText(AddInfo3) + "'," +
                            "'" + SqlText(AddInfo4) + "','" + SqlText(AddInfo5) + "'," + WhichModal.ToString() + ")";
                    SqliteHelper.ExecuteNonQuery(sqlstr, null);
                }

                this.textBox2.Text = "";
                this.textBox2.SelectAll();
                this.textBox2.Focus();
            }
        }

        /// <summary>
        /// 根据条码扫描
        /// </summary>
        /// <param name="ScanStr">输入参数</param>
        private void GetInfoByBarcode(string ScanStr)
        {
            // The caller trims the text, so a whitespace-only entry also lands here.
            if (ScanStr.Length < 1)
            {
                PDADemo.AppConfig.PlayWarning3();
                MessageBox.Show("请正确扫描条码");

                this.textBox2.Text = "";
                this.textBox2.SelectAll();
                this.textBox2.Focus();

                return;
            }

            string SQLStr = "";
            // The result arrives as one '|'-separated string whose fields follow this column list.
            // Fields 0 to 10 fill the list view and 11 to 15 become AddInfo1 to AddInfo5, which is
            // why GNameX, GSalePrice, GRuler and UNAME each appear twice.
            SQLStr = "Select Top 1 GNameX,GPrice,GSalePrice,GHuiPrice,GPiPrice,GAddInfo6,RTypeName,GSui,GRuler,UName,GUpdateTime,GNameX,GSalePrice,GRuler,UNAME,GID " +
                     "From MS_VIEW_GOODLISTINFO Where GBarcode='" + SqlText(ScanStr) + "'";
            string aa = PDADemo.AppConfig.PublicGetStrBySQL(SQLStr, PDADemo.AppConfig.SYSCOMMAND2);
            // "ERROR" and "NULL" are the sentinel strings PublicGetStrBySQL returns for failure
            // and no row. Both clear the box, so Enter keeps no row with the last product's AddInfo.
            if (aa == "ERROR")
            {

                this.textBox2.Text = "";
                this.textBox2.SelectAll();
                this.textBox2.Focus();

                return;
            }

            if (aa == "NULL")
            {
                PDADemo.AppConfig.PlayWarning3();
                MessageBox.Show("条码不存在");

                this.textBox2.Text = "";
                this.textBox2.SelectAll();
                this.textBox2.Focus();

                return;
            }
            string[] MyStr1 = null;
            int i;
            ListViewItem lstview = null;
            string[] MyStr2 = null;
            MyStr1 = aa.Split('|');
            i = MyStr1.Length;
            if (i < 1)
            {

                return;
            }

            // Clears the previous product's rows and AddInfo values before showing this one.
            listview.Items.Clear();

            AddInfo1 = "";
            AddInfo2 = "";
            AddInfo3 = "";
            AddInfo4 = "";
            AddInfo5 = "";
            listview.Items.Clear();
            listview.FullRowSelect = true;

            lstview = null;
            MyStr2 = new string[2];

            //商品名称
            MyStr2[0] = "商品西名";
            MyStr2[1] = MyStr1[0];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //成本价
            MyStr2[0] = "成本价";
            // Prices are parsed as float and shown with two decimals, so a field of 12.5 shows as
            // 12.50.
            MyStr2[1] = String.Format("{0:0.00}", Convert.ToSingle(MyStr1[1]));
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //零售价
            MyStr2[0] = "零售价";
            MyStr2[1] = String.Format("{0:0.00}", Convert.ToSingle(MyStr1[2]));
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //会员价
            MyStr2[0] = "会员价";
            MyStr2[1] = String.Format("{0:0.00}", Convert.ToSingle(MyStr1[3]));
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //批发价
            MyStr2[0] = "批发价";
            MyStr2[1] = String.Format("{0:0.00}", Convert.ToSingle(MyStr1[4]));
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //商品简称
            MyStr2[0] = "商品简称";
            MyStr2[1] = MyStr1[5];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //分类
            MyStr2[0] = "分类";
            MyStr2[1] = MyStr1[6];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //税率
            MyStr2[0] = "税率";
            MyStr2[1] = MyStr1[7];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //规格
            MyStr2[0] = "规格";
            MyStr2[1] = MyStr1[8];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //计算方式/单位
            MyStr2[0] = "单位";
            MyStr2[1] = MyStr1[9];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            //更新日期
            MyStr2[0] = "更新日期";
            MyStr2[1] = MyStr1[10];
            lstview = new ListViewItem(MyStr2);
            listview.Items.Add(lstview);

            // AddInfo2 gets the same two-decimal form, so 12.5 is stored as 12.50. AddInfo5 later
            // becomes CXGOODID on upload.
            AddInfo1 = MyStr1[11];
            AddInfo2 = String.Format("{0:0.00}", Convert.ToSingle(MyStr1[12]));
            AddInfo3 = MyStr1[13];
            AddInfo4 = MyStr1[14];
            AddInfo5 = MyStr1[15];
        }

        /// <summary>
        /// Returns to the list tab and reloads it so that rows added while scanning appear.
        /// </summary>
        private void gradientButton2_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
            RefreshGridData();
        }

        /// <summary>
        /// After a Yes/No confirmation, deletes the grid's current row from the local table by its
        /// CXID, read from hidden column 0, then reloads the grid. With no current row,
        /// CurrentRowIndex is negative and nothing happens.
        /// </summary>
        private void gradientButton5_Click(object sender, EventArgs e)
        {
            if (dataGrid1.CurrentRowIndex < 0) return;
            int MyRowSelected;
            MyRowSelected = dataGrid1.CurrentCell.RowNumber;
            if (MyRowSelected < 0)
            {
                System.Windows.Forms.MessageBox.Show("未选择任何数据", "提示信息");
                return;
            }
            DialogResult rs = System.Windows.Forms.MessageBox.Show("确认删除选择项", "系统提示!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (rs == DialogResult.No)
            {
                return;
            }
            string aa = dataGrid1[MyRowSelected, 0].ToString();
            string str = "Delete From CJQ_CUXIAOTABLE Where CXID=" + aa.Trim() + "";
            SqliteHelper.ExecuteNonQuery(str, null);
            RefreshGridData();
        }

        /// <summary>
        /// Builds the next order code as mode-yyyyMMdd-NNNNNN and stores its number in MaxOrder for
        /// the insert loop. The number is one past the largest CXORDERNUM among codes that start
        /// with the mode and the current yyyyMM. Numbering therefore runs per mode and per month,
        /// even though the code shows the full day. Example: mode 920 with a largest number of 41
        /// gives 920-yyyyMMdd-000042 and MaxOrder 42. With no codes that month, ISNULL yields 0 and
        /// the number is 000001.
        /// </summary>
        private string SetNewCodeNum()
        {
            string retstr = "";
            retstr = WhichModal.ToString()+"-" + String.Format("{0:yyyyMMdd}", System.DateTime.Now) + "-";

            string max = WhichModal.ToString() + "-" + String.Format("{0:yyyyMM}", System.DateTime.Now);
            string sqlstr = "Select ISNULL(MAX(CXORDERNUM),0) As Num From MS_CUXIAOTABLE Where CXDANCODE Like '" + max + "%'";
            string temstr = PDADemo.AppConfig.PublicGetStrBySQL(sqlstr, PDADemo.AppConfig.SYSCOMMAND2);

            if (temstr == "ERROR")
            {
                // On "ERROR", returns an empty code and leaves MaxOrder unchanged; the upload stops.
                return "";
            }
            string[] aa;

            aa = temstr.Split('|');

            retstr += String.Format("{0:000000}", Convert.ToInt16(aa[0]) + 1);
            MaxOrder = Convert.ToInt16(aa[0]) + 1;

            return retstr;
        }

        /// <summary>
        /// Uploads all local rows of the current mode as one order. Every row is inserted through
        /// SYSCOMMAND3 with the same code and MaxOrder. The first insert reported as ERROR stops
        /// the loop and leaves the local rows untouched, while rows already sent stay under that
        /// code. Success is judged by counting the rows under the code through SYSCOMMAND2 and
        /// comparing with the local count. Only a match deletes the local rows.
        /// </summary>
        private void gradientButton4_Click(object sender, EventArgs e)
        {
            if (PDADemo.AppConfig.ServerInfo1.Length < 1 || PDADemo.AppConfig.ServerInfo7.Length < 1)
            {
                //没有服务器IP及用户信息
                System.Windows.Forms.MessageBox.Show("服务器设置不正确，无法正常操作");
                return;
            }

            DialogResult rs = System.Windows.Forms.MessageBox.Show("是否上传数据", "系统提示!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (rs == DialogResult.No)
            {
                return;
            }
            string[] aex1 = new string[1];
            string[] aex2 = new string[1];
            DataSet mydataset = null;
            int recordnum = 0;
            aex1[0] = "Select * From CJQ_CUXIAOTABLE Where CXOptFlag=" + WhichModal.ToString()+ " Order By CXID";
            aex2[0] = "CheckResult";
            mydataset = SqliteHelper.GetDataSet(aex1, aex2);
            if (mydataset != null)
            {
                DataRowCollection myrcol = mydataset.Tables["CheckResult"].Rows;
                DataRow myrow = null;
                recordnum = myrcol.Count;
                if (recordnum < 1)
                {
                    PDADemo.AppConfig.PlayWarning2();
                    MessageBox.Show("没有扫描记录上传");
                    return;
                }
                // An empty code means the number lookup failed, and nothing has been sent at this
                // point.
                string aa = SetNewCodeNum();
                if (aa.Length < 1)
                {
                    PDADemo.AppConfig.PlayWarning2();
                    MessageBox.Show("数据传送失败");
                    return;
                }
                string bb = "";
                string qryrs = "";

                int i;
                for (i = 0; i < myrcol.Count; i++)
                {
                    myrow = myrcol[i];

                    // CXAddField5, the GID kept from the lookup, becomes CXGOODID, and CXOptFlag
                    // becomes CXFLAG. Only the text values pass through SqlText.
                    bb = "Insert Into MS_CUXIAOTABLE(CXDANCODE,CXGOODID,CXBARCODE,CXFLAG,CXOrderNum)" +
                           "Values('" + aa + "','" + SqlText(myrow["CXAddField5"].ToString()) + "','" + SqlText(myrow["CXBARCODE"].ToString()) + "',"+myrow["CXOptFlag"].ToString()+"," + MaxOrder.ToString() + ")";
                    //执行数据插入
                    qryrs = PDADemo.AppConfig.PublicGetStrBySQL(bb, PDADemo.AppConfig.SYSCOMMAND3);
                    if (qryrs == "ERROR")
                    {
                        PDADemo.AppConfig.PlayWarning2();
                        MessageBox.Show("数据传送失败");
                        return;
                    }
                }
                #region 检查上传接收数据
                //生成接收的SQL语句
                bb = "Select Count(*) As RecordCount From MS_CUXIAOTABLE Where CXDANCODE='" + aa + "'";

              
                //检查返回数据
                qryrs = PDADemo.AppConfig.PublicGetStrBySQL(bb, PDADemo.AppConfig.SYSCOMMAND2);
                if (qryrs == "ERROR")
                {
                    PDADemo.AppConfig.PlayWarning2();
                    MessageBox.Show("数据传送失败");
                    return;
                }

                string[] myStr1;
                myStr1 = qryrs.Split('|');

                // For example, 5 local rows need the count query to report 5. A retry within the
                // same month calls SetNewCodeNum again. Any rows already sent carry the old
                // number, so MAX returns it and the retry gets the next number.
                if (Convert.ToDouble(myStr1[0]) == recordnum)
                {
                    PDADemo.AppConfig.PlayWarning4();
                    MessageBox.Show("上传成功");

                    //完成数据后清空初始化数据
                    bb = "Delete From CJQ_CUXIAOTABLE Where CXOptFlag=" + WhichModal.ToString();
                    SqliteHelper.ExecuteNonQuery(bb, null);

                    RefreshGridData();
                }
                else
                {
                    PDADemo.AppConfig.PlayWarning2();
                    MessageBox.Show("上传失败，请重新操作", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                #endregion
            }
            else
            {
                PDADemo.AppConfig.PlayWarning2();
                MessageBox.Show("无数据可以上传");
            }
        }

        /// <summary>
        /// SQL 字符串常量转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string. Otherwise each ' is doubled, so it's becomes it''s
            // inside a quoted SQL literal.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the two tabs. Tab 0 holds the grid, the total label and the scan,
        /// delete and upload buttons. Tab 1 holds the barcode box, the two-column detail list, a
        /// hidden label1 and the back button. It also wires the button, KeyPress, Load and Closed
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.label6 = new Label();
            this.dataGrid1 = new DataGrid();
            this.tabPage2 = new TabPage();
            this.label1 = new Label();
            this.label8 = new Label();
            this.panel1 = new Panel();
            this.listview = new ListView();
            this.colBarCode = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.textBox2 = new TextBox();
            this.gradientButton5 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.gradientButton4 = new PDADemo.GradientButton();
            this.gradientButton2 = new PDADemo.GradientButton();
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
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(638, 455);
            this.tabControl1.TabIndex = 91;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Info;
            this.tabPage1.Controls.Add(this.gradientButton5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.gradientButton3);
            this.tabPage1.Controls.Add(this.gradientButton4);
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(630, 426);
            this.tabPage1.Text = "促销明细";
            // 
            // label6
            // 
            this.label6.Location = new Point(0, 185);
            this.label6.Name = "label6";
            this.label6.Size = new Size(232, 20);
            this.label6.Text = "合计：";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid1.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.dataGrid1.HeaderBackColor = Color.FromArgb(0, 192, 192);
            this.dataGrid1.Location = new Point(0, 3);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new Size(232, 175);
            this.dataGrid1.TabIndex = 72;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = SystemColors.Info;
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Controls.Add(this.gradientButton2);
            this.tabPage2.Location = new Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(630, 426);
            this.tabPage2.Text = "数据采集";
            // 
            // label1
            // 
            this.label1.Location = new Point(2, 185);
            this.label1.Name = "label1";
            this.label1.Size = new Size(217, 20);
            this.label1.Text = "当前已补：";
            this.label1.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new Point(3, 4);
            this.label8.Name = "label8";
            this.label8.Size = new Size(150, 20);
            this.label8.Text = "商品条码/商品编码：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listview);
            this.panel1.Location = new Point(2, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(217, 128);
            // 
            // listview
            // 
            this.listview.BackColor = Color.White;
            this.listview.Columns.Add(this.colBarCode);
            this.listview.Columns.Add(this.columnHeader1);
            this.listview.Dock = DockStyle.Fill;
            this.listview.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.listview.FullRowSelect = true;
            this.listview.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listview.Location = new Point(0, 0);
            this.listview.Name = "listview";
            this.listview.Size = new Size(217, 128);
            this.listview.TabIndex = 81;
            this.listview.View = View.Details;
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
            this.textBox2.Location = new Point(3, 27);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(216, 23);
            this.textBox2.TabIndex = 86;
            this.textBox2.KeyPress += new KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // gradientButton5
            // 
            this.gradientButton5.Location = new Point(83, 205);
            this.gradientButton5.Name = "gradientButton5";
            this.gradientButton5.Size = new Size(63, 30);
            this.gradientButton5.TabIndex = 79;
            this.gradientButton5.Text = "删除明细";
            this.gradientButton5.Click += new EventHandler(this.gradientButton5_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new Point(7, 205);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new Size(63, 30);
            this.gradientButton3.TabIndex = 74;
            this.gradientButton3.Text = "开始采集";
            this.gradientButton3.Click += new EventHandler(this.gradientButton3_Click);
            // 
            // gradientButton4
            // 
            this.gradientButton4.Location = new Point(156, 205);
            this.gradientButton4.Name = "gradientButton4";
            this.gradientButton4.Size = new Size(63, 30);
            this.gradientButton4.TabIndex = 73;
            this.gradientButton4.Text = "上传数据";
            this.gradientButton4.Click += new EventHandler(this.gradientButton4_Click);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new Point(3, 205);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new Size(216, 29);
            this.gradientButton2.TabIndex = 87;
            this.gradientButton2.Text = "返回";
            this.gradientButton2.Click += new EventHandler(this.gradientButton2_Click);
            // 
            // TFormOfCXSale
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfCXSale";
            this.Text = "促销采集";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.TFormOfCXSale_Load);
            this.Closed += new EventHandler(this.TFormOfCXSale_Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
