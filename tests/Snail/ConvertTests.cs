using System;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class ConvertTests
    {
        [Fact]
        public void ConvertValuesAndBases()
        {
            Assert.Equal(42, Universal.To<int>("42"));
            Assert.Equal(12.5m, Universal.CTo<decimal>("12.5"));
            Assert.Equal(7, Universal.To<int>("x", 7));
            Assert.True(Universal.Is<int>("42"));
            Assert.False(Universal.Is<int>("四十二"));
            Assert.True(Universal.If<string>("a"));
            // Is asks whether the text converts. If is false here even though "1" parses as int.
            Assert.False(Universal.If<int>("1"));
            Assert.Equal(DayOfWeek.Friday, Universal.ToEnum<DayOfWeek>("Friday"));
            Assert.Equal(DayOfWeek.Friday, Universal.To<DayOfWeek>("Friday"));
            // 身份证上的民族代码（GB 3304）
            Assert.Equal(ChineseNation.德昂族déángzú, Universal.ToEnum<ChineseNation>("46"));
            Assert.Equal(ChineseNation.外国血统, Universal.ToEnum<ChineseNation>("98"));

            Assert.Equal("11111111", Universal.To<string>(255, BinaryFormat.Binary));
            Assert.Equal("377", Universal.To<string>(255, BinaryFormat.Octal));
            Assert.Equal("255", Universal.To<string>(255, BinaryFormat.Decimal));
            // Hex output is lower case.
            Assert.Equal("ff", Universal.To<string>(255, BinaryFormat.HexNumber));
            // Decimal format converts back to int, but HexNumber to int is refused below.
            Assert.Equal(255, Universal.To<int>(255, BinaryFormat.Decimal));
        }

        [Fact]
        public void BadConversionsAreRefused()
        {
            Assert.ThrowsAny<Exception>(() => Universal.To<int>(255, BinaryFormat.HexNumber));
            // ToEnum refuses a type that is not an enum.
            Assert.ThrowsAny<Exception>(() => Universal.ToEnum<int>("1"));
            Assert.ThrowsAny<Exception>(() => Universal.ToEnum<DayOfWeek>("Holiday"));
        }
    }
}
