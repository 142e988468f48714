/*
 * Runs the master form against seeded local SQLite rows and a server-side store reached through
 * AppConfig.PublicGetStrBySQL. It covers supplier choice, barcode and count entry, merging
 * repeated barcodes, upload, refusals, deletion and the goods lookup dialog. Each test opens the
 * form inside a Dialogs scope, which records message texts and lets OnDialog script a modal form.
 * Ui helpers find controls by their field names. Rows a test inserts outside the form are deleted
 * at its end, so tests in the shared "App" collection start from the same data.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using PDADemo;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class MasterTests
    {
        /// <summary>
        /// Returns column 1 of the given row of the form's listview. After a scan, row 0 holds the
        /// product name and row 1 its price.
        /// </summary>
        private static string Product(TFormOfMaster master, int row)
        {
            return Ui.Get<ListView>(master, "listview").Items[row].SubItems[1].Text;
        }

        [Fact]
        public void LinesAreSavedAddedToAndUploaded()
        {
            // Adds a third supplier on the server side so the combo box lists three names. It is
            // deleted at the end of the test.
            Assert.Equal("OK", AppConfig.PublicGetStrBySQL("Insert Into MS_GysList Values(4,'','无编码供应商',0)", AppConfig.SYSCOMMAND3));
            // Seeds a local line with the same barcode under another document code. The check
            // after the form closes shows it still has count 2.
            SqliteHelper.ExecuteNonQuery("Insert Into CJQ_DIANBUDAN(DBDDANCODE,DBDBARCODE,DBDCOUNT,DBDPRICE,DBDMONEY,AddInfo8) Values('other','6902345678901',2,1.8,3.6,'华联食品')", null);
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfMaster master = Ui.Open(new TFormOfMaster()))
            {
                ComboBox suppliers = Ui.Get<ComboBox>(master, "comboBoxGYS");
                Assert.Equal(new object[] { "鲜丰果业", "华联食品", "无编码供应商" }, new System.Collections.ArrayList(suppliers.Items).ToArray());
                // Selecting index 2 before 1 means the last assignment really changes the
                // selection, so the form reacts to the second supplier being chosen.
                suppliers.SelectedIndex = 2;
                suppliers.SelectedIndex = 1;
                Ui.Tap(master, "gradientButton3");
                // gradientButton3 moves to the second tab, where the barcode and count boxes are.
                Assert.Equal(1, Ui.Get<TabControl>(master, "tabControl1").SelectedIndex);

                Ui.Type(master, "textBox2", "6902345678901");
                Assert.Equal("Cola", Product(master, 0));
                Assert.Equal("1.80", Product(master, 1));
                Ui.Type(master, "textBox4", "2");
                // Two pieces at 1.80 give a cost of 3.6 for this barcode.
                Assert.Equal("当前已补：2 成本：3.6", Ui.Get<Label>(master, "label1").Text);

                Ui.Type(master, "textBox2", "6902345678901");
                Ui.Type(master, "textBox4", "3");
                // Scanning a barcode that already has a line asks whether to add to the 2 pieces
                // it holds, instead of starting a second line.
                Assert.Equal("此商品存在 2 件\r\n是否增加", dialogs.Last);
                Ui.Type(master, "textBox2", "6901234567890");
                Ui.Type(master, "textBox4", "1");
                Ui.Tap(master, "gradientButton2");
                // Six pieces are 2 + 3 of the first barcode plus 1 of the second. Five at 1.80 is
                // 9.0, so the second barcode adds 1.2 to reach 10.2.
                Assert.Equal("合计：6 成本：10.2", Ui.Get<Label>(master, "label6").Text);

                Ui.Tap(master, "gradientButton4");
                Assert.Equal("上传成功", dialogs.Last);
                string code = "CDB-" + DateTime.Now.ToString("yyyyMMdd") + "-";
                // Counting the uploaded lines gives two, not three, because the two entries for
                // the first barcode were merged into one line.
                Assert.Equal("2|6|10.2", AppConfig.PublicGetStrBySQL("Select Count(*),Sum(DBDCOUNT),Sum(DBDMONEY) From MS_DIANBUDANTABLE Where DBDDANCODE Like '" + code + "%'", AppConfig.SYSCOMMAND2));
                // The header gets sequence 000001 for today, today's date and order number 1. The
                // form's totals reset to zero after upload.
                Assert.Equal(code + "000001|" + DateTime.Now.ToString("yyyy-MM-dd") + "|1", AppConfig.PublicGetStrBySQL("Select DBDanCode,DBDanDate,DBOrderNum From MS_DIANBUDAN", AppConfig.SYSCOMMAND2));
                Assert.Equal("合计：0 成本：0", Ui.Get<Label>(master, "label6").Text);

                Ui.Tap(master, "gradientButton4");
                Assert.Equal("没有扫描记录上传", dialogs.Last);
            }
            // The seeded line under code 'other' keeps its count of 2 through saving and upload.
            Assert.Equal("2", Convert.ToString(SqliteHelper.ExecuteScalar("Select DBDCOUNT From CJQ_DIANBUDAN Where DBDDANCODE='other'", null)));
            SqliteHelper.ExecuteNonQuery("Delete From CJQ_DIANBUDAN Where DBDDANCODE='other'", null);
            AppConfig.PublicGetStrBySQL("Delete From MS_GysList Where GID=4", AppConfig.SYSCOMMAND3);
        }

        [Fact]
        public void BadBarcodesAreRefusedAndALineCanBeDeleted()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfMaster master = Ui.Open(new TFormOfMaster()))
            {
                // A count entered before any barcode is refused. An empty barcode and an unknown
                // barcode each get their own message.
                Ui.Type(master, "textBox4", "1");
                Assert.Equal("无商品需要保存", dialogs.Last);
                Ui.Type(master, "textBox2", "");
                Assert.Equal("请正确扫描条码", dialogs.Last);
                Ui.Type(master, "textBox2", "0000000000000");
                Assert.Equal("条码不存在", dialogs.Last);

                Ui.Type(master, "textBox2", "6903456789012");
                Ui.Type(master, "textBox4", "4");
                Ui.Tap(master, "gradientButton2");
                // Four pieces give a cost of 12, which puts this product's price at 3.00.
                Assert.Equal("合计：4 成本：12", Ui.Get<Label>(master, "label6").Text);
                Ui.Tap(master, "gradientButton5");
                // Deleting prompts for confirmation, and afterwards the line is gone, so the
                // totals return to zero.
                Assert.Equal("确认删除选择项", dialogs.Last);
                Assert.Equal("合计：0 成本：0", Ui.Get<Label>(master, "label6").Text);
            }
        }

        [Fact]
        public void GoodsLookupPickIsShownAsScanned()
        {
            // The lookup search matches the short name 可乐, and the master form shows the name
            // Cola.
            SqliteHelper.ExecuteNonQuery("Insert Into CJQ_GOODLIST(GID,GBarcode,GNameX,GNameJian,GSalePrice) Values(2,@Barcode,'Cola','可乐',3.5)",
                new[] { new SQLiteParameter("@Barcode", "6902345678901") });
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfMaster master = Ui.Open(new TFormOfMaster()))
            {
                // Runs while the lookup form opened by gradientButton1 is shown. It searches,
                // checks the first hit's barcode, name and two-decimal price, selects that hit and
                // taps gradientButton2, which copies the barcode into the master form's textBox2.
                dialogs.OnDialog = lookup =>
                {
                    Ui.Type(lookup, "textBox1", "可乐");
                    ListView found = Ui.Get<ListView>(lookup, "listview");
                    Assert.Equal(new[] { "6902345678901", "Cola", "3.50" }, new[] { found.Items[0].Text, found.Items[0].SubItems[1].Text, found.Items[0].SubItems[2].Text });
                    found.Items[0].Selected = true;
                    Ui.Tap(lookup, "gradientButton2");
                };
                Ui.Tap(master, "gradientButton1");
                Assert.Equal("6902345678901", Ui.Get<TextBox>(master, "textBox2").Text);
                Assert.Equal("Cola", Product(master, 0));

                string lastSearch = null;
                dialogs.OnDialog = lookup =>
                {
                    // The second lookup opens with the previous search text already in its box.
                    // gradientButton3 then closes it without changing the barcode.
                    lastSearch = Ui.Get<TextBox>(lookup, "textBox1").Text;
                    Ui.Tap(lookup, "gradientButton3");
                };
                Ui.Tap(master, "gradientButton1");
                Assert.Equal("可乐", lastSearch);
                Assert.Equal("6902345678901", Ui.Get<TextBox>(master, "textBox2").Text);
                master.Close();
            }
            // After the form closes, LASTSEARCH reads as an empty string rather than the default
            // "none", so the key exists with an empty value.
            Assert.Equal("", INI.GetINI("GOODINFO", "LASTSEARCH", "none", Path.Combine(AppFixture.Dir, "MSPRO.INI")));
        }
    }
}
