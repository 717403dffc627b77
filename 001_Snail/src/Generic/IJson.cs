using System;

namespace Snail.Generic
{
    /// <summary>
    /// 表示可以从 JSON 文本分析出来的对象（<see cref="JsonWord"/>）或数组（<see cref="JsonList"/>）。
    /// </summary>
    public interface IJson
    {
        /// <summary>
        /// 从指定位置起分析 JSON 文本，直到本对象或数组的结束符。
        /// </summary>
        /// <param name="jsonText">要分析的 JSON 文本。</param>
        /// <param name="index">开始分析的位置（开始符之后的第一个字符）。</param>
        /// <returns>结束符所在的位置。</returns>
        int Analyze(string jsonText, int index);
    }
}
