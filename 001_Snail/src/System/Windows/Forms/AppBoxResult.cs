namespace System.Windows.Forms
{
    /// <summary>
    /// 表示消息框、输入框返回的结果。
    /// </summary>
    public class AppBoxResult
    {
        /// <summary>
        /// 获取或设置对话框返回的按钮结果。
        /// </summary>
        public DialogResult DResult { get; set; }

        /// <summary>
        /// 获取或设置“不再显示对话框”复选框是否选中。
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 获取或设置输入框中输入的文本。
        /// </summary>
        public string InputText { get; set; }
    }
}
