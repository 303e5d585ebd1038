using System;
using System.Collections.Generic;
using System.Threading;

namespace SELSATRO.Framework {
    /// <summary>
    /// Receives data to send, sends it on a thread of its own.
    /// </summary>
    public class PacketDataSender : IObserver<OutgoingPacketData> {
        public void Startup() {
            if (running)
                return;

            sendAsyncThread = new Thread(SendAsyncThread);
            sendAsyncThread.Name = "PacketDataSender-Send";
            sendAsyncThread.IsBackground = true;

            sendAsyncThread.Start();
            
            running = true;
        }

        public void Shutdown() {
            if (!running)
                return;

            // Reset after Join so that a later Startup does not start a thread that exits at once.
            shuttingDownEvent.Set();
            sendAsyncThread.Join();
            shuttingDownEvent.Reset();

            running = false;
        }

        /// <summary>
        /// Called by IProtocol objects to send data without blocking
        /// </summary>
        /// <param name="packetData">The packet data object</param>
        public void SendAsync(OutgoingPacketData packetData) {
            lock(sendQueue) {
                // The packet is copied when it is queued, so the caller may change or reuse its
                // object after SendAsync returns. The notifier copies it again for each observer.
                sendQueue.Enqueue(packetData.DeepCopy());
                sendDataQueuedEvent.Set();
            }
        }
        
        /// <summary>
        /// Called by IProtocol objects to send data and wait for the response
        /// </summary>
        /// <param name="packetData">The packet data object</param>
        public void SendSync(OutgoingPacketData packetData) {
            // Observers run on the caller's thread, and their exceptions reach the caller. Only
            // SendSync takes this lock, so it orders SendSync calls among themselves but not
            // against the send thread.
            lock (sendDataNotifier) {
                sendDataNotifier.NotifyObservers(packetData);
            }
        }

        /// <summary>
        /// Called by IProtocol objects in order to receive OutgoingPacketData
        /// events to send
        /// </summary>
        /// <param name="observer">The IObserver object to register</param>
        public void RegisterSendDataObserver(
            IObserver<OutgoingPacketData> observer) {
                sendDataNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// Called by IProtocol objects to remove themselves as receivers of
        /// OutgoingPacketData events
        /// </summary>
        /// <param name="observer">The IObserver object</param>
        public void UnregisterSendDataObserver(
            IObserver<OutgoingPacketData> observer) {
                sendDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// In this class, these observers receive only the failures of asynchronous sends.
        /// </summary>
        public void RegisterReceiveDataObserver(
                IObserver<IncomingPacketData> observer) {
            receiveDataNotifier.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserver(
                IObserver<IncomingPacketData> observer) {
            receiveDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Packets from another notifier are queued, so that notifier's thread does not wait for
        /// the send.
        /// </summary>
        public void NotifyObserver(OutgoingPacketData packetData) {
            SendAsync(packetData);
        }

        /// <summary>
        /// Thread responsible for sending data asynchronously
        /// </summary>
        private void SendAsyncThread() {
            ManualResetEvent[] events = new ManualResetEvent[]{sendDataQueuedEvent, shuttingDownEvent};

            while (true) {
                int signalledIndex = WaitHandle.WaitAny(events);

                if (events[signalledIndex] == sendDataQueuedEvent) {
                    // This list is reused for every batch, so it must be emptied before refilling.
                    sendDataList.Clear();
                    lock (sendQueue) {
                        while (sendQueue.Count > 0)
                            sendDataList.Add(sendQueue.Dequeue());
                        sendDataQueuedEvent.Reset();
                    }
                    // Each packet has its own try, so one failure does not stop the rest of the
                    // batch. A throwing observer still stops the observers after it for that
                    // packet.
                    foreach (OutgoingPacketData packet in sendDataList) {
                        try {
                            sendDataNotifier.NotifyObservers(packet);
                        }
                        catch (Exception ex) {
                            // The failure is reported to receive-data observers as an incoming
                            // packet instead of ending the thread.
                            receiveDataNotifier.NotifyObservers(new IncomingPacketData(ex));
                        }
                    }
                }
                else
                if (events[signalledIndex] == shuttingDownEvent)
                    break;
            }
        }

        /// <summary>
        /// Notifier object for all IDataPacketHandlers wanting to receive
        /// OutgoingPacketData events
        /// </summary>
        private GenericNotifier<OutgoingPacketData> sendDataNotifier = new
            GenericNotifier<OutgoingPacketData>();
        private GenericNotifier<IncomingPacketData> receiveDataNotifier = new
            GenericNotifier<IncomingPacketData>();

        /// <summary>
        /// Queue of OutgoingPacketData events
        /// </summary>
        private Queue<OutgoingPacketData> sendQueue = new
            Queue<OutgoingPacketData>();

        private ManualResetEvent sendDataQueuedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Queue of for the SendAsyncThread to extract data to send. We use a thread
        /// in order to not block the sending thread.
        /// </summary>
        private List<OutgoingPacketData> sendDataList = new
            List<OutgoingPacketData>();

        /// <summary>
        /// Thread in which the SendAsyncThread is spawned
        /// </summary>
        private Thread sendAsyncThread;

        /// <summary>
        /// Whether the SendAsyncThread is running
        /// </summary>
        private bool running;

        /// <summary>
        /// Event which the SendAsyncThread listens on, and which signifies whether
        /// the SendAsyncThread needs to end
        /// </summary>
        private ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);
    }
}
