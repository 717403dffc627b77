using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Snail.Winapi
{
    public class MouseControl
    {
        [DllImport("user32")]
        public static extern int GetCursorPos(ref PONITAPI p); //获得鼠标的当前位置

        [DllImport("user32")]
        public static extern int SetCursorPos(int x, int y); //设置鼠标位置

        [DllImport("user32", EntryPoint = "mouse_event")]
        public static extern int MouseEvent(
            int flags,
            int x,
            int y,
            int buttons,
            int extraInfo
        ); //模拟鼠标事件
        public struct PONITAPI
        {
            public int x;
            public int y;
        }; //说明用的数据结构

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_MOVE = 0x0001; // 移动鼠标
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_ABSOLUTE = 0x8000; // 把鼠标移到指定位置, 参数当成绝对位置
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002; // 按下鼠标左键
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_LEFTUP = 0x0004; // 释放鼠标左键
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008; // 按下鼠标右键
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_RIGHTUP = 0x0010; // 释放鼠标右键
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_MIDDLEDOWN = 0x0020; // 按下鼠标中键

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const int MOUSEEVENTF_MIDDLEUP = 0x0040; // 释放鼠标中键

    }
}
