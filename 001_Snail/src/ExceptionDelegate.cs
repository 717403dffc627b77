using System;

namespace Snail
{
    /// <summary>
    /// 表示用于处理异常信息的方法。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="ex">异常。</param>
    public delegate void ExceptionDelegate(object sender, Exception ex);
}
