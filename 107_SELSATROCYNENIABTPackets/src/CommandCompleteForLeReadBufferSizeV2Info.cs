/*
 * Presents a CommandCompleteForLeReadBufferSizeV2 packet as seven ordered field entries and writes
 * edited hex text back into the packet by list position. The constructor builds the list.
 * UpdateFieldInfoFromPacket reads the packet's UserFields into entries, and
 * UpdatePacketFromFieldInfo uses the same positions to pick the field to write. Adding or
 * reordering an entry in one method without the other makes edits land in the wrong field. The
 * four buffer fields take their descriptions and decoded text from helpers nested in the packet's
 * UserFieldsWrapper.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeReadBufferSizeV2Info : Framework.PacketInfoBase
	{

		public CommandCompleteForLeReadBufferSizeV2Info(CommandCompleteForLeReadBufferSizeV2 packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Le Read Buffer Size V2" ;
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
			CommandCompleteForLeReadBufferSizeV2 commandCompleteForLeReadBufferSizeV2 = (CommandCompleteForLeReadBufferSizeV2) packet;
			
			// Rebuilding from an empty list keeps list positions equal to the setter's index
			// numbers.
			fieldInfoList.Clear();
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Num HCI Command Packets",
				"",
				8,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.NumHciCommandPackets, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// The opcode is shown as 16 bits with its decoded name. Its first flag is false,
			// matching the setter, which throws for this position.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Command OpCode",
				Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),
				16,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.CommandOpcode, 16),
				Packets.CommandOpcodeInfo.CommandOpcodeToString(Packets.CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForLeReadBufferSizeV2.UserFields.CommandOpcode)),
				"",
				"",
				false,
				true,
				false,
				Framework.DataEntryMode.Default));
			// The decoded text comes in two steps: ValueToErrorCode turns the raw number into an
			// error code, then ErrorCodeToString renders it, while ErrorCodeToDescription gives
			// the same text for every value.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(commandCompleteForLeReadBufferSizeV2.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// This and the next three entries follow one pattern. The description comes from a
			// per-field Info helper, and the raw value goes through ValueTo… and then …ToString
			// for the decoded text. A 16-bit field sets the second flag, and an 8-bit one leaves
			// it false.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"LE_ACL_Data_Packet_Length",
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.LeAclDataPacketLengthInfo.LeAclDataPacketLengthToDescription(),
				16,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.LeAclDataPacketLength, 16),
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.LeAclDataPacketLengthInfo.LeAclDataPacketLengthToString(Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.LeAclDataPacketLengthInfo.ValueToLeAclDataPacketLength(commandCompleteForLeReadBufferSizeV2.UserFields.LeAclDataPacketLength)),
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Total_Num_LE_Data_Packets",
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumLeDataPacketsInfo.TotalNumLeDataPacketsToDescription(),
				8,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumLeDataPackets, 8),
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumLeDataPacketsInfo.TotalNumLeDataPacketsToString(Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumLeDataPacketsInfo.ValueToTotalNumLeDataPackets(commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumLeDataPackets)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"ISO_Data_Packet_Length",
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.IsoDataPacketLengthInfo.IsoDataPacketLengthToDescription(),
				16,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.IsoDataPacketLength, 16),
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.IsoDataPacketLengthInfo.IsoDataPacketLengthToString(Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.IsoDataPacketLengthInfo.ValueToIsoDataPacketLength(commandCompleteForLeReadBufferSizeV2.UserFields.IsoDataPacketLength)),
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Total_Num_ISO_Data_Packets",
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumIsoDataPacketsInfo.TotalNumIsoDataPacketsToDescription(),
				8,
				FormatValue(commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumIsoDataPackets, 8),
				Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumIsoDataPacketsInfo.TotalNumIsoDataPacketsToString(Packets.CommandCompleteForLeReadBufferSizeV2.UserFieldsWrapper.TotalNumIsoDataPacketsInfo.ValueToTotalNumIsoDataPackets(commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumIsoDataPackets)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	CommandCompleteForLeReadBufferSizeV2 commandCompleteForLeReadBufferSizeV2 = (CommandCompleteForLeReadBufferSizeV2) packet;
        	
        	// Index map, in list order: 0 Num HCI Command Packets, 1 Command OpCode (throws), 2
        	// Status, 3 LE ACL length, 4 total LE packets, 5 ISO length, 6 total ISO packets.
        	// Indexes outside 0–6 fall through every branch and leave the packet unchanged.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				// Values arrive as hex text, so "01" stores 1; invalid hex throws a
				// FormatException from Convert.
				commandCompleteForLeReadBufferSizeV2.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
            	//CommandOpcode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadBufferSizeV2.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				// The parse accepts up to eight hex digits, and the 16-bit width given to the list
				// entry is not applied at this point, so "1FFFF" is stored as 131071.
				commandCompleteForLeReadBufferSizeV2.UserFields.LeAclDataPacketLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumLeDataPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadBufferSizeV2.UserFields.IsoDataPacketLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadBufferSizeV2.UserFields.TotalNumIsoDataPackets = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
