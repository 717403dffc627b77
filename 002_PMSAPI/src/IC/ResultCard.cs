/*
 * Models a door card and converts between its properties and a pipe-delimited command string. Each
 * field in that string is tagged by a single letter: T type, C card number, R house-floor-room, S
 * inner door, D start, O end, L loss flag. Setting CmdText parses the string into the properties
 * and keeps it. Reading CmdText returns the kept string, or builds a fresh one from the properties
 * when none is kept. The parser also reclassifies some raw type codes by inspecting the room and
 * time fields. Start and End stay as compact digit strings until the date helpers convert them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Linq;

namespace PMSAPI.IC
{
	[ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    PermissionSet(SecurityAction.Demand, Name = "FullTrust"),
	Guid("00123456-ABCD-EF00-0000-012345671005")]
    public class ResultCard
    {
        /// <summary>
        /// Only this constructor sets CardType explicitly. The string constructor goes through the
        /// CmdText setter, so its CardType comes only from a T field.
        /// </summary>
        public ResultCard()
        {
            this.CardType = DoorCardType.None;
        }

        /// <summary>
        /// Assigns the property rather than the field, so the string is parsed into the properties.
        /// </summary>
        public ResultCard(string cmd)
        {
            this.CmdText = cmd;
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNO { get; set; }
        /// <summary>
        /// A null or empty value means CmdText is composed from the current properties each time it
        /// is read.
        /// </summary>
        string _cmdText = null;

        public string CmdText
        {
            get {
                // The composed string is not stored, so later property changes show up on the next
                // read. For example, house 1, floor 2, room 3, inner door 0, no dates and not lost
                // give "T<type>|C<card>|R1-2-3|S0|D|O|L0". Any '/', '-', ':' and space characters
                // are stripped from Start and End.
                if (string.IsNullOrEmpty(_cmdText))
                {
                    return "T" + (int)this.CardType +
                        "|C" + this.CardNO +
                        "|R" + this.HouseNumber + '-' + this.FloorNumber + '-' + this.RoomNumber +
                        "|S" + this.InnerDoorNumber +
                        "|D" + (string.IsNullOrEmpty(this.Start) ? "" : this.Start.Replace("/", string.Empty).Replace("-", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty)) +
                        "|O" + (string.IsNullOrEmpty(this.End) ? "" : this.End.Replace("/", string.Empty).Replace("-", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty)) +
                        "|L" + (LossCard ? 1 : 0);
                }
                
                // Once a non-empty string has been set, it is returned verbatim and later property
                // changes are not reflected.
                return _cmdText;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    string[] fields = value.Split('|');
                    foreach (string s in fields)
                    {
                        // Each field is parsed inside its own try. A malformed field is skipped
                        // while the rest still parse, and any property assigned before the failure
                        // keeps its value.
                        try
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                switch (s[0])
                                {
                                    case 'C':
                                        {
                                            string cardNo = s.Substring(1);
                                            // Drops one leading zero only when the number is
                                            // longer than 7 characters. "012345678" becomes
                                            // "12345678", while "0123456" is kept as is.
                                            if (cardNo.StartsWith("0") && cardNo.Length > 7)
                                                cardNo = cardNo.Substring(1);
                                            this.CardNO = cardNo;
                                        }
                                        break;
                                    case 'D':
                                        this.Start = s.Substring(1);
                                        break;
                                    case 'O':
                                        this.End = s.Substring(1);
                                        break;
                                    case 'L':
                                        // Only exactly "1" marks the card as lost; any other text
                                        // clears the flag.
                                        this.LossCard = s.Substring(1) == "1";
                                        break;
                                    case 'S':
                                        this.InnerDoorNumber = Convert.ToInt32(s.Substring(1));
                                        break;
                                    case 'T':
                                        // The raw code is cast first, and the checks below may
                                        // override it. They test the whole command string, so the
                                        // R, D and O fields count wherever they appear. A later
                                        // matching check wins over an earlier one.
                                        CardType = (DoorCardType)Convert.ToInt32(s.Substring(1));
                                        // T0 with room 0-0-0 becomes AccessCard. If both times are
                                        // also 4001010100, the next check turns it into
                                        // RoomTakePower instead.
                                        if (s == "T0" && value.Contains("|R0-0-0|"))
                                        {
                                            CardType = DoorCardType.AccessCard;
                                        }
                                        if (s == "T0" && value.Contains("D4001010100") && value.Contains("O4001010100"))
                                        {
                                            CardType = DoorCardType.RoomTakePower;
                                        }
                                        // "-0|" matches any field ending in -0, such as a room
                                        // field R1-2-0. Together with both sentinel times, this
                                        // turns T3 into FloorTakePower.
                                        if (s == "T3" && value.Contains("-0|") && value.Contains("D4001010100") && value.Contains("O4001010100"))//楼层取电 D4001010100 O4001010100 
                                        {
                                            CardType = DoorCardType.FloorTakePower;
                                        }
                                        // T5 needs "-0-0|", meaning floor and room are both 0,
                                        // plus both sentinel times.
                                        if (s == "T5" && value.Contains("-0|") && value.Contains("-0-0|") && value.Contains("D4001010100") && value.Contains("O4001010100"))//楼栋取电卡
                                        {
                                            CardType = DoorCardType.HouseTakePower;
                                        }
                                        if (s == "T15" && value.Contains("|R0-0-0|"))
                                        {
                                            CardType = DoorCardType.Staff_Patrol_Guide;
                                        }

                                        // The character right after "|R2" decides the case.
                                        // "|R20-1-1" has '0' there and becomes CleanAreaSet, while
                                        // "|R2-1-1" has '-' and stays T15. If "|R2" ends the
                                        // string, indexing throws and the raw type is kept.
                                        if (s == "T15" && value.Contains("|R2") && value.Substring(value.IndexOf("|R2"))[3] != '-')
                                        {
                                            CardType = DoorCardType.CleanAreaSet;
                                        }
                                        // These checks match "|R1" or "|R0" anywhere, so a house
                                        // number such as 12 or 05 also qualifies.
                                        if (s == "T13" && value.Contains("|R1"))
                                        {
                                            CardType = DoorCardType.Alarm;
                                        }
                                        if (s == "T13" && value.Contains("|R0"))
                                        {
                                            CardType = DoorCardType.Disturbance;
                                        }
                                        break;
                                    case 'R':
                                        // Needs at least three numeric parts. With fewer parts,
                                        // the earlier parts are still assigned before the
                                        // exception.
                                        string[] room = s.Substring(1).Split('-');
                                        this.HouseNumber = Convert.ToInt32(room[0]);
                                        this.FloorNumber = Convert.ToInt32(room[1]);
                                        this.RoomNumber = Convert.ToInt32(room[2]);
                                        break;
                                    // M, N, P and Q are accepted and ignored, and any other
                                    // leading letter is ignored too.
                                    case 'M': break;
                                    case 'N': break;
                                    case 'P': break;
                                    case 'Q': break;
                                }
                            }
                        }
                        catch (Exception ex) { }
                    }
                }
                // Stored even when some fields failed. Setting null or empty clears the kept
                // string, so later reads compose from the properties again.
                _cmdText = value;
            }
        }

        /// <summary>
        /// 是否挂失（锁定）
        /// </summary>
        public bool LossCard { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public DoorCardType CardType { get; set; }

        /// <summary>
        /// Chinese display name taken from GetCardTypeName.
        /// </summary>
        public string CardName
        {
            get
            {
                return GetCardTypeName((int)this.CardType);
            }
        }
        /// <summary>
        ///各卡号对应名字。若想更改可在此修改，不可直接更改DoorCardType否则会导致其他地方无法调用。
        /// </summary>
        /// <param name="cardType">卡号</param>
        /// <returns>卡名</returns>
        public static string GetCardTypeName(int cardType)
        {
            // Any value without a case, None included, falls to the unknown-card name.
            DoorCardType type = (DoorCardType)cardType;
            switch (type)
            {
                case DoorCardType.Alarm: return "报警卡";
                case DoorCardType.Authorize: return "授权卡";
                case DoorCardType.CheckOut: return "退房卡";
                case DoorCardType.CleanArea: return "清洁区域卡";
                case DoorCardType.Clock: return "时钟卡";
                case DoorCardType.Emergency: return "应急卡";
                case DoorCardType.FloorNumber: return "楼层卡";
                case DoorCardType.Foreman: return "领班卡";
                case DoorCardType.Guest: return "客人卡";
                case DoorCardType.HouseNumber: return "楼号卡";
                case DoorCardType.MasterControl: return "总控卡";
                case DoorCardType.NormallyOpenSet: return "常开设置卡";
                case DoorCardType.RoomNoSet: return "房号设置卡";
                case DoorCardType.RoomTakePower: return "房间取电卡";
                case DoorCardType.Seal: return "封闭卡";
                case DoorCardType.Staff_Patrol_Guide: return "员工卡/巡更卡/引导卡";
                case DoorCardType.Termination: return "终止卡";
                case DoorCardType.AccessCard: return "门禁卡";
                case DoorCardType.CleanAreaSet: return "清洁区域设置卡";
                case DoorCardType.Disturbance: return "勿扰卡";
                case DoorCardType.FloorTakePower: return "楼层取电卡";
                case DoorCardType.HouseTakePower: return "楼栋取电卡";
                default: return "未知卡";
            }
        }

        /// <summary>
        /// 卡类型名
        /// </summary>
        public string CardTypeName
        {
            // This is the enum member name, not the Chinese name that CardName returns. A value
            // that is not a defined member shows as its number.
            get { return this.CardType + ""; }
        }

        /// <summary>
        /// 卡类型值
        /// </summary>
        public int CardTypeValue
        {
            // For codes of 100 and above, this returns the second and third digits. For example,
            // 115 gives 15 and 1005 gives 0. Smaller codes are returned unchanged.
            get { return (int)this.CardType >= 100 ? Convert.ToInt32(((int)this.CardType).ToString().Substring(1, 2)) : (int)this.CardType; }
        }

        /// <summary>
        /// 房间楼号
        /// </summary>
        public int HouseNumber { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        public int FloorNumber { get; set; }

        /// <summary>
        /// 房间号
        /// </summary>
        public int RoomNumber { get; set; }

        /// <summary>
        /// 门号
        /// </summary>
        public int DoorNumber { get; set; }

        /// <summary>
        /// 内门号
        /// </summary>
        public int InnerDoorNumber { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string Start { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                // Expects yyMMddHHmm. "20" plus the text plus ":00" becomes "20yyMMddHHmm:00". The
                // inserts run from right to left so the earlier positions stay valid, producing
                // "20yy-MM-dd HH:mm:00". Ten characters that do not form a valid date make
                // Convert.ToDateTime throw.
                if (!string.IsNullOrEmpty(this.Start) && this.Start.Length == 10)
                {
                    return Convert.ToDateTime(("20" + this.Start + ":00").Insert(10, ":").Insert(8, " ").Insert(6, "-").Insert(4, "-"));
                }
                // A null or wrongly sized value yields the current time rather than an error.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string End { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                if (!string.IsNullOrEmpty(this.End) && this.End.Length == 10)
                {
                    return Convert.ToDateTime(("20" + this.End + ":00").Insert(10, ":").Insert(8, " ").Insert(6, "-").Insert(4, "-"));
                }
                return DateTime.Now;
            }
        }

        public string GetStartDateTime()
        {
            string start = "";
            try
            {
                // This uses the same conversion with no length check, and the result is formatted
                // as yyyy-MM-dd HH:mm:ss.
                start = Convert.ToDateTime(("20" + this.Start + ":00").Insert(10, ":").Insert(8, " ").Insert(6, "-").Insert(4, "-"))
                .ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
                // Any failure returns the raw Start, which may be null, because a short string
                // makes Insert throw.
                start = this.Start;
            }
            return start;
        }
        public string GetEndDateTime()
        {
            string end = "";
            try
            {
                end = Convert.ToDateTime(("20" + this.End + ":00").Insert(10, ":").Insert(8, " ").Insert(6, "-").Insert(4, "-"))
                .ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
                // Falls back to the raw End on the same failures as GetStartDateTime.
                end = this.End;
            }
            return end;
        }
        /// <summary>
        /// Set by the caller; nothing in this class reads it.
        /// </summary>
        public byte StatusCode { get; set; }
    }
}
