namespace Snail
{
    /// <summary>
    /// 表示处理结果。
    /// </summary>
    public enum OperationResult
    {
        /// <summary>
        /// 放弃退出。
        /// </summary>
        Aband = 0,

        /// <summary>
        /// 强制退出。
        /// </summary>
        Abort = 3,

        /// <summary>
        /// 取消操作。
        /// </summary>
        Cancel = 2,

        /// <summary>
        /// 操作失败。
        /// </summary>
        Failure = 7,

        /// <summary>
        /// 完成操作。
        /// </summary>
        Finish = 6,

        /// <summary>
        /// 忽略当前操作。
        /// </summary>
        Ignore = 5,

        /// <summary>
        /// 操作无结果。
        /// </summary>
        None = -1,

        /// <summary>
        /// 重试当前操作。
        /// </summary>
        Retry = 4,

        /// <summary>
        /// 操作成功。
        /// </summary>
        Success = 1,

        /// <summary>
        /// 确认操作。
        /// </summary>
        YesOK = 8
    }
}
