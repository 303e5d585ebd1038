/*
 * Presents the command-complete packet for the LE enhanced receiver test as an editable list of
 * three fields: Num HCI Command Packets, Command OpCode and Status. The constructor fills the list
 * at once. UpdateFieldInfoFromPacket rebuilds it from the packet, and UpdatePacketFromFieldInfo
 * writes one edited entry back, choosing the packet field by its position in that list, so both
 * methods must keep the same order.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeEnhancedReceiverTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public CommandCompleteForLeEnhancedReceiverTestInfo(CommandCompleteForLeEnhancedReceiverTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Le Enhanced Receiver Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeEnhancedReceiverTest currentPacket = (CommandCompleteForLeEnhancedReceiverTest)packet;
			// Clearing first lets repeated calls rebuild the list rather than append a second copy
			// of each entry.
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(currentPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(currentPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(currentPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(currentPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(currentPacket.UserFields.Status)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeEnhancedReceiverTest currentPacket = (CommandCompleteForLeEnhancedReceiverTest)packet;
			// Starting at -1 and pre-incrementing makes the first test compare index with 0, the
			// second with 1, and so on.
			int count = -1;
			if (index == ++count)
			{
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
