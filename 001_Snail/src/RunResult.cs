using System;

namespace Snail
{
    /// <summary>
    /// 表示异步执行的上下文。
    /// </summary>
    public class RunResult
    {
        /// <summary>
        /// 获取或设置开始执行的时间。
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// 获取或设置执行结束的时间。
        /// </summary>
        public DateTime End { get; set; }

        /// <summary>
        /// 获取或设置是否取消执行完成后的处理。
        /// </summary>
        public bool CancelComplete { get; set; }

        /// <summary>
        /// 获取或设置执行完成后是否取消关闭窗体。
        /// </summary>
        public bool CancelCloseForm { get; set; }
    }
}
