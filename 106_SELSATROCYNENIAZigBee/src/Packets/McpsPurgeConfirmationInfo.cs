/*
 * Presents an McpsPurgeConfirmation packet as an ordered list of fields and writes edited hex text
 * back into it. UpdateFieldInfoFromPacket, run once by the constructor, clears the list and
 * rebuilds it from UserFields. It gives protocol, event and status codes readable names through
 * their Info helpers. UpdatePacketFromFieldInfo maps a list position back to a field. The two
 * methods share only the field order, which must stay in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class McpsPurgeConfirmationInfo : PacketInfoBase
	{
		public McpsPurgeConfirmationInfo(McpsPurgeConfirmation packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Mcps Purge Confirmation";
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
			McpsPurgeConfirmation packet = (McpsPurgeConfirmation)this.packet;
			this.fieldInfoList.Clear();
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
			// The false first flag marks the one field the setter refuses; position 2 throws
			// instead of storing.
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
			// Here msduHandle comes before Length, the reverse of the data confirmation, so
			// position 3 is the handle and position 4 the length.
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
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			McpsPurgeConfirmation packet = (McpsPurgeConfirmation)this.packet;
			// Pre-incrementing from -1 gives positions 0 to 5 in Add order; any other index falls
			// through with no change.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
			{
				// Input is base-16 text: "10" stores 16, and text that Convert cannot read as a
				// 32-bit hex number throws.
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
				packet.UserFields.Msduhandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Length = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}
	}
}
