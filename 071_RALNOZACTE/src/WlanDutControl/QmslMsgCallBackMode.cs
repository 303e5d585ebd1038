/*
 * Message callback levels: error zero, log one, debug two.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum QmslMsgCallBackMode
    {
        Error=0,
        Log=1,
        Debug=2,
    }
}
