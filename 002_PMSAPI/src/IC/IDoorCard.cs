/*
 * Declares a door-card contract with three parts: settings the caller assigns through read-write
 * properties, card reading and housekeeping calls, and one Make method per card kind, each
 * returning a ResultCard. The DoorCardType enum names card kinds in two numbering groups: -1 means
 * no card, the first group runs 0 to 15, and the second group uses 100 to 200. The second group is
 * declared out of numeric order, so its position here says nothing about its values. The enum
 * carries a fixed Guid for COM.
 */
using System;
using System.Runtime.InteropServices;

namespace PMSAPI.IC
{
    /// <summary>
    /// 门卡操作
    /// </summary>
    public interface IDoorCard
    {
        /// <summary>
        /// 设置COM(上层用)
        /// </summary>
        int ComPort
        {
            // Read-write with no range stated here, so which port numbers are valid and when the
            // value is read are left to the implementation.
            get;
            set;
        }

        /// <summary>
        /// UserID, Password, InitialCatalog, DataSource and WorkstationID are plain read-write
        /// strings; the contract places no format, emptiness or null rule on any of them.
        /// </summary>
        string UserID
        {
            get;
            set;
        }

        string Password
        {
            get;
            set;
        }

        string InitialCatalog
        {
            get;
            set;
        }

        string DataSource
        {
            get;
            set;
        }

        string WorkstationID
        {
            get;
            set;
        }


        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it configures must come from the
        /// object's own state, and a failure can only show as an exception.
        /// </summary>
        void SerialPortSetting();

        #region 方法
        /// <summary>
        /// CancelCard, ReadCardInfo, ReadCardNo, ReadOpenRecord and GetDLLInfo return plain strings
        /// rather than ResultCard, so they carry no structured status.
        /// </summary>
        string CancelCard();
        ResultCard GetCardTpye();
        ResultCard ReadCard();
        string ReadCardInfo();
        string ReadCardNo();
        string ReadOpenRecord();
        /// <summary>
        /// RestoreAuthorize reports only a bool and BeepSound an int, and the contract defines no
        /// codes for either.
        /// </summary>
        bool RestoreAuthorize();
        int BeepSound();
        void RunClose();
        #endregion

        #region 分配卡
        string GetDLLInfo();
        /// <summary>
        /// The only Make method with no validity window; it takes an auto flag next to loss.
        /// </summary>
        ResultCard MakeAccessCardCard(bool auto, bool loss);
        /// <summary>
        /// Every Make method ends with a bool loss flag. Those with a window take start before end,
        /// and nothing here requires start &lt;= end.
        /// </summary>
        ResultCard MakeAlarmCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeAuthorizeCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeCheckOutCard(DateTime start, DateTime end, bool loss);
        /// <summary>
        /// Takes a number range, startNo to endNo, ahead of the validity window.
        /// </summary>
        ResultCard MakeCleanAreaCard(int startNo, int endNo, DateTime start, DateTime end, bool loss);
        /// <summary>
        /// Takes one time value in place of a start/end window.
        /// </summary>
        ResultCard MakeClockCard(DateTime nowTime, bool loss);
        ResultCard MakeDisturbanceCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeEmergencyCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeFloorNumberCard(int houseNo, int floorNo, DateTime start, DateTime end, bool loss);
        /// <summary>
        /// Spans floors beginFloorNo to endFloorNo inside a single houseNo.
        /// </summary>
        ResultCard MakeForemanCard(int houseNo, int beginFloorNo, int endFloorNo, DateTime start, DateTime end, bool loss);
        /// <summary>
        /// Location arguments run from coarse to fine: houseNo, then floorNo, then lockNo.
        /// </summary>
        ResultCard MakeGuestCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss);
        ResultCard MakeGuideCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeHouseNumberCard(int houseNo, DateTime start, DateTime end, bool loss);
        /// <summary>
        /// The three power-card methods take a location and loss only, with no validity window.
        /// </summary>
        ResultCard MakeHousePowerCard(int houseNo, bool loss);
        ResultCard MakeFloorPowerCard(int houseNo, int floorNo, bool loss);
        ResultCard MakeRoomPowerCard(int houseNo, int floorNo, int roomNo, bool loss);
        ResultCard MakeMasterControlCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeOpenSetCard(DateTime start, DateTime end, bool loss);
        ResultCard MakePatrolCard(DateTime start, DateTime end, bool loss);
        /// <summary>
        /// Has exactly the same parameter list as MakeGuestCard, so calling one in place of the
        /// other still compiles.
        /// </summary>
        ResultCard MakeRoomNoSetCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss);
        ResultCard MakeSealCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeStaffCard(DateTime start, DateTime end, bool loss);
        ResultCard MakeTerminationCard(DateTime start, DateTime end, bool loss); 
        #endregion

    }

    /// <summary>
    /// 门卡类型
    /// </summary>
    [GuidAttribute("00123456-ABCD-EF00-0000-012345671003")]
    public enum DoorCardType
    {
        #region 门卡类型值

        /// <summary>
        /// 无卡
        /// </summary>
        None = -1,

        #region 编号1

        /// <summary>
        /// 入住卡
        /// </summary>
        Guest = 0,

        /// <summary>
        /// 退房卡
        /// </summary>
        Termination = 1,

        /// <summary>
        /// 查房卡
        /// </summary>
        CheckOut = 2,

        /// <summary>
        /// 楼层卡
        /// </summary>
        FloorNumber = 3,

        /// <summary>
        /// 清理卡
        /// </summary>
        CleanArea = 4,

        /// <summary>
        /// 栋号卡
        /// </summary>
        HouseNumber = 5,

        /// <summary>
        /// 总控卡
        /// </summary>
        MasterControl = 6,

        /// <summary>
        /// 消防卡
        /// </summary>
        Emergency = 7,

        /// <summary>
        /// 取房卡
        /// </summary>
        RoomNoSet = 8,

        /// <summary>
        /// 封闭设置卡
        /// </summary>
        Seal = 9,

        /// <summary>
        /// 时钟设置卡
        /// </summary>
        Clock = 10,

        /// <summary>
        /// 常开设置卡
        /// </summary>
        NormallyOpenSet = 11,

        /// <summary>
        /// 授权卡
        /// </summary>
        Authorize = 12,

        /// <summary>
        /// 报警卡
        /// </summary>
        Alarm = 13,

        /// <summary>
        /// 工头卡
        /// </summary>
        Foreman = 14,

        /// <summary>
        /// 员工巡更卡
        /// </summary>
        Staff_Patrol_Guide = 15,

        #endregion
        #region 编号2

        /// <summary>
        /// 外来卡
        /// </summary>
        AccessCard = 200,

        /// <summary>
        /// 清理设置卡
        /// </summary>
        CleanAreaSet = 115,

        /// <summary>
        /// 免打扰卡
        /// </summary>
        Disturbance = 113,

        /// <summary>
        /// 栋取电卡
        /// </summary>
        HouseTakePower = 105,

        /// <summary>
        /// 楼取电卡
        /// </summary>
        FloorTakePower = 103,

        /// <summary>
        /// 房取电卡
        /// </summary>
        RoomTakePower = 100,

        #endregion


        #endregion
    }
}
