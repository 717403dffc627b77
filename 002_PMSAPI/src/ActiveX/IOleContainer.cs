/*
 * Declares the OLE container interface under its fixed IID, as returned by
 * IOleClientSite.GetContainer. Members map to vtable slots in the order written, so reordering
 * them misroutes calls. Because PreserveSig is not set, a failing HRESULT surfaces as an exception
 * instead of a return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PMSAPI.ActiveX
{
	[ComImport, Guid("0000011B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleContainer
	{
		void EnumObjects([In, MarshalAs(UnmanagedType.U4)] int grfFlags, [Out, MarshalAs(UnmanagedType.LPArray)] object[] ppenum);
		void ParseDisplayName([In, MarshalAs(UnmanagedType.Interface)] object pbc, [In, MarshalAs(UnmanagedType.BStr)] string pszDisplayName, [MarshalAs(UnmanagedType.LPArray), Out] int[] pchEaten, [MarshalAs(UnmanagedType.LPArray), Out] object[] ppmkOut);
		void LockContainer([In, MarshalAs(UnmanagedType.I4)] int fLock);
	}
}
