/*
 * Holds one byte, FddMode, tagged Order 1; the empty constructor leaves it at zero until it is
 * set.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class HDFddModeIn
    {
        [Order(1)]
        public byte FddMode { get; set; }

        public HDFddModeIn()
        {
        }
    }
}
