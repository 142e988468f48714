/*
 * Checks the two download forms against the shared local database and the server. TFormOfLiSame
 * fetches the lists and stamps SYSMAINUPDATE; on a second run it fetches only the goods changed
 * since that stamp. TFormOfSameData replaces the local database and the print templates in the
 * background and reports by message box. It refuses to run without a server host, and it keeps
 * both local files when a transfer breaks off. Tests that change the port or the host restore it
 * in finally blocks, since later tests use the same settings.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PDADemo;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class DownloadTests
    {
        private static string Local(string sql)
        {
            // Convert.ToString turns a null or DBNull result into an empty string, so the
            // assertions compare plain text.
            return Convert.ToString(SqliteHelper.ExecuteScalar(sql, null));
        }

        [Fact]
        public void DownloadBringsTheListsThenOnlyWhatChanged()
        {
            // With SYSMAINUPDATE empty the form shows its default stamp, and with CJQ_GOODLIST
            // empty every good must come from the download.
            SqliteHelper.ExecuteNonQuery("Delete From SYSMAINUPDATE", null);
            SqliteHelper.ExecuteNonQuery("Delete From CJQ_GOODLIST", null);
            using (Dialogs dialogs = new Dialogs())
            {
                using (TFormOfLiSame download = Ui.Open(new TFormOfLiSame()))
                {
                    Assert.Equal("最后更新时间：2000-01-01 00:00:01", Ui.Get<Label>(download, "label1").Text);
                    // Uses the same format as the stored stamp. Since yyyy-MM-dd HH:mm:ss sorts
                    // field by field, an ordinal comparison of the two strings orders the two
                    // times.
                    string started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Ui.Tap(download, "gradientButton1");
                    string recorded = Local("Select UpdateTime From SYSMAINUPDATE Order By DBID Desc Limit 1");
                    Assert.True(string.CompareOrdinal(recorded, started) >= 0);
                    Assert.Equal("最后更新时间：" + recorded, Ui.Get<Label>(download, "label1").Text);
                }
                Assert.Equal("瓶|袋", Local("Select group_concat(UName,'|') From CJQ_UNITLIST"));
                Assert.Equal("饮料|零食", Local("Select group_concat(RTypeName,'|') From CJQ_GOODTYPELIST"));
                Assert.Equal("2", Local("Select Count(*) From CJQ_CUSTOMLIST"));
                Assert.Equal("4", Local("Select Count(*) From CJQ_GOODLIST"));
                Assert.Equal("矿泉水", Local("Select GNameJian From CJQ_GOODLIST Where GID=1"));

                // The server row gets a new price and an update time one minute ahead of local
                // time, so it is newer than the stamp just recorded and counts as changed.
                Assert.Equal("OK", AppConfig.PublicGetStrBySQL("Update MS_GOODLIST Set GSalePrice=9.9,GUpdateTime=datetime('now','localtime','+1 minute') Where GID=2", AppConfig.SYSCOMMAND3));
                // Zeroing GID 1 locally shows whether the second download touches unchanged goods:
                // the price stays 0.0 only if GID 2 alone is fetched.
                SqliteHelper.ExecuteNonQuery("Update CJQ_GOODLIST Set GSalePrice=0 Where GID=1", null);
                using (TFormOfLiSame download = Ui.Open(new TFormOfLiSame()))
                {
                    Ui.Tap(download, "gradientButton1");
                }
                Assert.Equal("0.0|9.9", Local("Select group_concat(GSalePrice,'|') From (Select GSalePrice From CJQ_GOODLIST Where GID In (1,2) Order By GID)"));
                // There are still four rows, so the changed good replaced its local row and was
                // not added a second time.
                Assert.Equal("4", Local("Select Count(*) From CJQ_GOODLIST"));
                // Neither download showed any message box.
                Assert.Empty(dialogs.Messages);
            }
        }

        [Fact]
        public void DownloadWithServerDownSaysNoNetwork()
        {
            string port = AppConfig.ServerInfo7;
            // Port 1 makes the connection fail.
            AppConfig.ServerInfo7 = "1";
            try
            {
                using (Dialogs dialogs = new Dialogs())
                using (TFormOfLiSame download = Ui.Open(new TFormOfLiSame()))
                {
                    string before = Ui.Get<Label>(download, "label1").Text;
                    Ui.Tap(download, "gradientButton1");
                    Assert.Equal(new[] { "无网络或者数据库连接失败" }, dialogs.Messages);
                    // A failed download records no stamp, so the label keeps its text.
                    Assert.Equal(before, Ui.Get<Label>(download, "label1").Text);
                }
            }
            finally
            {
                AppConfig.ServerInfo7 = port;
            }
        }

        [Fact]
        public void SyncReplacesTheLocalDatabaseAndTheTemplates()
        {
            SqliteHelper.ExecuteNonQuery("Delete From CJQ_GOODLIST", null);
            File.Delete(Path.Combine(AppFixture.Dir, "AGT_PRINT.db"));
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfSameData sync = Ui.Open(new TFormOfSameData()))
            {
                Ui.Tap(sync, "gradientButton1");
                // The sync finishes on another thread, so the test pumps messages until the
                // success message arrives.
                Ui.WaitFor(() => dialogs.Last == "数据库同步成功");
                string stamp = Local("Select UpdateTime From SYSMAINUPDATE Order By DBID Desc Limit 1");
                Assert.Equal("最后更新时间：" + stamp, Ui.Get<Label>(sync, "label3").Text);
                Assert.Equal("4", Local("Select Count(*) From CJQ_GOODLIST"));

                using (TFormOfLXSale sale = Ui.Open(new TFormOfLXSale()))
                {
                    Ui.Type(sale, "textBarcode", "6901234567890");
                    // The sale form finds the barcode in the freshly replaced database and shows
                    // the good's name in the fifth row, second column.
                    Assert.Equal("矿泉水", Ui.Get<ListView>(sale, "listview").Items[4].SubItems[1].Text);
                }

                Ui.Tap(sync, "gradientButton2");
                Ui.WaitFor(() => dialogs.Last == "标签模板同步成功");
                Assert.True(new FileInfo(Path.Combine(AppFixture.Dir, "AGT_PRINT.db")).Length > 0);

                string ini = Path.Combine(AppFixture.Dir, "MSPRO.INI");
                string host = INI.GetINI("SYSTEMINFO", "INFO1", "", ini);
                // The form checks the host in MSPRO.INI when tapped, so clearing INFO1 there is
                // enough. The refusal is shown before Tap returns, with no waiting.
                INI.PutINI("SYSTEMINFO", "INFO1", "", ini);
                try
                {
                    Ui.Tap(sync, "gradientButton1");
                    Assert.Equal("请先设置服务器", dialogs.Last);
                }
                finally
                {
                    INI.PutINI("SYSTEMINFO", "INFO1", host, ini);
                }
            }
        }

        [Fact]
        public void BrokenSyncKeepsTheLocalFiles()
        {
            // The real file from the server, so the broken reply begins with valid bytes.
            byte[] package = new WebClient().DownloadData(AppConfig.ServerUrl("AGT_MAIN.db"));
            // While the event is set, each connection closes right after the body. Once it is
            // reset, a connection stays open until Set, which holds a download mid-transfer.
            ManualResetEvent release = new ManualResetEvent(true);
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            new Thread(() =>
            {
                // Each reply promises more bytes than it sends, then the connection drops.
                try
                {
                    while (true)
                    {
                        using (TcpClient client = server.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            stream.Read(new byte[4096], 0, 4096);
                            // Content-Length claims 100 more bytes than are written: a 4096-byte
                            // package is announced as 4196, so the client sees the stream end
                            // early.
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + (package.Length + 100) + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(package, 0, package.Length);
                            release.WaitOne();
                        }
                    }
                }
                catch (Exception)
                {
                    // server.Stop() ends the loop.
                }
            }) { IsBackground = true }.Start();
            string template = Path.Combine(AppFixture.Dir, "AGT_PRINT.db");
            File.WriteAllText(template, "templates");
            // A marker sale row: it would be gone if the local database were replaced.
            SqliteHelper.ExecuteNonQuery("Insert Into CJQ_SALETABLE(CURRDANCODE,GBARCODE) Values('LXD-kept','6901234567890')", null);
            string ini = Path.Combine(AppFixture.Dir, "MSPRO.INI");
            string port = INI.GetINI("SYSTEMINFO", "INFO7", "", ini);
            // The form reads the port from MSPRO.INI, so both syncs go to the broken server.
            INI.PutINI("SYSTEMINFO", "INFO7", ((IPEndPoint)server.LocalEndpoint).Port.ToString(), ini);
            try
            {
                using (Dialogs dialogs = new Dialogs())
                using (TFormOfSameData sync = Ui.Open(new TFormOfSameData()))
                {
                    Ui.Tap(sync, "gradientButton2");
                    // The template sync's failure is its second message.
                    Ui.WaitFor(() => dialogs.Messages.Count == 2);
                    Assert.Equal("标签模板同步失败", dialogs.Last);
                    Assert.Equal("templates", File.ReadAllText(template));

                    release.Reset();
                    Ui.Tap(sync, "gradientButton1");
                    Ui.Tap(sync, "gradientButton2");
                    // While the database download is held open, the two taps add exactly one
                    // message between them.
                    Assert.Equal(3, dialogs.Messages.Count);
                    // Releasing lets the held connection close short, and the database sync then
                    // reports its failure.
                    release.Set();
                    Ui.WaitFor(() => dialogs.Messages.Count == 4);
                    Assert.Equal("数据库同步失败", dialogs.Last);
                    // labelup is not visible once the sync has failed.
                    Assert.False(Ui.Get<Label>(sync, "labelup").Visible);
                    Assert.Equal("1", Local("Select Count(*) From CJQ_SALETABLE Where CURRDANCODE='LXD-kept'"));
                    Assert.Equal("templates", File.ReadAllText(template));
                }
            }
            finally
            {
                // The port is restored, the listener stopped and the marker row deleted, so later
                // tests see the fixture's settings and data.
                INI.PutINI("SYSTEMINFO", "INFO7", port, ini);
                server.Stop();
                SqliteHelper.ExecuteNonQuery("Delete From CJQ_SALETABLE Where CURRDANCODE='LXD-kept'", null);
            }
        }
    }
}
