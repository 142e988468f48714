/*
 * Runs the promotion form and the retail sale form through the Ui helpers. Promotion scanning
 * keeps one line per barcode and uploads under a code built from WhichModal and today's date. The
 * sale form builds a line list, checks out through a scripted dialog and keeps finished orders in
 * its DataSet. Server settings in AppConfig are changed only inside try/finally and put back, so
 * later tests see the original values.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using PDADemo;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class SaleTests
    {
        [Fact]
        public void PromotionKeepsEachBarcodeOnceAndUploads()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfCXSale promotion = new TFormOfCXSale())
            {
                // WhichModal is set before Open because it selects the tab title, the upload code
                // prefix and the CXFLAG value. With 920, the title is 传单促销 and the code is
                // 920-yyyyMMdd-000001.
                promotion.WhichModal = 920;
                Ui.Open(promotion);
                Assert.Equal("传单促销", Ui.Get<TabPage>(promotion, "tabPage1").Text);
                Ui.Tap(promotion, "gradientButton3");
                Ui.Type(promotion, "textBox2", "6903456789012");
                // The same barcode is scanned twice, yet the upload below holds it only once.
                Ui.Type(promotion, "textBox2", "6903456789012");
                Ui.Type(promotion, "textBox2", "6904567890123");
                Ui.Type(promotion, "textBox2", "0000000000000");
                Assert.Equal("条码不存在", dialogs.Last);
                string port = AppConfig.ServerInfo7;
                // The scan made while ServerInfo7 is "1" adds no line. The total after saving is
                // 2, and the upload holds only the other two barcodes.
                AppConfig.ServerInfo7 = "1";
                try
                {
                    Ui.Type(promotion, "textBox2", "6901234567890");
                }
                finally
                {
                    AppConfig.ServerInfo7 = port;
                }
                Ui.Tap(promotion, "gradientButton2");
                Assert.Equal("合计：2", Ui.Get<Label>(promotion, "label6").Text);

                Ui.Tap(promotion, "gradientButton4");
                Assert.Equal("上传成功", dialogs.Last);
                string code = "920-" + DateTime.Now.ToString("yyyyMMdd") + "-000001";
                // Rows are joined with | and sorted by CXGOODID. Goods 3 and 4 each carry flag 920
                // and order number 1.
                Assert.Equal("3|6903456789012|920|1|4|6904567890123|920|1", AppConfig.PublicGetStrBySQL("Select CXGOODID,CXBARCODE,CXFLAG,CXOrderNum From MS_CUXIAOTABLE Where CXDANCODE='" + code + "' Order By CXGOODID", AppConfig.SYSCOMMAND2));
                Assert.Equal("合计：0", Ui.Get<Label>(promotion, "label6").Text);
                // Once uploaded, the lines are cleared, so a second upload finds nothing.
                Ui.Tap(promotion, "gradientButton4");
                Assert.Equal("没有扫描记录上传", dialogs.Last);

                string host = AppConfig.ServerInfo1;
                // An empty ServerInfo1 makes upload stop with the server-settings message.
                AppConfig.ServerInfo1 = "";
                try
                {
                    Ui.Tap(promotion, "gradientButton4");
                    Assert.Equal("服务器设置不正确，无法正常操作", dialogs.Last);
                }
                finally
                {
                    AppConfig.ServerInfo1 = host;
                }
            }
        }

        [Fact]
        public void OfflineSaleIsListedPaidAndDeleted()
        {
            // Clearing the sales table makes the next order code end in 000001.
            SqliteHelper.ExecuteNonQuery("Delete From CJQ_SALETABLE", null);
            SqliteHelper.ExecuteNonQuery("Insert Into CJQ_GOODLIST(GID,GBarcode,GNameX,GNameJian,GSalePrice,GHuiPrice,GPiPrice,GUpdateTime) Values(3,@Barcode,'Patatas','薯片',5.5,5,4.5,'2026-01-02 03:04:05')",
                new[] { new SQLiteParameter("@Barcode", "6903456789012") });
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfLXSale sale = Ui.Open(new TFormOfLXSale()))
            {
                // F11 starts a new order and shows its code in label2.
                Ui.Key(sale, Keys.F11);
                string code = "LXD-" + DateTime.Now.ToString("yyyyMMdd") + "-000001";
                Assert.Equal(code, Ui.Get<Label>(sale, "label2").Text);
                Ui.Tap(sale, "gradientButton1");
                // Listing an order with no lines shows a no-data message.
                Assert.Equal("无数据可显示", dialogs.Last);

                Ui.Type(sale, "textBarcode", "6903456789012");
                ListView product = Ui.Get<ListView>(sale, "listview");
                // The product listview shows one field per row: row 4 holds the short name and row
                // 9 the update time.
                Assert.Equal("薯片", product.Items[4].SubItems[1].Text);
                Assert.Equal("2026-01-02 03:04:05", product.Items[9].SubItems[1].Text);
                Assert.Equal("5.50", Ui.Get<TextBox>(sale, "textBox21").Text);
                Ui.Type(sale, "textBox22", "2");
                // An empty barcode becomes 99999999, whose price and count are then typed in by
                // hand.
                Ui.Type(sale, "textBarcode", "");
                Assert.Equal("99999999", Ui.Get<TextBox>(sale, "textBarcode").Text);
                Ui.Get<TextBox>(sale, "textBox21").Text = "1.25";
                Ui.Get<TextBox>(sale, "textBox22").Text = "4";
                Ui.Tap(sale, "gradientButton2");
                // The order totals 16 because 2 × 5.50 = 11 and 4 × 1.25 = 5.
                Assert.Equal("合计：16", Ui.Get<Label>(sale, "label1").Text);
                Ui.Tap(sale, "gradientButton1");
                Assert.Equal("条码    数量    单价    金额\r\n6903456789012    2    5.50    11.00\r\n99999999    4    1.25    5.00\r\n合计：16.00", dialogs.Last);

                // Scripts the checkout form, which opens with 16.00 due. Paying 15 raises a
                // shortfall message. Paying 20 raises none, as the last recorded message shows.
                dialogs.OnDialog = checkout =>
                {
                    Assert.Equal("16.00", Ui.Get<TextBox>(checkout, "textBox1").Text);
                    Ui.Type(checkout, "textBox2", "15");
                    Ui.Type(checkout, "textBox2", "20");
                };
                Ui.Key(sale, Keys.F12);
                Assert.Equal("实收金额不足", dialogs.Messages[dialogs.Messages.Count - 1]);
                // After payment the form returns to the first tab, and the order's code, today's
                // date and total 16.0 are added to LxSaleTable and dataGrid1.
                Assert.Equal(0, Ui.Get<TabControl>(sale, "tabControl1").SelectedIndex);
                DataTable orders = Ui.Get<DataSet>(sale, "MaindsPropForm").Tables["LxSaleTable"];
                Assert.Equal(new object[] { code, DateTime.Now.ToString("yyyy-MM-dd"), 16.0 }, orders.Rows[0].ItemArray);
                Assert.Equal(16.0, Ui.Get<DataGrid>(sale, "dataGrid1")[0, 2]);

                Ui.Tap(sale, "gradientButton5");
                // Deleting the selected order is confirmed by prompt and removes its row,
                // resetting the total to 0.
                Assert.Equal("确认删除选择项", dialogs.Last);
                Assert.Equal(0, Ui.Get<DataSet>(sale, "MaindsPropForm").Tables["LxSaleTable"].Rows.Count);
                Assert.Equal("合计：0", Ui.Get<Label>(sale, "label6").Text);
            }
        }

        [Fact]
        public void CancelledCheckoutStaysOnTheOrder()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfLXSale sale = Ui.Open(new TFormOfLXSale()))
            {
                int checkouts = 0;
                // Cancels the checkout form with gradientButton2 and counts how many times it
                // opened.
                dialogs.OnDialog = checkout =>
                {
                    checkouts++;
                    Ui.Tap(checkout, "gradientButton2");
                };
                Ui.Tap(sale, "gradientButton3");
                Ui.Tap(sale, "gradientButton4");
                Assert.Equal(1, checkouts);
                // The checkout opened once, and after the cancel the form stays on the order's tab
                // at index 1.
                Assert.Equal(1, Ui.Get<TabControl>(sale, "tabControl1").SelectedIndex);
            }
        }
    }
}
