/*
 * Runs external programs, batch files and cmd.exe through System.Diagnostics.Process and returns
 * what they write to standard output. The App, AppCmd and Cmd overloads each fill in defaults and
 * forward to the widest overload of their group, which does the work. When output is redirected,
 * input is written and then closed before ReadToEnd. This lets the child see end of input, so the
 * read can finish when the child ends. Execute works differently: it passes one command through
 * cmd.exe /C and waits for it with a time limit.
 */
using System.Diagnostics;
using System.IO;

namespace Snail.DOS
{
    /// <summary>
    /// 支持Dos代码
    /// </summary>
    public class DosCommand
    {
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <returns>返回值</returns>
        public static string App(string AppFile)
        {
            // Defaults to no window. Further down the chain, shell execution is turned off and
            // redirection is turned on.
            return App(AppFile, true);
        }
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <returns>返回值</returns>
        public static string App(string AppFile, bool CreateNoWindow)
        {
            return App(AppFile, CreateNoWindow, false);
        }
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <returns>返回值</returns>
        public static string App(string AppFile, bool CreateNoWindow, bool UseShellExecute)
        {
            // Redirection is only allowed when UseShellExecute is false, so it is set to the
            // opposite of that flag. With shell execution on, nothing is read and the result is an
            // empty string.
            return App(AppFile, CreateNoWindow, UseShellExecute, !UseShellExecute);
        }
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <param name="RedirectStandard">是否交换（否则不读取程序的输出，返回空字符串）</param>
        /// <returns>返回值</returns>
        public static string App(string AppFile, bool CreateNoWindow, bool UseShellExecute, bool RedirectStandard)
        {
            // Stays null when AppFile does not exist. Callers must therefore tell a missing file
            // (null) apart from a run with no output (empty string).
            string retVal = null;
            if (File.Exists(AppFile))
            {
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = AppFile;
                p.StartInfo.UseShellExecute = UseShellExecute;
                p.StartInfo.RedirectStandardInput = RedirectStandard;
                p.StartInfo.RedirectStandardOutput = RedirectStandard;
                p.StartInfo.RedirectStandardError = RedirectStandard;
                p.StartInfo.CreateNoWindow = CreateNoWindow;
                p.Start();
                if (RedirectStandard)
                    p.StandardInput.Close();
                // ReadToEnd blocks until the program closes its output, which normally happens
                // when it exits.
                retVal = RedirectStandard ? p.StandardOutput.ReadToEnd() : string.Empty;
                p.Close();
            }
            return retVal;
        }
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="doms">向程序发送的命令</param>
        /// <returns>返回值</returns>
        public static string AppCmd(string AppFile, params string[] doms)
        {
            // Uses the same defaults as App, but these overloads always write the given command
            // lines to the program.
            return AppCmd(AppFile, true, doms);
        }
        /// <summary>
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="doms">向程序发送的命令</param>
        /// <returns>返回值</returns>
        public static string AppCmd(string AppFile, bool CreateNoWindow, params string[] doms)
        {
            return AppCmd(AppFile, CreateNoWindow, false, doms);
        }
        /// <summary> 
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string AppCmd(string AppFile, bool CreateNoWindow, bool UseShellExecute, params string[] doms)
        {
            // RedirectStandard is forced to true because the commands are written to standard
            // input. With UseShellExecute also true, Process.Start refuses that combination and
            // throws.
            return AppCmd(AppFile, CreateNoWindow, UseShellExecute, true, doms);
        }
        /// <summary> 
        /// 调用App程序
        /// </summary>
        /// <param name="AppFile">程序全路径</param>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <param name="RedirectStandard">是否交换</param>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string AppCmd(string AppFile, bool CreateNoWindow, bool UseShellExecute, bool RedirectStandard, params string[] doms)
        {
            string retVal = null;
            using (Process p = new System.Diagnostics.Process())
            {
                p.StartInfo.FileName = AppFile;
                p.StartInfo.UseShellExecute = UseShellExecute;
                p.StartInfo.RedirectStandardInput = RedirectStandard;
                p.StartInfo.RedirectStandardOutput = RedirectStandard;
                p.StartInfo.RedirectStandardError = RedirectStandard;
                p.StartInfo.CreateNoWindow = CreateNoWindow;
                p.Start();
                // Each command is sent as one line, in array order. An empty doms array sends
                // nothing and only closes input.
                foreach (string dom in doms)
                {
                    p.StandardInput.WriteLine(dom);
                }
                p.StandardInput.Close();
                // Only standard output becomes the result.
                retVal = p.StandardOutput.ReadToEnd();
                p.Close();
            }
            return retVal;
        }
        /// <summary>
        /// 调用Bat文件
        /// </summary>
        /// <param name="FullFilePath">Bat文件路径</param>
        /// <returns></returns>
        public static string bat(string FullFilePath)
        {
            string output = "";
            // A null or empty path returns an empty string without starting anything. Any other
            // path is started without checking that the file exists.
            if (FullFilePath != null && FullFilePath != "")
            {
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = FullFilePath;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                p.StandardInput.Close();
                output = p.StandardOutput.ReadToEnd();
                p.Close();
            }
            return output;
        }
        /// <summary> 
        /// 调用Cmd程序
        /// </summary>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string Cmd(params string[] doms)
        {
            // All lines run inside one cmd.exe session, so a command such as cd affects the lines
            // that follow it.
            return Cmd(true, doms);
        }
        /// <summary> 
        /// 调用Cmd程序
        /// </summary>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string Cmd(bool CreateNoWindow, params string[] doms)
        {
            return Cmd(CreateNoWindow, false, doms);
        }
        /// <summary> 
        /// 调用Cmd程序
        /// </summary>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string Cmd(bool CreateNoWindow, bool UseShellExecute, params string[] doms)
        {
            return Cmd(CreateNoWindow, UseShellExecute, true, doms);
        }
        /// <summary> 
        /// 调用Cmd程序
        /// </summary>
        /// <param name="CreateNoWindow">是否不显示Dos窗口</param>
        /// <param name="UseShellExecute">是否启动外壳程序</param>
        /// <param name="RedirectStandard">是否交换</param>
        /// <param name="doms">向Cmd控制程序发送的Dos命令</param>
        /// <returns>返回值</returns>
        public static string Cmd(bool CreateNoWindow, bool UseShellExecute, bool RedirectStandard, params string[] doms)
        {
            string retVal = null;
            using (Process p = new System.Diagnostics.Process())
            {
                p.StartInfo.FileName = "cmd.exe";
                // /Q starts cmd with echo off.
                p.StartInfo.Arguments = "/Q";
                p.StartInfo.UseShellExecute = UseShellExecute;
                p.StartInfo.RedirectStandardInput = RedirectStandard;
                p.StartInfo.RedirectStandardOutput = RedirectStandard;
                p.StartInfo.RedirectStandardError = RedirectStandard;
                p.StartInfo.CreateNoWindow = CreateNoWindow;
                p.Start();
                foreach (string dom in doms)
                {
                    p.StandardInput.WriteLine(dom);
                }
                // Closing input ends the cmd session once every line has run, which lets ReadToEnd
                // return.
                p.StandardInput.Close();
                retVal = p.StandardOutput.ReadToEnd();
                p.Close();
            }
            return retVal;
        }
        /// <summary>
        /// 执行单条CMD命令
        /// </summary>
        /// <param name="dosCommand">Dos命令</param>
        /// <returns>输出信息</returns>
        public static string Execute(string dosCommand)
        {
            // The default limit is 60000 ms, that is, 60 seconds.
            return Execute(dosCommand, 60000);
        }
        /// <summary>
        /// 执行单条CMD命令
        /// </summary>
        /// <param name="dosCommand">Dos命令</param>
        /// <param name="milliseconds">等待命令执行的时间</param>
        /// <returns>输出信息</returns>
        public static string Execute(string dosCommand, int milliseconds)
        {
            string output = "";
            if (dosCommand != null && dosCommand != "")
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "cmd.exe";
                // /C makes cmd run the one command and then exit. The command text is appended as
                // given, without quoting.
                startInfo.Arguments = "/C " + dosCommand;
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardInput = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                process.StartInfo = startInfo;
                try
                {
                    if (process.Start())
                    {
                        // Reading starts before the wait, so output is drained while the command
                        // runs and a large output cannot stall it behind a full pipe.
                        var reading = process.StandardOutput.ReadToEndAsync();
                        // A value of 0 means wait with no limit; any other value waits at most
                        // that many milliseconds.
                        if (milliseconds == 0)
                            process.WaitForExit();
                        else
                            process.WaitForExit(milliseconds);
                        // If the command is still running after the limit, the result stays an
                        // empty string and partial output is not returned.
                        if (process.HasExited)
                            output = reading.Result;
                    }
                }
                catch
                {
                    // The exception is passed on unchanged, and the finally block still closes the
                    // Process object.
                    throw;
                }
                finally
                {
                    // Close frees the Process object's resources but does not end a command that
                    // is still running.
                    if (process != null)
                        process.Close();
                }
            }
            return output;
        }
    }
}
