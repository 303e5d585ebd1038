using System;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Protocol object that passes outgoing data to the next level and incoming data to the upper level
    /// </summary>
    public class ProtocolBase : IObserver<OutgoingPacketData>, IObserver<IncomingPacketData>
    {
        /// <summary>
        /// True if the protocol isn't in the middle of receiving a (new) packet
        /// </summary>
        public virtual bool ReceiveStateIsNewPacket
        {
            // Always true here because this base passes data straight through and never holds a
            // partial packet; subclasses that buffer must override it.
            get { return true; }
        }

        /// <summary>
        /// Register an observer for outgoing data
        /// </summary>
        public void RegisterSendDataObserver(IObserver<OutgoingPacketData>  observer)
        {
            sendDataNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// Removes and observer for outgoing data
        /// </summary>
        public void UnregisterSendDataObserver(IObserver<OutgoingPacketData> observer)
        {
            sendDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Register an observer for receive data (for internal use of the observer notifier)
        /// </summary>
        public void RegisterReceiveDataObserver(IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// Unregister an observer for receive data (for internal use of the observer notifier)
        /// </summary>
        public void UnregisterReceiveDataObserver(IObserver<IncomingPacketData> observer)
        {
                    receiveDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Pass outgoing data to next level
        /// </summary>
        public virtual void Send(OutgoingPacketData packetData)
        {
            // Outgoing data flows to whatever observers were registered for sending; with none
            // registered the data goes nowhere.
            sendDataNotifier.NotifyObservers(packetData);
        }

        /// <summary>
        /// Notify the next level of new outgoing data
        /// </summary>
        public void NotifyObserver(OutgoingPacketData packetData)
        {
            // Routed through the virtual Send so a subclass's header wrapping or filtering also
            // applies to data arriving as an observer notification.
            Send(packetData);
        }

        /// <summary>
        /// Notify the upper level of new receive data
        /// </summary>
        public virtual void NotifyObserver(IncomingPacketData packetData)
        {
            // Subclasses that consume or reassemble bytes override this and decide themselves what
            // reaches the upper level.
            receiveDataNotifier.NotifyObservers(packetData);
        }

        // Members:

        protected GenericNotifier<OutgoingPacketData> sendDataNotifier = new GenericNotifier<OutgoingPacketData>();
        protected GenericNotifier<IncomingPacketData> receiveDataNotifier = new GenericNotifier<IncomingPacketData>();
    }
}
