using System;

namespace Snail.Remoting
{
    /// <summary>
    /// 表示处理广播回调事件的方法
    /// </summary>
    /// <param name="sender">广播的对象</param>
    /// <param name="e">广播的数据</param>
    public delegate void BroadCastCallbackHandler(object sender, BroadCastCallbackEventArgs e);

    /// <summary>
    /// 广播回调事件的数据
    /// </summary>
    [Serializable]
    public class BroadCastCallbackEventArgs : EventArgs
    {
        /// <summary>
        /// 广播的数据
        /// </summary>
        public string Data { get; set; }
    }

    /// <summary>
    /// 广播回调的对象
    /// </summary>
    public interface IBroadCastCallback
    {
        /// <summary>
        /// 收到广播时触发
        /// </summary>
        event BroadCastCallbackHandler CallbackBroad;

        /// <summary>
        /// 向所有订阅者广播数据
        /// </summary>
        /// <param name="sender">广播的对象</param>
        /// <param name="e">广播的数据</param>
        void OnCallbackBroad(object sender, BroadCastCallbackEventArgs e);
    }
}
