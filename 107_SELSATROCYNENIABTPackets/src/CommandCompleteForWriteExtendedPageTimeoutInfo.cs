/*
 * Turns a write-extended-page-timeout command-complete packet into three ordered display entries
 * and writes edited hex text back. The constructor populates the list at once.
 * UpdatePacketFromFieldInfo reuses the order from UpdateFieldInfoFromPacket to locate the field
 * for an index, so the two methods must stay in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteExtendedPageTimeoutInfo : PacketInfoBase
    {	
        public CommandCompleteForWriteExtendedPageTimeoutInfo(CommandCompleteForWriteExtendedPageTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Write Extended Page Timeout"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWriteExtendedPageTimeout packet = (CommandCompleteForWriteExtendedPageTimeout)this.packet;
			// The clear keeps each rebuild at exactly three entries, at positions 0 to 2.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			// Only count, opcode and status are shown for this reply.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWriteExtendedPageTimeout packet = (CommandCompleteForWriteExtendedPageTimeout)this.packet;
            // Counting up from -1 tests positions 0, 1 and 2 in add order. An index outside that
            // range leaves the packet unchanged.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // Only the opcode entry has false as its first flag, and only its branch throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                // The hex text becomes the stored number, so "3E" stores 62. Invalid hex throws
                // FormatException.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
		}
	}
}
