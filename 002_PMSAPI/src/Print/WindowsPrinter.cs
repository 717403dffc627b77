/*
 * Prints text pages and a QR-lock page on an 80 mm roll printer through System.Drawing.Printing.
 * Callers set the title, subtitle, QR and footer properties and then call Print, which stores the
 * serial and body and runs pd.Print. Its PrintPage handler draws the header (a logo or QR code
 * beside centred titles) and then the body; both steps advance the shared BoundsY cursor. After
 * the page the handler can redraw the same output into a bitmap saved as a 1-bit file, and
 * InitPrint then resets every per-job property, so callers must set them again before each Print.
 * Most drawing errors are caught and written to result, which Print returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using com.google.zxing;
using PMSAPI.ActiveX;
using PMSAPI.Properties;
using Snail;
using SizeF = System.Drawing.SizeF;

namespace PMSAPI.Print
{
    /// <summary>
    /// Windows打印机
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345674020")]
    public class WindowsPrinter : ObjectSafety
    {
        /// <summary>
        /// One PrintDocument is reused for every job; PrintQrLock swaps its PrintPage handler for
        /// one job and then restores it.
        /// </summary>
        private PrintDocument pd = new PrintDocument();
        public string Maintitle { get; set; }
        public string Subtitle { get; set; }
        public string QRString { get; set; }
        public string EndingItems1 { get; set; }
        public string EndingItems2 { get; set; }
        public string PrintHeadDate { get; set; }
        public string PrintDate { get; set; }
        private string Serial { get; set; }
        public string PrintLogo { get; set; }
        public bool IsSavePicture { get; set; } = true;

        public int CardType { get; set; }

        public string QrLockTitle { get; set; }

        public string CardData { get; set; }
        /// <summary>
        /// DrawHead looks for this file name under C:\PMSLogo, and DownLogoImage fetches it from
        /// LogoFileUrl when it is missing.
        /// </summary>
        private string _logoFileName = "logo_j.bmp";
        public string LogoFileName { get { return _logoFileName; } set { _logoFileName = value; } }

        private string _logoFileUrl = "http://203.0.113.10/images/logo/";
        public string LogoFileUrl { get { return _logoFileUrl; } set { _logoFileUrl = value; } }
        /// <summary>
        /// Body text for the current job, with {L}, {B}, {H}, {^B} and {^H} markup that DrawContent
        /// reads; cleared by InitPrint after each page.
        /// </summary>
        private string Content = "";
        /// <summary>
        /// Running vertical draw position. DrawHead adds the header height to it, and DrawContent
        /// moves it down 16 units per line, so it must be zeroed before each redraw.
        /// </summary>
        private int BoundsY = 0;
        /// <summary>
        /// Usable line width in page units. DrawContent splits it into 44 single-width columns and
        /// wraps once the x position reaches it.
        /// </summary>
        private int BoundsWidth = 280;

        private Brush printColor = Brushes.Black;
        /// <summary>
        /// Status text for the last job. Each catch block overwrites it, so only the most recent
        /// failure survives, and Print clears it before printing.
        /// </summary>
        string result = "";
        public WindowsPrinter()
        {
            // Keeps the system default printer when no installed printer name matches.
            string printerName = GetPrinter();
            if (!string.IsNullOrEmpty(printerName))
            {
                pd.PrinterSettings.PrinterName = printerName;
            }

            // Margins are in hundredths of an inch: 0.1 inch at the top and bottom and none at the
            // sides.
            pd.PrinterSettings.DefaultPageSettings.Margins.Top = 10;
            pd.PrinterSettings.DefaultPageSettings.Margins.Bottom = 10;
            pd.PrinterSettings.DefaultPageSettings.Margins.Left = 0;
            pd.PrinterSettings.DefaultPageSettings.Margins.Right = 0;
            // 315 × 12897 hundredths of an inch is about 80 mm × 3276 mm. The handler sets no
            // further pages, so each job prints as one long page.
            PaperSize paper = new PaperSize("自定义纸张[80 × 3276毫米]", 315, 12897);
            pd.DefaultPageSettings.PaperSize = paper;
            // Drawing happens only inside this handler, which pd.Print raises for the page.
            pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            // Sets the footer and logo defaults so a caller that sets only titles still gets a
            // complete page.
            InitPrint();
        }

        public string Print(string serial, string content)
        {
            // The PrintPage handler writes errors into result while pd.Print runs, so the value
            // returned below reflects this job only.
            result = "";
            if (string.IsNullOrEmpty(content))
            {
                return "错误：打印内容为空！";
            }
            Content = content;
            Serial = serial;
            // With the standard print controller this call raises printDocument_PrintPage before
            // returning. That handler uses the titles and QR string set beforehand and calls
            // InitPrint at the end.
            pd.Print();
            return result;
        }
        /// <summary>
        /// 打印二维码门锁
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="title">标题</param>
        /// <param name="cardData">卡数据</param>
        public void PrintQrLock(int cardType, string title, string cardData)
        {
            CardType = cardType;
            CardData = cardData;
            QrLockTitle = title;
            // Both handlers are removed first, so the handler list never ends up with duplicates,
            // whichever handler was attached.
            pd.PrintPage -= printDocument_PrintPage;
            pd.PrintPage -= printQrLock_PrintPage;
            pd.PrintPage += new PrintPageEventHandler(printQrLock_PrintPage);
            pd.Print();
            // Puts the normal text-page handler back, so later Print calls draw text again.
            pd.PrintPage -= printQrLock_PrintPage;
            pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
        }
        /// <summary>
        /// Lays out a QR-lock page: optional hotel, room and date lines at 15-unit spacing, the
        /// card image 30 units below them at x = 90, and a dot that closes the page.
        /// </summary>
        void printQrLock_PrintPage(object sender, PrintPageEventArgs e)
        {
            int startLeft = 10;//开始左边距
            int startTop = 0;//开始上边距
                             //打印酒店名称 与房间号


            string key = "yyMMddHHmm00";
            if (!string.IsNullOrEmpty(QrLockTitle))
            {
                // The title is a '|'-separated list of "key:value" items. Keys are matched
                // case-insensitively by prefix, and empty items are dropped.
                string[] titalarr = QrLockTitle.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                string hotelName = string.Empty;
                string roomNo = string.Empty;
                string printDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Font paramFont = new Font("宋体", 9.2f, FontStyle.Regular);
                foreach (string item in titalarr)
                {
                    if (item.ToLower().StartsWith("hotelname"))
                    {
                        hotelName = item.Substring(item.IndexOf(':') + 1);
                        // Names longer than 16 characters wrap once. A 20-character name prints
                        // its first 16 characters after the label and the last 4 on a second line,
                        // indented by nine spaces to sit under the value.
                        if (hotelName.Length > 16)
                        {
                            e.Graphics.DrawString("酒店名称:" + hotelName.Substring(0, 16), paramFont, Brushes.Black, startLeft, startTop);
                            startTop += 15;
                            e.Graphics.DrawString("         " + hotelName.Substring(16), paramFont, Brushes.Black, startLeft, startTop);
                            startTop += 15;
                        }
                        else
                        {
                            e.Graphics.DrawString("酒店名称:" + hotelName, paramFont, Brushes.Black, startLeft, startTop);
                            startTop += 15;
                        }
                    }
                    else if (item.ToLower().StartsWith("roomno"))
                    {
                        roomNo = item.Substring(item.IndexOf(':') + 1);
                        e.Graphics.DrawString("  房间号:" + roomNo, paramFont, Brushes.Black, startLeft, startTop);
                        startTop += 15;
                    }
                    else if (item.ToLower().StartsWith("printdate"))
                    {
                        // Only the presence of a printdate item matters; the date shown is the
                        // current time, read when the page is drawn.
                        e.Graphics.DrawString("打印日期:" + printDate, paramFont, Brushes.Black, startLeft, startTop);
                        startTop += 15;


                    }
                }
            }

            // CardData is taken as hex text for the bytes of an encoded image file.
            var qrLockByte = StringToBytes(CardData);
            var image = new Bitmap(ToImage(qrLockByte));
            // The image is drawn at its own pixel size, 30 units below the last text line.
            e.Graphics.DrawImage(image, 90, startTop + 30);
            startTop += 150;

            // The dot sits 150 units below the text, 120 below the top of the image, and marks
            // where printed content ends.
            e.Graphics.DrawString(".", new Font("宋体", 9.2f, FontStyle.Regular), Brushes.Black, 0, startTop);


        }
        /// <summary>
        /// Draws the header and body onto the printer page, optionally renders the same output to a
        /// file, and then resets per-job state.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            DrawHead(e.Graphics);
            DrawContent(e.Graphics);

            // DrawHead and DrawContent have already moved BoundsY for the printer page, so it is
            // set back to 0 before the second pass draws the same layout into the bitmap.
            if (IsSavePicture)
            {
                BoundsY = 0;
                // The bitmap matches the paper size in pixels, 315 wide, so it holds the full page
                // height.
                Rectangle r = new Rectangle(0, 0, 315, 12897);
                Bitmap bmp = new Bitmap(r.Width, r.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (Brush brush = new SolidBrush(Color.WhiteSmoke))
                    {
                        DrawHead(g);
                        DrawContent(g);
                    }
                }
                try
                {
                    // The copy is reduced to 1 bit per pixel before it is saved. A save failure
                    // only updates result; the printed page is unaffected.
                    ToMonochromeBitmap(bmp, ImageSDK.MonochromeM).Save(@"C:\WindowsPrint.bmp", ImageFormat.Bmp);
                }
                catch (Exception ex)
                {
                    result = "保存图片失败。" + ex.Message;
                }
            }
            // Runs after both passes so that neither pass sees cleared properties.
            InitPrint();
        }
        /// <summary>
        /// 恢复初始状态
        /// </summary>
        private void InitPrint()
        {
            // Clears job data so the next Print starts from defaults. It restores PrintLogo to
            // "true" and the two footer strings to their preset values, and leaves LogoFileName,
            // IsSavePicture and result as they were.
            Content = "";
            Serial = "";
            PrintDate = "";
            PrintHeadDate = "";
            Subtitle = "";
            Maintitle = "";
            QRString = "";
            PrintLogo = "true";
            BoundsY = 0;

            EndingItems2 = "400-000-0000";
            EndingItems1 = "www.priravex.com";
        }
        /// <summary>
        /// 从配置文件中下载Logo图片
        /// </summary>
        private void DownLogoImage()
        {
            try
            {
                string logoFilePath = "";
                // The remote URL keeps LogoFileName as given, but the local copy keeps only its
                // file-name part, the same path DrawHead checks.
                logoFilePath = _logoFileUrl + LogoFileName;
                string filepath = @"C:\PMSLogo\" + Path.GetFileName(LogoFileName);
                WebClient wc = new WebClient();
                if (!Directory.Exists(@"C:\PMSLogo"))
                {
                    Directory.CreateDirectory(@"C:\PMSLogo");
                }
                // Every failure, whether a network error or a missing folder, is swallowed;
                // DrawHead then finds no file and falls back to the embedded logo.
                wc.DownloadFile(logoFilePath, filepath);
                wc.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Draws a 60 × 60 logo or QR code at the left edge, then the main title and subtitle
        /// centred in the remaining width, and adds the header height to BoundsY: 63 units with a
        /// logo (28 + 35), or 68 with a QR code because the titles start 5 lower.
        /// </summary>
        private void DrawHead(Graphics g)
        {
            int x = 0;
            int y = 0;

            if (string.IsNullOrEmpty(QRString))
            {

                // A QR string replaces the logo entirely; the logo is drawn only when no QR string
                // is set and PrintLogo is exactly "true".
                if (PrintLogo.Equals("true"))
                {
                    try
                    {
                        float[][] nMcArray = ImageSDK.MonochromeM;
                        Image logo;
                        if (!string.IsNullOrEmpty(LogoFileName))
                        {
                            string logoName = @"C:\PMSLogo\" + Path.GetFileName(LogoFileName);
                            // Looks for a cached file first and downloads only when it is missing.
                            // If the download also fails, the logo compiled into the resources is
                            // used.
                            if (System.IO.Directory.Exists(@"C:\PMSLogo") && File.Exists(logoName))
                            {
                                byte[] bt = File.ReadAllBytes(logoName);
                                Stream stream = new MemoryStream(bt);
                                var image = new Bitmap(stream);
                                logo = ToMonochromeBitmap(image, nMcArray);
                            }
                            else
                            {
                                DownLogoImage();
                                if (System.IO.Directory.Exists(@"C:\PMSLogo") && File.Exists(logoName))
                                {
                                    byte[] bt = File.ReadAllBytes(logoName);
                                    Stream stream = new MemoryStream(bt);
                                    var image = new Bitmap(stream);
                                    logo = ToMonochromeBitmap(image, nMcArray);
                                }
                                else
                                {
                                    logo = ToMonochromeBitmap(Resources.logo_j, nMcArray);
                                }
                            }
                        }
                        else
                        {
                            logo = ToMonochromeBitmap(Resources.logo_j, nMcArray);
                        }


                        // The logo is scaled to 60 × 60, and x moves past it so the titles are
                        // centred in the space to its right.
                        g.DrawImage(logo, 0, y, 60, 60);
                        x = x + 60;
                    }
                    catch (Exception ex)
                    {
                        // On any logo error an "X" marks the logo position and the titles are
                        // still drawn.
                        result = "打印Logo失败。" + ex.Message;
                        Font drawFont = new Font("宋体", 17, FontStyle.Bold);
                        g.DrawString("X", drawFont, printColor, 0, 0);
                    }
                }
            }
            else
            {
                try
                {
                    //create the encoder
                    var qrEncoder = new MultiFormatWriter();
                    //generate the bits
                    var bmatrix = qrEncoder.encode(QRString, BarcodeFormat.QR_CODE, 100, 100);

                    var width = bmatrix.Width;
                    var height = bmatrix.Height;
                    var image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    int left = -1;
                    int top = -1;
                    for (var i = 0; i < width; i++)
                    {
                        for (var j = 0; j < height; j++)
                        {
                            if (left == -1 && top == -1)
                            {
                                // Columns are scanned left to right and rows top to bottom. The
                                // first cell that is not -1 gives left and top, the width of the
                                // blank border around the code.
                                if (bmatrix.get_Renamed(i, j) != -1)
                                {
                                    left = i;
                                    top = j;
                                }
                            }
                            image.SetPixel(i, j, bmatrix.get_Renamed(i, j) != -1 ? System.Drawing.ColorTranslator.FromHtml("0xFF000000") : System.Drawing.ColorTranslator.FromHtml("0xFFFFFFFF"));
                        }
                    }
                    // Crops the same border from each side, so the symbol alone is scaled into 60
                    // × 60. With left = top = 10 on the 100 × 100 matrix, the 80 × 80 centre is
                    // drawn.
                    g.DrawImage(image, new Rectangle(0, 0, 60, 60), left, top, width - left * 2, height - top * 2, GraphicsUnit.Pixel);

                    // A monochrome copy of the QR image is also written to disk each time the
                    // header is drawn, so this happens in both the printer pass and the picture
                    // pass.
                    ToMonochromeBitmap(image, ImageSDK.MonochromeM).Save(@"C:\WindowsQR.bmp", ImageFormat.Bmp);
                    x = x + 60;
                    y = y + 5;
                }
                catch (Exception ex)
                {
                    result = "二维码生成失败" + ex.Message;
                    Font drawFont = new Font("宋体", 17, FontStyle.Bold);
                    g.DrawString("X", drawFont, printColor, 0, 0);
                }
            }

            // Width available for titles to the right of the logo or QR code: 280 − 60 = 220 when
            // one was drawn.
            int WWidth = BoundsWidth - x;
            try
            {
                // Estimates the title width as GBK byte length × 12.3. A title of 10 bytes is 123
                // wide, so with x = 60 it starts at 60 + (220 − 123) / 2 = 108.
                int currTitleWidth = Convert.ToInt32(GL(Maintitle) * 12.3);//标题
                int currTitleX = x + Convert.ToInt32((WWidth - currTitleWidth) / 2);
                // A title wider than the space would get an x left of the logo; clamping keeps it
                // starting just right of the logo.
                currTitleX = currTitleX <= x ? x : currTitleX;
                Font drawFont = new Font("宋体", 17, FontStyle.Bold);
                g.DrawString(Maintitle, drawFont, printColor, currTitleX, y);
                y = y + 28;
            }
            catch (Exception ex)
            {
                result = "打印主标题失败。" + ex.Message;
            }

            try
            {
                // The subtitle uses a smaller font, so its width estimate is 8 units per GBK byte.
                int currTitleWidth = Convert.ToInt32(GL(Subtitle) * 8);
                int currTitleX = x + Convert.ToInt32((WWidth - currTitleWidth) / 2);
                currTitleX = currTitleX <= x ? x : currTitleX;
                Font drawFont = new Font("宋体", 10.5f, FontStyle.Bold);
                g.DrawString(Subtitle, drawFont, printColor, currTitleX, y);
                y = y + 35;
            }
            catch (Exception ex)
            {
                result = "打印副标题失败。" + ex.Message;
            }
            // The body starts below the header because BoundsY has grown by the header height.
            BoundsY += y;
        }

        /// <summary>
        /// Builds the full body from the date or serial line, the separators, Content and the
        /// footer. It then draws it one character at a time on a 44-column grid, reading inline
        /// markup and wrapping at BoundsWidth.
        /// </summary>
        private void DrawContent(Graphics g)
        {
            #region 首尾内容

            StringBuilder head = new StringBuilder();
            bool isOne = true;
            try
            {
                // The date line is left out only when PrintHeadDate is exactly "false"; empty or
                // any other value keeps it.
                if (!string.IsNullOrEmpty(PrintHeadDate) && PrintHeadDate.Equals("false"))
                {
                    isOne = false;
                }
                if (string.IsNullOrEmpty(PrintDate)) PrintDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (isOne && !Universal.IsNullOrWhiteSpace(Serial))
                {
                    // With a serial, the label takes its own line, and the 19-character date is
                    // followed by the serial padded left to 25 characters, which fills 44 columns
                    // for an ASCII serial.
                    head.Append("打印日期：\n" + PrintDate + Serial.PadLeft(25) + "\n");
                }
                if (isOne && Universal.IsNullOrWhiteSpace(Serial))
                {
                    // The label "打印日期：" is 10 GBK bytes wide, and the date padded to 34 characters
                    // right-aligns it on the 44-column line.
                    head.Append("打印日期：" + PrintDate.PadLeft(34) + "\n");
                }
                if (!isOne && !Universal.IsNullOrWhiteSpace(Serial))
                {
                    // Without the date, only the serial is printed, right-aligned to 44 display
                    // columns.
                    head.Append(PadLeft("流水号：" + Serial, 44) + "\n");
                }
                head.Append("{L}");
                head.Append(Content); //正文
                head.Append("\n");
                head.Append("{L}");
                if (!string.IsNullOrEmpty(EndingItems1) && !string.IsNullOrEmpty(EndingItems2))
                {
                    // The gap between the two footer items is a third of whatever their combined
                    // GBK width leaves out of 48. For a combined width of 30, the gap is 6 spaces,
                    // and PadOf then centres the result in 44.
                    int EndingMZ = (48 - GL(EndingItems1 + EndingItems2)) / 3;
                    head.Append(PadOf(EndingItems1 + Pad(EndingMZ) + EndingItems2, 44));
                }
                head.Append("\n\n\n");
            }
            catch (Exception ex)
            {
                result = "内容头生成失败。" + ex.Message;
            }
            #endregion

            try
            {
                // Newlines become '|' so that one character marks every line break. A '|' already
                // present in Content therefore also starts a new line.
                char[] conts = head.ToString().Replace("\n", "|").ToCharArray();

                var heavy = false;
                var high = false;
                var fontNum = 9.2f;
                // One single-byte column is (280 − 2) / 44 ≈ 6.32 units wide. Characters that take
                // 2 GBK bytes use 1.8 times that, about 11.37, and tall text multiplies either
                // width by 1.4.
                var aWidthNum = (BoundsWidth - 2.0f) / 44.0; //英文缩进数量
                var currX = 0.0f;
                var fontStyle = FontStyle.Regular;
                var currWidth = 0.0f;
                int currint = 0;
                int skip = 0;
                foreach (char cont in conts)
                {
                    // currint is incremented before use, so inside the loop conts[currint] is the
                    // character after cont, which is how the tag lookups below read ahead.
                    currint++;
                    // skip drops the characters of a tag that has already been handled: 2 for {X}
                    // and 3 for {^X}.
                    if (skip > 0)
                    {
                        skip -= 1;
                        continue;
                    }
                    // The style is read before tags are checked, so a tag takes effect from the
                    // character after it.
                    fontStyle = heavy ? FontStyle.Bold : FontStyle.Regular;
                    fontNum = high ? 11.5f : 9.2f;
                    var drawFont = new Font("宋体", fontNum, fontStyle);
                    // A line breaks on an explicit '|' or after the last drawn character reached
                    // BoundsWidth. The '|' itself is not drawn, while a wrapped character is drawn
                    // at the start of the new line.
                    if (currX >= BoundsWidth || cont.Equals('|'))
                    {
                        BoundsY += 16;
                        currX = 0;
                        if (cont.Equals('|')) continue;
                    }

                    if (cont.Equals('{'))
                    {
                        // "{X}" has '}' two places after '{'. L draws a dashed rule across the
                        // line, moves to the next line and ends bold and tall text. B starts bold,
                        // and H starts tall text.
                        if (conts[currint + 1].Equals('}'))
                        {
                            switch (conts[currint])
                            {
                                case 'L':
                                    drawFont = new Font("微软雅黑", 9, FontStyle.Regular);
                                    g.DrawString("".PadRight(100, '-'), drawFont, printColor, currX, BoundsY);
                                    BoundsY += 16;
                                    currX = 0;
                                    heavy = false; //粗体结束
                                    high = false;//高字体结束
                                    skip = 2;//往后移动两个字符
                                    continue;
                                case 'B':
                                    heavy = true; // 开始粗体
                                    skip = 2;
                                    continue;
                                case 'H':
                                    high = true; // 开始高体
                                    skip = 2;
                                    continue;
                            }
                        }
                        else if (conts[currint + 2].Equals('}'))
                        {
                            if (conts[currint].Equals('^') && conts[currint + 1].Equals('B'))
                            {
                                heavy = false; // 结束粗体
                                skip = 3;
                                continue;
                            }
                            else if (conts[currint].Equals('^') && conts[currint + 1].Equals('H'))
                            {
                                high = false; // 结束高体
                                skip = 3;
                                continue;
                            }
                        }
                    }

                    // Character width follows the GBK byte count, so most Chinese characters take
                    // 1.8 columns and ASCII takes 1.
                    if (GL((cont).ToString()) > 1)
                    {
                        currWidth = high ? (float)aWidthNum * 1.4f * 1.8f : (float)aWidthNum * 1.8f;
                    }
                    else
                    {
                        currWidth = high ? (float)aWidthNum * 1.4f : (float)aWidthNum;
                    }
                    // Tall text is drawn 2 units higher so its larger font stays on the same
                    // baseline band.
                    g.DrawString((cont).ToString(), drawFont, printColor, currX, high ? BoundsY - 2 : BoundsY);
                    currX += currWidth;
                }
            }
            catch (Exception ex)
            {
                result = "打印内容失败。" + ex.Message;
            }

            // A final dot one line below the last text marks the bottom of the printed output.
            g.DrawString(".", new Font("宋体", 9.2f, FontStyle.Regular), printColor, 0, BoundsY + 15);

        }

        /// <summary>
        /// 查找可用打印机
        /// </summary>
        private string GetPrinter()
        {
            try
            {
                // Printers are checked in the order the system lists them, and the first name
                // whose upper-cased form starts with GP, SPRT or PMS is chosen, whichever of the
                // three prefixes it matches.
                System.Drawing.Printing.PrinterSettings.StringCollection printerNames = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                if (printerNames.Count > 0)
                {
                    foreach (string value in printerNames)
                    {
                        if (value.ToUpper().StartsWith("GP"))
                        {
                            return value;
                        }
                        if (value.ToUpper().StartsWith("SPRT"))
                        {
                            return value;
                        }
                        if (value.ToUpper().StartsWith("PMS"))
                        {
                            return value;
                        }
                    }
                }

                // The constructor calls this before any job. The message set here is cleared by
                // the next Print.
                result = "查找打印机失败。";
                return string.Empty;
            }
            catch (Exception ex)
            {
                result = "查找打印机失败。" + ex.Message;
                return string.Empty;
            }

        }

        /// <summary>
        /// 根据一个字符串返回该字符串的显示长度。
        /// </summary>
        public virtual int GL(string s)
        {
            try
            {
                // Width is the GBK byte count, so "AB" measures 2 and "打印" measures 4. If GBK is
                // unavailable, GB-2312 is tried, and then the system default encoding. Appending
                // an empty string turns null into "".
                return Encoding.GetEncoding("GBK").GetBytes(s + string.Empty).Length;
            }
            catch (Exception)
            {
                try
                {
                    return Encoding.GetEncoding("GB-2312").GetBytes(s + string.Empty).Length;
                }
                catch (Exception)
                {
                    return Encoding.Default.GetBytes(s + string.Empty).Length;
                }
            }
        }

        /// <summary>
        /// 取自定长度的字符串, 参数,1待填补的字串 2字串定长度
        /// </summary>
        public string PadOf(string value, int length)
        {
            // Negative lengths count as 0. Padding goes to the left when the space to split is
            // odd.
            if (length < 0) { length = 0; }

            return PadOfLeft(value, length, true);
        }
        /// <summary>
        /// 取自定长度的字符串, 参数,1待填补的字串 2字串定长度 3补空位置在左
        /// </summary>
        public string PadOfLeft(string value, int length, bool left)
        {
            if (length < 0) { length = 0; }
            if (value == null) { value = string.Empty; }
            // Truncation counts characters while padding counts GBK bytes, so double-width text
            // longer than length in bytes gets no padding and is not cut to fit.
            if (value.Length > length) { value = value.Substring(0, length); }

            // Splits the leftover width into two halves. For "ab" in 7 columns, the leftover is 5,
            // so b = 2 and a = 1, and left = true gives 3 spaces, "ab" and then 2 spaces.
            int a = (length - GL(value)) % 2;
            int b = (length - GL(value)) / 2;
            if (a < 0) { a = 0; }
            if (b < 0) { b = 0; }
            return string.Empty.PadRight(b + (left ? a : 0)) + value + string.Empty.PadRight(b + (!left ? a : 0));
        }
        /// <summary>
        /// 返回指定数量的空格
        /// </summary>
        public string Pad(int length)
        {
            // Returns length spaces; a negative count gives an empty string.
            if (length < 0) { length = 0; }

            return string.Empty.PadRight(length);
        }

        /// <summary>
        /// 右对齐，根据字符长度填补左边为空
        /// </summary>
        public string PadLeft(string value, int length)
        {
            if (length < 0) { length = 0; }
            if (value == null) { value = string.Empty; }
            if (value.Length > length) { value = value.Substring(0, length); }
            // Pads by display width rather than character count. "流水号：123" is 11 GBK bytes wide,
            // so it gets 33 leading spaces to fill 44.
            length = length - GL(value);
            if (length < 0) length = 0;
            return string.Empty.PadLeft(length) + value;
        }
        /// <summary>
        /// Redraws the image through the colour matrix mm, thresholds each pixel against grey 128,
        /// and packs the bits into a new 1 bpp bitmap the same size as the input. A set bit selects
        /// palette entry 1, which is white in the default palette of a new 1 bpp bitmap.
        /// </summary>
        public static Image ToMonochromeBitmap(Image image, float[][] mm)
        {
            ImageAttributes imgAtt = new ImageAttributes();
            ColorMatrix cm = new ColorMatrix(mm);
            imgAtt.SetColorMatrix(cm);

            Bitmap noirBmp = new Bitmap(image.Width, image.Height);
            Graphics g = Graphics.FromImage(noirBmp);
            g.DrawImage(image, new Rectangle(0, 0, noirBmp.Width, noirBmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAtt);
            g.Dispose();
            imgAtt.Dispose();
            //color 128,128,128        
            int bwColor = Color.FromArgb(128, 128, 128).ToArgb();
            //补齐 4 byte 即32bit
            int lineBytes = noirBmp.Width % 8 == 0 ? noirBmp.Width / 8 : noirBmp.Width / 8 + 1;
            // Rows are rounded up to whole bytes and then to a multiple of 4, matching the row
            // stride GDI+ uses for 1 bpp bitmaps. A width of 60 needs 8 bytes, and 100 needs 13,
            // rounded to 16.
            lineBytes = lineBytes % 4 == 0 ? lineBytes : (lineBytes / 4 + 1) * 4;//long
            int length = noirBmp.Height * lineBytes;
            byte[] data = new byte[length];
            for (int y = 0; y < noirBmp.Height; y++)
            {
                // Each row starts at its own stride offset, so the padding bytes at the end of a
                // row stay zero.
                length = y * lineBytes;
                int cprBit = 0;
                int cprTmp = 0;
                for (int x = 0; x < noirBmp.Width; x++)
                {
                    if (noirBmp.GetPixel(x, y).ToArgb() > bwColor)
                        cprTmp = cprTmp * 2 + 1;
                    else
                        cprTmp = cprTmp * 2;
                    cprBit++;
                    if (cprBit == 8)
                    {
                        data[length++] = (byte)cprTmp;
                        cprTmp = 0;
                        cprBit = 0;
                    }
                }
                // A partial last byte is shifted left so the row's pixels stay in the high bits.
                // With 4 bits pending, it is doubled 4 times.
                if (cprBit > 0)
                {
                    for (int i = cprBit; i < 8; ++i)
                        cprTmp *= 2;
                    data[length++] = (byte)cprTmp;
                }
            }
            Bitmap bitmap = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // One block copy is enough because data already uses the bitmap's row stride.
            System.Runtime.InteropServices.Marshal.Copy(data, 0, bitmapData.Scan0, data.Length);
            bitmap.UnlockBits(bitmapData);
            noirBmp.Dispose();
            return bitmap;
        }
        /// <summary>
        /// 十六进制字符串转换到字节数组
        /// </summary>
        /// <param name="_Source">十六进制字符串</param>
        private byte[] StringToBytes(String _Source)
        {
            // The buffer is always 100000 bytes; bytes past the decoded data stay zero. A string
            // longer than 200000 hex characters throws an index error, which is re-thrown.
            byte[] ByteKeyValue = new byte[100000];
            try
            {
                // Each pair of hex characters becomes one byte; an odd final character is ignored.
                for (int i = 0; i < _Source.Length / 2; i++)
                {
                    ByteKeyValue[i] = Convert.ToByte(_Source.Substring(2 * i, 2), 16);
                }
                return ByteKeyValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 字节转换到图片
        /// </summary>
        /// <param name="_Source">图片字节数组</param>
        private Image ToImage(byte[] _Source)
        {
            try
            {
                // The stream stays open because GDI+ reads image data from it for as long as the
                // image exists.
                MemoryStream ms = new MemoryStream(_Source);
                Image image = System.Drawing.Image.FromStream(ms);
                return image;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
