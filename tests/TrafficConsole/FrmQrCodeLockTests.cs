using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TrafficConsole;
using Xunit;

namespace Program.Tests.TrafficConsole
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so a new PDF cannot come from another test.
    /// </summary>
    [Collection("PMS-PDF")]
    public class FrmQrCodeLockTests
    {
        static FrmQrCodeLockTests()
        {
            // 二维码服务替身，地址与测试的 App.config 一致
            new Thread(() => QrCodeServer.Program.Main(new[] { "http://127.0.0.1:9089/" })) { IsBackground = true }.Start();
            // Gives the server time to start listening before the first request.
            Thread.Sleep(500);
        }

        private static string Text(Form form, string name)
        {
            // Searches nested containers; Single fails unless exactly one control has the name.
            return form.Controls.Find(name, true).Single().Text;
        }

        [Fact]
        public void StartShowsTheCardDataFields()
        {
            using (var form = new FrmQrCodeLock())
            {
                form.Show();
                // Lets pending messages run so the form fills its fields.
                Application.DoEvents();
                Assert.Equal("C01|", Text(form, "txtCardNo"));
                Assert.Equal("M65500|", Text(form, "txtAuthorizationCode"));
                // Only the date is checked; the time part varies.
                Assert.StartsWith("S" + DateTime.Now.ToString("yyyy-MM-dd"), Text(form, "txtCreateTime"));
                Assert.Equal("R318|", Text(form, "txtRoomNo"));
                Assert.Equal("D02109899|", Text(form, "txtPassword2"));
                Assert.StartsWith("HotelName:", Text(form, "txtTitle"));
            }
        }

        [Fact]
        public void GenerateJoinsTheFieldsAndPrintsTheTicket()
        {
            // Snapshot of existing PDFs, so the one this test prints can be told apart.
            string[] known = TestOutput.Pdfs();
            using (var form = new FrmQrCodeLock())
            {
                form.Show();
                Application.DoEvents();
                form.Controls.Find("txtRoomNo", true).Single().Text = "R707|";
                form.Controls.Find("txtTitle", true).Single().Text = "HotelName:测试酒店|RoomNo:707|PrintDate:x";
                ((Button)form.Controls.Find("btnGenerate", true).Single()).PerformClick();
                string cardData = Text(form, "txtCardData");
                Assert.StartsWith("C01|M65500|S", cardData);
                Assert.EndsWith("|R707|N02109888|D02109899|", cardData);

                string pdf = TestOutput.WaitForPdf(known);
                Assert.Contains("测试酒店", TestOutput.Run("pdftotext", "\"" + pdf + "\" -"));
                Assert.Contains("707", TestOutput.Run("pdftotext", "\"" + pdf + "\" -"));
                string png = Path.Combine(Path.GetTempPath(), "qrlock-" + Guid.NewGuid().ToString("N"));
                // With -singlefile, pdftoppm writes the image as the given name plus .png.
                TestOutput.Run("pdftoppm", "-png -r 150 -singlefile \"" + pdf + "\" " + png);
                using (var page = new Bitmap(png + ".png"))
                {
                    var decoded = new ZXing.BarcodeReader().Decode(page);
                    Assert.NotNull(decoded);
                    // The QR code on the ticket must hold exactly the joined card data.
                    Assert.Equal(cardData, decoded.Text);
                }
            }
        }
    }
}
