namespace System.Windows.Forms
{
    /// <summary>
    /// 表示 System.Windows.Forms.TTreeView 中一个树节点的状态（选中状态、只读、启用）。
    /// </summary>
    public class TreeNodeState
    {
        /// <summary>
        /// 节点所在的树视图。
        /// </summary>
        private TTreeView treeView;

        /// <summary>
        /// 状态所属的树节点。
        /// </summary>
        private TreeNode node;

        /// <summary>
        /// 节点的选中状态。
        /// </summary>
        internal CheckState TNS_CHECKSTATE;

        /// <summary>
        /// 节点是否只读。
        /// </summary>
        internal bool TNS_READONLY;

        /// <summary>
        /// 节点是否启用，默认为启用。
        /// </summary>
        internal bool TNS_ENABLED = true;

        /// <summary>
        /// 使用树视图与树节点初始化节点状态，选中状态取自节点的 Checked。
        /// </summary>
        /// <param name="treeView">节点所在的树视图。</param>
        /// <param name="node">状态所属的树节点。</param>
        public TreeNodeState(TTreeView treeView, TreeNode node)
        {
            this.treeView = treeView;
            this.node = node;
            this.TNS_CHECKSTATE = node.Checked ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// 获取或设置节点是否启用，设置时更新节点的状态图标。
        /// </summary>
        public bool Enabled
        {
            get { return this.TNS_ENABLED; }
            set { this.treeView.SetEnabled(this.node, value); }
        }

        /// <summary>
        /// 获取或设置节点是否只读，设置时更新节点的状态图标。
        /// </summary>
        public bool Readonly
        {
            get { return this.TNS_READONLY; }
            set { this.treeView.SetReadonly(this.node, value); }
        }

        /// <summary>
        /// 获取节点的选中状态。
        /// </summary>
        public CheckState CheckState
        {
            get { return this.TNS_CHECKSTATE; }
        }
    }
}
