/*
 * Event argument types for received data: the base class holds a byte array, and the subclass adds
 * the remote endpoint the data came from. Both values are set once in the constructor and exposed
 * read-only.
 */
using System;
using System.Net;

namespace Snail
{
    /// <summary>
    /// 字节数据
    /// </summary>
    public class BasisDataReceived : EventArgs
    {
        /// <summary>
        /// 字节数据
        /// </summary>
        /// <param name="data">字节数据</param>
        public BasisDataReceived(byte[] data)
        {
            // The array reference is stored as given, so Data returns the caller's own array and
            // any later change to it shows through.
            _data = data;
        }
        internal DateTime LastTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _data;
        /// <summary>
        /// 返回字节数据
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
        }
    }
    /// <summary>
    /// 接收到数据信息
    /// </summary>
    public class ReceivedDataEventArgs : BasisDataReceived
    {
        /// <summary>
        /// 接受到数据信息
        /// </summary>
        /// <param name="data">接受的字节数据</param>
        /// <param name="REP">已连接的服务器信息</param>
        public ReceivedDataEventArgs(byte[] data, EndPoint REP)
            : base(data)
        {
            _remoteEndPoint = REP;
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EndPoint _remoteEndPoint;
        /// <summary>
        /// 返回远程终结点
        /// </summary>
        public EndPoint RemoteEndPoint
        {
            get { return _remoteEndPoint; }
        }
    }
}
