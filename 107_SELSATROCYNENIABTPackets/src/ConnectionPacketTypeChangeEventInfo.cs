/*
 * Shows the Connection Packet Type Change event as Status, Connection Handle and Packet Type
 * entries and writes hex edits back to those fields in that order. Packet Type chooses how its
 * value is described by numeric range each time the list is rebuilt. A written value can therefore
 * move it between the ACL and synchronous lookup tables.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ConnectionPacketTypeChangeEventInfo : PacketInfoBase
	{
		public ConnectionPacketTypeChangeEventInfo(ConnectionPacketTypeChangeEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Connection Packet Type Change Event"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			ConnectionPacketTypeChangeEvent theCastedPacket = (ConnectionPacketTypeChangeEvent)packet;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theCastedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// The 0x0000-0x0EFF range appears only in the description text; neither this method
			// nor the write path checks it.
			fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(theCastedPacket.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false, DataEntryMode.Default));

			// Ranges are tested in order. 0x0008 falls in 0x0000-0x001F and uses the ACL table,
			// 0x0040 falls in 0x0020-0x00E0 and uses the synchronous table, and 0xCC18 falls in
			// 0x0100-0xFFFF and uses the ACL table again.
			if ((theCastedPacket.UserFields.PacketType >= 0x0000) && (theCastedPacket.UserFields.PacketType <= 0x001F))
			{
				fieldInfoList.Add(new PacketFieldInfo("Packet Type", AclPacketTypeInfo.AclPacketTypeToDescription(), 16, FormatValue(theCastedPacket.UserFields.PacketType, 16, false), AclPacketTypeInfo.AclPacketTypeToString(AclPacketTypeInfo.ValueToAclPacketType(theCastedPacket.UserFields.PacketType)), "", "", true, true, false, DataEntryMode.Default));
			}
			else if ((theCastedPacket.UserFields.PacketType >= 0x0020) && (theCastedPacket.UserFields.PacketType <= 0x00E0))
			{
				fieldInfoList.Add(new PacketFieldInfo("Packet Type", SynchronousPacketTypeInfo.SynchronousPacketTypeToDescription(), 16, FormatValue(theCastedPacket.UserFields.PacketType, 16, false), SynchronousPacketTypeInfo.SynchronousPacketTypeToString(SynchronousPacketTypeInfo.ValueToSynchronousPacketType(theCastedPacket.UserFields.PacketType)), "", "", true, true, false, DataEntryMode.Default));
			}
			else if ((theCastedPacket.UserFields.PacketType >= 0x0100) && (theCastedPacket.UserFields.PacketType <= 0xFFFF))
			{
				fieldInfoList.Add(new PacketFieldInfo("Packet Type", AclPacketTypeInfo.AclPacketTypeToDescription(), 16, FormatValue(theCastedPacket.UserFields.PacketType, 16, false), AclPacketTypeInfo.AclPacketTypeToString(AclPacketTypeInfo.ValueToAclPacketType(theCastedPacket.UserFields.PacketType)), "", "", true, true, false, DataEntryMode.Default));
			}
			else
			{
				// Values from 0x00E1 to 0x00FF, or above 0xFFFF, land here and are shown raw with
				// no description; 0x00F0 is one example.
				fieldInfoList.Add(new PacketFieldInfo("Packet Type", "", 16, FormatValue(theCastedPacket.UserFields.PacketType, 16, false), "", "", "", true, true, false, DataEntryMode.Default));
			}
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ConnectionPacketTypeChangeEvent theCastedPacket = (ConnectionPacketTypeChangeEvent)packet;
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// The handle is parsed like the other fields, with no range check, so 0x0F00 is
				// stored as given.
				theCastedPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.PacketType = System.Convert.ToUInt32(value, 16);
			}
		}
	}
}
