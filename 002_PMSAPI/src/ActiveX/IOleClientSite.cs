/*
 * Declares the COM client-site interface under its fixed IID. Members bind to vtable slots in
 * declaration order. Without PreserveSig, a failing HRESULT from any call arrives as an exception,
 * and GetContainer hands back the IOleContainer declared alongside.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PMSAPI.ActiveX
{
	[ComImport, Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleClientSite
	{
		void SaveObject();
		void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk);
		void GetContainer(out IOleContainer ppContainer);
		void ShowObject();
		void OnShowWindow(bool fShow);
		void RequestNewObjectLayout();
	}
}
