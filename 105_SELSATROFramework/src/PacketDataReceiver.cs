/*
 * Queues packet data handed in through NotifyObserver on the caller's thread and passes it on to
 * registered observers from its own background thread. NotifyObserver enqueues under the queue
 * lock and sets receiveDataQueuedEvent. ReceiveThread then wakes, drains the queue in arrival
 * order and notifies receiveDataNotifier's observers. Items queued before Startup stay queued
 * until the thread starts. Shutdown sets the shutdown event and joins the thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SELSATRO.Framework {
    /// <summary>
    /// Receives data from other protocol thread, dispatches on its own thread.
    /// </summary>
    public class PacketDataReceiver : IObserver<IncomingPacketData> {
        public void Startup() {
            if (running)
                return;

            receiveThread = new Thread(ReceiveThread);
            receiveThread.Name = "PacketDataReceiver-Receive";
            receiveThread.IsBackground = true;
            
            receiveThread.Start();
            
            running = true;
        }
        
        public void Shutdown() {
            if (!running)
                return;
            
            shuttingDownEvent.Set();
            // Join blocks until ReceiveThread finishes its current batch and sees the shutdown
            // event. The Reset after it lets a later Startup run a new thread that doesn't exit at
            // once.
            receiveThread.Join();
            shuttingDownEvent.Reset();
            
            running = false;
        }
        
        public void RegisterReceiveDataObserver(
                IObserver<IncomingPacketData> observer) {
            receiveDataNotifier.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserver(
                IObserver<IncomingPacketData> observer) {
            receiveDataNotifier.UnregisterObserver(observer);
        }

        public void NotifyObserver(IncomingPacketData packetData) {
            lock (receiveQueue) {
                receiveQueue.Enqueue(packetData);
                receiveDataQueuedEvent.Set();
            }
        }
        
        /// <summary>
        /// Notifier object for all IDataPacketHandlers wanting to receive
        /// incoming data.
        /// </summary>
        private GenericNotifier<IncomingPacketData> receiveDataNotifier = new GenericNotifier<IncomingPacketData>();
        private Queue<IncomingPacketData> receiveQueue = new Queue<IncomingPacketData>();
        private ManualResetEvent receiveDataQueuedEvent = new ManualResetEvent(false);

        private Thread receiveThread;
        private bool running;

        private ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);

        private void ReceiveThread() {
            ManualResetEvent[] events = new ManualResetEvent[]{receiveDataQueuedEvent, shuttingDownEvent};

            while (true) {
                // When both events are set, WaitAny returns the lowest index, so pending data is
                // delivered before the shutdown break is taken.
                int signalledIndex = WaitHandle.WaitAny(events);

                if (events[signalledIndex] == receiveDataQueuedEvent) {
                    Queue<IncomingPacketData> tempQueue = new Queue<IncomingPacketData>();
                    lock (receiveQueue) {
                        while (receiveQueue.Count > 0)
                            tempQueue.Enqueue(receiveQueue.Dequeue());
                        // Resetting inside the lock means an Enqueue racing with the drain either
                        // lands in this batch or sets the event again afterwards, so no item is
                        // left queued with the event cleared.
                        receiveDataQueuedEvent.Reset();
                    }
                    // Observers run outside the queue lock, so producers can keep enqueueing while
                    // a batch is delivered.
                    while (tempQueue.Count > 0)
                        receiveDataNotifier.NotifyObservers(tempQueue.Dequeue());
                }
                else
                if (events[signalledIndex] == shuttingDownEvent)
                    break;
            }
        }
    }
}
