/*
 * Carries a card number, type, status code and validity window as plain typed values.
 */
using System;
namespace PMSAPI.IC
{
    public class ResultInfo
    {
        public string CardNo { get; set; }
        public DoorCardType CardType { get; set; }
        public int StatusCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
