namespace SELSATRO.Framework
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	// ----------------------------------------------------------------
	public class ProtocolUARTToI2C : ProtocolBase
	{
		/// <summary>
		/// Pause applied once before the next read or write that follows a successful
		/// SendI2CReadAndGetResponse, so the target is not hit right after a response.
		/// </summary>
		private const int delayBeforeSendAfterReadingI2cResponseMs = 50;

		/// <summary>
		/// Framing bytes for the adapter's text protocol: S opens a transaction, P closes it, and a
		/// newline ends each received hex response.
		/// </summary>
		private const byte EndOfPacketByte = (byte)'\n';
		private const byte StopByte = (byte)'P';
		private const byte StartByte = (byte)'S';

		/// <summary>
		/// An 'i' in the incoming stream marks a device interrupt and also ends whatever partial
		/// packet was being collected.
		/// </summary>
		private const byte InterruptReceivedByte = (byte)'i';
		private const byte PayloadLengthOffset = 3;

		private byte i2cSlaveAddress = 0;
		public byte I2CSlaveAddress
		{
			get { return this.i2cSlaveAddress; }
			set
			{
				// 7-bit I2C addresses only; the address is shifted left one bit and the read bit
				// ORed in when framed, so anything above 0x7F would lose its top bit.
				if (value > 0x7f)
					throw new Exception("Invalid I2C slave address: 0x" + value.ToString("X2"));

				this.i2cSlaveAddress = value;
			}
		}

		private int i2cReadResponseTimeoutMs = 3000;
		public int I2CReadResponseTimeoutMs
		{
			get { return this.i2cReadResponseTimeoutMs; }
			set { this.i2cReadResponseTimeoutMs = value; }
		}

		// 04-29-2020
		//     Adding this to allow protocol to buffer (instead of immediately 'notifying observers' to
		// send outgoing data. Giving more time before sending data may be useful in certain scenarios
		// like updating the hearing aid firmware where timing is critical because we're connected to
		// a pad that has its own protocol baud rate for communicating with the device.
		//     When BufferOutgoingData is set to true, don't send any new outgoing data, just accumulate in a
		// buffer until FlushOutgoingData() is called.
		private List<OutgoingPacketData> outgoingDataBuffer = new List<OutgoingPacketData>();
		/// <summary>
		/// While true, framed transactions pile up in outgoingDataBuffer and nothing reaches the
		/// send observers until FlushOutgoingData runs; setting it back to false does not flush
		/// what is already held.
		/// </summary>
		private bool bufferOutgoingData = false;
		public bool BufferOutgoingData
		{
			get { return this.bufferOutgoingData; }
			set
			{
				this.bufferOutgoingData = value;
			}
		}
		/// <summary>
		/// When true, an 'i' still clears the current packet and sets the interrupt event, but
		/// observers get a warning message instead of an InterruptReceived notification.
		/// </summary>
		public bool ignoreInterrupts = false;
		public bool IgnoreInterrupts
		{
			get { return this.ignoreInterrupts; }
			set { this.ignoreInterrupts = value; }
		}

		// ------------------------------------
		private List<byte> currentPacket = new List<byte>();
		/// <summary>
		/// Appended after every stop byte so the adapter waits for the device interrupt; filled
		/// once in InitializeReadOnlyLists.
		/// </summary>
		private readonly List<byte> WaitForInterruptMacro = new List<byte>();
		/// <summary>
		/// Only uppercase hex digits are collected into a packet; lowercase letters, spaces and
		/// anything else are dropped silently.
		/// </summary>
		private readonly List<byte> ValidPacketBytes = new List<byte>();
		private ManualResetEvent receivedI2CReadResponsePacketEvent = new ManualResetEvent(false);
		/// <summary>
		/// Shared between the receive thread and the caller of SendI2CReadAndGetResponse; it is
		/// locked before reading and is replaced under lock, and callers get a deep copy.
		/// </summary>
		private IncomingPacketData lastI2CReadResponseReceived = new IncomingPacketData(new byte[] { }, false);

		private List<byte> incomingDataToSendAfterPostProcessing = new List<byte>();
		private GenericNotifier<IncomingPacketData> receiveDataNotifierPostProcessing = new GenericNotifier<IncomingPacketData>();

		private ManualResetEvent receivedInterruptEvent = new ManualResetEvent(false);

		// 05-01-2020
		//     I'm realizing that not waiting for interrupts (those wait for interrupt macros) handles a lot
		// of the UART to I2C communication for me. In the protocol I'm trying to queue and dequeue up
		// received packets. But UART is lossy communication and clocked by the target/master host.
		//     In theory since UART communication to I2C slave (FPV) is so fast, I think we could just let
		// all possible received packets become I2C read responses instead of putting them in the receive
		// queue. We don't really know if the packet received over UART is the I2C response packet until
		// an 'i' for the interrupt comes, which we could possibly treat as an i2c read response anyway, so
		// seems straight forward enough.
		//     To do this we'll need to add skipReceiveEnqueue to both IncomingPacketData and PacketBase...
		private bool setSkipReceiveEnqueueFlag = false;
		/// <summary>
		/// Set after a read response is handed back, consumed by the next SendI2CWrite or
		/// SendI2CRead to apply the delay once.
		/// </summary>
		private bool justReadI2cResponse = false;
		// ------------------------------------

		// ------------------------------------
		public ProtocolUARTToI2C()
			: base()
		{
			this.InitializeReadOnlyLists();
		}

		public override void Send(OutgoingPacketData packetData)
		{
			if (packetData.type == PacketDataType.Raw)
			{
				this.SendI2CWrite(packetData);
			}
			else if (packetData.type == PacketDataType.Notification)
			{
				// Notification payload: byte 0 picks the action; for I2CRead, byte 1 is the read
				// length.
				if (packetData.bytes[0] == (int)PacketDataNotification.SendReadRequest)
					this.SendI2CRead((byte)packetData.bytes[1]);
				else if (packetData.bytes[0] == (int)PacketDataNotification.FlushData)
					this.FlushOutgoingData();
				else
					throw new Exception("Unsupported packet data notification: " + (packetData.bytes[0]).ToString());
			}
			else
				throw new Exception("Unsupported packet data type: " + packetData.type.ToString());

		}

		/// <summary>
		/// Frames as S, address&lt;&lt;1 as two hex chars, payload as hex, then P and the wait
		/// macro; for address 0x50 the frame starts "SA0". Without the stop and macro the
		/// transaction is left open for a following frame.
		/// </summary>
		public void SendI2CWrite(OutgoingPacketData packetData, bool includeStopAndWaitForInterruptMacro = true)
		{
			// 05-12-2020
			//    I receive the interrupt about 5-10ms after shit is done on the target, by that point
			// the read can be queued and sent over UART immediately without any noticeable delay from this
			// sleep. We could definitely experience some I2C read miscommunication that can be fixed with
			// by adding a delay here. Seemingly just shaving off 50-100ms of test time.
			if (justReadI2cResponse)
			{
				justReadI2cResponse = false;
				System.Threading.Thread.Sleep(delayBeforeSendAfterReadingI2cResponseMs);
			}
			// ---------------------

			List<byte> outgoingData = new List<byte> { StartByte };
			outgoingData.AddRange(Conversions.ByteToHexAsciiByteArray((byte)(this.i2cSlaveAddress << 1)));
			outgoingData.AddRange(packetData.ToHexAsciiByteArray());

			if (includeStopAndWaitForInterruptMacro)
			{
				outgoingData.Add(StopByte);
				outgoingData.AddRange(this.WaitForInterruptMacro);
			}

			this.SendOutGoingData(new OutgoingPacketData(outgoingData.ToArray(), false));
		}

		public void SendI2CRead(byte length)
		{
			if (justReadI2cResponse)
			{
				justReadI2cResponse = false;
				System.Threading.Thread.Sleep(delayBeforeSendAfterReadingI2cResponseMs);
			}

			// A zero-length read sends nothing, but any pending post-read delay has already been
			// taken.
			if (length == 0)
				return;

			List<byte> outgoingData = new List<byte> { StartByte };
			// Address with read bit set: 0x50 becomes 0xA1, so the frame starts "SA1".
			outgoingData.AddRange(Conversions.ByteToHexAsciiByteArray((byte)((i2cSlaveAddress << 1) | 1)));

			outgoingData.AddRange(Conversions.ByteToHexAsciiByteArray(length));
			outgoingData.Add(StopByte);
			outgoingData.AddRange(this.WaitForInterruptMacro);

			this.SendOutGoingData(new OutgoingPacketData(outgoingData.ToArray(), false));
		}

		public void FlushOutgoingData()
		{
			// Sent under the lock, so concurrent SendOutGoingData calls wait until the whole
			// buffer has gone out in order.
			lock (outgoingDataBuffer)
			{
				foreach (OutgoingPacketData opd in this.outgoingDataBuffer)
				{
					this.sendDataNotifier.NotifyObservers(opd);
				}
				this.outgoingDataBuffer.Clear();
			}
		}
		public void ClearBufferedOutgoingData()
		{
			lock (outgoingDataBuffer)
			{
				this.outgoingDataBuffer.Clear();
			}
		}

		public IncomingPacketData SendI2CReadAndGetResponse(byte length, bool setSkipReceiveEnqueueFlag = false)
		{
			// Returns an empty response without touching the skip flag or the adapter.
			if (length == 0)
				return new IncomingPacketData(new byte[] { }, false);
			// Use this from main thraed as soon as we trigger read and we skip adding an incoming response
			// to the protocols receive...
			this.setSkipReceiveEnqueueFlag = setSkipReceiveEnqueueFlag;

			// Reset before the read is sent, so a response that arrives before the wait still
			// counts.
			this.receivedI2CReadResponsePacketEvent.Reset();
			this.SendI2CRead(length);

			if (this.receivedI2CReadResponsePacketEvent.WaitOne(this.i2cReadResponseTimeoutMs))
			{
				IncomingPacketData incomingData;
				lock (this.lastI2CReadResponseReceived)
				{
					// bytes is compared against the requested length; a mismatch throws and leaves
					// justReadI2cResponse unset.
					if (this.lastI2CReadResponseReceived.bytes.Length == length)
					{
						this.receivedI2CReadResponsePacketEvent.Reset();
						this.justReadI2cResponse = true;

						incomingData = this.lastI2CReadResponseReceived.DeepCopy();
					}
					else
						throw new Exception("Length mismatch in read response");
				}

				return incomingData;
			}

			// We should have received something when skip enqueue is enable. Reset this in case it's forgotten...
			this.setSkipReceiveEnqueueFlag = false;
			// We didn't receive something, make sure we clear our current packet...
			currentPacket.Clear();

			throw new TimeoutException("Timeout waiting for read response");
		}

		public bool WaitForInterrupt(int timeoutMs)
		{
			// The event is reset even after a timeout, so an interrupt that arrives between
			// WaitOne and Reset is dropped.
			bool success = this.receivedInterruptEvent.WaitOne(timeoutMs);
			this.receivedInterruptEvent.Reset();
			return success;
		}

		public override void NotifyObserver(IncomingPacketData packetData)
		{
			if (packetData.type == PacketDataType.Raw)
			{
				foreach (byte byteReceived in packetData.bytes)
				{
					this.incomingDataToSendAfterPostProcessing.Add(byteReceived);

					if (byteReceived == InterruptReceivedByte)
					{
						// Post-processing observers get the raw bytes up to and including the 'i',
						// so each chunk ends at an interrupt or newline.
						this.receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(this.incomingDataToSendAfterPostProcessing.ToArray(), false));
						this.incomingDataToSendAfterPostProcessing.Clear();

						this.currentPacket.Clear();

						if (!this.ignoreInterrupts)
						{
							IncomingPacketData interruptNotification = new IncomingPacketData(PacketDataType.Notification, (byte)PacketDataNotification.GotInterruptIndication);
							this.receiveDataNotifier.NotifyObservers(interruptNotification);
						}
						else
						{
							IncomingPacketData message = new IncomingPacketData(PacketDataType.WarningMessage, "Ignoring interrupt notification");
							this.receiveDataNotifier.NotifyObservers(message);
						}

						this.receivedInterruptEvent.Set();
					}
					else if (byteReceived == EndOfPacketByte)
					{
						// We treat any response as an I2C read response (fpv currently doesn't respond any other way)...
						if (currentPacket.Count % 2 == 0)
						{
							// This allows us to postprocess bytes without interrupts injected into the data stream...
							this.receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(this.incomingDataToSendAfterPostProcessing.ToArray(), false));
							this.incomingDataToSendAfterPostProcessing.Clear();

							// The true flag is assumed to mark the bytes as hex text to decode;
							// "A1FF" yields two bytes.
							IncomingPacketData incomingData = new IncomingPacketData(this.currentPacket.ToArray(), true);
							currentPacket.Clear();

							lock (this.lastI2CReadResponseReceived)
							{
								this.lastI2CReadResponseReceived = incomingData.DeepCopy();
								// The skip flag applies to this one response only and is cleared
								// right after, so later responses queue as usual.
								this.lastI2CReadResponseReceived.skipReceiveEnqueue = this.setSkipReceiveEnqueueFlag;
								this.setSkipReceiveEnqueueFlag = false;	// Reset flag after assignment, so we can choose to queue or not like we always have...

								this.receivedI2CReadResponsePacketEvent.Set();
							}
							this.receiveDataNotifier.NotifyObservers(this.lastI2CReadResponseReceived);
						}
						else
						{
							this.receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(this.incomingDataToSendAfterPostProcessing.ToArray(), false));
							this.incomingDataToSendAfterPostProcessing.Clear();

							this.currentPacket.Clear();
							IncomingPacketData message = new IncomingPacketData(PacketDataType.WarningMessage, "Received invalid length packet in ProtocolUARTToI2C.NotifyObserver(IncomingPacketData)");
							this.receiveDataNotifier.NotifyObservers(message);
						}
					}
					else if (this.ValidPacketBytes.Contains(byteReceived))
						this.currentPacket.Add(byteReceived);
				}
			}
			else
			{
				// Non-raw data is passed through to observers unchanged.
				receiveDataNotifier.NotifyObservers(packetData);
			}
		}

		public void RegisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
		{
			this.receiveDataNotifierPostProcessing.RegisterObserver(observer);
		}
		public void UnregisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
		{
			this.receiveDataNotifierPostProcessing.UnregisterObserver(observer);
		}

		private void InitializeReadOnlyLists()
		{
			this.WaitForInterruptMacro.AddRange(new byte[] { (byte)'>', (byte)'6', (byte)'0', });

			this.ValidPacketBytes.AddRange(new byte[] { (byte)'0', (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6', (byte)'7', (byte)'8', (byte)'9' });
			this.ValidPacketBytes.AddRange(new byte[] { (byte)'A', (byte)'B', (byte)'C', (byte)'D', (byte)'E', (byte)'F', });
		}

		/// <summary>
		/// Single exit point for framed data, so buffering applies to writes and reads alike.
		/// </summary>
		private void SendOutGoingData(OutgoingPacketData packetData)
		{
			if (this.bufferOutgoingData)
			{
				lock (outgoingDataBuffer)
				{
					this.outgoingDataBuffer.Add(packetData);
				}
			}
			else
			{
				this.sendDataNotifier.NotifyObservers(packetData);
			}
		}
	}
}
