/*
 * Holds one door-opening record: the lock number and the opening time.
 */
using System;

namespace PMSAPI.IC
{
    public class Recorde
    {
        /// <summary>
        /// 开门锁号
        /// </summary>
        public int LockNo { get; set; }
        public DateTime OpenTime { get; set; }
    }
}
