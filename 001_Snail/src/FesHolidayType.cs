namespace Snail
{
    /// <summary>
    /// 表示节假日类型。
    /// </summary>
    public enum FesHolidayType
    {
        /// <summary>
        /// 农历。
        /// </summary>
        Lunar,

        /// <summary>
        /// 公历。
        /// </summary>
        Gregorian,

        /// <summary>
        /// 其它。
        /// </summary>
        Other
    }
}
