/*
 * Holds an Rx measurement request as four fields, a subscription, a technology, a property count
 * and a raw property byte array, tagged Order 1 to 4.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure
{
  class RxMeasureIn
  {
    [Order(1)]
    public uint Subscription { get; set; }
    [Order(2)]
    public uint Technology { get; set; }
    [Order(3)]
    public uint NumProperties { get; set; }
    [Order(4)]
    public byte[] Properties { get; set; }
  }
}
