namespace System.Windows.Forms
{
    /// <summary>
    /// 指定鼠标按下左键拖动时移动控件的方式。
    /// </summary>
    public enum MouseDragMoveStyle
    {
        /// <summary>
        /// 不移动。
        /// </summary>
        None,

        /// <summary>
        /// 随鼠标任意移动。
        /// </summary>
        Arbitrarily
    }
}
