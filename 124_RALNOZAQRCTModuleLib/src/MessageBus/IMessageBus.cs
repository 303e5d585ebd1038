/*
 * Publish and subscribe hub: subscribers register as plain objects, and each published message is
 * typed by the generic parameter.
 */
namespace RALNOZA.QRCT.ModuleLib.MessageBus
{
    public interface IMessageBus
    {
        void PublishMessage<TMessageType>(TMessageType messageToPublish);
        void SubscribeMessages(object subscriber);
        void UnsubscribeMessages(object subscriber);
    }
}
