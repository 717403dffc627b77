using System;
using System.IO;
using PMSAPI.Pos;
using Xunit;

namespace Program.Tests.PMSAPI.Pos
{
    /// <summary>
    /// 银行卡 POS 控件，终端是 LIBSAND.DLL 替身（LIBSAND_CARD 指向终端与刷卡的文件）；COM 口记在 SAND.INI 中
    /// </summary>
    [Collection("LIBSAND.DLL")]
    public class PosCreditCardTests : IDisposable
    {
        /// <summary>
        /// A fixed system path. Its earlier content is saved at construction and written back in
        /// Dispose, or the file is deleted if it did not exist.
        /// </summary>
        private const string SandIni = @"C:\WINDOWS\SYSTEM32\SAND.INI";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N"));
        private readonly string card;
        private readonly string oldCard = Environment.GetEnvironmentVariable("LIBSAND_CARD");
        private readonly string oldIni = File.Exists(SandIni) ? File.ReadAllText(SandIni) : null;

        public PosCreditCardTests()
        {
            Directory.CreateDirectory(dir);
            card = Path.Combine(dir, "card.txt");
            Environment.SetEnvironmentVariable("LIBSAND_CARD", card);
            // The terminal answers on COM3 with this card; the next system trace number is trace +
            // 1 = 42.
            File.WriteAllText(card, "com=3\ncardNo=6222021001112223334\nbankNo=000102\nexpDate=2912\nbalance=100000\ntrace=41\nbatch=7\n");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LIBSAND_CARD", oldCard);
            Directory.Delete(dir, true);
            if (oldIni == null)
                File.Delete(SandIni);
            else
                File.WriteAllText(SandIni, oldIni);
        }

        private static PosCreditCard Sale(int comPort, string amount)
        {
            return new PosCreditCard
            {
                COMPort = comPort, OperateType = OperateType.交易, TransType = TransType.消费, CardType = CardType.银行卡,
                CashRegNo = "1", CasherNo = "8", Amount = amount, CashTraceNo = "101"
            };
        }

        [Fact]
        public void CreditCardGivesTheTerminalsAnswerForASaleARefundAndABalanceQuery()
        {
            PosCreditCard pos = Sale(3, "29800");
            // Setting COMPort writes SAND.INI at once, and a new control reads it back.
            Assert.Contains("COM=3", File.ReadAllText(SandIni));
            Assert.Equal(3, new PosCreditCard().COMPort);

            string sale = pos.CreditCard();
            Assert.Equal("00", TestOutput.Field(sale, "ResponseCode"));
            Assert.Equal("承兑或交易成功", TestOutput.Field(sale, "ResponseInfo"));
            Assert.Equal("工商银行", TestOutput.Field(sale, "BankName"));
            Assert.Equal("银行卡", TestOutput.Field(sale, "CardTypeName"));
            Assert.Equal("交易", TestOutput.Field(sale, "OperateTypeName"));
            Assert.Equal("6222021001112223334", TestOutput.Field(sale, "CardNo"));
            // Amounts come back as 12 digits, left-padded with zeros.
            Assert.Equal("000000029800", TestOutput.Field(sale, "Amount"));
            Assert.Equal("000042", TestOutput.Field(sale, "SysTracdNo"));
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), TestOutput.Field(sale, "TransDate"));

            pos.TransType = TransType.退货;
            pos.Amount = "9800";
            pos.CashTraceNo = "102";
            pos.OriginTraceNo = "101";
            string refund = pos.CreditCard();
            Assert.Equal("00", TestOutput.Field(refund, "ResponseCode"));
            Assert.Equal("000101", TestOutput.Field(refund, "OriginSysTraceNo"));

            pos.OperateType = OperateType.查询;
            pos.TransType = TransType.余额查询;
            string balance = pos.CreditCard();
            Assert.Equal("查询", TestOutput.Field(balance, "OperateTypeName"));
            // 100000 − 29800 + 9800 = 80000 left on the card.
            Assert.Equal("BALANCE 000000080000", TestOutput.Field(balance, "ResponseMsg"));
        }

        /// <summary>
        /// COM 5 differs from the terminal's COM3, 200000 exceeds the 100000 balance, and an empty
        /// amount is invalid.
        /// </summary>
        [Theory]
        [InlineData(5, "29800", "D2", "打开COM错误")]
        [InlineData(3, "200000", "51", "无足够的存款")]
        [InlineData(3, "", "13", "无效金额")]
        public void ARefusedTransactionCarriesTheResponseText(int comPort, string amount, string code, string info)
        {
            string answer = Sale(comPort, amount).CreditCard();
            Assert.Equal(code, TestOutput.Field(answer, "ResponseCode"));
            Assert.Equal(info, TestOutput.Field(answer, "ResponseInfo"));
            // A refused sale leaves the balance untouched.
            Assert.Contains("balance=100000", File.ReadAllText(card));
        }

        [Fact]
        public void TheOutputLooksUpBankResponseAndCardTypeByCode()
        {
            OutputDataList output = new OutputDataList { BankNo = "000308", ResponseCode = "94", CardType = "02" };
            Assert.Equal("招商银行", output.BankCard.Name);
            Assert.Equal("重复交易", output.ResponseInfo.Info);
            Assert.Equal("会员卡", CardType.GetCardTypeName(output.CardType));

            output.BankNo = "009999";
            output.ResponseCode = "QQ";
            // Unknown codes give the shared Default objects, not null.
            Assert.Same(BankCard.Default, output.BankCard);
            Assert.Same(ResponseInfo.Default, output.ResponseInfo);
            Assert.Equal("未知卡类型", CardType.GetCardTypeName("xx"));
            Assert.Equal("6222", BankCard.Find("000105", "6222").CardNo);

            // 比字段短的值也能设置（按终端的格式以空格补足）
            output.ResponseMsg = "APPROVED";
            output.CardNo = "6222021001112223";
            Assert.Equal("APPROVED", output.ResponseMsg.Trim());
            // ResponseMsg is padded to its 40-character field.
            Assert.Equal(40, output.ResponseMsg.Length);
            Assert.Equal("6222021001112223", output.CardNo.Trim());
        }
    }
}
