using System;
using System.Threading;
using Snail;

namespace PMSAPI.ActiveX
{
    /// <summary>
    /// ActiveX控件的基类，向容器报告控件对脚本调用和初始化是安全的
    /// </summary>
    public class ObjectSafety : Disposable, IObjectSafety
    {
        /// <summary>
        /// These bit flags are reported as both supported and enabled, so hosts see the control as
        /// allowing script calls and initialization from data.
        /// </summary>
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
        private const int S_OK = 0;

        /// <summary>
        /// 获取控件的安全机制
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            // The same options are reported for every riid.
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            return S_OK;
        }

        /// <summary>
        /// 设置控件的安全机制
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            // The requested options are ignored and success is always returned, so the reported
            // flags never change.
            return S_OK;
        }

        /// <summary>
        /// 挂起当前线程指定的毫秒数
        /// </summary>
        /// <param name="millisecondsTimeout">毫秒数</param>
        public static void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }
    }
}
