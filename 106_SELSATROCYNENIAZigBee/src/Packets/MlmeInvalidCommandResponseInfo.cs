/*
 * Presents an MlmeInvalidCommandResponse packet as five ordered fields: packet length, protocol
 * ID, event code, payload length and status. It writes edited hex text back into all of them
 * except the event code. UpdateFieldInfoFromPacket, run by the constructor, clears the list and
 * rebuilds it from UserFields with readable names for coded values. UpdatePacketFromFieldInfo maps
 * a list position back to the field in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeInvalidCommandResponseInfo : PacketInfoBase
	{
		public MlmeInvalidCommandResponseInfo(MlmeInvalidCommandResponse packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Mlme Invalid Command Response";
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
			MlmeInvalidCommandResponse packet = (MlmeInvalidCommandResponse)this.packet;
			// Clearing first keeps exactly five entries after each refresh instead of appending
			// copies.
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
			// This is the one entry with false as its first flag, matching the position the setter
			// rejects.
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
				"Status",
				"Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(),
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
			MlmeInvalidCommandResponse packet = (MlmeInvalidCommandResponse)this.packet;
			// Positions 0 to 4 match the Add order; index 2 throws because Event Code cannot be
			// set, and any other index does nothing.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
			{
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
				// The status text is parsed as base 16, so "E8" stores 232; unreadable text makes
				// Convert throw.
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}
	}
}
