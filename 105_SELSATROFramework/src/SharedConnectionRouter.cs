using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Shared connection routing implementation for use when multiple protocols must share
    /// the same connection.  The router multiplexes all of the output data from all
    /// of the protocols that use the connection onto the connection, and independently
    /// de-multiplexes the incoming data from the connection and routes it based upon a
    /// packet ID.  Different protocols can use different packet IDs, and the
    /// SharedConnectionRouter routes the input data to the appropriate protocol based 
    /// upon the packet ID.
    /// If notifications are sent by the target, the router parses them and notifies the
    /// corresponding protocol.  The window of subId and associated data is held until
    /// the host receives a notification, and then the data is passed (in addition to the
    /// notification).  After the protocol is notified of the next subId received, the
    /// held data is thrown away if the protocol is no longer expecting it.
    /// </summary>
    public class SharedConnectionRouter : IObserver<IncomingPacketData>, IObserver<OutgoingPacketData>
    {
        /// <summary>
        /// Value to treat as invalid packet ID when making a decision about
        /// parsing a new byte from the incoming data stream
        /// </summary>
        private const Int32 INVALID_ID = 0x7FFFFFFF;

        /// <summary>
        /// Default value that's used if a ProtocolBased class
        /// is registered with the router for a specific ushort.  Route the packet
        /// to the specified protocol object.  All bytes after that point are
        /// ignored, and passed to the protocol object via NotifyObserver.
        /// </summary>
        internal const UInt16 DEFAULT_SUBID = 0xFFFF;

        /// <summary>
        /// Connection that this router sits atop
        /// </summary>
        private ConnectionBase connection;

        /// <summary>
        /// Current packet ID holding the state of the current packet
        /// </summary>
        private Int32 currentId = INVALID_ID;
        
        /// <summary>
        /// Map of packet IDs to protocol handlers
        /// </summary>
        private Dictionary<Int32, ProtocolBase> incomingDataReceiverMap = new Dictionary<Int32, ProtocolBase>();
        
        /// <summary>
        /// Map of packet IDs to notification subId offsets for processing notifications
        /// </summary>
        private Dictionary<Int32, Int32> subIdOffsetMap = new Dictionary<Int32, Int32>();

        /// <summary>
        /// Receive data queue to provide an asynchronous interface for notification to the router
        /// </summary>
        private Queue<IncomingPacketData> receiveQueue = new Queue<IncomingPacketData>();
        
        /// <summary>
        /// Notifier for observers waiting on incoming packets that are unclaimed by protocols
        /// </summary>
        private GenericNotifier<IncomingPacketData> receiveDataNotifier = new GenericNotifier<IncomingPacketData>();
        
        /// <summary>
        /// Event that indicates that a packet has been queued to be received by the router
        /// </summary>
        private ManualResetEvent receiveDataQueuedEvent = new ManualResetEvent(false);
        
        /// <summary>
        /// List of incoming packets that have been queued to be received by the router
        /// </summary>
        private List<IncomingPacketData> receiveDataList = new List<IncomingPacketData>();
        
        /// <summary>
        /// Buffer for data to hold if notifier packets are involved in the protocol
        /// </summary>
        private List<Byte> holdDataList = new List<byte>();

        /// <summary>
        /// Receive thread
        /// </summary>
        private Thread receiveThread;
        
        /// <summary>
        /// Event that indicates that the router is shutting down
        /// </summary>
        private ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);
        
        /// <summary>
        /// Count of bytes that were discarded because there was no protocol connected to receive them
        /// </summary>
        private Int32 numberOfBytesDiscarded = 0;

        /// <summary>
        /// Timeout for threads
        /// </summary>
        private Int32 timeout = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection">Connection that this router sits atop</param>
        public SharedConnectionRouter(ConnectionBase connection, Int32 timeout = -1)
        {
            // Save off the connection, and register to receive notifications from it
            // for incoming data
            this.connection = connection;
            // Registration happens before the thread starts, so data may be queued before the
            // thread first waits; the event keeps that data from being lost.
            connection.RegisterReceiveDataObserver(this);

            // Save off the timeout value
            this.timeout = timeout;

            // Create the thread and start it
            receiveThread = new Thread(ReceiveThread);
            receiveThread.Name = "SharedConnectionRouter-Receive";
            // As a background thread it does not keep the process alive; it stops through
            // shuttingDownEvent, which only the finalizer sets.
            receiveThread.IsBackground = true;
            receiveThread.Start();
        }

        /// <summary>
        /// Registers the specified protocol for the specified ID value.  Any bytes
        /// received that aren't part of an ID packet that's being received are
        /// thrown away.  Once an ID value is received, any further bytes are sent
        /// to the protocol object's NotifyObserver method.
        /// </summary>
        /// <param name="id">ID for the packet that's being received</param>
        /// <param name="protocol">Protocol object that implements the protocol that corresponds to the specified ID</param>
        public void RegisterReceiveProtocol(Byte id, ProtocolBase protocol, Int32 subIdOffset = 0)
        {
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                // Add the protocol's callback to the map
                if (!incomingDataReceiverMap.ContainsKey(id))
                {
                    // Only the first registration for an ID is kept; a later call still adds the
                    // router as a send observer of its protocol, without changing the route.
                    incomingDataReceiverMap.Add(id, protocol);
                    // A null protocol marks an ID whose packets carry a subId; it has no output to
                    // observe, so the offset is stored instead.
                    if (protocol == null)
                    {
                        subIdOffsetMap.Add(id, subIdOffset);
                        return;
                    }
                }

                // Register this router as a send data observer of the protocol if
                // the protocol has output data
                protocol.RegisterSendDataObserver(this);
            }
        }

        public void RegisterReceiveProtocol(UInt16 subId, ProtocolBase protocol)
        {
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                // Add the protocol's callback to the map
                if (!incomingDataReceiverMap.ContainsKey(subId))
                {
                    // As with byte IDs, a repeated subId keeps its first protocol but still adds
                    // this router as a send observer of the new one.
                    incomingDataReceiverMap.Add(subId, protocol);
                }

                // Register this router as a send data observer of the protocol
                protocol.RegisterSendDataObserver(this);
            }
        }

        /// <summary>
        /// Unregisters the ID so that any further characters that are received that are
        /// part of the specified ID value's packet are ignored.
        /// </summary>
        /// <param name="id">Value that the protocol was registered for previously</param>
        public void UnregisterReceiveProtocol(Byte id)
        {
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                // Remove the ID from the map and stop observing its output
                if (incomingDataReceiverMap.ContainsKey(id))
                {
                    // A null entry has only a subId offset and no output observer to remove.
                    if (incomingDataReceiverMap[id] != null)
                    {
                        incomingDataReceiverMap[id].UnregisterSendDataObserver(this);
                    }
                    else
                    {
                        if (subIdOffsetMap.ContainsKey(id))
                        {
                            subIdOffsetMap.Remove(id);
                        }
                    }

                    incomingDataReceiverMap.Remove(id);
                }
            }
        }

        public void UnregisterReceiveProtocol(UInt16 subId)
        {
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                // Remove the subId from the map and stop observing its output
                if (incomingDataReceiverMap.ContainsKey(subId))
                {
                    // A subId registered with a null protocol throws here, since the ushort
                    // overload of register takes no null check either.
                    incomingDataReceiverMap[subId].UnregisterSendDataObserver(this);
                    incomingDataReceiverMap.Remove(subId);
                }
            }
        }

        public void UnregisterAllReceiveProtocols()
        {
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                // Remove every ID from the map and stop observing its output
                foreach (int id in incomingDataReceiverMap.Keys.ToList())
                {
                    if (incomingDataReceiverMap[id] != null)
                    {
                        incomingDataReceiverMap[id].UnregisterSendDataObserver(this);
                    }
                    else
                    {
                        if (subIdOffsetMap.ContainsKey(id))
                        {
                            subIdOffsetMap.Remove(id);
                        }
                    }

                    incomingDataReceiverMap.Remove(id);
                }
            }
        }

        /// <summary>
        /// Callback method for output data from protocols.  Only packet
        /// complete notifications are acted upon, by resetting the current
        /// packet ID.
        /// </summary>
        /// <param name="packetData">Packet sent by a protocol</param>
        public void NotifyObserver(OutgoingPacketData packetData)
        {
            LogDebugLine("NotifyObserver(OutgoingPacketData arg): " + Conversions.ByteArrayToHexString(packetData.bytes));

            // A notification with first byte 11 marks a completed packet, so the next byte in is
            // parsed as a new packet ID.
            if (packetData.type == PacketDataType.Notification && packetData.bytes[0] == 11)
            {
                // Once the PacketComplete message has been sent out, we're
                // currently processing a new packet, and we need to reset
                // our internal state to that effect.
                LogDebugLine("Got a packet complete notification");
                currentId = INVALID_ID;
            }
        }

        /// <summary>
        /// Callback method for input data from our connection.
        /// Puts incoming packets onto our asynchronous packet queue.
        /// </summary>
        /// <param name="packetData">Packet received from our connection</param>
        public void NotifyObserver(IncomingPacketData packetData)
        {
            // Thread safety
            lock (receiveQueue)
            {
                // Queue the packet for use in our receiving thread to decide what to do with it
                receiveQueue.Enqueue(packetData);
                // Only queuing is done on the connection's thread; parsing runs on the receive
                // thread so the connection is not held up.
                receiveDataQueuedEvent.Set();
            }
        }
        
        /// <summary>
        /// Returns the number of bytes that were discarded because we weren't waiting for them
        /// </summary>
        /// <returns>Number of bytes that were discarded</returns>
        public Int32 GetNumberOfBytesDiscarded()
        {
            // Read and reset without a lock, so a value read while the receive thread runs may lag
            // slightly.
            return numberOfBytesDiscarded;
        }
        
        /// <summary>
        /// Resets the counter of number of bytes discarded
        /// </summary>
        public void ResetNumberOfBytesDiscarded()
        {
            numberOfBytesDiscarded = 0;
        }

        /// <summary>
        /// Resets the current packet ID, forcing a new packet to be waited for
        /// </summary>
        public void ResetState()
        {
            currentId = INVALID_ID;
        }

        /// <summary>
        /// Indicates whether or not all connected protocols are ready to receive new input.
        /// Protocols that don't need input only (NULL protocol) are ignored
        /// </summary>
        /// <returns>Whether or not all connected protocols are ready to receive new input</returns>
        private Boolean SharedReceiveStateIsNewPacket()
        {
            // A null protocol counts as ready, since it never holds packet state of its own.
            return incomingDataReceiverMap.All(x =>
            {
                return x.Value == null || (x.Value != null && x.Value.ReceiveStateIsNewPacket);
            });
        }

        /// <summary>
        /// Performs the actual parsing of incoming data from the connection into packets to be routed to protocols
        /// </summary>
        /// <param name="packetData">Packet data from our connection</param>
        private void HandleIncomingPacketData(IncomingPacketData packetData)
        {
            ProtocolBase subscriber;            
            Int32 subIdOffset;
            LogDebugLine("HandleIncomingPacketData(IncomingPacketData arg): " + Conversions.ByteArrayToHexString(packetData.bytes));
            
            // Thread safety
            lock (incomingDataReceiverMap)
            {
                foreach (Byte b in packetData.bytes)
                {
                    LogDebugLine("Byte = 0x" + b.ToString("X2") + ", Current ID = 0x" + currentId.ToString("X2"));

                    // Only parse the current byte if we've not yet received the current packet ID
                    // or if all of the connected protocol want new input
                    if (currentId == INVALID_ID || SharedReceiveStateIsNewPacket())
                    {
                        // Only parse the current byte if we're not currently holding bytes for a subId
                        if (holdDataList.Count == 0)
                        {
                            if (incomingDataReceiverMap.ContainsKey(b))
                            {
                                // Change our current ID to the incoming byte
                                currentId = b;
                                LogDebugLine("New current ID = 0x" + currentId.ToString("X2"));
                            }
                            else
                            {
                                LogDebugLine("Discarding byte");
                                // A protocol has not been registered for the incoming byte
                                // so we discard the byte
                                ++numberOfBytesDiscarded;
                            }
                        }
                    }

                    // A byte that became the new ID is itself passed to the protocol, so protocols
                    // see their own ID byte first.
                    if (incomingDataReceiverMap.ContainsKey(currentId))
                    {
                        subscriber = incomingDataReceiverMap[currentId];
                        if (subscriber != null)
                        {
                            LogDebugLine("Notifying observer up the chain");
                            subscriber.NotifyObserver(new IncomingPacketData(b));
                        }
                        else
                        {
                            LogDebugLine("Holding data until subId is received");
                            // A NULL protocol has been registered which means that the
                            // subId packet needs to be processed first, and then
                            // we can tell if the protocol is interested in the
                            // byte or not.
                            // Hold on to the data until we have a subId
                            holdDataList.Add(b);

                            // Get the subIdOffset for this NULL protocol
                            subIdOffset = subIdOffsetMap[currentId];

                            // Check if we have the number of additional bytes required for subIdOffset + subId
                            if (holdDataList.Count == (subIdOffset + 2))
                            {
                                // Convert the subId to a ushort
                                currentId = (Int32)Conversions.ByteArrayToUint(holdDataList.Skip(subIdOffset).ToArray(),2,false);

                                // Notify whichever protocol wants the subId.  If that's
                                // not found, try to notify the default subId protocol.  If neither of
                                // those works, discard the bytes.  We discard at this point because
                                // we need to know the next subId before we know what to do with the hold bytes.
                                if (incomingDataReceiverMap.TryGetValue(currentId, out subscriber) || incomingDataReceiverMap.TryGetValue(DEFAULT_SUBID, out subscriber))
                                {
                                    LogDebugLine("Notifying observer up the chain");
                                    // The whole held window, including the ID byte and the subId,
                                    // is handed over in one piece.
                                    subscriber.NotifyObserver(new IncomingPacketData(holdDataList.ToArray(), false));
                                }
                                else
                                {
                                    // A protocol wasn't registered for this subId,
                                    // discard the bytes.
                                    LogDebugLine("Discarding hold bytes");
                                    numberOfBytesDiscarded += holdDataList.Count;
                                }
                                // The window is cleared either way, so the next byte can start a
                                // new packet.
                                holdDataList.Clear();
                            }
                        }
                    }
                }
            }
        }
                
        /// <summary>
        /// The receive thread function
        /// </summary>
        private void ReceiveThread()
        {
            WaitHandle[] handles = new WaitHandle[] { receiveDataQueuedEvent, shuttingDownEvent };
            Int32 handleIndex;
            Boolean lockHeld;
            while (true)
            {
                // With the default -1 timeout this waits without limit; with a timeout (10 ms on
                // diag) the branch below runs on every lapse, so it reads the map under its lock.
                handleIndex = WaitHandle.WaitAny(handles, timeout);
                if (handleIndex == WaitHandle.WaitTimeout)
                {
                    // Send a notification for every subId for
                    // which a protocol has been registered
                    List<Int32> subIds;
                    lock (incomingDataReceiverMap)
                    {
                        subIds = this.incomingDataReceiverMap
                            .Where(p => p.Value != null)
                            .Select(p => p.Key)
                            .ToList();
                    }
                    subIds.ForEach(sub =>
                            connection.Send(new OutgoingPacketData(PacketDataType.Notification, BitConverter.GetBytes((UInt16)(sub))))
                        );
                }
                else if (handles[handleIndex] == receiveDataQueuedEvent)
                {
                    // The list is reused on every pass and only this thread touches it, so it
                    // needs no lock.
                    receiveDataList.Clear();

                    // Get exclusive access to the data queue
                    lockHeld = false;
                    try
                    {
                        // The queue is drained and the event reset under the same lock, so any
                        // packet queued afterwards sets the event again and is not missed.
                        Monitor.Enter(receiveQueue, ref lockHeld);

                        // Pull any packets from the queue
                        while (receiveQueue.Count > 0)
                        {
                            receiveDataList.Add(receiveQueue.Dequeue());
                        }

                        // Clear the event
                        receiveDataQueuedEvent.Reset();
                    }
                    finally 
                    {
                        if (lockHeld)
                        {
                            Monitor.Exit(receiveQueue);
                        }
                    }

                    // Process the packets we received
                    foreach (IncomingPacketData packetData in receiveDataList)
                    {
                        // Parsing happens outside the queue lock so the connection can keep
                        // enqueuing while bytes are routed.
                        HandleIncomingPacketData(packetData);
                    }
                }
                else if (handles[handleIndex] == shuttingDownEvent)
                {
                    break;
                }
            }
        }
        
        private void LogDebugLine(String line)
        {
        }

        /// <summary>
        /// Destructor.  Completes the thread, and waits for it to die.
        /// </summary>
        ~SharedConnectionRouter()
        {
            // Signal the receive thread to shut down and wait for it to finish,
            // so that it has died before the library is unloaded.
            shuttingDownEvent.Set();
            // The finalizer blocks until the receive thread leaves its loop, which needs it to be
            // idle or already waiting.
            receiveThread.Join();
        }
      }
}
