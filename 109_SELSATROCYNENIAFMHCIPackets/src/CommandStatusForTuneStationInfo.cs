/*
 * Shows a CommandStatusForTuneStation packet as three display fields and writes edited hex values
 * back. As in other command-status wrappers, the order is Status, command packet count, then
 * opcode. UpdatePacketFromFieldInfo tests indexes 0 to 2 in that same order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandStatusForTuneStationInfo : PacketInfoBase
	{
		public		CommandStatusForTuneStationInfo		(	CommandStatusForTuneStation		packet	):
			base											(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Status For Tune Station";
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
			CommandStatusForTuneStation	commandStatusForTuneStation = ( CommandStatusForTuneStation )packet;

			// Rebuilding after a clear keeps Status at index 0 on every refresh.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandStatusForTuneStation.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForTuneStation.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandStatusForTuneStation.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandStatusForTuneStation.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForTuneStation.UserFields.CommandOpcode)), "", "", false, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForTuneStation	commandStatusForTuneStation = ( CommandStatusForTuneStation )packet;

			int		i = 0;

			// Each i++ advances only after a failed test, so index 1 reaches the packet-count
			// branch.
			if ( index == i++ ) 
			{
				commandStatusForTuneStation.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				commandStatusForTuneStation.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Index 2, the opcode, cannot be set and throws.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
		}
	}
}
