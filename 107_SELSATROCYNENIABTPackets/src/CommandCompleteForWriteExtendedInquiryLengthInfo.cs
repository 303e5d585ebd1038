/*
 * Shows a write-extended-inquiry-length command-complete packet as three ordered entries and
 * writes edited hex back into the packet. The constructor fills the list.
 * UpdatePacketFromFieldInfo depends on the entry order set in UpdateFieldInfoFromPacket to turn an
 * index into a field, so changes must be made in both places.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteExtendedInquiryLengthInfo : PacketInfoBase
    {	
        public CommandCompleteForWriteExtendedInquiryLengthInfo(CommandCompleteForWriteExtendedInquiryLength packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Write Extended Inquiry Length"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWriteExtendedInquiryLength packet = (CommandCompleteForWriteExtendedInquiryLength)this.packet;
			// Rebuilding from an empty list stops repeated refreshes from stacking duplicate
			// entries.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			// This reply carries only count, opcode and status.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWriteExtendedInquiryLength packet = (CommandCompleteForWriteExtendedInquiryLength)this.packet;
            // Pre-increment from -1 makes the chain test positions 0, 1 and 2 in add order. Larger
            // indexes change nothing.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The opcode is the only entry built with false as its first flag, and editing it
                // throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                // Hex parsing: "12" stores 18. Non-hex input throws FormatException.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
		}
	}
}
