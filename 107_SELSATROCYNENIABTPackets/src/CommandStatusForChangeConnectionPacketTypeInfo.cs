/*
 * Presents the Command Status event for Change Connection Packet Type as three editable field
 * entries: Status first, then Num HCI Command Packets and Command OpCode. Status picks its lookup
 * table by value when the list is built, and UpdatePacketFromFieldInfo writes parsed hex to the
 * field at the same position.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandStatusForChangeConnectionPacketTypeInfo : PacketInfoBase
	{
		public CommandStatusForChangeConnectionPacketTypeInfo(CommandStatusForChangeConnectionPacketType packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Status For Change Connection Packet Type"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForChangeConnectionPacketType theCastedPacket = (CommandStatusForChangeConnectionPacketType)packet;

			fieldInfoList.Clear();


			// A zero status is decoded through CommandStatusInfo, 0x01 to 0xFF through
			// ErrorCodeInfo, and anything else is shown raw with no description. For example, 0x00
			// and 0x0C take the first two branches, and 0x1A0 takes the last.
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
				// The fallback still adds one Status entry, keeping the count at three so list
				// positions match the write indexes.
				fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			}

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theCastedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theCastedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theCastedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForChangeConnectionPacketType theCastedPacket = (CommandStatusForChangeConnectionPacketType)packet;
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				// Status sits at index 0 here, unlike the Command Complete packets where it is
				// index 2. Writing a non-zero value switches its lookup table on the next rebuild.
				theCastedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}
}
