using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class CommandCompleteForReadLmpHandleInfo
	 *  \brief Handles all packet info operations for a Command Complete For Read Lmp Handle.
	 * 
	 */
	public class CommandCompleteForReadLmpHandleInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the six fields at once, in event order.
		/// </summary>
		public CommandCompleteForReadLmpHandleInfo(CommandCompleteForReadLmpHandle packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Command Complete For Read Lmp Handle"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			CommandCompleteForReadLmpHandle myPacket = (CommandCompleteForReadLmpHandle)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			// The opcode comes second here, after Num HCI Command Packets, so its index is 1
			// rather than 2.
			fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(myPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default ) );
			// Status follows the opcode in this event, unlike the command-status packets, where it
			// comes first.
			fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			// Unlike the command packets, this handle has no 0000 to 0EFF limits.
			fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			fieldInfoList.Add( new PacketFieldInfo( "LMP_Handle", "", 16, FormatValue(myPacket.UserFields.LmpHandle, 16, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			// Reserved is the only 32-bit field here and is still editable.
			fieldInfoList.Add( new PacketFieldInfo( "Reserved", "", 32, FormatValue(myPacket.UserFields.Reserved, 32, false), "", "", "", true, true, false, DataEntryMode.Default ) );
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
			CommandCompleteForReadLmpHandle myPacket = (CommandCompleteForReadLmpHandle)packet;
			
			// The indices run 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3
			// Connection_Handle, 4 LMP_Handle, 5 Reserved.
			int localIndex = -1;
			
			if (index == ++localIndex)
			{
				myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				// Index 1 refuses edits to the opcode with an exception, matching its not-settable
				// flag.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.LmpHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				// ToUInt32 covers the full 32-bit width, up to FFFFFFFF.
				myPacket.UserFields.Reserved = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
