using System.ComponentModel;

namespace Snail
{
    /// <summary>
    /// 传递线程同步执行任务的表达式委托。
    /// </summary>
    /// <param name="synchronize">表达式执行对象。</param>
    /// <param name="expr">要执行的表达式。</param>
    /// <returns>表达式的值。</returns>
    public delegate object InvokeSynchronizeHandler(ISynchronizeInvoke synchronize, Function<ISynchronizeInvoke> expr);

    /// <summary>
    /// 传递线程同步并执行任务委托。
    /// </summary>
    /// <param name="synchronize">表达式执行对象。</param>
    /// <param name="invoke">方法拥有的对象。</param>
    /// <param name="method">方法名称。</param>
    /// <param name="args">参数。</param>
    /// <returns>方法值。</returns>
    public delegate object InvokeSynchronizeMethodHandler(ISynchronizeInvoke synchronize, object invoke, string method, params object[] args);
}
