using System;

namespace SELSATRO.Framework
{
	public class ConnectionTCP : ConnectionBase
	{
		private AsyncClient asyncClient = new AsyncClient();

		bool portIsOpen = false;
		bool protocolByteAdded = false;
		PacketDataNotification lastOutgoingModeSwitchNotification;

		string ipAddressAndPort = "";

		// Delay added after opening connection, to allow DTR to reset devices
		private const int delayForInit = 500;


		/// <summary>
		/// Runs on the socket's receive thread. When addProtocolByte is false, each received chunk
		/// is preceded by a one-byte SwitchToReceiveModeA notification, so observers see the mode
		/// byte first.
		/// </summary>
		private void AsyncClient_Log(byte[] message)
		{
			// [Step 1 of 2] If the "client library" (perhaps they intend to port this code to some new hardware) didn't already supply
			// the protocol byte, we push one into our stream(s) here.
			if ( !this.protocolByteAdded ) {
				this.lastOutgoingModeSwitchNotification = PacketDataNotification.SwitchToReceiveModeA;

				IncomingPacketData modeSwitchNotification = new IncomingPacketData(
					PacketDataType.Notification,
					new byte[] { (byte)lastOutgoingModeSwitchNotification });
				receiveDataNotifier.NotifyObservers(modeSwitchNotification);
			}

			// [Step 2 of 2]
			IncomingPacketData packetData = new IncomingPacketData( message );
			receiveDataNotifier.NotifyObservers( packetData );
		}


		public void Open( string ipAddress, int portNumber, bool initializeWillsAndDos, bool addProtocolByte )
		{
			// Set before the open check, so it applies even when the connection is already open.
			protocolByteAdded = addProtocolByte;

			// If we're already open, don't open a new port.
			if ( IsOpen() ) return;

			asyncClient.StartClient( ipAddress, portNumber, initializeWillsAndDos );
			asyncClient.Log += new AsyncClient.LogHandler( AsyncClient_Log );

			// Delay added after opening connection, to allow DTR to reset devices
			System.Threading.Thread.Sleep( delayForInit );

			// Until this flag is true, AsyncClient discards received bytes, so anything the device
			// sends during the 500 ms wait, replies to the option negotiation included, never
			// reaches observers.
			if ( !asyncClient.initializationComplete )
			{
				asyncClient.initializationComplete = true;
			}

			// Remember that the port is open
			portIsOpen = true;

			// Notify everyone else that we succeeded.
			ConnectionStateChangeInfo connectionStationChangeInfo = new ConnectionStateChangeInfo();
			connectionStationChangeInfo.openStateChanged = true;
			connectionStationChangeInfo.openState = true;
			connectionStationChangeInfo.portNameChanged = true;
			connectionStationChangeInfo.portName = ipAddress + ":" + portNumber;
			connectionStateChangeInfoNotifier.NotifyObservers( connectionStationChangeInfo );

			// Equals and GetHashCode use this; it stays "" until the first successful Open.
			ipAddressAndPort = ipAddress + ":" + portNumber;
		}


		public override void Close()
		{
			if ( !portIsOpen ) return;

			portIsOpen = false;
			// Unhooked before disconnecting, so a receive that completes during shutdown raises
			// nothing here.
			asyncClient.Log -= AsyncClient_Log;

			asyncClient.DisconnectClient();

			ConnectionStateChangeInfo connectionStationChangeInfo = new ConnectionStateChangeInfo();
			connectionStationChangeInfo.openStateChanged = true;
			connectionStationChangeInfo.openState = false;
			connectionStateChangeInfoNotifier.NotifyObservers( connectionStationChangeInfo );
		}


		public override void Send( OutgoingPacketData packetData )
		{
			if ( packetData.type != PacketDataType.Request ) return;

			if ( !portIsOpen ) throw new Exception( "The connection is closed" );

			asyncClient.Send( packetData.bytes );
		}


		public override bool IsOpen()
		{
			return portIsOpen;
		}


		#region Equality members

		public override bool Equals( object obj )
		{
			ConnectionTCP other = obj as ConnectionTCP;
			if ( (object)other == null ) return false;
			return base.Equals( (ConnectionTCP)obj ) || ipAddressAndPort == other.ipAddressAndPort;
		}

		public override int GetHashCode()
		{
			return ipAddressAndPort.GetHashCode();
		}

		#endregion
	}
}
