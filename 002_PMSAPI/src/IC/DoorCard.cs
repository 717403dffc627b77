using PMSAPI.ActiveX;
using ICDLL = PMSAPI.IC.ICDLL_RF;
using Snail;
using Snail.Generic;
using Snail.Winapi;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PMSAPI.IC
{
    /// <summary>
    /// The GUID and the event source interface register the class for COM. Each instance keeps its
    /// own open-port and auto-detect flags, while the pacing timestamp and the sleep timeout are
    /// static, so they are shared across instances.
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345671002")]
    [ComSourceInterfaces(typeof(IEventsInterface))]
    public class DoorCard : ObjectSafety
    {
        /// <summary>
        /// Static, so the spacing between device calls applies across every DoorCard in the
        /// process. It starts at DateTime.MinValue, so the first paced call finds a huge gap and
        /// never sleeps.
        /// </summary>
        private static DateTime _lastDateTime;

        /// <summary>
        /// 睡眠超时
        /// </summary>
        private static int _sleepTimeout = 200;
        /// <summary>
        /// Set only by GetMessageContext. A later successful call does not clear it, so it keeps
        /// the last code that was passed there.
        /// </summary>
        private int _errorCode = 0;
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }
        /// <summary>
        /// Each member name is turned into text and placed as-is in the WQL "select * from" query
        /// of MulGetHardwareInfo, so the names must match WMI class names exactly. Only
        /// Win32_SerialPort is passed in the code shown.
        /// </summary>
        public enum HardwareEnum
        {
            Win32_SerialPort,//串行通信端口 
            Win32_SerialPortConfiguration,//串行通信端口配置 
            Win32_SerialPortSetting,//串行通信端口设置 
        }

        /// <summary>
        /// Starts true for every new instance and is not loaded from the INI here. Open uses it to
        /// allow one detect-and-retry after a failed OpenPort, and SerialPortSetting then sets it
        /// false, so later failures on this instance throw at once.
        /// </summary>
        bool AutoChecked = true;
        /// <summary>
        /// Name fragment that port names are matched against during detection. The constructor
        /// loads it from the INI, and SerialPortSetting writes it back.
        /// </summary>
        string SiliconLabs = string.Empty;
        /// <summary>
        /// The config properties below read or write this file on every access; this class caches
        /// no values from it.
        /// </summary>
        IniFile SysINI = new IniFile(@"C:\WINDOWS\SYSTEM32\SYS.INI");
        public DoorCard()
        {
            // Reads the SiliconLabs key of the [sys] section and falls back to the built-in name
            // fragment when the key is absent.
            SiliconLabs = SysINI.Get<string>("sys", "SiliconLabs", "Silicon Labs CP210x");
        }

        #region ConfigInfo
        /// <summary>
        /// 串口号[1,2,3 ...]"1"代表"COM1"
        /// </summary>
        public int ComPort
        {
            get
            {

                // Read fresh on each access. A missing "com" key yields 0.
                return SysINI.GetInt32("sys", "com", 0);
            }
            set
            {
                // Written straight to the file; SerialPortSetting stores the detected port through
                // this setter.
                SysINI.WriteValue("sys", "com", value);
            }
        }
        /// <summary>
        /// 数据库用户
        /// 一般为云数据库用户
        /// </summary>
        public string UserID
        {
            get
            {
                // Like the other connection settings, this uses a [sys] key that contains a space
                // ("User ID"). A missing key yields an empty string instead of null.
                return SysINI.GetString("sys", "User ID", string.Empty);
            }
            set
            {
                SysINI.WriteValue("sys", "User ID", value);
            }
        }
        /// <summary>
        /// 数据库密码
        /// 一般为云数据库密码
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
        /// 数据库名称
        /// 一般为酒店名称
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
        /// 数据库地址
        /// 一般为云数据库地址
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
        /// 机器ID
        /// 适用总台识别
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
        #endregion

        /// <summary>
        /// 上次恢复时间
        /// </summary>
        public DateTime LastDateTime { get { return _lastDateTime; } }
        /// <summary>
        /// 睡眠超时
        /// </summary>
        public int SleepTimeout { get { return _sleepTimeout; } set { _sleepTimeout = value; } }
        /// <summary>
        /// 禁用当前的睡眠等待
        /// </summary>
        bool _disableCurrentSleepWait = false;
        /// <summary>
        /// 禁用当前的睡眠等待
        /// </summary>
        public bool DisableCurrentSleepWait { get { return _disableCurrentSleepWait; } set { _disableCurrentSleepWait = value; } }

        /// <summary>
        /// Returns only the port number as text. For example, a detected "com5" is upper-cased to
        /// "COM5" and stripped to "5".
        /// </summary>
        public string GetSerialPort()
        {
            try
            {
                // Upper-casing before Replace matters because Replace is case-sensitive. Without
                // it, a lowercase "com" prefix would survive and make the Convert.ToInt32 in
                // SerialPortSetting fail.
                return MulGetHardwareInfo(HardwareEnum.Win32_SerialPort, "Name", SiliconLabs).ToUpper().Replace("COM", string.Empty);
            }
            catch (Exception)
            {
                // Any failure during the WMI query or parsing falls back to port "3", the same
                // number the search's own fallback "COM3" yields.
                return "3";
            }
        }
        /// <summary>
        /// 获取硬件查询
        /// </summary>
        /// <param name="hardType">查询类型</param>
        /// <param name="propKey">查询标签</param>
        /// <returns></returns>
        public static string MulGetHardwareInfo(HardwareEnum hardType, string propKey, string siliconLabs)
        {
            // Static and independent of instance state. Returns the text inside the last
            // parentheses of the first matching port name, or "COM3" when nothing matches.
            string result = "COM3";
            // The enum member name becomes the WMI class, for example "select * from
            // Win32_SerialPort". Disposing the searcher at the end of the using block releases the
            // query.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from " + hardType))
            {
                var hardInfos = searcher.Get();
                // Scans the ports in WMI's order and stops at the first whose property text
                // contains the fragment, so if several ports match, the first one returned wins.
                foreach (var hardInfo in hardInfos)
                {
                    if (hardInfo.Properties[propKey] != null)
                    {
                        // Overwritten for every port that has the property, but that value is
                        // discarded unless it matches, because the method ends with a literal
                        // "COM3".
                        result = hardInfo.Properties[propKey].Value.ToString();

                        if (result.Contains(siliconLabs))
                        {
                            // Keeps the text after the last "(". For a name like "USB device
                            // (COM7)" this gives "COM7)". If there is no "(", LastIndexOf gives
                            // -1, so the whole name is kept.
                            result = result.Substring(result.LastIndexOf("(") + 1);

                            // Drops the final character, which is expected to be ")", so "COM7)"
                            // becomes "COM7".
                            return result.Substring(0, result.Length - 1);
                        }
                    }
                }
            }
            return "COM3";
        }
        /// <summary>
        /// 串口设定
        /// 若不设定可能发卡器无法使用
        /// 只适用于第一次
        /// </summary>
        public void SerialPortSetting()
        {
            // Detection text must reduce to digits. Something like "7" parses, while a name
            // without the parenthesized COM form leaves non-numeric text, and Convert.ToInt32 then
            // throws FormatException out through Open.
            ComPort = Convert.ToInt32(GetSerialPort());
            // Clearing the flag stops this instance's Open from trying detection again. The flag
            // and the name fragment are then persisted next to the port number.
            AutoChecked = false;
            SysINI.WriteValue("sys", "AutoChecked", AutoChecked);
            SysINI.WriteValue("sys", "SiliconLabs", SiliconLabs);
        }
        #region 门锁卡
        /// <summary>
        /// 授权卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAuthorizeCard(bool loss)
        {
            // Default window runs from the current moment to the same time one month later. The
            // other loss-flag-only card overloads use the same window.
            return MakeAuthorizeCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 授权卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAuthorizeCard(DateTime start, DateTime end, bool loss)
        {
            // Builds the shared command layout with type 12 and an all-zero location. Dates use
            // yyMMddHHmm, so each of D and O is exactly ten digits at minute precision, and loss
            // true becomes L1.
            return WriteCard($"T12|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 授权卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAuthorizeCard_BS(string start, string end, bool loss)
        {
            // Each _BS overload parses its strings with Convert.ToDateTime under the current
            // culture. Unparseable text throws FormatException before anything reaches the device,
            // and a null string becomes DateTime.MinValue.
            return MakeAuthorizeCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 总控卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeMasterControlCard(bool loss)
        {
            return MakeMasterControlCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 总控卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeMasterControlCard(DateTime start, DateTime end, bool loss)
        {
            // Same layout as the authorize card, but with type 6.
            return WriteCard($"T6|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 总控卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeMasterControlCard_BS(string start, string end, bool loss)
        {
            return MakeMasterControlCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 楼号卡(单楼认单楼)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeHouseNumberCard(int houseNo, bool loss)
        {
            return MakeHouseNumberCard(houseNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }

        /// <summary>
        ///  楼号卡(单楼认单楼)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeHouseNumberCard(int houseNo, DateTime start, DateTime end, bool loss)
        {
            // Type 5 with only the house number in R. For example, houseNo 2 gives "R2-0-0".
            return WriteCard($"T5|R{houseNo}-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        ///  楼号卡(单楼认单楼)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeHouseNumberCard_BS(int houseNo, string start, string end, bool loss)
        {
            return MakeHouseNumberCard(houseNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 楼层卡(单楼单层认单楼单层)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeFloorNumberCard(int houseNo, int floorNo, bool loss)
        {
            return MakeFloorNumberCard(houseNo, floorNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }

        /// <summary>
        /// 楼层卡(单楼单层认单楼单层)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeFloorNumberCard(int houseNo, int floorNo, DateTime start, DateTime end, bool loss)
        {
            // Type 3 with house and floor in R. For example, house 2 and floor 5 give "R2-5-0".
            return WriteCard($"T3|R{houseNo}-{floorNo}-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 楼层卡(单楼单层认单楼单层)
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeFloorNumberCard_BS(int houseNo, int floorNo, string start, string end, bool loss)
        {
            return MakeFloorNumberCard(houseNo, floorNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 清洁区域卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaCard(int cleanNo, bool loss)
        {
            return MakeCleanAreaCard(cleanNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 清洁区域卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaCard(int cleanNo, DateTime start, DateTime end, bool loss)
        {
            // The R field has no dashes here. A literal 2 is followed by cleanNo minus 1, so
            // cleanNo 1 gives "R20", cleanNo 3 gives "R22" and cleanNo 12 gives "R211".
            return WriteCard($"T4|R2{cleanNo - 1}|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 清洁区域卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaCard_BS(int cleanNo, string start, string end, bool loss)
        {
            return MakeCleanAreaCard(cleanNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 清洁区域设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaSetCard(int cleanNo, bool loss)
        {
            return MakeCleanAreaSetCard(cleanNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 清洁区域设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaSetCard(int cleanNo, DateTime start, DateTime end, bool loss)
        {
            // Same R encoding as the clean-area card, but with type 15, the type code the guide,
            // patrol and staff cards also use.
            return WriteCard($"T15|R2{cleanNo - 1}|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 清洁区域设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaSetCard_BS(int cleanNo, string start, string end, bool loss)
        {
            return MakeCleanAreaSetCard(cleanNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 应急卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeEmergencyCard(bool loss)
        {
            return MakeEmergencyCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 应急卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeEmergencyCard(DateTime start, DateTime end, bool loss)
        {
            // Type 7 with an all-zero location.
            return WriteCard($"T7|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 应急卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeEmergencyCard_BS(string start, string end, bool loss)
        {
            return MakeEmergencyCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 客人卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeGuestCard(int houseNo, int floorNo, int roomNo, bool loss)
        {
            // The guest default window is different. Called at 15:00, it starts at 13:00 today and
            // ends at 12:12 tomorrow, because the end is built from Today (midnight) plus one day,
            // 12 hours and 12 minutes.
            return MakeGuestCard(houseNo, floorNo, roomNo, DateTime.Now.AddHours(-2), DateTime.Today.AddDays(1).AddHours(12).AddMinutes(12), loss);
        }
        /// <summary>
        /// 客人卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeGuestCard(int houseNo, int floorNo, int roomNo, DateTime start, DateTime end, bool loss)
        {
            // Type 0 with the full house-floor-room location. For example, 1, 2 and 3 give
            // "R1-2-3".
            return WriteCard($"T0|R{houseNo}-{floorNo}-{roomNo}|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 客人卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeGuestCard_BS(int houseNo, int floorNo, int roomNo, string start, string end, bool loss)
        {
            return MakeGuestCard(houseNo, floorNo, roomNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 终止卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeTerminationCard(bool loss)
        {
            return MakeTerminationCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 终止卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeTerminationCard(DateTime start, DateTime end, bool loss)
        {
            // Type 1 with an all-zero location.
            return WriteCard($"T1|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 终止卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeTerminationCard_BS(string start, string end, bool loss)
        {
            return MakeTerminationCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 封闭卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeSealCard(bool loss)
        {
            return MakeSealCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 封闭卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeSealCard(DateTime start, DateTime end, bool loss)
        {
            // Type 9 with an all-zero location.
            return WriteCard($"T9|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 封闭卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeSealCard_BS(string start, string end, bool loss)
        {
            return MakeSealCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 房间设置卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeRoomNoSetCard(int houseNo, int floorNo, int roomNo, bool loss)
        {
            return MakeRoomNoSetCard(houseNo, floorNo, roomNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 房间设置卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeRoomNoSetCard(int houseNo, int floorNo, int roomNo, DateTime start, DateTime end, bool loss)
        {
            // Type 8 with the full house-floor-room location, the same R layout as the guest card.
            return WriteCard($"T8|R{houseNo}-{floorNo}-{roomNo}|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 房间设置卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间</param>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeRoomNoSetCard_BS(int houseNo, int floorNo, int roomNo, string start, string end, bool loss)
        {
            return MakeRoomNoSetCard(houseNo, floorNo, roomNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 领班卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeForemanCard(int houseNo, int beginFloorNo, int endFloorNo, bool loss)
        {
            return MakeForemanCard(houseNo, beginFloorNo, endFloorNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 领班卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeForemanCard(int houseNo, int beginFloorNo, int endFloorNo, DateTime start, DateTime end, bool loss)
        {
            // Type 14. R carries a floor range rather than a room: house, first floor and last
            // floor, so house 1 with floors 2 to 6 gives "R1-2-6".
            return WriteCard($"T14|R{houseNo}-{beginFloorNo}-{endFloorNo}|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 领班卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeForemanCard_BS(int houseNo, int beginFloorNo, int endFloorNo, string start, string end, bool loss)
        {
            return MakeForemanCard(houseNo, beginFloorNo, endFloorNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 工作人员卡/巡更卡/导引卡
        /// </summary>
        /// <returns></returns>
        public ResultCard MakeGuideCard()
        {
            return MakeGuideCard(DateTime.Now, DateTime.Now.AddMonths(1));
        }

        /// <summary>
        /// 工作人员卡/巡更卡/导引卡
        /// </summary>
        /// <returns></returns>
        public ResultCard MakeGuideCard(DateTime start, DateTime end)
        {
            // Type 15. The loss flag is fixed at L0, because these overloads take no loss
            // parameter.
            return WriteCard($"T15|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L0");
        }

        /// <summary>
        /// 工作人员卡/巡更卡/导引卡
        /// </summary>
        /// <returns></returns>
        public ResultCard MakeGuideCard_BS(string start, string end)
        {
            return MakeGuideCard(Convert.ToDateTime(start), Convert.ToDateTime(end));
        }
        /// <summary>
        /// 时钟卡
        /// </summary>
        /// <returns></returns>
        public ResultCard MakeClockCard(DateTime now)
        {
            // Delegates with the loss flag off.
            return MakeClockCard(now, false);
        }
        /// <summary>
        /// 时钟卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeClockCard(DateTime now, bool loss)
        {
            // Only D carries a caller value: the given time at minute precision. The O field is a
            // fixed literal.
            return WriteCard($"T10|R0-0-0|S0|D{now:yyMMddHHmm}|O0301010000|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 时钟卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeClockCard_BS(string now, bool loss)
        {
            return MakeClockCard(Convert.ToDateTime(now), loss);
        }
        /// <summary>
        /// 报警卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAlarmCard(bool loss)
        {
            return MakeAlarmCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 报警卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAlarmCard(DateTime start, DateTime end, bool loss)
        {
            // Type 13 with R1-0-0 and S1. The disturbance card shares type 13 and differs only in
            // R and S.
            return WriteCard($"T13|R1-0-0|S1|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 报警卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeAlarmCard_BS(string start, string end, bool loss)
        {
            return MakeAlarmCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 勿扰卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeDisturbanceCard(bool loss)
        {
            return MakeDisturbanceCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 勿扰卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeDisturbanceCard(DateTime start, DateTime end, bool loss)
        {
            // Type 13 with R0-0-0 and S0, which sets it apart from the alarm card's R1 and S1.
            return WriteCard($"T13|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 勿扰卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeDisturbanceCard_BS(string start, string end, bool loss)
        {
            return MakeDisturbanceCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 常开设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeNormallyOpenSetCard(bool loss)
        {
            return MakeNormallyOpenSetCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 常开设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeNormallyOpenSetCard(DateTime start, DateTime end, bool loss)
        {
            // Type 11 with an all-zero location.
            return WriteCard($"T11|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 常开设置卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeNormallyOpenSetCard_BS(string start, string end, bool loss)
        {
            return MakeNormallyOpenSetCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 退房卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCheckOutCard(bool loss)
        {
            return MakeCheckOutCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 退房卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCheckOutCard(DateTime start, DateTime end, bool loss)
        {
            // Type 2 with an all-zero location.
            return WriteCard($"T2|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 退房卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeCheckOutCard_BS(string start, string end, bool loss)
        {
            return MakeCheckOutCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 巡更卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakePatrolCard(bool loss)
        {
            return MakePatrolCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 巡更卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakePatrolCard(DateTime start, DateTime end, bool loss)
        {
            // Type 15 with the same layout as the staff card. For the same window and loss flag,
            // the two methods send identical commands.
            return WriteCard($"T15|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 巡更卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakePatrolCard_BS(string start, string end, bool loss)
        {
            return MakePatrolCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 员工卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeStaffCard(bool loss)
        {
            return MakeStaffCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// 员工卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeStaffCard(DateTime start, DateTime end, bool loss)
        {
            // Same string as MakePatrolCard.
            return WriteCard($"T15|R0-0-0|S0|D{start:yyMMddHHmm}|O{end:yyMMddHHmm}|L{(loss ? 1 : 0)}");
        }
        /// <summary>
        /// 员工卡
        /// </summary>
        /// <param name="loss">该卡是否挂失</param>
        /// <returns></returns>
        public ResultCard MakeStaffCard_BS(string start, string end, bool loss)
        {
            return MakeStaffCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        /// <summary>
        /// 楼栋取电卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard(int houseNo)
        {
            // Uses the house card's type 5 and R layout. The D and O fields are the same fixed
            // literal instead of a validity window, and the loss flag is always 0.
            return WriteCard($"T5|R{houseNo}-0-0|S0|D4001010100|O4001010100|L0");
        }
        /// <summary>
        /// 楼层取电卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard(int houseNo, int floorNo)
        {
            // A floor of zero or less falls back to the house-wide power card. For example, (2, 0)
            // sends "T5|R2-0-0|…".
            if (floorNo <= 0)
            {
                return MakeTakePowerCard(houseNo);
            }
            // Uses the floor card's type 3 with the fixed D and O literals.
            return WriteCard($"T3|R{houseNo}-{floorNo}-0|S0|D4001010100|O4001010100|L0");
        }
        /// <summary>
        /// 房间取电卡
        /// </summary>
        /// <param name="houseNo">楼号</param>
        /// <param name="floorNo">楼层</param>
        /// <param name="roomNo">房间号</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard_BS(int houseNo, int floorNo, int roomNo)
        {
            // Falls back step by step. (2, 3, 0) becomes the floor card "T3|R2-3-0", (2, 0, 0)
            // becomes the house card "T5|R2-0-0", and only a positive room sends type 0.
            if (roomNo <= 0)
            {
                return MakeTakePowerCard(houseNo, floorNo);
            }
            return WriteCard($"T0|R{houseNo}-{floorNo}-{roomNo}|S0|D4001010100|O4001010100|L0");
        }
        /// <summary>
        /// 门禁卡
        /// </summary>
        /// <param name="auto"></param>
        /// <returns></returns>
        public ResultCard MakeAccessCardCard(bool auto)
        {
            // The flag picks one of two fixed D literals. O is also fixed, and the location is all
            // zero.
            string v = (auto ? "D0006010101" : "D5506010101");
            return WriteCard($"T0|R0-0-0|S0|{v}|O0001010000|L0");
        }
        /// <summary>
        /// 门禁卡
        /// </summary>
        /// <returns></returns>
        public ResultCard MakeAccessCardCard_BS()
        {
            // Always issues the variant with auto false.
            return MakeAccessCardCard(false);
        }
        /// <summary>
        /// 读卡信息
        /// </summary>
        /// <returns></returns>
        private ResultCard TReadCard()
        {
            // Open may throw before the reader is touched, for example when the port cannot be
            // opened even after detection.
            Open();
            Int32 r = 0;
            ResultCard cardInfo = new ResultCard();
            // The native call fills this 100-character buffer with the card's command text.
            StringBuilder cmdText = new StringBuilder(100);
            r = ICDLL.ReadData(cmdText);
            // Pacing runs before the result check, so failed reads still update the shared
            // timestamp.
            CheckLastDateTimeForWait200Milliseconds();
            // CmdText is filled from the reader's output.
            cardInfo.CmdText = cmdText.ToString();
            if (r == 0)
            {
                return cardInfo;
            }
            // The message comes from GetMessageContext, which also sets ErrorCode.
            throw new Exception(GetMessageContext(r));
        }
        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private ResultCard TWriteCard(string cmd)
        {
            // Null or empty input returns null without opening the port or pacing. WriteCard
            // passes the null on, and WriteCardInfo turns it into a null JSON result.
            if (string.IsNullOrEmpty(cmd))
            {
                return null;
            }
            Open();
            Int32 r = 0;
            StringBuilder cmdText = new StringBuilder(100);
            // The command goes to the issuer, and any text the device returns lands in cmdText.
            r = ICDLL.IssueData(cmd, cmdText);
            CheckLastDateTimeForWait200Milliseconds();
            if (r == 0)
            {
                // The device output is appended as a C field. For example, "T0|R1-2-3|S0|D…|O…|L0"
                // becomes "T0|R1-2-3|S0|D…|O…|L0|C" followed by the output.
                return new ResultCard($"{cmd}|C{cmdText}");
            }
            throw new Exception(GetMessageContext(r));
        }
        /// <summary>
        /// 卡片注销
        /// </summary>
        /// <returns></returns>
        private string TCancelCard()
        {
            Open();
            Int32 r = 0;
            StringBuilder cmdText = new StringBuilder(100);
            // On success, the text the device writes into the buffer is returned as-is.
            r = ICDLL.CancelCard(cmdText);
            CheckLastDateTimeForWait200Milliseconds();
            if (r == 0)
            {
                return cmdText.ToString();
            }
            throw new Exception(GetMessageContext(r));
        }
        /// <summary>
        /// 读卡唯一面
        /// </summary>
        /// <returns></returns>
        private string TReadCardNo()
        {
            Open();
            Int32 r = 0;
            StringBuilder cmdText = new StringBuilder(100);
            r = ICDLL.GetCardNo(cmdText);
            CheckLastDateTimeForWait200Milliseconds();
            // Success is judged by the returned number, not by r. Output made only of zeros, or
            // empty output, counts as no card and throws with the message for r, whatever r is.
            if (cmdText.ToString().Replace("0", string.Empty) != string.Empty)
            {
                return cmdText.ToString();
            }
            throw new Exception(GetMessageContext(r));
        }
        /// <summary>
        /// 读取开门记录
        /// </summary>
        /// <returns></returns>
        private OpenRecords[] TReadRecord()
        {
            Open();
            Int32 r = 0;
            // Each record is a fixed 20-character hex block, all concatenated into this buffer.
            StringBuilder recordText = new StringBuilder(5000);   //初始化读取开门记录的字符串
            r = ICDLL.ReadRecord(recordText);
            CheckLastDateTimeForWait200Milliseconds();
            if (r == 0)
            {
                List<OpenRecords> records = new List<OpenRecords>();
                Int32 i = 0; String strOpenInfo = recordText.ToString();
                // The text length must be a multiple of 20. A trailing fragment shorter than 20
                // characters makes Substring throw ArgumentOutOfRangeException, which escapes this
                // method. Empty text returns an empty array.
                while (i < recordText.Length)
                {
                    string temp = strOpenInfo.Substring(i, 20); //读取第一条开门记录
                    // Each record is split into two-character hex pairs: house at offset 0, floor
                    // at 2, room at 4, then year, month, day, hour, minute and second from offset
                    // 8. Offsets 6 and 7 are skipped. For example, "0C" gives 12 and "1E" gives
                    // 30, and the year pair is added to 2000. Parts are not zero-padded, so a
                    // second of 5 appears as ":5".
                    records.Add(new OpenRecords()
                    {
                        HouseNumber = Int32.Parse(temp.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),  //开门面码，楼号
                        FloorNumber = Int32.Parse(temp.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),  //开门面码，楼层
                        RoomNumber = Int32.Parse(temp.Substring(4, 2), System.Globalization.NumberStyles.HexNumber),  //开门面码，房号
                        OpenDateTime = (Int32.Parse(temp.Substring(8, 2), System.Globalization.NumberStyles.HexNumber) + 2000) //开门时间
                                        + "-" + Int32.Parse(temp.Substring(10, 2), System.Globalization.NumberStyles.HexNumber)
                                        + "-" + Int32.Parse(temp.Substring(12, 2), System.Globalization.NumberStyles.HexNumber)
                                        + " " + Int32.Parse(temp.Substring(14, 2), System.Globalization.NumberStyles.HexNumber)
                                        + ":" + Int32.Parse(temp.Substring(16, 2), System.Globalization.NumberStyles.HexNumber)
                                        + ":" + Int32.Parse(temp.Substring(18, 2), System.Globalization.NumberStyles.HexNumber),
                    });
                    // Advances to the next fixed-width record.
                    i += 20;
                }
                return records.ToArray();
            }
            throw new Exception(GetMessageContext(r));
        }
        /// <summary>
        /// 发卡器身份识别
        /// </summary>
        /// <returns></returns>
        private Int32 TBeepSound()
        {
            Open();
            Int32 r = 0;
            // The raw device code is returned without being turned into an exception, so callers
            // have to check it themselves.
            r = ICDLL.BeepNow();
            CheckLastDateTimeForWait200Milliseconds();
            return r;
        }
        #endregion

        #region 公共方法        
        /// <summary>
        /// 读卡信息
        /// </summary>
        /// <returns></returns>
        public ResultCard ReadCard()
        {
            // The public methods in this region only call the private workers, so every exception
            // those workers raise reaches COM callers unchanged.
            return TReadCard();
        }
        /// <summary>
        /// 读卡信息
        /// </summary>
        /// <returns></returns>
        public string ReadCardInfo()
        {
            // TReadCard throws on failure, so JSON is built only from a successful read.
            ResultCard cardInfo = TReadCard();
            JsonWord jw = new JsonWord();
            // Keys come from nameof, so renaming a ResultCard property silently changes the JSON
            // key clients see. The same holds for the matching list in WriteCardInfo.
            jw.Add(nameof(cardInfo.CardNO), cardInfo.CardNO);
            jw.Add(nameof(cardInfo.CardType), cardInfo.CardType);
            jw.Add(nameof(cardInfo.CardName), cardInfo.CardName);
            jw.Add(nameof(cardInfo.CardTypeName), cardInfo.CardTypeName);
            jw.Add(nameof(cardInfo.CardTypeValue), cardInfo.CardTypeValue);
            jw.Add(nameof(cardInfo.CmdText), cardInfo.CmdText);
            jw.Add(nameof(cardInfo.DoorNumber), cardInfo.DoorNumber);
            jw.Add(nameof(cardInfo.End), cardInfo.End);
            jw.Add(nameof(cardInfo.EndDateTime), cardInfo.EndDateTime);
            jw.Add(nameof(cardInfo.FloorNumber), cardInfo.FloorNumber);
            jw.Add(nameof(cardInfo.HouseNumber), cardInfo.HouseNumber);
            jw.Add(nameof(cardInfo.InnerDoorNumber), cardInfo.InnerDoorNumber);
            jw.Add(nameof(cardInfo.LossCard), cardInfo.LossCard);
            jw.Add(nameof(cardInfo.RoomNumber), cardInfo.RoomNumber);
            jw.Add(nameof(cardInfo.Start), cardInfo.Start);
            jw.Add(nameof(cardInfo.StartDateTime), cardInfo.StartDateTime);
            return Snail.JSON.ToString(jw);
        }
        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public ResultCard WriteCard(string cmd)
        {
            // Every Make* method ends here, so a change to TWriteCard affects all card types.
            return TWriteCard(cmd);
        }
        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string WriteCardInfo(string cmd)
        {
            // A null or empty command comes back as null, and the check below returns null instead
            // of JSON.
            ResultCard cardInfo = TWriteCard(cmd);
            if (cardInfo == null)
            {
                return null;
            }
            JsonWord jw = new JsonWord();
            jw.Add(nameof(cardInfo.CardNO), cardInfo.CardNO);
            jw.Add(nameof(cardInfo.CardType), cardInfo.CardType);
            jw.Add(nameof(cardInfo.CardName), cardInfo.CardName);
            jw.Add(nameof(cardInfo.CardTypeName), cardInfo.CardTypeName);
            jw.Add(nameof(cardInfo.CardTypeValue), cardInfo.CardTypeValue);
            jw.Add(nameof(cardInfo.CmdText), cardInfo.CmdText);
            jw.Add(nameof(cardInfo.DoorNumber), cardInfo.DoorNumber);
            jw.Add(nameof(cardInfo.End), cardInfo.End);
            jw.Add(nameof(cardInfo.EndDateTime), cardInfo.EndDateTime);
            jw.Add(nameof(cardInfo.FloorNumber), cardInfo.FloorNumber);
            jw.Add(nameof(cardInfo.HouseNumber), cardInfo.HouseNumber);
            jw.Add(nameof(cardInfo.InnerDoorNumber), cardInfo.InnerDoorNumber);
            jw.Add(nameof(cardInfo.LossCard), cardInfo.LossCard);
            jw.Add(nameof(cardInfo.RoomNumber), cardInfo.RoomNumber);
            jw.Add(nameof(cardInfo.Start), cardInfo.Start);
            jw.Add(nameof(cardInfo.StartDateTime), cardInfo.StartDateTime);

            return Snail.JSON.ToString(jw);
        }
        /// <summary>
        /// 发卡器身份识别
        /// </summary>
        /// <returns></returns>
        public Int32 BeepSound()
        {
            // Unlike the other wrappers, this never throws for a device error. A return of 0 means
            // success under the mapping in GetMessageContext.
            return TBeepSound();
        }
        /// <summary>
        /// 卡片注销
        /// </summary>
        /// <returns></returns>
        public string CancelCard()
        {
            // Throws on a nonzero code; on success returns the text the device wrote.
            return TCancelCard();
        }
        /// <summary>
        /// 读卡唯一面
        /// </summary>
        /// <returns></returns>
        public string ReadCardNo()
        {
            // Returns the card number text, or throws when the reader returned only zeros.
            return TReadCardNo();
        }
        /// <summary>
        /// 读取开门记录
        /// </summary>
        /// <returns></returns>
        public OpenRecords[] ReadRecord()
        {
            // Returns the parsed records, or throws on a device error or a malformed record
            // string.
            return TReadRecord();
        }
        /// <summary>
        /// 读取开门记录
        /// </summary>
        /// <returns></returns>
        public string ReadOpenRecord()
        {
            // Each record becomes a JSON object with four keys taken from the OpenRecords property
            // names, collected into one JSON list; an empty read gives an empty list.
            OpenRecords[] records = TReadRecord();
            JsonList jl = new JsonList();
            foreach (var data in records)
            {
                jl.Add(new JsonWord()
                {
                    { nameof(OpenRecords.RoomNumber),  data.RoomNumber},
                    { nameof(OpenRecords.FloorNumber),  data.FloorNumber},
                    { nameof(OpenRecords.HouseNumber),  data.HouseNumber},
                    { nameof(OpenRecords.OpenDateTime), data.OpenDateTime}
                });
            }
            return Snail.JSON.ToString(jl);
        }
        /// <summary>
        /// 还原
        /// </summary>
        /// <returns></returns>
        public bool Restore()
        {
            // Opens the port first, so a failed open throws before the registry is touched.
            Open();
            try
            {
                // Deletes the CLASS subtree under the current user. Any exception, for example a
                // missing key, is swallowed so the device restore still runs.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("CLASS");
            }
            catch (Exception) { }
            // The device result is ignored and pacing still runs, so the method reports true
            // whenever Open succeeded.
            ICDLL.Restore();
            CheckLastDateTimeForWait200Milliseconds();
            return true;
        }
        /// <summary>
        /// Per instance, so two DoorCard objects each call OpenPort once.
        /// </summary>
        bool IsOpened = false;
        /// <summary>
        /// 打开端口
        /// </summary>
        public void Open()
        {
            // Once the port is open, repeat calls do nothing, so every worker can call Open
            // cheaply.
            if (!IsOpened)
            {
                Int32 r = 0;
                // The first attempt is paced. The retry below is not paced inside Open, but the
                // caller's device call paces afterwards.
                r = ICDLL.OpenPort(); CheckLastDateTimeForWait200Milliseconds();
                if (r == 0)
                {
                    IsOpened = true;
                }
                else
                {
                    // Only one detect-and-retry per instance, because SerialPortSetting clears
                    // AutoChecked. If detection itself throws, that exception escapes instead of
                    // the port error.
                    if (AutoChecked)
                    {
                        // Closes any half-open state, writes the detected port number to the INI,
                        // waits via Sleep(500), then opens again.
                        ICDLL.ClosePort();
                        SerialPortSetting();
                        Sleep(500);
                        r = ICDLL.OpenPort();
                    }

                    // r holds the retry's code after detection, or the first attempt's code when
                    // detection was skipped.
                    if (r == 0)
                    {
                        IsOpened = true;
                    }
                    else
                    {
                        throw new Exception(GetMessageContext(r));
                    }
                }
            }
        }
        /// <summary>
        /// 关闭端口
        /// </summary>
        public void Close()
        {
            // Only a port this instance opened is closed. On failure IsOpened stays true and an
            // exception is thrown.
            if (IsOpened)
            {
                Int32 r = 0;
                r = ICDLL.ClosePort(); CheckLastDateTimeForWait200Milliseconds();
                if (r == 0)
                {
                    IsOpened = false;
                }
                else
                {
                    throw new Exception(GetMessageContext(r));
                }
            }
        }
        /// <summary>
        /// 运行关闭
        /// 为不阻塞进程
        /// </summary>
        public void RunClose()
        {
            // Close runs on a new thread, so the caller returns at once. An exception from Close
            // is raised on that thread, and the caller never sees the outcome.
            new System.Threading.Thread(() =>
            {
                Close();
            }).Start();
        }
        #endregion

        /// <summary>
        /// 在睡眠时特别注意，上一次的时间不能离现在太近，否则无法通讯
        /// 此方法计算与上次恢复时间的间隔来核算
        /// 检查上次恢复时间至现在的时间段中是否低于210毫秒，如过低于则进行睡眠
        /// 
        /// 若要想禁用此检查需要设定以下属性
        ///  DisableCurrentSleepWait=true;
        /// </summary>
        private void CheckLastDateTimeForWait200Milliseconds()
        {
            // When pacing is on, the wait is 210 ms minus the time since the last device call. For
            // example, a call 50 ms after the previous one sleeps 160 ms, and one 300 ms later
            // does not sleep.
            if (!DisableCurrentSleepWait)
            {
                var t = (DateTime.Now - LastDateTime).TotalMilliseconds;
                if (t < 210)
                {
                    // t is below 210 here, so the cast gives a positive wait of at most 210 ms.
                    System.Threading.Thread.Sleep((int)(210 - t));
                }
            }
            // DisableCurrentSleepWait lasts for one call only, because it is reset after every
            // check. Set it again before each call that must skip the wait.
            DisableCurrentSleepWait = false;
            // Stamped after any sleep, so the next call measures from the end of this one.
            _lastDateTime = DateTime.Now;
        }
        /// <summary>
        /// 错误码的诠释
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetMessageContext(Int32 code)
        {
            // Records the code before mapping it, so ErrorCode matches the most recent message
            // produced.
            ErrorCode = code;
            // Code 4 marks the port as closed, so the next Open calls OpenPort again instead of
            // treating the port as open.
            if (code == 4)
            {
                IsOpened = false;
            }
            switch (code)
            {
                case 0: return "<成功>";
                case 1: return "没有放置 IC 卡。";
                case 2: return "非法卡或不可使用的卡。";
                case 3: return "IC 卡授权错误。";
                case 4: return "无法连接 IC 读卡器，请重试或配置串口。";
                case 7: return "该卡为新卡或已经被注销的卡。";
                case 9: return "该卡为非客人卡或卡已经发行，请检查或先注销。";
                case 10: return "读卡器调用错误。";
                case 11: return "该房号不存在。";
                case 15: return "数据库连接错误。";
                case 85: return "系统日前错误";
                case 86: return "未计算瑞泰号。";
                case 87: return "系统过期。";
                case 89: return "瑞泰号被破坏。";
                // Unlisted codes keep the number in the text, for example "其他错误(12)".
                default: return $"其他错误({code})";
            }
        }
        /// <summary>
        /// 卡片类型解析
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public string GetCardTypeName(DoorCardType cardType)
        {
            // Shares the integer overload's mapping.
            return GetCardTypeName((Int32)cardType);
        }
        /// <summary>
        /// 卡片类型解析
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public static string GetCardTypeName(Int32 cardType)
        {
            // The integer is cast without checking. A value with no matching DoorCardType member
            // falls to the default branch and returns "未知卡".
            DoorCardType dc = (DoorCardType)cardType;

            switch (dc)
            {
                case DoorCardType.Alarm:
                    return "报警卡";
                case DoorCardType.Authorize:
                    return "授权卡";
                case DoorCardType.CheckOut:
                    return "退房卡";
                case DoorCardType.CleanArea:
                    return "清洁区域卡";
                case DoorCardType.Clock:
                    return "时钟卡";
                case DoorCardType.Emergency:
                    return "应急卡";
                case DoorCardType.FloorNumber:
                    return "楼层卡";
                case DoorCardType.Foreman:
                    return "领班卡";
                case DoorCardType.Guest:
                    return "客人卡";
                case DoorCardType.HouseNumber:
                    return "楼号卡";
                case DoorCardType.MasterControl:
                    return "总控卡";
                case DoorCardType.NormallyOpenSet:
                    return "常开设置卡";
                case DoorCardType.RoomNoSet:
                    return "房号设置卡";
                case DoorCardType.RoomTakePower:
                    return "房间取电卡";
                case DoorCardType.Seal:
                    return "封闭卡";
                case DoorCardType.Staff_Patrol_Guide:
                    return "员工卡/巡更卡/引导卡";
                case DoorCardType.Termination:
                    return "终止卡";
                case DoorCardType.AccessCard:
                    return "门禁卡";
                case DoorCardType.CleanAreaSet:
                    return "清洁区域设置卡";
                case DoorCardType.Disturbance:
                    return "勿扰卡";
                case DoorCardType.FloorTakePower:
                    return "楼层取电卡";
                case DoorCardType.HouseTakePower:
                    return "楼栋取电卡";
                default:
                    return "未知卡";
            }
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispose()
        {
            // Closes the port whether or not this instance opened it and ignores any exception, so
            // disposal always reaches base.Dispose. The close is still paced.
            try
            {
                ICDLL.ClosePort(); CheckLastDateTimeForWait200Milliseconds();
            }
            catch (Exception)
            {
            }
            // The base class disposal runs last, after the port close has been attempted.
            base.Dispose();
        }
    }
}
