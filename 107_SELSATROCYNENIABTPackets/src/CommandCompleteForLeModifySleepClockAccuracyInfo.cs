/*
 * Presents a CommandCompleteForLeModifySleepClockAccuracy packet as an ordered list of field
 * entries and writes edited text back into the packet. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds the list from the packet, and UpdatePacketFromFieldInfo maps
 * a list position back to a packet field, so both methods must keep the same field order.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeModifySleepClockAccuracyInfo : Framework.PacketInfoBase
	{

		public CommandCompleteForLeModifySleepClockAccuracyInfo(CommandCompleteForLeModifySleepClockAccuracy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Le Modify Sleep Clock Accuracy" ;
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
			CommandCompleteForLeModifySleepClockAccuracy commandCompleteForLeModifySleepClockAccuracy = (CommandCompleteForLeModifySleepClockAccuracy) packet;
			
			// Clearing first makes each rebuild replace the entries rather than append a second
			// set after the packet changes.
			fieldInfoList.Clear();
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Num HCI Command Packets",
				"",
				8,
				FormatValue(commandCompleteForLeModifySleepClockAccuracy.UserFields.NumHciCommandPackets, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// The first flag is false only here and on SubeventCode in these files, which are the
			// fields whose setter throws; the second flag is true on every entry wider than eight
			// bits.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Command OpCode",
				Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),
				16,
				FormatValue(commandCompleteForLeModifySleepClockAccuracy.UserFields.CommandOpcode, 16),
				Packets.CommandOpcodeInfo.CommandOpcodeToString(Packets.CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForLeModifySleepClockAccuracy.UserFields.CommandOpcode)),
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
				FormatValue(commandCompleteForLeModifySleepClockAccuracy.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(commandCompleteForLeModifySleepClockAccuracy.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	CommandCompleteForLeModifySleepClockAccuracy commandCompleteForLeModifySleepClockAccuracy = (CommandCompleteForLeModifySleepClockAccuracy) packet;
        	
        	// Starting at -1 and pre-incrementing in each test numbers the branches 0, 1, 2 in
        	// list order: 0 is Num HCI Command Packets, 1 the opcode, 2 Status, and any other
        	// index changes nothing.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				// The text is parsed as hex, so "1F" stores 31; a non-hex string throws before the
				// assignment, and the field keeps its old value.
				commandCompleteForLeModifySleepClockAccuracy.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
            	//CommandOpcode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
				commandCompleteForLeModifySleepClockAccuracy.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
