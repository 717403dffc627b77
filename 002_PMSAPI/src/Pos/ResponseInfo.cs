/*
 * Maps two-character payment response codes to a Chinese description in Info and a second text in
 * Else. The static constructor fills one static list once, before Find or either static property
 * is first used. Find scans that list in insertion order and returns the first entry whose ID
 * equals the given string, falling back to the shared Default entry on a miss. Because matching is
 * first-wins, the order of the Add calls decides which text a repeated ID yields. Both static
 * properties are publicly settable, so replacing Infos or Default changes every later Find result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PMSAPI.Pos
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM identity; changing it breaks clients registered
    /// against the old value.
    /// </summary>
    [GuidAttribute("00123456-ABCD-EF00-0000-012345673007")]
    /// <summary>
    /// 响应码
    /// </summary>
    public class ResponseInfo
    {
        /// <summary>
        /// 验证码
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 验证信息
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// 验证内部信息
        /// </summary>
        public string Else { get; set; }

        //响应码
        public static ResponseInfo Default { get; set; }

        //键值对
        public static List<ResponseInfo> Infos { get; set; }

        /// <summary>
        /// Runs once, before the first access to any static member. Default is assigned partway
        /// through, but the constructor sets both it and Infos before returning, so neither is null
        /// when Find first runs.
        /// </summary>
        static ResponseInfo()
        {
            #region new
            // In this group and the next, Else carries the English wording and Info the Chinese.
            // In the final group both are Chinese, with Else holding a remark.
            Infos = new List<ResponseInfo>();
            // Find("00") matches this entry rather than Default, even though Default also has ID
            // "00", because Default is never added to the list.
            Infos.Add(new ResponseInfo() { ID = "00", Else = "Approved Or Completed Successfully", Info = "承兑或交易成功" });
            Infos.Add(new ResponseInfo() { ID = "01", Else = "Refer To Card Issuer", Info = "查发卡方" });
            Infos.Add(new ResponseInfo() { ID = "02", Else = "Refer To Card Issuer's Special Condition", Info = "查发卡方的特殊条件" });
            Infos.Add(new ResponseInfo() { ID = "03", Else = "Invalid Merchant", Info = "无效商户" });
            Infos.Add(new ResponseInfo() { ID = "04", Else = "Pick-up", Info = "没收卡" });
            Infos.Add(new ResponseInfo() { ID = "05", Else = "Do Not Honor", Info = "不予承兑" });
            Infos.Add(new ResponseInfo() { ID = "06", Else = "Error", Info = "出错" });
            Infos.Add(new ResponseInfo() { ID = "07", Else = "Pick-up Card, Special Condition", Info = "特殊条件下没收卡" });
            // IDs are not contiguous; "08", "10" and "11" are absent, so Find returns Default for
            // each of them.
            Infos.Add(new ResponseInfo() { ID = "09", Else = "Request In Progress", Info = "请求正在处理中" });
            Infos.Add(new ResponseInfo() { ID = "12", Else = "Invalid Transaction", Info = "无效交易" });
            Infos.Add(new ResponseInfo() { ID = "13", Else = "Invalid Amount", Info = "无效金额" });
            Infos.Add(new ResponseInfo() { ID = "14", Else = "Invalid Card Number(No Such Number)", Info = "无效卡号" });
            Infos.Add(new ResponseInfo() { ID = "15", Else = "No Such Issuer", Info = "无此发卡方" });
            Infos.Add(new ResponseInfo() { ID = "19", Else = "Re-enter Transaction", Info = "重新送入交易" });
            Infos.Add(new ResponseInfo() { ID = "20", Else = "Invalid Response", Info = "无效应答" });
            Infos.Add(new ResponseInfo() { ID = "21", Else = "No Action Taken", Info = "不作任何处理" });
            Infos.Add(new ResponseInfo() { ID = "22", Else = "Suspected Malfunction", Info = "怀疑操作有误" });
            Infos.Add(new ResponseInfo() { ID = "23", Else = "Unacceptable Transaction Fee\t", Info = "不可接受的交易费" });
            Infos.Add(new ResponseInfo() { ID = "25", Else = "Unable To Locate Record On File", Info = "未能找到文件上记录" });

            // Codes 26 to 29 and 32 are absent, so for example Find("32") returns Default.
            Infos.Add(new ResponseInfo() { ID = "30", Else = "Format Error", Info = "格式错误" });
            Infos.Add(new ResponseInfo() { ID = "31", Else = "Bank Not Supported By Switch", Info = "交换中心不支持的银行" });
            // The English text repeats under different IDs, as with 33 and 54, which both read
            // Expired Card; only Info, with its pick-up note, tells them apart.
            Infos.Add(new ResponseInfo() { ID = "33", Else = "Expired Card", Info = "过期的卡(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "34", Else = "Suspected Fraud", Info = "有作弊嫌疑(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "35", Else = "Card Acceptor Contact Security", Info = "受卡方与安全保密部门联系(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "36", Else = "Restricted Card", Info = "受限制的卡(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "37", Else = "Card Acceptor Call Acquirer Security", Info = "受卡方呼受理方安全保密部门(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "38", Else = "Allowable PIN Tries Exceeded", Info = "超过允许的PIN试输入(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "39", Else = "No Credit Account", Info = "无此信用卡账户" });
            Infos.Add(new ResponseInfo() { ID = "40", Else = "Requested Function Not Supported", Info = "请求的功能尚不支持" });
            Infos.Add(new ResponseInfo() { ID = "41", Else = "Lost Card", Info = "挂失卡(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "42", Else = "No Snail.Universal Account", Info = "无此账户" });
            Infos.Add(new ResponseInfo() { ID = "43", Else = "Stolen Card, Pick-up", Info = "被窃卡(没收卡)" });
            Infos.Add(new ResponseInfo() { ID = "44", Else = "No Investment Account", Info = "无此投资账户" });
            Infos.Add(new ResponseInfo() { ID = "45", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "46", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "47", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "48", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "49", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "50", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "51", Else = "Not Sufficient Funds", Info = "无足够的存款" });
            Infos.Add(new ResponseInfo() { ID = "52", Else = "No Chequing Account", Info = "无此支票账户" });
            Infos.Add(new ResponseInfo() { ID = "53", Else = "No Saving Account", Info = "无此储蓄卡账户" });
            Infos.Add(new ResponseInfo() { ID = "54", Else = "Expired Card", Info = "过期的卡" });
            Infos.Add(new ResponseInfo() { ID = "55", Else = "Incorrect Personal Identification Number", Info = "不正确的PIN" });
            Infos.Add(new ResponseInfo() { ID = "56", Else = "No Card Record", Info = "无此卡记录" });
            Infos.Add(new ResponseInfo() { ID = "57", Else = "Transaction Not Permitted To Cardholder", Info = "不允许持卡人进行的交易" });
            Infos.Add(new ResponseInfo() { ID = "58", Else = "Transaction Not Permitted To Terminal", Info = "不允许终端进行的交易" });
            Infos.Add(new ResponseInfo() { ID = "59", Else = "Suspected Fraud", Info = "有作弊嫌疑" });
            Infos.Add(new ResponseInfo() { ID = "60", Else = "Card Acceptor Contact Acquirer", Info = "受卡方与安全保密部门联系" });
            Infos.Add(new ResponseInfo() { ID = "61", Else = "Exceeds Withdrawal Amount Limit", Info = "超出取款金额限制" });
            Infos.Add(new ResponseInfo() { ID = "62", Else = "Restricted Card", Info = "受限制的卡" });
            Infos.Add(new ResponseInfo() { ID = "63", Else = "Security Violation", Info = "违反安全保密规定" });
            Infos.Add(new ResponseInfo() { ID = "64", Else = "Original Amount Incorrect", Info = "原始金额不正确" });
            Infos.Add(new ResponseInfo() { ID = "65", Else = "Exceeds Withdrawal Frequency Limit", Info = "超出取款次数限制" });
            Infos.Add(new ResponseInfo() { ID = "66", Else = "Card Acceptor Call Acquirer's Security Department", Info = "受卡方呼受理方安全保密部门" });
            Infos.Add(new ResponseInfo() { ID = "67", Else = "Hard Capture(Requires That Card Be Picked Up At ATM)", Info = "捕捉(没收卡)" });

            Infos.Add(new ResponseInfo() { ID = "68", Else = "Response Received Too Late", Info = "收到的回答太迟" });
            Infos.Add(new ResponseInfo() { ID = "69", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "70", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "71", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "72", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "73", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "74", Else = "Reserved For ISO Use", Info = "ISO保留使用" });
            Infos.Add(new ResponseInfo() { ID = "75", Else = "Allowable Number Of PIN Tries Exceeded", Info = "允许的输入PIN次数超限" });


            // IDs 77, 78 and 79 are added here and again just below. List.Find stops at the first
            // match, so Find("77") returns this entry, whose Info is POS批次与网络中心不一致, and the later
            // Reserved For Private Use entries for 77 to 79 are never returned. Adding 76 after
            // them does no harm because it appears only once.
            Infos.Add(new ResponseInfo() { ID = "77", Else = "需要向网络中心签到", Info = "POS批次与网络中心不一致" });
            Infos.Add(new ResponseInfo() { ID = "78", Else = "网络中心需要向POS终端下载数据", Info = "网络中心需要向POS终端下载数据" });
            Infos.Add(new ResponseInfo() { ID = "79", Else = "脱机交易对账不平", Info = "POS终端上传的脱机数据对账不平" });
            Infos.Add(new ResponseInfo() { ID = "76", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "77", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "78", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "79", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "80", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "81", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "82", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "83", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "84", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "85", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "86", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "87", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "88", Else = "Reserved For Private Use", Info = "私有保留使用" });
            Infos.Add(new ResponseInfo() { ID = "89", Else = "Reserved For Private Use", Info = "私有保留使用" });

            // Code 90 is absent, so Find("90") falls back to Default.
            Infos.Add(new ResponseInfo() { ID = "91", Else = "Issuer Or Switch Is Inoperative", Info = "发卡方或交换中心不能操作" });
            Infos.Add(new ResponseInfo() { ID = "92", Else = "Financial Institution Or Intermediate Network Facility Cannot Be Found For Routing", Info = "金融机构或中间网络设施找不到或无法达到 " });
            Infos.Add(new ResponseInfo() { ID = "93", Else = "Transaction Cannot Be Completed. Violation Of Law", Info = "交易违法、不能完成" });
            Infos.Add(new ResponseInfo() { ID = "94", Else = "Duplicate Transaction", Info = "重复交易" });
            Infos.Add(new ResponseInfo() { ID = "95", Else = "Reconcile Error", Info = "调节控制错" });
            Infos.Add(new ResponseInfo() { ID = "96", Else = "System Malfunction", Info = "系统异常、失效" });
            Infos.Add(new ResponseInfo() { ID = "97", Else = "Invalid ATM/POS Ids", Info = "ATM/POS终端号找不到" });
            Infos.Add(new ResponseInfo() { ID = "98", Else = "SW couldn’t get reply from IS", Info = "交换中心收不到发卡方应答" });
            Infos.Add(new ResponseInfo() { ID = "99", Else = "PIN Block Error", Info = "PIN 格式错" });
            // IDs are compared with case-sensitive string equality, so "a0" or " A0" with a
            // leading space does not match this entry.
            Infos.Add(new ResponseInfo() { ID = "A0", Else = "MAC Failed", Info = "MAC鉴别失败" });
            #endregion

            #region shopal
            // The Z codes share the same list and lookup; the regions only group the source and
            // play no part in Find.
            Infos.Add(new ResponseInfo() { ID = "Z0", Else = "Response Received Too Late", Info = "迟到的批准应答" });
            Infos.Add(new ResponseInfo() { ID = "Z1", Else = "MAC Failed", Info = "由于MAC鉴别失败引发的冲正" });
            Infos.Add(new ResponseInfo() { ID = "Z2", Else = "OB Failed To Send Approval Reply To Terminal", Info = "MIS系统不能把批准应答送交终端" });
            Infos.Add(new ResponseInfo() { ID = "Z3", Else = "Terminal Initiated Reversal", Info = "收到批准应答后，因终端故障引发的冲正" });
            Infos.Add(new ResponseInfo() { ID = "Z4", Else = "Sw Reversal", Info = "中心代为引发的冲正" });
            Infos.Add(new ResponseInfo() { ID = "Z5", Else = "OB Couldn't get Reply From SC", Info = "收不到交换中心的应答" });
            Infos.Add(new ResponseInfo() { ID = "Z6", Else = "Response Received Too Late", Info = "持卡人本人正常结算" });
            Infos.Add(new ResponseInfo() { ID = "Z7", Else = "MAC Failed", Info = "非持卡人本人正常结算" });
            #endregion

            #region 响应码
            // This is the fallback for every miss and is a single shared instance. Its ID "00"
            // equals the success code, so to tell a miss from success a caller must compare the
            // reference or the Info text 未知, not the ID. Editing its properties changes what every
            // later miss returns.
            Default = new ResponseInfo() { ID = "00", Else = "未知", Info = "未知" };
            // From here Info holds the description and Else a note on how often the error occurs.
            // D5 is never added, so Find("D5") returns Default.
            Infos.Add(new ResponseInfo() { ID = "D1", Info = "LRC校验错误", Else = "几乎不会有此错误" });
            Infos.Add(new ResponseInfo() { ID = "16", Info = "初始化COM错误", Else = "设备被占用或没找到" });
            Infos.Add(new ResponseInfo() { ID = "D2", Info = "打开COM错误", Else = "线路不通时返回（常见）" });
            Infos.Add(new ResponseInfo() { ID = "D3", Info = "接收COM错误", Else = "几乎不会有此错误" });
            Infos.Add(new ResponseInfo() { ID = "D4", Info = "发送COM错误", Else = "几乎不会有此错误" });
            Infos.Add(new ResponseInfo() { ID = "D6", Info = "操作类型错误", Else = "几乎不会有此错误" });
            Infos.Add(new ResponseInfo() { ID = "D7", Info = "交易类型错误", Else = "几乎不会有此错误" });
            // ID "13" was already added with Info 无效金额, which Find reaches first. This entry is
            // never returned by Find, though it still appears when iterating Infos.
            Infos.Add(new ResponseInfo() { ID = "13", Info = "交易金额错误", Else = "几乎不会有此错误" });
            #endregion
        }

        /// <summary>
        /// The scan is linear, so cost grows with the list. A null id matches nothing, since every
        /// ID here is non-null, and returns Default; if Infos has been set to null, the call throws
        /// instead.
        /// </summary>
        public static ResponseInfo Find(string id)
        {
            // List.Find returns the first entry in insertion order whose ID equals id, or null
            // when none does; for example, "51" yields the entry with Info 无足够的存款.
            var info = Infos.Find(p => p.ID == id);
            if (info == null)
            {
                // Returns the shared Default object itself, not a copy.
                return ResponseInfo.Default;
            }
            // A hit returns the list's own object, so editing its Info or Else changes every later
            // lookup for that ID.
            return info;
        }
    }
}
