using System;
using System.Runtime.InteropServices;

namespace Snail.Winapi
{
    /// <summary>
    /// user32.dll中窗体菜单相关的API。
    /// </summary>
    public static class Form
    {
        /// <summary>
        /// Thin user32 imports. Callers supply live window and menu handles, and the RemoveMenu
        /// flags decide whether nPosition is a position or a command id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert); //获取系统菜单句柄

        [DllImport("user32.dll")]
        public static extern int GetMenuItemCount(IntPtr hMenu); //获取菜单项数量

        [DllImport("user32.dll")]
        public static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags); //删除菜单项
    }
}
