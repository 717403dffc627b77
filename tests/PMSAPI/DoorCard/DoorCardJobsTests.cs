using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PMSAPI.IC;
using Xunit;

namespace Program.Tests.PMSAPI.DoorCard
{
    /// <summary>
    /// 发卡器替身用的临时目录：当前目录（SYS.INI 落在这里）、卡文件和开门记录文件都在其中，测试后还原
    /// </summary>
    public abstract class EncoderFixture : IDisposable
    {
        private static readonly string[] Variables = { "ICDLL_RF_CARD_FILE", "ICDLL_RF_RECORD_FILE", "LOCKFUNC_CARD_FILE", "LOCKFUNC_RECORD_FILE" };
        private readonly string oldDirectory = Directory.GetCurrentDirectory();
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "doorcard-" + Guid.NewGuid().ToString("N"));

        protected EncoderFixture()
        {
            Directory.CreateDirectory(Dir);
            // SYS.INI is kept in the current directory, which is process-wide; the DoorCard
            // collection keeps these tests from running at the same time.
            Directory.SetCurrentDirectory(Dir);
            foreach (string name in Variables)
                Environment.SetEnvironmentVariable(name, Path.Combine(Dir, name.ToLower()));
        }

        /// <summary>
        /// 在两个发卡器上各放一张空白卡
        /// </summary>
        protected void PutBlankCards()
        {
            File.WriteAllText(Path.Combine(Dir, "icdll_rf_card_file"), "");
            File.WriteAllText(Path.Combine(Dir, "lockfunc_card_file"), "");
        }

        protected static MakeCard Page(int lockType)
        {
            return new MakeCard { LockType = lockType };
        }

