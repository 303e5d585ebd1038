/*
 * Wraps one Phone object from the QMSLPhone library so that a diagnostic COM port works as a
 * ConnectionBase. Open connects by port number and tells state observers. Send only forwards
 * Request packets, and does so synchronously. The response is published to receive observers, and
 * a warning follows if it differs from the request. A two-byte Notification instead drains queued
 * log messages for the log code it carries. ConfigureAsyncReceive chooses which log codes the
 * library collects.
 */
using System;
using System.Linq;
using System.IO.Ports;

using QC.QMSLPhone;

namespace SELSATRO.Framework
{
	public class ConnectionDiag : ConnectionBase
	{
		// Phone instance
        Phone phone = new Phone();

		public const int ReceiveTimeoutMs = 10;

		/// <summary>
		/// Uses the shared Phone.PhoneInstance, not this object's phone, so it can run before any
		/// connection exists; any exception gives null rather than an empty array.
		/// </summary>
		public static string[] GetPortNames( LibraryModeEnum libraryMode, int maxNumPorts )
		{
			ushort[] ports = null;
			// Passed by ref: it goes in as the capacity and comes back as the number of ports
			// found.
			ushort pnPortStatusCnt = (ushort)maxNumPorts;
			try
			{
                Phone.PhoneInstance.SetLibraryMode(libraryMode);
                Phone.PhoneInstance.GetAvailablePhonesPortList(ref pnPortStatusCnt, ref ports, 0, null);
				// Only the first pnPortStatusCnt entries count, e.g. ports {3, 7, …} with count 2
				// gives {"COM3", "COM7"}.
				return ports.Take( (int)pnPortStatusCnt ).Select( portNumber => String.Format( "COM{0}", portNumber ) ).ToArray();
			}
			catch ( Exception )
			{
				return null;
			}
		}


		public void Open( string portName, LibraryModeEnum libraryMode, Phone.TargetType targetType, Phone.DiagType diagType )
		{
			if ( IsOpen() ) return;

            phone.SetLibraryMode(libraryMode);

            // "COM12" becomes 12; any other leftover text makes Convert.ToInt32 throw, and then no
            // observer is told.
            phone.ConnectToServer(Convert.ToInt32(portName.Replace("COM", "")), targetType, diagType);

			ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
			connectionStateChangeInfo.openStateChanged = true;
			connectionStateChangeInfo.openState = true;
			connectionStateChangeInfo.portNameChanged = true;
			connectionStateChangeInfo.portName = portName;
			connectionStateChangeInfoNotifier.NotifyObservers(connectionStateChangeInfo);
		}


		public override void Close()
		{
			if ( !IsOpen() ) return;

            phone.DisconnectServer();

			ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
			connectionStateChangeInfo.openStateChanged = true;
			connectionStateChangeInfo.openState = false;
			connectionStateChangeInfoNotifier.NotifyObservers( connectionStateChangeInfo );
		}


		public override bool IsOpen()
		{
            return phone.IsPhoneConnected();
		}


		public override void Send( OutgoingPacketData packetData )
		{
			// The two bytes are read as a log code in the machine's byte order, e.g. {0x34, 0x12}
			// is 0x1234 on little-endian; the packet then stops at the Request check below.
			if ( packetData.type == PacketDataType.Notification && packetData.bytes.Length == 2 ) // LOG_EVENT_REPORT_F
			{
				Receive( BitConverter.ToUInt16( packetData.bytes, 0 ) );
			}

            if (packetData.type != PacketDataType.Request) return;

			if ( !IsOpen() ) throw new Exception( "The connection is closed" );

			// Working with Diag turns out to be more finicky than I expected. Less is more here.
			short pnResponseLength = 2 * 1024;
			// pnResponseLength goes in as this capacity of 2048 and comes back as the real length,
			// which the next lines use to trim the buffer.
			byte[] pbResponseBuffer = new byte[2 * 1024];
			phone.SendSync((short)packetData.bytes.Length, packetData.bytes, ref pnResponseLength, pbResponseBuffer );
			pbResponseBuffer = pbResponseBuffer.Take( (int)pnResponseLength ).ToArray();

			IncomingPacketData responseData = new IncomingPacketData( pbResponseBuffer );
			receiveDataNotifier.NotifyObservers( responseData );

			// The response has already been published; this adds a hex dump when it is not
			// byte-for-byte equal to the request.
			if ( !pbResponseBuffer.SequenceEqual( packetData.bytes ) )
			{
				IncomingPacketData warning = new IncomingPacketData(
					PacketDataType.WarningMessage,
					"Unexpected diag response: " + String.Join( " ", pbResponseBuffer.Select<byte, string>( b => String.Format( "{0:X2}", b ) ).ToArray() ) );

				receiveDataNotifier.NotifyObservers( warning );
			}

		}

        public void Receive(ushort logCode)
        {
            QC.QMSLPhone.DiagLogMessage logMessage;

            // Returns at once when the library has queued nothing.
            if (phone.getLogMessageCount() == 0) return;

            // Keeps pulling until getLogMessage returns false for this code.
            while (phone.getLogMessage(out logMessage, logCode))
            {
                receiveDataNotifier.NotifyObservers(new IncomingPacketData(logMessage.message));
            }
        }

		/// <summary>
		/// Only turns logging on; nothing here turns a code off again.
		/// </summary>
		public void ConfigureAsyncReceive( ushort[] logCodes )
		{
            foreach (ushort log in logCodes)
            {
                phone.configLogging(log, true);
            }
		}

	}
}
