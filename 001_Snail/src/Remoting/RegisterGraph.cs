using System;

namespace Snail.Remoting
{
    /// <summary>
    /// 远程对象的注册方式
    /// </summary>
    public enum RegisterMode
    {
        /// <summary>
        /// 客户端激活
        /// </summary>
        Client,
        /// <summary>
        /// 服务器激活，每次调用创建新实例
        /// </summary>
        SingleCall,
        /// <summary>
        /// 服务器激活，所有调用共享同一实例
        /// </summary>
        Singleton
    }

    /// <summary>
    /// 代理通道的取得对象的模式
    /// </summary>
    public enum DataProxyChannelMode
    {
        /// <summary>
        /// 从本地程序集创建对象
        /// </summary>
        Localhost,
        /// <summary>
        /// 从远程服务器取得对象
        /// </summary>
        Remote
    }

    /// <summary>
    /// 远程对象的注册项（providers 文件中的 add 节点）
    /// </summary>
    public class RegisterGraph
    {
        /// <summary>
        /// 对象的地址（相对于服务器），客户端激活时为空
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 对象的注册方式
        /// </summary>
        public RegisterMode RegisterMode { get; set; }

        /// <summary>
        /// 对象的类型
        /// </summary>
        public Type Type { get; set; }
    }
}
