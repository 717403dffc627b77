using Microsoft.Win32;
using ICDLL = PMSAPI.IC.ICDLL_RF;
using Snail;
using Snail.Generic;
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PMSAPI.IC
{
    /// <summary>
    /// 创捷公司的智能卡
    /// </summary>
    public class CjDoorCard : IDoorCard
    {
        #region 处理线程问题

        /// <summary>
        /// 最后操作时间
        /// </summary>
        private static DateTime _lastDateTime;
        /// <summary>
        /// 线程睡眠时间
        /// </summary>
        private static int _sleepTimeout = 200;

        #endregion

        #region 初始化参数

        /// <summary>
        /// 错误代码
        /// </summary>
        private int _errorCode;
        /// <summary>
        /// 自动检查
        /// </summary>
        private bool AutoChecked = true;
        /// <summary>
        /// 串口型号
        /// </summary>
        private string SiliconLabs = string.Empty;
        /// <summary>
        /// 已经被动态库初始化
        /// </summary>
        private bool IsOpened = false;
        /// <summary>
        /// 取消睡眠
        /// </summary>
        private bool _disableCurrentSleepWait = false;
        /// <summary>
        /// 本地化参数操作
        /// </summary>
        private Snail.Winapi.IniFile SysINI = new Snail.Winapi.IniFile(@"C:\WINDOWS\SYSTEM32\SYS.INI");

        /// <summary>
        /// 创建新实例
        /// </summary>
        public CjDoorCard()
        {
            // This device-name fragment is used when SYS.INI has no SiliconLabs entry. It selects
            // which serial port detection picks.
            SiliconLabs = SysINI.Get<String>("sys", "SiliconLabs", "Silicon Labs CP210x");
        }

        #endregion

        #region 定义变量

        /// <summary>
        /// 错误代码
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        /// <summary>
        /// 串口号
        /// </summary>
        public int ComPort
        {
            get
            {
                // Each read goes to the INI file and returns 0 when the key is missing. Values
                // written here are seen at once by every instance using the file.
                return SysINI.GetInt32("sys", "com", 0);
            }
            set
            {
                SysINI.WriteValue("sys", "com", value);
            }
        }
        /// <summary>
        /// 数据库登陆账户
        /// </summary>
        public string UserID
        {
            get
            {
                return SysINI.GetString("sys", "User ID", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "User ID", value);
            }
        }
        /// <summary>
        /// 数据库登陆密码
        /// </summary>
        public string Password
        {
            get
            {
                return SysINI.GetString("sys", "Password", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "Password", value);
            }
        }
        /// <summary>
        /// 数据库名
        /// </summary>
        public string InitialCatalog
        {
            get
            {
                return SysINI.GetString("sys", "Initial Catalog", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "Initial Catalog", value);
            }
        }
        /// <summary>
        /// 数据库实例
        /// </summary>
        public string DataSource
        {
            get
            {
                return SysINI.GetString("sys", "Data Source", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "Data Source", value);
            }
        }
        /// <summary>
        /// 工站编号
        /// </summary>
        public string WorkstationID
        {
            get
            {
                return SysINI.GetString("sys", "Workstation ID", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "Workstation ID", value);
            }
        }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime LastDateTime
        {
            get { return _lastDateTime; }
        }
        /// <summary>
        /// 线程睡眠时间
        /// </summary>
        public int SleepTimeout
        {
            get { return _sleepTimeout; }
            set { _sleepTimeout = value; }
        }
        /// <summary>
        /// 取消睡眠
        /// </summary>
        public bool DisableCurrentSleepWait
        {
            get { return _disableCurrentSleepWait; }
            set { _disableCurrentSleepWait = value; }
        }

        #endregion

        #region 串口初始化相关操作

        /// <summary>
        /// 获取串口号
        /// </summary>
        public string GetSerialPort()
        {
            try
            {
                // A port name such as "Silicon Labs CP210x USB to UART Bridge (COM5)" becomes
                // "COM5" and then "5".
                return MulGetHardwareInfo(HardwareEnum.Win32_SerialPort, "Name", SiliconLabs)
                    .ToUpper().Replace("COM", String.Empty);
            }
            catch (Exception)
            {
                // Any exception during detection, WMI errors included, falls back to port 3.
                return "3";
            }
        }
        /// <summary>
        /// 读取硬件配置
        /// </summary>
        /// <param name="hardType">硬件类型</param>
        /// <param name="propKey">关键字段</param>
        /// <param name="siliconLabs">关键等级</param>
        /// <returns>关键字段值</returns>
        public static string MulGetHardwareInfo(HardwareEnum hardType, string propKey, string siliconLabs)
        {
            string strResult = "COM3";
            // The enum member name is used as the WMI class name, for example "select * from
            // Win32_SerialPort". Members must therefore keep the exact WMI spelling.
            ManagementObjectSearcher MySearcher = new ManagementObjectSearcher("select * from " + hardType);
            ManagementObjectCollection MyCollection = MySearcher.Get();
            foreach (ManagementObject mo in MyCollection)
            {
                if (mo.Properties[propKey] != null)
                {
                    strResult = mo.Properties[propKey].Value.ToString();
                    // The first device whose property contains the configured fragment wins. If
                    // none matches, the result is "COM3".
                    if (strResult.Contains(siliconLabs))
                    {
                        // This keeps the text after the last '(' and drops the last character, so
                        // the name is expected to end with ")".
                        strResult = strResult.Substring(strResult.LastIndexOf("(") + 1);
                        return strResult.Substring(0, strResult.Length - 1);
                    }
                }
            }
            return "COM3";
        }
        /// <summary>
        /// 配置串口号
        /// </summary>
        public void SerialPortSetting()
        {
            // GetSerialPort returns the digits after "COM". Convert.ToInt32 throws if the device
            // name yields anything else.
            ComPort = Convert.ToInt32(GetSerialPort());
            AutoChecked = false;
            // This saves the detection state and the device-name fragment so the INI file matches
            // what was used.
            SysINI.WriteValue("sys", "AutoChecked", AutoChecked);
            SysINI.WriteValue("sys", "SiliconLabs", SiliconLabs);
        }

        #endregion

        #region 动态链接库函数接口

        /// <summary>
        /// 取消卡
        /// </summary>
        public string CancelCard()
        {
            Open();
            StringBuilder CardNum = new StringBuilder(100);
            int i = ICDLL.CancelCard(CardNum);
            CheckLastDateTimeForWait200Milliseconds();
            if (i == 0) return CardNum.ToString();
            else throw new Exception(GetMessageContext(i));
        }
        /// <summary>
        /// 获取动态链接库信息
        /// </summary>
        public string GetDLLInfo()
        {
            StringBuilder Info = new StringBuilder(100);
            ICDLL.GetDLLInfo(Info);
            return Info.ToString();
        }
        /// <summary>
        /// 读取卡
        /// </summary>
        public ResultCard ReadCard()
        {
            Open();
            int i = 0;
            ResultCard resultCard = new ResultCard();
            StringBuilder DataNum = new StringBuilder(100);
            i = ICDLL.ReadData(DataNum);
            CheckLastDateTimeForWait200Milliseconds();
            resultCard.CmdText = DataNum.ToString();
            if (i == 0) return resultCard;
            else throw new Exception(GetMessageContext(i));
        }
        /// <summary>
        /// 获取卡类型
        /// </summary>
        public ResultCard GetCardTpye()
        {
            // This reads the whole card but keeps only CardType.
            return new ResultCard { CardType = ReadCard().CardType };
        }
        /// <summary>
        /// 读取卡编号
        /// </summary>
        public string ReadCardNo()
        {
            Open();
            StringBuilder CardNum = new StringBuilder(100);
            int i = ICDLL.GetCardNo(CardNum);
            CheckLastDateTimeForWait200Milliseconds();
            // Success here is decided by the card number, not by the return code. An empty or
            // all-'0' number counts as failure, and i is used only to pick the message.
            if (CardNum.ToString().Replace("0", string.Empty) != String.Empty)
                return CardNum.ToString();
            else throw new Exception(GetMessageContext(i));
        }
        /// <summary>
        /// 读取开门记录
        /// </summary>
        public string ReadOpenRecord()
        {
            List<OpenRecords> resuls = new List<OpenRecords>();
            Open();
            // The capacity is the buffer handed to the reader call; 5000 characters hold 250
            // records of 20.
            StringBuilder record = new StringBuilder(5000);
            int i = ICDLL.ReadRecord(record);
            CheckLastDateTimeForWait200Milliseconds();
            if (i == 0)
            {
                // Each record is 20 hex characters. Substring needs the buffer length to be a
                // multiple of 20.
                for (int j = 0; j < record.Length; j += 20)
                {
                    // Layout: 0-1 house, 2-3 floor, 4-5 room, 8-9 year since 2000, then month,
                    // day, hour, minute and second, two hex digits each. Characters 6-7 are not
                    // read. For example, "0A03050018061E0C1E00" gives house 10, floor 3, room 5
                    // and "2024-6-30 12:30:0", with no zero padding.
                    string str = record.ToString().Substring(j, 20);
                    resuls.Add(new OpenRecords()
                    {
                        HouseNumber = int.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                        FloorNumber = int.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                        RoomNumber = int.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber),
                        OpenDateTime = (int.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber) + 2000).ToString() + "-"
                        + int.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber).ToString() + "-"
                        + int.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber).ToString() + " "
                        + int.Parse(str.Substring(14, 2), System.Globalization.NumberStyles.HexNumber).ToString() + ":"
                        + int.Parse(str.Substring(16, 2), System.Globalization.NumberStyles.HexNumber).ToString() + ":"
                        + int.Parse(str.Substring(18, 2), System.Globalization.NumberStyles.HexNumber).ToString()
                    });
                }
            }
            else throw new Exception(GetMessageContext(i));
            OpenRecords[] results = resuls.ToArray();

            JsonList jsons = new JsonList();
            foreach (OpenRecords item in results)
            {
                JsonWord json = new JsonWord();
                json.Add("RoomNumber", item.RoomNumber);
                json.Add("FloorNumber", item.FloorNumber);
                json.Add("HouseNumber", item.HouseNumber);
                json.Add("OpenDateTime", item.OpenDateTime);
                jsons.Add(json);
            }
            return JSON.ToString(jsons);
        }
        /// <summary>
        /// 恢复授权
        /// </summary>
        public bool RestoreAuthorize()
        {
            Open();
            // This removes HKCU\CLASS before the reader restore. A missing key or any other
            // registry error is ignored.
            try { Registry.CurrentUser.DeleteSubKeyTree("CLASS"); }
            catch (Exception) { }
            ICDLL.Restore();
            CheckLastDateTimeForWait200Milliseconds();
            return true;
        }
        /// <summary>
        /// 发行卡
        /// </summary>
        public ResultCard WriteCard(string cmd)
        {
            // A null or empty command returns null without opening the reader.
            if (String.IsNullOrEmpty(cmd))
                return null;
            Open();
            int i = 0;
            StringBuilder retStr = new StringBuilder(100);
            i = ICDLL.IssueData(cmd, retStr);
            CheckLastDateTimeForWait200Milliseconds();
            // The result is built from the sent command, with "|C" and the reader's returned text
            // appended.
            if (i == 0) return new ResultCard(cmd + "|C" + retStr);
            else throw new Exception(GetMessageContext(i));
        }

        #endregion

        #region 创捷操作调用相关接口

        /// <summary>
        /// 获取异常描述
        /// </summary>
        public string GetMessageContext(int code)
        {
            // Every message lookup also records the code in ErrorCode, including code 0.
            ErrorCode = code;
            // Code 4 means the reader is unreachable. Clearing IsOpened makes the next Open call
            // OpenPort again instead of trusting the old state.
            if (code == 4)
            {
                IsOpened = false;
            }
            // Codes that break instead of returning fall through to the same generic text as
            // unknown codes.
            switch (code)
            {
                case 0: return "<成功>";
                case 1: return "没有放置 IC 卡。";
                case 2: return "非法卡或不可使用的卡。";
                case 3: return "IC 卡授权错误。";
                case 4: return "无法连接 IC 读卡器，请重试或配置串口。";
                case 5: break;
                case 6: break;
                case 7: return "该卡为新卡或已经被注销的卡。";
                case 8: break;
                case 9: return "该卡为非客人卡或卡已经发行，请检查或先注销。";
                case 10: return "读卡器调用错误。";
                case 11: return "该房号不存在。";
                case 12: break;
                case 13: break;
                case 14: break;
                case 15: return "数据库连接错误。";
                case 85: return "系统日前错误";
                case 86: return "未计算升迁号。";
                case 87: return "系统过期。";
                case 88: break;
                case 89: return "升迁号被破坏。";
                default: return "其他错误(" + code + ")";
            }
            return "其他错误(" + code + ")";
        }
        /// <summary>
        /// 打开智能卡
        /// </summary>
        public void Open()
        {
            // Open is a no-op once the port is open. Every device method calls it first, so
            // callers do not need to open the port themselves.
            if (!IsOpened)
            {
                int i = ICDLL.OpenPort();
                CheckLastDateTimeForWait200Milliseconds();
                if (i == 0) IsOpened = true;
                else
                {
                    // On failure, and only while AutoChecked is set, the port is closed, the COM
                    // port is detected again and saved, and OpenPort is retried once.
                    // SerialPortSetting clears AutoChecked, so this retry happens at most once per
                    // instance.
                    if (AutoChecked)
                    {
                        ICDLL.ClosePort();
                        SerialPortSetting();
                        i = ICDLL.OpenPort();
                    }
                    // i holds the retry result if auto-detection ran, otherwise the first result.
                    // Either way, a nonzero value throws with its message.
                    if (i == 0) IsOpened = true;
                    else
                    {
                        throw new Exception(GetMessageContext(i));
                    }
                }
            }
        }
        /// <summary>
        /// 关闭智能卡
        /// </summary>
        public void Close()
        {
            if (IsOpened)
            {
                int i = ICDLL.ClosePort();
                CheckLastDateTimeForWait200Milliseconds();
                if (i == 0) IsOpened = false;
                else
                {
                    throw new Exception(GetMessageContext(i));
                }
            }
        }
        /// <summary>
        /// 异步关闭智读卡设备
        /// </summary>
        public void RunClose()
        {
            // This returns at once, and Close runs on a separate thread.
            new Thread(new ThreadStart(() =>
            {
                Close();
            })).Start();
        }
        /// <summary>
        /// 在200毫秒内不允许调用
        /// </summary>
        private void CheckLastDateTimeForWait200Milliseconds()
        {
            // The wait runs after each reader call. It makes sure at least 210 ms separate the end
            // of one call from the next. DisableCurrentSleepWait skips only one wait, because it
            // is cleared below on every pass.
            if (!DisableCurrentSleepWait)
            {
                // The timestamp is static, so the 210 ms gap is kept across every instance in the
                // process. The first call finds DateTime.MinValue, so it never sleeps. For
                // example, a call 50 ms after the previous one sleeps 160 ms.
                double timeout = (DateTime.Now - LastDateTime).TotalMilliseconds;
                if (timeout < 210)
                {
                    Thread.Sleep((int)(210 - timeout));
                }
            }
            // The skip flag is reset and the time is restamped even when the wait was skipped. The
            // next call is therefore still measured from now.
            DisableCurrentSleepWait = false;
            _lastDateTime = DateTime.Now;
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Dispose()
        {
            // This closes the port whether or not Open succeeded, and any error is swallowed.
            try
            {
                ICDLL.ClosePort();
                CheckLastDateTimeForWait200Milliseconds();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 蜂鸣
        /// </summary>
        public int BeepSound()
        {
            Open();
            int i = ICDLL.BeepNow();
            CheckLastDateTimeForWait200Milliseconds();
            return i;
        }
        /// <summary>
        /// 读取卡信息
        /// </summary>
        public string ReadCardInfo()
        {
            var card = this.ReadCard();
            JsonWord json = new JsonWord();
            json.Add("CardNO", card.CardNO);
            json.Add("CardType", card.CardType);
            json.Add("CardName", card.CardName);
            json.Add("CardTypeName", card.CardTypeName);
            json.Add("CardTypeValue", card.CardTypeValue);
            json.Add("CmdText", card.CmdText);
            json.Add("DoorNumber", card.DoorNumber);
            json.Add("End", card.End);
            json.Add("EndDateTime", card.EndDateTime);
            json.Add("FloorNumber", card.FloorNumber);
            json.Add("HouseNumber", card.HouseNumber);
            json.Add("InnerDoorNumber", card.InnerDoorNumber);
            json.Add("LossCard", card.LossCard);
            json.Add("RoomNumber", card.RoomNumber);
            json.Add("Start", card.Start);
            json.Add("StartDateTime", card.StartDateTime);
            return JSON.ToString(json);
        }
        /// <summary>
        /// 生成授权卡
        /// </summary>
        public ResultCard MakeAuthorizeCard(DateTime start, DateTime end, bool loss)
        {
            // Commands are '|'-separated: T type, R address, S, D start, O end and L loss flag.
            // Dates use yyMMddHHmm, so 2024-06-30 12:30 becomes "2406301230". L is 1 when loss is
            // true.
            return WriteCard("T12|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成万能卡
        /// </summary>
        public ResultCard MakeMasterControlCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T6|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成组卡
        /// </summary>
        public ResultCard MakeHouseNumberCard(int houseNo, DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T5|R" + houseNo + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成楼号卡
        /// </summary>
        public ResultCard MakeFloorNumberCard(int houseNo, int floorNo, DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T3|R" + houseNo + "-" + floorNo + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成清扫卡
        /// </summary>
        public ResultCard MakeCleanAreaCard(int startNo, int endNo, DateTime start, DateTime end, bool loss)
        {
            // The address is "2" followed by startNo - 1. For example, startNo 3 gives "R22".
            return WriteCard("T4|R2" + (startNo - 1) + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成紧急卡
        /// </summary>
        public ResultCard MakeEmergencyCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T7|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成客卡
        /// </summary>
        public ResultCard MakeGuestCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T0|R" + houseNo + "-" + floorNo + "-" + lockNo + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成退房卡
        /// </summary>
        public ResultCard MakeTerminationCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T1|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成租卡
        /// </summary>
        public ResultCard MakeSealCard(DateTime start, DateTime end, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }
        /// <summary>
        /// 生成门房设置卡
        /// </summary>
        public ResultCard MakeRoomNoSetCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T8|R" + houseNo + "-" + floorNo + "-" + lockNo + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成楼层长卡
        /// </summary>
        public ResultCard MakeForemanCard(
            int houseNo, int beginFloorNo, int endFloorNo,
            DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T14|R" + houseNo + "-" + beginFloorNo + "-" + endFloorNo + "|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成导引卡
        /// </summary>
        public ResultCard MakeGuideCard(DateTime start, DateTime end, bool loss)
        {
            // The loss flag is always written as L0 here.
            return WriteCard("T15|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L0");
        }
        /// <summary>
        /// 生成时钟卡
        /// </summary>
        public ResultCard MakeClockCard(DateTime nowTime, bool loss)
        {
            // Only the start time varies; the end field is a fixed literal.
            return WriteCard("T10|R0-0-0|S0|"
                + "D" + nowTime.ToString("yyMMddHHmm")
                + "|O0301010000"
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成报警卡
        /// </summary>
        public ResultCard MakeAlarmCard(DateTime start, DateTime end, bool loss)
        {
            // This shares type T13 with the disturbance card and differs only in R1-0-0 and S1.
            return WriteCard("T13|R1-0-0|S1|D"
                + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成请勿打扰卡
        /// </summary>
        public ResultCard MakeDisturbanceCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T13|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成常开常闭卡
        /// </summary>
        public ResultCard MakeOpenSetCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T11|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成退卡卡
        /// </summary>
        public ResultCard MakeCheckOutCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T2|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成巡更卡
        /// </summary>
        public ResultCard MakePatrolCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T15|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 生成服务员卡
        /// </summary>
        public ResultCard MakeStaffCard(DateTime start, DateTime end, bool loss)
        {
            return WriteCard("T15|R0-0-0|S0|"
                + "D" + start.ToString("yyMMddHHmm")
                + "|O" + end.ToString("yyMMddHHmm")
                + "|L" + (loss ? 1 : 0));
        }
        /// <summary>
        /// 用于生成突破万能卡取电，幢对应卡
        /// </summary>
        public ResultCard MakeHousePowerCard(int houseNo, bool loss)
        {
            // The start is 20 years ahead and the end one minute later. For example, now
            // 2024-06-30 12:30 gives D4406301230 and O4406301231. L is always 0.
            return WriteCard("T5|R" + houseNo + "|S0|"
                + "D" + DateTime.Now.AddYears(20).ToString("yyMMddHHmm")
                + "|O" + DateTime.Now.AddYears(20).AddMinutes(1).ToString("yyMMddHHmm")
                + "|L0");
        }
        /// <summary>
        /// 用于生成突破万能卡取电，层对应卡
        /// </summary>
        public ResultCard MakeFloorPowerCard(int houseNo, int floorNo, bool loss)
        {
            return WriteCard("T3|R" + houseNo + "-" + floorNo + "|S0|"
                + "D" + DateTime.Now.AddYears(20).ToString("yyMMddHHmm")
                + "|O" + DateTime.Now.AddYears(20).AddMinutes(1).ToString("yyMMddHHmm")
                + "|L0");
        }
        /// <summary>
        /// 用于生成突破万能卡取电，房对应卡
        /// </summary>
        public ResultCard MakeRoomPowerCard(int houseNo, int floorNo, int roomNo, bool loss)
        {
            return WriteCard("T0|R" + houseNo + "-" + floorNo + "-" + roomNo + "|S0|"
                + "D" + DateTime.Now.AddYears(20).ToString("yyMMddHHmm")
                + "|O" + DateTime.Now.AddYears(20).AddMinutes(1).ToString("yyMMddHHmm")
                + "|L0");
        }
        /// <summary>
        /// 用于生成门禁卡
        /// </summary>
        public ResultCard MakeAccessCardCard(bool auto, bool loss)
        {
            // Both date fields are fixed literals. auto picks only between the two start values.
            return WriteCard("T0|R0-0-0|S0|"
                + (auto ? "D0006010101" : "D5506010101")
                + "|O0001010000"
                + "|L0");
        }

        #endregion

        #region 自定义枚举

        /// <summary>
        /// 硬件信息类型
        /// </summary>
        public enum HardwareEnum
        {
            // 串口
            Win32_SerialPort,
            // 串口配置
            Win32_SerialPortConfiguration,
            // 串口设置
            Win32_SerialPortSetting
        }

        #endregion
    }

}
