using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PMSAPI.Print;
using Xunit;

namespace Program.Tests.PMSAPI.Print
{
    /// <summary>
    /// Windows 打印机小票，打到 CUPS 的 PMS-PDF 队列；Logo 从 127.0.0.1 上的本测试下载
    /// </summary>
    [Collection("PMS-PDF")]
    public class WindowsPrinterTests
    {
        [Fact]
        public void PrintDrawsTitlesLogoAndMarkupAndRefusesEmptyContent()
        {
            // A fresh name means no cached logo exists, so the download is what the test counts.
            string logoName = "logo-" + Guid.NewGuid().ToString("N") + ".bmp";
            int requests = 0;
            using (HttpListener listener = ServeLogo(logoName, () => requests++, out string url))
            {
                WindowsPrinter printer = new WindowsPrinter { LogoFileUrl = url, LogoFileName = logoName };
                Assert.Equal("错误：打印内容为空！", printer.Print("A001", ""));

                printer.Maintitle = "测试酒店";
                printer.Subtitle = "押金收据";
                // A snapshot of existing PDFs lets WaitForPdf find the one this print adds.
                string[] known = TestOutput.Pdfs();
                // '|' separates lines, {B}…{^B} and {H}…{^H} mark styled text, and an empty return
                // means success.
                Assert.Equal(string.Empty, printer.Print("A001", "房号：8808|{B}押金{^B}：500|{H}合计{^H}：500"));
                string text = TestOutput.Run("pdftotext", "\"" + TestOutput.WaitForPdf(known) + "\" -");
                foreach (string part in new[] { "测试酒店", "押金收据", "房号：8808", "押金", "合计", "---" })
                    Assert.Contains(part, text);
                // Only one request is made for the logo.
                Assert.Equal(1, requests);
                // The logo is cached under C:\PMSLogo, so it is removed to keep later runs
                // downloading.
                File.Delete(@"C:\PMSLogo\" + logoName);
            }
        }

        [Fact]
        public void ALogoNameWithAFolderIsKeptInTheLogoFolderUnderItsFileName()
        {
            string logoName = "logo-" + Guid.NewGuid().ToString("N") + ".bmp";
            int requests = 0;
            using (HttpListener listener = ServeLogo(logoName, () => requests++, out string url))
            {
                // The folder part of the name is dropped. The logo is stored directly in
                // C:\PMSLogo under its file name.
                WindowsPrinter printer = new WindowsPrinter { LogoFileUrl = url, LogoFileName = "hotel/" + logoName };
                string[] known = TestOutput.Pdfs();
                Assert.Equal(string.Empty, printer.Print("A005", "房号：8808"));
                TestOutput.WaitForPdf(known);
                Assert.True(File.Exists(@"C:\PMSLogo\" + logoName));
                known = TestOutput.Pdfs();
                Assert.Equal(string.Empty, printer.Print("A006", "房号：8808"));
                TestOutput.WaitForPdf(known);
                // The second print uses the cached file, so the logo is requested only once.
                Assert.Equal(1, requests);
                File.Delete(@"C:\PMSLogo\" + logoName);
            }
        }

        [Fact]
        public void ThePictureIsSavedOnlyWhenAskedAndAFailedSaveStillPrints()
        {
            string picture = @"C:\WindowsPrint.bmp";
            // A leftover file would stop the directory from being created.
            if (File.Exists(picture))
                File.Delete(picture);
            // A directory at the picture path makes saving the picture fail.
            Directory.CreateDirectory(picture);
            try
            {
                WindowsPrinter printer = new WindowsPrinter { LogoFileName = "" };
                string[] known = TestOutput.Pdfs();
                // A failed save is reported in the return value, but the receipt is still printed.
                Assert.StartsWith("保存图片失败。", printer.Print("A007", "房号：7707"));
                Assert.Contains("7707", TestOutput.Run("pdftotext", "\"" + TestOutput.WaitForPdf(known) + "\" -"));
            }
            finally
            {
                // Removed before the second part, which checks that no file appears at this path.
                Directory.Delete(picture);
            }

            // With IsSavePicture off, nothing is saved and no error is returned.
            WindowsPrinter quiet = new WindowsPrinter { LogoFileName = "", IsSavePicture = false };
            string[] before = TestOutput.Pdfs();
            Assert.Equal(string.Empty, quiet.Print("A008", "房号：6606"));
            TestOutput.WaitForPdf(before);
            Assert.False(File.Exists(picture));
        }

        [Fact]
        public void AReceiptAfterAQrLockTicketIsTheReceiptWithItsQrCode()
        {
            WindowsPrinter printer = new WindowsPrinter();
            byte[] png;
            using (Bitmap image = new Bitmap(60, 60))
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            string[] known = TestOutput.Pdfs();
            // The image goes as uppercase hex, two digits per byte. Fields are "Name:Value" pairs
            // separated by '|'.
            printer.PrintQrLock(1, "HotelName:测试酒店|RoomNo:707|PrintDate:x", string.Concat(png.Select(b => b.ToString("X2"))));
            TestOutput.WaitForPdf(known);

            printer.Maintitle = "测试酒店";
            printer.QRString = "https://127.0.0.1/bill/A002";
            known = TestOutput.Pdfs();
            printer.Print("A002", "房号：9909");
            string pdf = TestOutput.WaitForPdf(known);
            string text = TestOutput.Run("pdftotext", "\"" + pdf + "\" -");
            Assert.Contains("9909", text);
            // The receipt must not contain this label, so nothing of the lock ticket's layout
            // carries over.
            Assert.DoesNotContain("房间号", text);
            string png2 = Path.Combine(Path.GetTempPath(), "receipt-qr-" + Guid.NewGuid().ToString("N"));
            // Renders the top-left 400x400 pixels at 200 dpi, where the QR code is read.
            // -singlefile writes png2 + ".png".
            TestOutput.Run("pdftoppm", "-png -r 200 -x 0 -y 0 -W 400 -H 400 -singlefile \"" + pdf + "\" " + png2);
            using (Bitmap page = new Bitmap(png2 + ".png"))
                Assert.Equal("https://127.0.0.1/bill/A002", new ZXing.BarcodeReader().Decode(page)?.Text);
            File.Delete(png2 + ".png");
        }

        /// <summary>
        /// 在 127.0.0.1 的空闲端口上提供一个 Logo 位图
        /// </summary>
        private static HttpListener ServeLogo(string name, Action requested, out string url)
        {
            // Binding port 0 lets the OS pick a free port. It is released at once so HttpListener
            // can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with '/'.
            url = "http://127.0.0.1:" + port + "/logo/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            byte[] logo;
            using (Bitmap image = new Bitmap(60, 60))
            using (Graphics g = Graphics.FromImage(image))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.FillEllipse(Brushes.Black, 5, 5, 50, 50);
                image.Save(stream, ImageFormat.Bmp);
                logo = stream.ToArray();
            }
            // A background thread does not keep the test process alive.
            new Thread(() =>
            {
                try
                {
                    // Disposing the listener makes GetContext throw. The empty catch ends the
                    // thread.
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // Only requests for the logo's name are counted. Any other path gets 404.
                        if (context.Request.Url.AbsolutePath.EndsWith("/" + name))
                        {
                            requested();
                            context.Response.OutputStream.Write(logo, 0, logo.Length);
                        }
                        else
                            context.Response.StatusCode = 404;
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
