/*
 * Presents a set-ecosystem-base-interval command-complete packet as three ordered entries and
 * writes edited hex text back to the packet. The constructor builds the list at once.
 * UpdatePacketFromFieldInfo finds the target field by counting through the same order
 * UpdateFieldInfoFromPacket uses.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForSetEcosystemBaseIntervalInfo : PacketInfoBase
    {	
        public CommandCompleteForSetEcosystemBaseIntervalInfo(CommandCompleteForSetEcosystemBaseInterval packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Set Ecosystem Base Interval"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForSetEcosystemBaseInterval packet = (CommandCompleteForSetEcosystemBaseInterval)this.packet;
			// Clearing first keeps positions 0, 1 and 2 fixed on every rebuild.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			// Status text comes from converting the raw value to an ErrorCodeInfo value and then
			// to its string. The number itself is formatted as 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForSetEcosystemBaseInterval packet = (CommandCompleteForSetEcosystemBaseInterval)this.packet;
            // Each tested condition pre-increments the counter from -1, giving comparisons against
            // 0, 1 and 2. Any other index is ignored.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The opcode entry alone has false as its first flag, and an edit to it is refused
                // by throwing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                // The hex text is stored as typed, so "0C" becomes 12. Invalid hex throws
                // FormatException.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
		}
	}
}
