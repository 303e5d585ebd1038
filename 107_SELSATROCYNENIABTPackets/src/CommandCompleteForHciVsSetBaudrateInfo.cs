/*
 * Builds the editable field list for a baudrate command-complete packet (NumHciCommandPackets,
 * CommandOpcode, Status) and writes edited hex text back into the packet's UserFields. The
 * constructor fills the list at once. The add order in UpdateFieldInfoFromPacket is the index that
 * UpdatePacketFromFieldInfo matches on, so the two must stay in step.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForHciVsSetBaudrateInfo : PacketInfoBase
	{	
		public CommandCompleteForHciVsSetBaudrateInfo(CommandCompleteForHciVsSetBaudrate packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Hci Vs Set Baudrate";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForHciVsSetBaudrate packetObj = (CommandCompleteForHciVsSetBaudrate)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
			// The same width, 16 here and 8 for the other entries, goes both to the field and to
			// FormatValue.
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForHciVsSetBaudrate packetObj = (CommandCompleteForHciVsSetBaudrate)this.packet;

			int tempIndex = -1;

			// Index 0 sets the count, index 1 always throws, and index 2 sets Status. Any other
			// index falls through without a change.
			if (index == ++tempIndex)
				packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++tempIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
			
			// This method does not rebuild fieldInfoList, so the shown text reflects an edit only
			// after UpdateFieldInfoFromPacket runs again.
			return;
		}
	}
}
