/*
 * Exposes the Link Key Request Negative Reply command's single BD Address as one 48-bit display
 * entry and writes a hex edit at position 0 back to the packet.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets

{
	public class LinkKeyRequestNegativeReplyInfo : PacketInfoBase
	{
		public LinkKeyRequestNegativeReplyInfo(LinkKeyRequestNegativeReply packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Link Key Request Negative Reply"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			LinkKeyRequestNegativeReply theCastedPacket = (LinkKeyRequestNegativeReply)packet;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("BD Address", @"BD_ADDR of the Device of which the Link Key is for.", 48, FormatValue(theCastedPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LinkKeyRequestNegativeReply theCastedPacket = (LinkKeyRequestNegativeReply)packet;
			int currentIndex = -1;

			// Only index 0 is handled; any other index leaves the address unchanged. Text that is
			// not hex throws FormatException from the parse.
			if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.BdAddress = System.Convert.ToUInt64(value, 16);
			}
		}
	}
}
