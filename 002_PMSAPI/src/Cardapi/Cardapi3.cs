/*
 * Declares P/Invoke bindings to the native cardapi3.dll card-reader library on a COM-visible
 * class. The bindings open, query, reset and close a reader, read a person record into a
 * fixed-layout structure together with an image file path, and fetch error text. The class keeps
 * no state and adds no managed logic. Callers invoke the static methods directly and receive the
 * native int results unchanged.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using PMSAPI.ActiveX;
using System.Security.Permissions;

namespace PMSAPI.Cardapi
{
	/// <summary>
	/// Callers must hold full trust. With ClassInterfaceType.None, COM clients reach this class
	/// only through the interfaces it implements, not through a generated class interface.
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("00123456-ABCD-EF00-0000-012345670001")]
    public class Cardapi3:ObjectSafety
    {
        #region CardApi
        /// <summary>
        /// The marshaler lays out the fields in order with 8-byte packing, and each string becomes
        /// an inline UTF-16 buffer of SizeConst characters. ByValTStr keeps one character for the
        /// terminator, so a field holds at most SizeConst-1 characters. For example, name keeps at
        /// most 15 characters and sex keeps 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
        public struct PERSONINFOW
        {
            /// char[16]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
            public string name;
            /// char[2]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string sex;
            /// char[10]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string nation;
            /// char[10]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string birthday;
            /// char[36]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=36)]
            public string address;
            /// char[20]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
            public string cardId;
            /// char[16]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
            public string police;
            /// char[10]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string validStart;
            /// char[10]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string validEnd;
            /// char[2]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string sexCode;
            /// char[4]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
            public string nationCode;
            /// char[36]
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=36)]
            public string appendMsg;
        }


        /// <summary>
        /// Every DllImport below names the library through this constant, so changing it rebinds
        /// all of the entry points at once.
        /// </summary>
        protected const string ImportFile = "cardapi3.dll";
        [DllImport(ImportFile,
            EntryPoint = "OpenCardReader",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int OpenCardReader(int lPort, uint ulFlag, uint ulBaudRate);

        /// <summary>
        /// The structure is passed by reference so the native call can fill it in. Because of
        /// CharSet.Unicode, the image file path goes out as a UTF-16 string.
        /// </summary>
        [DllImport(ImportFile,
            EntryPoint = "GetPersonMsgW",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int GetPersonMsgW(ref PERSONINFOW pInfo, string pszImageFile);
        [DllImport(ImportFile,
            EntryPoint = "GetPersonMsgA",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int GetPersonMsgA(ref PERSONINFOW pInfo, string pszImageFile);
        [DllImport(ImportFile,
            EntryPoint = "ResetCardReader",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int ResetCardReader(ref PERSONINFOW pInfo, string pszImageFile);
        [DllImport(ImportFile,
            EntryPoint = "CloseCardReader",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int CloseCardReader();
        [DllImport(ImportFile,
            EntryPoint = "GetCardReaderStatus",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern int GetCardReaderStatus(int lPort, uint ulBaudRate);
        /// <summary>
        /// The marshaler sizes the native buffer from the StringBuilder capacity. Pass dwBufLen no
        /// larger than that capacity so the native side stays inside the buffer.
        /// </summary>
        [DllImport(ImportFile,
            EntryPoint = "GetErrorTextW",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern void GetErrorTextW(global::System.Text.StringBuilder pszBuffer, uint dwBufLen);
        #endregion
    }
}
