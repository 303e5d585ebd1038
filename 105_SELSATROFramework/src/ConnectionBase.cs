namespace SELSATRO.Framework {
using System;

    /// <summary>
    /// Base link. Upper layers send through NotifyObserver, and observers receive incoming data and
    /// state changes. Subclasses supply the real transport.
    /// </summary>
    public class ConnectionBase : IObserver<OutgoingPacketData> {

        // observer handling for connection state changes - handled by Application GUI
        protected GenericNotifier<ConnectionStateChangeInfo> connectionStateChangeInfoNotifier = new GenericNotifier<ConnectionStateChangeInfo>();
        public void RegisterConnectionStateChangeInfoObserver(IObserver<ConnectionStateChangeInfo> observer) {
            this.connectionStateChangeInfoNotifier.RegisterObserver(observer);
        }
        public void UnregisterConnectionStateChangeInfoObserver(IObserver<ConnectionStateChangeInfo> observer) {
            this.connectionStateChangeInfoNotifier.UnregisterObserver(observer);
        }

        // alert observers of received messages
        protected GenericNotifier<IncomingPacketData> receiveDataNotifier = new GenericNotifier<IncomingPacketData>();
        public void RegisterReceiveDataObserver(IObserver<IncomingPacketData> observer) {
            this.receiveDataNotifier.RegisterObserver(observer);
        }
        public void UnregisterReceiveDataObserver(IObserver<IncomingPacketData> observer) {
            this.receiveDataNotifier.UnregisterObserver(observer);
        }

        // Encapusulate sending logic - this function is called by upper level layers
        public void NotifyObserver(OutgoingPacketData packetData) {
            // Outgoing packets arrive here as observer notifications and are passed straight to
            // Send.
            this.Send(packetData);
        }

        // Methods that have to be implemented by derived classes
        public virtual void Close() {
            // Derived classes must implement
        }
        /// <summary>
        /// The base reports closed. CommonAPI.GetSleepMode relies on this to use its cached state.
        /// </summary>
        public virtual bool IsOpen() {
            // Derived classes must implement
            return false;
        }
        /// <summary>
        /// The base always throws, so a derived class that does not override Send cannot transmit.
        /// </summary>
        public virtual void Send(OutgoingPacketData packetData) {
            // Derived classes must implement
            throw new Exception("The connection is closed");
        }

    }
}
