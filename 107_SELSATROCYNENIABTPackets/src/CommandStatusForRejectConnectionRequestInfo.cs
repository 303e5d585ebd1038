/*
 * Builds the editable field view of the Command Status event for Reject Connection Request and
 * applies edits back to the packet by list position. The view has three entries. The Status entry
 * changes its description source with the value, while the opcode is display-only: writing to it
 * throws.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandStatusForRejectConnectionRequestInfo : PacketInfoBase
	{
		public CommandStatusForRejectConnectionRequestInfo(CommandStatusForRejectConnectionRequest packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Status For Reject Connection Request"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForRejectConnectionRequest theCastedPacket = (CommandStatusForRejectConnectionRequest)packet;

			// Rebuilding from an empty list keeps the three entries at positions 0 to 2, whichever
			// Status branch runs.
			fieldInfoList.Clear();


			if (theCastedPacket.UserFields.Status == 0x00)
			{
				fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(theCastedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			}
			else if ((theCastedPacket.UserFields.Status >= 0x01) && (theCastedPacket.UserFields.Status <= 0xFF))
			{
				fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theCastedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			}
			else
			{
				fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			}

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theCastedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theCastedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theCastedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForRejectConnectionRequest theCastedPacket = (CommandStatusForRejectConnectionRequest)packet;
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// Index 2 is the opcode. Any index above 2 falls through every test and leaves the
				// packet untouched.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}
}
