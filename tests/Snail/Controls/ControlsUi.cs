using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    /// <summary>
    /// 控件与对话框的测试依次运行：它们共用一个 Xvfb 显示和 Mono 的窗体线程。
    /// </summary>
    [CollectionDefinition("SnailControls", DisableParallelization = true)]
    public class SnailControlsCollection
    {
    }

    /// <summary>
    /// 在模态对话框的消息循环里操作对话框。
    /// </summary>
    internal static class ControlsUi
    {
        /// <summary>
        /// 对话框显示后（由同一线程的计时器）对它执行操作。
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread, so it runs inside the modal dialog's message
            // loop. It polls every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Forms of type T that are not visible yet are skipped until a later tick.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // The timer is stopped before act, so the action runs once even if act opens
                    // another modal loop.
                    timer.Stop();
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// 找到文本以指定文字开头的可见按钮。
        /// </summary>
        public static Button Button(Control root, string text)
        {
            // Depth-first search over nested containers. Returns null when no button matches.
            foreach (Control child in root.Controls)
            {
                // StartsWith also matches buttons whose text has a suffix after the given words.
                if (child is Button && child.Visible && child.Text.StartsWith(text))
                {
                    return (Button)child;
                }
                Button found = Button(child, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
