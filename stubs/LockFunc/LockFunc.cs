using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Snail.Windows
{
    /// <summary>
    /// 替身（stand-in）：宾得门锁发卡器厂商库 LockFunc（BdDoorCard 调用，只有被调用的成员）。
    /// 发卡器上的卡是一个文本文件（环境变量 LOCKFUNC_CARD_FILE，默认当前目录的 LockFunc.card），
    /// 每行 名称=值（type 厂商卡类型，0 为空白卡；snr 卡序列号；end 截止时间 yyMMddHHmm；以及写卡参数）；
    /// 文件不存在 = 发卡器上没有卡。卡上收集的开门记录是另一个文本文件
    /// （LOCKFUNC_RECORD_FILE，默认 LockFunc.records），每行：锁号 yyMMddHHmmss。
    /// 状态码同 BdDoorCard.GetResultInfo：0 成功，5 读卡失败，6 写卡失败，12 获取授权失败。
    /// </summary>
    public static class LockFunc
    {
        private static string CardFile
        {
            get { return Environment.GetEnvironmentVariable("LOCKFUNC_CARD_FILE") ?? "LockFunc.card"; }
        }

        private static string RecordFile
        {
            get { return Environment.GetEnvironmentVariable("LOCKFUNC_RECORD_FILE") ?? "LockFunc.records"; }
        }

        /// <summary>
        /// 读发卡器上的卡，没有卡返回 null；新放上的卡给它一个序列号
        /// </summary>
        private static Dictionary<string, string> LoadCard()
        {
            if (!File.Exists(CardFile))
                return null;
            var card = File.ReadAllLines(CardFile).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            if (!card.ContainsKey("snr"))
            {
                card["snr"] = (DateTime.Now.Ticks & 0x7FFFFFFF).ToString("X8");
                card["type"] = "0";
                SaveCard(card);
            }
            return card;
        }

        private static void SaveCard(Dictionary<string, string> card)
        {
            File.WriteAllLines(CardFile, card.Select(p => p.Key + "=" + p.Value).ToArray());
        }

        /// <summary>
        /// 写卡：卡类型和参数写到卡上，序列号不变
        /// </summary>
        private static byte Write(int type, StringBuilder end, params object[] fields)
        {
            var card = LoadCard();
            if (card == null)
                return 6;
            var written = new Dictionary<string, string> { { "snr", card["snr"] }, { "type", type.ToString() } };
            if (end != null)
                written["end"] = end.ToString();
            for (int i = 0; i + 1 < fields.Length; i += 2)
                written[(string)fields[i]] = Convert.ToString(fields[i + 1]);
            SaveCard(written);
            return 0;
        }

        public static byte Read_Card_Snr(StringBuilder cardSnr, bool flag)
        {
            var card = LoadCard();
            if (card == null)
                return 5;
            cardSnr.Clear().Append(card["snr"]);
            return 0;
        }

        public static byte Read_Card(ref int cardType, StringBuilder cardSnr, StringBuilder cardDateTime, bool cardError)
        {
            var card = LoadCard();
            if (card == null)
                return 5;
            cardType = Convert.ToInt32(card["type"]);
            cardSnr.Clear().Append(card["snr"]);
            cardDateTime.Clear().Append(card.ContainsKey("end") ? card["end"] : "");
            return 0;
        }

        public static byte Check_Card_Type(ref int cardType)
        {
            var card = LoadCard();
            if (card == null)
                return 5;
            cardType = Convert.ToInt32(card["type"]);
            return 0;
        }

        public static byte Read_Open_Record(StringBuilder recordData)
        {
            recordData.Clear();
            if (File.Exists(RecordFile))
            {
                foreach (var line in File.ReadAllLines(RecordFile))
                {
                    var part = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (part.Length == 2 && recordData.Length + 32 <= 6400)
                        recordData.Append(Convert.ToInt32(part[0]).ToString("X4")).Append('0', 8).Append(part[1]).Append('0', 8);
                }
            }
            return 0;
        }

        public static byte Read_Secret_Card()
        {
            var card = LoadCard();
            if (card == null)
                return 5;
            return (byte)(card["type"] == "22" ? 0 : 12);
        }

        public static byte Clear_Secret_Card() { return Write(0, null); }
        public static byte Disabled_Card() { return Write(0, null); }
        public static byte Write_Secret_Card() { return Write(22, null); }
        public static byte Write_Clear_Card() { return Write(30, null); }
        public static byte Write_Locking_Card() { return Write(26, null); }
        public static byte Write_Alarm_Card() { return Write(39, null); }
        public static byte Write_Passage_Card() { return Write(36, null); }
        public static byte Write_Checkout_Card() { return Write(40, null); }
        public static byte Write_GeneralControl_Card(int loss) { return Write(42, null, "loss", loss); }
        public static byte Write_Emergency_Card(int loss) { return Write(25, null, "loss", loss); }
        public static byte Write_Time_Card(StringBuilder dateTime) { return Write(24, dateTime); }
        public static byte Write_Security_Card(int loss, StringBuilder dateTime) { return Write(34, dateTime, "loss", loss); }
        public static byte Write_Employee_Card(int loss, StringBuilder dateTime) { return Write(34, dateTime, "loss", loss); }
        public static byte Write_Guest_Card(int loss, int lockNo, StringBuilder dateTime) { return Write(27, dateTime, "loss", loss, "lock", lockNo); }

        public static byte Write_Floor_Card(int loss, int houseNo, int floorNo, StringBuilder dateTime)
        {
            return Write(29, dateTime, "loss", loss, "house", houseNo, "floor", floorNo);
        }

        public static byte Write_Cleaner_Card(int loss, int startNo, int endNo, StringBuilder dateTime)
        {
            return Write(41, dateTime, "loss", loss, "startNo", startNo, "endNo", endNo);
        }

        public static byte Write_LockNo_Card(int lockNo, int floorNo, int lossFlag, int mask, int houseNo)
        {
            return Write(23, null, "lock", lockNo, "floor", floorNo, "loss", lossFlag, "mask", mask, "house", houseNo);
        }

        public static byte Write_Gaffer_Card(int loss, int houseNo, int beginFloorNo, int endFloorNo, StringBuilder dateTime)
        {
            return Write(28, dateTime, "loss", loss, "house", houseNo, "beginFloor", beginFloorNo, "endFloor", endFloorNo);
        }
    }
}
