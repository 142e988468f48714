/*
 * Lets the user download two SQLite files from a server set in MSPRO.INI: the main database
 * AGT_MAIN.db and the label template AGT_PRINT.db. Each sync button checks the server setting,
 * builds an HTTP URL and starts a worker thread. The worker streams the file into a .bak copy
 * beside the executable and replaces the live file only once every announced byte has arrived; for
 * the main database the copy must also pass a query first. The worker and the UI share m_strURL,
 * m_DownloadFileName, the byte counters and the checkdb status code. SetPogBarValue moves onto the
 * UI thread, redraws the progress bar and turns a nonzero checkdb into one message. Both buttons
 * return at once while m_threadDown is alive, so a second download cannot start while one is
 * running.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Data.SQLite;
namespace MIVIREL
{
    public class TFormOfSameData : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel5;
        private PDADemo.GradientButton gradientButton3;
        private PDADemo.GradientButton gradientButton1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private PDADemo.GradientButton gradientButton2;
        /// <summary>
        /// Status handed from the worker to SetPogBarValue: 1 and -1 mean the main database
        /// succeeded or failed, and 2 and -2 mean the same for the template. SetPogBarValue sets it
        /// back to 0 after showing its message, so each result is shown only once.
        /// </summary>
        private int checkdb = 0;

        public TFormOfSameData()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Path of MSPRO.INI in the executable's directory. Each sync click reads the server host
        /// (INFO1) and port (INFO7) from it.
        /// </summary>
        string inifilename = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\MSPRO.INI";
        /// <summary>
        /// Last-update text read from SYSMAINUPDATE, or the fixed fallback time when no usable
        /// value is found.
        /// </summary>
        private string RemLastTime = "";
        private void gradientButton3_Click(object sender, EventArgs e)
        {

            // Only closes the form; a download thread that is still running is not stopped here.
            this.Close();

        }
      
        private void TFormOfSameData_Load(object sender, EventArgs e)
        {

            // Takes the first column of the row with the highest DBID, and the label shows that
            // value as the last update time.
            String sql = "Select * From SYSMAINUPDATE Order by DBID Desc Limit 1";
            SQLiteDataReader reader = null;
            reader = SqliteHelper.ExecuteReader(sql, null);
            if (reader != null && reader.Read())
            {
                //返回结果
                String result = reader[0].ToString();
                // A row whose first column is empty gets the same fallback time as a missing row.
                if (result.Length > 0)
                {
                    RemLastTime = result;
                }
                else
                {
                    RemLastTime = "2000-01-01 00:00:01";
                }
            }
            else
            {
                RemLastTime = "2000-01-01 00:00:01";
            }
            // The reader is closed whether or not a row was read.
            if (reader != null)
            {
                reader.Close();
            }

            label3.Text = "最后更新时间：" + RemLastTime;
        }
        private void gradientButton1_Click(object sender, EventArgs e)
        {
            // A download still running keeps the shared URL and file name until it ends.
            if (m_threadDown != null && m_threadDown.IsAlive)
            {
                return;
            }
            //弹出消息框

            DialogResult result1 = MessageBox.Show("确定要进行数据同步，同步后已采单据将被清空，是否继续?", "系统提示!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // Answering No starts no download and changes nothing.
            if (result1 == DialogResult.No)
            {
                return;
            }
            // The busy label is shown before the server check, so the early return below hides it
            // again.
            labelup.Visible = true;
            string strServer = INI.GetINI("SYSTEMINFO", "INFO1", "", inifilename);
            string strPort = INI.GetINI("SYSTEMINFO", "INFO7", "", inifilename);

            if (strServer.Length < 1)
            {
                MessageBox.Show("请先设置服务器");
                labelup.Visible = false;
                return;
            }

            // The URL is plain HTTP: the host and port from the INI file followed by /AGT_MAIN.db.
            m_strURL = "http://" + strServer + ":" + strPort + "/AGT_MAIN.db";
            m_DownloadFileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\AGT_MAIN.db.bak";

            // Removes any .bak left by an earlier attempt; File.Delete does nothing when the file
            // is absent.
            System.IO.File.Delete(m_DownloadFileName);
            // The download runs off the UI thread, and m_threadDown is kept so later clicks can
            // see that it is still alive.
            m_threadDown = new Thread(new ThreadStart(TheadDownLoad));
            m_threadDown.Start();

        }
        /// <summary>
        /// The URL and target file are written before or at the start of each download, then read
        /// by the worker thread.
        /// </summary>
        private string m_strURL = "";
        private string m_DownloadFileName = "";
        /// <summary>
        /// Last-update text that the worker hands to SetPogBarValue for label3 when checkdb is 1.
        /// </summary>
        private string dbupdatetime = "";
        private Thread m_threadDown = null;
        /// <summary>
        /// Called from both threads. Off the UI thread it calls itself again through Invoke, which
        /// waits until the UI thread has run it, so the worker is held while any message box below
        /// is open.
        /// </summary>
        private void SetPogBarValue()
        {
            int i = 0;

            if (!progressBar1.InvokeRequired)
            {
                // The percentage stays 0 until a length is known and bytes have arrived; for
                // example, 5120 of 20480 bytes gives 25.
                if (0 != m_lReqLen && m_nReadLen != 0)
                {
                    i = (int)(m_nReadLen * 100.0 / m_lReqLen);
                }

                progressBar1.Value = i;
                // Each nonzero status shows its message once, hides the busy label and goes back
                // to 0, so later progress calls show nothing.
                if (checkdb == 1)
                {
                    this.label3.Text = "最后更新时间：" + dbupdatetime;

                    MessageBox.Show("数据库同步成功");
                    labelup.Visible = false;
                    checkdb = 0;
                }

                if (checkdb == -1)
                {
                    MessageBox.Show("数据库同步失败");
                    labelup.Visible = false;
                    checkdb = 0;

                }
                if (checkdb == 2)
                {
                    // A template success clears the last-update label instead of showing a time.
                    this.label3.Text = "";
                    MessageBox.Show("标签模板同步成功");

                    labelup.Visible = false;
                    checkdb = 0;
                }

                if (checkdb == -2)
                {
                    MessageBox.Show("标签模板同步失败");

                    labelup.Visible = false;
                    checkdb = 0;
                    return;
                }
            }
            else
            {
                // 使用invok进行线程 远程过程调用 通知  实现同步  调用目的函数
                this.Invoke(new PogBardelegateSetValue(SetPogBarValue));
            }
        }
        /// <summary>
        /// Parameterless delegate matching SetPogBarValue, so Invoke can call it.
        /// </summary>
        private delegate void PogBardelegateSetValue();


        /// <summary>
        /// Checks the downloaded main database, copies it over AGT_MAIN.db and reads the new last
        /// update time, reporting through checkdb and SetPogBarValue. It returns false with no
        /// status when the .bak file is missing, false after reporting -1 when the check query
        /// throws, and true once the copy is made.
        /// </summary>
        private bool CheckDBAndReplaceDB()
        {

            String content = "";

            if (System.IO.File.Exists(m_DownloadFileName))
            {
                try
                {


                    String sql = "Select * From SYSMAINUPDATE Order by DBID Desc Limit 1";
                    SQLiteDataReader reader = null;
                    // The check goes through SqliteTmp; any exception from it counts as a bad
                    // download, and the live database is left untouched.
                    reader = SqliteTmp.ExecuteReader(sql, null);
                    if (reader != null && reader.Read())
                    {
                        //返回结果
                        content = reader[0].ToString();
                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }



                }
                catch
                {
                    // A failed check reports -1 and returns before either connection is closed or
                    // any file is copied.
                    checkdb = -1;
                    dbupdatetime = "";
                    SetPogBarValue();

                    return false;
                }
                // Both helpers' connections are closed before File.Copy overwrites AGT_MAIN.db, so
                // no open connection is left on the old contents while it is replaced.
                SqliteTmp.CloseSqlConnection();
                SqliteHelper.CloseSqlConnection();

                string fileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\AGT_MAIN.db";
                // overwrite is true, so an existing AGT_MAIN.db is replaced; an exception here
                // reaches the worker's catch.
                System.IO.File.Copy(m_DownloadFileName, fileName, true);

                String sql1 = "Select * From SYSMAINUPDATE Order by DBID Desc Limit 1";
                SQLiteDataReader reader1 = null;
                // Reads the newest SYSMAINUPDATE row again to get the new update time, with the
                // same empty-value fallback as the Load handler.
                reader1 = SqliteHelper.ExecuteReader(sql1, null);
                if (reader1 != null && reader1.Read())
                {
                    //返回结果
                    String result = reader1[0].ToString();
                    if (result.Length > 0)
                    {
                        RemLastTime = result;
                    }
                    else
                    {
                        RemLastTime = "2000-01-01 00:00:01";
                    }
                    checkdb = 1;
                    dbupdatetime = RemLastTime;
                    SetPogBarValue();
                }

                else
                {
                    // No row after the copy is reported as a failure, although the file has
                    // already been replaced and the method still returns true.
                    checkdb = -1;
                    dbupdatetime = "";
                    SetPogBarValue();
                }
                if (reader1 != null)
                {
                    reader1.Close();
                }

                return true;
            }

            return false;

        }
        /// <summary>
        /// Announced content length and bytes received so far. The worker writes them and
        /// SetPogBarValue reads them for the percentage.
        /// </summary>
        long m_lReqLen = 0;
        uint m_nReadLen = 0;
        /// <summary>
        /// Worker for the main database: it streams m_strURL into m_DownloadFileName, then hands
        /// over to CheckDBAndReplaceDB when complete, or reports -1 otherwise.
        /// </summary>
        private void TheadDownLoad()
        {
            
            
            int buffersize = 20 * 1024;
            bool complete = false;
            try
            {
                System.Net.HttpWebRequest m_webReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(m_strURL);
                m_webReq.Accept = "*/*";
                m_webReq.KeepAlive = false;
                // Timeout in milliseconds for GetResponse.
                m_webReq.Timeout = 20000;
                m_webReq.Method = "GET";
                m_webReq.ContentType = "pelsalin";



                // AddRange(0) sends a Range header asking for bytes from offset 0 to the end.
                m_webReq.AddRange(0);

                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)m_webReq.GetResponse();
                System.IO.Stream responseStream = response.GetResponseStream();
                SetPogBarValue();

                // ContentLength is -1 when the server sends no length; that case and a zero length
                // both take the else branch and leave complete false.
                m_lReqLen = response.ContentLength;

                if (m_lReqLen > 0)
                {
                    // The buffer is 20 KB, or the whole length when that is smaller: a 5000-byte
                    // file gets a 5000-byte buffer, and a 1 MB file gets 20480 bytes.
                    byte[] by1 = new byte[m_lReqLen > buffersize ? buffersize : m_lReqLen];
                    uint readlen = (uint)responseStream.Read(by1, 0, by1.Length);//第一次接收
                    uint nTempReadLen = readlen;
                    m_nReadLen = nTempReadLen;

                    SetPogBarValue();
                    int nCount = 0;
                    int nErrorCount = 0;
                    // File.Create truncates any existing file with this name.
                    System.IO.FileStream filestream = System.IO.File.Create(m_DownloadFileName);
                    System.IO.BinaryWriter write = new System.IO.BinaryWriter(filestream);
                    write.Write(by1, 0, (int)readlen);
                    while (nTempReadLen != m_lReqLen)
                    {
                        nCount++;
                        // Each read asks for at most the bytes still missing; for example, with
                        // 30000 in total and 20480 received, the next read asks for 9520.
                        readlen = (uint)responseStream.Read(by1, 0, (m_lReqLen - nTempReadLen) > by1.Length ? by1.Length : ((int)(m_lReqLen - nTempReadLen)));
                        nTempReadLen += readlen;
                        m_nReadLen = nTempReadLen;
                        // Zero-byte reads are counted in a row, and any read that returns data
                        // resets the count.
                        if (readlen == 0)
                        {
                            nErrorCount++;
                        }
                        else
                        {

                            write.Write(by1, 0, (int)readlen);
                            SetPogBarValue();
                            nErrorCount = 0;
                        }

                        // The ninth zero-byte read in a row ends the loop, leaving nTempReadLen
                        // below the total.
                        if (nErrorCount > 8)
                        {
                            SetPogBarValue();

                            break;
                        }





                    }
                    write.Close();
                    filestream.Close();
                    // complete is true only when the received count equals the announced length.
                    complete = nTempReadLen == m_lReqLen;




                }
                else
                {
                    SetPogBarValue();
                }


                responseStream.Close();


                response.Close();

                // A download that broke off, or came without a length, leaves the database as it was.
                if (complete)
                {
                    // CheckDBAndReplaceDB reports its own outcome through checkdb.
                    CheckDBAndReplaceDB();
                }
                else
                {
                    checkdb = -1;
                    SetPogBarValue();
                }
              

            }
            catch (Exception Ex)
            { MessageBox.Show(Ex.Message); }

            // Forces a collection once the streams and buffer are released.
            System.GC.Collect();//清除缓存
        }
        /// <summary>
        /// Same flow as the main-database button, but for AGT_PRINT.db. The target file name is set
        /// inside the worker, and no old .bak is deleted first, because File.Create truncates it.
        /// </summary>
        private void gradientButton2_Click(object sender, EventArgs e)
        {
            if (m_threadDown != null && m_threadDown.IsAlive)
            {
                return;
            }
            //弹出消息框
            DialogResult result1 = MessageBox.Show("确定要进行模板同步，是否继续?", "系统提示!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result1 == DialogResult.No)
            {
                return;
            }
            labelup.Visible = true;
            string strServer = INI.GetINI("SYSTEMINFO", "INFO1", "", inifilename);
            string strPort = INI.GetINI("SYSTEMINFO", "INFO7", "", inifilename);

            if (strServer.Length < 1)
            {
                MessageBox.Show("请先设置服务器");
                labelup.Visible = false;
                return;
            }

            m_strURL = "http://" + strServer + ":" + strPort + "/AGT_PRINT.db";

            m_threadDown = new Thread(new ThreadStart(TheadDownLoadPrint));
            m_threadDown.Start();
        }
        /// <summary>
        /// Worker for the template: the same streaming loop as TheadDownLoad, but a complete file
        /// is installed by a plain copy with no database check.
        /// </summary>
        private void TheadDownLoadPrint()
        {

            // Set on the worker thread; the click handler only sets m_strURL.
            m_DownloadFileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\AGT_PRINT.db.bak";

            int buffersize = 20 * 1024;
            bool complete = false;
            try
            {
                System.Net.HttpWebRequest m_webReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(m_strURL);
                m_webReq.Accept = "*/*";
                m_webReq.KeepAlive = false;
                m_webReq.Timeout = 20000;
                m_webReq.Method = "GET";
                m_webReq.ContentType = "pelsalin";



                m_webReq.AddRange(0);

                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)m_webReq.GetResponse();
                System.IO.Stream responseStream = response.GetResponseStream();
                SetPogBarValue();

                m_lReqLen = response.ContentLength;

                if (m_lReqLen > 0)
                {
                    byte[] by1 = new byte[m_lReqLen > buffersize ? buffersize : m_lReqLen];
                    uint readlen = (uint)responseStream.Read(by1, 0, by1.Length);//第一次接收
                    uint nTempReadLen = readlen;
                    m_nReadLen = nTempReadLen;

                    SetPogBarValue();
                    int nCount = 0;
                    int nErrorCount = 0;
                    System.IO.FileStream filestream = System.IO.File.Create(m_DownloadFileName);
                    System.IO.BinaryWriter write = new System.IO.BinaryWriter(filestream);
                    write.Write(by1, 0, (int)readlen);
                    while (nTempReadLen != m_lReqLen)
                    {
                        nCount++;
                        readlen = (uint)responseStream.Read(by1, 0, (m_lReqLen - nTempReadLen) > by1.Length ? by1.Length : ((int)(m_lReqLen - nTempReadLen)));
                        nTempReadLen += readlen;
                        m_nReadLen = nTempReadLen;
                        if (readlen == 0)
                        {
                            nErrorCount++;
                        }
                        else
                        {

                            write.Write(by1, 0, (int)readlen);
                            SetPogBarValue();
                            nErrorCount = 0;
                        }

                        if (nErrorCount > 8)
                        {
                            SetPogBarValue();

                            break;
                        }





                    }
                    write.Close();
                    filestream.Close();
                    complete = nTempReadLen == m_lReqLen;




                }
                else
                {
                    SetPogBarValue();
                }


                responseStream.Close();


                response.Close();

                // Only a whole template replaces AGT_PRINT.db.
                if (complete)
                {
                    // ChangeExtension with null strips the last extension, so …\AGT_PRINT.db.bak
                    // becomes …\AGT_PRINT.db.
                    System.IO.File.Copy(m_DownloadFileName, System.IO.Path.ChangeExtension(m_DownloadFileName, null), true);
                }
                // Unlike the main-database worker, a missing or zero content length also ends here
                // and reports -2.
                checkdb = complete ? 2 : -2;
                SetPogBarValue();

            }
            catch (Exception Ex)
            { MessageBox.Show(Ex.Message); }

            System.GC.Collect();//清除缓存
        }

        /// <summary>
        /// Releases the designer components, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. labelup starts hidden and is shown only while a sync runs, and the
        /// three buttons are wired to their click handlers here. progressBar1 keeps its default
        /// 0–100 range, which matches the percentage SetPogBarValue computes.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelup = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gradientButton1 = new PDADemo.GradientButton();
            this.gradientButton3 = new PDADemo.GradientButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.gradientButton2 = new PDADemo.GradientButton();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelup
            // 
            this.labelup.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelup.ForeColor = System.Drawing.Color.Blue;
            this.labelup.Location = new System.Drawing.Point(12, 126);
            this.labelup.Name = "labelup";
            this.labelup.Size = new System.Drawing.Size(173, 45);
            this.labelup.Text = "正在同步数据...      请等待...";
            this.labelup.Visible = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 69);
            this.label2.Text = "正在同步离线包，请等待，如果用WIFI同步，一般在2分钟以内";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 20);
            this.label3.Text = "最后更新时间";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.panel5.Controls.Add(this.gradientButton3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 427);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(638, 28);
            // 
            // gradientButton1
            // 
            this.gradientButton1.Location = new System.Drawing.Point(12, 212);
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.Size = new System.Drawing.Size(71, 23);
            this.gradientButton1.TabIndex = 123;
            this.gradientButton1.Text = "同步离线包";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // gradientButton3
            // 
            this.gradientButton3.Location = new System.Drawing.Point(3, 3);
            this.gradientButton3.Name = "gradientButton3";
            this.gradientButton3.Size = new System.Drawing.Size(230, 23);
            this.gradientButton3.TabIndex = 122;
            this.gradientButton3.Text = "取消";
            this.gradientButton3.Click += new System.EventHandler(this.gradientButton3_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 186);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(231, 20);
            // 
            // gradientButton2
            // 
            this.gradientButton2.Location = new System.Drawing.Point(114, 212);
            this.gradientButton2.Name = "gradientButton2";
            this.gradientButton2.Size = new System.Drawing.Size(71, 23);
            this.gradientButton2.TabIndex = 124;
            this.gradientButton2.Text = "同步标签模板";
            this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
            // 
            // TFormOfSameData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.gradientButton2);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelup);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormOfSameData";
            this.Text = "离线包下载";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TFormOfSameData_Load);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
