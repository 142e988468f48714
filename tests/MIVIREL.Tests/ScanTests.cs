/*
 * Writes barcodes into the scanner FIFO that AppFixture provides, and checks that each of the
 * three scanning forms handles them as a typed barcode. Each form's scanThread must be running
 * while the form is open and stopped once it closes. One Dialogs scope covers all three forms, so
 * the final empty Messages check applies to every scan.
 */
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class ScanTests
    {
        private readonly AppFixture app;

        public ScanTests(AppFixture app)
        {
            this.app = app;
        }

        private void Scan(string barcode)
        {
            // Opens the FIFO for writing on each call and writes the barcode as one ASCII line
            // ending in a newline.
            using (FileStream fifo = new FileStream(app.ScannerFifo, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                byte[] line = Encoding.ASCII.GetBytes(barcode + "\n");
                fifo.Write(line, 0, line.Length);
            }
        }

        /// <summary>
        /// Reads the form's private scanThread field. It is alive while the form is open and no
        /// longer alive once Close returns.
        /// </summary>
        private static void ClosedEndsTheScanThread(Form form)
        {
            Thread scanThread = Ui.Get<Thread>(form, "scanThread");
            Assert.True(scanThread.IsAlive);
            form.Close();
            Assert.False(scanThread.IsAlive);
        }

        [Fact]
        public void ScanArrivesInTheOpenScreenAsATypedBarcode()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                TFormOfMaster master = Ui.Open(new TFormOfMaster());
                Scan("6902345678901");
                // The scan arrives on another thread, so the test polls until the list fills
                // instead of asserting at once.
                Ui.WaitFor(() => Ui.Get<ListView>(master, "listview").Items.Count > 0);
                Assert.Equal("6902345678901", Ui.Get<TextBox>(master, "textBox2").Text);
                Assert.Equal("Cola", Ui.Get<ListView>(master, "listview").Items[0].SubItems[1].Text);
                ClosedEndsTheScanThread(master);

                // Removing earlier rows with flag 930 makes the count below exactly one.
                SqliteHelper.ExecuteNonQuery("Delete From CJQ_CUXIAOTABLE Where CXOptFlag=930", null);
                TFormOfCXSale promotion = new TFormOfCXSale();
                promotion.WhichModal = 930;
                Ui.Open(promotion);
                Scan("6904567890123");
                Ui.WaitFor(() => Ui.Get<ListView>(promotion, "listview").Items.Count > 0);
                Assert.Equal("1", SqliteHelper.ExecuteScalar("Select Count(*) From CJQ_CUXIAOTABLE Where CXOptFlag=930 And CXBARCODE=@Barcode",
                    new[] { new SQLiteParameter("@Barcode", "6904567890123") }).ToString());
                ClosedEndsTheScanThread(promotion);

                TFormOfLXSale sale = Ui.Open(new TFormOfLXSale());
                Scan("0000000000000");
                // On the sale form an unknown barcode becomes 99999999 and raises no message.
                Ui.WaitFor(() => Ui.Get<TextBox>(sale, "textBarcode").Text == "99999999");
                ClosedEndsTheScanThread(sale);
                Assert.Empty(dialogs.Messages);
            }
        }
    }
}
