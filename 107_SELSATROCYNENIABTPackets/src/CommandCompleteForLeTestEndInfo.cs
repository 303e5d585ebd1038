/*
 * Builds the editable view of the command-complete packet for LE Test End, which carries one more
 * field than the other test completions: Number Of Packets, a 16-bit count. The constructor fills
 * the list from the packet. After an edit, UpdatePacketFromFieldInfo parses the text and writes it
 * into the packet field at the same position, 0 to 3.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeTestEndInfo : SELSATRO.Framework.PacketInfoBase
	{
		public CommandCompleteForLeTestEndInfo(CommandCompleteForLeTestEnd packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Le Test End"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeTestEnd currentPacket = (CommandCompleteForLeTestEnd)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(currentPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(currentPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(currentPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(currentPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(currentPacket.UserFields.Status)), "", "", true));
			// This entry takes two trailing true arguments where Num HCI Command Packets and
			// Status take one, and it is still written back through index 3.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Packets", "Number of packets received", 16, FormatValue(currentPacket.UserFields.NumberOfPackets, 16, false), "", "", "", true, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeTestEnd currentPacket = (CommandCompleteForLeTestEnd)packet;
			// Each branch's position must match the order of the Add calls in
			// UpdateFieldInfoFromPacket, because moving one Add shifts every later index.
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
			if (index == ++count)
			{
				// A count of 300 packets is entered as "12C", since 0x12C is 300.
				currentPacket.UserFields.NumberOfPackets = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
