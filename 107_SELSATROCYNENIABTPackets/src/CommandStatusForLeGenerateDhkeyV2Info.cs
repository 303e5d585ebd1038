/*
 * Presents a CommandStatusForLeGenerateDhkeyV2 packet as three field entries and writes edited hex
 * text back by position. Unlike the Command Complete classes, Status comes first, then Num HCI
 * Command Packets, then Command OpCode, and the setter's index chain follows that order. The
 * Status entry's description and decoded text depend on the Status value itself.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandStatusForLeGenerateDhkeyV2Info : Framework.PacketInfoBase
	{

		public CommandStatusForLeGenerateDhkeyV2Info(CommandStatusForLeGenerateDhkeyV2 packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Command Status For Le Generate Dhkey V2" ;
			}
		}
		
		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}
		
		public override void UpdateFieldInfoFromPacket()
		{	
			CommandStatusForLeGenerateDhkeyV2 commandStatusForLeGenerateDhkeyV2 = (CommandStatusForLeGenerateDhkeyV2) packet;
			
			fieldInfoList.Clear();
			// Status selects the decoder. A value of 0x00 uses the command-status helper, 0x01 to
			// 0xFF uses the error-code helper, and anything larger gets a plain entry with no
			// decoded text. For example, 0x0C takes the error-code branch.
			if (commandStatusForLeGenerateDhkeyV2.UserFields.Status == 0x00)
			{
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.CommandStatusInfo.CommandStatusToDescription(),
				8,
				FormatValue(commandStatusForLeGenerateDhkeyV2.UserFields.Status, 8),
				Packets.CommandStatusInfo.CommandStatusToString(Packets.CommandStatusInfo.ValueToCommandStatus(commandStatusForLeGenerateDhkeyV2.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));  
			}
			else if (commandStatusForLeGenerateDhkeyV2.UserFields.Status >= 0x01 && commandStatusForLeGenerateDhkeyV2.UserFields.Status <= 0xFF)
			{
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(commandStatusForLeGenerateDhkeyV2.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(commandStatusForLeGenerateDhkeyV2.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));  
			}
			else
			{
			// This branch is reached only when Status exceeds 0xFF, for example after index 0 is
			// set to "100", which the 8-bit entry width does not prevent.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				"",
				8,
				FormatValue(commandStatusForLeGenerateDhkeyV2.UserFields.Status, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));  
			}
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Num HCI Command Packets",
				"",
				8,
				FormatValue(commandStatusForLeGenerateDhkeyV2.UserFields.NumHciCommandPackets, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Command OpCode",
				Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),
				16,
				FormatValue(commandStatusForLeGenerateDhkeyV2.UserFields.CommandOpcode, 16),
				Packets.CommandOpcodeInfo.CommandOpcodeToString(Packets.CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForLeGenerateDhkeyV2.UserFields.CommandOpcode)),
				"",
				"",
				false,
				true,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	CommandStatusForLeGenerateDhkeyV2 commandStatusForLeGenerateDhkeyV2 = (CommandStatusForLeGenerateDhkeyV2) packet;
        	
        	// Positions: 0 Status, 1 Num HCI Command Packets, 2 Command OpCode, which throws. Any
        	// other index changes nothing.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				commandStatusForLeGenerateDhkeyV2.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandStatusForLeGenerateDhkeyV2.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
            	//CommandOpcode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            
		}

	}
}
