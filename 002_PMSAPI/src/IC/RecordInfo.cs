/*
 * Extends the card result with the door-opening records read from the card.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace PMSAPI.IC
{
    /// <summary>
    /// 读卡器读到的卡上开门记录信息
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class RecordInfo : ResultCard
    {
        /// <summary>
        /// An enumerator can be walked only forward; call MoveNext before reading Current.
        /// </summary>
        public IEnumerator<Recorde> RecordeList { get; set; }
    }
}
