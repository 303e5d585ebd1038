/*
 * Turns the command-complete packet for the LE enhanced transmitter test into three display
 * entries and back. UpdateFieldInfoFromPacket, which the constructor also runs, lists the packet's
 * values as formatted numbers, and the opcode and status are also decoded to names.
 * UpdatePacketFromFieldInfo takes an entry's position and new text and stores the parsed number in
 * the matching packet field.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeEnhancedTransmitterTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public CommandCompleteForLeEnhancedTransmitterTestInfo(CommandCompleteForLeEnhancedTransmitterTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Le Enhanced Transmitter Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeEnhancedTransmitterTest currentPacket = (CommandCompleteForLeEnhancedTransmitterTest)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(currentPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(currentPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(currentPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(currentPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(currentPacket.UserFields.Status)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeEnhancedTransmitterTest currentPacket = (CommandCompleteForLeEnhancedTransmitterTest)packet;
			int count = -1;
			if (index == ++count)
			{
				currentPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			// Index 1 is the opcode: its entry is built with false where the other entries pass
			// true, and any write to it throws. An index of 3 or more matches no branch and
			// returns without changing the packet.
			if (index == ++count)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode"); 
			}
			if (index == ++count)
			{
				currentPacket.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
