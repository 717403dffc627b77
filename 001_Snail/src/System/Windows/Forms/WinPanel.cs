/*
 * A Panel whose drag behaviour lives in a MouseDragMoveBasis created for it in the constructor;
 * the designer-visible properties read and write that object's settings. When the drag style is
 * Arbitrarily, the hit-test message is rewritten so that presses on the client area are treated as
 * presses on a caption.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace System.Windows.Forms
{
    [ToolboxItem(true)]
    public class WinPanel : Panel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MouseDragMoveBasis MDMB;

        public WinPanel()
            : base()
        {
            MDMB = new MouseDragMoveBasis(this);
        }

        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WinForm.WM_NCHITTEST)
            {
                // The base runs first, so only a plain client-area result is replaced; borders and
                // other regions keep the answer the base computed.
                base.WndProc(ref msg);
                if (MDMB.MouseDragMove == MouseDragMoveStyle.Arbitrarily && msg.Result == WinForm.HTCLIENT)
                {
                    msg.HWnd = this.Handle;
                    // Reporting HTCAPTION makes the system handle a left-button drag on the client
                    // area as moving the window.
                    msg.Result = WinForm.HTCAPTION;
                }
            }
            else
                base.WndProc(ref msg);
        }

        /// <summary>
        /// Exposes the shared drag-behaviour object; it is hidden from the property grid, and its
        /// settings appear through the forwarding properties below.
        /// </summary>
        [Category("MouseDragMoveStyle"), Localizable(true), Browsable(false)]
        [Description("获取或设置指定 System.Windows.Forms.Control 中的的拖动方式。")]
        public MouseDragMoveBasis DragMove
        {
            get
            {
                return MDMB;
            }
        }

        [Description("指定图像在 System.Windows.Forms.Control 中的定位方式。"), DefaultValue(PictureBoxSizeMode.Normal), Category("MouseDragMoveStyle")]
        public PictureBoxSizeMode FrameSizeMode
        {
            get
            {
                return DragMove.FrameSizeMode;
            }
            set
            {
                DragMove.FrameSizeMode = value;
            }
        }

        [Description("获取或设置鼠标按下左键时移动控件样式。"), DefaultValue(MouseDragMoveStyle.None), Category("MouseDragMoveStyle")]
        public virtual MouseDragMoveStyle MouseDragMove
        {
            get
            {
                return DragMove.MouseDragMove;
            }
            set
            {
                DragMove.MouseDragMove = value;
            }
        }

        [Description("获取或设置鼠标按下左键时的鼠标样式。"), Category("MouseDragMoveStyle"), AmbientValue("")]
        public Cursor MouseMoveCursor
        {
            get
            {
                return DragMove.MouseMoveCursor;
            }
            set
            {
                DragMove.MouseMoveCursor = value;
            }
        }

        [Category("MouseDragMoveStyle"), Description("获取或设置该控件的父控件是否为 System.Windows.Forms.Form 窗体。"), DefaultValue(false)]
        public bool ParentIsForm
        {
            get
            {
                return DragMove.ParentIsForm;
            }
            set
            {
                DragMove.ParentIsForm = value;
            }
        }

        /// <summary>
        /// Read-only here; the value is reported by the drag-behaviour object.
        /// </summary>
        [DefaultValue(0), Description("获取窗口的标准标题栏区域的高度(单位：象素)"), Category("MouseDragMoveStyle")]
        public int TitleHeight
        {
            get
            {
                return DragMove.TitleHeight;
            }
        }
    }
}
