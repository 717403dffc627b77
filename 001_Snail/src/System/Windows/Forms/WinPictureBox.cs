/*
 * A PictureBox that the mouse can drag. Its hit-test handling makes a press in the client area act
 * like a press on a title bar when the drag style is Arbitrarily. Every drag-related property
 * reads and writes one MouseDragMoveBasis, which the constructor creates for this control.
 */
namespace System.Windows.Forms
{
    using System.ComponentModel;
    using System.Diagnostics;

    /// <summary>
    /// 图片框控件，提供控件拖动。
    /// </summary>
    [ToolboxItem(true)]
    public class WinPictureBox : PictureBox
    {
        /// <summary>
        /// 鼠标拖动基础类。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MouseDragMoveBasis MDMB;

        /// <summary>
        /// 使用默认设置初始化 System.Windows.Forms.WinPictureBox 类的新实例。
        /// </summary>
        public WinPictureBox()
        {
            //实例化鼠标拖动控件基类。
            MDMB = new MouseDragMoveBasis(this);
        }

        /// <summary>
        /// 重写窗口进程方法。
        /// </summary>
        /// <param name="msg">处理窗口消息。</param>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WinForm.WM_NCHITTEST)//判断消息类型为命中测试。
            {
                // The base handler must run first so that msg.Result holds the normal hit-test
                // answer before it is inspected.
                base.WndProc(ref msg);//交由基类处理。

                // Only client-area hits are rewritten. Border and other results from the base stay
                // unchanged, and so does everything when the style is not Arbitrarily.
                if (MDMB.MouseDragMove == MouseDragMoveStyle.Arbitrarily && msg.Result == WinForm.HTCLIENT)//判断拖动方式为任意且坐标位置在客户区。
                {
                    msg.HWnd = Handle;//设置窗口句柄。
                    // Reporting HTCAPTION makes Windows treat a left-button press here as a
                    // title-bar drag, so the window moves without any mouse-move handling in this
                    // class.
                    msg.Result = WinForm.HTCAPTION;//窗口可处理性为标准标题栏区域。
                    return;
                }
            }
            else
                base.WndProc(ref msg);//交由基类处理。
        }

        /// <summary>
        /// 鼠标拖动控件属性。
        /// </summary>
        [
        Description("获取或设置指定 System.Windows.Forms.Control 中的的拖动方式。"),
        Browsable(false), Localizable(true), Category("MouseDragMoveStyle")
        ]
        public MouseDragMoveBasis DragMove
        {
            // The same helper instance serves the control's whole life, and the forwarding
            // properties below all go through it.
            get { return MDMB; }
        }

        /// <summary>
        /// 指定图像在图片框中的定位方式。
        /// </summary>
        [
        Category("MouseDragMoveStyle"), DefaultValue(typeof(PictureBoxSizeMode), "Normal"),
        Description("指定图像在 System.Windows.Forms.Control 中的定位方式。")
        ]
        public PictureBoxSizeMode FrameSizeMode
        {
            // The value is held on the drag helper rather than on PictureBox.SizeMode.
            get { return DragMove.FrameSizeMode; }
            set { DragMove.FrameSizeMode = value; }
        }

        /// <summary>
        /// 获取或设置鼠标按下左键时移动图片框样式。
        /// </summary>
        [
        Category("MouseDragMoveStyle"),
        Description("获取或设置鼠标按下左键时移动控件样式。"),
        DefaultValue(MouseDragMoveStyle.None)
        ]
        public virtual MouseDragMoveStyle MouseDragMove
        {
            // Setting Arbitrarily here is what turns on the hit-test rewrite in WndProc.
            get { return DragMove.MouseDragMove; }
            set { DragMove.MouseDragMove = value; }
        }

        /// <summary>
        /// 获取或设置鼠标按下左键时的鼠标样式。
        /// </summary>
        [AmbientValue(""), Category("MouseDragMoveStyle"), Description("获取或设置鼠标按下左键时的鼠标样式。")]
        public Cursor MouseMoveCursor
        {
            get { return DragMove.MouseMoveCursor; }
            set { DragMove.MouseMoveCursor = value; }
        }

        /// <summary>
        /// 获取或设置该控件的父控件是否为 System.Windows.Forms.Form 窗体。
        /// </summary>
        [
        Category("MouseDragMoveStyle"), DefaultValue(false),
        Description("获取或设置该控件的父控件是否为 System.Windows.Forms.Form 窗体。")
        ]
        public bool ParentIsForm
        {
            get { return DragMove.ParentIsForm; }
            set { DragMove.ParentIsForm = value; }
        }

        /// <summary>
        /// 获取窗口的标准标题栏区域的高度(单位：象素)。
        /// </summary>
        [Category("MouseDragMoveStyle"), DefaultValue(0), Description("获取窗口的标准标题栏区域的高度(单位：象素)")]
        public int TitleHeight
        {
            // This property is read-only, and its value comes entirely from the drag helper.
            get { return DragMove.TitleHeight; }
        }
    }
}
