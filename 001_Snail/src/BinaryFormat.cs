using System;

namespace Snail
{
    /// <summary>
    /// 表示指定转为二进制时使用的原始数格式。
    /// </summary>
    public enum BinaryFormat
    {
        /// <summary>
        /// 二进制。
        /// </summary>
        Binary,

        /// <summary>
        /// 八进制。
        /// </summary>
        Octal,

        /// <summary>
        /// 十进制。
        /// </summary>
        Decimal,

        /// <summary>
        /// 十六进制。
        /// </summary>
        HexNumber
    }
}
