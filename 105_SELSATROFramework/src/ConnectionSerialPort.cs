using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace SELSATRO.Framework
{
	public class ConnectionSerialPort : ConnectionBase
	{
		private const string portIsClosedExceptionMessage = "The port is closed";

		SerialPort serialPort = new SerialPort();
		SerialDataReceivedEventHandler serialDataReceivedEventHandler;

		public string PortName { get { return portName; } }
		string portName = "None yet";

		bool portIsOpen, portWasOpen;

		// Timeout on the port write operation, in milliseconds
		const int writeTimeoutMs = 3000;


		public ConnectionSerialPort()
		{
			// Create a delegate to our receive process. The WCF compliler likes to see this one go.
			serialDataReceivedEventHandler = new SerialDataReceivedEventHandler( serialPort_DataReceived );
		}


		/// <summary>
		/// The name is stored before the already-open check, so PortName and Equals can report a
		/// name other than the open port. Only UnauthorizedAccessException is retried: up to 10
		/// tries one second apart, about 10 s at worst. Any other error ends at once.
		/// </summary>
		public void Open( string portName, int baudRate, Handshake handShake = Handshake.None, bool dtrEnable = false )
		{
			// Remember the port name even if we're already open
			this.portName = portName;

			// If we're already open, don't open a new port.
			if ( portIsOpen ) return;

			// The hardware can get mad at us if we connect/disconnect too quickly. Add a little delay for good measure.
			if ( portWasOpen ) Thread.Sleep( 500 );

			// Thrown only if every try was denied access; by then it holds the last
			// UnauthorizedAccessException.
			Exception exceptionToThrowFromHereOnOut = new Exception();

			// Start a retry loop, which is here to help our code work gracefully even when the port is flaky
			for ( int retry = 0; retry < 10; retry++ )
			{
				// Start configuring and opening the port
				try
				{
					// Re-create the SerialPort object, because it seems options don't yet take effect on a pre-existing SerialPort
					serialPort = new System.IO.Ports.SerialPort();

					// Configure the port
					serialPort.PortName = portName; // The port name, e.g. "COM5"
					serialPort.BaudRate = baudRate; // Baud rate, e.g. 19200 bits/second
					serialPort.Handshake = handShake; // Generally None or RequestToSend, depending on usage of dtrEnable, depending on hardware config
					serialPort.Encoding = System.Text.Encoding.UTF8; // This makes sending text with .Write() work
					serialPort.Parity = System.IO.Ports.Parity.None;
					serialPort.StopBits = System.IO.Ports.StopBits.One;
					serialPort.DtrEnable = dtrEnable; // Whether to use Data Terminal Ready. This features has invited trouble on some consumer hardware.
					
					// Transfer our delegate to .NET's serial port object
					serialPort.DataReceived += serialDataReceivedEventHandler;

					// Open the port!
					serialPort.Open();
					// Set on the fresh object after Open; Write then waits at most 3 s before
					// throwing TimeoutException.
					serialPort.WriteTimeout = writeTimeoutMs;

					// The Request To Send signal seems to be necessary.
					// DTR is disabled by default, depending on the empirical experience of some programmers who have made
					// successful use of this connection.
					if ( handShake == Handshake.None )
					{
						// With Handshake.RequestToSend the driver controls RTS and setting
						// RtsEnable throws InvalidOperationException, so RTS is raised by hand
						// only when there is no handshake.
						serialPort.RtsEnable = true;
					}

					// Remember that the port is open
					portIsOpen = true;

					// Notify everyone else that we succeeded.
					ConnectionStateChangeInfo connectionStationChangeInfo = new ConnectionStateChangeInfo();
					connectionStationChangeInfo.openStateChanged = true;
					connectionStationChangeInfo.openState = true;
					connectionStationChangeInfo.portNameChanged = true;
					connectionStationChangeInfo.portName = portName;
					connectionStationChangeInfo.dataRateChanged = true;
					connectionStationChangeInfo.dataRate = baudRate;
					connectionStateChangeInfoNotifier.NotifyObservers( connectionStationChangeInfo );
				}
				catch ( UnauthorizedAccessException uae )
				{
					// Our access was denied, probably because another thread is continuing to hold the port open.
					// NOTE! This is not the case if we're hunting for open ports, because open ports are authorize-access-denied.
					// DOUBLE-NOTE! This is also the case if we're expecting to find FX1 devices, which are authorize-access-denied.
					// Give it another try, after some delay.
					exceptionToThrowFromHereOnOut = uae;
					Thread.Sleep( 1000 );
					continue;
				}
				catch ( Exception exception )
				{
					// Something bad happened. Give up.
					String message = "portName = " + portName + ", baudRate = " + baudRate;
					// The new Exception keeps the message plus port name and baud rate; the
					// original exception type is not carried.
					throw new Exception( exception.Message + "\r\n" + message );
				}

				// This statement concludes the retry loop
				break;
			}
			if ( !portIsOpen ) throw exceptionToThrowFromHereOnOut;
		}


		public override void Close()
		{
			if ( !portIsOpen ) return;

			// Cleared first so a DataReceived callback already in flight returns without reading.
			portIsOpen = false;
			portWasOpen = true;
			serialPort.DataReceived -= serialDataReceivedEventHandler;

			// Discarding on a port the driver has already closed throws InvalidOperationException;
			// only that message is tolerated, any other is rethrown.
			try { serialPort.DiscardInBuffer(); }
			catch ( InvalidOperationException exception ) { if ( !exception.Message.Contains( portIsClosedExceptionMessage ) ) throw exception; }
			try { serialPort.DiscardOutBuffer(); }
			catch ( InvalidOperationException exception ) { if ( !exception.Message.Contains( portIsClosedExceptionMessage ) ) throw exception; }

			serialPort.Close();
			serialPort.Dispose();
			// Stays null until the next Open builds a fresh SerialPort; Send and the receive
			// handler check portIsOpen before touching it.
			serialPort = null;

			ConnectionStateChangeInfo connectionStationChangeInfo = new ConnectionStateChangeInfo();
			connectionStationChangeInfo.openStateChanged = true;
			connectionStationChangeInfo.openState = false;
			connectionStateChangeInfoNotifier.NotifyObservers( connectionStationChangeInfo );
		}


		public override bool IsOpen()
		{
			return portIsOpen;
		}


		public override void Send( OutgoingPacketData packetData )
		{
			LogDebugLine( "Got data to send out: " + Conversions.ByteArrayToHexString( packetData.bytes ) );
			LogDebugLine( "Port name = " + portName );

            if (packetData.type != PacketDataType.Request) return;

			if ( !portIsOpen ) throw new Exception( "The connection is closed" );

			try
			{
				// Send the given data to the device
				serialPort.Write( packetData.bytes, 0, packetData.bytes.Length );
			}
			catch ( Exception exception )
			{
				// Observers hear that the link closed before the exception reaches the caller.
				if ( exception.Message.Contains( portIsClosedExceptionMessage ) )
				{
					portIsOpen = false;
					portWasOpen = true;
					ConnectionStateChangeInfo connectionStationChangeInfo = new ConnectionStateChangeInfo();
					connectionStationChangeInfo.openStateChanged = true;
					connectionStationChangeInfo.openState = false;
					connectionStateChangeInfoNotifier.NotifyObservers( connectionStationChangeInfo );
				}

				// No longer converting exceptions, because this causes loss of useful info, like the name 
				// of the exception type.
				throw exception;
			}
		}


		/// <summary>
		/// SerialPort raises this on a worker thread, not the UI thread, so observers that touch
		/// forms must marshal to it themselves.
		/// </summary>
		private void serialPort_DataReceived( object sender, SerialDataReceivedEventArgs e )
		{
			SerialPort port = serialPort;
			if ( !portIsOpen || port == null ) return;

			int bytesToRead;
			try { bytesToRead = port.BytesToRead; }
			catch ( InvalidOperationException ) { return; }
			// The byte- and Unicode-related encodings don't work for raw data, even when encoding = UTF8.
			// Reading each byte as a char also doesn't work. So here we go. 
			// Make sure serialPort.Encoding stays to some ASCII-compatible encoding; that makes this code OK.
			byte[] bytes = new byte[bytesToRead];

			// An IOException drops this chunk; the next DataReceived reads whatever is left.
			try { port.Read( bytes, 0, bytesToRead ); }
			catch ( System.IO.IOException ) { return; }
			catch ( InvalidOperationException ) { return; }

			IncomingPacketData packetData = new IncomingPacketData( bytes );
			receiveDataNotifier.NotifyObservers( packetData );
		}


		private void LogDebugLine( string line )
		{
		}



		#region Equality members

		/// <summary>
		/// Two connections are equal when their port names match, and the hash uses the same name,
		/// so hashed collections agree.
		/// </summary>
		public override bool Equals( object obj )
		{
			ConnectionSerialPort other = obj as ConnectionSerialPort;
			if ( (object)other == null ) return false;
			return base.Equals( (ConnectionSerialPort)obj ) || PortName == other.PortName;
		}

		public override int GetHashCode()
		{
			return PortName.GetHashCode();
		}

		#endregion
	}
}
