using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    [Collection("SnailControls")]
    public class TTreeViewTests
    {
        /// <summary>
        /// 像用户一样点节点的状态图标（NodeMouseClick 的坐标落在状态图标上）。
        /// </summary>
        private class ClickTree : TTreeView
        {
            public void ClickBox(TreeNode node)
            {
                // Four pixels into the state image, which sits just left of the node bounds, so
                // the click lands on the box and not on the text.
                int x = node.Bounds.Left - this.StateImageList.ImageSize.Width + 4;
                this.OnNodeMouseClick(new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, x, node.Bounds.Top + 4));
            }
        }

        private static ClickTree NewTree(Form form)
        {
            var tree = new ClickTree { CustomCheckBoxes = true, Dock = DockStyle.Fill };
            form.Controls.Add(tree);
            form.Show();
            return tree;
        }

        [Fact]
        public void ClickingBoxesPropagatesToChildrenAndParents()
        {
            using (var form = new Form())
            {
                ClickTree tree = NewTree(form);
                TreeNode rooms = tree.Nodes.Add("客房");
                TreeNode r101 = rooms.Nodes.Add("101"), r102 = rooms.Nodes.Add("102"), r103 = rooms.Nodes.Add("103");
                TreeNode hall = tree.Nodes.Add("餐厅");
                TreeNode a1 = hall.Nodes.Add("A1"), a2 = hall.Nodes.Add("A2");
                tree.ExpandAll();
                tree.SetShowCustomCheckBoxes(tree.Nodes);
                tree.SetReadonly(r103, true);
                var events = new List<string>();
                tree.AfterCheck += (s, e) => events.Add(e.Node.Text);

                tree.ClickBox(rooms);
                // Clicking a parent checks all its children, read-only ones included. AfterCheck
                // is raised only for the clicked node.
                Assert.All(new[] { rooms, r101, r102, r103 }, n => Assert.Equal(CheckState.Checked, tree.GetCheckState(n)));
                Assert.Equal(new[] { "客房" }, events);
                // The expected state images are 1 for checked, 2 for indeterminate, 7 for
                // read-only checked, 9 for disabled unchecked and 10 for disabled checked.
                Assert.Equal(1, rooms.StateImageIndex);
                Assert.Equal(7, r103.StateImageIndex);

                tree.ClickBox(r101);
                Assert.Equal(CheckState.Unchecked, tree.GetCheckState(r101));
                Assert.Equal(CheckState.Indeterminate, tree.GetCheckState(rooms));
                Assert.Equal(2, rooms.StateImageIndex);

                // 只读节点点了不变
                tree.ClickBox(r103);
                Assert.Equal(CheckState.Checked, tree.GetCheckState(r103));

                // One of two children checked makes the parent indeterminate, and both make it
                // checked.
                tree.ClickBox(a1);
                Assert.Equal(CheckState.Indeterminate, tree.GetCheckState(hall));
                tree.ClickBox(a2);
                Assert.Equal(CheckState.Checked, tree.GetCheckState(hall));
                // Parents changed by propagation (rooms, hall) raise no AfterCheck; only clicked
                // nodes do.
                Assert.Equal(new[] { "客房", "101", "A1", "A2" }, events);
            }
        }

        [Fact]
        public void DisabledNodesIgnoreClicksAndCascadeEventsFollowOnCheckNodeCheck()
        {
            using (var form = new Form())
            {
                ClickTree tree = NewTree(form);
                TreeNode root = tree.Nodes.Add("root");
                TreeNode child = root.Nodes.Add("c");
                tree.ExpandAll();
                tree.SetShowCustomCheckBoxes(tree.Nodes);
                // A disabled node ignores its own click but still follows its parent.
                tree.GetTNS(child).Enabled = false;
                Assert.Equal(9, child.StateImageIndex);
                tree.ClickBox(child);
                Assert.Equal(CheckState.Unchecked, tree.GetCheckState(child));

                var events = new List<string>();
                tree.AfterCheck += (s, e) => events.Add(e.Node.Text);
                // With this set, the cascade to children raises AfterCheck for each child too.
                tree.OnCheckNodeCheck = true;
                tree.ClickBox(root);
                Assert.Contains("c", events);
                Assert.Equal(10, child.StateImageIndex);
            }
        }

        [Fact]
        public void EveryProgrammaticCheckChangeRaisesItsEvents()
        {
            using (var form = new Form())
            {
                ClickTree tree = NewTree(form);
                TreeNode node = tree.Nodes.Add("101");
                tree.SetShowCustomCheckBoxes(tree.Nodes);
                int before = 0, after = 0;
                tree.BeforeCheck += (s, e) => before++;
                tree.AfterCheck += (s, e) => after++;
                // Every assignment raises BeforeCheck and AfterCheck once, three changes giving
                // three of each.
                node.Checked = true;
                node.Checked = false;
                node.Checked = true;
                Assert.Equal(3, after);
                Assert.Equal(3, before);
            }
        }

        [Fact]
        public void EndLoadMakesEveryLevelFollowItsParent()
        {
            using (var form = new Form())
            {
                ClickTree tree = NewTree(form);
                // During loading nothing propagates. EndLoad then sets every level from its
                // parent, top down.
                tree.BeginLoad();
                TreeNode checkedRoot = tree.Nodes.Add("r1");
                TreeNode child = checkedRoot.Nodes.Add("c");
                TreeNode grandChild = child.Nodes.Add("g");
                checkedRoot.Checked = true;
                TreeNode uncheckedRoot = tree.Nodes.Add("r2");
                TreeNode checkedChild = uncheckedRoot.Nodes.Add("c");
                checkedChild.Checked = true;
                tree.EndLoad();
                Assert.All(new[] { checkedRoot, child, grandChild }, n => Assert.Equal(CheckState.Checked, tree.GetCheckState(n)));
                // A child checked under an unchecked root is cleared by EndLoad, including its
                // Checked property.
                Assert.Equal(CheckState.Unchecked, tree.GetCheckState(checkedChild));
                Assert.False(checkedChild.Checked);
            }
        }

        [Fact]
        public void LoadAssemblyViewListsNamespacesAndTypes()
        {
            using (var form = new Form())
            {
                ClickTree tree = NewTree(form);
                // The test loads the assembly that holds TTreeView itself, so the asserted names
                // below are known.
                tree.LoadAssemblyView(new FileInfo(typeof(TTreeView).Assembly.Location));
                TreeNode library = tree.Nodes["Snail.Util.dll"];
                Assert.Equal("Library.png", library.ImageKey);
                TreeNode forms = library.Nodes["System"].Nodes["Windows"].Nodes["Forms"];
                Assert.Equal("Namespace.png", forms.ImageKey);
                Assert.Equal("Class.png", forms.Nodes["TTreeView"].ImageKey);
                Assert.Equal("System.Windows.Forms.TTreeView", forms.Nodes["TTreeView"].ToolTipText);
                Assert.Equal("Enum.png", forms.Nodes["MouseDragMoveStyle"].ImageKey);
                Assert.Equal("Delegate.png", library.Nodes["Snail"].Nodes["RunDelegate"].ImageKey);

                // 不是程序集的文件：调用抛出，之后勾选照常引发事件
                string notes = Path.Combine(Path.GetTempPath(), "rooms-notes-" + Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllText(notes, "101 已退房");
                try
                {
                    Assert.Throws<BadImageFormatException>(() => tree.LoadAssemblyView(new FileInfo(notes)));
                }
                finally
                {
                    File.Delete(notes);
                }
                var events = new List<string>();
                tree.AfterCheck += (s, e) => events.Add(e.Node.Text);
                // A failed load must not break the tree: checking a node still raises AfterCheck.
                library.Checked = true;
                Assert.Equal(new[] { "Snail.Util.dll" }, events);
            }
        }
    }
}
