using System;
using System.Windows.Forms;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class JIfTests
    {
        [Fact]
        public void ConditionChains()
        {
            // Both conditions hold, so Return gives 80; in the next line the condition fails and
            // the original 8 comes back.
            Assert.Equal(80, JIf<int>.New(8).If(Is.Greaterthan, 5).AndIf(Is.Lessthan, 10).Return(80));
            Assert.Equal(8, JIf<int>.New(8).If(Is.Greaterthan, 9).Return(80));
            Assert.True(JIf<int>.New(8).If(Is.Equal, 3).OrIf(Is.In, new object[] { 7, 8 }).Jresult);
            Assert.False(JIf<int>.New(8).If(Is.Greaterthan, 5).AndIf(Is.Equal, 9).Jresult);
            // throws fires only when the condition holds, otherwise it returns the value.
            Assert.Equal("房间", JIf<string>.New("房间").If(Is.Null).throws("不应抛出"));
            Assert.Equal("房间不能为空", Assert.Throws<Exception>(() => JIf<string>.New("").If(Is.Empty).throws("房间不能为空")).Message);
            Assert.True(JIf<string>.New("12").If<int>(Is.Try).Jresult);
            // When the condition fails, no box is shown and None is returned.
            Assert.Equal(DialogResult.None, JIf<int>.New(1).If(Is.Equal, 2).alert("x", "y", MessageBoxButtons.OK, MessageBoxIcon.Warning));

            // 条件成立时弹出的提示框带着给出的图标
            MessageBoxIcon shown = MessageBoxIcon.None;
            // alert blocks in a modal loop. This UI-thread timer finds the box, reads its icon and
            // closes it.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is AppMessageBox)
                    {
                        timer.Stop();
                        shown = ((AppMessageBox)form).Icon;
                        form.DialogResult = DialogResult.OK;
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            JIf<int>.New(1).If(Is.Equal, 1).alert("房间已满", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            timer.Dispose();
            Assert.Equal(MessageBoxIcon.Warning, shown);
        }

        [Fact]
        public void RulesAreChecked()
        {
            // AndIf before any If is refused, and so is comparing an int with a string.
            Assert.Contains("If", Assert.Throws<Exception>(() => JIf<int>.New(1).AndIf(Is.Equal, 1)).Message);
            Assert.Contains("force", Assert.Throws<Exception>(() => JIf<int>.New(1).If(Is.Greaterthan, "多")).Message);
        }
    }
}
