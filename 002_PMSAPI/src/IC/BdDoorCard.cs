/*
 * Drives a door-lock card encoder through static LockFunc calls to read cards, read a lock's
 * opening records, cancel cards and write many kinds of card, behind the IDoorCard interface. Most
 * operations follow one path: a result object starts with StatusCode 255 and CardNO "0", a
 * LockFunc read call replaces that status, a type-specific call runs only when the status is 0,
 * and any nonzero status is raised as an exception whose message comes from GetResultInfo. Callers
 * therefore receive a result only on success. Device type codes become DoorCardType values through
 * BdDoorCardTypeConvert. Times go to and from the device as 10-character yyMMddHHmm text in
 * StringBuilder buffers, and two integer lists of type codes decide which cards get an expiry
 * parsed and which may yield opening records.
 */
using Snail;
using Snail.Windows;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PMSAPI.IC
{
    /// <summary>
    /// 标ĸ¾å¡時    /// </summary>
    public class BdDoorCard : IDoorCard
    {
        /// <summary>
        /// 可以读≺住人Ẩ刡¾å¡время    /// </summary>
        private List<int> CanReadOpenRecordCard = new List<int>()
        {
            25,28,29,32,34,41,42
        };

        /// <summary>
        /// åêæ已è¿期èꥴé¾å¡時    /// </summary>
        private List<int> DateTimeLimitedCard = new List<int>()
        {
            27,28,29,32,34,41
        };

        #region 串Ĩč®¾ç½ļ

        #region ComPort
        private int _comPort;

        public int ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }
        #endregion

        #region UserID
        private string _userID;

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        #endregion

        #region Password
        private string _password;

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        #endregion

        #region InitialCatalog
        private string _initialCatalog;

        public string InitialCatalog
        {
            get { return _initialCatalog; }
            set { _initialCatalog = value; }
        }
        #endregion

        #region DataSource
        private string _dataSource;

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        #endregion

        #region WorkstationID
        private string _workstationID;

        public string WorkstationID
        {
            get { return _workstationID; }
            set { _workstationID = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// 串Ĩč®¾ç½ĸ喾å¡串Ĩč®¾ç½ĸ    /// </summary>
        public void SerialPortSetting()
        {
        }

        /// <summary>
        /// 获åē¾ç³斱ē
        /// </summary>
        /// <returns></returns>
        public string GetDLLInfo()
        {
            return "";
        }

        /// <summary>
        /// 注销卡
        /// </summary>
        /// <returns></returns>
        public string CancelCard()
        {
            // StatusCode 255 is only a placeholder until Read_Card replaces it. The card is read
            // first so that its type code can choose which erase call runs.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };
            //  获åēå¡霨ŀå
            int cardType = 0;
            //  获åēå¡形匀
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  获åēåŗęќå
            StringBuilder cardDateTimeInfo = new StringBuilder(10);
            //  忽으інļ۷卡
            bool cardError = false;

            //  璻€卡ęס伤
            Result.StatusCode = LockFunc.Read_Card(ref cardType, cardSnrInfo, cardDateTimeInfo, cardError);//int 0001
            // Only a successful read reaches the erase step. A failed read keeps its own code and
            // is raised by the check below.
            if (Result.StatusCode == 0)
            {
                Result.CardType = BdDoorCardTypeConvert.GetDoorCardType(cardType);
                // Type code 21 is erased with Clear_Secret_Card and every other code with
                // Disabled_Card. The erase call's status overwrites the read status, so a failed
                // erase is the code that gets reported.
                Result.CardNO = cardSnrInfo.ToString();

                //  伻¾å¡霥é¾å¡借啟ѡåŗ
                //  26值å¡ļ翥Æ时Ŗ¾å®₢ö落¾å¡借啟ѡåŗ
                //  比让伻é¾å¡戥读ċږ实№息
                if (cardType == 21)
                    Result.StatusCode = LockFunc.Clear_Secret_Card();
                else
                    //  卡ļМ借为注销卡
                    Result.StatusCode = LockFunc.Disabled_Card();
            }

            // Either the read's code or the erase's nonzero code ends up here. GetResultInfo puts
            // the number in front of its text, so code 5 becomes "5 ---> " followed by the code-5
            // message.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result.CmdText;
        }

        /// <summary>
        /// 获åē卡愋
        /// </summary>
        /// <returns></returns>
        public ResultCard GetCardTpye()
        {
            // Only the type code is asked for. No serial is read, so CardNO stays "0" in the
            // returned object.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };
            int cardType = 0;
            // The type code is read back from the ref argument after the call. It is mapped only
            // when the status is 0, so CardType stays None on failure.
            Result.StatusCode = LockFunc.Check_Card_Type(ref cardType);
            if (Result.StatusCode == 0)
            {
                Result.CardType = BdDoorCardTypeConvert.GetDoorCardType(cardType);
            }

            // Any nonzero status ends here as an exception, so a caller never sees a failed result
            // object from this overload.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            // The returned result always carries StatusCode 0, because every other code has
            // already thrown.
            return Result;
        }

        /// <summary>
        /// 获åē卡愋
        /// </summary>
        /// <param name="Result">ç¶»ŽåŗŹ</param>
        public void GetCardTpye(ResultCard Result)
        {
            // This overload fills the caller's ResultCard instead of creating one. On failure, the
            // caller's object already holds the failing StatusCode when the exception is thrown,
            // and its CardType is left as it was before the call.
            int cardType = 0;
            Result.StatusCode = LockFunc.Check_Card_Type(ref cardType);
            if (Result.StatusCode == 0)
            {
                // CardType is replaced only on a zero status. Every other field of the caller's
                // object is left untouched.
                Result.CardType = BdDoorCardTypeConvert.GetDoorCardType(cardType);
            }

            // The exception is thrown after StatusCode has been stored, so a caller that catches
            // it can still inspect the code on its own object.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }
        }

        /// <summary>
        /// 读å¡域幼阱
        /// </summary>
        /// <returns></returns>
        public ResultCard ReadCard()
        {
            // Unlike CancelCard and ReadOpenRecord, which pass false, this read passes true as the
            // last Read_Card argument. The serial and date text are taken from the two buffers
            // after the call.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };
            //  获åēå¡霨ŀå
            int cardType = 0;
            //  获åēå¡形匀
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  获åēåŗęќå
            StringBuilder cardDateTimeInfo = new StringBuilder(10);
            //  忽으інļ۷卡
            bool cardError = true;

            //  璻€卡ęס伤
            Result.StatusCode = LockFunc.Read_Card(ref cardType, cardSnrInfo, cardDateTimeInfo, cardError);//int 0001
            // Fields are filled only when the device call succeeds. A failing code skips this
            // block and is thrown below.
            if (Result.StatusCode == 0)
            {
                if (cardType == 0)
                {
                    // A type code of 0 is rejected with the code-18 message even though the device
                    // call reported success. The throw happens before any field of Result is set.
                    throw new Exception(GetResultInfo(18));
                }
                // The serial text is taken from the buffer exactly as the device left it.
                Result.CardType = BdDoorCardTypeConvert.GetDoorCardType(cardType);
                Result.CardNO = cardSnrInfo.ToString();
                // Only type codes in DateTimeLimitedCard (27, 28, 29, 32, 34, 41) get an End. For
                // codes 25 and 42, which may still yield opening records, End stays unset.
                if (DateTimeLimitedCard.Contains(cardType))
                {
                    // The date text is parsed as yyMMddHHmm and formatted back the same way, so a
                    // valid value comes out unchanged. Text that does not match the pattern throws
                    // FormatException rather than a device-code message.
                    Result.End = DateTime.ParseExact(cardDateTimeInfo.ToString(), "yyMMddHHmm", CultureInfo.CurrentCulture).ToString("yyMMddHHmm");
                }
            }

            // A nonzero device status skips the block above and is turned into an exception
            // carrying GetResultInfo's text.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            // Only successful reads are returned, so StatusCode is 0 here.
            return Result;
        }

        /// <summary>
        /// 读å¡域幼阱
        /// </summary>
        /// <returns></returns>
        public string ReadCardInfo()
        {
            // ReadCard throws on any device failure or on type code 0, so the JSON is built only
            // from a successful read.
            ResultCard Result = ReadCard();

            // Sixteen ResultCard properties are copied one by one under their own names. A
            // property added to ResultCard later is left out unless it is also added here.
            var retValue = new Snail.Generic.JsonWord();
            retValue.Add("CardNO", Result.CardNO);
            retValue.Add("CardType", Result.CardType);
            retValue.Add("CardName", Result.CardName);
            retValue.Add("CardTypeName", Result.CardTypeName);
            retValue.Add("CardTypeValue", Result.CardTypeValue);
            retValue.Add("CmdText", Result.CmdText);
            retValue.Add("DoorNumber", Result.DoorNumber);
            retValue.Add("End", Result.End);
            retValue.Add("EndDateTime", Result.EndDateTime);
            retValue.Add("FloorNumber", Result.FloorNumber);
            retValue.Add("HouseNumber", Result.HouseNumber);
            retValue.Add("InnerDoorNumber", Result.InnerDoorNumber);
            retValue.Add("LossCard", Result.LossCard);
            retValue.Add("RoomNumber", Result.RoomNumber);
            retValue.Add("Start", Result.Start);
            retValue.Add("StartDateTime", Result.StartDateTime);

            // The serialized object has one key per Add call above, including properties that
            // ReadCard never sets.
            return JSON.ToString(retValue);
        }
        /// <summary>
        /// 读å¡卡壿
        /// </summary>
        /// <returns></returns>
        public string ReadCardNo()
        {
            // Only the serial is read. Type and dates are not touched, and the placeholder CardNO
            // "0" is replaced only on success.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            // Unlike the card-writing methods, which pass false, this serial read passes true.
            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, true);

            // The serial is copied only on a zero status. Any other code skips this block and is
            // thrown just after it.
            if (Result.StatusCode == 0)
            {
                Result.CardNO = cardSnrInfo.ToString();
            }

            // A nonzero code from Read_Card_Snr becomes an exception here, so "0" is never
            // returned as a serial.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            // Only the serial string is returned. The rest of Result is discarded.
            return Result.CardNO;
        }

        /// <summary>
        /// 读å¡寥侍伤
        /// </summary>
        /// <returns></returns>
        public string ReadOpenRecord()
        {
            // Records are gathered into a JSON list. The RecordInfo object only carries the
            // status, card number and type used for the checks below.
            RecordInfo Result = new RecordInfo { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };

            #region ¶æ¬æ°Ŗ

            // Holds one JSON object per opening record. If any step fails, the method throws and
            // none of the collected entries are returned.
            var retValue = new Snail.Generic.JsonList();

            //  获åēå¡霨ŀå
            int cardType = 0;
            //  获åēå¡形匀
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  获åēåŗęќå
            StringBuilder cardDateTimeInfo = new StringBuilder(10);
            //  缓全ō共通寥侍伤ćę揽
            StringBuilder recordData = new StringBuilder(6400);
            //  忽으інļ۷卡
            bool cardError = false;

            //  璻€卡ęס伤
            Result.StatusCode = LockFunc.Read_Card(ref cardType, cardSnrInfo, cardDateTimeInfo, cardError);//int 0001
            // The card must be read first, because its type code decides whether records may be
            // requested at all.
            if (Result.StatusCode == 0)
            {
                Result.CardType = BdDoorCardTypeConvert.GetDoorCardType(cardType);
                Result.CardNO = cardSnrInfo.ToString();
                // Only type codes in CanReadOpenRecordCard (25, 28, 29, 32, 34, 41, 42) may be
                // asked for records. Any other code sets status 30 instead.
                if (CanReadOpenRecordCard.Contains(cardType))
                {
                    //  寥侍伤

                    Result.StatusCode = LockFunc.Read_Open_Record(recordData);
                    // A nonzero status from Read_Open_Record skips parsing and is thrown below.
                    if (Result.StatusCode == 0)
                    {

                        // The record text is treated as a run of fixed 32-character entries.
                        string data = recordData.ToString();
                        // Integer division drops a trailing partial entry. For example, 70
                        // characters give 2 entries and the last 6 are ignored, while fewer than
                        // 32 characters give an empty JSON list.
                        var count = data.Length / 32;
                        for (var i = 0; i < count; i++)
                        {
                            string strDate = "";
                            // The first 4 characters of an entry are parsed as hexadecimal, so
                            // "00A5" gives lock number 165. Characters outside 0-9 and A-F throw
                            // FormatException.
                            int lockNo = Convert.ToUInt16(data.Substring(i * 32, 4), 16);
                            // Characters 12 through 23 of the entry hold the time text.
                            strDate = data.Substring(i * 32 + 12, 12);
                            DateTime dt;
                            //  增加格特Ŗ巨1落
                            try
                            {
                                // The first attempt parses all 12 characters as yyMMddHHmmss,
                                // including seconds.
                                dt = DateTime.ParseExact(strDate, "yyMMddHHmmss", CultureInfo.CurrentCulture);
                            }
                            catch
                            {
                                // If the 12 characters do not parse, the first 10 are retried as
                                // yyMMddHHmm, which drops the seconds. If that also fails, the
                                // exception escapes the loop and no records are returned.
                                dt = DateTime.ParseExact(strDate.Substring(0, 10), "yyMMddHHmm", CultureInfo.CurrentCulture);
                            }

                            // FloorNumber and HouseNumber are always written as 0. Only RoomNumber
                            // and OpenDateTime come from the entry.
                            retValue.Add(new Snail.Generic.JsonWord {
                                { "RoomNumber", lockNo },
                                { "FloorNumber", 0 },
                                { "HouseNumber", 0 },
                                { "OpenDateTime", dt }
                            });
                        }
                    }
                }
                else
                {
                    // GetResultInfo has no case for 30, so the resulting exception message is just
                    // "30 ---> ".
                    Result.StatusCode = 30;
                }
            }

            #endregion

            // This check catches a failed card read, a failed record read, or the type rejection.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }
            
            // With no records found, this is the serialization of an empty list.
            return JSON.ToString(retValue);
        }

        /// <summary>
        /// 恢ŷ©授权
        /// </summary>
        /// <returns></returns>
        public bool RestoreAuthorize()
        {
            // CardType is set to Authorize only when both device calls succeed, and the object is
            // not returned to the caller.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.None, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            // The serial read must succeed before Read_Secret_Card is tried.
            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);
            if (Result.StatusCode == 0)
            {
                Result.CardNO = cardSnrInfo.ToString();

                //  先璻€一歷伻¾å¡ļ翥Ő否为寻дނ授权
                // ú校验伻¾å¡ļ翥伤说伻¾å¡是否是ɊŌ能注销済률
                Result.StatusCode = LockFunc.Read_Secret_Card();
                // Read_Secret_Card's status decides the outcome. A zero status returns true
                // immediately.
                if (Result.StatusCode == 0)
                {
                    Result.CardType = DoorCardType.Authorize;
                    return true;
                }
            }

            // This is reached only with a nonzero status from one of the two device calls, so the
            // method throws.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return false;
        }

        /// <summary>
        /// çошœŹ樁óלּ
        /// </summary>
        public int BeepSound()
        {
            return 0;
        }

        /// <summary>
        /// 获ŷ©结果伤
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private string GetResultInfo(int result)
        {
            // Every message starts with the number and " ---> ". A code with no case below, such
            // as 19 or 30, yields only that prefix.
            var info = new StringBuilder(result.ToString() + " ---> ");
            // Cases cover 0 through 18, plus 99 and 255. The default result is the prefix alone.
            switch (result)
            {
                case 0: info.Append("操作成功"); break;
                case 1: info.Append("打开串口错误"); break;
                case 2: info.Append("校验设备密码错误"); break;
                case 3: info.Append("该卡不是MF卡"); break;
                case 4: info.Append("校验卡密码失败"); break;
                case 5: info.Append("读卡失败"); break;
                case 6: info.Append("写卡失败"); break;
                case 7: info.Append("发卡器其蜂鸣错误"); break;
                case 8: info.Append("卡型号错误"); break;
                case 9: info.Append("CRC校验错误，为无效卡"); break;
                case 10: info.Append("汇总卡卡标志错误"); break;
                case 11: info.Append("参数错误"); break;
                case 12: info.Append("获取授权失败"); break;
                case 13: info.Append("数据错误，酒店标识不等于宾馆号"); break;
                case 14: info.Append("无效的制卡类型"); break;
                case 15: info.Append("请插入S50卡"); break;
                case 16: info.Append("请插入S70卡"); break;
                case 17: info.Append("请插入MF1卡"); break;
                case 18: info.Append("该卡为新卡或已经被注销的卡。"); break;
                case 255: info.Append("操作失败"); break;
                case 99: info.Append("无该操作"); break;
            }

            // The returned text is only used to build exception messages elsewhere in this class.
            return info.ToString();
        }

        /// <summary>
        /// 运è¡ç»ŵ霬
        /// </summary>
        public void RunClose()
        {
           
        }

        #region 渥殶工具丼

        /// <summary>
        /// 渥殶授权卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeAuthorizeCard(DateTime start, DateTime end, bool loss)
        {
            // Start and End are kept in the result as 10-character yyMMddHHmm text, which has no
            // seconds. Only the serial read and Write_Secret_Card reach the device here.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Authorize, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            // As in every card-writing method, false is passed here. The serial is copied into
            // Result only after a zero status.
            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The write status replaces the read status, so a write failure is what the check
                // below reports.
                Result.StatusCode = LockFunc.Write_Secret_Card();
            }

            // Either call's nonzero code becomes an exception, so a returned card result always
            // holds StatusCode 0.
            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            // CardNO holds the serial that was read just before the write.
            return Result;
        }

        /// <summary>
        /// 渥殶工怨宽卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeMasterControlCard(DateTime start, DateTime end, bool loss)
        {
            // Only the loss flag, as 1 or 0, goes to the device with this card. The start and end
            // times stay in Result.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.MasterControl, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            // The serial read comes first. A failure here stops the write from running.
            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // lossInt is 1 when loss is true and 0 otherwise.
                Result.StatusCode = LockFunc.Write_GeneralControl_Card(lossInt);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶朰放卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeHouseNumberCard(Int32 houseNo, DateTime start, DateTime end, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        /// <summary>
        /// 渥殶朰层卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeFloorNumberCard(Int32 houseNo, Int32 floorNo, DateTime start, DateTime end, bool loss)
        {
            // House and floor numbers are stored in Result and also passed to the device. The
            // start time stays in Result only.
            ResultCard Result = new ResultCard { HouseNumber = houseNo, FloorNumber = floorNo, Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.FloorNumber, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            // The write runs only after the serial read has succeeded.
            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // Receives the loss flag, the two numbers and a StringBuilder that already holds
                // the end time as yyMMddHHmm text.
                Result.StatusCode = LockFunc.Write_Floor_Card(lossInt, houseNo, floorNo, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶ѻ汍卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeCleanAreaCard(Int32 startNo, Int32 endNo, DateTime start, DateTime end, bool loss)
        {
            // startNo and endNo go only to the device. Result records the dates but not that
            // number range.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.CleanArea, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The end-time buffer was built from end before the serial read, so its text is
                // fixed before any device call.
                Result.StatusCode = LockFunc.Write_Cleaner_Card(lossInt, startNo, endNo, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶空ù授æĀ卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeEmergencyCard(DateTime start, DateTime end, bool loss)
        {
            // Only the loss flag is sent with this card. The dates stay in Result.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Emergency, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // This write runs only after a successful serial read. Its status replaces the
                // read status.
                Result.StatusCode = LockFunc.Write_Emergency_Card(lossInt);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }
            return Result;
        }

        /// <summary>
        /// 渥殶宾逢卡
        /// </summary>
        /// <param name="houseNo">宾ڲ恼</param>
        /// <param name="floorNo">宾时恼</param>
        /// <param name="lockNo">寻时恼</param>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        public ResultCard MakeGuestCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss)
        {
            // HouseNumber and FloorNumber are kept in Result, but only lockNo, the loss flag and
            // the end time go to Write_Guest_Card.
            ResultCard Result = new ResultCard { HouseNumber = houseNo, FloorNumber = floorNo, RoomNumber = lockNo, CardNO = "0", CardType = DoorCardType.Guest, StatusCode = 255, Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm") };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // cardDateTimeInfo carries only the end time. The start time is never sent to the
                // device.
                Result.StatusCode = LockFunc.Write_Guest_Card(lossInt, lockNo, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶̬½áũ¡¿¨
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeTerminationCard(DateTime start, DateTime end, bool loss)
        {
            // No arguments reach the write call. The dates are kept only in the returned result.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Termination, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // Runs only after a successful serial read. Its status becomes the one that is
                // checked.
                Result.StatusCode = LockFunc.Write_Clear_Card();
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }


            return Result;
        }

        /// <summary>
        /// ǷØ印卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeSealCard(DateTime start, DateTime end, bool loss)
        {
            // Like the termination card, this sends nothing but the write call itself after
            // reading the serial.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Seal, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The write status replaces the serial-read status.
                Result.StatusCode = LockFunc.Write_Locking_Card();
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }


            return Result;
        }

        /// <summary>
        /// 设ÖĂ钟设ÖĂ③₦
        /// </summary>
        /// <param name="floorNo">䷠层号</param>
        /// <param name="lockNo">锁号</param>
        /// <param name="start">䷠¹浘</param>
        /// <param name="end">䷠束</param>
        /// <param name="loss">你为觉¶离设</param>
        /// <returns></returns>
        public ResultCard MakeRoomNoSetCard(int houseNo, int floorNo, int lockNo, DateTime start, DateTime end, bool loss)
        {
            // House, floor and lock numbers are all recorded in Result and also sent to the
            // device. The dates are not sent.
            ResultCard Result = new ResultCard { HouseNumber = houseNo, FloorNumber = floorNo, RoomNumber = lockNo, Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.RoomNoSet, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // loss picks one of two fixed argument pairs: 1 and 0xFFFF (65535) when true, or 0
                // and 0 when false. Lock, floor and house numbers are passed in both cases.
                if (loss)
                {
                    Result.StatusCode = LockFunc.Write_LockNo_Card(lockNo, floorNo, 1, 0xFFFF, houseNo);
                }
                else
                {
                    Result.StatusCode = LockFunc.Write_LockNo_Card(lockNo, floorNo, 0, 0, houseNo);
                }
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶宾榙卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeForemanCard(Int32 houseNo, Int32 beginFloorNo, Int32 endFloorNo, DateTime start, DateTime end, bool loss)
        {
            // FloorNumber is built by joining the two floor numbers as text and parsing the
            // result, so floors 3 and 12 give 312 and floors 12 and 3 give 123. Joined digits
            // beyond int range, such as 99999 and 99999, make Convert.ToInt32 throw
            // OverflowException before the device is touched.
            ResultCard Result = new ResultCard { HouseNumber = houseNo, FloorNumber = Convert.ToInt32(beginFloorNo.ToString() + endFloorNo.ToString()), Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Foreman, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The two floor numbers are passed separately here, unlike the joined value stored
                // in Result.
                Result.StatusCode = LockFunc.Write_Gaffer_Card(lossInt, houseNo, beginFloorNo, endFloorNo, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶渚发卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeGuideCard(DateTime start, DateTime end, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        /// <summary>
        /// 渥殶进时卡
        /// </summary>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeClockCard(DateTime nowTime, bool loss)
        {
            // nowTime fills End and Start is left unset. The same yyMMddHHmm text is what
            // Write_Time_Card receives.
            ResultCard Result = new ResultCard { End = nowTime.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Clock, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(nowTime.ToString("yyMMddHHmm"));

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // Only the time buffer is passed. loss has no effect on this card.
                Result.StatusCode = LockFunc.Write_Time_Card(cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶梭đ膡卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeAlarmCard(DateTime start, DateTime end, bool loss)
        {
            // Nothing but the write call follows the serial read, and the dates are recorded only
            // in Result.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.Alarm, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The alarm write's status is the one the check below turns into an exception.
                Result.StatusCode = LockFunc.Write_Alarm_Card();
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }


            return Result;
        }

        /// <summary>
        /// 渥殶梴源防止打扰卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeDisturbanceCard(DateTime start, DateTime end, bool loss)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 渥殶ה常厶门设ÖĂ卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeOpenSetCard(DateTime start, DateTime end, bool loss)
        {
            // No parameters reach the device. The dates are stored in Result only.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.NormallyOpenSet, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // Runs only after the serial read has returned 0.
                Result.StatusCode = LockFunc.Write_Passage_Card();
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }


            return Result;
        }

        /// <summary>
        /// 渥殶退房卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeCheckOutCard(DateTime start, DateTime end, bool loss)
        {
            // Only the serial read and the checkout write reach the device. The dates are recorded
            // in Result only.
            ResultCard Result = new ResultCard { Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm"), CardNO = "0", CardType = DoorCardType.CheckOut, StatusCode = 255 };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // A nonzero status here is reported with the same GetResultInfo text as a read
                // failure would be.
                Result.StatusCode = LockFunc.Write_Checkout_Card();
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶保安巡查卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakePatrolCard(DateTime start, DateTime end, bool loss)
        {
            // Uses the same DoorCardType as MakeStaffCard. The two methods differ only in the
            // device call: Write_Security_Card here and Write_Employee_Card there.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.Staff_Patrol_Guide, StatusCode = 255, Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm") };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // Receives the loss flag and the end time. The start time is not sent.
                Result.StatusCode = LockFunc.Write_Security_Card(lossInt, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 保安卡
        /// </summary>
        /// <param name="start">末渐时间</param>
        /// <param name="end">末束时间</param>
        /// <param name="loss">你为觉Ű¶话</param>
        /// <returns></returns>
        public ResultCard MakeStaffCard(DateTime start, DateTime end, bool loss)
        {
            // Built like the patrol card: same type, same arguments and same order of calls, but a
            // different write function.
            ResultCard Result = new ResultCard { CardNO = "0", CardType = DoorCardType.Staff_Patrol_Guide, StatusCode = 255, Start = start.ToString("yyMMddHHmm"), End = end.ToString("yyMMddHHmm") };
            //  获åēå¡115进制
            StringBuilder cardSnrInfo = new StringBuilder(8);
            //  Ʊ著åŗ財
            StringBuilder cardDateTimeInfo = new StringBuilder(end.ToString("yyMMddHHmm"));
            //  ʱޕæ¬æ°ŖäО宷卡
            int lossInt = loss ? 1 : 0;

            Result.StatusCode = LockFunc.Read_Card_Snr(cardSnrInfo, false);

            if (Result.StatusCode == 0)//int 0001
            {
                Result.CardNO = cardSnrInfo.ToString();
                // The loss flag and end-time buffer are passed exactly as in the patrol card's
                // write.
                Result.StatusCode = LockFunc.Write_Employee_Card(lossInt, cardDateTimeInfo);
            }

            if (Result.StatusCode != 0)
            {
                throw new Exception(GetResultInfo(Result.StatusCode));
            }

            return Result;
        }

        /// <summary>
        /// 渥殶授电卡
        /// </summary>
        /// <param name="houseNo">宾₢Ĩ</param>
        public ResultCard MakeHousePowerCard(Int32 houseNo, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        /// <summary>
        /// 渥殶授电卡
        /// </summary>
        /// <param name="houseNo">宾₢Ĩ</param>
        /// <param name="floorNo">宾₢Ĩ</param>
        public ResultCard MakeFloorPowerCard(Int32 houseNo, Int32 floorNo, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        /// <summary>
        /// 渥殶授电卡
        /// </summary>
        /// <param name="houseNo">宾₢Ĩ</param>
        /// <param name="floorNo">宾₢Ĩ</param>
        /// <param name="roomNo">寻₢Ĩ</param>
        public ResultCard MakeRoomPowerCard(Int32 houseNo, Int32 floorNo, Int32 roomNo, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        /// <summary>
        /// 渥殶房卡智能卡
        /// </summary>
        /// <param name="auto">  智能ת态</param>
        /// <param name="loss">  操作Ʊ识</param>
        public ResultCard MakeAccessCardCard(bool auto, bool loss)
        {
            throw new NotImplementedException("无法制作该卡");
        }

        #endregion
    }
}
