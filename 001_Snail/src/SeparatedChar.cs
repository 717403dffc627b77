using System;

namespace Snail
{
    /// <summary>
    /// 表示指定的指定分离字符。
    /// </summary>
    internal enum SeparatedChar
    {
        /// <summary>
        /// 无。
        /// </summary>
        None,

        /// <summary>
        /// 单引号。
        /// </summary>
        Single,

        /// <summary>
        /// 双引号。
        /// </summary>
        Double
    }
}
