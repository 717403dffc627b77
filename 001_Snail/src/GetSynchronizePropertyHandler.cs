namespace Snail
{
    using System.Windows.Forms;

    /// <summary>
    /// 获取跨线程的属性值。
    /// </summary>
    /// <param name="control">主控件。</param>
    /// <param name="invoke">执行对象。</param>
    /// <param name="property">属性名称。</param>
    /// <returns>属性值。</returns>
    public delegate object GetSynchronizePropertyHandler(Control control, object invoke, string property);
}
