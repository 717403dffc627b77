namespace System.Windows.Forms
{
    /// <summary>
    /// 窗口消息与命中测试的常量。
    /// </summary>
    internal static class WinForm
    {
        /// <summary>
        /// 命中测试消息。
        /// </summary>
        public const int WM_NCHITTEST = 0x84;

        /// <summary>
        /// 命中测试结果：客户区。
        /// </summary>
        public static readonly IntPtr HTCLIENT = (IntPtr)1;

        /// <summary>
        /// 命中测试结果：标题栏。
        /// </summary>
        public static readonly IntPtr HTCAPTION = (IntPtr)2;
    }
}
