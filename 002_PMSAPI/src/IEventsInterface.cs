using System;
using System.Runtime.InteropServices;

namespace PMSAPI
{
    /// <summary>
    /// 事件回调源
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("00123456-ABCD-EF00-0000-012345678888")]
    public interface IEventsInterface
    {
        #region 接口简化
        /// <summary>
        /// 打印完毕
        /// </summary>
        /// <param name="obj">任意对象</param>
        /// <param name="success">是否成功</param>
        /// <param name="msg">信息</param>
        [DispId(1)]
        void PrintEnd(object obj, bool success, string msg);

        /// <summary>
        /// 身份证回调
        /// </summary>
        /// <param name="sender">发送的对象</param>
        /// <param name="json">返回信息</param>
        /// <param name="info">解析后的信息</param>
        [DispId(2)]
        void OnScanningIDCard(object sender, string json, string info);
        #endregion

        #region ClientObject

        /// <summary>
        /// 连接成功
        /// </summary>
        /// <param name="sender">发送源</param>
        /// <param name="e">参数</param>
        [DispId(51)]
        void Opened(object sender, EventArgs e);

        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="sender">发送源</param>
        /// <param name="e">参数</param>
        [DispId(52)]
        void Heartbeat(object sender, EventArgs e);
        #endregion
    }
}
