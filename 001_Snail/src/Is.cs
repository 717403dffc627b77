namespace Snail
{
    /// <summary>
    /// 表示对象流程控制。
    /// </summary>
    public enum Is
    {
        /// <summary>
        /// 等于 null。
        /// </summary>
        Null,

        /// <summary>
        /// 不等于 null。
        /// </summary>
        NotNull,

        /// <summary>
        /// 等于空值。
        /// </summary>
        Empty,

        /// <summary>
        /// 不等于空值。
        /// </summary>
        NotEmpty,

        /// <summary>
        /// 大于。
        /// </summary>
        Greaterthan,

        /// <summary>
        /// 大于等于。
        /// </summary>
        GreaterthanOrEqual,

        /// <summary>
        /// 等于。
        /// </summary>
        Equal,

        /// <summary>
        /// 不等于。
        /// </summary>
        NotEqual,

        /// <summary>
        /// 小于。
        /// </summary>
        Lessthan,

        /// <summary>
        /// 小于等于。
        /// </summary>
        LessthanOrEqual,

        /// <summary>
        /// 在...范围内（类似 &gt;=minvalue &amp;&amp; &lt;=maxvalue）。
        /// </summary>
        In,

        /// <summary>
        /// 不在...范围内（类似 &lt;minvalue || &gt;maxvalue）。
        /// </summary>
        NotIn,

        /// <summary>
        /// 包含。
        /// </summary>
        Contains,

        /// <summary>
        /// 不包含。
        /// </summary>
        NotContains,

        /// <summary>
        /// 包含在...里。
        /// </summary>
        Including,

        /// <summary>
        /// 不包含在...里。
        /// </summary>
        NotIncluding,

        /// <summary>
        /// 不相同。
        /// </summary>
        NotSame,

        /// <summary>
        /// 相同。
        /// </summary>
        Same,

        /// <summary>
        /// 是。
        /// </summary>
        Is,

        /// <summary>
        /// 不是。
        /// </summary>
        NotIs,

        /// <summary>
        /// 尝试。
        /// </summary>
        Try,

        /// <summary>
        /// 放弃。
        /// </summary>
        NotTry
    }
}
