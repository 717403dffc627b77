using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Snail.DOS;
using Xunit;

namespace Program.Tests.SnailSystem
{
    /// <summary>
    /// 把 stubs/cmd（cmd.exe 替身）放在 PATH 的最前面，并准备一个临时目录
    /// </summary>
    public class CmdOnPathFixture : IDisposable
    {
        /// <summary>
        /// Read at field initialization, before the constructor prepends the stubs folder, so
        /// Dispose restores PATH as it was.
        /// </summary>
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        public readonly string Directory = Path.Combine(Path.GetTempPath(), "dos-scripts-" + Guid.NewGuid().ToString("N"));

        public CmdOnPathFixture()
        {
            // The stubs/cmd folder is expected four levels above the test output folder.
            var stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "cmd"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            System.IO.Directory.CreateDirectory(Directory);
        }

        /// <summary>
        /// 写一个可执行的脚本
        /// </summary>
        public string Script(string name, string text)
        {
            var file = Path.Combine(Directory, name);
            // Every script, even one named .bat, is a shell script made executable, so it runs the
            // same whatever extension it carries.
            File.WriteAllText(file, "#!/bin/sh\n" + text + "\n");
            Process.Start("chmod", "+x " + file).WaitForExit();
            return file;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            System.IO.Directory.Delete(Directory, true);
        }
    }

    public class DosCommandTests : IClassFixture<CmdOnPathFixture>
    {
        private readonly CmdOnPathFixture cmd;

        public DosCommandTests(CmdOnPathFixture cmd)
        {
            this.cmd = cmd;
        }

        [Fact]
        public void CmdRunsTheCommandsAndReturnsTheirOutput()
        {
            // Each command's output line ends with Environment.NewLine.
            Assert.Equal("room 318" + Environment.NewLine + "room 501" + Environment.NewLine, DosCommand.Cmd("echo room 318", "echo room 501"));
        }

        [Fact]
        public void CmdEndsAtExitAndExecuteReportsTheExitCode()
        {
            // "exit 3" ends the command list, so "after" is never printed.
            Assert.Equal("before" + Environment.NewLine, DosCommand.Cmd("echo before", "exit 3", "echo after"));
            // The text reaches the shell as one line, so $? sees the failure of false: rc=1.
            Assert.Equal("rc=1" + Environment.NewLine, DosCommand.Execute("false; echo rc=$?"));
        }

        [Fact]
        public void ExecuteReturnsALargeOutputWhole()
        {
            // 40000 lines outgrow a pipe buffer; if output were read only after the process exits,
            // the child would block on writing and the call would hang, hence the 30-second limit.
            var watch = Stopwatch.StartNew();
            var lines = DosCommand.Execute("seq 1 40000").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.True(watch.Elapsed.TotalSeconds < 30, "等待命令结束前没有读取输出");
            Assert.Equal(40000, lines.Length);
            Assert.Equal("40000", lines.Last());
        }

        [Fact]
        public void AppAndBatRunAFileAndAppCmdFeedsIt()
        {
            var checkin = cmd.Script("checkin.sh", "echo checkin Zhang");
            var ask = cmd.Script("ask.sh", "read room; echo room $room clean");
            var audit = cmd.Script("audit.bat", "echo audit done");
            Assert.Equal("checkin Zhang\n", DosCommand.App(checkin));
            // A missing file yields null rather than an exception.
            Assert.Null(DosCommand.App(Path.Combine(cmd.Directory, "missing.sh")));
            Assert.Equal("room 318 clean\n", DosCommand.AppCmd(ask, "318"));
            Assert.Equal("audit done\n", DosCommand.bat(audit));
            Assert.Equal("", DosCommand.Execute(""));
        }

        /// <summary>
        /// 在限定的时间内等调用结束（卡住的调用不让测试卡住）
        /// </summary>
        private static string Within(int seconds, Func<string> call)
        {
            // Runs on a pool thread so a hung call fails the test instead of hanging the run;
            // Result does not block once Wait has returned true.
            var task = System.Threading.Tasks.Task.Run(call);
            Assert.True(task.Wait(seconds * 1000), "调用没有在 " + seconds + " 秒内结束");
            return task.Result;
        }

        [Fact]
        public void ProgramsThatReadInputGetItsEndAndExecuteStopsWaitingAtItsTime()
        {
            // These scripts read until end of input; they finish only if the caller closes
            // standard input after the given lines.
            var rooms = cmd.Script("rooms.sh", "while read room; do echo room $room clean; done");
            var ask = cmd.Script("ask-all.sh", "cat; echo asked");
            var night = cmd.Script("night.bat", "cat; echo night audit");
            Assert.Equal("room 318 clean\nroom 501 clean\n", Within(20, () => DosCommand.AppCmd(rooms, "318", "501")));
            Assert.Equal("asked\n", Within(20, () => DosCommand.App(ask)));
            Assert.Equal("night audit\n", Within(20, () => DosCommand.bat(night)));
            var watch = Stopwatch.StartNew();
            // The second argument is a wait in milliseconds: after 500 ms the call returns empty
            // output while sleep 8 is still running.
            Assert.Equal("", Within(20, () => DosCommand.Execute("sleep 8", 500)));
            Assert.True(watch.Elapsed.TotalSeconds < 5, "等待命令执行的时间过后没有返回");
        }

        [Fact]
        public void AppRunsAFileWithoutReadingItsOutput()
        {
            var shellMark = Path.Combine(cmd.Directory, "shell.txt");
            var plainMark = Path.Combine(cmd.Directory, "plain.txt");
            var shell = cmd.Script("shell.sh", "echo checkout > " + shellMark);
            var plain = cmd.Script("plain.sh", "echo checkout > " + plainMark);
            // These calls return "" at once without reading output, so the marker files are polled
            // for up to 50 × 100 ms = 5 s.
            Assert.Equal("", DosCommand.App(shell, true, true));
            Assert.Equal("", DosCommand.App(plain, true, false, false));
            for (var i = 0; i < 50 && !(File.Exists(shellMark) && File.Exists(plainMark)); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal("checkout\n", File.ReadAllText(shellMark));
            Assert.Equal("checkout\n", File.ReadAllText(plainMark));
        }
    }
}
