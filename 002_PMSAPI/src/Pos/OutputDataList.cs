/*
 * Holds the reply record that the native card transaction fills and shows each fixed-width field
 * as a string, along with code tables for operation, transaction and card types and a lookup table
 * of acquiring banks. OutputDataList wraps a PosCreditCard.strTransDown value in _down. Its
 * getters turn a char array into a string, and its setters pad with spaces on the right and cut to
 * the field's width. MerchantName is the exception: it is cut by display width through bSubstring.
 * The BankCard and ResponseInfo properties turn the raw BankNo and ResponseCode text into lookup
 * objects. BankCard builds its static table once, in its static constructor, before its first use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using PMSAPI.ActiveX;

namespace PMSAPI.Pos
{
    /// <summary>
    /// 最后变更:2017-2-8 14:58:57
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345673000")]
    public class OutputDataList : ObjectSafety 
    {
        /// <summary>
        /// Internal so that PosCreditCard can pass this struct by ref straight to the native call
        /// and can swap in a new one. Its arrays stay null until they are set or filled, and while
        /// they are null every getter returns an empty string, because new string(null) yields
        /// String.Empty.
        /// </summary>
        internal PosCreditCard.strTransDown _down;

        /// <summary>
        /// 按字节长度切割
        /// </summary>
        public string bSubstring(string s, int length)
        {
            // Encoding.Unicode is UTF-16 little-endian. Each char gives two bytes, low byte first,
            // so the array always has an even length and every odd index holds a high byte. A null
            // s throws here.
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            int n = 0;              // 表示当前的字节数
            int i = 0;              // 要截取的字节数

            // The loop stops when every byte is read, which leaves i even because the length is
            // even. It also stops as soon as n reaches length, which can happen right after the
            // first byte of a character and leave i odd.
            for (; i < bytes.GetLength(0) && n < length; i++)
            {
                //偶数位置，如0、2、4等，为UCS2编码中两个字节的第一个字节。
                if (i % 2 == 0)
                {
                    n++;            //在UCS2第一个字节时n加1
                }
                else
                {
                    //当UCS2编码的第二个字节大于0时，该UCS2字符为汉字，一个汉字算两个字节
                    if (bytes[i] > 0)
                    {
                        // Any character above U+00FF has a nonzero high byte and so costs a second
                        // unit, not only Han characters.
                        n++;
                    }
                }
            }

            //UCS2编码的汉字可以计算出正确的长度
            //如果i为奇数时，处理成偶数
            if (i % 2 == 1)
            {
                // bytes[i] is the high byte of the character whose low byte used the last unit.
                // Example: "AB中" with length 3 stops at i=5; bytes[5] is nonzero, so i becomes 4
                // and "AB" is returned. "中A" with length 3 stops at i=3; bytes[3] is zero, so i
                // becomes 4 and "中A" is kept.
                if (bytes[i] > 0)
                    //该UCS2字符是汉字，则去掉该汉字
                    i--;
                else
                    //该UCS2字符是字母或数字，则保留该字符
                    i++;
            }
            // i is even here, so GetString decodes whole characters only. The result is not padded
            // and can be shorter than length characters. An empty s, or a length of 0 or less,
            // gives an empty string.
            return Encoding.Unicode.GetString(bytes, 0, i);
        }

        public OutputDataList()
        {
            // Starts from an empty record, so every field reads as an empty string until the
            // native call or a setter fills it.
            _down = new PosCreditCard.strTransDown();
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType
        {
            get 
            {
                return new string(_down.OperateType);
            }
            set 
            {
                // Every setter in this class follows this pattern. It pads with spaces on the
                // right, then keeps the first N characters, so the array always has exactly the
                // field's width: "A" becomes "A " and "A0X" becomes "A0". A null value throws
                // before anything is stored.
                _down.OperateType = value.PadRight(2).Substring(0, 2).ToCharArray();
            }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TransType
        {
            get 
            {
                return new string(_down.TransType);
            }
            set 
            {
                _down.TransType = value.PadRight(2).Substring(0, 2).ToCharArray();
            }
        }

        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType
        {
            get 
            {
                return new string(_down.CardType);
            }
            set 
            {
                _down.CardType = value.PadRight(2).Substring(0, 2).ToCharArray();
            }
        }
        
        /// <summary>
        /// 可用交易代码
        /// </summary>
        public string ResponseCode
        {
            get 
            {
                return new string(_down.ResponseCode);
            }
            set 
            {
                _down.ResponseCode = value.PadRight(2).Substring(0, 2).ToCharArray();
            }
        }

        /// <summary>
        /// 可用交易说明
        /// </summary>
        public string ResponseMsg
        {
            get 
            {
                return new string(_down.ResponseMsg);
            }
            set 
            {
                _down.ResponseMsg = value.PadRight(40).Substring(0, 40).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 收银机号
        /// </summary>
        public string CashRegNo
        {
            get 
            {
                return new string(_down.CashRegNo);
            }
            set 
            {
                _down.CashRegNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 收银员号
        /// </summary>
        public string CasherNo
        {
            get 
            {
                return new string(_down.CasherNo);
            }
            set 
            {
                _down.CasherNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度12 金额
        /// </summary>
        public string Amount
        {
            get 
            {
                return new string(_down.Amount);
            }
            set 
            {
                // The amount stays plain text. "100" is stored as "100" followed by nine spaces,
                // not zero-filled on the left the way the PosCreditCard input setters do it.
                _down.Amount = value.PadRight(12).Substring(0, 12).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 结算批次
        /// </summary>
        public string SellteNum
        {
            get 
            {
                return new string(_down.SellteNum);
            }
            set 
            {
                _down.SellteNum = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }
        
        /// <summary>
        /// 长度15 商户号 
        /// </summary>
        public string MerchantID
        {
            get 
            {
                return new string(_down.MerchantID);
            }
            set 
            {
                _down.MerchantID = value.PadRight(15).Substring(0, 15).ToCharArray();
            }
        }

        /// <summary>
        /// 长度40 商户名称
        /// </summary>
        public string MerchantName
        {
            get 
            {
                return new string(_down.MerchantName);
            }
            set
            {
                // This is the only field cut by display units through bSubstring rather than by
                // characters. Its 40 units allow at most 20 characters above U+00FF. The array is
                // not padded afterwards and can be shorter than 40.
                _down.MerchantName = bSubstring(value, 40).ToCharArray();
            }
        }

        /// <summary>
        /// 长度8 终端号
        /// </summary>
        public string TerminalID
        {
            get 
            {
                return new string(_down.TerminalID);
            }
            set 
            {
                _down.TerminalID = value.PadRight(8).Substring(0, 8).ToCharArray();
            }
        }

        /// <summary>
        /// 长度19 卡号
        /// </summary>
        public string CardNo
        {
            get 
            {
                return new string(_down.CardNo);
            }
            set 
            {
                _down.CardNo = value.PadRight(19).Substring(0, 19).ToCharArray();
            }
        }

        /// <summary>
        /// 长度4 有效期
        /// </summary>
        public string Exp_Date
        {
            get 
            {
                return new string(_down.Exp_Date);
            }
            set 
            {
                _down.Exp_Date = value.PadRight(4).Substring(0, 4).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 收单行
        /// </summary>
        public string BankNo
        {
            get 
            {
                return new string(_down.BankNo);
            }
            set 
            {
                _down.BankNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度8 交易日期
        /// </summary>
        public string TransDate
        {
            get 
            {
                return new string(_down.TransDate);
            }
            set 
            {
                _down.TransDate = value.PadRight(8).Substring(0, 8).ToCharArray();
            }
        }
        
        /// <summary>
        /// 长度6 交易时间
        /// </summary>
        public string TransTime
        {
            get 
            {
                return new string(_down.TransTime);
            }
            set 
            {
                _down.TransTime = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }
        
        /// <summary>
        /// 长度6 授权码
        /// </summary>
        public string Auth_Code
        {
            get 
            {
                return new string(_down.Auth_Code);
            }
            set 
            {
                _down.Auth_Code = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度12 交易参考号
        /// </summary>
        public string SysRefNo
        {
            get 
            {
                return new string(_down.SysRefNo);
            }
            set 
            {
                _down.SysRefNo = value.PadRight(12).Substring(0, 12).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 收银机交易流水号
        /// </summary>
        public string CashTraceNo
        {
            get 
            {
                return new string(_down.CashTraceNo);
            }
            set 
            {
                _down.CashTraceNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 原交易收银机交易流水号
        /// </summary>
        public string OriginTraceNo
        {
            get 
            {
                return new string(_down.OriginTraceNo);
            }
            set 
            {
                _down.OriginTraceNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 系统跟踪号
        /// </summary>
        public string SysTracdNo
        {
            get 
            {
                return new string(_down.SysTracdNo);
            }
            set 
            {
                _down.SysTracdNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度6 原交易系统跟踪号 
        /// </summary>
        public string OriginSysTraceNo
        {
            get 
            {
                return new string(_down.OriginSysTraceNo);
            }
            set 
            {
                _down.OriginSysTraceNo = value.PadRight(6).Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 长度48 保留 
        /// </summary>
        public string Reserved
        {
            get 
            {
                return new string(_down.Reserved);
            }
            set 
            {
                _down.Reserved = value.PadRight(48).Substring(0, 48).ToCharArray();
            }
        }

        /// <summary>
        /// 银行卡
        /// </summary>
        public BankCard BankCard
        {
            // Looked up on each read from the current BankNo text. An unmatched code yields the
            // shared BankCard.Default rather than null. A match carries an empty CardNo, because
            // the one-argument Find passes string.Empty.
            get { return BankCard.Find(BankNo); }
        }
        
        /// <summary>
        /// POS消费反馈信息
        /// </summary>
        public ResponseInfo ResponseInfo
        {
            // Recomputed on each read from the current ResponseCode through ResponseInfo.Find.
            get { return ResponseInfo.Find(ResponseCode); }
        }
    }

    /// <summary>
    /// 操作类型
    ///<remarks>
    /// A0    交易
    /// B0    查询
    ///</remarks>
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345673004")]
    public class OperateType
    {
        /// <summary>
        /// These two-character codes fit the two-character OperateType fields.
        /// PosCreditCard.CreditCard labels a reply by looking for 'A' or 'B' in it, not by
        /// comparing it with these constants.
        /// </summary>
        public const string 交易 = "A0";
        public const string 查询 = "B0"; 
    }

    /// <summary>
    /// 交易类型
    ///<remarks>
    /// 30    消费
    /// 40    撤销
    /// 50    退货
    /// 90    初始化
    /// 91    签到
    /// 92    结算
    /// 32	  预授权
    /// 34	  预授权完成
    /// 42	  预授权撤销
    /// 44	  预授权完成撤销
    /// 48	  追加预授权
    /// 80    余额查询
    ///</remarks>
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345673008")]
    public class TransType
    {
        /// <summary>
        /// Every code here is two characters, the TransType field width, so either setter stores it
        /// unchanged.
        /// </summary>
        public const string 消费 = "30"; 
        public const string 撤销 = "40"; 
        public const string 退货 = "50"; 
        public const string 初始化 = "90"; 
        public const string 签到 = "91"; 
        public const string 结算 = "92"; 
        public const string 预授权 = "32";	  
        public const string 预授权完成 = "34"; 
        public const string 预授权撤销 = "42";	  
        public const string 预授权完成撤销 = "44";
        public const string 追加预授权 = "48";	  
        public const string 余额查询 = "80";    
    }

    /// <summary>
    /// 卡类型
    ///<remarks>
    /// 00	自动识别卡
    /// 01	银行卡
    /// 02	会员卡
    /// 03	斯玛特卡
    /// 06	伟康卡
    /// 05	联华OK卡【会员卡】
    /// 07	联华OK卡【积点卡】
    ///</remarks>
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345673003")]
    public class CardType
    {
        /// <summary>
        /// 自动识别
        /// </summary>
        public const string 自动识别卡 = "00";
        
        /// <summary>
        /// 银行卡
        /// </summary>
        public const string 银行卡 = "01";
        
        /// <summary>
        /// 会员卡
        /// </summary>
        public const string 会员卡 = "02";
        
        /// <summary>
        /// 斯玛特卡
        /// </summary>
        public const string 斯玛特卡 = "03";
        
        /// <summary>
        /// 威康卡
        /// </summary>
        public const string 巍康卡 = "06";
        
        /// <summary>
        /// 联华OK会员卡
        /// </summary> 
        public const string 联华OK卡_会员卡 = "05";
        
        /// <summary>
        /// 联华业积点卡
        /// </summary>
        public const string 联华OK卡_积点卡 = "07";
        
        /// <summary>
        /// 按代码获取卡类型
        /// </summary>
        public static string GetCardTypeName(string code)
        {
            // The code is converted through Snail.Universal.To<int>, with -1 given as the fallback
            // argument, and only the integer is switched on. So 0 (自动识别卡), -1 and every unlisted
            // number fall to the default label.
            switch (Snail.Universal.To<int>(code, -1))
            {
                case 1: return "银行卡";
                case 2: return "会员卡";
                case 3: return "斯玛特卡";
                case 6: return "巍康卡";
                case 5: return "联华OK卡_会员卡";
                case 7: return "联华OK卡_积点卡";
                default: return "未知卡类型";
            }
        }
    }

    /// <summary>
    /// 银行卡
    /// </summary>
    [Guid("00123456-ABCD-EF00-0000-012345673002")]
    public class BankCard
    {
        /// <summary>
        /// 代码
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 简写
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 详细
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// 关联卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 默认卡类型
        /// </summary>
        public static BankCard Default { get; set; }
        /// <summary>
        /// 全部银行卡类型
        /// </summary>
        public static List<BankCard> Cards { get; set; }
        
        static BankCard()
        {
            // Filled once, on first use of BankCard. Find walks the list in this order and takes
            // the first entry whose ID matches.
            Cards = new List<BankCard>();
            Cards.Add(new BankCard{Info = "内卡", ID = "000001", Name = "交换中心"});
            Cards.Add(new BankCard() { Info = "内卡", ID = "000102", Name = "工商银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000103", Name = "农业银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000104", Name = "中国银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000105", Name = "建设银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000100", Name = "邮政储汇局" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000301", Name = "交通银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000302", Name = "中信实业银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000303", Name = "光大银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000304", Name = "华夏银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000305", Name = "民生银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000306", Name = "广发银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000307", Name = "深发银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000308", Name = "招商银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000309", Name = "兴业银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000310", Name = "浦发银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000311", Name = "上海银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000402", Name = "上海农信" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000408", Name = "宁波银行" });
            // A name can repeat under different IDs, as 上海银行 does here and at 000311. Lookups go
            // by ID only, so both codes resolve.
            Cards.Add(new BankCard() { Info = "内卡", ID = "000401", Name = "上海银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "006501", Name = "上海农信" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "006408", Name = "宁波银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000410", Name = "平安银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000316", Name = "浙江银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000317", Name = "渤海银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000403", Name = "北京银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000417", Name = "盛京银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000420", Name = "大连银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000423", Name = "杭商银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "000434", Name = "天津银行" });
            Cards.Add(new BankCard() { Info = "内卡", ID = "004802", Name = "银联商务天津分公司" });
            // IDs ending in XXXX are plain text, not patterns. Find compares with ==, so such an
            // entry matches only a BankNo that is literally this string.
            Cards.Add(new BankCard() { Info = "威士卡", ID = "01XXXX", Name = "NVISA" });
            Cards.Add(new BankCard() { Info = "万事达卡", ID = "02XXXX", Name = "Master Card" });
            Cards.Add(new BankCard() { Info = "JCB卡", ID = "03XXXX", Name = "JCB" });
            Cards.Add(new BankCard() { Info = "大来卡", ID = "04XXXX", Name = "Dinner Club" });
            Cards.Add(new BankCard() { Info = "运通卡", ID = "05XXXX", Name = "American Express" });
            // Default is one shared instance that is returned as is for every unknown ID. Any
            // change a caller makes to it shows up in every later miss.
            Default = new BankCard() { Info = "未知", ID = "000000", Name = "未知" };
        }

        public static BankCard Find(string id)
        {
            // Supplies an empty card number, so a match carries an empty CardNo.
            return Find(id, string.Empty);
        }

        public static BankCard Find(string id, string cardNo)
        {
            // Exact, case-sensitive string equality. A null id, or text that differs by padding or
            // extra characters, finds no entry.
            BankCard b = Cards.Find(p => p.ID == id);
            if (b == null)
                return Default;
            else
            {
                // A match returns a new BankCard copied from the table entry, so the caller can
                // change it without altering the entry in Cards.
                return new BankCard { ID = b.ID, Name = b.Name, Info = b.Info, CardNo = cardNo };
            }
        }
    }
}
