/*
 * Handler signature receiving a TestMsgType that classifies its accompanying MsgData payload.
 */
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate void FromQTMMessageDelegate(TestMsgType msgType, MsgData message);
}
