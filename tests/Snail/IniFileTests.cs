using System;
using System.IO;
using Snail.Winapi;
using Xunit;

namespace Program.Tests.Snail
{
    public class IniFileTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "sys-com-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never written.
            File.Delete(path);
        }

        [Fact]
        public void WriteThenReadBack()
        {
            var ini = new IniFile(path);
            ini.WriteValue("sys", "com", 3);
            ini.WriteValue("sys", "SiliconLabs", "Silicon Labs CP210x");
            ini.WriteValue("COMDEF", "COM", 4);
            ini.WriteValue("sys", "AutoChecked", false);
            // Writing an existing key changes its value in place; it does not add a second line.
            ini.WriteValue("sys", "com", 5);

            Assert.Equal(5, ini.GetInt32("sys", "com", 0));
            // A fresh reader finds "COMDEF"/"COM" with lower-case names, so lookup ignores case.
            Assert.Equal(4, new IniFile(path).GetInt32("comdef", "com", 0));
            Assert.Equal("Silicon Labs CP210x", ini.Get<string>("sys", "SiliconLabs", "x"));
            Assert.False(ini.Get("sys", "AutoChecked", true));
            // Sections and keys stay in first-written order, and booleans are written as "False".
            Assert.Equal(new[] { "[sys]", "com=5", "SiliconLabs=Silicon Labs CP210x", "AutoChecked=False", "[COMDEF]", "COM=4" },
                File.ReadAllLines(path));
        }

        [Fact]
        public void MissingKeysGiveDefaults()
        {
            var ini = new IniFile(path);
            Assert.Equal(string.Empty, ini.GetString("sys", "User ID", string.Empty));
            File.WriteAllLines(path, new[] { "; 注释", "[sys]", "com = abc", ";User ID=sa", "[other]", "User ID=x" });
            // A value that does not parse gives the default.
            Assert.Equal(7, ini.GetInt32("sys", "com", 7));
            // A commented-out key is not found, and the same key in another section is not used.
            Assert.Equal("none", ini.GetString("sys", "User ID", "none"));
            Assert.Equal(9, ini.Get("nosection", "com", 9));
        }
    }
}
