namespace Snail
{
    /// <summary>
    /// 表示用于处理建立双通道连接中回调的方法。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">事件数据。</param>
    public delegate void DualCallbackHandler(object sender, DualCallbackEventArgs e);
}
