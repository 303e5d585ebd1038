/*
 * Presents a CommandCompleteForLeReadIsoTxSync packet as seven ordered field entries (three common
 * reply fields, then handle, sequence number, time stamp and time offset) and writes edited hex
 * text back into them. The constructor fills the list. The setter's index chain relies on the
 * entry order built in UpdateFieldInfoFromPacket, so the two methods change together.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeReadIsoTxSyncInfo : Framework.PacketInfoBase
	{

		public CommandCompleteForLeReadIsoTxSyncInfo(CommandCompleteForLeReadIsoTxSync packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Le Read Iso Tx Sync" ;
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
			CommandCompleteForLeReadIsoTxSync commandCompleteForLeReadIsoTxSync = (CommandCompleteForLeReadIsoTxSync) packet;
			
			fieldInfoList.Clear();
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Num HCI Command Packets",
				"",
				8,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.NumHciCommandPackets, 8),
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
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.CommandOpcode, 16),
				Packets.CommandOpcodeInfo.CommandOpcodeToString(Packets.CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForLeReadIsoTxSync.UserFields.CommandOpcode)),
				"",
				"",
				false,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(commandCompleteForLeReadIsoTxSync.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// The seventh argument holds "0EFF" and the sixth is left empty. The same pair appears
			// on the handle entry in LeReadIsoTxSyncInfo.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Connection_Handle",
				"",
				16,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.ConnectionHandle, 16),
				"",
				"",
				"0EFF",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Packet_Sequence_Number",
				"The packet sequence number of an SDU",
				16,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.PacketSequenceNumber, 16),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			// This is the only 32-bit field here, so a full eight-digit hex value still fits the
			// ToUInt32 parse in the setter.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Time_Stamp",
				"The timestamp, in microseconds, of an SDU that is identified by the Packet_Sequence_Number.",
				32,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.TimeStamp, 32),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			// The offset is formatted at 24 bits, an odd width next to its 16- and 32-bit
			// neighbours.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Time_Offset",
				"The time offset, in microseconds, that is associated with an SDU identified by the Packet_Sequence_Number.",
				24,
				FormatValue(commandCompleteForLeReadIsoTxSync.UserFields.TimeOffset, 24),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	CommandCompleteForLeReadIsoTxSync commandCompleteForLeReadIsoTxSync = (CommandCompleteForLeReadIsoTxSync) packet;
        	
        	// Positions: 0 Num HCI Command Packets, 1 opcode (throws), 2 Status, 3
        	// Connection_Handle, 4 Packet_Sequence_Number, 5 Time_Stamp, 6 Time_Offset; other
        	// indexes are ignored.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				commandCompleteForLeReadIsoTxSync.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
            	//CommandOpcode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadIsoTxSync.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadIsoTxSync.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeReadIsoTxSync.UserFields.PacketSequenceNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				// "FFFFFFFF" parses to 4294967295, the largest value ToUInt32 accepts, and a ninth
				// significant digit makes Convert throw an OverflowException.
				commandCompleteForLeReadIsoTxSync.UserFields.TimeStamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				// The 24-bit width is not applied to the parsed number, so "1000000" is stored as
				// 16777216.
				commandCompleteForLeReadIsoTxSync.UserFields.TimeOffset = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
