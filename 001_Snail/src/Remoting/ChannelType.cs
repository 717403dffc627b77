namespace Snail.Remoting
{
    /// <summary>
    /// 远程处理通道的类型
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// TCP 通道
        /// </summary>
        Tcp
    }
}
