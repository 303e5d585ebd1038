/*
 * Shows the command-complete packet for the LE receiver test as three named fields, in the order
 * UpdatePacketFromFieldInfo expects: entry 0 is Num HCI Command Packets, 1 the unwritable Command
 * OpCode and 2 the Status. The Status entry keeps the raw value and also a name looked up through
 * ErrorCodeInfo.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeReceiverTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public CommandCompleteForLeReceiverTestInfo(CommandCompleteForLeReceiverTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Le Receiver Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeReceiverTest currentPacket = (CommandCompleteForLeReceiverTest)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(currentPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(currentPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(currentPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(currentPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(currentPacket.UserFields.Status)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeReceiverTest currentPacket = (CommandCompleteForLeReceiverTest)packet;
			int count = -1;
			if (index == ++count)
			{
				// Text is read as hexadecimal, so "0A" stores 10. Text that is not hex throws a
				// FormatException, and a number above 0xFFFFFFFF throws an OverflowException. The
				// result is not limited to the 8-bit width shown for the entry.
				currentPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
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
