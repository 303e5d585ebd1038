/*
 * Presents an MlmeGetConfirmation packet as an ordered list of fields, including the PIB attribute
 * it reports and that attribute's value bytes, and writes edited hex text back into it. The
 * constructor runs UpdateFieldInfoFromPacket, which clears the list and rebuilds it from
 * UserFields. It names protocol, event, status and attribute codes through their Info helpers.
 * UpdatePacketFromFieldInfo takes a list position and parses the text into the matching field, so
 * both methods depend on the same field order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeGetConfirmationInfo : PacketInfoBase
	{
		public MlmeGetConfirmationInfo(MlmeGetConfirmation packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Mlme Get Confirmation";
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
			MlmeGetConfirmation packet = (MlmeGetConfirmation)this.packet;
			// Clearing first means a refresh replaces every entry; the value field's width is read
			// from the list again each time.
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
			// The attribute code is shown both raw and as the name PibattributeToString gives it
			// after ValueToPibattribute converts the number.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"PIBAttribute",
				"PIBAttribute\r\n\r\n" + PibattributeInfo.PibattributeToDescription(),
				8,
				FormatValue(packet.UserFields.Pibattribute, 8, false),
				PibattributeInfo.PibattributeToString(PibattributeInfo.ValueToPibattribute(packet.UserFields.Pibattribute)),
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"PIBAttributeIndex",
				"",
				8,
				FormatValue(packet.UserFields.Pibattributeindex, 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"PIBAttributeLength",
				"The index within the table of the specified PIB attribute to write. This parameter is valid only for MAC PIB attributes that are tables; it is ignored when accessing PHY PIB attributes",
				8,
				FormatValue(packet.UserFields.Pibattributelength, 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			// Width follows the list length: four value bytes give 32 bits, whatever
			// PIBAttributeLength holds.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"PIBAttributeValue",
				"",
				packet.UserFields.PibattributevalueList.Count * 8,
				FormatValue(packet.UserFields.PibattributevalueList, packet.UserFields.PibattributevalueList.Count * 8, false),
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
			MlmeGetConfirmation packet = (MlmeGetConfirmation)this.packet;
			// Branches test positions 0 to 8 in Add order; position 2, Event Code, throws, and an
			// index past 8 is ignored.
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
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Pibattribute = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Pibattributeindex = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				// Storing a new length does not resize PibattributevalueList, so the value field
				// keeps its byte count.
				packet.UserFields.Pibattributelength = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				// After the helper returns, the text is split into two-character pairs that are
				// written over the list from index 0. For example, "01FF" on a 2-byte list stores
				// 0x01 and then 0xFF. The list's size stays the same.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.PibattributevalueList.Count);
				int counter = 0;

				while (value.Length > 0)
				{
					string hexNum = value.Substring(0, 2);
					value = value.Remove(0, 2);
					packet.UserFields.PibattributevalueList[counter] = Convert.ToUInt32(hexNum, 16);
					counter++;
				}
			}
		}
	}
}
