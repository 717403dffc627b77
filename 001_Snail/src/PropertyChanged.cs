namespace Snail
{
    /// <summary>
    /// 检测属性是否发生变化。
    /// </summary>
    /// <param name="Value">属性值。</param>
    public delegate void PropertyChanged(object Value);
}
