using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Utility class that facilitates working with received packets without worrying
    /// about if the packets are being received asynchronously or synchronously
    /// </summary>
    public class ModeAgnosticDataReceiver : IObserver<PacketBase>
    {
        /// <summary>
        /// The mode is read once here, so Startup, Shutdown and every Receive overload follow the
        /// mode the API had at construction, not any later change.
        /// </summary>
        private APIBase api;
        private PacketReceiveMode packetReceiveMode;

        /// <summary>
        /// Filled from the observer callback thread and drained by the Receive methods; every
        /// access is made under a lock on this queue.
        /// </summary>
        private Queue<PacketBase> receivedPacketQueue = new Queue<PacketBase>();
        /// <summary>
        /// Set while the queue may hold packets; the Receive methods reset it once the queue is
        /// emptied, so a stale signal costs at most one extra pass.
        /// </summary>
        private ManualResetEvent receivedPacketEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set just before the API queue is drained of a packet that was returned to the caller, so
        /// the observer callback that drain triggers does not queue the same packet a second time.
        /// </summary>
        private bool skipNextPacket = false;

        /// <summary>
        /// The wait when a caller names none.
        /// </summary>
        public const int DefaultTimeoutMilliseconds = 1000;

        public ModeAgnosticDataReceiver(APIBase api)
        {
            this.api = api;
            packetReceiveMode = api.GetPacketReceiveMode();
        }

        /// <summary>
        /// Sets a known state for the receiver
        /// </summary>
        public void Startup()
        {
            // In synchronous and hybrid modes the API keeps its own queue; leftovers there would
            // otherwise be returned or matched against queued packets later.
            if (packetReceiveMode != PacketReceiveMode.Asynchronous)
            {
                api.ClearReceiveQueue();
            }

            // Clearing before registering means nothing from an earlier session can be dequeued,
            // while packets that arrive after registration are kept.
            lock (receivedPacketQueue)
            {
                receivedPacketQueue.Clear();
                receivedPacketEvent.Reset();
            }

            // Asynchronous and hybrid modes both deliver through the observer; hybrid also needs
            // the queued-packet observer, so both registrations apply in that mode.
            if (packetReceiveMode != PacketReceiveMode.Synchronous)
            {
                api.RegisterReceivePacketObserver(this);
            }
            if (packetReceiveMode == PacketReceiveMode.Hybrid)
            {
                api.RegisterHybridReceiveModeQueuedPacketObserver(this);
            }
        }

        /// <summary>
        /// Returns things to a known state before exiting
        /// </summary>
        public void Shutdown()
        {
            // Unregistering comes first so no callback can refill the queue after it is cleared
            // below.
            if (packetReceiveMode != PacketReceiveMode.Synchronous)
            {
                api.UnregisterReceivePacketObserver(this);
            }
            if (packetReceiveMode == PacketReceiveMode.Hybrid)
            {
                api.UnregisterHybridReceiveModeQueuedPacketObserver(this);
            }
            if (packetReceiveMode != PacketReceiveMode.Asynchronous)
            {
                api.ClearReceiveQueue();
            }

            lock (receivedPacketQueue)
            {
                receivedPacketQueue.Clear();
                receivedPacketEvent.Reset();
            }
        }

        /// <summary>
        /// Blocking function that waits for a packet.
        /// </summary>
        /// <returns>The next packet to be received</returns>
        /// <exception cref="TimeoutException">Thrown when waiting for too long, based upon the specified timeout value</exception>
        public PacketBase Receive(int timeoutMilliseconds)
        {
            // In synchronous mode the API does the waiting and matching itself, and the local
            // queue and event are never used.
            if (packetReceiveMode == PacketReceiveMode.Synchronous)
            {
                return api.Receive(timeoutMilliseconds, false);
            }

            // A packet is only dequeued after the event is signalled, and the event is only set
            // together with an Enqueue, so Dequeue has something to take.
            if (!receivedPacketEvent.WaitOne(timeoutMilliseconds))
            {
                throw new TimeoutException("Timeout waiting for any packet (" + timeoutMilliseconds.ToString() + " msec)");
            }

            lock (receivedPacketQueue)
            {
                PacketBase packet = receivedPacketQueue.Dequeue();
                if (receivedPacketQueue.Count == 0)
                {
                    // The event is reset only when the queue is empty, so packets still waiting
                    // keep it signalled for the next call.
                    receivedPacketEvent.Reset();
                }
                // In hybrid mode the same packet also sits in the API queue and must be drained
                // there so the two queues stay in step.
                RemoveHybridModeQueuedPacketFromAPIQueue(packet, true);
                return packet;
            }
        }

        /// <summary>
        /// Blocking function that waits for a packet of a specific type.  Packets that are received
        /// that don't match the specified type are skipped.
        /// </summary>
        /// <param name="packetType">The packet type that we want to receive</param>
        /// <returns>The next packet that matches the specified type to be received</returns>
        /// <exception cref="TimeoutException">Thrown when waiting for too long, based upon the specified timeout value</exception>
        public PacketBase Receive(Type packetType, int timeoutMilliseconds = DefaultTimeoutMilliseconds)
        {
            if (packetReceiveMode == PacketReceiveMode.Synchronous)
            {
                return api.Receive(packetType, timeoutMilliseconds);
            }

            int timeLeft = timeoutMilliseconds;
            StopWatch stopWatch = new StopWatch();

            // Elapsed time is subtracted after each pass; once the budget drops below zero the
            // loop ends with a timeout. Example: a 500 ms timeout with passes of 200 ms and 350 ms
            // leaves -50, so the third wait never starts.
            while (timeLeft >= 0)
            {
                if (!receivedPacketEvent.WaitOne(timeLeft))
                {
                    throw new TimeoutException("Timeout waiting for packet of type " + packetType.ToString());
                }

                lock (receivedPacketQueue)
                {
                    // Non-matching packets are consumed and dropped, not put back, so a later call
                    // will not see them.
                    while (receivedPacketQueue.Count > 0)
                    {
                        PacketBase packet = receivedPacketQueue.Dequeue();
                        if (packet.GetType() == packetType)
                        {
                            if (receivedPacketQueue.Count == 0)
                            {
                                receivedPacketEvent.Reset();
                            }
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, true);
                            return packet;
                        }
                        else
                        {
                            // Skipped hybrid packets are drained from the API queue with observers
                            // suppressed, since no caller will receive them.
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, false);
                        }
                    }
                    // Every queued packet was examined and none matched, so the event is cleared
                    // and the next wait blocks for new data.
                    receivedPacketEvent.Reset();
                }

                // The stopwatch is reset each pass so only the time of that pass is taken off the
                // remaining budget.
                timeLeft -= (int)stopWatch.GetElapsedTime().TotalMilliseconds;
                stopWatch.Reset();
            }
            throw new TimeoutException("Timeout waiting for packet of type " + packetType.ToString());
        }

        /// <summary>
        /// Blocking function that waits for a packet of a set of types.  Packets that are received
        /// that don't match one of the specified types are skipped.  Function returns
        /// as soon as the next packet is received that matches one of the set of
        /// specified types
        /// </summary>
        /// <param name="packetTypes">The set of packet types that we want to receive</param>
        /// <returns>The next packet that matches one of the specified types to be received</returns>
        /// <exception cref="TimeoutException">Thrown when waiting for too long, based upon the specified timeout value</exception>
        public PacketBase Receive(Type[] packetTypes, int timeoutMilliseconds = DefaultTimeoutMilliseconds)
        {
            if (packetReceiveMode == PacketReceiveMode.Synchronous)
            {
                return api.Receive(packetTypes, timeoutMilliseconds);
            }

            int timeLeft = timeoutMilliseconds;
            StopWatch stopWatch = new StopWatch();

            while (timeLeft >= 0)
            {
                if (!receivedPacketEvent.WaitOne(timeLeft))
                {
                    throw new TimeoutException("Timeout waiting for one of a list of packets: " + Conversions.GenericArrayToString<Type>(packetTypes));
                }

                lock (receivedPacketQueue)
                {
                    while (receivedPacketQueue.Count > 0)
                    {
                        PacketBase packet = receivedPacketQueue.Dequeue();
                        Type type = packet.GetType();
                        Boolean packetTypeFound = false;
                        // The whole list is scanned even after a match; the result is the same,
                        // only later entries are still compared.
                        foreach (Type testType in packetTypes)
                        {
                            if (type == testType)
                            {
                                packetTypeFound = true;
                            }
                        }
                        if (!packetTypeFound)
                        {
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, false);
                            continue;
                        }
                        else
                        {
                            if (receivedPacketQueue.Count == 0)
                            {
                                receivedPacketEvent.Reset();
                            }
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, true);
                            return packet;
                        }
                    }
                    receivedPacketEvent.Reset();
                }

                timeLeft -= (int)stopWatch.GetElapsedTime().TotalMilliseconds;
                stopWatch.Reset();
            }
            throw new TimeoutException("Timeout waiting for one of a list of packets: " + Conversions.GenericArrayToString<Type>(packetTypes));
        }

        /// <summary>
        /// Blocking function that waits for all of a set of packet types.  Packets that are received
        /// that don't match one of the specified types are skipped.  Function returns
        /// as soon as all of the packet types have been matched or timeout occurs.
        /// </summary>
        /// <param name="packetTypes">The set of packet types that we want to receive all of</param>
        /// <returns>A collection of received packets that match each one of the specified types</returns>
        /// <exception cref="TimeoutException">Thrown when waiting for too long, based upon the specified timeout value</exception>
        public List<PacketBase> ReceiveAll(Type[] packetTypes, int timeoutMilliseconds = DefaultTimeoutMilliseconds)
        {
            if (packetReceiveMode == PacketReceiveMode.Synchronous)
            {
                return api.ReceiveAll(packetTypes, timeoutMilliseconds);
            }

            // One flag per requested type, in the same order as packetTypes; the call completes
            // when no flag is still false.
            List<PacketBase> packetsReceived = new List<PacketBase>();
            // An empty packetTypes array leaves this list empty, yet the method still waits for
            // and consumes at least one packet before it can return.
            List<Boolean> packetTypesFoundList = new List<Boolean>();
            foreach (Type type in packetTypes)
            {
                packetTypesFoundList.Add(false);
            }

            int timeLeft = timeoutMilliseconds;
            StopWatch stopWatch = new StopWatch();

            while (timeLeft >= 0)
            {
                if (!receivedPacketEvent.WaitOne(timeLeft))
                {
                    throw new TimeoutException("Timeout waiting for all packets in a list: " + Conversions.GenericArrayToString<Type>(packetTypes));
                }

                lock (receivedPacketQueue)
                {
                    while (receivedPacketQueue.Count > 0)
                    {
                        PacketBase packet = receivedPacketQueue.Dequeue();
                        Type incomingType = packet.GetType();
                        int incomingTypeIndex = -1;
                        Boolean incomingPacketTypeFound = false;
                        // If a type appears twice in packetTypes, only the last index is marked,
                        // so the earlier duplicate entry can never be satisfied and the call times
                        // out.
                        for (int i=0; i<packetTypes.Length; i++)
                        {
                            if (incomingType == packetTypes[i])
                            {
                                incomingTypeIndex = i;
                                incomingPacketTypeFound = true;
                            }
                        }
                        if (!incomingPacketTypeFound)
                        {
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, false);
                            continue;
                        }
                        else
                        {
                            // Repeat packets of an already matched type are still added, so the
                            // returned list can hold more packets than there are types.
                            packetsReceived.Add(packet);
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, true);
                            packetTypesFoundList[incomingTypeIndex] = true;
                            if (!packetTypesFoundList.Contains(false))
                            {
                                if (receivedPacketQueue.Count == 0)
                                {
                                    receivedPacketEvent.Reset();
                                }
                                // Packets not yet dequeued stay in the queue for the next call.
                                return packetsReceived;
                            }
                        }
                    }
                    receivedPacketEvent.Reset();
                }

                timeLeft -= (int)stopWatch.GetElapsedTime().TotalMilliseconds;
                stopWatch.Reset();
            }
            throw new TimeoutException("Timeout waiting for all packets in a list: " + Conversions.GenericArrayToString<Type>(packetTypes));
        }

        /// <summary>
        /// Blocking function that waits for a packet of a set of patterns.  Packets that are
        /// received that don't match one of the patterns are skipped.  Function returns
        /// as soon as the next packet is received that matches one of the set of
        /// specified patterns.
        /// </summary>
        /// <param name="packetMatchPatterns">The set of packet match patterns that we want to receive</param>
        /// <returns>The next received packet that matches one of the specified packet match patterns</returns>
        /// <exception cref="TimeoutException">Thrown when waiting for too long, based upon the specified timeout value</exception>
        public PacketBase Receive(PacketMatchPattern[] packetMatchPatterns, int timeoutMilliseconds)
        {
            if (packetReceiveMode == PacketReceiveMode.Synchronous)
            {
                return api.Receive(packetMatchPatterns, timeoutMilliseconds);
            }

            int timeLeft = timeoutMilliseconds;
            StopWatch stopWatch = new StopWatch();

            while (timeLeft >= 0)
            {
                if (!receivedPacketEvent.WaitOne(timeLeft))
                {
                    throw new TimeoutException("Timeout waiting for one of a list of packet patterns: " + Conversions.GenericArrayToString<PacketMatchPattern>(packetMatchPatterns));
                }

                lock (receivedPacketQueue)
                {
                    while (receivedPacketQueue.Count > 0)
                    {
                        PacketBase packet = receivedPacketQueue.Dequeue();
                        Type type = packet.GetType();
                        Boolean packetTypeFound = false;
                        // Patterns are tried in array order and the first match wins; any one
                        // match is enough.
                        foreach (PacketMatchPattern packetMatchPattern in packetMatchPatterns)
                        {
                            if (packetMatchPattern.CheckForMatch(packet))
                            {
                                packetTypeFound = true;
                                break;
                            }
                        }
                        if (!packetTypeFound)
                        {
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, false);
                            continue;
                        }
                        else
                        {
                            if (receivedPacketQueue.Count == 0)
                            {
                                receivedPacketEvent.Reset();
                            }
                            RemoveHybridModeQueuedPacketFromAPIQueue(packet, true);
                            return packet;
                        }
                    }
                    receivedPacketEvent.Reset();
                }

                timeLeft -= (int)stopWatch.GetElapsedTime().TotalMilliseconds;
                stopWatch.Reset();
            }
            throw new TimeoutException("Timeout waiting for one of a list of packet patterns: " + Conversions.GenericArrayToString<PacketMatchPattern>(packetMatchPatterns));
        }

        /// <summary>
        /// Callback used to enqueue received packets
        /// </summary>
        public void NotifyObserver(PacketBase packet)
        {
            // This absorbs the single echo produced when a hybrid packet that was returned to the
            // caller is drained from the API queue; the flag is read and cleared under the lock the
            // draining Receive holds, so a packet from another thread waits until the echo is past.
            lock (receivedPacketQueue)
            {
                if (skipNextPacket)
                {
                    skipNextPacket = false;
                }
                else
                {
                    receivedPacketQueue.Enqueue(packet);
                    // The event is set inside the lock so a Receive call cannot reset it between
                    // this Enqueue and the Set.
                    receivedPacketEvent.Set();
                }
            }
        }

        /// <summary>
        /// Returns the count of packets queued in this receiver
        /// </summary>
        /// <returns>The count of packets queued in this receiver</returns>
        public int GetReceiveQueueCount()
        {
            int count;
            lock (receivedPacketQueue)
            {
                count = receivedPacketQueue.Count;
            }
            return count;
        }

        /// <summary>
        /// Removes the packet from the API receive queue if it's a hybrid mode packet
        /// </summary>
        /// <param name="packet">The packet to remove from the API receive queue</param>
        /// <param name="notifyObservers">Whether or not observers should be notified of the packet</param>
        private void RemoveHybridModeQueuedPacketFromAPIQueue(PacketBase packet, Boolean notifyObservers)
        {
            // Bit 0 of Flags marks a packet that the API also holds in its own queue in hybrid
            // mode.
            if ((packet.Flags & 0x01) > 0)
            {
                // When observers will be notified, the echo of this packet is to be dropped by
                // NotifyObserver rather than queued again.
                if (notifyObservers) skipNextPacket = true;
                // A zero timeout is used because the packet is expected to be at the head of the
                // API queue already; the second argument turns observer notification on or off for
                // this drain.
                PacketBase apiPacket = api.Receive(0, !notifyObservers);
                // A type mismatch means the two queues have drifted apart, and it is reported
                // rather than ignored.
                if (apiPacket.GetType() != packet.GetType())
                {
                    throw new Exception(String.Format("Packet type mismatch: {0} / {1}", apiPacket.GetType(), packet.GetType()));
                }
            }
        }
    }
}