        public void Dispose()
        {
            // Restored before the delete, because a directory in use as the current directory
            // cannot be removed.
            Directory.SetCurrentDirectory(oldDirectory);
            foreach (string name in Variables)
                Environment.SetEnvironmentVariable(name, null);
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Shares its collection with DoorCardRulesTests because both change the current directory and
    /// the environment.
    /// </summary>
    [Collection("DoorCard")]
    public class DoorCardJobsTests : EncoderFixture
    {
        /// <summary>
        /// Given as yyyy-MM-dd HH:mm; the encoders keep them as yyMMddHHmm, e.g. 2506011530.
        /// </summary>
        private const string Start = "2025-06-01 15:30", End = "2025-06-03 12:00";

        [Fact]
        public void GuestCardIsIssuedOnEachEncoderAndByDoorCard()
        {
            PutBlankCards();
            var issued = new List<ResultCard>
            {
                Page(1).MakeGuestCard_BS(1, 2, 305, Start, End, false),
                Page(2).MakeGuestCard_BS(1, 2, 305, Start, End, false),
                Page(3).MakeGuestCard_BS(1, 2, 305, Start, End, true),
                new global::PMSAPI.IC.DoorCard().MakeGuestCard_BS(1, 2, 305, Start, End, false),
            };
            foreach (ResultCard card in issued)
            {
                Assert.Equal(DoorCardType.Guest, card.CardType);
                // The room appears in the card string as house-floor-room.
                Assert.Contains("|R1-2-305|", card.CmdText);
                Assert.Equal(new[] { 1, 2, 305 }, new[] { card.HouseNumber, card.FloorNumber, card.RoomNumber });
                Assert.Equal(new DateTime(2025, 6, 1, 15, 30, 0), card.StartDateTime);
                Assert.Equal(new DateTime(2025, 6, 3, 12, 0, 0), card.EndDateTime);
            }
            // The last argument is carried as LossCard.
            Assert.True(issued[2].LossCard);
            Assert.Throws<FormatException>(() => Page(1).MakeGuestCard_BS(1, 2, 305, "June", End, false));
        }

        [Fact]
        public void SpecialCardsAreIssuedAndReadBack()
        {
            PutBlankCards();
            MakeCard cj = Page(1);
            var cards = new Dictionary<DoorCardType, Func<MakeCard, ResultCard>>
            {
                { DoorCardType.Authorize, p => p.MakeAuthorizeCard_BS(Start, End, false) },
                { DoorCardType.MasterControl, p => p.MakeMasterControlCard_BS(Start, End, true) },
                { DoorCardType.HouseNumber, p => p.MakeHouseNumberCard_BS(4, Start, End, false) },
                { DoorCardType.FloorNumber, p => p.MakeFloorNumberCard_BS(4, 6, Start, End, false) },
                { DoorCardType.CleanArea, p => p.MakeCleanAreaCard_BS(3, Start, End, false) },
                { DoorCardType.Emergency, p => p.MakeEmergencyCard_BS(Start, End, false) },
                { DoorCardType.Termination, p => p.MakeTerminationCard_BS(Start, End, false) },
                { DoorCardType.RoomNoSet, p => p.MakeRoomNoSetCard_BS(4, 6, 618, Start, End, false) },
                { DoorCardType.Foreman, p => p.MakeForemanCard_BS(4, 2, 6, Start, End, false) },
                { DoorCardType.Clock, p => p.MakeClockCard_BS(Start, false) },
                { DoorCardType.Alarm, p => p.MakeAlarmCard_BS(Start, End, false) },
                { DoorCardType.Disturbance, p => p.MakeDisturbanceCard_BS(Start, End, false) },
                { DoorCardType.NormallyOpenSet, p => p.MakeNormallyOpenSetCard_BS(Start, End, false) },
                { DoorCardType.CheckOut, p => p.MakeCheckOutCard_BS(Start, End, false) },
                { DoorCardType.Staff_Patrol_Guide, p => p.MakeStaffCard_BS(Start, End, false) },
                { DoorCardType.AccessCard, p => p.MakeAccessCardCard_BS() },
            };
            foreach (var card in cards)
            {
                Assert.Equal(card.Key, card.Value(cj).CardType);
                // Each card issued replaces the one before it, so reading back gives the type just
                // issued.
                Assert.Equal(card.Key, cj.ReadCard().CardType);
            }
            Assert.Equal(DoorCardType.Staff_Patrol_Guide, cj.MakeGuideCard_BS(Start, End).CardType);
            Assert.Equal(DoorCardType.Staff_Patrol_Guide, cj.MakePatrolCard_BS(Start, End, false).CardType);
            // Lock type 1 has no seal card; lock type 2 issues one below.
            Assert.Throws<NotImplementedException>(() => cj.MakeSealCard_BS(Start, End, false));

            // 宾得门锁：卡上的类型由发卡器读回，时间按 yyMMddHHmm 给出
            MakeCard bd = Page(2);
            ResultCard floor = bd.MakeFloorNumberCard_BS(4, 6, Start, End, false);
            Assert.Equal("2506011530", floor.Start);
            Assert.Equal(new DateTime(2025, 6, 3, 12, 0, 0), floor.EndDateTime);
            Assert.Equal(DoorCardType.FloorNumber, bd.ReadCard().CardType);
            Assert.Equal(DoorCardType.Seal, bd.MakeSealCard_BS(Start, End, false).CardType);
            Assert.Equal(DoorCardType.Seal, bd.DoorCard.GetCardTpye().CardType);
        }

        [Fact]
        public void ReadCardGivesBackWhatWasIssued()
        {
            MakeCard rf = Page(3);
            // No card file means no card on the encoder. An empty file is a blank card, read as
            // new or cancelled.
            Assert.Contains("没有放置 IC 卡", Assert.Throws<Exception>(() => rf.ReadCard()).Message);
            PutBlankCards();
            Assert.Contains("新卡或已经被注销", Assert.Throws<Exception>(() => rf.ReadCardInfo()).Message);

            string number = rf.MakeFloorNumberCard_BS(7, 3, Start, End, false).CardNO;
            ResultCard read = rf.ReadCard();
            Assert.Equal(number, read.CardNO);
            Assert.Equal(new[] { 7, 3 }, new[] { read.HouseNumber, read.FloorNumber });
            Assert.Equal("2506011530", read.Start);
            Assert.Equal(DoorCardType.FloorNumber, rf.DoorCard.GetCardTpye().CardType);
            Assert.Contains("\"FloorNumber\":3", rf.ReadCardInfo());
            Assert.Contains("\"End\":\"2506031200\"", rf.ReadCardInfo());

            MakeCard bd = Page(2);
            // Lock type 2 reads another encoder, whose card is still blank.
            Assert.Contains("该卡为新卡", Assert.Throws<Exception>(() => bd.ReadCard()).Message);
            bd.MakeGuestCard_BS(1, 2, 305, Start, End, false);
            Assert.Equal("2506031200", bd.ReadCard().End);
            Assert.Contains("\"CardType\":0,\"CardName\":\"客人卡\"", bd.ReadCardInfo());
        }

        [Fact]
        public void ReadCardNoGivesTheNumberOfTheCardOnTheEncoder()
        {
            Assert.Throws<Exception>(() => Page(1).ReadCardNo());
            PutBlankCards();
            string number = Page(1).ReadCardNo();
            Assert.Matches("^[1-9][0-9]+$", number);
            // Lock types 1 and 3 share one encoder, so the number read through one is the card the
            // other issues.
            Assert.Equal(number, Page(3).MakeAuthorizeCard_BS(Start, End, false).CardNO);
            string serial = Page(2).ReadCardNo();
            Assert.Equal(serial, Page(2).MakeMasterControlCard_BS(Start, End, false).CardNO);
        }

        [Fact]
        public void OpenRecordsOfTheLockAreReadAsJson()
        {
            PutBlankCards();
            Assert.Equal("[]", Page(1).ReadOpenRecord().Replace(" ", ""));
            // Each line holds house, floor, room, year, month, day, hour, minute and second. A
            // two-digit year 25 reads as 2025, and the JSON does not zero-pad the fields.
            File.WriteAllLines(Path.Combine(Dir, "icdll_rf_record_file"), new[] { "1 2 3 2025 6 5 14 7 30", "2 10 15 25 12 31 23 59 1" });
            string cj = Page(1).ReadOpenRecord();
            Assert.Contains("\"RoomNumber\":3,\"FloorNumber\":2,\"HouseNumber\":1,\"OpenDateTime\":\"2025-6-5 14:7:30\"", cj);
            Assert.Contains("\"RoomNumber\":15,\"FloorNumber\":10,\"HouseNumber\":2,\"OpenDateTime\":\"2025-12-31 23:59:1\"", cj);
            Assert.Equal(2, new global::PMSAPI.IC.DoorCard().ReadRecord().Length);

            // Lock type 2 records are a room followed by yyMMddHHmmss.
            File.WriteAllLines(Path.Combine(Dir, "lockfunc_record_file"), new[] { "305 250605140730", "1201 251231235901" });
            MakeCard bd = Page(2);
            bd.MakeGuestCard_BS(1, 2, 305, Start, End, false);
            // With a guest card on the encoder the records cannot be read; a staff card allows it.
            Assert.Throws<Exception>(() => bd.ReadOpenRecord());
            bd.MakeStaffCard_BS(Start, End, false);
            string records = bd.ReadOpenRecord();
            Assert.Contains("\"RoomNumber\":305", records);
            Assert.Contains("\"RoomNumber\":1201", records);
        }

        [Fact]
        public void CancelRestoreBeepAndDllInfo()
        {
            PutBlankCards();
            MakeCard cj = Page(1);
            Assert.NotEmpty(cj.GetDLLInfo());
            Assert.Equal(0, cj.BeepSound());
            string number = cj.MakeGuestCard_BS(1, 2, 305, Start, End, false).CardNO;
            // Cancelling returns the card number. The card is then blank, so a second cancel
            // fails.
            Assert.Equal(number, cj.CancelCard());
            Assert.Contains("新卡或已经被注销", Assert.Throws<Exception>(() => cj.CancelCard()).Message);
            Assert.True(cj.Restore());
            Assert.Equal(0, new global::PMSAPI.IC.DoorCard().BeepSound());

            MakeCard bd = Page(2);
            bd.MakeGuestCard_BS(1, 2, 305, Start, End, false);
            // Lock type 2 restores only with an authorize card on the encoder.
            Assert.Contains("获取授权失败", Assert.Throws<Exception>(() => bd.Restore()).Message);
            bd.MakeAuthorizeCard_BS(Start, End, false);
            Assert.True(bd.Restore());
            bd.CancelCard();
            Assert.Throws<Exception>(() => bd.ReadCard());
        }

        [Fact]
        public void DisposeClosesThePortWithoutADialog()
        {
            // 宿主释放控件时不弹出对话框（若弹出，由本线程的计时器关掉并记下）
            bool shown = false;
            // A Windows Forms timer ticks on this thread, so it can fire only while a dialog's
            // message loop runs here; with no dialog it never ticks.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    shown = true;
                    form.Close();
                }
            };
            timer.Start();
            PutBlankCards();
            new global::PMSAPI.IC.DoorCard().Dispose();
            new CjDoorCard().Dispose();
            timer.Dispose();
            Assert.False(shown);
        }

        [Fact]
        public void SettingsAreKeptInSysIniForTheNextControl()
        {
            MakeCard page = Page(1);
            // Each setter writes to SYS.INI, which the next control reads whatever its lock type.
            page.ComPort = 5;
            page.DataSource = "127.0.0.1";
            page.InitialCatalog = "Hotel";
            page.UserID = "desk";
            MakeCard next = Page(3);
            Assert.Equal(5, next.ComPort);
            Assert.Equal("127.0.0.1", next.DataSource);
            Assert.Equal("Hotel", next.InitialCatalog);
            Assert.Equal("desk", new global::PMSAPI.IC.DoorCard().UserID);
            // Password was never set and reads back empty.
            Assert.Equal(string.Empty, next.Password);
        }
    }
}
