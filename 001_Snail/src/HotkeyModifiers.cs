namespace Snail
{
    /// <summary>
    /// 表示指定的热键组合键。
    /// </summary>
    public enum HotkeyModifiers
    {
        /// <summary>
        /// 无。
        /// </summary>
        None = 0,

        /// <summary>
        /// Alt。
        /// </summary>
        Alt = 1,

        /// <summary>
        /// Ctrl。
        /// </summary>
        Ctrl = 2,

        /// <summary>
        /// Shift。
        /// </summary>
        Shift = 4,

        /// <summary>
        /// Win。
        /// </summary>
        Win = 8,

        /// <summary>
        /// Ctrl+Alt。
        /// </summary>
        Ctrl_Alt = 3,

        /// <summary>
        /// Ctrl+Shift。
        /// </summary>
        Ctrl_Shift = 6,

        /// <summary>
        /// Shift+Alt。
        /// </summary>
        Shift_Alt = 5,

        /// <summary>
        /// Alt+Win。
        /// </summary>
        Alt_Win = 9,

        /// <summary>
        /// Ctrl+Shift+Alt。
        /// </summary>
        Ctrl_Shift_Alt = 7
    }
}
