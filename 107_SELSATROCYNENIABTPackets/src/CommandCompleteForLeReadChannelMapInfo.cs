/*
 * Turns the LE Read Channel Map command-complete packet into an editable list of display fields
 * and writes edited values back into it. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet's UserFields in a fixed order. UpdatePacketFromFieldInfo maps a list position back to a
 * field by counting through that same order. Both methods use the inherited packet and
 * fieldInfoList, so the two orders must stay in step, or edits will land in the wrong field.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for CommandCompleteForLeReadChannelMapInfo
	///</Summary>
	public class CommandCompleteForLeReadChannelMapInfo : PacketInfoBase
	{
		/// <summary>
		/// The base initializer runs before this body, so the packet is already stored when the
		/// field list is built.
		/// </summary>
		public CommandCompleteForLeReadChannelMapInfo(CommandCompleteForLeReadChannelMap packet) :
			base((PacketBase) packet)
		{
			// Fills fieldInfoList at construction, so display fields exist before any edit
			// arrives.
			UpdateFieldInfoFromPacket();
		}

	#region IPacketInfo Members
		/// <summary>
		/// Gets the name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Command Complete For Le Read Channel Map";
			}
		}

		/// <summary>
		/// Gets the subsystem or group that the packet is included in for display purposes.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "LE Controller"; }
		}

		/// <summary>
		/// Updates the packet information that is shown in the packet packetContents (fieldInfoList) from the 
		/// values defined in the underlying packet object
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeReadChannelMap myPacket = (CommandCompleteForLeReadChannelMap) packet;

            // Clearing first lets this method run again after an edit without duplicating entries.
            fieldInfoList.Clear();
				 
				 // Position 0; each Add's position is the index that UpdatePacketFromFieldInfo
				 // tests.
				 fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", 
					 "",
                    8,
                    FormatValue(myPacket.UserFields.NumHciCommandPackets, 8, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
					 false, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 1; the opcode name is looked up from the raw value, and an edit at
				 // this position throws in UpdatePacketFromFieldInfo.
				 fieldInfoList.Add(new PacketFieldInfo("Command OpCode", 
					CommandOpcodeInfo.CommandOpcodeToDescription(), 
					16,
					FormatValue(myPacket.UserFields.CommandOpcode, 16, false),
					CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)),
					string.Empty, 
					string.Empty, 
					false, 
					true, 
					false, 
					DataEntryMode.Text)
				 );
				 fieldInfoList.Add(new PacketFieldInfo("Status", 
					ErrorCodeInfo.ErrorCodeToDescription(), 
					8,
					FormatValue(myPacket.UserFields.Status, 8, false),
					ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)),
					string.Empty, 
					string.Empty, 
					true, 
					false, 
					false, 
					DataEntryMode.Text)
				 );
				 // Position 3; "0000" and "0EFF" are passed as the bounds that match the range in
				 // the description.
				 fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", 
					 "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)",
                    16,
                    FormatValue(myPacket.UserFields.ConnectionHandle, 16, false),
                    string.Empty,
					 "0000", 
					 "0EFF", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 4, 40 bits wide; if all 37 channels are used, the value is
				 // 0x1FFFFFFFFF, which is 2^37 - 1.
				 fieldInfoList.Add(new PacketFieldInfo("Channel_Map", 
					 "This parameter contains 37 1-bit fields. The nth such field (in the range 0 to 36) contains the value for the link layer channel index n. Channel n is unused = 0. Channel n is used = 1. The most significant bits are reserved and shall be set to 0",
                    40,
                    FormatValue(myPacket.UserFields.ChannelMap, 40, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeReadChannelMap myPacket = (CommandCompleteForLeReadChannelMap) packet;

			// Starts at -1 so the first pre-increment compares index with 0, the next with 1, and
			// so on, in the Add order above; an index past the last field matches no branch and
			// changes nothing.
			int fieldIndex = -1;

			// Values are parsed as hexadecimal, so "0EFF" sets 3839; non-hex text throws
			// FormatException, and a value too large for the target throws OverflowException.
			// Channel_Map uses ToUInt64 because 40 bits do not fit in 32.
			if (index == ++fieldIndex)
				myPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ChannelMap = System.Convert.ToUInt64(value, 16);
		}
		#endregion
	}
}
