using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Snail;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    [Collection("SnailControls")]
    public class ProgressBoxTests
    {
        private class KeyBox : ProgressBox
        {
            public void PressEscape()
            {
                // OnKeyUp is called directly, so no focus or message queue is needed to simulate
                // Esc.
                this.OnKeyUp(new KeyEventArgs(Keys.Escape));
            }
        }

        /// <summary>
        /// 对话框没有按时关闭时由它关闭，并记下来。
        /// </summary>
        private static Func<bool> CloseAfter(Form box, int milliseconds)
        {
            // The timer ticks on the UI thread through the ShowDialog message loop. "fired" set
            // means the box did not close on its own in time.
            bool fired = false;
            var timer = new System.Windows.Forms.Timer { Interval = milliseconds };
            timer.Tick += (s, e) => { timer.Stop(); fired = true; box.Close(); };
            timer.Start();
            // Calling this stops the timer, so a box that already closed is not closed a second
            // time later.
            return () => { timer.Stop(); return fired; };
        }

        [Fact]
        public void RunsTheTaskInTheBackgroundShowsProgressAndEnds()
        {
            using (var box = new ProgressBox())
            {
                var seen = new List<string>();
                var events = new List<string>();
                int runThread = 0;
                box.Run += (s, r) =>
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        box.InnerText = "第 " + i + " 间";
                        // The last value is 3 * 30 = 90, which is checked against Bar2 after the
                        // dialog.
                        box.InnerValue2 = i * 30;
                        // The percent text is truncated: 1/3 gives 33% and 2/3 gives 66%, not 67%.
                        box.SetProgressValue(i, 3, true);
                        seen.Add(box.InnerText + " " + box.InnerValueText);
                        Thread.Sleep(100);
                    }
                    // Taken after the loop; the task must run on a different thread from the one
                    // showing the dialog.
                    runThread = Thread.CurrentThread.ManagedThreadId;
                    events.Add("run");
                };
                box.End += (s, r) => events.Add("end");
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                Func<bool> timedOut = CloseAfter(box, 10000);
                box.ShowDialog();
                Assert.False(timedOut());
                Assert.Equal(new[] { "第 1 间 33%", "第 2 间 66%", "第 3 间 100%" }, seen);
                Assert.Equal(new[] { "run", "end" }, events);
                Assert.NotEqual(uiThread, runThread);
                Assert.True(box.Result.End >= box.Result.Start);
                Assert.Equal(90, box.Bar2.Value);
            }
        }

        [Fact]
        public void HidingABarFromTheTaskLaysOutTheBoxOnTheUiThread()
        {
            // 控件只许在创建它的线程上摆放：打开检查后，任务线程上的布局会抛出
            bool check = Control.CheckForIllegalCrossThreadCalls;
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (var box = new ProgressBox { AutoAdjustment = false })
                {
                    Exception error = null;
                    box.Run += (s, r) =>
                    {
                        try
                        {
                            box.InnerVisible2 = false;
                        }
                        catch (InvalidOperationException e)
                        {
                            error = e;
                        }
                    };
                    // If the layout waited forever for the UI thread, the dialog would hang until
                    // this timer closes it, and the assert below would fail.
                    Func<bool> timedOut = CloseAfter(box, 5000);
                    box.ShowDialog();
                    Assert.False(timedOut());
                    Assert.Null(error);
                    // With the bar hidden, the image must be centred vertically in the box.
                    Assert.Equal((box.Height - box.Image.Height) / 2, box.Image.Top);
                }
            }
            finally
            {
                // The check is a process-wide static, so it is put back for the other tests.
                Control.CheckForIllegalCrossThreadCalls = check;
            }
        }

        [Fact]
        public void AQuickTaskClosesTheBoxAndIsBackgroundCanBeSetBeforeShowing()
        {
            using (var box = new ProgressBox())
            {
                box.IsBackground = true;
                Assert.True(box.IsBackground);
                int ends = 0;
                // An empty task ends at once; End must still run exactly once and the box must
                // close by itself.
                box.Run += (s, r) => { };
                box.End += (s, r) => ends++;
                Func<bool> timedOut = CloseAfter(box, 5000);
                box.ShowDialog();
                Assert.False(timedOut());
                Assert.Equal(1, ends);
            }
        }

        [Fact]
        public void EndPathFollowsTheResultFlagsAndEscapeCancels()
        {
            // CancelComplete：不触发 End；CancelCloseForm：窗体留着，由计时器关闭
            using (var box = new ProgressBox())
            {
                int ends = 0;
                box.Run += (s, r) => { r.CancelComplete = true; r.CancelCloseForm = true; };
                box.End += (s, r) => ends++;
                // CancelCloseForm leaves the box open, so here the timer is expected to fire.
                Func<bool> timedOut = CloseAfter(box, 1500);
                box.ShowDialog();
                Assert.True(timedOut());
                Assert.Equal(0, ends);
            }

            // Esc 取消：线程终止，不触发 End
            using (var box = new KeyBox())
            {
                int ends = 0;
                // The task sleeps longer than the 4000 ms fallback. Only Esc at 300 ms can close
                // the box in time.
                box.Run += (s, r) => Thread.Sleep(5000);
                box.End += (s, r) => ends++;
                var escape = new System.Windows.Forms.Timer { Interval = 300 };
                escape.Tick += (s, e) => { escape.Stop(); box.PressEscape(); };
                escape.Start();
                Func<bool> timedOut = CloseAfter(box, 4000);
                box.ShowDialog();
                Assert.False(timedOut());
                Assert.Equal(0, ends);
            }

            // 关掉 Esc 时按了也不关，任务结束后照常结束
            using (var box = new KeyBox { EnabledEscapeKey = false })
            {
                int ends = 0;
                // Esc comes at 200 ms, during the 800 ms task. The box must stay open until the
                // task ends normally.
                box.Run += (s, r) => Thread.Sleep(800);
                box.End += (s, r) => ends++;
                var escape = new System.Windows.Forms.Timer { Interval = 200 };
                escape.Tick += (s, e) => { escape.Stop(); box.PressEscape(); };
                escape.Start();
                Func<bool> timedOut = CloseAfter(box, 5000);
                box.ShowDialog();
                Assert.False(timedOut());
                Assert.Equal(1, ends);
            }
        }
    }
}
