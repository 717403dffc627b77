using System;

namespace Snail
{
    /// <summary>
    /// 表示发生连接关闭事件的方法。
    /// </summary>
    /// <param name="sender">在其中定义此处理程序的类的实例。</param>
    /// <param name="e">事件数据。</param>
    public delegate void ConnectClosedHandler(object sender, EventArgs e);
}
