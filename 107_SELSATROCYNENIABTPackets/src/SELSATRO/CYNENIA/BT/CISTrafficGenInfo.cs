/*
 * Extends the Bluetooth traffic state with an ISO data queue, initially null.
 */
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT
{
    public class CISTrafficGenInfo:BTTrafficGenInfo
    {
        public ISODataQueue isoDataQueue = null;
    }
}
