/*
 * Exposes door-lock card operations through one IDoorCard driver, which is built lazily by the
 * DoorCard property from LockType (1 or an unknown value gives CjDoorCard, 2 gives BdDoorCard, 3
 * gives CjDoorCard_RF). Connection settings and every read, beep and card-making call pass through
 * DoorCard, so the first use creates the driver. Changing LockType or calling Init discards that
 * driver, and settings such as ComPort or UserID that were given to it are dropped with it, so
 * they must be set again afterwards. Most card kinds come in three forms: a short form that
 * defaults the validity to now through one month ahead, a DateTime form that calls the driver, and
 * a _BS form that parses string times with Convert.ToDateTime and then calls the DateTime form.
 */
using System;
using System.Runtime.InteropServices;
using PMSAPI.ActiveX;
using Snail;
using Snail.Generic;
using System.IO.Ports;

namespace PMSAPI.IC
{
    /// <summary>
    /// 门卡工具条UI - PC
    /// </summary>
    [ComSourceInterfaces(typeof(IEventsInterface))]
    [Guid("00123456-ABCD-EF00-0000-012345671030")]
    public class MakeCard : ObjectSafety
    {
        /// <summary>
        /// Defaults to 1, so using DoorCard without ever setting LockType builds a CjDoorCard.
        /// </summary>
        private Int32 _doorType = 1;

        /// <summary>
        /// 门卡类型: 1 磁条门锁 2 ID门锁 3 RF IC门锁
        /// </summary>
        public Int32 LockType
        {
            get { return _doorType; }
            // Any assignment clears the cached driver, even one that repeats the current value, so
            // the next DoorCard access creates a fresh object with none of the previous settings.
            set { _doorType = value; _doorCard = null; }
        }

        /// <summary>
        /// Cached driver built on demand by DoorCard. Null means the next access creates a new one.
        /// </summary>
        private IDoorCard _doorCard = null;

        /// <summary>
        /// 门卡操作接口
        /// </summary>
        public IDoorCard DoorCard
        {
            get
            {
                // The driver is chosen only when the cache is empty, so LockType is read at
                // creation time and not on every call.
                if (_doorCard == null)
                {
                    switch (LockType)
                    {
                        case 1: _doorCard = new CjDoorCard(); break;
                        case 2: _doorCard = new BdDoorCard(); break;
                        case 3: _doorCard = new CjDoorCard_RF(); break;
                        // Any value other than 2 or 3, such as 0 or 4, falls back to the same
                        // driver as type 1.
                        default: _doorCard = new CjDoorCard(); break;
                    }
                }
                return _doorCard;
            }
        }

        /// <summary>
        /// 串口名称
        /// </summary>
        public Int32 ComPort
        {
            // Like the other settings properties, this goes through the DoorCard getter, so merely
            // reading ComPort creates the driver if none exists yet.
            get { return this.DoorCard.ComPort; }
            set { this.DoorCard.ComPort = value; }
        }

