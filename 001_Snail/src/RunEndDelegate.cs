namespace Snail
{
    /// <summary>
    /// 表示 void 异步回调。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="result">执行上下文。</param>
    public delegate void RunEndDelegate(object sender, RunResult result);
}
