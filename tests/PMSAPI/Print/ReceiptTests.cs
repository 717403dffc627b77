using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using PMSAPI.Print;
using Xunit;

namespace Program.Tests.PMSAPI.Print
{
    /// <summary>
    /// 热敏小票与热敏打印机，打在 pos_sdk.dll 替身的“纸”（POS_SDK_PAPER 指向的文本文件）上
    /// </summary>
    [Collection("pos_sdk.dll")]
    public class ReceiptTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, so the paper file and head bitmaps never mix between
        /// tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N"));
        private readonly string paper;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value from
        /// before the test. Dispose restores it.
        /// </summary>
        private readonly string oldPaper = Environment.GetEnvironmentVariable("POS_SDK_PAPER");

        public ReceiptTests()
        {
            Directory.CreateDirectory(dir);
            paper = Path.Combine(dir, "paper.txt");
            // The printer SDK writes to the file named by POS_SDK_PAPER. The variable is
            // process-wide, so tests sharing the "pos_sdk.dll" collection must not overlap.
            Environment.SetEnvironmentVariable("POS_SDK_PAPER", paper);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POS_SDK_PAPER", oldPaper);
            // The recursive delete also removes the head bitmaps that printing writes into the
            // folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 读出抬头控件上的副标题（子类小票也要有自己的 Guid）
        /// </summary>
        [Guid("00123456-ABCD-EF00-0000-012345679010")]
        private class OpenReceipt : Receipt
        {
            /// <summary>
            /// The drawn subtitle text, including any line breaks the receipt inserted.
            /// </summary>
            public string SubtitleText { get { return PrintHeadUI.SubtitleUI.Text; } }
        }

        /// <summary>
        /// A fixed PrintDate keeps the date line on the paper the same on every run.
        /// </summary>
        private T NewReceipt<T>() where T : Receipt, new()
        {
            return new T
            {
                HeadImageFile = Path.Combine(dir, "head.bmp"),
                Maintitle = "如家快捷酒店",
                Subtitle = "入住押金收据",
                PrintDate = new DateTime(2026, 12, 11, 8, 30, 0)
            };
        }

        private string[] Paper()
        {
            // The receipt text is Chinese, so the file is read as UTF-8.
            return File.ReadAllLines(paper, Encoding.UTF8);
        }

        [Fact]
        public void PrintDrawsTheHeadPrintsBoldWhereAskedAndRaisesPrintEnd()
        {
            using (Receipt receipt = NewReceipt<Receipt>())
            {
                string ended = null;
                // The message carries the rendered receipt text, so this records "success:text".
                receipt.PrintEnd += (sender, success, msg) => ended = success + ":" + msg;
                receipt.PrintLine("房号：8808");
                receipt.PrintLineBold("押金：500.00", true);
                receipt.PrintCharLine();

                // Preview renders the markup but prints nothing, so the paper file does not exist
                // yet.
                Assert.Contains("<bold>押金：500.00</bold>", receipt.Preview("A001"));
                Assert.False(File.Exists(paper));

                receipt.Print("A001");
                // A receipt is 48 columns wide.
                string line = new string('-', 48);
                // The date line fills 48 columns: "打印日期：" is 10, the date 19, then 15 spaces and
                // the 4-column serial.
                Assert.Equal(new[]
                {
                    "[open SP-USB1 1002]", "[bitmap " + receipt.HeadImageFile + " 560x116 1bpp]",
                    "打印日期：2026-12-11 08:30:00               A001", line, "房号：8808", "<b>押金：500.00</b>", line,
                    "      www.lodging.example     400-000-0000      ", "", "", "[cut 1 0]", "[close]"
                }, Paper());
                Assert.StartsWith("True:打印日期：2026-12-11 08:30:00", ended);
                Assert.Contains("<bold>押金：500.00</bold>", ended);
                // Printing leaves the buffer empty.
                Assert.Equal(string.Empty, receipt.DetectionPrintBuffer());
            }
        }

        [Fact]
        public void PrintContextPrintsTheGivenTextUnderATwoLineHeadForALongSubtitle()
        {
            using (OpenReceipt receipt = NewReceipt<OpenReceipt>())
            {
                // This subtitle is too long for one line, so the head is drawn two lines high (142
                // instead of 116).
                receipt.Subtitle = "续住押金收据（第二联：客人联，请妥善保管，退房时出示）";
                receipt.PrintContext("A002", "续住 1 晚：298.00");
                Assert.Contains("\r\n", receipt.SubtitleText);
                receipt.Subtitle = "入住押金收据";
                // The second print is expected to redraw the head at the one-line height of 116.
                receipt.RedrawHead = true;
                receipt.PrintContext("A003", "早餐 2 份：40.00");
                string[] printed = Paper();
                Assert.Contains("[bitmap " + Path.Combine(dir, "head_temp.bmp") + " 560x142 1bpp]", printed);
                Assert.Contains("[bitmap " + Path.Combine(dir, "head_temp.bmp") + " 560x116 1bpp]", printed);
                Assert.Contains("续住 1 晚：298.00", printed);
                Assert.Contains("早餐 2 份：40.00", printed);
            }
        }

        [Fact]
        public void ASubtitleUnder48ColumnsBreaksAtAPunctuationMark()
        {
            using (OpenReceipt receipt = NewReceipt<OpenReceipt>())
            {
                receipt.Subtitle = "入住押金收据（客人联，请妥善保管）";
                receipt.Preview("A004");
                // The break falls before the full-width comma, which starts the second line.
                Assert.Equal("入住押金收据（客人联\r\n，请妥善保管）", receipt.SubtitleText);
            }
        }

        /// <summary>
        /// A blank serial right-aligns the date (10 + 19 spaces + 19). Without the date, "流水号：A001"
        /// (12 columns) is right-aligned after 36 spaces. With neither, the separator is the first
        /// line.
        /// </summary>
        [Theory]
        [InlineData(true, "A001", "打印日期：2026-12-11 08:30:00               A001")]
        [InlineData(true, " ", "打印日期：                   2026-12-11 08:30:00")]
        [InlineData(false, "A001", "                                    流水号：A001")]
        [InlineData(false, "", "------------------------------------------------")]
        public void TheFirstLineCarriesTheDateAndSerialAsAsked(bool printHeadDate, string serial, string first)
        {
            using (Receipt receipt = NewReceipt<Receipt>())
            {
                string ended = null;
                receipt.PrintEnd += (sender, success, msg) => ended = msg;
                receipt.PrintHeadDate = printHeadDate;
                receipt.PrintLine("房号：8808");
                receipt.Preview(serial);
                // Both line-ending styles are split, so only the first line is compared.
                Assert.Equal(first, ended.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)[0]);
            }
        }