        /// <summary>
        /// 登录用户
        /// </summary>
        public String UserID
        {
            get { return this.DoorCard.UserID; }
            set { this.DoorCard.UserID = value; }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        public String Password
        {
            get { return this.DoorCard.Password; }
            set { this.DoorCard.Password = value; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public String InitialCatalog
        {
            get { return this.DoorCard.InitialCatalog; }
            set { this.DoorCard.InitialCatalog = value; }
        }

        /// <summary>
        /// 服务器名
        /// </summary>
        public String DataSource
        {
            get { return this.DoorCard.DataSource; }
            set { this.DoorCard.DataSource = value; }
        }

        /// <summary>
        /// 工作站号
        /// </summary>
        public String WorkstationID
        {
            get { return this.DoorCard.WorkstationID; }
            set { this.DoorCard.WorkstationID = value; }
        }

        /// <summary>
        /// 串口设置
        /// </summary>
        public void SerialPortSetting()
        {
            // Delegates to the current driver. Because LockType or Init replace the driver, call
            // this after choosing the lock type.
            this.DoorCard.SerialPortSetting();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MakeCard()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Clears the cached driver without changing LockType. This has the same effect as the
            // LockType setter, and the next access builds a new driver of the same type.
            _doorCard = null;
        }

        /// <summary>
        /// 取得中间件版本信息
        /// </summary>
        /// <returns>中间件版本信息</returns>
        public String GetDLLInfo()
        {
            return this.DoorCard.GetDLLInfo();
        }

        /// <summary>
        /// 解锁卡
        /// </summary>
        /// <returns></returns>
        public String CancelCard()
        {
            return this.DoorCard.CancelCard();
        }

        /// <summary>
        /// 读卡
        /// </summary>
        /// <returns></returns>
        public ResultCard ReadCard()
        {
            // Returns the driver's ResultCard as is. ReadCardInfo builds its JSON from this
            // result.
            return this.DoorCard.ReadCard();
        }

        /// <summary>
        /// 读卡信息
        /// </summary>
        /// <returns></returns>
        public String ReadCardInfo()
        {
            // ReadCard is called once, so every field below comes from a single read of the card.
            var rs = ReadCard();
            var result = new JsonWord();
            result.Add("CardNO", rs.CardNO);          //卡号(Dec)
            result.Add("CardType", rs.CardType);      //卡类型(Hex): 0101 房卡, 0102 总控卡
            result.Add("CardName", rs.CardName);      //卡类型名称（房卡、总控卡、领班卡、公共区域卡、设置卡、专用卡、取电卡、通行卡等）
            result.Add("CardTypeName", rs.CardTypeName);//卡类型名称(国际语种代码,房卡、总控卡、领班卡、公共区域卡、设置卡、专用卡、取电卡、通行卡等)
            result.Add("CardTypeValue", rs.CardTypeValue);//卡类型整数数值
            result.Add("CmdText", rs.CmdText);        //授权开锁号(栋+楼+房+内栅)
            result.Add("DoorNumber", rs.DoorNumber);  //外栅    门
            result.Add("End", rs.End);                //失效开锁号(栋+楼+房+内栅)
            result.Add("EndDateTime", rs.EndDateTime);//失效日期时间
            result.Add("FloorNumber", rs.FloorNumber);//楼号    层
            result.Add("HouseNumber", rs.HouseNumber);//栋号    幢
            result.Add("InnerDoorNumber", rs.InnerDoorNumber);//内栅 户
            result.Add("LossCard", rs.LossCard);      //挂失卡：true 挂失 false 正常
            result.Add("RoomNumber", rs.RoomNumber);  //房号    间
            result.Add("Start", rs.Start);            //授权起始开锁号(栋+楼+房+内栅)
            result.Add("StartDateTime", rs.StartDateTime);//卡生效日期时间
            // Serialised with JSON.ToString. The key names are exactly the strings added above,
            // which callers must match.
            return JSON.ToString(result);
        }

        /// <summary>
        /// 嘟嘟声
        /// </summary>
        /// <returns></returns>
        public Int32 BeepSound()
        {
            return this.DoorCard.BeepSound();
        }

        /// <summary>
        /// 读卡号
        /// </summary>
        /// <returns></returns>
        public String ReadCardNo()
        {
            return this.DoorCard.ReadCardNo();
        }

        /// <summary>
        /// 读开锁记录
        /// </summary>
        /// <returns></returns>
        public String ReadOpenRecord()
        {
            return this.DoorCard.ReadOpenRecord();
        }

        /// <summary>
        /// 读卡还原
        /// </summary>
        /// <returns></returns>
        public Boolean Restore()
        {
            // The public name Restore maps to the driver's RestoreAuthorize.
            return this.DoorCard.RestoreAuthorize();
        }

        /// <summary>
        /// 关闭锁驱动
        /// </summary>
        public void RunClose()
        {
            // Does not clear the cached driver, so later calls reuse the same object after it has
            // been closed.
            this.DoorCard.RunClose();
        }

        /// <summary>
        /// 制作授权卡
        /// </summary>
        /// <param name="loss">挂失卡： true 挂失卡  false 正常</param>
        public ResultCard MakeAuthorizeCard(Boolean loss)
        {
            // Start and end each read DateTime.Now separately. AddMonths clamps to the last day of
            // a shorter month, so a call on the 31st before a 30-day month ends on the 30th.
            return MakeAuthorizeCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// Only this DateTime form reaches the driver. The short and _BS forms both arrive here.
        /// </summary>
        public ResultCard MakeAuthorizeCard(DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeAuthorizeCard(start, end, loss);
        }
        /// <summary>
        /// The _BS forms take times as strings, which suits callers that cannot pass DateTime
        /// values.
        /// </summary>
        public ResultCard MakeAuthorizeCard_BS(String start, String end, Boolean loss)
        {
            // Convert.ToDateTime parses with the current culture. A null string gives
            // DateTime.MinValue, and text it cannot parse throws FormatException before the driver
            // is called.
            return MakeAuthorizeCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作总控卡
        /// </summary>
        /// <param name="loss">挂失卡： true 挂失卡  false 正常</param>
        public ResultCard MakeMasterControlCard(Boolean loss)
        {
            // Same default window as the other short forms: from now to one month later.
            return MakeMasterControlCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeMasterControlCard(DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeMasterControlCard(start, end, loss);
        }
        public ResultCard MakeMasterControlCard_BS(String start, String end, Boolean loss)
        {
            return MakeMasterControlCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作工程卡
        /// </summary>
        public ResultCard MakeHouseNumberCard(Int32 houseNo, Boolean loss)
        {
            // The building number is passed unchanged, and only the time window is defaulted.
            return MakeHouseNumberCard(houseNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeHouseNumberCard(Int32 houseNo, DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeHouseNumberCard(houseNo, start, end, loss);
        }
        public ResultCard MakeHouseNumberCard_BS(Int32 houseNo, String start, String end, Boolean loss)
        {
            return MakeHouseNumberCard(houseNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作巡楼卡
        /// </summary>
        public ResultCard MakeFloorNumberCard(Int32 houseNo, Int32 floorNo, Boolean loss)
        {
            // Building and floor pass through unchanged to the DateTime overload.
            return MakeFloorNumberCard(houseNo, floorNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeFloorNumberCard(Int32 houseNo, Int32 floorNo, DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeFloorNumberCard(houseNo, floorNo, start, end, loss);
        }
        public ResultCard MakeFloorNumberCard_BS(Int32 houseNo, Int32 floorNo, String start, String end, Boolean loss)
        {
            return MakeFloorNumberCard(houseNo, floorNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作清洁卡
        /// </summary>
        public ResultCard MakeCleanAreaCard(Int32 cleanNo, Boolean loss)
        {
            return MakeCleanAreaCard(cleanNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// Takes a start and end number instead of a single clean number. Overload resolution
        /// separates it from the (cleanNo, loss) form by argument count.
        /// </summary>
        public ResultCard MakeCleanAreaCard(Int32 startNo, Int32 endNo, Boolean loss)
        {
            return MakeCleanAreaCard(startNo, endNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        /// <summary>
        /// Every clean-area form ends here, both the range forms and the single-number forms.
        /// </summary>
        public ResultCard MakeCleanAreaCard(Int32 startNo, Int32 endNo, DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeCleanAreaCard(startNo, endNo, start, end, loss);
        }
        public ResultCard MakeCleanAreaCard(Int32 cleanNo, DateTime start, DateTime end, Boolean loss)
        {
            // A single clean number is sent as the start of the range with 0 as the end number.
            // For example, cleanNo 5 becomes the range (5, 0).
            return MakeCleanAreaCard(cleanNo, 0, start, end, loss);
        }
        public ResultCard MakeCleanAreaCard_BS(Int32 cleanNo, String start, String end, Boolean loss)
        {
            // The single-number _BS form. It differs from the range _BS form below only by
            // argument count.
            return MakeCleanAreaCard(cleanNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }
        public ResultCard MakeCleanAreaCard_BS(Int32 startNo, Int32 endNo, String start, String end, Boolean loss)
        {
            return MakeCleanAreaCard(startNo, endNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作公共区域卡
        /// </summary>
        public ResultCard MakeEmergencyCard(Boolean loss)
        {
            return MakeEmergencyCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeEmergencyCard(DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeEmergencyCard(start, end, loss);
        }
        public ResultCard MakeEmergencyCard_BS(String start, String end, Boolean loss)
        {
            return MakeEmergencyCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作住客卡
        /// </summary>
        public ResultCard MakeGuestCard(Int32 houseNo, Int32 floorNo, Int32 roomNo, Boolean loss)
        {
            // Unlike the other short forms, the guest window starts two hours before now and ends
            // at 12:12 on the following day. Called at 09:30, it runs from 07:30 today to 12:12
            // tomorrow. Called at 01:00, the start falls at 23:00 of the previous day.
            return MakeGuestCard(houseNo, floorNo, roomNo, DateTime.Now.AddHours(-2),
                new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 12, 0).AddDays(1), loss);
        }

        /// <summary>
        /// 制作住客卡
        /// </summary>
        public ResultCard MakeGuestCard(Int32 houseNo, Int32 floorNo, Int32 roomNo, DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeGuestCard(houseNo, floorNo, roomNo, start, end, loss);
        }
        public ResultCard MakeGuestCard_BS(Int32 houseNo, Int32 floorNo, Int32 roomNo, String start, String end, Boolean loss)
        {
            // Both string times are parsed before the driver is called, so a bad end string fails
            // even when the start string is valid.
            return MakeGuestCard(houseNo, floorNo, roomNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作退租卡
        /// </summary>
        public ResultCard MakeTerminationCard(Boolean loss)
        {
            return MakeTerminationCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeTerminationCard(DateTime start, DateTime end, Boolean loss)
        {
            return this.DoorCard.MakeTerminationCard(start, end, loss);
        }
        public ResultCard MakeTerminationCard_BS(String start, String end, Boolean loss)
        {
            return MakeTerminationCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作封房卡
        /// </summary>
        public ResultCard MakeSealCard(Boolean loss)
        {
            return MakeSealCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeSealCard(DateTime start, DateTime end, Boolean loss)
        {
            // The seal card uses the default one-month window when built from the short form.
            return this.DoorCard.MakeSealCard(start, end, loss);
        }
        public ResultCard MakeSealCard_BS(String start, String end, Boolean loss)
        {
            return MakeSealCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作换房卡
        /// </summary>
        public ResultCard MakeRoomNoSetCard(Int32 houseNo, Int32 floorNo, Int32 roomNo, Boolean loss)
        {
            return MakeRoomNoSetCard(houseNo, floorNo, roomNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeRoomNoSetCard(Int32 houseNo, Int32 floorNo, Int32 roomNo, DateTime start, DateTime end, Boolean loss)
        {
            // Building, floor and room pass straight to the driver, and this layer does no range
            // checks.
            return this.DoorCard.MakeRoomNoSetCard(houseNo, floorNo, roomNo, start, end, loss);
        }
        public ResultCard MakeRoomNoSetCard_BS(Int32 houseNo, Int32 floorNo, Int32 roomNo, String start, String end, Boolean loss)
        {
            return MakeRoomNoSetCard(houseNo, floorNo, roomNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作领班卡
        /// </summary>
        public ResultCard MakeForemanCard(Int32 houseNo, Int32 beginFloorNo, Int32 endFloorNo, Boolean loss)
        {
            return MakeForemanCard(houseNo, beginFloorNo, endFloorNo, DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeForemanCard(Int32 houseNo, Int32 beginFloorNo, Int32 endFloorNo, DateTime start, DateTime end, Boolean loss)
        {
            // The floor range is passed as given, and this code does not check that beginFloorNo
            // is not greater than endFloorNo.
            return this.DoorCard.MakeForemanCard(houseNo, beginFloorNo, endFloorNo, start, end, loss);
        }
        public ResultCard MakeForemanCard_BS(Int32 houseNo, Int32 beginFloorNo, Int32 endFloorNo, String start, String end, Boolean loss)
        {
            return MakeForemanCard(houseNo, beginFloorNo, endFloorNo, Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作导游卡
        /// </summary>
        public ResultCard MakeGuideCard()
        {
            // Guide cards take no loss flag in any form.
            return MakeGuideCard(DateTime.Now, DateTime.Now.AddMonths(1));
        }
        public ResultCard MakeGuideCard(DateTime start, DateTime end)
        {
            // The driver call always receives true as its last argument, the position the other
            // card kinds use for the loss flag.
            return this.DoorCard.MakeGuideCard(start, end, true);
        }
        public ResultCard MakeGuideCard_BS(String start, String end)
        {
            return MakeGuideCard(Convert.ToDateTime(start), Convert.ToDateTime(end));
        }

        /// <summary>
        /// 制作时钟卡
        /// </summary>
        public ResultCard MakeClockCard(DateTime now)
        {
            // The single-argument form sets loss to false. Clock cards carry one time instead of a
            // validity window.
            return MakeClockCard(now, false);
        }
        public ResultCard MakeClockCard(DateTime now, Boolean loss)
        {
            return this.DoorCard.MakeClockCard(now, loss);
        }
        public ResultCard MakeClockCard_BS(String now, Boolean loss)
        {
            // Only one string is parsed here, the time to write to the card.
            return MakeClockCard(Convert.ToDateTime(now), loss);
        }

        /// <summary>
        /// 制作报警卡
        /// </summary>
        public ResultCard MakeAlarmCard(Boolean loss)
        {
            return MakeAlarmCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeAlarmCard(DateTime start, DateTime end, Boolean loss)
        {
            // Alarm cards follow the same three-form pattern, with the window defaulting to one
            // month.
            return this.DoorCard.MakeAlarmCard(start, end, loss);
        }
        public ResultCard MakeAlarmCard_BS(String start, String end, Boolean loss)
        {
            return MakeAlarmCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作防盗卡
        /// </summary>
        public ResultCard MakeDisturbanceCard(Boolean loss)
        {
            return MakeDisturbanceCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeDisturbanceCard(DateTime start, DateTime end, Boolean loss)
        {
            // Forwards unchanged to the driver's disturbance call.
            return this.DoorCard.MakeDisturbanceCard(start, end, loss);
        }
        public ResultCard MakeDisturbanceCard_BS(String start, String end, Boolean loss)
        {
            return MakeDisturbanceCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作常开卡
        /// </summary>
        public ResultCard MakeNormallyOpenSetCard(Boolean loss)
        {
            return MakeNormallyOpenSetCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeNormallyOpenSetCard(DateTime start, DateTime end, Boolean loss)
        {
            // The public name MakeNormallyOpenSetCard maps to the driver's MakeOpenSetCard.
            return this.DoorCard.MakeOpenSetCard(start, end, loss);
        }
        public ResultCard MakeNormallyOpenSetCard_BS(String start, String end, Boolean loss)
        {
            return MakeNormallyOpenSetCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作查房卡
        /// </summary>
        public ResultCard MakeCheckOutCard(Boolean loss)
        {
            return MakeCheckOutCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeCheckOutCard(DateTime start, DateTime end, Boolean loss)
        {
            // Check-out cards use the same start/end/loss signature as the other windowed kinds.
            return this.DoorCard.MakeCheckOutCard(start, end, loss);
        }
        public ResultCard MakeCheckOutCard_BS(String start, String end, Boolean loss)
        {
            return MakeCheckOutCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作巡楼卡
        /// </summary>
        public ResultCard MakePatrolCard(Boolean loss)
        {
            return MakePatrolCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakePatrolCard(DateTime start, DateTime end, Boolean loss)
        {
            // Patrol cards take no building or floor, unlike MakeFloorNumberCard.
            return this.DoorCard.MakePatrolCard(start, end, loss);
        }
        public ResultCard MakePatrolCard_BS(String start, String end, Boolean loss)
        {
            return MakePatrolCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作员工卡
        /// </summary>
        public ResultCard MakeStaffCard(Boolean loss)
        {
            return MakeStaffCard(DateTime.Now, DateTime.Now.AddMonths(1), loss);
        }
        public ResultCard MakeStaffCard(DateTime start, DateTime end, Boolean loss)
        {
            // Staff cards also default to a one-month window when built from the short form.
            return this.DoorCard.MakeStaffCard(start, end, loss);
        }
        public ResultCard MakeStaffCard_BS(String start, String end, Boolean loss)
        {
            return MakeStaffCard(Convert.ToDateTime(start), Convert.ToDateTime(end), loss);
        }

        /// <summary>
        /// 制作取电卡
        /// </summary>
        /// <param name="houseNo">栋号</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard(Int32 houseNo)
        {
            // Makes a building-wide power card. There is no time window, and false is always
            // passed as the driver's second argument.
            return this.DoorCard.MakeHousePowerCard(houseNo, false);
        }
        /// <summary>
        /// 制作取电卡
        /// </summary>
        /// <param name="houseNo">栋号</param>
        /// <param name="floorNo">楼号</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard(Int32 houseNo, Int32 floorNo)
        {
            // A floor of zero or less falls back to the building-wide card. For example, (2, 0)
            // becomes MakeHousePowerCard(2, false).
            if (floorNo <= 0)
                return MakeTakePowerCard(houseNo);
            return this.DoorCard.MakeFloorPowerCard(houseNo, floorNo, false);
        }
        /// <summary>
        /// 制作取电卡
        /// </summary>
        /// <param name="houseNo">栋号</param>
        /// <param name="floorNo">楼号</param>
        /// <param name="roomNo">房号(0 房间通用)</param>
        /// <returns></returns>
        public ResultCard MakeTakePowerCard_BS(Int32 houseNo, Int32 floorNo, Int32 roomNo)
        {
            // A room of zero or less falls back one level, and the floor check may fall back
            // again. For example, (2, 3, 0) makes a floor card for building 2, floor 3, and (2, 0,
            // 0) makes a building card for building 2.
            if (roomNo <= 0)
                return MakeTakePowerCard(houseNo, floorNo);
            return this.DoorCard.MakeRoomPowerCard(houseNo, floorNo, roomNo, false);
        }

        /// <summary>
        /// 制作门禁卡
        /// </summary>
        /// <param name="auto">锁头是否自动激活授权</param>
        /// <returns></returns>
        public ResultCard MakeAccessCardCard(Boolean auto)
        {
            // The caller's auto flag is passed through, and false is always passed as the second
            // argument.
            return this.DoorCard.MakeAccessCardCard(auto, false);
        }
        /// <summary>
        /// The _BS form takes no arguments and always passes auto as false.
        /// </summary>
        public ResultCard MakeAccessCardCard_BS()
        {
            return MakeAccessCardCard(false);
        }
    }
}
