namespace Snail
{
    /// <summary>
    /// 有关shell32.dll中SHGetFileInfo的特性标志。
    /// </summary>
    public enum SHGFI
    {
        /// <summary>
        /// 请求图标标志。
        /// </summary>
        SHGFI_ICON = 0x000000100,

        /// <summary>
        /// 大图标。
        /// </summary>
        SHGFI_LARGEICON = 0x000000000,

        /// <summary>
        /// 指示dwFileAttributes指定的属性为文件属性。
        /// </summary>
        SHGFI_USEFILEATTRIBUTES = 0x000000010,
    }
}
