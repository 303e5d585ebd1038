/*
 * Presents an McpsDataConfirmation packet as an ordered list of fields and writes edited hex text
 * back into it. The constructor fills the list at once. UpdateFieldInfoFromPacket rebuilds the
 * list from the packet's UserFields, showing coded values beside the names that the
 * ProtocolIdInfo, CommandOpcodeInfo and ErrorCodeInfo helpers give them. UpdatePacketFromFieldInfo
 * maps a list position back to the same field. The two methods are linked only by field order, so
 * an entry added, removed or moved in one must be matched in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class McpsDataConfirmationInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the field list straight away, so a caller can read it without first calling
		/// UpdateFieldInfoFromPacket.
		/// </summary>
		public McpsDataConfirmationInfo(McpsDataConfirmation packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Mcps Data Confirmation";
			}
		}
		public override string DisplayGroup
		{
			get
			{
				return "MLME Confirmation Packets";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			McpsDataConfirmation packet = (McpsDataConfirmation)this.packet;
			// Clearing first makes each call a full rebuild; without it, repeated refreshes would
			// append duplicate entries.
			this.fieldInfoList.Clear();
			// Each entry carries the field's width in bits, here 32, and the same width is passed
			// to FormatValue for the shown value.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"PacketLength",
				"",
				32,
				FormatValue(packet.UserFields.Packetlength, 32, false),
				"",
				"",
				"",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"ProtocolID",
				"ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(),
				8,
				FormatValue(packet.UserFields.Protocolid, 8, false),
				ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)),
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			// Event Code is the only entry built with false as its first flag, and it is the
			// position the setter refuses.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"Event Code",
				CommandOpcodeInfo.CommandOpcodeToDescription(),
				8,
				FormatValue(packet.UserFields.EventCode, 8, false),
				CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)),
				"",
				"",
				false,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"Length",
				"Payload Length",
				16,
				FormatValue(packet.UserFields.Length, 16, false),
				"",
				"",
				"",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"msduHandle",
				"",
				8,
				FormatValue(packet.UserFields.Msduhandle, 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"Status",
				ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(packet.UserFields.Status, 8, false),
				ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"Timestamp",
				"",
				32,
				FormatValue(packet.UserFields.Timestamp, 32, false),
				"",
				"",
				"",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			McpsDataConfirmation packet = (McpsDataConfirmation)this.packet;
			// Starting at -1 and pre-incrementing makes the branches test index 0, 1, 2 and so on,
			// the order of the Add calls above; an index past the last branch changes nothing.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
			{
				// Input is parsed as base-16 text, so "1F" stores 31; text that is not hex, or is
				// too large for 32 bits, makes Convert throw and leaves the field as it was.
				packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				throw new Exception("Tried to set non-settable field EventCode");
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Length = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Msduhandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Timestamp = Convert.ToUInt32(value, 16);
			}
		}
	}
}
