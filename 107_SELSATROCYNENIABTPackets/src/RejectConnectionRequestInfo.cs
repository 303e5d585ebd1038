/*
 * Maps the Reject Connection Request command's BD Address and REASON fields to two display
 * entries, decoding the reason through its own ReasonInfo table. Hex edits are written back by
 * position: 0 for the address, 1 for the reason.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class RejectConnectionRequestInfo : PacketInfoBase
	{
		public RejectConnectionRequestInfo(RejectConnectionRequest packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Reject Connection Request"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			RejectConnectionRequest theCastedPacket = (RejectConnectionRequest)packet;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("BD Address", @"BD_ADDR of the Device to reject the connection.", 48, FormatValue(theCastedPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
			// The reason text is recomputed only when this method runs, so a new Reason written at
			// index 1 shows its string after the next rebuild.
			fieldInfoList.Add(new PacketFieldInfo("REASON", RejectConnectionRequest.UserFieldsWrapper.ReasonInfo.ReasonToDescription(), 8, FormatValue(theCastedPacket.UserFields.Reason, 8, false), RejectConnectionRequest.UserFieldsWrapper.ReasonInfo.ReasonToString(RejectConnectionRequest.UserFieldsWrapper.ReasonInfo.ValueToReason(theCastedPacket.UserFields.Reason)), "", "", true, false, false, DataEntryMode.Default));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RejectConnectionRequest theCastedPacket = (RejectConnectionRequest)packet;
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.BdAddress = System.Convert.ToUInt64(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// Reason is declared 8 bits wide but parsed as a 32-bit value, so the parse itself
				// accepts input such as "1FF".
				theCastedPacket.UserFields.Reason = System.Convert.ToUInt32(value, 16);
			}
		}
	}
}
