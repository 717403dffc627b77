using System;

namespace Snail
{
    /// <summary>
    /// 为建立双通道连接中的回调提供数据。
    /// </summary>
    [Serializable]
    public class DualCallbackEventArgs : EventArgs
    {
    }
}
