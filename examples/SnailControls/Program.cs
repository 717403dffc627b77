using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Snail;

namespace SnailControls
{
    /// <summary>
    /// 示例：Snail 的三态树、可拖动面板与图片框、消息框、输入框和进度框。
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }

    /// <summary>
    /// 示例主窗体。
    /// </summary>
    internal class MainForm : Form
    {
        private readonly TTreeView tree = new TTreeView();
        private readonly Label status = new Label();
        private readonly ListBox events = new ListBox();

        public MainForm()
        {
            this.Text = "Snail 控件示例";
            this.ClientSize = new Size(620, 400);
            // Manual is needed for Location to be used; the default start position ignores it.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);

            // 三态树：勾选父节点时子节点跟随，部分勾选时父节点为不确定
            this.tree.Bounds = new Rectangle(10, 10, 200, 250);
            this.tree.CustomCheckBoxes = true;
            TreeNode rooms = this.tree.Nodes.Add("客房");
            foreach (string room in new[] { "101", "102", "103 只读", "104 停用" })
            {
                rooms.Nodes.Add(room);
            }
            TreeNode hall = this.tree.Nodes.Add("餐厅");
            hall.Nodes.Add("A1");
            hall.Nodes.Add("A2");
            this.tree.ExpandAll();
            this.tree.SetShowCustomCheckBoxes(this.tree.Nodes);
            // Indexes 2 and 3 point at "103 只读" and "104 停用" by their order in the array above.
            // Reordering the names breaks this pairing.
            this.tree.SetReadonly(rooms.Nodes[2], true);
            this.tree.SetEnabled(rooms.Nodes[3], false);
            this.tree.AfterCheck += (sender, e) => this.events.Items.Add("勾选 " + e.Node.Text + "：" + e.Node.Checked);
            this.Controls.Add(this.tree);

            this.events.Bounds = new Rectangle(10, 270, 200, 120);
            this.Controls.Add(this.events);

            // 可拖动的面板与图片框
            WinPanel panel = new WinPanel { Bounds = new Rectangle(230, 10, 120, 60), BackColor = Color.LightSteelBlue, MouseDragMove = MouseDragMoveStyle.Arbitrarily };
            panel.Controls.Add(new Label { Text = "拖动面板", AutoSize = true, Location = new Point(8, 8) });
            this.Controls.Add(panel);
            WinPictureBox picture = new WinPictureBox { Bounds = new Rectangle(370, 10, 60, 60), BackColor = Color.Orange, MouseDragMove = MouseDragMoveStyle.Arbitrarily };
            this.Controls.Add(picture);

            this.AddButton("消息框", 100, this.ShowMessage);
            this.AddButton("输入框", 140, this.ShowInput);
            this.AddButton("进度框", 180, this.ShowProgress);

            this.status.Bounds = new Rectangle(230, 230, 380, 60);
            this.Controls.Add(this.status);
        }

        private void AddButton(string text, int top, EventHandler click)
        {
            Button button = new Button { Text = text, Bounds = new Rectangle(230, top, 100, 30) };
            button.Click += click;
            this.Controls.Add(button);
        }

        private void ShowMessage(object sender, EventArgs e)
        {
            AppBoxResult result = AppMessageBox.Show(this, "房间 101 的客人尚未结账，是否继续退房？", "退房", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, 10, false);
            this.status.Text = "消息框：" + result.DResult + "，不再显示：" + result.Checked;
        }

        private void ShowInput(object sender, EventArgs e)
        {
            AppBoxResult result = AppInputBox.Show(this, "王小明", "客人姓名", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 15, false);
            this.status.Text = "输入框：" + result.DResult + "，文本：" + result.InputText;
        }

        private void ShowProgress(object sender, EventArgs e)
        {
            ProgressBox box = new ProgressBox();

            // 标签按宋体 9 号设为 12 像素高，Mono 下的中文字体更高，否则文字被裁掉
            box.lTitle.Height = 16;
            box.lText.Height = 16;
            box.InnerTitle = "正在退房";
            box.Run += (s, result) =>
            {
                // Five steps of 400 ms, so about 2 seconds. InnerValue2 goes 20, 40 … 100, and
                // SetProgressValue gets 1 of 5 … 5 of 5.
                for (int i = 1; i <= 5; i++)
                {
                    Thread.Sleep(400);
                    box.InnerText = "正在处理第 " + i + " 间房";
                    box.InnerValue2 = i * 20;
                    box.SetProgressValue(i, 5, true);
                }
            };
            // The time is End minus Start in seconds to one decimal, for example "2.0".
            box.End += (s, result) => this.status.Text = "进度框：完成，用时 " + (result.End - result.Start).TotalSeconds.ToString("0.0") + " 秒";
            box.FormClosing += (s, ev) => this.status.Text += "（窗体已关闭）";
            // ShowDialog blocks until the box closes. A form shown modally is not disposed on
            // close, hence the explicit Dispose.
            box.ShowDialog(this);
            box.Dispose();
        }
    }
}
