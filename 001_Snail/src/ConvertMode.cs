namespace Snail
{
    /// <summary>
    /// 表示转换的处理模式。
    /// </summary>
    public enum ConvertMode
    {
        /// <summary>
        /// 列处理。
        /// </summary>
        Column,

        /// <summary>
        /// 属性处理。
        /// </summary>
        Property,

        /// <summary>
        /// 公共处理。
        /// </summary>
        Public
    }
}
