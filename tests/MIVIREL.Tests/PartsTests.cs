/*
 * Tests smaller parts directly, without the menu: the XML config reader and writer, ImageButton
 * painting, the zp_sdk label API whose calls are written as text lines to a file, and the two
 * SQLite helper classes with their own database files. Each test creates and removes its own
 * temporary files. The SQLite tests work on files in AppFixture.Dir and clear their table first,
 * so reruns start from the same rows.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVTANEX;
using PDADemo;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class PartsTests
    {
        [Fact]
        public void XmlConfigWritesItsDefaultThenReadsAndSaves()
        {
            // A unique temporary name ensures the first construction finds no file.
            string file = Path.Combine(Path.GetTempPath(), "mivirel-config-" + Guid.NewGuid() + ".xml");
            try
            {
                // The first construction throws FileNotFoundException, yet the next one on the
                // same path succeeds and reads DataBase.DataBaseFullName. So the failed attempt
                // leaves a default file behind.
                Assert.Throws<FileNotFoundException>(() => new XmlConfigUtil(file));
                XmlConfigUtil config = new XmlConfigUtil(file);
                Assert.Equal("PDADemoDb\\PDADemo.sdf", config.GetXmlConfig("DataBase.DataBaseFullName"));
                // A missing key gives null from GetXmlConfig but an empty string from
                // GetConfigValue.
                Assert.Null(config.GetXmlConfig("DataBase.Missing"));
                Assert.Equal("", config.GetConfigValue("", "key"));
                // Keys are Section.Name paths. Each save reaches the file, as the fresh instance
                // below reads both values back.
                config.SaveXmlConfig("SysSet.GunSn", "A-17");
                config.SaveXmlConfig("Printer.Port", "COM2");
                XmlConfigUtil reread = new XmlConfigUtil(file);
                Assert.Equal("A-17", reread.GetXmlConfig("SysSet.GunSn"));
                Assert.Equal(new[] { "COM2" }, reread.GetXmlConfigs("Printer"));
                // GetXmlConfigs returns the values of the section's children in file order. SysSet
                // has four entries, and only the second, GunSn, is set.
                Assert.Equal(new[] { "", "A-17", "", "" }, reread.GetXmlConfigs("SysSet"));

                // Replaces the file with an appSettings layout of add elements, which is what
                // SaveConfigValue and GetConfigValue work on.
                File.WriteAllText(file, "<Config><appSettings><add key=\"Server\" value=\"one\" /></appSettings></Config>");
                XmlConfigUtil settings = new XmlConfigUtil(file);
                settings.SaveConfigValue("Server", "two");
                // Saving a key that has no add element creates nothing, so reading it back gives
                // "".
                settings.SaveConfigValue("Missing", "three");
                Assert.Equal("two", new XmlConfigUtil(file).GetConfigValue("", "Server"));
                Assert.Equal("", new XmlConfigUtil(file).GetConfigValue("", "Missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImageButtonKeysOutMagentaAndDrawsItsText()
        {
            // The left half is blue and the right half magenta, so each half can be checked on its
            // own.
            Bitmap image = new Bitmap(40, 20);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Magenta, 20, 0, 20, 20);
            }
            Bitmap canvas = new Bitmap(40, 20);
            using (ImageButton button = new ImageButton())
            using (Graphics g = Graphics.FromImage(canvas))
            {
                button.BackgroundImage = image;
                button.Text = "W";
                button.Size = new Size(40, 20);
                // OnPaint is protected, so it is invoked through reflection with the canvas
                // Graphics instead of showing the control on a form.
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 40, 20)) });
            }
            // Inside the magenta half the pixel ends up SystemColors.ControlDarkDark rather than
            // magenta, so magenta pixels of the image are not drawn.
            Assert.Equal(SystemColors.ControlDarkDark.ToArgb(), canvas.GetPixel(30, 10).ToArgb());
            // A lower-left pixel away from the text keeps the image's blue.
            Assert.Equal(Color.Blue.ToArgb(), canvas.GetPixel(15, 18).ToArgb());
            // Counts the non-blue pixels in the top-left 15×14 area. More than five means the "W"
            // was drawn over the image.
            int text = 0;
            for (int x = 0; x < 15; x++)
            {
                for (int y = 0; y < 14; y++)
                {
                    text += canvas.GetPixel(x, y).ToArgb() != Color.Blue.ToArgb() ? 1 : 0;
                }
            }
            Assert.True(text > 5);
        }

        [Fact]
        public void LabelPrintsOnThePrinterStandIn()
        {
            string output = Path.GetTempFileName();
            // zp_sdk writes one line per call to the file named by this variable.
            Environment.SetEnvironmentVariable("ZP_PRINTER_OUT", output);
            try
            {
                zp_sdk printer = new zp_sdk();
                Assert.True(printer.open(1, 115200));
                Assert.Equal(0, printer.check_no_paper());
                Assert.True(printer.page_create(60, 40, false));
                printer.page_set_font("黑体", 3.5, 0, true, false, false);
                printer.draw_text(2, 3, "可乐 3.50");
                printer.draw_rect(0, 0, 60, 40, 1);
                Assert.True(printer.draw_barcode(2, 12, "6902345678901", zp_sdk.BARCODE_TYPE.BARCODE_CODE128, 8, 2, 0));
                Assert.True(printer.page_print());
                printer.page_free();
                printer.close();
                // Coordinates and sizes are written with one decimal. The font line names bold and
                // leaves out the flags passed as false. The barcode line gives the type without
                // its BARCODE_ prefix.
                Assert.Equal(new[] { "page 60.0 x 40.0 mm", "font 黑体 3.5 angle 0 bold", "text 2.0 3.0 可乐 3.50", "rect 0.0 0.0 60.0 40.0 pen 1",
                    "barcode CODE128 2.0 12.0 6902345678901 height 8.0 width 2 rotate 0", "print" }, File.ReadAllLines(output));
                // Once the page has been freed and the printer closed, page_print returns false.
                Assert.False(printer.page_print());
            }
            finally
            {
                File.Delete(output);
            }
        }

        [Fact]
        public void SqliteBasicRunsSqlOnItsOwnFile()
        {
            // Creating the table if missing and then clearing it with a null condition list
            // empties it, so a rerun starts with no rows.
            SqliteBasic.ExecuteNonQuery("Create Table If Not Exists Scans(Barcode TEXT)", null);
            SqliteBasic.ClearDataBase(new[] { "Scans" }, null);
            SqliteBasic.ExecuteNonQuery("Insert Into Scans Values(@Barcode)", new[] { new SQLiteParameter("@Barcode", "6901234567890") });
            // The next call runs after the connection is closed, so SqliteBasic reopens it by
            // itself.
            SqliteBasic.CloseSqlConnection();
            SqliteBasic.ExecuteNonQuery("Insert Into Scans Values('6902345678901'),('6903456789012')", null);
            // Tables and conditions are paired by index. Each condition deletes from the table at
            // the same position, which removes two of the three rows here.
            SqliteBasic.ClearDataBase(new[] { "Scans", "Scans" }, new[] { "Barcode='6901234567890'", "Barcode='6903456789012'" });
            DataSet scans = SqliteBasic.GetDataSet(new[] { "Select Barcode From Scans" }, new[] { "Scans" });
            Assert.Equal("6902345678901", scans.Tables["Scans"].Rows[0]["Barcode"]);
            Assert.Equal(1, scans.Tables["Scans"].Rows.Count);
            // SqliteBasic keeps its data in the AGT_DB file in the application directory.
            Assert.True(File.Exists(Path.Combine(AppFixture.Dir, "AGT_DB")));
        }

        [Fact]
        public void SqliteTmpRunsSqlOnItsFileAndReopensAfterClose()
        {
            try
            {
                SqliteTmp.ExecuteNonQuery("Create Table If Not Exists Scans(Barcode TEXT)", null);
                SqliteTmp.ExecuteNonQuery("Delete From Scans", null);
                SqliteTmp.ExecuteNonQuery("Insert Into Scans Values(@Barcode)", new[] { new SQLiteParameter("@Barcode", "6903456789012") });
                SqliteTmp.CloseSqlConnection();
                // Reading after the close returns the row written before it, so the data is in the
                // file and the connection reopens on demand.
                Assert.Equal("6903456789012", SqliteTmp.ExecuteScalar("Select Barcode From Scans", null));
                SqliteTmp.ExecuteNonQuery("Insert Into Scans Values('6901234567890'),('6902345678901')", null);
                SqliteTmp.ClearDataBase(new[] { "Scans", "Scans" }, new[] { "Barcode='6901234567890'", "Barcode='6902345678901'" });
                Assert.Equal(1, SqliteTmp.GetDataTable("Select * From Scans", "Scans").Rows.Count);
                // SqliteTmp's file is AGT_MAIN.db.bak in the application directory.
                Assert.True(File.Exists(Path.Combine(AppFixture.Dir, "AGT_MAIN.db.bak")));
            }
            finally
            {
                // Closing in finally keeps the connection from staying open for later tests.
                SqliteTmp.CloseSqlConnection();
            }
        }
    }
}
