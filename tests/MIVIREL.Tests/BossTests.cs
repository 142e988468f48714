/*
 * Checks the six report buttons of TFormOfBoss against the figures served for the seed data, first
 * for the default date range and then for two other choices of comboBox2. A further test checks
 * that every report says the query failed when the server port cannot be reached. Each report is a
 * single message box, captured by Dialogs.
 */
using System.Windows.Forms;
using PDADemo;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class BossTests
    {
        private static string Report(TFormOfBoss boss, Dialogs dialogs, string button)
        {
            // Tap returns only after the handler's message box has been answered, so a count that
            // grows by exactly one proves the button showed one report.
            int count = dialogs.Messages.Count;
            Ui.Tap(boss, button);
            Assert.Equal(count + 1, dialogs.Messages.Count);
            return dialogs.Last;
        }

        [Fact]
        public void TodaysReportsShowTheSeedFigures()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfBoss boss = Ui.Open(new TFormOfBoss()))
            {
                Assert.Equal("共[5.00]张单据\n退单共[1]张\n退款金额共[-10.00]\n销售共[4]张\n销售金额共[195.20]\n实收营业额[185.00]\n共刷卡支付[1]次\n签单支付[1]次\n手机支付[1]次\n\n现金支付累计[85.00]\n非现金支付累计[100.00]\n刷卡支付款[50.00]\n手机支付款[20.00]\n签单支付款[30.00\n",
                    Report(boss, dialogs, "gradientButton3"));
                Assert.Equal("分类名称   数量    金额        \r\n饮料    19    105    \r\n零食    15    90    ", Report(boss, dialogs, "gradientButton1"));
                Assert.Equal("单据金额：200.00\n已付金额：150.00\n尚欠金额：50.00", Report(boss, dialogs, "gradientButton2"));
                Assert.Equal("退款金额：-12.50\n", Report(boss, dialogs, "gradientButton4"));
                Assert.Equal("张三(001)\n现金：85    刷卡：0\n签单：30    非现金：30\n李四(002)\n现金：0    刷卡：50\n签单：0    非现金：70\n", Report(boss, dialogs, "gradientButton5"));
                Assert.Equal("可乐330ml\n库存量：5\n薯片70g\n库存量：3\n", Report(boss, dialogs, "gradientButton6"));
            }
        }

        [Fact]
        public void ChosenRangeSelectsTheDays()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TFormOfBoss boss = Ui.Open(new TFormOfBoss()))
            {
                // Only SelectedIndex is changed, and the reports come out different for index 1
                // and index 6, so the buttons read the range at each tap.
                Ui.Get<ComboBox>(boss, "comboBox2").SelectedIndex = 1;
                Assert.Equal("退款金额：-2.00\n", Report(boss, dialogs, "gradientButton4"));
                Assert.Equal("分类名称   数量    金额        \r\n零食    8    40    ", Report(boss, dialogs, "gradientButton1"));
                Ui.Get<ComboBox>(boss, "comboBox2").SelectedIndex = 6;
                Assert.Equal("分类名称   数量    金额        \r\n饮料    6    60    ", Report(boss, dialogs, "gradientButton1"));
                Ui.Tap(boss, "gradientButton8");
                // gradientButton8 leaves the form either disposed or hidden, and both count as
                // closed.
                Assert.True(boss.IsDisposed || !boss.Visible);
            }
        }

        [Fact]
        public void ServerDownSaysQueryFailed()
        {
            string port = AppConfig.ServerInfo7;
            // Nothing is expected to listen on port 1, so each query fails; the finally restores
            // the port because later tests in the collection share AppConfig.
            AppConfig.ServerInfo7 = "1";
            try
            {
                using (Dialogs dialogs = new Dialogs())
                using (TFormOfBoss boss = Ui.Open(new TFormOfBoss()))
                {
                    foreach (string button in new[] { "gradientButton3", "gradientButton1", "gradientButton2", "gradientButton4", "gradientButton5", "gradientButton6" })
                    {
                        Assert.Equal("数据查询出错", Report(boss, dialogs, button));
                    }
                }
            }
            finally
            {
                AppConfig.ServerInfo7 = port;
            }
        }
    }
}
