namespace Snail.DOS.Controller
{
    #region 关机方式
    /// <summary>
    /// 表示关机控制器的相关操作。
    /// </summary>
    public enum RestartOptions
    {
        /// <summary>
        /// 挂起。
        /// </summary>
        Suspend = -1,

        /// <summary>
        /// 休眠。
        /// </summary>
        Hibernate = -2,

        /// <summary>
        /// 注销计算机。
        /// </summary>
        LogOff = 0,

        /// <summary>
        /// 重新启动计算机。
        /// </summary>
        Reboot = 2,

        /// <summary>
        /// 关闭计算机。
        /// </summary>
        ShutDown = 1,
        
        /// <summary>
        /// 关闭计算机的电源。
        /// </summary>
        PowerOff = 8
    }
    #endregion
}
