using System;
using System.Threading;
using System.Windows.Forms;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class ThreadTests
    {
        [Fact]
        public void InterruptStopAndTheUiThread()
        {
            bool interrupted = false;
            var sleeper = new Thread(() =>
            {
                try { Thread.Sleep(Timeout.Infinite); }
                catch (ThreadInterruptedException) { interrupted = true; }
            }) { IsBackground = true };
            sleeper.Start();
            while ((sleeper.ThreadState & ThreadState.WaitSleepJoin) == 0) Thread.Sleep(10);
            Universal.ThreadExt.Interrupt(sleeper);
            // Join with a timeout so a missed interrupt fails the test instead of hanging it.
            Assert.True(sleeper.Join(5000), "sleeper");
            Assert.True(interrupted, "interrupted");

            // 工作线程不进入等待：Mono 对等待中的线程先 Interrupt 再 Abort 时，线程可能死于未处理的中断异常（进程结束），或 Join 不再返回
            var worker = new Thread(() => { while (true) Thread.SpinWait(100); }) { IsBackground = true };
            worker.Start();
            // The loop never ends on its own; only Stop can end this thread.
            Assert.True(Universal.ThreadExt.Stop(worker), "stop");
            Assert.True(worker.Join(5000), "worker");

            // 窗体在自己的 UI 线程上运行，从测试线程读写它的属性、调用它的方法；
            // Mono 在建好句柄、记下 UI 线程之前就引发 Load，所以等到 Shown
            Form form = null;
            int uiThread = 0;
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                form = new Form { Text = "前台", ShowInTaskbar = false };
                uiThread = Thread.CurrentThread.ManagedThreadId;
                form.Shown += (s, e) => ready.Set();
                Application.Run(form);
            });
            // The WinForms UI thread must be STA.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.WaitOne(10000), "ready");
            try
            {
                Assert.Equal("前台", Universal.GetSynchronizeProperty<string>(form, "Text"));
                Universal.SetSynchronizeProperty(form, "Text", "收银");
                Assert.Equal("收银", Universal.InvokeSynchronizeFunc<string>(form, f => ((Form)f).Text));
                // Proves the calls below come from another thread and really have to be
                // marshalled.
                Assert.True(form.InvokeRequired);
                // The delegate must run on the form's own UI thread.
                Assert.Equal(uiThread, Universal.InvokeSynchronizeFunc<int>(form, f => Thread.CurrentThread.ManagedThreadId));
                Assert.EndsWith("Text: 收银", Universal.InvokeSynchronizeMethod<string>(form, "ToString"));
                // SetBounds takes x, y, width, height, so Width becomes 300.
                Universal.InvokeSynchronizeMethod(form, "SetBounds", 10, 20, 300, 200);
                Assert.Equal(300, Universal.GetSynchronizeProperty<int>(form, "Width"));
            }
            finally
            {
                // Closing the form ends Application.Run so the UI thread can be joined, even after
                // a failed assertion.
                Universal.InvokeSynchronizeFunc(form, f => ((Form)f).Close());
                ui.Join(5000);
            }
        }
    }
}
