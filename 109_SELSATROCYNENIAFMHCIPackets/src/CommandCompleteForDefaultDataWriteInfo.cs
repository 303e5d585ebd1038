/*
 * Shows a CommandCompleteForDefaultDataWrite packet as three display fields (command packet count,
 * opcode and status) and writes edited hex values back into its UserFields. The constructor builds
 * the list, and the index handled by UpdatePacketFromFieldInfo follows the order of the Add calls,
 * so the two methods must be kept in step.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForDefaultDataWriteInfo : PacketInfoBase
	{
		public		CommandCompleteForDefaultDataWriteInfo		(	CommandCompleteForDefaultDataWrite	packet	):
			base														(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Default Data Write";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "Common Control";
			}
		}

		public override void UpdateFieldInfoFromPacket( )
		{
			CommandCompleteForDefaultDataWrite	commandCompleteForDefaultDataWrite = ( CommandCompleteForDefaultDataWrite )packet;

			// Clearing before adding keeps the list at exactly three entries however often it is
			// refreshed.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForDefaultDataWrite.UserFields.NumHciCommandPackets, 8, false)));
            // The raw opcode is paired with the command name that CommandOpcodeInfo decodes from
            // it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForDefaultDataWrite.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForDefaultDataWrite.UserFields.CommandOpcode)), "", "", false, true));
            // Status is shown as the raw byte plus the error text that ErrorCodeInfo derives from
            // it.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForDefaultDataWrite.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForDefaultDataWrite.UserFields.Status))));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForDefaultDataWrite	commandCompleteForDefaultDataWrite = ( CommandCompleteForDefaultDataWrite )packet;

			int		i = 0;

			// The i++ chain compares index against 0, 1 and 2 in turn; an index of 3 or more
			// matches no branch and leaves the packet unchanged.
			if ( index == i++ ) 
			{
				commandCompleteForDefaultDataWrite.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Index 1 is the opcode entry; trying to edit it throws instead of writing.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
			else if ( index == i++ ) 
			{
				commandCompleteForDefaultDataWrite.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
