/*
 * Extends TreeView with its own three-state check boxes, drawn as state images and stored per node
 * in a dictionary of TreeNodeState objects that is filled on first access. Clicking a node's state
 * icon toggles the node, copies the new value down to all descendants, and recomputes each
 * ancestor as checked, unchecked or indeterminate. The base check, mouse-move and node-click
 * events are handled inside the control and passed on to subscribers of the events that hide them.
 * This lets check events raised during a cascade, or between BeginLoad and EndLoad, be filtered
 * out. A helper also fills the tree with an assembly's namespaces and types.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace System.Windows.Forms
{
    [ToolboxItem(true)]
    public class TTreeView : TreeView
    {
        private IContainer components;
        /// <summary>
        /// Holds fifteen icons in groups of three, each ordered unchecked, checked, indeterminate.
        /// SetCheckState picks 0-2 for editable nodes, 6-8 for read-only nodes and 9-11 for
        /// disabled nodes, and the hover highlight uses 3-5 or 12-14.
        /// </summary>
        protected internal ImageList StateIconList;

        /// <summary>
        /// Loads the icon strip from the class resources and names each index. The key order must
        /// match the index arithmetic in SetCheckState and TTreeView_MouseMove, because those
        /// methods work with numeric indexes, not keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTreeView));
            this.StateIconList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // StateIconList
            // 
            this.StateIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateIconList.ImageStream")));
            this.StateIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateIconList.Images.SetKeyName(0, "Unchecked");
            this.StateIconList.Images.SetKeyName(1, "Checked");
            this.StateIconList.Images.SetKeyName(2, "Indeterminate");
            this.StateIconList.Images.SetKeyName(3, "Unchecked_F");
            this.StateIconList.Images.SetKeyName(4, "Checked_F");
            this.StateIconList.Images.SetKeyName(5, "Indeterminate_F");
            this.StateIconList.Images.SetKeyName(6, "Unchecked_R");
            this.StateIconList.Images.SetKeyName(7, "Checked_R");
            this.StateIconList.Images.SetKeyName(8, "Indeterminate_R");
            this.StateIconList.Images.SetKeyName(9, "Unchecked_E");
            this.StateIconList.Images.SetKeyName(10, "Checked_E");
            this.StateIconList.Images.SetKeyName(11, "Indeterminate_E");
            this.StateIconList.Images.SetKeyName(12, "Unchecked_RF");
            this.StateIconList.Images.SetKeyName(13, "Checked_RF");
            this.StateIconList.Images.SetKeyName(14, "Indeterminate_RF");
            // 
            // 树状图线条颜色
            // 
            this.LineColor = Color.Black;
            // 
            // 树状图状态图片列表
            // 
            this.StateImageList = this.StateIconList;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the live cache itself, so changes a caller makes to it act directly on the
        /// control's state lookups.
        /// </summary>
        public Dictionary<TreeNode, TreeNodeState> StateListTH
        {
            get
            {
                return NodeStateList;
            }
        }
        /// <summary>
        /// Kept out of the designer because InitializeComponent assigns the built-in icon strip,
        /// and the fixed index layout depends on it.
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public new ImageList StateImageList
        {
            get
            {
                return base.StateImageList;
            }
            set
            {
                base.StateImageList = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _OnCheckNodeCheck = false;

        /// <summary>
        /// When true, check events raised while a click cascades to children and parents reach
        /// AfterCheck and BeforeCheck subscribers; when false, only the clicked node's own change
        /// does.
        /// </summary>
        [Description("指示是否在更改所有子节点选中状态时触发 BeforeCheck 与 AfterCheck 事件。"), DefaultValue(false), Browsable(true)]
        public bool OnCheckNodeCheck
        {
            get { return _OnCheckNodeCheck; }
            set { _OnCheckNodeCheck = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _readonly = false;

        [Description("指示是否在更改所有子节点选中状态时触发 BeforeCheck 与 AfterCheck 事件。"), DefaultValue(false), Browsable(true)]
        public bool Readonly
        {
            get { return _readonly; }
            // Pushes the flag into the state of every node currently in the tree, recursively;
            // nodes added later are not touched by this setter.
            set { _readonly = value; SetShowCustomCheckBoxesReadonly(this.Nodes, value); }
        }

        /// <summary>
        /// 指示是否在树视图控件中的树节点旁显示系统复选框。
        /// </summary>
        [Description("指示是否在树视图控件中的树节点旁显示系统复选框。"), Category("外观"), DefaultValue(false)]
        public new bool CheckBoxes
        {
            get
            {
                return base.CheckBoxes;
            }
            set
            {
                // System and custom boxes exclude each other: turning this on turns
                // CustomCheckBoxes off, which also clears every node's state icon.
                if (value)
                    this.CustomCheckBoxes = false;
                base.CheckBoxes = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _showCheckBoxs = false;

        /// <summary>
        /// 指示是否在树视图控件中的树节点旁显示自定义复选框。
        /// </summary>
        [Description("指示是否在树视图控件中的树节点旁显示自定义复选框。"), Category("外观"), DefaultValue(false)]
        public bool CustomCheckBoxes
        {
            get
            {
                return _showCheckBoxs;
            }
            set
            {
                // Turning custom boxes on switches the system boxes off first; every node's icon
                // is then rebuilt from its cached state, or cleared when turning off.
                if (value)
                    base.CheckBoxes = false;
                _showCheckBoxs = value;
                SetShowCustomCheckBoxes(this.Nodes);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _focusedCursorEnabled = false;

        /// <summary>
        /// 指示是否在鼠标移动到树视图控件中的树节点时显示自定义复选框焦点。
        /// </summary>
        [Description("指示是否在鼠标移动到树视图控件中的树节点时显示自定义复选框焦点。"), Category("外观"), DefaultValue(false)]
        public bool FocusedCursorEnabled
        {
            get
            {
                // Hover highlighting only applies to custom boxes, so it reads as off whenever
                // they are off, whatever value was stored.
                if (!CustomCheckBoxes)
                    return false;
                return _focusedCursorEnabled;
            }
            set
            {
                _focusedCursorEnabled = value;
            }
        }

        /// <summary>
        /// 设置指定 TTreeView 的自定义复选框样式
        /// </summary>
        /// <param name="TNC">指定所有树节点</param>
        public void SetShowCustomCheckBoxes(TreeNodeCollection TNC)
        {
            // Walks the subtree depth first. With custom boxes off, the state icon is removed;
            // otherwise, reapplying the cached state redraws the matching icon.
            foreach (TreeNode node in TNC)
            {
                if (!CustomCheckBoxes)
                {
                    node.StateImageKey = null;
                }
                else
                {
                    this.SetCheckState(node, this.GetCheckState(node));
                }
                this.SetShowCustomCheckBoxes(node.Nodes);
            }
        }

        public void SetShowCustomCheckBoxesEnabled(TreeNodeCollection TNC, bool enabled)
        {
            foreach (TreeNode node in TNC)
            {
                // Goes through TreeNodeState's Enabled property for each node and all its
                // descendants, not through TNS_ENABLED as SetEnabled does.
                this.GetTNS(node).Enabled = enabled;
                this.SetShowCustomCheckBoxesEnabled(node.Nodes, enabled);
            }
        }

        public void SetShowCustomCheckBoxesReadonly(TreeNodeCollection TNC, bool Readonly)
        {
            foreach (TreeNode node in TNC)
            {
                this.GetTNS(node).Readonly = Readonly;
                this.SetShowCustomCheckBoxesReadonly(node.Nodes, Readonly);
            }
        }

        public static TreeNode GetRootNode(TreeNode node)
        {
            // Climbs Parent links recursively; a node that is already at the top is returned as
            // is.
            if (node.Parent == null)
                return node;
            return GetRootNode(node.Parent);
        }

        public void BeginLoad()
        {
            // While the flag is set, check-event forwarding, hover highlighting and click toggling
            // are suspended until EndLoad.
            this.IsLoad = true;
        }

        public void EndLoad()
        {
            EndLoad(this.Nodes);
        }

        public void EndLoad(TreeNode node)
        {
            // A null node only clears the load flag.
            EndLoad(node == null ? null : node.Nodes);
        }

        public void EndLoad(TreeNodeCollection nodes)
        {
            // Recomputes states while the flag is still raised, so the resulting check events are
            // not forwarded. The flag is cleared in every case, including a null collection or
            // system boxes.
            if (nodes != null && CustomCheckBoxes)
            {
                IsLoad = true;
                SetAllCheckState(nodes);
            }
            IsLoad = false;
        }

        private void SetAllCheckState(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Pre-order: roots take their state from their own Checked value, and each child
                // then copies its parent's Checked value. In a whole-tree pass, no parent is
                // indeterminate by the time its children are reached, so the skip only matters
                // when EndLoad starts under an indeterminate node.
                if (node.Parent == null)
                    this.SetCheckState(node, node.Checked ? CheckState.Checked : CheckState.Unchecked);
                else if (this.GetTNS(node.Parent).CheckState != CheckState.Indeterminate)
                    this.SetCheckState(node, node.Parent.Checked ? CheckState.Checked : CheckState.Unchecked);
                this.SetAllCheckState(node.Nodes);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int Index = 0;
        /// <summary>
        /// True between BeginLoad and EndLoad, and during EndLoad's recomputation; the handlers
        /// below return early while it is set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool IsLoad = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point Position = new Point(0, 0);
        /// <summary>
        /// Per-node custom state, created on demand by GetTNS; entries are removed only by this
        /// class's Remove method.
        /// </summary>
        internal Dictionary<TreeNode, TreeNodeState> NodeStateList = new Dictionary<TreeNode, TreeNodeState>();

        public TTreeView()
            : base()
        {
            InitializeComponent();
            this.ShowNodeToolTips = true;
            this.DMC = new MouseDragMoveBasis(this);
            // Handlers attach to the base events directly. The public events with the same names
            // are hidden by events that only store subscribers, so these handlers decide what
            // reaches those subscribers.
            base.MouseMove += TTreeView_MouseMove;
            base.AfterCheck += TTreeView_AfterCheck;
            base.BeforeCheck += TTreeView_BeforeCheck;
            base.NodeMouseClick += TTreeView_NodeMouseClick;
        }

        private void TTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // With custom boxes, nothing is forwarded while loading, and nothing while a click
            // cascade runs unless OnCheckNodeCheck is set; with system boxes, every event is
            // forwarded.
            if (this.CustomCheckBoxes)
            {
                if (IsLoad)
                    return;
                if ((!IsNodeMouseClick || OnCheckNodeCheck) && beforeCheckHandler != null)
                    beforeCheckHandler(sender, e);
            }
            else if (beforeCheckHandler != null)
                beforeCheckHandler(sender, e);
        }

        private void TTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Applies the same filtering as TTreeView_BeforeCheck to the after-check notification.
            if (this.CustomCheckBoxes)
            {
                if (IsLoad)
                    return;
                if (!IsNodeMouseClick || OnCheckNodeCheck)
                {
                    if (afterCheckHandler != null)
                        afterCheckHandler(sender, e);
                }
            }
            else if (afterCheckHandler != null)
                afterCheckHandler(sender, e);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TreeNode hoveredNode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool IsNodeMouseClick = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MouseDragMoveBasis DMC;

        private TreeViewEventHandler afterCheckHandler;
        private TreeViewCancelEventHandler beforeCheckHandler;
        private MouseEventHandler mouseMoveHandler;
        private TreeNodeMouseClickEventHandler nodeMouseClickHandler;

        /// <summary>
        /// Hides TreeView.AfterCheck: subscribers added through a TTreeView reference go to a
        /// private delegate fed by TTreeView_AfterCheck. A subscriber added through a
        /// TreeView-typed reference attaches to the base event and bypasses the filtering.
        /// </summary>
        public new event TreeViewEventHandler AfterCheck
        {
            add
            {
                afterCheckHandler += value;
            }
            remove
            {
                afterCheckHandler -= value;
            }
        }

        public new event TreeViewCancelEventHandler BeforeCheck
        {
            add
            {
                beforeCheckHandler += value;
            }
            remove
            {
                beforeCheckHandler -= value;
            }
        }

        public new event MouseEventHandler MouseMove
        {
            add
            {
                mouseMoveHandler += value;
            }
            remove
            {
                mouseMoveHandler -= value;
            }
        }

        public new event TreeNodeMouseClickEventHandler NodeMouseClick
        {
            add
            {
                nodeMouseClickHandler += value;
            }
            remove
            {
                nodeMouseClickHandler -= value;
            }
        }

        private void TTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            if (CustomCheckBoxes && FocusedCursorEnabled)
            {
                // Returning here while loading also skips forwarding the event to MouseMove
                // subscribers.
                if (IsLoad)
                    return;
                TreeNode node = GetMousePositionTreeNode(this);
                // Reapplies the previous node's cached state to restore its normal icon, so only
                // one node is highlighted at a time.
                if (hoveredNode != null)
                    SetCheckState(hoveredNode, GetCheckState(hoveredNode));
                if (node != null && this.GetEnabled(node))
                {
                    hoveredNode = node;
                    Index = node.StateImageIndex;
                    // Index mod 3 keeps the unchecked, checked or indeterminate position, +3 moves
                    // to the hover group, and read-only adds 9. For example, a checked read-only
                    // node at 7 becomes 7%3+3+9 = 13, and an editable checked node at 1 becomes 4.
                    node.StateImageIndex = node.StateImageIndex % 3 + 3 + (this.GetReadonly(node) ? 9 : 0);
                }
            }
            if (mouseMoveHandler != null)
                mouseMoveHandler(sender, e);
        }

        private void TTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (CustomCheckBoxes && (e.Button == MouseButtons.Left))
            {
                // The node bounds start after the optional image and the state icon, so
                // subtracting both widths gives the state icon's left edge. With no ImageList,
                // 16-pixel state icons and Bounds.Left 40, clicks are accepted for X from 24 to
                // 40.
                var ImagesSize = (this.ImageList != null ? this.ImageList.ImageSize.Width : 0) + (this.StateImageList != null ? this.StateImageList.ImageSize.Width : 0);
                if ((e.X - (e.Node.Bounds.Left - ImagesSize)) >= 0)
                {
                    if ((e.X - (e.Node.Bounds.Left - ImagesSize)) <= (this.StateImageList != null ? this.StateImageList.ImageSize.Width : 0))
                    {
                        if (IsLoad)
                            return;
                        if (this.GetEnabled(e.Node) && !this.GetReadonly(e.Node))
                        {
                            // A checked node toggles to unchecked; anything else, indeterminate
                            // included, toggles to checked. The node's own Checked change happens
                            // before the cascade flag is raised, so its check events pass the
                            // filter.
                            Index = (this.GetCheckState(e.Node) == CheckState.Checked ? 0 : 1);
                            e.Node.Checked = Index == 1;
                            IsNodeMouseClick = true;
                            this.SetCheckState(e.Node, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
                            // Cascading down first, then up, means parents are recomputed from
                            // children that already hold the new value.
                            this.SetSubTreeNodeState(e.Node);
                            this.SetParentTreeNodeState(e.Node);
                        }
                        IsNodeMouseClick = false;
                    }
                }
            }
            if (nodeMouseClickHandler != null)
                nodeMouseClickHandler(sender, e);
        }

        public static TreeNode GetMousePositionTreeNode(TreeView tView)
        {
            // Converts the screen cursor position to client coordinates; GetNodeAt yields null
            // when no node is under the cursor.
            return tView.GetNodeAt(tView.PointToClient(MousePosition));
        }

        /// <summary>
        /// 获取当前选中的节点的状态信息
        /// </summary>
        [Browsable(false)]
        public TreeNodeState SelectedNodeState
        {
            get
            {
                // Null with no selection; otherwise the node's state entry, created on first
                // access.
                return this.SelectedNode == null ? null : this.GetTNS(this.SelectedNode);
            }
        }

        /// <summary>
        /// 设置所有子节点状态
        /// </summary>
        public void SetSubTreeNodeState(TreeNode node)
        {
            if (node == null) return;
            // Every descendant copies the given node's Checked value and its cached state,
            // indeterminate included, depth first.
            foreach (TreeNode treeNode in node.Nodes)
            {
                treeNode.Checked = node.Checked;
                this.SetCheckState(treeNode, this.GetCheckState(node));
                this.SetSubTreeNodeState(treeNode);
            }
        }

        /// <summary>
        /// 设置父节点状态
        /// </summary>
        public void SetParentTreeNodeState(TreeNode node)
        {
            if (node == null || node.Parent == null) return;
            TreeNode parent = node.Parent;
            // Each child counts once for Checked being true and once more for a cached Checked
            // state. A fully checked child scores 2, an indeterminate one 1 (its Checked is true
            // when custom boxes are on), and an unchecked one 0.
            int i = 0;
            foreach (TreeNode treeNode in parent.Nodes)
            {
                if (treeNode.Checked)
                    i++;
                if (this.GetTNS(treeNode).CheckState == CheckState.Checked)
                    i++;
            }
            // For example, three children with one checked and two unchecked give i = 2, which is
            // below 3*2 = 6, so the parent becomes indeterminate. All three checked give 6, so the
            // parent becomes checked. An indeterminate parent keeps Checked true.
            if (i == 0)
            {
                parent.Checked = false;
                this.SetCheckState(parent, CheckState.Unchecked);
            }
            else if (i < parent.Nodes.Count * 2)
            {
                parent.Checked = true;
                this.SetCheckState(parent, CheckState.Indeterminate);
            }
            else if (i == parent.Nodes.Count * 2)
            {
                parent.Checked = true;
                this.SetCheckState(parent, CheckState.Checked);
            }
            // Repeats for the parent so the change ripples up; recursion ends at a node without a
            // parent.
            this.SetParentTreeNodeState(node.Parent);
        }

        public void Remove(TreeNode node)
        {
            if(NodeStateList.ContainsKey(node))
                NodeStateList.Remove(node);
            node.Remove();
        }

        public TreeNodeState GetTNS(TreeNode node)
        {
            // Every getter and setter here works on any node, since a missing state is created on
            // first lookup and kept in the cache.
            if (!NodeStateList.ContainsKey(node))
                NodeStateList.Add(node, new TreeNodeState(this, node));
            return NodeStateList[node];
        }

        /// <summary>
        /// 取得指定树节点的状态值
        /// </summary>
        public CheckState GetCheckState(TreeNode node)
        {
            return this.GetTNS(node).CheckState;
        }

        public bool GetReadonly(TreeNode node)
        {
            return this.GetTNS(node).Readonly;
        }

        public bool GetEnabled(TreeNode node)
        {
            return this.GetTNS(node).Enabled;
        }

        public void SetCheckState(TreeNode node, CheckState state)
        {
            TreeNodeState TNS = this.GetTNS(node);
            TNS.TNS_CHECKSTATE = state;
            // With custom boxes on, Checked mirrors the state and treats indeterminate as checked,
            // which SetParentTreeNodeState's counting relies on.
            if (this.CustomCheckBoxes)
            {
                node.Checked = TNS.CheckState == CheckState.Unchecked ? false : true;
            }
            // Disabled wins over read-only. For example, a disabled checked node gets 10, an
            // enabled read-only checked node 7, and an editable one 1.
            switch (state)
            {
                case CheckState.Checked:
                    node.StateImageIndex = !TNS.Enabled ? 10 : (TNS.Readonly ? 7 : 1);
                    break;
                case CheckState.Unchecked:
                    node.StateImageIndex = !TNS.Enabled ? 9 : (TNS.Readonly ? 6 : 0);
                    break;
                case CheckState.Indeterminate:
                    node.StateImageIndex = !TNS.Enabled ? 11 : (TNS.Readonly ? 8 : 2);
                    break;
            }
        }

        public void SetReadonly(TreeNode node, bool readOnly)
        {
            TreeNodeState TNS = this.GetTNS(node);
            TNS.TNS_READONLY = readOnly;
            // Redraws only the icon, from the unchanged check state, using SetCheckState's table;
            // Checked is not touched.
            switch (TNS.CheckState)
            {
                case CheckState.Checked:
                    node.StateImageIndex = !TNS.Enabled ? 10 : (TNS.Readonly ? 7 : 1);
                    break;
                case CheckState.Unchecked:
                    node.StateImageIndex = !TNS.Enabled ? 9 : (TNS.Readonly ? 6 : 0);
                    break;
                case CheckState.Indeterminate:
                    node.StateImageIndex = !TNS.Enabled ? 11 : (TNS.Readonly ? 8 : 2);
                    break;
            }
        }

        public void SetEnabled(TreeNode node, bool enabled)
        {
            TreeNodeState TNS = this.GetTNS(node);
            TNS.TNS_ENABLED = enabled;
            // Same redraw as SetReadonly, so disabling shows the icons at 9-11 without changing
            // the check state.
            switch (TNS.CheckState)
            {
                case CheckState.Checked:
                    node.StateImageIndex = !TNS.Enabled ? 10 : (TNS.Readonly ? 7 : 1);
                    break;
                case CheckState.Unchecked:
                    node.StateImageIndex = !TNS.Enabled ? 9 : (TNS.Readonly ? 6 : 0);
                    break;
                case CheckState.Indeterminate:
                    node.StateImageIndex = !TNS.Enabled ? 11 : (TNS.Readonly ? 8 : 2);
                    break;
            }
        }

        private void LoadAssemblyView(string name, Type type, TreeNode node)
        {
            TreeNode childNode = null;
            // Takes the segment before the first dot: "A.B.C" gives node A, then a recursion on
            // "B.C" under it, ending in leaf C. FullName joins nested types with '+', so their
            // names stay one leaf segment.
            string nodeName = name.Contains(".") ? name.Substring(0, name.IndexOf(".")) : name;
            // Nodes are matched by Name, so types in the same namespace share one namespace node.
            if (!node.Nodes.ContainsKey(nodeName))
            {
                childNode = new TreeNode(nodeName);
                childNode.Name = nodeName;
            }
            else
                childNode = node.Nodes.Find(nodeName, false)[0];
            if (name.Contains("."))
            {
                childNode.ImageKey = "Namespace.png";
                childNode.SelectedImageKey = childNode.ImageKey;
                this.LoadAssemblyView(name.Substring(name.IndexOf(".") + 1), type, childNode);
            }
            else
            {
                // Later matches overwrite earlier ones: a generic class ends as GenericType, and a
                // delegate, which is also a class, ends as Delegate.
                if (type.IsInterface)
                    childNode.ImageKey = "Interface";
                if (type.IsClass)
                    childNode.ImageKey = "Class";
                if (type.IsEnum)
                    childNode.ImageKey = "Enum";
                if (type.IsGenericType)
                    childNode.ImageKey = "GenericType";
                if (Snail.Universal.GetTypeIsDelegate(type))
                    childNode.ImageKey = "Delegate";
                childNode.ImageKey += ".png";
                childNode.SelectedImageKey = childNode.ImageKey;
                childNode.ToolTipText = type.FullName;
            }
            // A new node is attached only after its subtree is built; a node found by name is not
            // added twice.
            if (!node.Nodes.ContainsKey(nodeName))
                node.Nodes.Add(childNode);
        }

        public void LoadAssemblyView(System.IO.FileInfo file)
        {
            // Types are read before BeginLoad, so an exception from loading the file or its types
            // leaves the load flag unset.
            Type[] types = System.Reflection.Assembly.LoadFile(file.FullName).GetTypes();
            this.BeginLoad();
            TreeNode fileNode = new TreeNode(file.Name);
            fileNode.Name = file.Name;
            fileNode.ImageKey = "Library.png";
            fileNode.SelectedImageKey = fileNode.ImageKey;
            fileNode.ToolTipText = file.FullName;
            foreach (Type type in types)
            {
                this.LoadAssemblyView(type.FullName, type, fileNode);
            }
            // The finished subtree is added in one step, and EndLoad then computes check states
            // across the whole tree.
            this.Nodes.Add(fileNode);
            this.EndLoad();
        }
    }
}
