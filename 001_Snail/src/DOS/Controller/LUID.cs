using System.Runtime.InteropServices;

namespace Snail.DOS.Controller
{
    #region LUID(本地唯一标识符)
    /// <summary>
    /// 表示用户身份。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LUID
    {
        /// <summary>
        /// 本地唯一标识符(低位)。
        /// </summary>
        public int LowPart;

        /// <summary>
        /// 本地唯一标识符(高位)。
        /// </summary>
        public int HighPart;
    }
    #endregion

    #region LUID_AND_ATTRIBUTES(LUID及属性)
    /// <summary>
    /// 表示本地唯一标识符(简称LUID)与该LUID相关的属性的预分配对。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LUID_AND_ATTRIBUTES
    {
        /// <summary>
        /// 包含特定特权的LUID。
        /// </summary>
        public LUID pLuid;

        /// <summary>
        /// 特权属性。
        /// </summary>
        public int Attributes;
    }
    #endregion
}
