/*
 * Turns raw incoming data into packets and hands them out two ways. Every decoded packet is
 * broadcast to packet observers. When the receive queue is enabled and the type is not rejected,
 * the packet is also queued for the blocking Receive calls. Info observers get warnings and
 * non-raw data. The queue, its manual-reset event and the lock on the queue work together: the
 * event stays signaled while packets wait, and receivers reset it once they drain the queue.
 */
namespace SELSATRO.Framework
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	public class ReceivePacketHandlerBase : IObserver<IncomingPacketData>
	{
		protected PacketListBase packetList;

		/// <summary>
		/// Starts false, so nothing is queued until SetReceiveQueueState(true) is called. Packets
		/// are still broadcast to packet observers in the meantime.
		/// </summary>
		private bool receiveQueueEnabled = false;

		// ------------------------------------
		private GenericNotifier<PacketBase> receivePacketNotifier = new GenericNotifier<PacketBase>();
		private GenericNotifier<IncomingPacketData> receiveInfoNotifier = new GenericNotifier<IncomingPacketData>();
		private Queue<PacketBase> receivedPacketQueue = new Queue<PacketBase>();
		/// <summary>
		/// Manual-reset signal that is set on each enqueue. Receive paths reset it only after the
		/// queue is emptied or fully scanned, so waiters do not wake on an empty queue.
		/// </summary>
		private ManualResetEvent receivedPacketEvent = new ManualResetEvent(false);
		/// <summary>
		/// Holds exact runtime types kept out of the queue. Matching compares GetType, so a
		/// subclass of a listed type is still queued.
		/// </summary>
		private List<Type> queueRejectTypeList = new List<Type>();

		/// <summary>
		/// Records every packet removed by the most recent receive call, matched or not, and is
		/// cleared at the start of each receive call.
		/// </summary>
		private List<PacketBase> dequeuedPackets = new List<PacketBase>();
		// ------------------------------------
		public ReceivePacketHandlerBase(PacketListBase packetList)
			: base()
		{
			this.packetList = packetList;
		}

		/// <summary>
		/// Sends the packet's warnings to info observers first, then queues it if allowed. It then
		/// notifies packet observers whether the packet was queued or not, even when the queue is
		/// disabled or the type is rejected.
		/// </summary>
		public void EnqueuePacket(PacketBase packet)
		{
			// Handle kind of packet warnings...
			foreach (string warning in packet.GetWarnings())
			{
				IncomingPacketData warningData = new IncomingPacketData(PacketDataType.WarningMessage, warning);
				this.receiveInfoNotifier.NotifyObservers(warningData);
			}
			// This allows us to 'filter' out packets that don't need to be received... This ultimately
			// saves time, so we can receive the packets we actually care about...
			if (!this.queueRejectTypeList.Contains(packet.GetType()))
			{
				lock (receivedPacketQueue)
				{
					if (this.receiveQueueEnabled)
					{
						this.receivedPacketQueue.Enqueue(packet);
						this.receivedPacketEvent.Set();
					}
				}
			}
			// Finally notify everyone of receipt of packet independent of whether it's added on the queue or not...
			this.receivePacketNotifier.NotifyObservers(packet);
		}

		public void NotifyObserver(IncomingPacketData packetData)
		{
			PacketBase packet = null;

			if (packetData.type == PacketDataType.Raw)
			{
				try
				{
					packet = this.ConvertBytesToPacket(packetData);
					// A null conversion result is dropped without any warning. A thrown exception
					// is turned into a warning that carries the hex of the bytes.
					if (packet == null)
						return;
				}
				catch (Exception)
				{
					string warning = "Incoming data doesn't match known packet types: " + Conversions.ByteArrayToHexString(packetData.bytes);
					IncomingPacketData warningData = new IncomingPacketData(PacketDataType.WarningMessage, warning);
					this.receiveInfoNotifier.NotifyObservers(warningData);
					return;
				}

				// When the incoming data asks to skip the queue, EnqueuePacket is bypassed
				// entirely. Its warnings and the packet-observer broadcast are skipped too.
				if (packetData.skipReceiveEnqueue == false)
					this.EnqueuePacket(packet);
			}
			else
			{
				this.receiveInfoNotifier.NotifyObservers(packetData);
			}
		}

		public void RegisterReceivePacketObserver(IObserver<PacketBase> observer)
		{
			this.receivePacketNotifier.RegisterObserver(observer);
		}
		public void UnregisterReceivePacketObserver(IObserver<PacketBase> observer)
		{
			this.receivePacketNotifier.UnregisterObserver(observer);
		}
		public void RegisterReceiveInfoObserver(IObserver<IncomingPacketData> observer)
		{
			this.receiveInfoNotifier.RegisterObserver(observer);
		}
		public void UnregisterReceiveInfoObserver(IObserver<IncomingPacketData> observer)
		{
			this.receiveInfoNotifier.UnregisterObserver(observer);
		}

		public void SetReceiveQueueState(bool enabled)
		{
			this.receiveQueueEnabled = enabled;

			// Cleanup when we disable the queue to make sure we don't have any stale information...
			if (this.receiveQueueEnabled == false)
			{
				// Clearing and resetting inside one lock keeps an enqueue from landing between the
				// two steps and leaving a packet behind with the event unsignaled.
				lock (receivedPacketQueue)
				{
					this.receivedPacketQueue.Clear();
					this.receivedPacketEvent.Reset();
				}
			}
		}
		public int GetReceiveQueueCount()
		{
			int count;
			lock (receivedPacketQueue)
			{
				count = this.receivedPacketQueue.Count;
			}
			return count;
		}
		public void ClearReceiveQueue()
		{
			lock (receivedPacketQueue)
			{
				this.receivedPacketQueue.Clear();
				this.receivedPacketEvent.Reset();
			}
		}

		/// <summary>
		/// Blocks up to the timeout for the event, then takes the oldest packet. Throws
		/// TimeoutException when nothing arrives in time.
		/// </summary>
		public PacketBase Receive(TimeSpan timeout)
		{
			this.dequeuedPackets.Clear();

			if (this.receivedPacketEvent.WaitOne((int)timeout.TotalMilliseconds))
			{
				PacketBase packet;
				lock (receivedPacketQueue)
				{
					packet = this.receivedPacketQueue.Dequeue();
					this.dequeuedPackets.Add(packet);
					// Resetting only once the queue is drained lets a following Receive return
					// immediately while packets remain.
					if (this.receivedPacketQueue.Count == 0)
						this.receivedPacketEvent.Reset();
				}
				return packet;
			}

			throw new TimeoutException("Timeout waiting for any packet");
		}

		/// <summary>
		/// Drains the whole queue on each wake-up. Packets of other types are removed for good but
		/// kept in dequeuedPackets. Only an exact type match is returned.
		/// </summary>
		public PacketBase ReceiveOneType(Type packetType, TimeSpan timeout)
		{
			this.dequeuedPackets.Clear();

			int adjustedTimeout = (int)timeout.TotalMilliseconds;
			StopWatch stopWatch = new StopWatch();

			while (this.receivedPacketEvent.WaitOne(adjustedTimeout))
			{
				lock (receivedPacketQueue)
				{
					while (receivedPacketQueue.Count > 0)
					{
						PacketBase packet = receivedPacketQueue.Dequeue();
						this.dequeuedPackets.Add(packet);
						if (packet.GetType() == packetType)
						{
							if (this.receivedPacketQueue.Count == 0)
								this.receivedPacketEvent.Reset();

							return packet;
						}
					}
					// The queue was fully scanned with no match, so the next wait lasts until
					// another enqueue.
					this.receivedPacketEvent.Reset();
				}

				// Shrinks the remaining wait by the stopwatch's elapsed time. For example, a 1000
				// ms timeout with 300 ms spent leaves 700 ms for the next wait. A negative result
				// ends the loop with a timeout.
				adjustedTimeout = adjustedTimeout - (int)stopWatch.GetElapsedTime().TotalMilliseconds;
				stopWatch.Reset();

				if (adjustedTimeout < 0)
					break;
			}
			throw new TimeoutException("Timeout waiting for packet of type " + packetType.ToString());
		}

		/// <summary>
		/// Uses the same drain-and-wait loop as ReceiveOneType and returns the first dequeued
		/// packet whose type equals any entry of packetTypes.
		/// </summary>
		public PacketBase ReceiveOneTypeInList(Type[] packetTypes, TimeSpan timeout)
		{
			this.dequeuedPackets.Clear();

			int adjustedTimeout = (int)timeout.TotalMilliseconds;
			StopWatch stopWatch = new StopWatch();

			while (this.receivedPacketEvent.WaitOne(adjustedTimeout))
			{
				lock (receivedPacketQueue)
				{
					while (receivedPacketQueue.Count > 0)
					{
						PacketBase packet = receivedPacketQueue.Dequeue();
						this.dequeuedPackets.Add(packet);
						Type packetType = packet.GetType();
						foreach (Type potentialResponse in packetTypes)
						{
							if (packetType == potentialResponse)
							{
								if (this.receivedPacketQueue.Count == 0)
									this.receivedPacketEvent.Reset();

								return packet;
							}
						}
					}
					this.receivedPacketEvent.Reset();
				}

				adjustedTimeout = adjustedTimeout - (int)stopWatch.GetElapsedTime().TotalMilliseconds;
				stopWatch.Reset();

				if (adjustedTimeout < 0)
					break;
			}
			throw new TimeoutException("Timeout waiting for one of a list of packets: " + Conversions.GenericArrayToString<Type>(packetTypes));
		}

		/// <summary>
		/// Collects packets until every listed type has been seen at least once. Each matching
		/// packet is added, so a type that arrives twice appears twice in the result. On timeout
		/// the packets already collected are off the queue, but they remain in dequeuedPackets.
		/// </summary>
		public List<PacketBase> ReceiveAllTypesInList(Type[] packetTypes, TimeSpan timeout)
		{
			this.dequeuedPackets.Clear();

			List<PacketBase> receivedPacketsList = new List<PacketBase>();
			// Holds one flag per entry of packetTypes. For types {A, B}, receiving A then C then B
			// sets flag 0, discards C, sets flag 1 and returns [A, B].
			List<bool> packetsWaitingFor = new List<bool>();

			foreach(var potentialResponsePacket in packetTypes)
			{
				packetsWaitingFor.Add(false);
			}

			int adjustedTimeout = (int)timeout.TotalMilliseconds;
			StopWatch stopWatch = new StopWatch();

			while (receivedPacketEvent.WaitOne(adjustedTimeout))
			{
				lock (receivedPacketQueue)
				{
					while (receivedPacketQueue.Count > 0)
					{
						PacketBase packet = receivedPacketQueue.Dequeue();
						this.dequeuedPackets.Add(packet);
						Type packetType = packet.GetType();
						int indexInList = -1;
						bool foundIndex = false;

						for(int i=0; i < packetTypes.Length; i++)
						{
							if (packetType == packetTypes[i])
							{
								indexInList = i;
								foundIndex = true;
							}
						}

						if (foundIndex == true)
						{
							receivedPacketsList.Add(packet);
							packetsWaitingFor[indexInList] = true;

							if(packetsWaitingFor.Contains(false) == false)
							{
								if(this.receivedPacketQueue.Count == 0)
									this.receivedPacketEvent.Reset();

								return receivedPacketsList;
							}
						}
					}
					this.receivedPacketEvent.Reset();
				}

				adjustedTimeout = adjustedTimeout - (int)stopWatch.GetElapsedTime().TotalMilliseconds;
				stopWatch.Reset();

				if (adjustedTimeout < 0)
					break;
			}

			throw new TimeoutException("Timeout waiting for all packets in a list: " + Conversions.GenericArrayToString<Type>(packetTypes));
		}

		/// <summary>
		/// Works like ReceiveOneTypeInList but matches through each pattern's CheckForMatch, trying
		/// the patterns in array order for each dequeued packet.
		/// </summary>
		public PacketBase ReceiveOnePatternInList(PacketMatchPattern[] packetMatchPatterns, TimeSpan timeout)
		{
			this.dequeuedPackets.Clear();

			int adjustedTimeout = (int)timeout.TotalMilliseconds;
			StopWatch stopWatch = new StopWatch();

			while (this.receivedPacketEvent.WaitOne(adjustedTimeout))
			{
				lock (receivedPacketQueue)
				{
					while (receivedPacketQueue.Count > 0)
					{
						PacketBase packet = receivedPacketQueue.Dequeue();
						this.dequeuedPackets.Add(packet);
						foreach (PacketMatchPattern patternAttributes in packetMatchPatterns)
						{
							if (patternAttributes.CheckForMatch(packet))
							{
								if (this.receivedPacketQueue.Count == 0)
									this.receivedPacketEvent.Reset();

								return packet;
							}
						}
					}
					this.receivedPacketEvent.Reset();
				}

				adjustedTimeout = adjustedTimeout - (int)stopWatch.GetElapsedTime().TotalMilliseconds;
				stopWatch.Reset();

				if (adjustedTimeout < 0)
					break;
			}

			throw new TimeoutException("Timeout waiting for one of a list of packet patterns: " + Conversions.GenericArrayToString<PacketMatchPattern>(packetMatchPatterns));
		}

		/// <summary>
		/// Stores the caller's list itself rather than a copy, so later changes to that list change
		/// which types EnqueuePacket keeps out of the queue.
		/// </summary>
		public void SetQueueRejectTypeList(List<Type> typeList)
		{
			if (typeList == null)
				throw new Exception("Type list cannot be null");

			this.queueRejectTypeList = typeList;
		}

		/// <summary>
		/// Returns a copy of the packets removed by the last receive call and clears the record, so
		/// calling this again at once gives an empty list.
		/// </summary>
		public List<PacketBase> GetDequeuedPackets()
		{
			List<PacketBase> packetList = new List<PacketBase>();
			packetList.AddRange(dequeuedPackets);
			dequeuedPackets.Clear();
			return packetList;
		}

		// ------------------------------------
		// ------------------------------------
		protected virtual PacketBase ConvertBytesToPacket(PacketData packetData)
		{
			// Default decoding hands the raw bytes to the packet list. Subclasses can override
			// this virtual method, and both NotifyObserver and ConvertToPacket go through it.
			return this.packetList.BytesToPacket(packetData.bytes);
		}
		public PacketBase ConvertToPacket(PacketData packetData)
		{
			return this.ConvertBytesToPacket(packetData);
		}
		// ------------------------------------
	}
}
