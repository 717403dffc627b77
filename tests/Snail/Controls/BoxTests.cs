using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    [Collection("SnailControls")]
    public class BoxTests
    {
        [Fact]
        public void MessageBoxShowsWhatWasAskedAndReturnsTheClickedButton()
        {
            string caption = null, message = null, alert = null;
            bool iconShown = false;
            // Show blocks in the dialog's modal loop, so the action must be registered before the
            // call.
            ControlsUi.WhenShown<AppMessageBox>(box =>
            {
                caption = box.Text;
                message = box.Message;
                alert = box.CheckBox.Text;
                iconShown = box.ShowIcon;
                box.CheckBox.Checked = false;
                ControlsUi.Button(box, "否").PerformClick();
            });
            // An empty caption becomes "系统提示". The check box was unticked, so Checked is false.
            AppBoxResult result = AppMessageBox.Show(null, "101 房尚未结账，继续退房？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, "不再提示", true);
            Assert.Equal(DialogResult.No, result.DResult);
            Assert.False(result.Checked);
            Assert.Equal("系统提示", caption);
            Assert.Equal("101 房尚未结账，继续退房？", message);
            Assert.Equal("不再提示", alert);
            Assert.True(iconShown);

            ControlsUi.WhenShown<AppMessageBox>(box => ControlsUi.Button(box, "取消").PerformClick());
            // With no check-box text, Checked comes back true.
            result = AppMessageBox.Show(null, "打印小票？", "打印", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null, true);
            Assert.Equal(DialogResult.Cancel, result.DResult);
            Assert.True(result.Checked);
        }

        [Fact]
        public void MessageBoxCountdownClosesWithTheDefaultButtonAndKeepsItsMinimumWidth()
        {
            int width = 0;
            ControlsUi.WhenShown<AppMessageBox>(box => width = box.Width);
            Stopwatch watch = Stopwatch.StartNew();
            // A 1-second countdown answers with the default Button2, which is No here.
            AppBoxResult result = AppMessageBox.Show(null, "好", "倒计时", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2, 1, false);
            Assert.Equal(DialogResult.No, result.DResult);
            Assert.True(watch.ElapsedMilliseconds >= 1000);
            // Even a one-character message keeps the box at least 250 wide.
            Assert.True(width >= 250, "宽度 " + width);
        }

        [Fact]
        public void InputBoxReturnsTheTypedTextOrCancel()
        {
            int inputHeight = 0;
            ControlsUi.WhenShown<AppInputBox>(box =>
            {
                inputHeight = box.InputBox.Height;
                box.InputText = "李雷";
                ControlsUi.Button(box, "确定").PerformClick();
            });
            AppBoxResult result = AppInputBox.Show(null, "王小明", "客人姓名", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, true, 10);
            Assert.Equal(DialogResult.OK, result.DResult);
            Assert.Equal("李雷", result.InputText);
            Assert.Equal(40, inputHeight);

            ControlsUi.WhenShown<AppInputBox>(box => ControlsUi.Button(box, "取消").PerformClick());
            // Cancel still returns the text the box started with.
            result = AppInputBox.Show(null, "1208", "房号", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false, 0);
            Assert.Equal(DialogResult.Cancel, result.DResult);
            Assert.Equal("1208", result.InputText);
        }

        [Fact]
        public void InputBoxCountdownAnswersOnceAndStopsWhenTheUserAnswers()
        {
            // With no handler, only the countdown answers, with Button2, which is Cancel.
            AppBoxResult result = AppInputBox.Show(null, "默认", "倒计时", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2, 1, false);
            Assert.Equal(DialogResult.Cancel, result.DResult);

            ControlsUi.WhenShown<AppInputBox>(box => ControlsUi.Button(box, "确定").PerformClick());
            result = AppInputBox.Show(null, "早答", "倒计时", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 1, false);
            Assert.Equal(DialogResult.OK, result.DResult);

            // 倒计时线程若还在，会在对话框释放后访问它并结束进程
            Thread.Sleep(2500);
            // This outlasts the 1-second countdown and runs queued callbacks, so a countdown that
            // fires after the user answered fails inside this test.
            Application.DoEvents();
        }
    }
}
