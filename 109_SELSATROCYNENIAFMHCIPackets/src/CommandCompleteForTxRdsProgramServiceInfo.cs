/*
 * Shows a CommandCompleteForTxRdsProgramService packet as three display fields and writes edited
 * hex values back into its UserFields. Its DisplayGroup is Transmitter Control rather than Common
 * Control. The order of the Add calls in UpdateFieldInfoFromPacket fixes the indexes that
 * UpdatePacketFromFieldInfo tests.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForTxRdsProgramServiceInfo : PacketInfoBase
	{
		public		CommandCompleteForTxRdsProgramServiceInfo		(	CommandCompleteForTxRdsProgramService	packet	):
			base													(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Tx Rds Program Service";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "Transmitter Control";
			}
		}

		public override void UpdateFieldInfoFromPacket( )
		{
			CommandCompleteForTxRdsProgramService	commandCompleteForTxRdsProgramService = ( CommandCompleteForTxRdsProgramService )packet;

			// Clearing first means a refresh replaces the three entries instead of appending to
			// them.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForTxRdsProgramService.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForTxRdsProgramService.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForTxRdsProgramService.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForTxRdsProgramService.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForTxRdsProgramService.UserFields.Status))));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForTxRdsProgramService	commandCompleteForTxRdsProgramService = ( CommandCompleteForTxRdsProgramService )packet;

			int		i = 0;

			// The i++ chain tests 0, 1 and 2 in order; any other index leaves the packet as it
			// was.
			if ( index == i++ ) 
			{
				commandCompleteForTxRdsProgramService.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Index 1 is the opcode, and editing it throws.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
			else if ( index == i++ ) 
			{
				// The text is parsed as hex into the status value, so "02" stores 2.
				commandCompleteForTxRdsProgramService.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
