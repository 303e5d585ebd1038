using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class CommandStatusForReadClockOffsetInfo
	 *  \brief Handles all packet info operations for a Command Status For Read Clock Offset.
	 * 
	 */
	public class CommandStatusForReadClockOffsetInfo : PacketInfoBase
	{
		/// <summary>
		/// Fills the field list at once, so the three fields are ready when the object is made.
		/// </summary>
		public CommandStatusForReadClockOffsetInfo(CommandStatusForReadClockOffset packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Command Status For Read Clock Offset"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			CommandStatusForReadClockOffset myPacket = (CommandStatusForReadClockOffset)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			// Select appropriate enum description if it's a special commandstatustype.
			if (myPacket.UserFields.Status == 0)
			{
				// Zero is read as a command status (pending), so it uses that table and not the
				// error codes.
				fieldInfoList.Add( new PacketFieldInfo( "Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			}
			// Select appropriate enum description if it's a special errorcodetype.
			else if ((myPacket.UserFields.Status >= 1) && (myPacket.UserFields.Status <= 255))
			{
				// 1 to 255 covers every non-zero 8-bit status, all decoded as error codes.
				fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			}
			else
			{
				// Only values over 8 bits reach here, and they are shown as raw hex alone.
				fieldInfoList.Add( new PacketFieldInfo( "Status", "", 8, FormatValue(myPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			}
			
			fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			// Marked not settable (first flag false), which matches the throw at index 2 in the
			// update method.
			fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(myPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default ) );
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
			CommandStatusForReadClockOffset myPacket = (CommandStatusForReadClockOffset)packet;
			
			// The order 0 Status, 1 Num HCI Command Packets, 2 Command OpCode must match the list
			// built above.
			int localIndex = -1;
			
			if (index == ++localIndex)
			{
				myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				// Refuses an opcode edit with an exception so the packet keeps its command
				// identity.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}
}
