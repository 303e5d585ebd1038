/*
 * Holds one byte, DlLevelChain, tagged Order 1; the empty constructor leaves it at zero until it
 * is set.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class DLLevelIn
    {
        [Order(1)]
        public byte DlLevelChain { get; set; }
        public DLLevelIn()
        {
        }    
    }
}
