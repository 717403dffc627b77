using Snail;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PMSAPI.IC
{
    /// <summary>
    /// 宾得智能卡
    /// </summary>
    public class BdDoorCardTypeConvert
    {
        /// <summary>
        /// 转换成指定的门禁卡类型
        /// </summary>
        public static DoorCardType GetDoorCardType(int card_type_code)
        {
            // Any code not listed below, including zero and negatives, leaves the result as None,
            // so callers must treat None as "unrecognised" rather than expect an exception.
            DoorCardType result = DoorCardType.None;
            // Code 32 (group card) is matched but never assigned, so it also returns None and
            // cannot be told apart from an unknown code.
            switch (card_type_code)
            {
                // 楼号
                case 29: result = DoorCardType.FloorNumber; break;
                // 客卡
                case 27: result = DoorCardType.Guest; break;
                // 授权卡
                case 22: result = DoorCardType.Authorize; break;
                // 退房卡
                case 30: result = DoorCardType.Termination; break;
                // 门房设置
                case 23: result = DoorCardType.RoomNoSet; break;
                // 组卡
                case 32: break;
                // 楼长卡
                case 28: result = DoorCardType.Foreman; break;
                // 校时卡
                case 24: result = DoorCardType.Clock; break;
                // 紧急卡
                case 25: result = DoorCardType.Emergency; break;
                // 租卡
                case 26: result = DoorCardType.Seal; break;
                // 巡更卡 服务员卡 导引卡
                case 34: result = DoorCardType.Staff_Patrol_Guide; break;
                // 常开
                case 36: result = DoorCardType.NormallyOpenSet; break;
                // 报警
                case 39: result = DoorCardType.Alarm; break;
                // 退卡
                case 40: result = DoorCardType.CheckOut; break;
                // 清扫
                case 41: result = DoorCardType.CleanArea; break;
                // 万能卡
                case 42: result = DoorCardType.MasterControl; break;
            }
            // There is no failure path: every int input maps to exactly one enum value.
            return result;
        }
    }

    /// <summary>
    /// 调用动态连接库
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345671022")]
    public class ICDLL_RF
    {
        /// <summary>
        /// All entry points below load from this single native library, found through the Windows
        /// DLL search on first call, so a missing file only shows up then as DllNotFoundException.
        /// StringBuilder arguments are buffers the native side writes into, so callers must set
        /// enough capacity before calling.
        /// </summary>
        protected const string ImportFile = "ICDLL_RF.DLL";
        /// <summary>
        /// 打开智能卡
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "OpenPort")]
        public static extern int OpenPort();
        /// <summary>
        /// 关闭智能卡
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "ClosePort")]
        public static extern int ClosePort();
        /// <summary>
        /// 获取动态链接库信息
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "GetDLLInfo")]
        public static extern int GetDLLInfo(StringBuilder DLLInfo);
        /// <summary>
        /// 修改EEPROM
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "IssueData")]
        public static extern int IssueData(string CData, StringBuilder CardNum);
        /// <summary>
        /// 读取卡
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "ReadData")]
        public static extern int ReadData(StringBuilder CData);
        /// <summary>
        /// 读取开门记录
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "ReadRecord")]
        public static extern int ReadRecord(StringBuilder Record);
        /// <summary>
        /// 取消卡
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "CancelCard")]
        public static extern int CancelCard(StringBuilder CardNum);
        /// <summary>
        /// 蜂鸣器响一声
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "BeepNow")]
        public static extern int BeepNow();
        /// <summary>
        /// 获取卡编号
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "GetCardNo")]
        public static extern int GetCardNo(StringBuilder CardNo);
        /// <summary>
        /// 清空EEPROM
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "Restore")]
        public static extern int Restore();
        /// <summary>
        /// 测试方法
        /// </summary>
        [DllImport(ImportFile, EntryPoint = "testpchar")]
        public static extern int testpchar(StringBuilder CardNo);
    }
}
