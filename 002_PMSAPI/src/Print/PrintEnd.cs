using System.Runtime.InteropServices;

namespace PMSAPI.Print
{
    /// <summary>
    /// 连接类型
    /// </summary>
    [GuidAttribute("00123456-ABCD-EF00-0000-012345674002")]
    public enum TPrinterPort
    {
        /// <summary>
        /// 本方式连接打印机，使用本地串口通讯（COM口）
        /// </summary>
        POS_PT_COM = 1000,

        /// <summary>
        /// 本方式连接打印机，使用打印机并口通讯（LPT口）
        /// </summary>
        POS_PT_LPT = 1001,

        /// <summary>
        /// 本方式连接打印机，使用打印机原装USB步通讯（仅支持得实旗下打印机的USB口）
        /// </summary>
        POS_PT_USB = 1002,

        /// <summary>
        /// 本方式连接打印机，使用网口通讯（仅支持新大陆POS-TPA100N网口打印机）
        /// </summary>
        POS_PT_NET = 1003
    }

    /// <summary>
    /// State codes occupy 3001–3007, apart from TPrinterPort's 1000–1003 and TPrinterErrorState's
    /// 2001–2002, so no int value belongs to two of these enums; keep new members inside their own
    /// block.
    /// </summary>
    [GuidAttribute("00123456-ABCD-EF00-0000-012345674003")]
    /// <summary>
    /// 打印状态
    /// </summary>
    public enum TPrinterState
    {
        /// <summary>
        /// 打印机状态正常
        /// </summary>
        POS_PS_NORMAL = 3001,

        /// <summary>
        /// 	打印机缺纸
        /// </summary>
        POS_PS_PAPEROUT = 3002,

        /// <summary>
        /// 打印机过热
        /// </summary>
        POS_PS_HEAT = 3003,

        /// <summary>
        /// 打印机开盖
        /// </summary>
        POS_PS_DOOROPEN = 3004,

        /// <summary>
        /// 打印机存储满
        /// </summary>
        POS_PS_BUFFEROUT = 3005,

        /// <summary>
        /// 切纸连接，并合ACK
        /// </summary>
        POS_PS_CUT = 3006,

        /// <summary>
        /// 钱箱连接，使用POS口连接钱箱，合ACK
        /// </summary>
        POS_PS_DRAWERHIGH = 3007
    }
    /// <summary>
    /// The fixed GUID gives this enum a stable identity in the exported type library; changing it
    /// makes it a different type to COM clients.
    /// </summary>
    [GuidAttribute("00123456-ABCD-EF00-0000-012345674004")]
    /// <summary>
    /// 打印错误状态
    /// </summary>
    public enum TPrinterErrorState
    {
        /// <summary>
        /// 无效参数
        /// </summary>
        POS_ES_INVALIDPARA = 2001,

        /// <summary>
        /// 打印机实行错误
        /// </summary>
        POS_ES_SERERROR = 2002
    }
    /// <summary>
    /// 打印事件
    /// </summary>
    /// <param name="sender">源</param>
    /// <param name="success">是否成功</param>
    /// <param name="msg">信息</param>
    public delegate void PrintEndHandler(object sender, bool success, string msg);
}
