/*
 * Receiver side of the bus, handling one message of its type per call.
 */
namespace RALNOZA.QRCT.ModuleLib.MessageBus
{
    public interface ISubscriber<TMessageType>
    {
        void OnMessage(TMessageType message);
    }
}
