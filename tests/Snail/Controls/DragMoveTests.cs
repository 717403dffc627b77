using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    /// <summary>
    /// Tests in this collection run one after another, never in parallel, because each shows real
    /// forms and moves them.
    /// </summary>
    [Collection("SnailControls")]
    public class DragMoveTests
    {
        private class DragPanel : WinPanel
        {
            public void Drag(Point from, Point to)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        private class DragPicture : WinPictureBox
        {
            public Cursor DuringDrag;

            public void Drag(Point from, Point to)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                // The cursor is read between mouse down and move, so the test can check
                // MouseMoveCursor is shown only while dragging.
                this.DuringDrag = this.Cursor;
                this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void DraggingMovesTheControlOrItsFormAsTheStyleSays()
        {
            // Manual start position makes Show keep Location (50, 40), which the form drag below
            // is measured from.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 40) })
            {
                var panel = new DragPanel { Bounds = new Rectangle(10, 10, 100, 60), MouseDragMove = MouseDragMoveStyle.Arbitrarily };
                var picture = new DragPicture { Bounds = new Rectangle(200, 10, 60, 60), MouseDragMove = MouseDragMoveStyle.Arbitrarily, ParentIsForm = true, MouseMoveCursor = Cursors.SizeAll, FrameSizeMode = PictureBoxSizeMode.StretchImage };
                form.Controls.Add(panel);
                form.Controls.Add(picture);
                form.Show();

                // The drag moves by (30, 15), so the panel goes from (10, 10) to (40, 25).
                panel.Drag(new Point(20, 20), new Point(50, 35));
                Assert.Equal(new Point(40, 25), panel.Location);

                // With ParentIsForm the (20, 10) drag moves the form from (50, 40) to (70, 50),
                // and the picture stays where it is.
                picture.Drag(new Point(5, 5), new Point(25, 15));
                Assert.Equal(new Point(70, 50), form.Location);
                Assert.Equal(new Point(200, 10), picture.Location);
                Assert.Equal(Cursors.SizeAll, picture.DuringDrag);
                Assert.NotEqual(Cursors.SizeAll, picture.Cursor);
                Assert.Equal(PictureBoxSizeMode.StretchImage, picture.SizeMode);

                // 没有设置拖动方式时不动
                panel.MouseDragMove = MouseDragMoveStyle.None;
                panel.Drag(new Point(20, 20), new Point(90, 90));
                Assert.Equal(new Point(40, 25), panel.Location);
            }
        }
    }
}
