/*
 * Sender-plus-arguments handler that returns an object; with several subscribers, invocation
 * yields the last handler's result.
 */
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate object ToQTMMessageDelegate(object sender, QTMMessageEventsArg e);
}
