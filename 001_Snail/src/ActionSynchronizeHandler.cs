using System;
using System.ComponentModel;

namespace Snail
{
    /// <summary>
    /// 传递 void 线程同步执行任务的表达式。
    /// </summary>
    /// <param name="synchronize">表达式执行对象。</param>
    /// <param name="expr">给出指定类型参数的情况下，不返回值的表达式。</param>
    public delegate void ActionSynchronizeHandler(ISynchronizeInvoke synchronize, Action<ISynchronizeInvoke> expr);
}
