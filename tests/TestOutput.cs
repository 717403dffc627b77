using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// 测试读取输出的辅助：PMS-PDF 打印队列写出的 PDF、外部命令的输出、控件返回的 JSON 字段
    /// </summary>
    internal static class TestOutput
    {
        /// <summary>
        /// cups-pdf 写 PDF 的目录
        /// </summary>
        public static readonly string PdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        public static string[] Pdfs()
        {
            // A missing directory counts as no PDFs, so a snapshot can be taken before the first
            // print.
            return Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf") : new string[0];
        }

        /// <summary>
        /// 等打印队列写出一个不在 known 中的新 PDF
        /// </summary>
        public static string WaitForPdf(string[] known)
        {
            // 100 tries of 200 ms give about 20 seconds.
            for (int i = 0; i < 100; i++)
            {
                // Empty files are skipped, as the queue may have created a file but not written it
                // yet.
                string file = Pdfs().Except(known).FirstOrDefault(f => new FileInfo(f).Length > 0);
                if (file != null)
                {
                    // Give the writer time to finish the file before it is read.
                    Thread.Sleep(300);
                    return file;
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException("打印队列没有输出 PDF：" + PdfDir);
        }

        public static string Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Read all output before WaitForExit; a full pipe would otherwise block the child
                // and both would wait forever.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// JSON 文本中字符串字段的值
        /// </summary>
        public static string Field(string json, string key)
        {
            Match m = Regex.Match(json, "\"" + key + "\":\"((?:[^\"\\\\]|\\\\.)*)\"");
            Assert.True(m.Success, key + " in " + json);
            // Regex.Unescape turns escapes such as \" back into characters.
            return Regex.Unescape(m.Groups[1].Value);
        }
    }
}
