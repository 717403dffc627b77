using System;

namespace Snail
{
    /// <summary>
    /// 可将值类型的数据转换为不同类型的数据代表(连续多个)。
    /// </summary>
    /// <param name="type">转为 value 值的类型。</param>
    /// <param name="value">转为 value 类型的值。</param>
    /// <returns>是否转为成功的值(true 成功,false 失败)。</returns>
    public delegate bool UniversalToHandler(Type type, ref object value);
}
