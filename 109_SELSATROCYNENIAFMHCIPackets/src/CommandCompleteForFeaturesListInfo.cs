/*
 * Shows a CommandCompleteForFeaturesList packet as four display fields and writes edited hex
 * values back into its UserFields. Positions 0 to 3 in fieldInfoList line up with the branches of
 * UpdatePacketFromFieldInfo. Reordering the Add calls therefore means reordering the branches too.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForFeaturesListInfo : PacketInfoBase
	{
		public		CommandCompleteForFeaturesListInfo		(	CommandCompleteForFeaturesList		packet	):
			base													(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Features List";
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
			CommandCompleteForFeaturesList	commandCompleteForFeaturesList = ( CommandCompleteForFeaturesList )packet;

			// The list is rebuilt from scratch each time, so it always reflects the packet's
			// current values.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForFeaturesList.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForFeaturesList.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForFeaturesList.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForFeaturesList.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForFeaturesList.UserFields.Status))));
            // The 32-bit mask is read bit by bit as the description text lays out: a value of 0x5
            // sets bits 0 and 2, which means RX and RDS.
            fieldInfoList.Add(new PacketFieldInfo("Feature Mask", "Bit 0: 1 = RX\r\nBit 1: 1 = TX\r\nBit 2: 1 = RDS", 32, FormatValue(commandCompleteForFeaturesList.UserFields.FeatureMask, 32, false), "", "", "", true, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForFeaturesList	commandCompleteForFeaturesList = ( CommandCompleteForFeaturesList )packet;

			int		i = 0;

			// Each i++ runs only after the test before it fails, so index 3 reaches the
			// FeatureMask branch; larger indexes change nothing.
			if ( index == i++ ) 
			{
				commandCompleteForFeaturesList.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Editing index 1, the opcode, throws instead of writing.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
			else if ( index == i++ ) 
			{
				commandCompleteForFeaturesList.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// The value is parsed as hex, so entering 7 sets all three described feature bits.
				commandCompleteForFeaturesList.UserFields.FeatureMask = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
