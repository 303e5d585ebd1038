/*
 * Shows a CommandCompleteForReset packet as three display fields and writes edited hex values
 * back. The constructor fills the list. UpdatePacketFromFieldInfo maps index 0 to the command
 * packet count, 1 to the opcode (which cannot be set) and 2 to status, matching the Add order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForResetInfo : PacketInfoBase
	{
		public		CommandCompleteForResetInfo		(	CommandCompleteForReset		packet	):
			base											(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Reset";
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
			CommandCompleteForReset	commandCompleteForReset = ( CommandCompleteForReset )packet;

			// Clearing before adding keeps the list at exactly three entries however often it is
			// refreshed.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForReset.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForReset.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReset.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForReset.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReset.UserFields.Status))));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReset	commandCompleteForReset = ( CommandCompleteForReset )packet;

			int		i = 0;

			// Indexes are matched in ascending order through i++; indexes outside 0 to 2 fall
			// through without effect.
			if ( index == i++ ) 
			{
				commandCompleteForReset.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// The opcode cannot be edited through this path; the request throws.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
			else if ( index == i++ ) 
			{
				// The text is parsed as hex, so "0C" stores 12.
				commandCompleteForReset.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
