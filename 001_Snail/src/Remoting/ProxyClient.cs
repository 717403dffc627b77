using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Snail.Remoting
{
    /// <summary>
    /// 远程处理的客户端代理：通过通道从远程服务器创建客户端激活对象（CreateInstance）或取得服务器激活对象（CreateObject）。
    /// 地址 url 相对于服务器（如 "Counter.rem"），未指定时使用 ApplicationName。
    /// </summary>
    public abstract class ProxyClient : BasisProxy
    {
        /// <summary>
        /// 远程处理的客户端代理 - 构造函数
        /// </summary>
        /// <param name="address">远程服务器的地址</param>
        /// <param name="port">远程服务器的端口</param>
        protected ProxyClient(string address, int port)
        {
            pMachineName = address;
            pChannelPort = port;
        }

        /// <summary>
        /// 注册客户端通道（端口 0 同时接收服务器的回调）
        /// </summary>
        protected virtual void Connect()
        {
            if (_channel != null)
                return;
            IDictionary properties = new Hashtable();
            properties["name"] = ChannelName;
            properties["port"] = 0;
            _channel = new TcpChannel(properties, ClientFormatterSinkProvider, ServerFormatterSinkProvider);
            ChannelServices.RegisterChannel(_channel, false);
        }

        /// <summary>
        /// 取得远程服务器上指定地址的完整 URL
        /// </summary>
        /// <param name="url">相对于服务器的地址</param>
        /// <returns>完整的 URL</returns>
        protected virtual string GetUrl(string url)
        {
            Connect();
            return ChannelMode.ToString().ToLower() + "://" + MachineName + ":" + ChannelPort + "/" + url;
        }

        /// <summary>
        /// 释放对象并注销通道
        /// </summary>
        public override void Dispose()
        {
            if (_channel != null)
            {
                ChannelServices.UnregisterChannel(_channel);
                _channel = null;
            }
            base.Dispose();
        }

        private object Instance(string url, Type type, object[] args)
        {
            return SysActivator.CreateInstance(type, args, GetUrl(url));
        }

        private object Object(string url, Type type)
        {
            return SysActivator.CreateObject(type, GetUrl(url));
        }

        public virtual T CreateInstance<T>() { return (T)Instance(ApplicationName, typeof(T), null); }
        public virtual T CreateInstance<T>(string url) { return (T)Instance(url, typeof(T), null); }
        public virtual object CreateInstance(string url) { return Instance(url, typeof(MarshalByRefObject), null); }
        public virtual T CreateInstance<T>(Type type) { return (T)Instance(ApplicationName, type, null); }
        public virtual T CreateInstance<T>(params object[] args) { return (T)Instance(ApplicationName, typeof(T), args); }
        public virtual object CreateInstance(Type type) { return Instance(ApplicationName, type, null); }
        public virtual T CreateInstance<T>(string url, params object[] args) { return (T)Instance(url, typeof(T), args); }
        public virtual T CreateInstance<T>(string url, Type type) { return (T)Instance(url, type, null); }
        public virtual object CreateInstance(string url, Type type) { return Instance(url, type, null); }
        public virtual object CreateInstance(string url, params object[] args) { return Instance(url, typeof(MarshalByRefObject), args); }
        public virtual object CreateInstance(Type type, params object[] args) { return Instance(ApplicationName, type, args); }
        public virtual T CreateInstance<T>(Type type, params object[] args) { return (T)Instance(ApplicationName, type, args); }
        public virtual object CreateInstance(string url, Type type, params object[] args) { return Instance(url, type, args); }
        public virtual T CreateInstance<T>(string url, Type type, params object[] args) { return (T)Instance(url, type, args); }
        public virtual T CreateObject<T>() { return (T)Object(ApplicationName, typeof(T)); }
        public virtual T CreateObject<T>(string url) { return (T)Object(url, typeof(T)); }
        public virtual object CreateObject(string url) { return Object(url, typeof(MarshalByRefObject)); }
        public virtual T CreateObject<T>(Type type) { return (T)Object(ApplicationName, type); }
        public virtual object CreateObject(Type type) { return Object(ApplicationName, type); }
        public virtual object CreateObject(string url, Type type) { return Object(url, type); }
        public virtual T CreateObject<T>(string url, Type type) { return (T)Object(url, type); }
    }
}
