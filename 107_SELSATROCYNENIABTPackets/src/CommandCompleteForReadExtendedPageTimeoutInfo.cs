/*
 * Presents a read-extended-page-timeout command-complete packet as four ordered entries and writes
 * edited hex text back to the matching packet field. The constructor calls
 * UpdateFieldInfoFromPacket so the list is ready at once. UpdatePacketFromFieldInfo relies on the
 * entry order built there to turn a list index back into a field. Adding, removing or reordering
 * an entry must be mirrored in both methods.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadExtendedPageTimeoutInfo : PacketInfoBase
    {	
        public CommandCompleteForReadExtendedPageTimeoutInfo(CommandCompleteForReadExtendedPageTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Read Extended Page Timeout"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForReadExtendedPageTimeout packet = (CommandCompleteForReadExtendedPageTimeout)this.packet;
			// The clear-then-add pattern keeps each entry's list position stable across refreshes.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
			// Per the description, N slots of 0.625 ms each: 0x0640 is 1600 slots, or 1000 ms, and
			// 0xFFFF gives about 40.96 s. No "0000"/"FFFF" strings are passed here, unlike the
			// write packet's entry.
			fieldInfoList.Add(new PacketFieldInfo("Extended_Page_Timeout", "Extended Page Timeout measured in Number of Baseband slots. Interval Length = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 (default) - 0xFFFF, Time Range: 0 - 40.9 Seconds", 16, FormatValue(packet.UserFields.ExtendedPageTimeout, 16), "", "", "", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForReadExtendedPageTimeout packet = (CommandCompleteForReadExtendedPageTimeout)this.packet;
            // Indexes 0 to 3 are tried in the order the entries were added. An unmatched index
            // leaves the packet as it was.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The opcode entry is built with false as its first flag, and an edit to it is
                // refused by throwing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The text is read as hex, so "0640" stores 1600. Non-hex text throws
                // FormatException, and more than eight digits throws OverflowException.
                packet.UserFields.ExtendedPageTimeout = Convert.ToUInt32(value, 16);
            }
		}
	}
}