        [Fact]
        public void PaddingCountsAChineseCharacterAsTwoColumns()
        {
            using (Receipt receipt = new Receipt())
            {
                // A Chinese character counts as two columns.
                Assert.Equal(4, receipt.GL("押金"));
                // Centring puts an odd spare column on the left (9 - 4 = 5 gives 3 left, 2 right)
                // unless the last argument of PadOfLeft is false.
                Assert.Equal("  房号  ", receipt.PadOf("房号", 8));
                Assert.Equal("   房号  ", receipt.PadOf("房号", 9));
                Assert.Equal("  房号   ", receipt.PadOfLeft("房号", 9, false));
                Assert.Equal("**A1**", receipt.PadCharOf("A1", 6, '*'));
                Assert.Equal("押金  |", receipt.PadRight("押金", 6) + "|");
                Assert.Equal("  押金", receipt.PadLeft("押金", 6));
                Assert.Equal("..500", receipt.PadLeftChar("500", 5, '.'));
                // Text wider than the width is cut, not padded.
                Assert.Equal("abc", receipt.PadRight("abcdef", 3));
                // A negative padding count gives an empty string.
                Assert.Equal("押", receipt.PadLeft("押金", 1) + receipt.Pad(-3));
            }
        }

        [Fact]
        public void TheThermalPrinterPrintsFeedsCutsAndRefusesWorkWhenClosed()
        {
            using (TPrinterSDK printer = new TPrinterSDK { PortName = "SP-USB1", PortType = TPrinterPort.POS_PT_USB })
            {
                printer.Open();
                Assert.True(printer.Opened);
                // The second flag turns on bold, which the paper records as <b>…</b>.
                printer.SetPrintFontE(false, true, false, false, false);
                printer.PrintLine("早餐券");
                printer.SetPrintFontE(false, false, false, false, false);
                printer.PrintLine("房号：8808");
                // FeedLines(2) adds two empty lines.
                printer.FeedLines(2);
                printer.CutPaper(0, 0);
                printer.Close();
                Assert.False(printer.Opened);
                // After Close, printing throws. A second Close also throws, so Close cannot be
                // called twice.
                Assert.Equal("已经关闭与打印机的连接。", Assert.Throws<Exception>(() => printer.PrintLine("x")).Message);
                Assert.Equal("打印机已经关闭。", Assert.Throws<Exception>(() => printer.Close()).Message);
            }
            // The paper holds one [close], so disposing a closed printer prints nothing more.
            Assert.Equal(new[] { "[open SP-USB1 1002]", "<b>早餐券</b>", "房号：8808", "", "", "[cut 0 0]", "[close]" }, Paper());
        }

        [Fact]
        public void TheWideCharacterFunctionsPrintTheSameAsTheAnsiOnes()
        {
            // UseA = false selects the wide-character SDK functions. The paper must match the ANSI
            // output.
            using (TPrinterSDK printer = new TPrinterSDK { PortName = "SP-USB1", PortType = TPrinterPort.POS_PT_USB, UseA = false })
            {
                printer.Open();
                printer.PrintLine("房号：8808");
                printer.PrintFontString(0, true, 0, 0, false, "押金：500.00\r\n");
                printer.PrintBarcode(4, 2, 96, 2, "A001");
                printer.Close();
            }
            // The barcode line records the data followed by the first two arguments.
            Assert.Equal(new[] { "[open SP-USB1 1002]", "房号：8808", "<b>押金：500.00</b>", "[barcode A001 4 2]", "[close]" }, Paper());
        }
    }
}
