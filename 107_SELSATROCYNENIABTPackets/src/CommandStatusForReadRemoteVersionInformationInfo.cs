using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class CommandStatusForReadRemoteVersionInformationInfo
	 *  \brief Handles all packet info operations for a Command Status For Read Remote Version Information.
	 * 
	 */
	public class CommandStatusForReadRemoteVersionInformationInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the field list at once, so the three fields exist as soon as the object is made.
		/// </summary>
		public CommandStatusForReadRemoteVersionInformationInfo(CommandStatusForReadRemoteVersionInformation packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Command Status For Read Remote Version Information"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			CommandStatusForReadRemoteVersionInformation myPacket = (CommandStatusForReadRemoteVersionInformation)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			// Select appropriate enum description if it's a special commandstatustype.
			if (myPacket.UserFields.Status == 0)
			{
				// A status of 0 is decoded as a command status and not as an error code.
				fieldInfoList.Add( new PacketFieldInfo( "Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			}
			// Select appropriate enum description if it's a special errorcodetype.
			else if ((myPacket.UserFields.Status >= 1) && (myPacket.UserFields.Status <= 255))
			{
				// Values 1 to 255 are decoded with the error-code table, the full non-zero range
				// of an 8-bit status.
				fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			}
			else
			{
				// A stored value above 255 does not fit the 8-bit field, so it gets no description
				// or meaning.
				fieldInfoList.Add( new PacketFieldInfo( "Status", "", 8, FormatValue(myPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			}
			
			// Has no help text and no limits, so any 8-bit hex is offered.
			fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			// The first flag is false only on the opcode, which matches the throw in
			// UpdatePacketFromFieldInfo for this index.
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
			CommandStatusForReadRemoteVersionInformation myPacket = (CommandStatusForReadRemoteVersionInformation)packet;
			
			// The indices follow the order of the list: 0 Status, 1 Num HCI Command Packets, 2
			// Command OpCode.
			int localIndex = -1;
			
			// A new status picks the description branch only on the next
			// UpdateFieldInfoFromPacket.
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
				// The opcode fixes which command this status answers, so edits are refused with an
				// exception and the packet keeps its value.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}
}
