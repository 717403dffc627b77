/*
 * Loads a remoting mapping XML file into channels, each holding its registered types keyed by URL,
 * or by the type's full name when no URL is given. Configure replaces a static channel list, and
 * every Create overload searches that shared list, so Configure must run first: before that the
 * list is null. A match in SingleCall or Singleton mode is handed to CreateObject, and any other
 * match to CreateInstance. Each CreateInstance and CreateObject override passes the call to the
 * base client when ProxyMode is Remote. Otherwise it builds the object locally by reflection
 * through GetLocalhostObjGraph, which keeps local Singleton objects in a static cache shared by
 * all channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Snail.Remoting
{
    public class DataProxyChannel : ProxyClient
    {
        /// <summary>
        /// New channels start in Localhost mode with an empty registration map; Configure then
        /// overwrites the mode from the XML.
        /// </summary>
        public DataProxyChannel(string address, int port) : base(address, port)
        {
            MarshalObjGraph = new Dictionary<string, RegisterGraph>();
            _proxyMode = DataProxyChannelMode.Localhost;
        }

        public DataProxyChannel(string address, int port, DataProxyChannelMode proxyMode) : base(address, port)
        {
            MarshalObjGraph = new Dictionary<string, RegisterGraph>();
            _proxyMode = DataProxyChannelMode.Localhost;
            _proxyMode = proxyMode;
        }

        public static DataProxyChannel[] Configure()
        {
            return Configure("providers.xml", "*");
        }

        public static DataProxyChannel[] Configure(string fileName)
        {
            return Configure(fileName, "*");
        }

        public static DataProxyChannel[] Configure(params string[] names)
        {
            return Configure("providers.xml", names);
        }

        /// <summary>
        /// Each enabled remoting node with a matching name becomes one channel. Each of its add
        /// children becomes one RegisterGraph, resolved by loading the named assembly.
        /// </summary>
        public static DataProxyChannel[] Configure(string fileName, params string[] names)
        {
            var x = new XmlDocument();
            x.Load(fileName);
            var ns = new XmlNamespaceManager(x.NameTable);
            ns.AddNamespace("rm", "urn:remoting-mapping-1.0");
            var l = new List<DataProxyChannel>();
            foreach (XmlNode xn in x.SelectNodes("rm:remoting-mapping/rm:remotings/rm:remoting", ns))
                if (Universal.XmlExt.Find<bool>(xn, "enabled", true))
                {
                    var name = Universal.XmlExt.Find<string>(xn, "name");
                    // The && binds before the ||, so this reads: a first name of "*" selects every
                    // node, otherwise Universal.InOf decides by name; for example Configure("a",
                    // "b") keeps only nodes named a or b.
                    if (names != null && names.Length > 0 && names[0] == "*" || Universal.InOf(name, names))
                    {
                        var dcpl = new DataProxyChannel(Universal.XmlExt.Find<string>(xn, "ip"), Universal.XmlExt.Find<int>(xn, "port"));
                        dcpl.ApplicationName = name;
                        dcpl.ProxyMode = Universal.ToEnum<DataProxyChannelMode>(Universal.XmlExt.Find<string>(xn, "mode"));
                        dcpl.ChannelMode = Universal.ToEnum<ChannelType>(Universal.XmlExt.Find<string>(xn, "type"));
                        foreach (XmlNode xri in xn.SelectNodes("rm:add", ns))
                        {
                            var rg = new RegisterGraph();
                            rg.Url = Universal.XmlExt.Find<string>(xri, "url", string.Empty);
                            // An add without a url is always registered in Client mode and its
                            // mode value is not read.
                            if (rg.Url.Equals(string.Empty))
                                rg.RegisterMode = RegisterMode.Client;
                            else rg.RegisterMode = Universal.ToEnum<RegisterMode>(Universal.XmlExt.Find<string>(xri, "mode"));
                            // The type value must be "Full.Type.Name,AssemblyName"; only the first
                            // two comma parts are used, so "Snail.Foo,SnailLib" loads SnailLib and
                            // resolves Snail.Foo.
                            var types = Universal.XmlExt.Find<string>(xri, "type").Split(',');
                            if (types.Length < 2)
                                throw new Exception("节点 add.type 配置错误，应配置为注册类型的完整路径及程序集名称，中间用 ',' 号隔开。");
                            // Passing true to GetType makes a missing type throw here instead of
                            // storing a null Type.
                            rg.Type = Assembly.Load(types[1]).GetType(types[0], true);
                            // The key is the url, or the type's full name for Client entries;
                            // Dictionary.Add throws when two entries in one remoting share a key.
                            dcpl.MarshalObjGraph.Add(rg.Url.Equals(string.Empty) ? rg.Type.FullName : rg.Url, rg);
                        }
                        l.Add(dcpl);
                    }
                }
            // This replaces the list for every instance, so the most recent Configure call decides
            // what all Create calls can find.
            DataChannelProxyList = l;
            return DataChannelProxyList.ToArray();
        }

        /// <summary>
        ///     从当前实例中创建并返回类型必须和此实例的类型一致
        /// </summary>
        /// <typeparam name="T">类型和当前实例一致的类型</typeparam>
        /// <param name="args">构造方法的参数列表</param>
        /// <returns>类型必须和当前实例类型一致的对象</returns>
        public virtual T Create<T>(params object[] args)
        {
            // Searches every configured channel, not only this one, and returns on the first
            // registration whose type name equals T's. Unmatched types fall through to the
            // exception.
            foreach (var dpc in DataChannelProxyList)
                foreach (var graph in dpc.MarshalObjGraph.Values)
                    if (graph != null && graph.Type.FullName == typeof (T).FullName)
                        if (graph.RegisterMode == RegisterMode.SingleCall || graph.RegisterMode == RegisterMode.Singleton)
                            return dpc.CreateObject<T>(graph.Url);
                        else return dpc.CreateInstance<T>(args);
            throw new Exception("未定义 System.Type = \"" + typeof (T).FullName + "\" 的 remotings.remoting.add 项。");
        }

        /// <summary>
        ///     从当前实例中创建并返回类型必须和此实例的类型一致
        /// </summary>
        /// <typeparam name="T">类型和当前实例一致的类型</typeparam>
        /// <param name="args">构造方法的参数列表</param>
        /// <returns>类型必须和当前实例类型一致的对象</returns>
        public virtual T Create<T>(string url, params object[] args)
        {
            // Same search as Create<T>, but matches on the registered url, so a Client entry
            // (empty url) is only found when url is the empty string.
            foreach (var dpc in DataChannelProxyList)
                foreach (var graph in dpc.MarshalObjGraph.Values)
                    if (graph != null && graph.Url == url)
                        if (graph.RegisterMode == RegisterMode.SingleCall || graph.RegisterMode == RegisterMode.Singleton)
                            return dpc.CreateObject<T>(url);
                        else return dpc.CreateInstance<T>(args);
            throw new Exception("未定义 Url = \"" + url + "\" 的 remotings.remoting.add 项。");
        }

        /// <summary>
        ///     从当前实例中创建并返回类型必须和此实例的类型一致
        /// </summary>
        /// <param name="classType">类型和当前实例类型一致的类型</param>
        /// <param name="args">构造方法的参数列表</param>
        /// <returns>类型必须和当前实例类型一致的对象</returns>
        public virtual object Create(Type classType, params object[] args)
        {
            // Non-generic form of the type-name search; the result is passed back as object with
            // no cast.
            foreach (var dpc in DataChannelProxyList)
                foreach (var graph in dpc.MarshalObjGraph.Values)
                    if (graph != null && graph.Type.FullName == classType.FullName)
                        if (graph.RegisterMode == RegisterMode.SingleCall || graph.RegisterMode == RegisterMode.Singleton)
                            return dpc.CreateObject(graph.Url, classType);
                        else return dpc.CreateInstance(classType, args);
            throw new Exception("未定义 System.Type = \"" + classType.FullName + "\" 的 remotings.remoting.add 项。");
        }

        /// <summary>
        ///     从当前实例中创建并返回类型必须和此实例的类型一致
        /// </summary>
        /// <param name="classType">类型和当前实例类型一致的类型</param>
        /// <param name="args">构造方法的参数列表</param>
        /// <returns>类型必须和当前实例类型一致的对象</returns>
        public virtual object Create(string url, Type classType, params object[] args)
        {
            // Non-generic form of the url search; classType is passed on so local creation builds
            // that type even if it differs from the registered one.
            foreach (var dpc in DataChannelProxyList)
                foreach (var graph in dpc.MarshalObjGraph.Values)
                    if (graph != null && graph.Url == url)
                        if (graph.RegisterMode == RegisterMode.SingleCall || graph.RegisterMode == RegisterMode.Singleton)
                            return dpc.CreateObject(url, classType);
                        else return dpc.CreateInstance(classType, args);
            throw new Exception("未定义 Url = \"" + url + "\" 的 remotings.remoting.add 项。");
        }

        /// <summary>
        /// Every override below follows one rule: Remote mode delegates to ProxyClient, and any
        /// other mode builds locally. Overloads without a url use ApplicationName as the lookup
        /// key.
        /// </summary>
        public override T CreateInstance<T>()
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>();
            return GetLocalhostObjGraph<T>(ApplicationName, null);
        }

        public override T CreateInstance<T>(string url)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(url);
            return GetLocalhostObjGraph<T>(url, null);
        }

        public override object CreateInstance(string url)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(url);
            return GetLocalhostObjGraph(url, null, null);
        }

        public override T CreateInstance<T>(Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(type);
            // Overloads that take an explicit Type convert the result with Universal.To<T>; those
            // that infer the type from T cast it directly.
            return Universal.To<T>(GetLocalhostObjGraph(ApplicationName, type, null));
        }

        public override T CreateInstance<T>(params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(args);
            return GetLocalhostObjGraph<T>(ApplicationName, args);
        }

        public override object CreateInstance(Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(type);
            return GetLocalhostObjGraph(ApplicationName, type, null);
        }

        public override T CreateInstance<T>(string url, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(url, args);
            return GetLocalhostObjGraph<T>(url, args);
        }

        public override T CreateInstance<T>(string url, Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(url, type);
            return Universal.To<T>(GetLocalhostObjGraph(url, type, null));
        }

        public override object CreateInstance(string url, Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(url, type);
            return GetLocalhostObjGraph(url, type, null);
        }

        public override object CreateInstance(string url, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(url, args);
            return GetLocalhostObjGraph(url, null, args);
        }

        public override object CreateInstance(Type type, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(type, args);
            return GetLocalhostObjGraph(ApplicationName, type, args);
        }

        public override T CreateInstance<T>(Type type, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(type, args);
            return Universal.To<T>(GetLocalhostObjGraph(ApplicationName, type, args));
        }

        public override object CreateInstance(string url, Type type, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance(url, type, args);
            return GetLocalhostObjGraph(url, type, args);
        }

        public override T CreateInstance<T>(string url, Type type, params object[] args)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateInstance<T>(url, type, args);
            return Universal.To<T>(GetLocalhostObjGraph(url, type, args));
        }

        /// <summary>
        /// In local mode CreateObject and CreateInstance take the same path, so the two differ only
        /// in Remote mode.
        /// </summary>
        public override T CreateObject<T>()
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject<T>();
            return GetLocalhostObjGraph<T>(ApplicationName, null);
        }

        public override T CreateObject<T>(string url)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject<T>(url);
            return GetLocalhostObjGraph<T>(url, null);
        }

        public override object CreateObject(string url)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject(url);
            return GetLocalhostObjGraph(url, null, null);
        }

        public override T CreateObject<T>(Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject<T>(type);
            return Universal.To<T>(GetLocalhostObjGraph(ApplicationName, type, null));
        }

        public override object CreateObject(Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject(type);
            return GetLocalhostObjGraph(ApplicationName, type, null);
        }

        public override object CreateObject(string url, Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject(url, type);
            return GetLocalhostObjGraph(url, type, null);
        }

        public override T CreateObject<T>(string url, Type type)
        {
            if (ProxyMode == DataProxyChannelMode.Remote)
                return base.CreateObject<T>(url, type);
            return Universal.To<T>(GetLocalhostObjGraph(url, type, null));
        }

        private T GetLocalhostObjGraph<T>(string url, object[] args)
        {
            // Uses T as the type to build; a cached object of another type under the same url
            // makes this cast throw InvalidCastException.
            return (T)GetLocalhostObjGraph(url, typeof (T), args);
        }

        /// <summary>
        /// Resolution order: a cached Singleton under url is returned as is, ignoring type and
        /// args. Next, an explicit type is built directly. Last, the url's registration supplies
        /// the type. Only a url registered as Singleton is cached, so later calls with that url get
        /// the same object.
        /// </summary>
        private object GetLocalhostObjGraph(string url, Type type, object[] args)
        {
            object o = null;
            if (ObjGraphList.ContainsKey(url))
                return ObjGraphList[url];
            object marObject = null;
            try
            {
                if (type != null)
                {
                    // With an explicit type, the url does not need a registration; it is only
                    // checked to decide whether to cache.
                    marObject = Universal.CreateInstance<object>(type.Assembly, type.FullName, args);
                    if (MarshalObjGraph.ContainsKey(url) && MarshalObjGraph[url].RegisterMode == RegisterMode.Singleton)
                        ObjGraphList.Add(url, marObject);
                    o = marObject;
                    return o;
                }
                try
                {
                    // Without a type, the url must be a registration key. For example, a url that
                    // matches no add entry and has no cached object ends in the exception below.
                    if (marObject == null && MarshalObjGraph.Count > 0 && MarshalObjGraph.ContainsKey(url))
                    {
                        var di = MarshalObjGraph[url];
                        marObject = Universal.CreateInstance<object>(di.Type.Assembly, di.Type.FullName, args);
                        if (di.RegisterMode == RegisterMode.Singleton)
                            ObjGraphList.Add(url, marObject);
                        o = marObject;
                        return o;
                    }
                    if (marObject == null)
                        throw new Exception("未定义 Url = \"" + url + "\" 的 remotings.remoting.add 项。");
                    return marObject;
                }
                catch
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
            return o;
        }

        #region 配置读取代理通道管理类

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DataProxyChannelMode _proxyMode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static IDictionary<string, object> ObjGraphList = new Dictionary<string, object>();

        /// <summary>
        ///     获取和设置代理通道中获取远程对象和本地对象的模式
        /// </summary>
        public DataProxyChannelMode ProxyMode
        {
            get { return _proxyMode; }
            set { _proxyMode = value; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IDictionary<string, RegisterGraph> MarshalObjGraph;
        /// <summary>
        /// Holds the channels from the last Configure call; it stays null until Configure runs.
        /// </summary>
        protected static List<DataProxyChannel> DataChannelProxyList = null;

        #endregion 配置读取代理通道管理类
    }
}
