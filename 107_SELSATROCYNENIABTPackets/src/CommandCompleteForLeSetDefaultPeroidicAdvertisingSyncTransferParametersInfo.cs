/*
 * Presents a CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters packet as
 * three field entries (Num HCI Command Packets, Command OpCode and Status) and writes edited hex
 * text back by list position. The constructor builds the list, and the setter's index chain
 * mirrors the order in which UpdateFieldInfoFromPacket adds entries.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParametersInfo : Framework.PacketInfoBase
	{

		public CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParametersInfo(CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Le Set Default Peroidic Advertising Sync Transfer Parameters" ;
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
			CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters = (CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters) packet;
			
			// Clearing keeps exactly three entries after any number of rebuilds.
			fieldInfoList.Clear();
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Num HCI Command Packets",
				"",
				8,
				FormatValue(commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.NumHciCommandPackets, 8),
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
				FormatValue(commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.CommandOpcode, 16),
				Packets.CommandOpcodeInfo.CommandOpcodeToString(Packets.CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.CommandOpcode)),
				"",
				"",
				false,
				true,
				false,
				Framework.DataEntryMode.Default));
			// Status text is derived by turning the raw number into an error code with
			// ValueToErrorCode and rendering it with ErrorCodeToString.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters = (CommandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters) packet;
        	
        	// The pre-increment makes the tests compare against 0, 1 and 2 in turn. Index 1 throws
        	// because the opcode is not writable here, and an index of 3 or more matches nothing
        	// and returns quietly.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
            	//CommandOpcode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
				// Convert parses base 16, so "0C" stores 12; a string that is not valid hex throws
				// and leaves Status unchanged.
				commandCompleteForLeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
