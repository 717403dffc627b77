using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMSAPI.Print
{
    /// <summary>
    /// 小票抬头（Logo、主标题、副标题），由 Receipt 填写后绘制成位图打印
    /// </summary>
    public partial class PrintHead : UserControl
    {
        public PrintHead()
        {
            InitializeComponent();
            this.CalculateHeight();
        }

        private int _borderHeight = 10;

        /// <summary>
        /// 上下边框的高度
        /// </summary>
        public int BorderHeight
        {
            get { return this._borderHeight; }
            set
            {
                this._borderHeight = value;
                this.Padding = new Padding(0, value, 0, value);
                this.CalculateHeight();
            }
        }

        /// <summary>
        /// 副标题区域的高度（两行副标题时加高）
        /// </summary>
        public int SubTitleHeight
        {
            get { return this.SubtitlePanel.Height; }
            set
            {
                this.SubtitlePanel.Height = value;
                this.CalculateHeight();
            }
        }

        /// <summary>
        /// Logo 区域
        /// </summary>
        public Panel LogoPanel { get { return this.logoPanel; } }

        /// <summary>
        /// 主标题
        /// </summary>
        public Label MaintitleUI { get { return this.maintitleLabel; } }

        /// <summary>
        /// 副标题区域
        /// </summary>
        public Panel SubtitlePanel { get { return this.subtitlePanel; } }

        /// <summary>
        /// 副标题
        /// </summary>
        public Label SubtitleUI { get { return this.subtitleLabel; } }

        /// <summary>
        /// 按边框、标题与副标题区域计算抬头的高度
        /// </summary>
        private void CalculateHeight()
        {
            // With the designer sizes this is 10*2 + 60 + 36 = 116, the designer height. A hidden
            // subtitle panel gives 80.
            this.Height = this._borderHeight * 2 + this.titlePanel.Height + (this.subtitlePanel.Visible ? this.subtitlePanel.Height : 0);
        }

        /// <summary>
        /// Keeps the height in step when the subtitle is shown or hidden.
        /// </summary>
        private void subtitlePanel_VisibleChanged(object sender, EventArgs e)
        {
            this.CalculateHeight();
        }

        /// <summary>
        /// Mono 的 DrawToBitmap 只画控件本身、不画子控件：在 Mono 下由抬头自己画出 Logo 与标题
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Type.GetType("Mono.Runtime") != null)
                this.PaintChildren(e.Graphics, this, Point.Empty);
        }

        private void PaintChildren(Graphics g, Control parent, Point origin)
        {
            // Controls[0] is frontmost in z-order, so walking from the end paints back to front,
            // as WinForms does.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control c = parent.Controls[i];
                if (!c.Visible)
                    continue;
                Rectangle r = new Rectangle(origin.X + c.Left, origin.Y + c.Top, c.Width, c.Height);
                if (c.BackgroundImage != null)
                {
                    // Fits the image inside the bounds and keeps its aspect ratio, like
                    // ImageLayout.Zoom. A 200x100 logo in 60x60 scales by 0.3 to 60x30 and is
                    // centred 15 pixels down.
                    float scale = Math.Min((float)r.Width / c.BackgroundImage.Width, (float)r.Height / c.BackgroundImage.Height);
                    SizeF size = new SizeF(c.BackgroundImage.Width * scale, c.BackgroundImage.Height * scale);
                    g.DrawImage(c.BackgroundImage, r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
                }
                Label label = c as Label;
                if (label != null && !string.IsNullOrEmpty(label.Text))
                {
                    // Centred drawing matches the MiddleCenter alignment both labels get in the
                    // designer.
                    using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    using (Brush brush = new SolidBrush(label.ForeColor))
                        g.DrawString(label.Text, label.Font, brush, r, format);
                }
                // Child bounds are relative to their parent, so the parent's absolute position
                // becomes the new origin.
                this.PaintChildren(g, c, r.Location);
            }
        }
    }
}
