using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class HciSetupSynchronousConnectionInfo
	 *  \brief Handles all packet info operations for a Hci Setup Synchronous Connection.
	 * 
	 */
	public class HciSetupSynchronousConnectionInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds all seven fields at once.
		/// </summary>
		public HciSetupSynchronousConnectionInfo(HciSetupSynchronousConnection packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Hci Setup Synchronous Connection"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			HciSetupSynchronousConnection myPacket = (HciSetupSynchronousConnection)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Connection Handle", "Connection Handle for the ACL connection being used to create an SCO connection.Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			// Bandwidth is in octets per second, so hex 1F40 means 8000.
			fieldInfoList.Add( new PacketFieldInfo( "Transmit Bandwidth", "Transmit bandwidth in octets per second", 32, FormatValue(myPacket.UserFields.TransmitBandwidth, 32, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			fieldInfoList.Add( new PacketFieldInfo( "Receive Bandwidth", "Receive bandwidth in octets per second", 32, FormatValue(myPacket.UserFields.ReceiveBandwidth, 32, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			// The latency and retransmission decoders are nested inside the packet's own wrapper,
			// not shared tables.
			fieldInfoList.Add( new PacketFieldInfo( "Max Latency", HciSetupSynchronousConnection.UserFieldsWrapper.MaxLatencyInfo.MaxLatencyToDescription(), 16, FormatValue(myPacket.UserFields.MaxLatency, 16, false), HciSetupSynchronousConnection.UserFieldsWrapper.MaxLatencyInfo.MaxLatencyToString(HciSetupSynchronousConnection.UserFieldsWrapper.MaxLatencyInfo.ValueToMaxLatency(myPacket.UserFields.MaxLatency)), "", "", true, true, false, DataEntryMode.Default ) );
			fieldInfoList.Add( new PacketFieldInfo( "Voice Setting", "", 16, FormatValue(myPacket.UserFields.VoiceSetting, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			// Retransmission Effort is the only 8-bit field here.
			fieldInfoList.Add( new PacketFieldInfo( "Retransmission Effort", HciSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToDescription(), 8, FormatValue(myPacket.UserFields.RetransmissionEffort, 8, false), HciSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToString(HciSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.ValueToRetransmissionEffort(myPacket.UserFields.RetransmissionEffort)), "", "", true, false, false, DataEntryMode.Default ) );
			// Packet Type is decoded with the enhanced synchronous packet-type table.
			fieldInfoList.Add( new PacketFieldInfo( "Packet Type", EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToDescription(), 16, FormatValue(myPacket.UserFields.PacketType, 16, false), EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToString(EnhancedSynchronousPacketTypeInfo.ValueToEnhancedSynchronousPacketType(myPacket.UserFields.PacketType)), "", "", true, true, false, DataEntryMode.Default ) );
		}
		
		
		/*! \fn UpdatePacketFromFieldInfo(int index, string value)	
		 *  \brief Update the data in a packet from field info value and index.
		 *  \param index - The field entry to update.
		 *  \param value - The string value to set.
		 *  \return void.
		 */
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			// Cast packet equal to it's type.
			HciSetupSynchronousConnection myPacket = (HciSetupSynchronousConnection)packet;
			
			// The index order 0 to 6 follows the list: handle, transmit and receive bandwidth,
			// latency, voice, retransmission effort, packet type.
			int localIndex = -1;
			
			if (index == ++localIndex)
			{
				// The handle range 0000 to 0EFF is only written in the help text; no limit is set,
				// so any 16-bit hex is shown as valid.
				myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				// A 32-bit hex value is taken whole; above FFFFFFFF it throws OverflowException.
				myPacket.UserFields.TransmitBandwidth = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.ReceiveBandwidth = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.MaxLatency = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.VoiceSetting = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.RetransmissionEffort = Convert.ToUInt32(value, 16);
				
				return;
			}
			// An index past 6 matches no branch and leaves the packet as it was.
			if (index == ++localIndex)
			{
				myPacket.UserFields.PacketType = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
