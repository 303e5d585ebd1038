/*
 * Shows an McpsDataRequest packet as an ordered list of fields and writes edited hex text back
 * into the packet. The fields run from the addressing modes and destination, through the security
 * settings, to the MSDU bytes. UpdateFieldInfoFromPacket rebuilds the list from UserFields and
 * decodes addressing modes and security levels to readable names; the constructor runs it once.
 * UpdatePacketFromFieldInfo picks its target by list position, so both methods must keep the same
 * field order. Every field added here has a matching branch in the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class McpsDataRequestInfo : PacketInfoBase
	{
		public McpsDataRequestInfo(McpsDataRequest packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Mcps Data Request";
			}
		}
		public override string DisplayGroup
		{
			get
			{
				return "MCPS Data Packets";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			McpsDataRequest packet = (McpsDataRequest)this.packet;
			// Rebuilding from empty keeps one entry per field, and because the last entry's width
			// is read from the current MSDU list, a rebuild is what makes a new list size show.
			this.fieldInfoList.Clear();
			// The description joins a fixed sentence with the full text from
			// DutaddressmodeToDescription. The value is also passed through ValueToDutaddressmode
			// and DutaddressmodeToString to give its name.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"SrcAddrMode",
				"The source addressing mode for this primitive and subsequent MPDU\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(),
				8,
				FormatValue(packet.UserFields.Srcaddrmode, 8, false),
				DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(packet.UserFields.Srcaddrmode)),
				"00",
				"03",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"DstAddrMode",
				"The destination addressing mode for this primitive and subsequent MPDU\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(),
				8,
				FormatValue(packet.UserFields.Dstaddrmode, 8, false),
				DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(packet.UserFields.Dstaddrmode)),
				"",
				"03",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"DstPANId",
				"The 16-bit PAN identifier of the entity to which the MSDU is being transferred.",
				16,
				FormatValue(packet.UserFields.Dstpanid, 16, false),
				"",
				"0000",
				"0xFFFF",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			// DstAddr is 64 bits wide, so its setter parses with Convert.ToUInt64 rather than
			// ToUInt32; KeySource is handled the same way.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"DstAddr",
				"The individual device address of the entity to which the MSDU is being transferred",
				64,
				FormatValue(packet.UserFields.Dstaddr, 64, false),
				"",
				"",
				"",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"msduLength",
				"The number of octets contained in the MSDU to be transmitted by the MAC sublayer entity.",
				8,
				FormatValue(packet.UserFields.Msdulength, 8, false),
				"",
				"",
				"FF",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"msduHandle",
				"The handle associated with the MSDU to be transmitted by the MAC sublayer entity",
				8,
				FormatValue(packet.UserFields.Msduhandle, 8, false),
				"",
				"00",
				"FF",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"TxOptions",
				"The 3 bits (b0, b1, b2) indicate the transmission options for this MSDU",
				8,
				FormatValue(packet.UserFields.Txoptions, 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"SecurityLevel",
				"The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(),
				8,
				FormatValue(packet.UserFields.Securitylevel, 8, false),
				SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(packet.UserFields.Securitylevel)),
				"0",
				"7",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"KeyIdMode",
				"The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00",
				8,
				FormatValue(packet.UserFields.Keyidmode, 8, false),
				"",
				"0",
				"3",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"KeySource",
				"The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00",
				64,
				FormatValue(packet.UserFields.Keysource, 64, false),
				"",
				"",
				"",
				true,
				true,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			this.fieldInfoList.Add(new PacketFieldInfo(
				"KeyIndex",
				"The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00",
				8,
				FormatValue(packet.UserFields.Keyindex, 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
			// Width comes from the list length, not from msduLength: a list of 3 bytes gives 24
			// bits, even if msduLength holds another number.
			this.fieldInfoList.Add(new PacketFieldInfo(
				"MSDUData",
				"MSDU data based on msduLength",
				packet.UserFields.MsdudataList.Count * 8,
				FormatValue(packet.UserFields.MsdudataList, packet.UserFields.MsdudataList.Count * 8, false),
				"",
				"",
				"",
				true,
				false,
				false,
				SELSATRO.Framework.DataEntryMode.ASCII));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			McpsDataRequest packet = (McpsDataRequest)this.packet;
			int fieldIndex = -1;

			if (index == ++fieldIndex)
			{
				// Values are read as base-16 text, so "03" stores 3; non-hex text, or a value
				// beyond the target type, makes Convert throw before the field changes.
				packet.UserFields.Srcaddrmode = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Dstaddrmode = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Dstpanid = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Dstaddr = Convert.ToUInt64(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				// Setting msduLength only stores the number; it does not resize MsdudataList, so
				// the MSDUData field keeps its old byte count.
				packet.UserFields.Msdulength = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Msduhandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Txoptions = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Keysource = Convert.ToUInt64(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				packet.UserFields.Keyindex = Convert.ToUInt32(value, 16);
			}
			else if (index == ++fieldIndex)
			{
				// The helper's result is used two characters at a time, each pair written over the
				// next list element from index 0. For example, "0A1B" on a 2-byte list stores 0x0A
				// at [0] and 0x1B at [1]. The list is neither grown nor shrunk here.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.MsdudataList.Count);
				int counter = 0;

				while (value.Length > 0)
				{
					string hexNum = value.Substring(0, 2);
					value = value.Remove(0, 2);
					packet.UserFields.MsdudataList[counter] = Convert.ToUInt32(hexNum, 16);
					counter++;
				}
			}
		}
	}
}
