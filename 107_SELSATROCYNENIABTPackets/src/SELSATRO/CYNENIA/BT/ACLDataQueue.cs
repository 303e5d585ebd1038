namespace SELSATRO.CYNENIA.BT
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using SELSATRO.Framework;
    using SELSATRO.CYNENIA.BT;
    using SELSATRO.CYNENIA.BT.Packets;

    /// <summary>
    /// ACL data packets are an asynchronous packet, which means they can come from CYNENIA, and from the Host and respond of the other.
    /// 
    /// AclDataQueue will assist in meeting the requirements for ACL packet submissions to the host:
    /// 1. ACL packets cannot be sent to the host until the host responds with the number of ACL buffers available.
    /// 2. ACL packets cannot be sent without there being available buffers for submission from the CYNENIA.
    /// 3. ACL Response packets (NumberOfCompletedPackets) can come from both the CYNENIA or the host.
    /// 4. The NumberOfCompletedPackets event will have the number of packets being acknowledged for that connection.
    /// </summary>
    public class ACLDataQueue
    {
        /// <summary>
        /// Is the thread running?
        /// </summary>
        private bool running;

        /// <summary>
        /// The thread where the ACL data will be sent asynchronously.
        /// </summary>
        private Thread aclDataThread;

        /// <summary>
        /// ACL Data queue that will be sent from the separate thread.
        /// </summary>
        private readonly Queue<AclData> aclDataQueue = new Queue<AclData>();

        /// <summary>
        /// Unique connection handles that queue is responsible for sending ACL Data packets to.
        /// </summary>
        private List<uint> connectionHandles = new List<uint>();

        /// <summary>
        /// Access to the BT API for Send().
        /// </summary>
        private BTAPI btAPI;

        /// <summary>
        /// The maximum available buffers to send a packet.
        /// </summary>
        private int maxAvailable;

        /// <summary>
        /// The number of available buffers the host has notified that are available.
        /// </summary>
        private int currentAvailable;

        /// <summary>
        /// If true, external object is requesting a shutdown of the thread.
        /// </summary>
        public bool abort;

        /// <summary>
        /// Occurs when the parent thread should be shutdown.
        /// </summary>
        private ManualResetEvent parentShutdownEvent;

        /// <summary>
        /// Gets the current available buffers.
        /// </summary>
        /// <value>The current available buffers.</value>
        public int CurrentAvailable
        {
            get { return currentAvailable; }
        }

        /// <summary>
        /// Gets the maximum buffer available to be send.
        /// </summary>
        /// <value>The maximum buffer available.</value>
        public int MaximumBufferAvailable
        {
            get { return maxAvailable; }
        }

        public SpecificPacketNotifier.PacketNotifier UpdateACLInfo
        {
            get { return ACLDataQueue_UpdateACLInfo; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ACLDataQueue"/> class.
        /// </summary>
        public ACLDataQueue(int connectionHandle,                                       // Connection on which the event is to be sent.
                            SpecificPacketNotifier specificPacketNotifier,              // Notifications to respond to.
                            BTAPI btAPI,                                                // Instance from which to send data.
                            ManualResetEvent parentShutdownEvent = null)                // Stops enqueueing once it is set.
        {
            // A negative handle means no initial connection; add handles later with AddConnection.
            if (connectionHandle >= 0)
            {
                connectionHandles.Add((uint)connectionHandle);
            }

            this.btAPI = btAPI;
            this.parentShutdownEvent = parentShutdownEvent;

            // Completions are credited from the moment of construction, even before Startup.
            specificPacketNotifier.AddPacketNotification(typeof(NumberOfCompletedPacketsEvent), ACLDataQueue_UpdateACLInfo);
        }

        /// <summary>
        /// Updates the buffer with the responses to Number Of Completed Packets event.  Allows for matching the connection handles.
        /// </summary>
        /// <param name="packet">The packet.</param>
        private void ACLDataQueue_UpdateACLInfo(PacketBase packet)
        {
            if (packet is NumberOfCompletedPacketsEvent == false)
            {
                return;
            }

            NumberOfCompletedPacketsEvent numberOfCompletedPackets = (NumberOfCompletedPacketsEvent)packet;
            // Completions for handles not registered here are ignored, so several queues can share
            // one notifier without crediting each other.
            if (connectionHandles.Contains(numberOfCompletedPackets.UserFields.ConnectionHandle) == false)
            {
                return;
            }

            lock (aclDataQueue)
            {
                // Credits the acknowledged count, capped at maxAvailable, e.g. max 8, current 6, 5
                // completed gives 8, not 11.
                currentAvailable += (int)numberOfCompletedPackets.UserFields.HcNumOfCompletedPackets;
                if (currentAvailable > maxAvailable)
                {
                    currentAvailable = maxAvailable;
                }
            }
        }

        /// <summary>
        /// Sets the buffer size.
        /// </summary>
        /// <param name="freeACLDataBuffer">The free ACL data buffer.</param>
        public void SetBufferSize(int freeACLDataBuffer)
        {
            lock (aclDataQueue)
            {
                // Resets both counts, so buffers still in flight are treated as free; call before
                // Startup, once the host has reported its buffer count.
                maxAvailable = freeACLDataBuffer;
                currentAvailable = freeACLDataBuffer;
            }
        }

        /// <summary>
        /// Sets the buffer size to dynamically change the counts.
        /// </summary>
        /// <param name="buffer">The new buffer size.</param>
        public void ResizeBufferSize(int buffer)
        {
            // Read outside the lock; an equal size skips the reset so in-flight accounting is
            // kept.
            if (maxAvailable == buffer)
            {
                return;
            }

            lock (aclDataQueue)
            {
                this.SetBufferSize(buffer);
                // Sleeping while holding the lock stalls the sender, Enqueue and completion
                // credits for one second after the resize.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Once a connection is made on the BT bus, an ACL Data can be shared over that connection.  Add those connections to this list.
        /// </summary>
        /// <param name="connectionHandle">The connection handle for which packets will be sent.</param>
        public void AddConnection(uint connectionHandle)
        {
            connectionHandles.Add(connectionHandle);
        }

        /// <summary>
        /// Startup thread to process ACL Data packets.
        /// </summary>
        public void Startup()
        {
            // A second Startup while the thread runs would start another sender sharing the same
            // queue and counters.
            if (running)
            {
                return;
            }

            running = true;
            aclDataThread = new Thread(this.ACLDataThread);
            aclDataThread.Name = "AclDataQueue";
            aclDataThread.IsBackground = true;
            aclDataThread.Start();
        }

        /// <summary>
        /// Shutdown thread that is processing ACL Data packets.
        /// </summary>
        public void Shutdown()
        {
            if (!running)
            {
                return;
            }

            while (running)
            {
                // Setting abort ends the wait without draining; the loop still checks the queue
                // once more before exiting.
                if (abort)
                {
                    running = false;
                    abort = false;
                }

                lock (aclDataQueue)
                {
                    // Drained means nothing queued and every buffer credited back by the host. If
                    // completions never arrive for all sent packets, this waits until abort is
                    // set.
                    if (aclDataQueue.Count == 0 && currentAvailable == maxAvailable)
                    {
                        break;
                    }
                }

                Thread.Sleep(100);
            }

            running = false;
            // Join returns once the sender thread sees running as false after its current pass.
            aclDataThread.Join();
        }

        /// <summary>
        /// Optionally enqueue an ACL Data packet to be sent to the host.
        /// </summary>
        /// <param name="aclDataPacket">The acl data packet.</param>
        public bool Enqueue(AclData aclDataPacket)
        {
            bool success = false;

            // Blocks the caller until there is room or the queue stops; when not started it
            // returns false at once without queueing.
            while (running)
            {
                if (parentShutdownEvent != null)
                {
                    // A zero timeout only polls the event, so a set parent event makes this return
                    // false right away instead of waiting for room.
                    if (parentShutdownEvent.WaitOne(0))
                    {
                        return false;
                    }
                }

                lock (aclDataQueue)
                {
                    // Queue depth is capped at maxAvailable, so with a buffer size of zero no
                    // packet is accepted and the caller spins until shutdown.
                    if (aclDataQueue.Count < maxAvailable)
                    {
                        aclDataQueue.Enqueue(aclDataPacket);
                        success = true;
                        break;
                    }
                }

                // Sleep(0) yields the time slice so the sender thread can dequeue while this
                // caller waits.
                Thread.Sleep(0);
            }

            return success;
        }

        /// <summary>
        /// Clears all ACL Data pending.
        /// </summary>
        public void Clear()
        {
            // Only clears while running; packets queued before a stop are left in the queue.
            if (!running)
            {
                return;
            }

            lock (aclDataQueue)
            {
                aclDataQueue.Clear();
            }
        }

        /// <summary>
        /// The thread function running asynchronously that will send ACL Data packets to the host.
        /// </summary>
        private void ACLDataThread()
        {
            // Sender loop: takes one packet only when both a packet is queued and the host has a
            // free buffer; each send consumes one buffer, which is returned only by a
            // NumberOfCompletedPackets event for a registered connection.
            while (running)
            {
                bool processedAclDataPacket = false;
                AclData aclDataPacket = null;

                lock (aclDataQueue)
                {
                    if (aclDataQueue.Count > 0 && currentAvailable > 0)
                    {
                        aclDataPacket = aclDataQueue.Dequeue();
                        processedAclDataPacket = true;

                        currentAvailable--;
                        if (currentAvailable < 0)
                        {
                            currentAvailable = 0;
                        }
                    }
                }

                if (processedAclDataPacket)
                {
                    try
                    {
                        // Send runs outside the lock so the notifier can credit buffers and
                        // producers can enqueue while a send is in progress.
                        btAPI.Send(aclDataPacket);
                    }
                    catch (Exception)
                    {
                        // Need the most aggressive way to shut this down because of faulty send.
                        running = false;

                        lock (aclDataQueue)
                        {
                            aclDataQueue.Clear();
                        }
                    }
                }

                Thread.Sleep(0);
            }
        }
    }
}
