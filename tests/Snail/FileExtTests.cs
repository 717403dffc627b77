using System;
using System.IO;
using System.Text;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class FileExtTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rooms-files-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ReadWriteMarksCopyMoveRename()
        {
            string file = Path.Combine(dir, "a", "rooms.txt");
            // Folder "a" does not exist yet; WriteText has to create it.
            Assert.True(Universal.FileExt.WriteText("name=8301\nfloor=8\nname=8302\n", file, false, Encoding.UTF8));
            Assert.Equal("name=8301\nfloor=8\nname=8302\n", Universal.FileExt.ReadText(file, Encoding.UTF8));
            Assert.Equal("floor=8", Universal.FileExt.ReadToMark(file, "floor", Encoding.UTF8));
            // Every line starting with the mark, each ending in "\r\n".
            Assert.Equal("name=8301\r\nname=8302\r\n", Universal.FileExt.ReadToMarks(file, "name", Encoding.UTF8));
            // From the first mark up to and including the second.
            Assert.Equal("floor=8\nname=", Universal.FileExt.ReadToMarks(file, "floor", "name=", Encoding.UTF8));

            // Rewriting joins lines with "\r\n" and drops the final newline.
            Assert.True(Universal.FileExt.WriteForMark(file, "9", "floor=", Encoding.UTF8));
            Assert.Equal("name=8301\r\nfloor=9\r\nname=8302", Universal.FileExt.ReadText(file, Encoding.UTF8));
            Assert.True(Universal.FileExt.WriteForMark(file, "name=8303", 3, Encoding.UTF8));
            Assert.Equal("name=8301\r\nfloor=9\r\nname=8303", Universal.FileExt.ReadText(file, Encoding.UTF8));

            // 这些方法按 Windows 的写法用 "\\" 连接路径（Mono 下是同一目录中名称带 "\\" 的文件）
            string b = Path.Combine(dir, "b"), c = Path.Combine(dir, "c");
            Directory.CreateDirectory(b);
            Directory.CreateDirectory(c);
            Universal.FileExt.Copy(new FileInfo(file), b);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(b + "\\rooms.txt"));
            Universal.FileExt.Move(new FileInfo(file), c);
            Assert.True(File.Exists(c + "\\rooms.txt"));
            Assert.False(File.Exists(file));
            File.WriteAllText(file, "8");
            Universal.FileExt.Rename(new FileInfo(file), "floors.txt");
            Assert.Equal("8", File.ReadAllText(Path.GetDirectoryName(file) + "\\floors.txt"));
            Assert.False(File.Exists(file));
            // 1536 / 1024 = 1.5.
            Assert.Equal("1.5 KB", Universal.FileExt.FormatSize(1536));
        }

        [Fact]
        public void MissingMarksAndFiles()
        {
            string file = Path.Combine(dir, "x.txt");
            Directory.CreateDirectory(dir);
            File.WriteAllText(file, "a=1\n");
            // Failures come back as message text, not exceptions, so callers must compare the
            // returned string.
            Assert.Equal("文件不存在，请重新选择！", Universal.FileExt.ReadToMarks(Path.Combine(dir, "none.txt"), "a", Encoding.UTF8));
            Assert.Equal("文件不存在或文件中不曾出现'b'！", Universal.FileExt.ReadToMarks(file, "b", "="));
            Assert.Equal("文件中不存在字符'b'！", Universal.FileExt.ReadToMark(file, "b", Encoding.UTF8));
        }
    }
}
