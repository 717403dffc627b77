using System;
using System.Collections.Generic;
using System.Drawing;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class TextTests
    {
        [Fact]
        public void StringsChineseNumeralsCryptoAndBytes()
        {
            Assert.Equal("abc...", Universal.StringExt.Intercept("abcdef", 3));
            // Each Chinese character counts as two units, so a limit of 4 keeps two of them.
            Assert.Equal("中文...", Universal.StringExt.Intercept("中文字", 4));
            Assert.Equal("hello", Universal.StringExt.DropHtml("<b>hel</b>lo"));
            Assert.Equal("name", Universal.FisrtToLower("Name"));

            Assert.Equal("一万五千", Universal.Chinese(15000m));
            Assert.Equal("十二", Universal.Chinese(12m));
            Assert.Equal("负二十三", Universal.Chinese(-23m));
            // The run of zeros between 亿 and 五 collapses to a single 零.
            Assert.Equal("一亿零五", Universal.Chinese(100000005m));
            // Digits after the decimal point are read one by one after 点.
            Assert.Equal("一千点零五", Universal.Chinese(1000.05m));
            // ToChinese reads each digit separately; it adds no units as Chinese does.
            Assert.Equal("二零二六", Universal.ToChinese(2026));

            string secret = Universal.StringExt.Encrypt("房间8301", "12345678");
            Assert.NotEqual("房间8301", secret);
            Assert.Equal("房间8301", Universal.StringExt.Decrypt(secret, "12345678"));
            // The third argument is returned when decryption with the wrong key fails.
            Assert.Equal("wrong", Universal.StringExt.Decrypt(secret, "87654321", "wrong"));
            // ToLower because only the digest value is compared, whatever hex case ToMD5 uses.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Universal.StringExt.ToMD5("abc").ToLower());

            // Start index 2 and length 2 give { 3, 4 }.
            Assert.Equal(new byte[] { 3, 4 }, Universal.Copy(new byte[] { 1, 2, 3, 4, 5 }, 2, 2));
            // Get takes everything from index 2 to the end.
            Assert.Equal(new[] { 3, 4, 5 }, Universal.Get(new[] { 1, 2, 3, 4, 5 }, 2));
            Assert.Equal(new[] { 1, 2, 3 }, Universal.Unite<int>(new[] { 1 }, new List<int> { 2, 3 }));

            // 头字符在开头（位置 0）时取第一对
            int[] pair = Universal.StringExt.IndexOf("[8301]{8302}", new[] { "[", "{" }, new[] { "]", "}" }, null, false);
            // pair[0] is where the content starts and pair[1] its length: 1 and 4 here.
            Assert.Equal("8301", "[8301]{8302}".Substring(pair[0], pair[1]));

            using (var image = new Bitmap(16, 8))
            {
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Red);
                }
                string base64 = Universal.ImageToBase64String(image);
                using (var back = (Bitmap)Universal.Base64StringToImage(base64))
                {
                    // JPEG：颜色近似
                    Assert.Equal(new Size(16, 8), back.Size);
                    // Pure red is 255, 0, 0; the thresholds allow for JPEG loss.
                    Assert.True(back.GetPixel(4, 4).R > 200 && back.GetPixel(4, 4).G < 60);
                }
            }
        }
    }
}
