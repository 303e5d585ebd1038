/*
 * Turns a read-extended-inquiry-length command-complete packet into four display entries and
 * parses edited hex text back into its fields. The constructor fills the list immediately.
 * UpdateFieldInfoFromPacket builds the entries in a fixed order, and UpdatePacketFromFieldInfo
 * finds the target field by counting through that same order. A new field therefore has to be
 * added at the same position in both methods.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadExtendedInquiryLengthInfo : PacketInfoBase
    {	
        public CommandCompleteForReadExtendedInquiryLengthInfo(CommandCompleteForReadExtendedInquiryLength packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Read Extended Inquiry Length"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForReadExtendedInquiryLength packet = (CommandCompleteForReadExtendedInquiryLength)this.packet;
			// Rebuilding from an empty list keeps positions 0 to 3 fixed on every refresh.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
			// The description counts 0.625 ms slots. For example, 0x0010 is 16 slots, or 10 ms,
			// and 0xFFFF is 65535 slots, about 40.96 s. Unlike the write packet's entry, this one
			// passes empty strings where that entry passes "0000" and "FFFF".
			fieldInfoList.Add(new PacketFieldInfo("Extended_Inquiry_Length", "Extended_Inquiry_Length measured in Number of Baseband slots. Interval Length = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 (default) - 0xFFFF, Time Range: 0 - 40.9 Seconds", 16, FormatValue(packet.UserFields.ExtendedInquiryLength, 16), "", "", "", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForReadExtendedInquiryLength packet = (CommandCompleteForReadExtendedInquiryLength)this.packet;
            // The pre-incremented counter lines up with the add order above: 0 is the count, 1 the
            // opcode, 2 the status and 3 the length. Any other index falls through without effect.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The opcode is the one entry whose first flag is false, and here it is rejected
                // by throwing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // Convert.ToUInt32 with base 16 accepts up to eight hex digits. Longer values
                // throw OverflowException, so "0640" stores 1600 but "100000000" fails.
                packet.UserFields.ExtendedInquiryLength = Convert.ToUInt32(value, 16);
            }
		}
	}
}
