using System.Windows.Forms;

namespace Snail
{
    /// <summary>
    /// 设置跨线程的属性值。
    /// </summary>
    /// <param name="control">主控件。</param>
    /// <param name="invoke">执行对象。</param>
    /// <param name="property">属性名称。</param>
    /// <param name="value">属性值。</param>
    public delegate void SetSynchronizePropertyHandler(Control control, object invoke, string property, object value);
}
