using System;
using PMSAPI.IC;
using Xunit;

namespace Program.Tests.PMSAPI.DoorCard
{
    [Collection("DoorCard")]
    public class DoorCardRulesTests : EncoderFixture
    {
        /// <summary>
        /// Card string layout: T type, R house-floor-room, S, D start and O end as yyMMddHHmm, L
        /// loss flag, C number. The type depends on more than T: T0 with R0-0-0 and these dates is
        /// an access card, equal 4001010100 dates mark take-power cards, a single R number under
        /// T15 is a clean area, and S1 under T13 is an alarm card rather than a disturbance card.
        /// </summary>
        [Theory]
        [InlineData("T0|R1-2-305|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.Guest, 1, 2, 305)]
        [InlineData("T3|R4-6|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.FloorNumber, 4, 6, 0)]
        [InlineData("T5|R4|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.HouseNumber, 4, 0, 0)]
        [InlineData("T0|R0-0-0|S0|D5506010101|O0001010000|L0|C841717981", DoorCardType.AccessCard, 0, 0, 0)]
        [InlineData("T0|R1-2-305|S0|D4001010100|O4001010100|L0|C841717981", DoorCardType.RoomTakePower, 1, 2, 305)]
        [InlineData("T3|R1-2-0|S0|D4001010100|O4001010100|L0|C841717981", DoorCardType.FloorTakePower, 1, 2, 0)]
        [InlineData("T5|R1-0-0|S0|D4001010100|O4001010100|L0|C841717981", DoorCardType.HouseTakePower, 1, 0, 0)]
        [InlineData("T15|R0-0-0|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.Staff_Patrol_Guide, 0, 0, 0)]
        [InlineData("T15|R23|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.CleanAreaSet, 23, 0, 0)]
        [InlineData("T13|R1-0-0|S1|D2506011400|O2506031200|L0|C841717981", DoorCardType.Alarm, 1, 0, 0)]
        [InlineData("T13|R0-0-0|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.Disturbance, 0, 0, 0)]
        [InlineData("T14|R4-2-6|S0|D2506011400|O2506031200|L0|C841717981", DoorCardType.Foreman, 4, 2, 6)]
        public void CardStringIsParsed(string text, DoorCardType type, int house, int floor, int room)
        {
            var card = new ResultCard(text);
            Assert.Equal(type, card.CardType);
            Assert.Equal(new[] { house, floor, room }, new[] { card.HouseNumber, card.FloorNumber, card.RoomNumber });
            Assert.Equal("841717981", card.CardNO);
        }

        [Fact]
        public void CardStringRoundTripsAndKeepsNumberLossAndDates()
        {
            var built = new ResultCard { CardType = DoorCardType.RoomNoSet, CardNO = "0012345678", HouseNumber = 4, FloorNumber = 6, RoomNumber = 618, Start = "2506011530", End = "2506031200", LossCard = true };
            var parsed = new ResultCard(built.CmdText);
            Assert.Equal(DoorCardType.RoomNoSet, parsed.CardType);
            Assert.Equal(new[] { 4, 6, 618 }, new[] { parsed.HouseNumber, parsed.FloorNumber, parsed.RoomNumber });
            // Only the last nine digits of the number survive, so 0012345678 becomes 012345678.
            Assert.Equal("012345678", parsed.CardNO);
            Assert.True(parsed.LossCard);
            Assert.Equal(new DateTime(2025, 6, 1, 15, 30, 0), parsed.StartDateTime);
            Assert.Equal("2025-06-03 12:00:00", parsed.GetEndDateTime());

            // 读过一次卡串后再改房号，卡串随之改变
            built.RoomNumber = 619;
            Assert.Contains("|R4-6-619|", built.CmdText);
        }

        [Theory]
        [InlineData(29, DoorCardType.FloorNumber)]
        [InlineData(27, DoorCardType.Guest)]
        [InlineData(22, DoorCardType.Authorize)]
        [InlineData(30, DoorCardType.Termination)]
        [InlineData(23, DoorCardType.RoomNoSet)]
        [InlineData(28, DoorCardType.Foreman)]
        [InlineData(24, DoorCardType.Clock)]
        [InlineData(25, DoorCardType.Emergency)]
        [InlineData(26, DoorCardType.Seal)]
        [InlineData(34, DoorCardType.Staff_Patrol_Guide)]
        [InlineData(36, DoorCardType.NormallyOpenSet)]
        [InlineData(39, DoorCardType.Alarm)]
        [InlineData(40, DoorCardType.CheckOut)]
        [InlineData(41, DoorCardType.CleanArea)]
        [InlineData(42, DoorCardType.MasterControl)]
        [InlineData(32, DoorCardType.None)]
        [InlineData(0, DoorCardType.None)]
        public void BdVendorTypeMapsToDoorCardType(int vendorType, DoorCardType type)
        {
            Assert.Equal(type, BdDoorCardTypeConvert.GetDoorCardType(vendorType));
        }

        [Theory]
        [InlineData(1, "没有放置 IC 卡。")]
        [InlineData(2, "非法卡或不可使用的卡。")]
        [InlineData(3, "IC 卡授权错误。")]
        [InlineData(4, "无法连接 IC 读卡器，请重试或配置串口。")]
        [InlineData(7, "该卡为新卡或已经被注销的卡。")]
        [InlineData(9, "该卡为非客人卡或卡已经发行，请检查或先注销。")]
        [InlineData(10, "读卡器调用错误。")]
        [InlineData(5, "其他错误(5)")]
        [InlineData(42, "其他错误(42)")]
        public void EncoderErrorCodesAreExplained(int code, string message)
        {
            var cj = new CjDoorCard();
            // GetMessageContext also stores the code in ErrorCode; unknown codes read as 其他错误(n).
            Assert.Equal(message, cj.GetMessageContext(code));
            Assert.Equal(code, cj.ErrorCode);
            var doorCard = new global::PMSAPI.IC.DoorCard();
            Assert.Equal(message, doorCard.GetMessageContext(code));
        }

        [Fact]
        public void EncoderCodesReachThePageAsErrors()
        {
            Assert.Contains("没有放置 IC 卡", Assert.Throws<Exception>(() => Page(1).CancelCard()).Message);
            // Lock type 2 errors read "code ---> text", and its new-card code is 18, not 7.
            Assert.Equal("5 ---> 读卡失败", Assert.Throws<Exception>(() => Page(2).ReadCardNo()).Message);
            PutBlankCards();
            Assert.Equal("18 ---> 该卡为新卡或已经被注销的卡。", Assert.Throws<Exception>(() => Page(2).ReadCardInfo()).Message);
        }
    }
}
