/*
 * Builds receipt text and sends it to a TPrinterSDK printer. Print(serial, print, s) first makes
 * sure a monochrome header bitmap exists, rendered from the PrintHead control and cached as a
 * file. It then opens the printer and calls PrintHead, which prints the logo or a plain-text title
 * and puts the date/serial lines into Context. The body then goes into Cache, either through the
 * overridable Write or as the supplied text. PrintTailEnd appends Cache and the footer to Context,
 * sends it all through PrintOut, which turns <bold> tags into font switches, cuts the paper and
 * raises PrintEnd. The Cache, Context and IsPrint fields carry state between these steps; Preview
 * runs the same path with the printer calls skipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using Snail;
using System.Runtime.InteropServices;

namespace PMSAPI.Print
{
    /// <summary>
    /// The constructor reads this attribute to name the header bitmap, so removing it makes
    /// construction throw.
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345674010")]
    [ComSourceInterfaces(typeof(PMSAPI.IEventsInterface))]
    public class Receipt : PMSAPI.ActiveX.ObjectSafety, IDisposable
    {
        /// <summary>
        /// Sets defaults and derives HeadImageFile as C:\IMAGES\ plus the GUID text from index 32
        /// onward plus ".bmp". GetCustomAttributes is called with inherit=false on the runtime
        /// type, so every subclass must carry its own [Guid] or its constructor throws.
        /// </summary>
        public Receipt()
        {
            this.PrintHeadLine = true;
            this.PrintHeadDate = true;
            this.PrintEmptyEndCount = 2;
            // The default connection is a USB port; callers can change it before printing.
            this.PrintSDK = new Print.TPrinterSDK() { PortName = "SP-USB1", PortType = TPrinterPort.POS_PT_USB };
            this.Cache = new StringBuilder();
            this.Context = new StringBuilder();
            this.Format = "N2";
            this.PrintDate = DateTime.Now;
            this.EndingItems2 = "400-000-0000";
            this.EndingItems1 = "www.lodging.example";

            object[] array = this.GetType().GetCustomAttributes(typeof(GuidAttribute), false);
            if (array.Length > 0 && array[0] is GuidAttribute)
                this.HeadImageFile = @"C:\IMAGES\" + (array[0] as GuidAttribute).Value.Substring(32) + ".bmp";
            else
                throw new Exception(this.GetType().FullName + " 不包含 System.Runtime.InteropServices.GuidAttribute 的引用。");
            // Maintitle, Subtitle, PrintLogo and PrintSubtitle all read or write this control, so
            // none of them can be used before this line runs.
            this.PrintHeadUI = new PrintHead();
        }

        public event PrintEndHandler PrintEnd;
        protected PrintHead PrintHeadUI;
        private StringBuilder Context;
        /// <summary>
        /// Set at the start of each Print call. When false, every PrintSDK call is skipped, no
        /// trailing blank lines are added and Cache is kept after the call.
        /// </summary>
        private bool IsPrint = false;

        /// <summary>
        /// 获取打印出来的内容，不含Logo
        /// </summary>
        public string DetectionPrintBuffer()
        {
            // Returns only the body held in Cache; header and footer lines live in Context. After
            // a real print the finally block has already emptied Cache, so this is mainly useful
            // after Preview.
            return this.Cache.ToString();
        }

        /// <summary>
        /// Disposes the printer wrapper and then nulls it, so later print calls have no SDK
        /// instance to use.
        /// </summary>
        public override void Dispose()
        {
            if (this.PrintSDK != null)
                this.PrintSDK.Dispose();
            this.PrintSDK = null;
            base.Dispose();
        }

        /// <summary>
        /// Measures printed width as the byte count in GBK, where CJK characters take 2 bytes and
        /// ASCII takes 1. For example, GL("房间A") is 5. If GBK is unavailable it falls back to
        /// "GB-2312" and then to Encoding.Default. Adding string.Empty makes null measure as 0.
        /// </summary>
        public virtual int GL(string s)
        {
            try
            {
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
        /// Returns whatever Universal.ImageToBase64String produces for the current HeadImageFile
        /// path, including the "_temp" name while a context print is running.
        /// </summary>
        public virtual string GetHeadImageBufferText()
        {
            return Universal.ImageToBase64String(this.HeadImageFile);
        }

        /// <summary>
        /// Tests only the CJK Unified Ideographs range 0x4E00–0x9FFF at one index. Null or empty
        /// input returns false, and an index outside the string makes ConvertToUtf32 throw.
        /// </summary>
        protected bool IsChineseLetter(string input, int index)
        {
            int code = 0;
            int chfrom = Convert.ToInt32("4e00", 16);    //范围（0x4e00～0x9fff）转换成int（chfrom～chend）
            int chend = Convert.ToInt32("9fff", 16);
            if (!string.IsNullOrEmpty(input))
            {
                code = Char.ConvertToUtf32(input, index);    //获得字符串input中指定索引index处字符unicode编码
                if (code >= chfrom && code <= chend)
                {
                    return true;     //当code在中文范围内返回true
                }
                return false;     //当code不在中文范围内返回false
            }
            return false;
        }

        /// <summary>
        /// These are the candidate break characters for splitting a long subtitle. They are tried
        /// in this order, and the first one that gives an acceptable split wins.
        /// </summary>
        private string _subtitleChars = "·-=【】、；‘’，。、～！@#￥%……&*（）——+｛｝｜：“”《》？`-=[]\\;',./~!@#$%^&*()_+{}|:\"<>?1234567890qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM";

        /// <summary>
        /// Joins the items with the separator after every item, then cuts the final separator off.
        /// For example, ["a","b"] with "," gives "a,b," and then "a,b". A null separator is treated
        /// as empty.
        /// </summary>
        protected string Splice(IEnumerable<string> array, string separators)
        {
            string result = string.Empty;
            separators = separators + string.Empty;

            foreach (string item in array)
                result += item + separators;

            return result.Length > 0 ? result.Substring(0, result.Length - separators.Length) : result;
        }

        /// <summary>
        /// Pad and PadChar clamp negative lengths to 0. PadOf and PadCharOf centre the value with
        /// the extra odd cell on the left.
        /// </summary>
        public string Pad(int length) { if (length < 0) length = 0; return string.Empty.PadRight(length); }
        public string PadChar(int length, char paddingChar) { if (length < 0) length = 0; return string.Empty.PadRight(length, paddingChar); }
        public string PadOf(string value, int length) { if (length < 0) length = 0; return PadOfLeft(value, length, true); }
        public string PadCharOf(string value, int length, char paddingChar) { if (length < 0) length = 0; return PadCharOfLeft(value, length, paddingChar, true); }
        /// <summary>
        /// Centres value in length width units measured by GL. Truncation counts characters, not
        /// bytes, so "中文中文" with length 5 is not cut and comes back unpadded at width 8. For "AB"
        /// in 7: the gap is 5, giving basespace 2 and space 1, so with left=true the result is
        /// three spaces, "AB", then two spaces. When GL exceeds length, both counts clamp to 0.
        /// </summary>
        public string PadOfLeft(string value, int length, bool left)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            int space = (length - GL(value)) % 2;
            int basespace = (length - GL(value)) / 2; if (space < 0) space = 0; if (basespace < 0) basespace = 0;
            return string.Empty.PadRight(basespace + (left ? space : 0)) + value + string.Empty.PadRight(basespace + (!left ? space : 0));
        }
        /// <summary>
        /// Same centring as PadOfLeft, but fills with paddingChar, which should be a one-byte
        /// character if the total width is to stay at length.
        /// </summary>
        public string PadCharOfLeft(string value, int length, char paddingChar, bool left)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            int space = (length - GL(value)) % 2;
            int basespace = (length - GL(value)) / 2; if (space < 0) space = 0; if (basespace < 0) basespace = 0;
            return string.Empty.PadRight(basespace + (left ? space : 0), paddingChar) + value + string.Empty.PadRight(basespace + (!left ? space : 0), paddingChar);
        }
        /// <summary>
        /// Left-aligns value and fills the remaining GL width with spaces. For example, "房间" in 6
        /// gives GL 4 and then 2 spaces. If value is wider than length, it is returned unchanged.
        /// </summary>
        public string PadRight(string value, int length)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            length -= GL(value); if (length < 0) length = 0;
            return value + string.Empty.PadRight(length);
        }
        /// <summary>
        /// Left-aligns like PadRight, but fills with paddingChar.
        /// </summary>
        public string PadRightChar(string value, int length, char paddingChar)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            length -= GL(value); if (length < 0) length = 0;
            return value + string.Empty.PadRight(length, paddingChar);
        }
        /// <summary>
        /// Right-aligns value by putting the missing GL width in front as spaces. The same
        /// character-count truncation applies.
        /// </summary>
        public string PadLeft(string value, int length)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            length -= GL(value); if (length < 0) length = 0;
            return string.Empty.PadLeft(length) + value;
        }
        /// <summary>
        /// Right-aligns like PadLeft, but fills with paddingChar.
        /// </summary>
        public string PadLeftChar(string value, int length, char paddingChar)
        {
            if (length < 0)
                length = 0;

            if (value == null)
                value = string.Empty;

            if (value.Length > length)
                value = value.Substring(0, length);

            length -= GL(value); if (length < 0) length = 0;
            return string.Empty.PadLeft(length, paddingChar) + value;
        }

        /// <summary>
        /// Hook that subclasses override to append body lines to Cache with PrintLine and related
        /// helpers. It runs between PrintHead and PrintTailEnd and is skipped when Print receives
        /// context text.
        /// </summary>
        protected virtual void Write(string serial, bool print)
        {

        }
        public string Print(string serial)
        {
            return Print(serial, true);
        }
        protected internal string Print(string serial, bool print)
        {
            return Print(serial, print, null);
        }
        /// <summary>
        /// Returns Cache, which holds the body only. With s supplied, the header bitmap goes to a
        /// separate "_temp.bmp" file so the cached normal header is left alone; the finally block
        /// restores the name.
        /// </summary>
        protected internal string Print(string serial, bool print, string s)
        {
            bool hascontext = !Universal.IsNullOrWhiteSpace(s);
            try
            {
                this.IsPrint = print;
                if (hascontext)
                    this.HeadImageFile = HeadImageFile.Substring(0, HeadImageFile.Length - 4) + "_temp.bmp";
                // These are saved because the two-line subtitle layout changes them temporarily;
                // they are restored after the bitmap is saved.
                int borderheight = this.PrintHeadUI.BorderHeight;
                int subtitleheight = this.PrintHeadUI.SubTitleHeight;

                // Context is rebuilt on every call.
                this.Context.Length = 0;
                #region
                // The base Receipt keeps what the caller appended to Cache through PrintLine
                // before calling Print. Subclasses start empty because Write rebuilds their body.
                if (this.GetType() != typeof(Receipt))
                    this.Cache.Length = 0;
                #endregion

                #region
                FileInfo file = new FileInfo(this.HeadImageFile);
                if (this.RedrawHead || hascontext)
                {
                    if (file.Exists)
                        file.Delete();
                }
                // Refresh re-reads the file state so that Exists reflects the deletion just above.
                file.Refresh();
                // A bitmap is generated only when the file is missing, so an existing header file
                // is reused until RedrawHead is set or context text is printed.
                if (!file.Exists)
                {
                    if (this.Subtitle != null)
                    {
                        #region 检查内容是否需要两行
                        int byteLength = 0;
                        int len = this.GL(this.Subtitle);
                        // A subtitle wider than 24 units is split into two lines at the index
                        // chosen below.
                        if (len > 24)
                        {
                            // 取该断点到文本最大长度的头部（-1）23
                            int index = -1;

                            // 第一：查找非常规断点（只有无断点时才到第二步【换行断点】）
                            if (len < 48)
                                foreach (char item in this.SubtitleChars)
                                {
                                    // The first pass runs only when the width is under 48. It
                                    // takes the first occurrence of each break character past
                                    // position 0 and accepts it when the prefix width is under 24
                                    // and greater than len % 24. For example, with width 30
                                    // (remainder 6), a prefix of width 10 is accepted.
                                    index = this.Subtitle.IndexOf(item);    // [只支持搜索到一个]   （-1 || >=0）
                                    if (!(index > 0)) continue;             // 小于等于0   搜索不到  继续搜索下一个字符
                                    int tlen = this.GL(this.Subtitle.Substring(0, index));
                                    if (index > 0 && tlen < 24 && tlen > len % 24) break;
                                    index = -1;                             // 大于0，但是设置换行后的长度不符合  继续搜索下一个字符
                                }

                            // 第二：根据长度搜索断点
                            if (index == -1)
                            {
                                // The fallback counts characters until the Encoding.Default byte
                                // total reaches 23 or 24. All double-byte text therefore breaks
                                // after 12 characters, and all single-byte text after 23.
                                index = 0;
                                foreach (char item in this.Subtitle)
                                {
                                    index++;
                                    byteLength += Encoding.Default.GetBytes(item + string.Empty).Length;
                                    if (byteLength == 23 || byteLength == 24) break;
                                }
                            }
                            // A taller layout makes room for the second line. The break is written
                            // to SubtitleUI.Text directly because the Subtitle setter would strip
                            // it, and the Subtitle getter hides it again.
                            this.PrintHeadUI.BorderHeight = 5;
                            this.PrintHeadUI.SubTitleHeight = 72;
                            this.PrintHeadUI.SubtitleUI.Text = this.Subtitle.Insert(index, "\r\n");
                        }
                        #endregion
                    }
                    if (!file.Directory.Exists)
                        file.Directory.Create();
                    // In plain-text title mode no bitmap is saved, so the file stays missing and
                    // this block runs again on every call.
                    if (!PrintPlainTextTitle)
                        using (Image head = this.CreateHeadFile())
                            head.Save(this.HeadImageFile, ImageFormat.Bmp);
                    // The layout heights are restored after rendering. The inserted line break
                    // stays in SubtitleUI.Text until Subtitle is set again.
                    this.PrintHeadUI.BorderHeight = borderheight;
                    this.PrintHeadUI.SubTitleHeight = subtitleheight;
                }
                #endregion

                #region
                if (print && this.IsPrint && !this.PrintSDK.Opened)
                    this.PrintSDK.Open();
                #endregion

                #region
                // Supplied context text takes the place of Write as the body.
                if (hascontext)
                {
                    PrintHead(serial, print);
                    this.Cache.AppendLine(s);
                    PrintTailEnd(serial, print);
                }
                else
                {
                    PrintHead(serial, print);
                    Write(serial, print);
                    PrintTailEnd(serial, print);
                }
                // Close only after PrintTailEnd has sent the text and cut the paper.
                if (this.IsPrint && this.PrintSDK.Opened)
                    this.PrintSDK.Close();
                #endregion

                return this.Cache.ToString();
            }
            finally
            {
                // Strips the 9-character "_temp.bmp" suffix and appends ".BMP". Cache is emptied
                // only after a real print, so after Preview it still holds the body.
                if (hascontext)
                    this.HeadImageFile = HeadImageFile.Substring(0, HeadImageFile.Length - 9) + ".BMP";
                if (this.IsPrint)
                    this.Cache.Length = 0;
            }
        }

        /// <summary>
        /// Runs the full path with print=false. Nothing reaches the printer and no paper is cut,
        /// but the header file is still created and PrintEnd still fires.
        /// </summary>
        public string Preview(string serial)
        {
            return Print(serial, false);
        }

        /// <summary>
        /// Prints the given text as the body between the standard header and footer.
        /// </summary>
        public string PrintContext(string serial, string context)
        {
            return Print(serial, true, context);
        }

        /// <summary>
        /// Each loop prints the text before the first &lt;bold&gt; in the normal font and the
        /// tagged part in bold, then continues after "&lt;/bold&gt;". For example,
        /// "a&lt;bold&gt;b&lt;/bold&gt;c" prints "a", then bold "b", then "c" through
        /// PrintFontString. Each &lt;/bold&gt; must come after its &lt;bold&gt;, or the Substring
        /// length goes negative and throws. The return value is the input unchanged, except on the
        /// bold path, where only the untagged rest is returned.
        /// </summary>
        protected virtual string PrintOut(string s)
        {
            if (IsPrint && s.Contains("<bold>") && s.Contains("</bold>"))
            {
                while (s.Contains("<bold>") && s.Contains("</bold>"))
                {
                    int begin = s.IndexOf("<bold>");
                    int end = s.IndexOf("</bold>");
                    string plain = s.Substring(0, begin);
                    string bold = s.Substring(begin + 6, end - begin - 6);
                    this.PrintSDK.SetPrintFontE(true, false, false, false, false);
                    this.PrintSDK.PrintString(plain);
                    this.PrintSDK.SetPrintFontE(true, true, false, false, false);
                    this.PrintSDK.PrintString(bold);
                    s = s.Substring(end + 7);
                }
                if (s.Length > 0)
                    this.PrintSDK.PrintFontString(1, false, 0, 0, false, s);
            }
            else
            {
                if (IsPrint)
                    this.PrintSDK.PrintString(s);
            }
            return s;
        }

        /// <summary>
        /// Renders the header control into a bitmap and returns ImageSDK's monochrome conversion.
        /// The intermediate bitmap is disposed here, and the caller owns the returned image.
        /// </summary>
        public virtual Image CreateHeadFile()
        {
            using (Bitmap pbm = new Bitmap(this.PrintHeadUI.Width, this.PrintHeadUI.Height))
            {
                this.PrintHeadUI.DrawToBitmap(pbm, new Rectangle(Point.Empty, pbm.Size));
                return ImageSDK.ToMonochromeBitmap(pbm, ImageSDK.MonochromeM);
            }
        }

        /// <summary>
        /// The logo or plain-text title is sent to the printer immediately, while the date and
        /// serial lines only go into Context and are printed later in PrintTailEnd. Each printer
        /// command in the plain-text branch is followed by Receipt.Sleep(50).
        /// </summary>
        private void PrintHead(string serial, bool print)
        {
            this.IsDisposed();

            if (this.IsPrint)
                this.PrintSDK.DuplePrint(false);

            if (print && !this.PrintSDK.Opened)
                this.PrintSDK.Open();

            if (this.IsPrint)
            {
                #region
                if (!this.PrintPlainTextTitle)
                {
                    this.PrintSDK.PrintBmpDirect(0, this.HeadImageFile);
                    Receipt.Sleep(50);
                }
                else
                {
                    // Alignment is switched for the title block and reset with AlignType(0) at the
                    // end.
                    this.PrintSDK.AlignType(1);
                    Receipt.Sleep(50);
                    this.PrintSDK.SetPrintFontC(true, true, false);
                    Receipt.Sleep(50);
                    this.PrintSDK.SetPrintFontE(false, false, true, true, false);
                    Receipt.Sleep(50);
                    this.PrintSDK.PrintLine(this.Maintitle);
                    Receipt.Sleep(50);
                    this.PrintSDK.SetPrintFontC(false, false, false);
                    Receipt.Sleep(50);
                    this.PrintSDK.SetPrintFontE(false, false, false, false, false);
                    Receipt.Sleep(50);
                    this.PrintSDK.PrintLine(Pad(48));
                    Receipt.Sleep(50);
                    if (this.PrintSubtitle)
                    {
                        this.PrintSDK.PrintLine(this.Subtitle);
                        Receipt.Sleep(50);
                        this.PrintSDK.PrintLine(Pad(48));
                        Receipt.Sleep(50);
                    }
                    this.PrintSDK.AlignType(0);
                    Receipt.Sleep(50);
                }
                #endregion
            }
            #region
            // Widths add up to 48: "打印日期：" is 10 GBK bytes, the timestamp is 19 characters and the
            // serial is padded to 19, or the timestamp alone is padded to 38. When there is no
            // date and no serial, no line is written.
            if (this.PrintHeadDate && !Universal.IsNullOrWhiteSpace(serial))
                this.Context.AppendLine("打印日期：" + this.PrintDate.ToString("yyyy-MM-dd HH:mm:ss") + serial.PadLeft(19));
            if (this.PrintHeadDate && Universal.IsNullOrWhiteSpace(serial))
                this.Context.AppendLine("打印日期：" + this.PrintDate.ToString("yyyy-MM-dd HH:mm:ss").PadLeft(38));
            if (!this.PrintHeadDate && !Universal.IsNullOrWhiteSpace(serial))
                this.Context.AppendLine(PadLeft("流水号：" + serial, 48));
            #endregion

            #region
            // The rule line has 48 dashes divided by the byte size of "-".
            if (this.PrintHeadLine)
                this.Context.AppendLine(string.Empty.PadLeft(48 / Encoding.Default.GetBytes("-").Length, '-'));
            #endregion
        }

        /// <summary>
        /// These helpers only append to Cache. The Str variants add no newline; the Line variants
        /// trim trailing whitespace and end the line. Bold wraps the text in tags that PrintOut
        /// interprets.
        /// </summary>
        public virtual void PrintEmpty() { PrintStr(string.Empty); }
        public virtual void PrintStr(string s) { PrintStrBold(s, false); }
        public virtual void PrintStrBold(string s, bool bold)
        {
            if (!bold)
                this.Cache.Append(s);
            else
                this.Cache.Append("<bold>" + s + "</bold>");
        }
        public virtual void PrintEmptyLine() { PrintLine(string.Empty); }
        public virtual void PrintLine(string s) { PrintLineBold(s, false); }
        public virtual void PrintLineBold(string s, bool bold)
        {
            if (!bold)
                this.Cache.AppendLine(s.TrimEnd());
            else
                this.Cache.AppendLine("<bold>" + s.TrimEnd() + "</bold>");
        }

        /// <summary>
        /// Appends Cache after the header lines already in Context and adds the footer, then sends
        /// the whole text in one PrintOut call. The trailing blank lines are added only when
        /// actually printing.
        /// </summary>
        private void PrintTailEnd(string serial, bool print)
        {
            this.IsDisposed();

            this.Context.Append(this.Cache.ToString());

            if (print && !this.PrintSDK.Opened)
                this.PrintSDK.Open();

            #region
            if (!string.IsNullOrEmpty(this.EndingItems1) && !string.IsNullOrEmpty(this.EndingItems2))
            {
                // Spaces the two items evenly. For example, two items of width 12 give a gap of
                // (48-24)/3 = 8, and PadOf then centres the 32-wide line with 8 on each side. A
                // negative gap is clamped to 0 by Pad.
                int gap = (48 - this.GL(this.EndingItems1 + this.EndingItems2)) / 3;
                this.Context.AppendLine(PadOf(this.EndingItems1 + Pad(gap) + this.EndingItems2, 48));
            }
            else
            {
                if (!string.IsNullOrEmpty(this.EndingItems1)) this.Context.AppendLine(PadOf(this.EndingItems1, 48));
                if (!string.IsNullOrEmpty(this.EndingItems2)) this.Context.AppendLine(PadOf(this.EndingItems2, 48));
            }
            if (this.PrintEmptyEndCount > 0 && this.IsPrint)
                for (int i = 0; i < this.PrintEmptyEndCount; i++)
                    this.Context.AppendLine();
            #endregion

            PrintOut(this.Context.ToString());

            if (this.IsPrint)
                this.PrintSDK.CutPaper(1, 0);

            // AppendLine changes Context itself, so the event text ends with one extra line break.
            // PrintTailEnd always reports success as true.
            OnPrintEnd(true, this.Context.AppendLine().ToString());
        }

        public virtual void PrintCharLine() { PrintCharLineBold('-', false); }
        public virtual void PrintCharLineOf(char c) { PrintCharLineBold(c, false); }
        /// <summary>
        /// Repeats c across 48 bytes measured with Encoding.Default, so a two-byte character gives
        /// 24 copies.
        /// </summary>
        public virtual void PrintCharLineBold(char c, bool bold)
        {
            if (!bold)
                this.Cache.AppendLine(string.Empty.PadLeft(48 / Encoding.Default.GetBytes(c + string.Empty).Length, c));
            else
                this.Cache.AppendLine("<bold>" + string.Empty.PadLeft(48 / Encoding.Default.GetBytes(c + string.Empty).Length, c) + "</bold>");
        }

        protected StringBuilder Cache { get; set; }
        public string EndingItems1 { get; set; }
        public string EndingItems2 { get; set; }
        protected string Format { get; set; }
        public string HeadImageFile { get; set; }
        /// <summary>
        /// Both the getter and setter drop CRLF, so the main title stays on one line; setting null
        /// gives an empty title.
        /// </summary>
        public string Maintitle
        {
            get { return this.PrintHeadUI.MaintitleUI.Text.Replace("\r\n", string.Empty); }
            set { this.PrintHeadUI.MaintitleUI.Text = (value + string.Empty).Replace("\r\n", string.Empty); }
        }
        public DateTime PrintDate { get; set; }
        /// <summary>
        /// 是否打印日期
        /// </summary>
        public bool PrintHeadDate { get; set; }
        public bool PrintHeadLine { get; set; }
        /// <summary>
        /// 打印结尾的空行数量
        /// </summary>
        public int PrintEmptyEndCount { get; set; }
        /// <summary>
        /// The setter uses Convert.ToDateTime, which follows the current culture and throws on text
        /// it cannot parse.
        /// </summary>
        public string PrintDateString
        {
            get { return this.PrintDate.ToString("yyyy-MM-dd HH:mm:ss"); }
            set { this.PrintDate = Convert.ToDateTime(value); }
        }
        /// <summary>
        /// Toggles the logo panel, which only affects the header bitmap the next time it is
        /// rendered.
        /// </summary>
        public bool PrintLogo
        {
            get { return this.PrintHeadUI.LogoPanel.Visible; }
            set { this.PrintHeadUI.LogoPanel.Visible = value; }
        }
        /// <summary>
        /// Affects both the rendered bitmap and whether the plain-text title prints the subtitle.
        /// </summary>
        public bool PrintSubtitle
        {
            get { return this.PrintHeadUI.SubtitlePanel.Visible; }
            set { this.PrintHeadUI.SubtitlePanel.Visible = value; }
        }
        /// <summary>
        /// 打印机
        /// </summary>
        protected TPrinterSDK PrintSDK { get; set; }
        /// <summary>
        /// This flag is never reset here, so while it is true every Print call deletes and rebuilds
        /// the header bitmap.
        /// </summary>
        public bool RedrawHead { get; set; }
        /// <summary>
        /// The getter hides any break inserted by the two-line layout, and the setter strips CRLF
        /// from input.
        /// </summary>
        public string Subtitle
        {
            get { return this.PrintHeadUI.SubtitleUI.Text.Replace("\r\n", string.Empty); }
            set { this.PrintHeadUI.SubtitleUI.Text = (value + string.Empty).Replace("\r\n", string.Empty); }
        }
        public string SubtitleChars
        {
            get { return this._subtitleChars; }
            set { this._subtitleChars = value; }
        }

        public string PrintTypeCode { get; set; }
        public string PrintTypeName { get; set; }
        public bool IsNeedGuestSign { get; set; }
        public string Operator { get; set; }

        public bool PrintPlainTextTitle { get; set; }

        /// <summary>
        /// Raises PrintEnd only when a handler is attached.
        /// </summary>
        protected void OnPrintEnd(bool success, string msg)
        {
            if (this.PrintEnd != null)
                this.PrintEnd(this, success, msg);
        }
    }

    public class ReceiptItems1
    {
        public string Name { get; set; }
        public string IDCard { get; set; }
        public string RoomNo { get; set; }
    }

    public class ReceiptItems2
    {
        public ReceiptItems2()
        {
            // HappenTime defaults to the moment the item is created.
            this.HappenTime = DateTime.Now;
        }
        public DateTime HappenTime { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public double Price { get; set; }
        public double Money { get; set; }
    }

    public class ReceiptItems3
    {
        public string Account { get; set; }
        public string RoomNo { get; set; }
        public string Guest { get; set; }
        public string Sex { get; set; }
        public double Arrears { get; set; }
    }

    public class ReceiptItems4
    {
        public string CurrentPayName { get; set; }
        public double CurrentAmount { get; set; }
        public string TotalPayName { get; set; }
        public double TotalAmount { get; set; }
    }

    /// <summary>
    /// 验房
    /// </summary>
    public class Receipt_VD
    {
        /// <summary>
        /// Every class below inherits this room number and adds its own flags.
        /// </summary>
        public string RoomNo { get; set; }
    }

    /// <summary>
    /// 整理房间
    /// </summary>
    public class Receipt_OD : Receipt_VD
    {
        public bool ChangeSheets { get; set; }
    }

    /// <summary>
    /// 提前结账
    /// </summary>
    public class Receipt_ED : Receipt_VD
    {
        public bool PreCheckout { get; set; }
    }

    /// <summary>
    /// 检查房间
    /// </summary>
    public class Receipt_VC : Receipt_VD
    {
        public bool Dusters { get; set; }
        public bool GroundGongtong { get; set; }
    }

    /// <summary>
    /// Adds no members beyond the inherited RoomNo.
    /// </summary>
    public class Receipt_OOO : Receipt_VD
    {

    }
}
