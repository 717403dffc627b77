using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// 鼠标拖动基础类：按住左键拖动时移动控件（或控件所在的窗体）。
    /// </summary>
    public class MouseDragMoveBasis
    {
        /// <summary>
        /// 被拖动的控件。
        /// </summary>
        private Control owner;

        /// <summary>
        /// 按下左键时鼠标在控件中的位置。
        /// </summary>
        private Point downPoint;

        /// <summary>
        /// 是否正在拖动。
        /// </summary>
        private bool dragging;

        /// <summary>
        /// 拖动前控件的鼠标样式。
        /// </summary>
        private Cursor ownerCursor;

        /// <summary>
        /// 图像的定位方式。
        /// </summary>
        private PictureBoxSizeMode frameSizeMode = PictureBoxSizeMode.Normal;

        /// <summary>
        /// 使用被拖动的控件初始化鼠标拖动基础类。
        /// </summary>
        /// <param name="owner">被拖动的控件。</param>
        public MouseDragMoveBasis(Control owner)
        {
            this.owner = owner;
            // Dragging is off until the caller sets a style.
            this.MouseDragMove = MouseDragMoveStyle.None;
            // These handlers are never detached, so the owner's events keep this instance alive as
            // long as the owner lives.
            owner.MouseDown += this.Owner_MouseDown;
            owner.MouseMove += this.Owner_MouseMove;
            owner.MouseUp += this.Owner_MouseUp;
        }

        /// <summary>
        /// 获取或设置鼠标按下左键时移动控件样式。
        /// </summary>
        public MouseDragMoveStyle MouseDragMove { get; set; }

        /// <summary>
        /// 获取或设置图像在控件中的定位方式（图片框时同时设置其 SizeMode）。
        /// </summary>
        public PictureBoxSizeMode FrameSizeMode
        {
            get
            {
                return this.frameSizeMode;
            }
            set
            {
                this.frameSizeMode = value;
                // Only a PictureBox receives the mode. For other controls the value is just
                // stored.
                PictureBox pictureBox = this.owner as PictureBox;
                if (pictureBox != null)
                {
                    pictureBox.SizeMode = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置鼠标按下左键拖动时的鼠标样式。
        /// </summary>
        public Cursor MouseMoveCursor { get; set; }

        /// <summary>
        /// 获取或设置拖动时是否移动控件所在的窗体。
        /// </summary>
        public bool ParentIsForm { get; set; }

        /// <summary>
        /// 获取控件所在窗体的标题栏区域的高度（单位：象素），没有窗体时为 0。
        /// </summary>
        public int TitleHeight
        {
            get
            {
                Form form = this.owner.FindForm();
                return form == null ? 0 : Snail.Universal.GetTitleHeight(form);
            }
        }

        /// <summary>
        /// 按下左键时开始拖动。
        /// </summary>
        private void Owner_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag, and only when a move style other than None is
            // chosen.
            if (e.Button != MouseButtons.Left || this.MouseDragMove == MouseDragMoveStyle.None)
            {
                return;
            }
            // This point is in owner client coordinates and is never updated while dragging. The
            // control moves by the same amount the mouse did, so the cursor stays at this point
            // inside it. Example: press at (10,5), move to (14,7), and the target shifts by (4,2).
            this.downPoint = e.Location;
            this.dragging = true;
            if (this.MouseMoveCursor != null)
            {
                // The previous cursor is saved only when a drag cursor is set. MouseUp restores it
                // only in that case.
                this.ownerCursor = this.owner.Cursor;
                this.owner.Cursor = this.MouseMoveCursor;
            }
        }

        /// <summary>
        /// 拖动时按鼠标移动的距离移动控件或窗体。
        /// </summary>
        private void Owner_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.dragging)
            {
                return;
            }
            // With ParentIsForm the whole form moves. When the owner sits on no form, the owner
            // itself moves. The delta still holds either way because the owner moves with its
            // form.
            Control target = this.ParentIsForm ? (this.owner.FindForm() ?? this.owner) : this.owner;
            target.Location = new Point(target.Left + e.X - this.downPoint.X, target.Top + e.Y - this.downPoint.Y);
        }

        /// <summary>
        /// 松开左键时结束拖动。
        /// </summary>
        private void Owner_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.dragging && this.ownerCursor != null)
            {
                this.owner.Cursor = this.ownerCursor;
                this.ownerCursor = null;
            }
            // Releasing any button ends the drag.
            this.dragging = false;
        }
    }
}
