/*
 * Shows a CommandStatusForDoCalibration packet as three display fields and writes edited hex
 * values back. Unlike the command-complete wrappers, Status comes first here: index 0 is Status, 1
 * the command packet count and 2 the opcode. The branch order in UpdatePacketFromFieldInfo follows
 * that layout.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandStatusForDoCalibrationInfo : PacketInfoBase
	{
		public		CommandStatusForDoCalibrationInfo		(	CommandStatusForDoCalibration		packet	):
			base													(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Status For Do Calibration";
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
			CommandStatusForDoCalibration	commandStatusForDoCalibration = ( CommandStatusForDoCalibration )packet;

			// Status is added first, so it takes index 0; the editing branches depend on this
			// position.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandStatusForDoCalibration.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForDoCalibration.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandStatusForDoCalibration.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandStatusForDoCalibration.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForDoCalibration.UserFields.CommandOpcode)), "", "", false, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForDoCalibration	commandStatusForDoCalibration = ( CommandStatusForDoCalibration )packet;

			int		i = 0;

			// The first test matches index 0, which is Status in this layout, not the packet
			// count.
			if ( index == i++ ) 
			{
				commandStatusForDoCalibration.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				commandStatusForDoCalibration.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Index 2 is the opcode here, and editing it throws.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
		}
	}
}
