/*
 * Holds the single MessageBus shared by everyone who reads MessageBus.
 */
namespace RALNOZA.QRCT.ModuleLib.MessageBus
{
    public sealed class MessageBusFactory
    {
        private static readonly IMessageBus instance;
        /// <summary>
        /// The static constructor creates the bus once, before first use. The private constructor
        /// blocks other instances.
        /// </summary>
        static MessageBusFactory()
        {
            instance = new MessageBus();
        }
        private MessageBusFactory()
        {
        }

        public static IMessageBus MessageBus
        {
            get
            {
                return instance;
            }
        }
    }
}
