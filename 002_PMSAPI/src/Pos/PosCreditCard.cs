/*
 * Drives a card transaction through the native card_trans routine in LIBSAND.DLL and returns its
 * reply as JSON. Callers fill the request through the string properties, which store
 * left-zero-padded, fixed-width char arrays in the PutIn struct. CreditCard then passes PutIn and
 * PutOut._down by ref, using the serial port number kept in SAND.INI. If the reply code is "17" or
 * "D2", each COMn port is tried in turn, and the first one giving another code is saved back to
 * the INI file. PutIn keeps its values between calls, while the port scan can replace PutOut.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using PMSAPI.ActiveX;

namespace PMSAPI.Pos
{
    /// <summary>
    /// SandCardTransAll POS机组件
    /// 最后修改:2017-2-8 14:58:35
    /// (内网版)
    /// </summary>
    /// <remarks>通讯服务程序部分的通讯协议，收费所需部分全部使用的地方是只使用了ASCII格式。</remarks>
    [Guid("00123456-ABCD-EF00-0000-012345673001")]
    [ComSourceInterfaces(typeof(IEventsInterface))]
    public class PosCreditCard : ObjectSafety 
    {
        /// <summary>
        /// 上传数据
        /// </summary>
        strTransUp PutIn;

        /// <summary>
        /// 下传数据
        /// </summary>
        public OutputDataList PutOut { get; set; }


        /// <summary>
        /// 不支持西门子
        /// </summary>
        /// <param name="com"></param>
        /// <param name="upData"></param>
        /// <param name="downData"></param>
        [DllImport("LIBSAND.DLL", EntryPoint = "card_trans")]
        public static extern void card_trans(int com, ref strTransUp upData, ref strTransDown downData);

        /// <summary>
        /// The INI file path is fixed. COMPort reads and writes the COMDEF/COM key through this
        /// object on every access, so the chosen port outlives this instance.
        /// </summary>
        Snail.Winapi.IniFile SysINI = new Snail.Winapi.IniFile(@"C:\WINDOWS\SYSTEM32\SAND.INI");

        /// <summary>
        /// Both structs start with null arrays. Until a setter runs, the matching getter returns an
        /// empty string, since new string(null) yields String.Empty.
        /// </summary>
        public PosCreditCard()
        {
            #region 初始化输出
            PutOut = new OutputDataList
            {
                _down = new strTransDown()
            };

            #endregion
            PutIn = new strTransUp();
        }

        /// <summary>
        /// 控制台测试通用
        /// </summary>
        public string dsadsad()
        {
            // Returns a constant string; it reads and changes no state.
            return "adsad";
        }

        /// <summary>
        /// 银行卡消费专用
        /// </summary>
        /// <returns></returns>
        public string CreditCard()
        {
            #region 尝试从COM获取卡空信息

            // The first try uses the port read from SAND.INI. The native routine writes its reply
            // into PutOut._down, so the struct field is passed by ref rather than through the
            // PutOut properties. After any port scan, every PutOut field is copied into a JSON
            // object. BankName and CardTypeName come from BankCard.Find and
            // CardType.GetCardTypeName. MerchantName and ResponseMsg have NUL characters removed
            // and are trimmed. OperateTypeName is 交易 for a code containing 'A', 查询 for one
            // containing 'B', and 未知 otherwise.
            card_trans(COMPort, ref PutIn, ref PutOut._down);

            //数据通信错 || 不支持的命令
            if (PutOut.ResponseCode == "17" || PutOut.ResponseCode == "D2")
            {
                // When the system lists no ports, the loop is skipped and PutOut keeps the first
                // reply.
                string[] COMPortList = SerialPort.GetPortNames();
                foreach (string com in COMPortList)
                {
                    // Only names starting with COM, in any letter case, are tried. The port read
                    // from the INI file is not excluded, so it can be called a second time.
                    if (true == com.ToUpper().StartsWith("COM"))
                    {
                        // The text after the first three characters is the port number, so "COM3"
                        // gives 3. A suffix that is not an integer makes Convert.ToInt32 throw,
                        // and the exception leaves CreditCard.
                        int port = Convert.ToInt32(com.Substring(3));
                        // Each attempt gets a fresh OutputDataList, so after the loop PutOut holds
                        // the reply of the last port tried. When no port succeeds, that reply,
                        // still carrying 17 or D2, is what goes into the JSON.
                        PutOut = new OutputDataList { _down = new strTransDown() };
                        card_trans(port, ref PutIn, ref PutOut._down);
                        //是否成功
                        if (PutOut.ResponseCode != "17" && PutOut.ResponseCode != "D2")
                        {
                            // Saving the port writes SAND.INI, so the next CreditCard call starts
                            // on this port and skips the scan if the port still answers.
                            COMPort = port;
                            // Stops at the first port whose code is neither 17 nor D2, whatever
                            // that code means; only those two codes move the scan on to the next
                            // port.
                            break;
                        }
                    }
                }
            }

            #endregion

            #region 分析并整理数据返回给客户端
            //尝试分析并整理数据返回给客户端

            return Snail.JSON.ToString(new Snail.Generic.JsonWord
            {
                {"Amount",                  PutOut.Amount},
                {"Auth_Code",               PutOut.Auth_Code},
                {"BankNo",                  PutOut.BankNo },
                {"BankName",                BankCard.Find(PutOut.BankNo).Name },
                {"CardNo",                  PutOut.CardNo },
                {"CardType",                PutOut.CardType },
                {"CardTypeName",            Pos.CardType.GetCardTypeName(PutOut.CardType) },
                {"CasherNo",                PutOut.CasherNo },
                {"CashRegNo",               PutOut.CashRegNo },
                {"CashTraceNo",             PutOut.CashTraceNo },
                {"Exp_Date",                PutOut.Exp_Date },
                {"MerchantID",              PutOut.MerchantID },
                {"MerchantName",            PutOut.MerchantName.Replace("\0","").Trim() },
                {"OperateType",             PutOut.OperateType },
                {"OperateTypeName",         PutOut.OperateType.Contains("A")?"交易":(PutOut.OperateType.Contains("B")?"查询":"未知") },
                {"OriginSysTraceNo",        PutOut.OriginSysTraceNo },
                {"OriginTraceNo",           PutOut.OriginTraceNo },
                {"Reserved",                PutOut.Reserved },
                {"ResponseCode",            PutOut.ResponseCode },
                {"ResponseMsg",             PutOut.ResponseMsg.Replace("\0","").Trim() },
                {"ResponseInfo",            PutOut.ResponseInfo.Info },
                {"SellteNum",               PutOut.SellteNum },
                {"SysRefNo",                PutOut.SysRefNo },
                {"SysTracdNo",              PutOut.SysTracdNo },
                {"TerminalID",              PutOut.TerminalID },
                {"TransDate",               PutOut.TransDate },
                {"TransTime",               PutOut.TransTime },
                {"TransType",               PutOut.TransType }
            });
            #endregion
        }

        /// <summary>
        /// 为pos机所使用的串口
        /// </summary>
        public int COMPort
        {
            get
            {
                // Read from the INI file on each access, with 0 given as the fallback argument, so
                // no cached copy has to be kept in step.
                return SysINI.GetInt32("COMDEF", "COM", 0);
            }
            set
            {
                // Every assignment is written to SAND.INI at once.
                SysINI.WriteValue("COMDEF", "COM", value);
            }
        }

        /// <summary>
        /// 操作类型
        ///<remarks>
        /// A0    交易
        /// B0    查询
        ///</remarks>
        /// </summary>
        public string OperateType
        {
            get 
            {
                // Returns the stored array, so it includes any zeros the setter added, such as
                // "0A".
                return new string(PutIn.OperateType);
            }
            set 
            {
                // Every input setter below follows this pattern. Null becomes empty, then the
                // value is padded on the left with '0' to the field width and cut to its first N
                // characters. For this field, "A" becomes "0A", null becomes "00" and "A0" is kept
                // as is.
                PutIn.OperateType = (value ?? string.Empty).PadLeft(2, '0').Substring(0, 2).ToCharArray();
            }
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
        public string TransType
        {
            get 
            {
                return new string(PutIn.TransType);
            }
            set 
            {
                // Two-character codes from the TransType class pass through unchanged; a single
                // digit such as "5" is stored as "05".
                PutIn.TransType = (value ?? string.Empty).PadLeft(2, '0').Substring(0, 2).ToCharArray();
            }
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
        public string CardType 
        {
            get 
            {
                return new string(PutIn.CardType);
            }
            set 
            {
                // A code such as "1" is stored as "01", the same form as the CardType constants.
                PutIn.CardType = (value ?? string.Empty).PadLeft(2, '0').Substring(0, 2).ToCharArray();
            }
        }

        /// <summary>
        /// 收银机号
        /// </summary>
        public string CashRegNo 
        {
            get 
            {
                return new string(PutIn.CashRegNo);
            }
            set 
            {
                // Zero filling on the left gives six characters: "12" becomes "000012". A longer
                // value keeps only its first six characters, so "1234567" becomes "123456".
                PutIn.CashRegNo = (value ?? string.Empty).PadLeft(6, '0').Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 收银员号
        /// </summary>
        public string CasherNo 
        {
            get 
            {
                return new string(PutIn.CasherNo);
            }
            set 
            {
                // Follows the same six-character rule as CashRegNo; null stores "000000".
                PutIn.CasherNo = (value ?? string.Empty).PadLeft(6, '0').Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string Amount 
        {
            get 
            {
                return new string(PutIn.Amount);
            }
            set 
            {
                // The amount is 12 characters of text, zero-filled on the left: "1234" becomes
                // "000000001234". A longer value keeps its leftmost 12 characters, which drops its
                // last digits rather than its first.
                PutIn.Amount = (value ?? string.Empty).PadLeft(12, '0').Substring(0, 12).ToCharArray();
            }
        }

        /// <summary>
        /// 收银机交易流水号
        /// </summary>
        public string CashTraceNo 
        {
            get 
            {
                return new string(PutIn.CashTraceNo);
            }
            set 
            {
                // Filled and cut to six characters like the other trace numbers, so "987" becomes
                // "000987".
                PutIn.CashTraceNo = (value ?? string.Empty).PadLeft(6, '0').Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 原交易收银机交易流水号
        /// </summary>
        public string OriginTraceNo 
        {
            get 
            {
                return new string(PutIn.OriginTraceNo);
            }
            set 
            {
                // Zero filling also applies when there is no original transaction: null or empty
                // stores "000000".
                PutIn.OriginTraceNo = (value ?? string.Empty).PadLeft(6, '0').Substring(0, 6).ToCharArray();
            }
        }

        /// <summary>
        /// 消费时， Reserved【0】为 1追加 0不追加
        /// </summary>
        public string Reserved 
        {
            get 
            {
                return new string(PutIn.Reserved);
            }
            set 
            {
                // Because the filling is on the left, a short value ends up at the end of the 48
                // characters. "1" gives 47 zeros followed by "1", so Reserved[0] is '0'. To set
                // the first character, pass a 48-character string that starts with it.
                PutIn.Reserved = (value ?? string.Empty).PadLeft(48, '0').Substring(0, 48).ToCharArray();
            }
        }

        /// <summary>
        /// 输出数据
        /// </summary>
        [Guid("00123456-ABCD-EF00-0000-012345673005")]
        public struct strTransDown
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] OperateType;

            /// <summary>
            /// 交易类型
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
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

            /// <summary>
            /// 卡类型
            /// 00	自动识别卡
            /// 01	银行卡
            /// 02	会员卡
            /// 03	斯玛特卡
            /// 06	伟康卡
            /// 05	联华OK卡【会员卡】
            /// 07	联华OK卡【积点卡】 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] CardType;
            
            /// <summary>
            /// 可用交易代码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] ResponseCode;
            
            /// <summary>
            /// 可用交易说明
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] ResponseMsg;

            /// <summary>
            /// 长度6 收银机号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] CashRegNo;

            /// <summary>
            /// 长度6 收银员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] CasherNo;

            /// <summary>
            /// 长度12 金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;
            
            /// <summary>
            /// 长度6 结算批次
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] SellteNum;

            /// <summary>
            /// 长度15 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] MerchantID;
                        
            /// <summary>
            /// 长度40 商户名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantName;
            
            /// <summary>
            /// 长度8 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TerminalID;

            /// <summary>
            /// 长度19 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
                       
            /// <summary>
            /// 长度4 有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] Exp_Date;

            /// <summary>
            /// 长度6 收单行
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] BankNo;
            
            /// <summary>
            /// 长度8 交易日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
                       
            /// <summary>
            /// 长度6 交易时间
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TransTime;
                        
            /// <summary>
            /// 长度6 授权码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] Auth_Code;
            
            /// <summary>
            /// 长度12 交易参考号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SysRefNo;
           
            /// <summary>
            /// 长度6 收银机交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] CashTraceNo;

            /// <summary>
            /// 长度6 原交易收银机交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] OriginTraceNo;
            
            /// <summary>
            /// 长度6 系统跟踪号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] SysTracdNo;
                       
            /// <summary>
            /// 长度6 原交易系统跟踪号 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] OriginSysTraceNo;
                       
            /// <summary>
            /// 长度48 保留 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public char[] Reserved;
        } 
     
        /// <summary>
        /// 输入数据
        /// </summary>
        [Guid("00123456-ABCD-EF00-0000-012345673006")]
        public struct strTransUp
        {
            /// <summary>
            /// 操作类型
            ///<remarks>
            /// A0    交易
            /// B0    查询
            ///</remarks>
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] OperateType;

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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]	
            public char[] TransType;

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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]	
            public char[] CardType;
            
            /// <summary>
            /// 收银机号
            /// 不足6位要求左端补0
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]	
            public char[] CashRegNo;
            
            /// <summary>
            /// 收银员号
            /// 不足6位要求左端补0
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]	
            public char[] CasherNo;
           
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]	
            public char[] Amount;

            /// <summary>
            /// 收银机交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]	
            public char[] CashTraceNo;

            /// <summary>
            /// 原交易收银机交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]	
            public char[] OriginTraceNo;
            
            /// <summary>
            /// 消费时， Reserved【0】为 1追加 0不追加
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]	
            public char[] Reserved;
        }  
     
    }
}
