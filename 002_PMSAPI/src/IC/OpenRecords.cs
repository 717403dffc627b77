namespace PMSAPI.IC
{
    /// <summary>
    /// 门锁的开门记录
    /// </summary>
    public class OpenRecords
    {
        /// <summary>
        /// 楼号
        /// </summary>
        public int HouseNumber { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        public int FloorNumber { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public int RoomNumber { get; set; }

        /// <summary>
        /// 开门时间
        /// </summary>
        public string OpenDateTime { get; set; }
    }
}
