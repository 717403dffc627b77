using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Snail;
using Snail.Winapi;
using Xunit;

namespace Program.Tests.SnailSystem
{
    public class ConsoleAndMouseTests
    {
        [DllImport("user32.dll")]
        private static extern int GetMenuItemCount(IntPtr hMenu);

        /// <summary>
        /// ConsoleCancelEventArgs has no public constructor; its non-public one taking
        /// ConsoleSpecialKey builds a Ctrl+C event without a real key press.
        /// </summary>
        private static ConsoleCancelEventArgs CtrlC()
        {
            var ctor = typeof(ConsoleCancelEventArgs).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ConsoleSpecialKey) }, null);
            return (ConsoleCancelEventArgs)ctor.Invoke(new object[] { ConsoleSpecialKey.ControlC });
        }

        [Fact]
        public void MouseMovesAndReadsTheCursor()
        {
            var point = new MouseControl.PONITAPI();
            MouseControl.SetCursorPos(300, 200);
            MouseControl.GetCursorPos(ref point);
            Assert.Equal(300, point.x);
            Assert.Equal(200, point.y);
            // With these arguments the cursor moves by (15, -5) from where it is: 300 + 15 = 315,
            // 200 - 5 = 195.
            MouseControl.MouseEvent(0x0001, 15, -5, 0, 0);
            MouseControl.GetCursorPos(ref point);
            Assert.Equal(315, point.x);
            Assert.Equal(195, point.y);
        }

        [Fact]
        public void CtrlCAsksAndOnlyYesLeavesAndClearsTheMarker()
        {
            Registry.LocalMachine.CreateSubKey("SOFTWARE").Close();
            var input = Console.In;
            var left = 0;
            ConsoleCancelEventHandler leaving = (s, e) => left++;
            Windows32ConsoleHelper.ConsoleKeyPressCtrlC += leaving;
            try
            {
                Windows32ConsoleHelper.CreateConsole();
                Assert.True(Windows32ConsoleHelper.ConsoleIsCreate());
                var no = CtrlC();
                // The handler reads its answer from Console.In; "n" must keep the process running:
                // Cancel stays true, the event is not raised and the console marker remains.
                Console.SetIn(new StringReader("n\n"));
                Windows32ConsoleHelper.Console_KeyPress_Ctrl_C(null, no);
                Assert.True(no.Cancel);
                Assert.Equal(0, left);
                Assert.True(Windows32ConsoleHelper.ConsoleIsCreate());
                var yes = CtrlC();
                // Only "Y" lets Ctrl+C through: Cancel is false, the event is raised once and the
                // marker is cleared.
                Console.SetIn(new StringReader("Y\n"));
                Windows32ConsoleHelper.Console_KeyPress_Ctrl_C(null, yes);
                Assert.False(yes.Cancel);
                Assert.Equal(1, left);
                Assert.False(Windows32ConsoleHelper.ConsoleIsCreate());
            }
            finally
            {
                // The event is static, so the handler is removed and the original input restored
                // even when an assert fails.
                Windows32ConsoleHelper.ConsoleKeyPressCtrlC -= leaving;
                Console.SetIn(input);
            }
        }

        [Fact]
        public void WindowIsFoundByTitleAndLosesItsCloseButton()
        {
            const string title = "PMS 夜审控制台";
            using (var form = new System.Windows.Forms.Form { Text = title, ShowInTaskbar = false })
            {
                form.Show();
                // Pumps pending messages so the window exists with its title before it is looked
                // up.
                Application.DoEvents();
                Assert.True(Windows32ConsoleHelper.IsExistsConsole(title));
                // A title with extra text must not match, so the lookup is by the whole title.
                Assert.False(Windows32ConsoleHelper.IsExistsConsole(title + " 2"));
                var window = Windows32ConsoleHelper.FindWindow(null, title);
                Windows32ConsoleHelper.SetCloseButtonEnabled(title, false);
                // Removing the close button drops one item from the system menu: 7 with it, 6
                // without.
                Assert.Equal(6, GetMenuItemCount(Windows32ConsoleHelper.GetSystemMenu(window, false)));
                Windows32ConsoleHelper.SetCloseButtonEnabled(title, true);
                Assert.Equal(7, GetMenuItemCount(Windows32ConsoleHelper.GetSystemMenu(window, false)));
            }
        }
    }
}
