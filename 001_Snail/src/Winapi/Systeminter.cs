using System;
using System.Runtime.InteropServices;

namespace Snail.Winapi
{
    /// <summary>
    /// shell32.dll、user32.dll中的系统交互API。
    /// </summary>
    public static class Systeminter
    {
        /// <summary>
        /// CharSet.Auto picks the Unicode entry point. cbFileInfo must equal the marshalled size of
        /// SHFILEINFO.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags); //获取文件信息

        [DllImport("user32.dll")]
        public static extern bool MessageBeep(uint uType); //播放系统提示音
    }
}
