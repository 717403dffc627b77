using System;
using System.Runtime.InteropServices;

namespace Snail
{
    /// <summary>
    /// shell32.dll中SHGetFileInfo返回的文件信息。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Field order and sizes must match the native struct. 260 is MAX_PATH, and CharSet.Auto
        /// selects the wide-character layout on Unicode Windows.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
