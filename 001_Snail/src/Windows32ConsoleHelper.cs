/*
 * Console helper that asks for confirmation on Ctrl+C and blocks on input until "EXIT" is typed,
 * raising an event for every other line. It can also remove the window's close item from the
 * system menu through Win32 calls. A registry value under HKLM\SOFTWARE, named after the console
 * title captured at type initialisation, serves as a created flag: set to 1 by CreateConsole and
 * removed on confirmed Ctrl+C. The static constructor hooks Console.CancelKeyPress, so the prompt
 * is active from the first use of any member.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace Snail
{
    public static class Windows32ConsoleHelper
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", EntryPoint = "RemoveMenu")]
        public static extern IntPtr RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        [DllImport("kernel32.dll", EntryPoint = "SetConsoleCtrlHandler")]
        public static extern bool SetConsoleCtrlHandler(ConsoleCtrlDelegate HandlerRoutine, bool Add);

        /// <summary>
        ///     表示在控制台中输入一行非退出命令的文本时触发。
        /// </summary>
        public static event EventHandler ConsoleKeyPress;

        /// <summary>
        ///     表示使用 Ctrl+C 方式确认关闭控制台时触发。
        /// </summary>
        public static event ConsoleCancelEventHandler ConsoleKeyPressCtrlC;

        static Windows32ConsoleHelper()
        {
            // The title is read once, so the registry value name stays the startup title even if
            // Console.Title changes later.
            DefaultConsoleTitle = Console.Title;
            EXIT_MSG_TEXT = "确定退出控制台程序？";
            Console.CancelKeyPress += Console_KeyPress_Ctrl_C;
        }

        /// <summary>
        /// Only "Y" or "EXIT", in any case, confirms the exit; that raises ConsoleKeyPressCtrlC and
        /// deletes the registry flag, and any failure there is ignored. Any other answer, such as
        /// "n" or an empty line, sets e.Cancel to true and the process keeps running.
        /// </summary>
        public static void Console_KeyPress_Ctrl_C(object sender, ConsoleCancelEventArgs e)
        {
            Console.Write(EXIT_MSG_TEXT + "(Y/N) ");
            var response = (Console.ReadLine() + string.Empty);
            bool allow = response.ToUpper() != "Y" && response.ToUpper() != "EXIT";
            if (!allow)
                if (ConsoleKeyPressCtrlC != null)
                    ConsoleKeyPressCtrlC(sender, e);
            if (!allow)
                try
                {
                    DeleteConsoleExitRegistryKey();
                }
                catch (Exception)
                {
                }

            e.Cancel = allow;
            Console.WriteLine();
        }

        public static bool ConsoleIsCreate()
        {
            // A missing value reads as the default 0, so an absent flag means not created.
            return GetConsoleRegistryKey() == 1;
        }

        public static void CreateConsole()
        {
            WriteConsoleCreateRegistryKey();
        }

        private static void DeleteConsoleExitRegistryKey()
        {
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
            // Passing true makes a missing value throw; the Ctrl+C handler swallows that.
            regkey.DeleteValue(DefaultConsoleTitle, true);
            regkey.Close();
        }

        private static int GetConsoleRegistryKey()
        {
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
            object value = regkey.GetValue(DefaultConsoleTitle, 0);
            regkey.Close();
            return Universal.To<int>(value);
        }

        public static bool IsExistsConsole(string title)
        {
            return IsExistsConsole(null, title);
        }

        public static bool IsExistsConsole(string className, string title)
        {
            // Returns true when a top-level window with exactly this title exists.
            if (FindWindow(null, title).Equals(IntPtr.Zero))
                return false;
            return true;
        }

        /// <summary>
        ///     设置当前控制台中关闭按钮是否可用
        /// </summary>
        public static bool CloseButtonEnabled
        {
            set
            {
                // Waits 100 ms here and another 100 ms in SetCloseButtonEnabled before finding the
                // window by its current title.
                Thread.Sleep(100);
                SetCloseButtonEnabled(Console.Title, value);
            }
        }

        /// <summary>
        ///     控制台退出确认提示文本。
        /// </summary>
        public static string EXIT_MSG_TEXT
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public static void SetCloseButtonEnabled(string title, bool enabled)
        {
            Thread.Sleep(100);
            IntPtr findWindowHwnd = FindWindow(null, title);
            // With enabled true, GetSystemMenu resets the menu to its default, which brings back
            // the close item. With false it returns the menu handle and the close item is then
            // removed by its command id.
            IntPtr closeMenu = GetSystemMenu(findWindowHwnd, enabled);
            const uint scClose = 0xF060;
            RemoveMenu(closeMenu, scClose, 0x0);
        }

        /// <summary>
        /// Blocks until a line equal to EXIT, ignoring case, is read; other lines raise
        /// ConsoleKeyPress with the text as sender. At end of input ReadLine yields null, which
        /// becomes empty text, so the event keeps firing once a second.
        /// </summary>
        public static void WatingExit()
        {
            while (true)
            {
                var value = (Console.ReadLine() + string.Empty);
                if (value.ToUpper() == "EXIT")
                    break;
                if (ConsoleKeyPress != null)
                    ConsoleKeyPress(value, new EventArgs());
                Thread.Sleep(1000);
            }
        }

        private static void WriteConsoleCreateRegistryKey()
        {
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
            regkey.SetValue(DefaultConsoleTitle, 1);
            regkey.Close();
        }

        private static void WriteConsoleExitRegistryKey()
        {
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
            // Stores 0, which ConsoleIsCreate reads the same as an absent value.
            regkey.SetValue(DefaultConsoleTitle, 0);
            regkey.Close();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string _msg;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string DefaultConsoleTitle;

        /// <summary>
        /// Signature expected by SetConsoleCtrlHandler, receiving the control event code.
        /// </summary>
        public delegate bool ConsoleCtrlDelegate(int dwCtrlType);
    }
}
