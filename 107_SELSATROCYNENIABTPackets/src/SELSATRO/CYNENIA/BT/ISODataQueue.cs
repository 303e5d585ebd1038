/*
 * Queues ISO data packets and sends them from a background thread, pacing output by a credit count
 * of free controller buffers. Callers set the buffer size, start the thread, then call Enqueue,
 * which blocks while the queue is full. The sender thread spends one credit per packet, or sleeps
 * transInterval ms per packet when flow control is off. NumberOfCompletedPacketsEvent packets for
 * registered connection handles return credits. Access to the queue and the credit count is
 * serialized by locking isoDataQueue.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SELSATRO.CYNENIA.BT
{

    public class ISODataQueue
    {
        /// <summary>
        /// Also serves as the lock object for the queue and for currentAvailable.
        /// </summary>
        Queue<Packets.IsoData> isoDataQueue = new Queue<Packets.IsoData>();
        bool running = false;
        Thread isoDataThread;
        BTAPI btAPI = null;
        /// <summary>
        /// Caps both the queue length in Enqueue and the credit count; it stays 0 until
        /// SetBufferSize is called.
        /// </summary>
        int maxAvailable = 0;
        ushort transInterval;
        bool flowControl = true;
        List<uint> connectionHandles = new List<uint>();
        public bool abort;
 
        int currentAvailable = 0;
        public int CurrentAvailable
        {
            get
            {
                return currentAvailable;
            }
        }
        
        Packets.IsoData isoDataTemp;
        Framework.SpecificPacketNotifier specificPacketNotifier;
        ManualResetEvent parentShutdownEvent = null;
        public int MaximumBufferAvailable
        {
            get
            {
                return maxAvailable;
            }
        }

     
        public Framework.SpecificPacketNotifier.PacketNotifier UpdateISOInfo
        {
            get
            {
                // Hands out a new delegate to the same credit handler so callers can register it
                // with another notifier.
                return new SELSATRO.Framework.SpecificPacketNotifier.PacketNotifier(ISODataQueue_UpdateISOInfo);
            }
        
        }


        public bool FlowControl
        {
            get
            {
                return flowControl;
            }
        }



        public ISODataQueue(int connectionHandle, Framework.SpecificPacketNotifier specificPacketNotifier, BTAPI btAPI, System.Threading.ManualResetEvent parentShutdownEvent = null)
        {
            // A negative handle registers no connection; more can be added later with
            // AddConnection.
            if (connectionHandle >= 0)
            {
                connectionHandles.Add((uint)connectionHandle);
            }

            this.specificPacketNotifier = specificPacketNotifier;
            this.btAPI = btAPI;
            this.parentShutdownEvent = parentShutdownEvent;
            // Subscribes to completed-packet events so that credits come back as the controller
            // frees buffers.
            specificPacketNotifier.AddPacketNotification(typeof(SELSATRO.CYNENIA.BT.Packets.NumberOfCompletedPacketsEvent), 
                new Framework.SpecificPacketNotifier.PacketNotifier(ISODataQueue_UpdateISOInfo));

        }

        void ISODataQueue_UpdateISOInfo(Framework.PacketBase packet)
        {
            if (packet is SELSATRO.CYNENIA.BT.Packets.NumberOfCompletedPacketsEvent)
            {
                SELSATRO.CYNENIA.BT.Packets.NumberOfCompletedPacketsEvent e = (SELSATRO.CYNENIA.BT.Packets.NumberOfCompletedPacketsEvent)packet;
                // Events for handles not added to this queue are ignored.
                if (connectionHandles.Contains(e.UserFields.ConnectionHandle))
                {
                    lock (isoDataQueue)
                    {
                        // Adds credits, capped at maxAvailable; for example, with max 8, current 2
                        // and 10 completed, 12 becomes 8.
                        currentAvailable += (int)e.UserFields.HcNumOfCompletedPackets;
                        // Reset our current value to the maximum if we overflow
                        if (currentAvailable > maxAvailable)
                            currentAvailable = maxAvailable;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the credits to full, so call it before Startup; while the size is 0, Enqueue
        /// never finds room and the thread never sends.
        /// </summary>
        public void SetBufferSize(int freeISODataBuffer)
        {
            maxAvailable = freeISODataBuffer;
            currentAvailable = freeISODataBuffer;
        }

        public void AddConnection(uint connectionHandle)
        {
            connectionHandles.Add(connectionHandle);
        }

        public void SetFlowControl(bool flowCtrl)
        {
            flowControl = flowCtrl;
        }


        
        public void SetTransInterval(ushort interval)
        {
            transInterval = interval;
        }

        public bool IsQueueEmpty()
        {
            if (isoDataQueue.Count > 0)
                return false;
            return true;
        }

        /// <summary>
        /// Calling it again while already running does nothing.
        /// </summary>
        public void Startup()
        {
            if (running)
                return;
            running = true;
            isoDataThread = new Thread(new ThreadStart(ISODataThread));
            isoDataThread.Name = "ISODataQueue";
            isoDataThread.IsBackground = true;
            isoDataThread.Start();
        }

        public void Shutdown()
        {
            if (!running)
                return;
            // Delay shutdown causes fix error if we exit with packets remaining in queue
            while (running)
            {
                // force abort, but this might leave the cached packets in the driver
                if (abort)
                {
                    running = false;
                    abort = false;                   
                }
                lock (isoDataQueue)
                {
                    if (isoDataQueue.Count == 0)
                        break;
                }
                Thread.Sleep(100);
            }
            // Clearing running makes the sender loop exit before the join.
            running = false;
            // The join happens only if the thread is still alive at this moment.
            if (isoDataThread.IsAlive)
                isoDataThread.Join();             
        }

        public bool Enqueue(Packets.IsoData isoDataPacket)
        {
            bool enqueued; 
            // return false if shutdown
            while (true)
            {

                // Returns false before Startup, after Shutdown, or once the parent shutdown event
                // is signaled.
                if (!running || ((parentShutdownEvent != null) && parentShutdownEvent.WaitOne(0)))
                {
                    return false;
                }
                lock (isoDataQueue)
                {
                    // When the queue already holds maxAvailable packets, the call yields and
                    // retries until the sender makes room.
                    if (isoDataQueue.Count < maxAvailable)
                    {
                        isoDataQueue.Enqueue(isoDataPacket);
                        enqueued= true; 
                        break; 
                    }
                }
                Thread.Sleep(0);
            }
            return enqueued;

        }


        public void Clear()
        {
            if (!running)
                return;
            lock (isoDataQueue)
            {
                isoDataQueue.Clear();
            }
        }

        void ISODataThread()
        {
            bool hadAPacket;
            while (running)
            {
                hadAPacket = false;
                lock (isoDataQueue)
                {
                    // A packet is sent only while at least one credit remains, even when flow
                    // control is off.
                    if (isoDataQueue.Count > 0 && currentAvailable > 0)
                    {
                        isoDataTemp = isoDataQueue.Dequeue();
                        hadAPacket = true;
                        if (flowControl)
                        {
                            // Only flow-control mode spends a credit; otherwise the delay below
                            // paces the sends.
                            currentAvailable--;
                            if (currentAvailable < 0)
                                currentAvailable = 0; // Underflow logic
                        }
                        else
                            Thread.Sleep((int)transInterval);
                    }
                }
                // The send happens outside the lock, so producers can keep queuing while it runs.
                if (hadAPacket)
                {
                    try
                    {
                        btAPI.Send(isoDataTemp);
                    }
                    catch (Exception)
                    {
                        // A failed send stops the sender and drops every pending packet; later
                        // Enqueue calls return false.
                        running = false;
                        lock (isoDataQueue)
                        {
                            isoDataQueue.Clear();
                        }
                    }
                }
                Thread.Sleep(0);
            }
        }
    }
}
