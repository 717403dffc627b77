using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PMSAPI.ActiveX
{
	/// <summary>
	/// IObjectSafety接口使ActiveX可以向容器报告安全，使得安全设置可以通过使用IObjectSafety或者SafeForScriptingAttribute属性暴露出来
	/// </summary>
	[ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IObjectSafety
	{
        /// <summary>
        /// 获取控件的安全机制
        /// </summary>
        /// <param name="riid">请求的接口ID</param>
        /// <param name="pdwSupportedOptions">ActiveX控件支持的机制</param>
        /// <param name="pdwEnabledOptions">ActiveX控件允许的机制</param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetInterfaceSafetyOptions(ref Guid riid, [MarshalAs(UnmanagedType.U4)] ref int pdwSupportedOptions, [MarshalAs(UnmanagedType.U4)] ref int pdwEnabledOptions);
        /// <summary>
        /// 设置控件的安全机制
        /// </summary>
        /// <param name="riid">请求的接口ID</param>
        /// <param name="dwOptionSetMask">想使用的机制</param>
        /// <param name="dwEnabledOptions">dwOptionSetMask中的一个子集，指定控件对于指定的安全机制</param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int SetInterfaceSafetyOptions(ref Guid riid, [MarshalAs(UnmanagedType.U4)] int dwOptionSetMask, [MarshalAs(UnmanagedType.U4)] int dwEnabledOptions);
	}
}
