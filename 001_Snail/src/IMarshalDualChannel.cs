namespace Snail
{
    /// <summary>
    /// 表示建立双通道相互间的远程调用。
    /// </summary>
    public interface IMarshalDualChannel
    {
        /// <summary>
        /// 表示用于处理建立双通道连接中回调的事件。
        /// </summary>
        event DualCallbackHandler DualCallback;

        /// <summary>
        /// 激发 Snail.IMarshalDualChannel.DualCallback 事件。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">事件数据。</param>
        void OnDualCallback(object sender, DualCallbackEventArgs e);
    }
}
