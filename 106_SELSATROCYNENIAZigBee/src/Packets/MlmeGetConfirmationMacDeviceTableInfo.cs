/*
 * Lays out an MLME get confirmation for a MAC device table entry as fourteen ordered fields. The
 * common header, status and attribute fields come first, followed by the entry's PAN id, short and
 * extended addresses, frame counter, flags and key table index. UpdateFieldInfoFromPacket rebuilds
 * the whole list from the packet, and UpdatePacketFromFieldInfo takes a list position and hex text
 * and stores the parsed number in the matching user field. Both depend on the same fixed order,
 * and only a rebuild brings written values back into the list.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeGetConfirmationMacDeviceTableInfo : SELSATRO.Framework.PacketInfoBase
	{
		#region Constructors


		/// <summary>
		/// Fills the field list once at construction from the packet supplied.
		/// </summary>
		public MlmeGetConfirmationMacDeviceTableInfo(MlmeGetConfirmationMacDeviceTable packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		#endregion Constructors


		#region Properties


		public override string Name
		{
			get { return "Mlme Get Confirmation Mac Device Table"; }
		}

		public override string DisplayGroup
		{
			get { return "MLME Confirmation Packets"; }
		}

		#endregion Properties


		#region Methods


		public override void UpdateFieldInfoFromPacket()
		{
			MlmeGetConfirmationMacDeviceTable p = (MlmeGetConfirmationMacDeviceTable)packet;

			// Clearing before adding keeps the list at exactly fourteen entries, whatever it held
			// before.
			fieldInfoList.Clear();

			// The first four entries repeat the header layout of the other confirmation classes
			// shown here, so positions 0 to 3 mean the same fields in each.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid,  8), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode,  8), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status,  8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// PIBAttribute is decoded with the device table lookup and passes "73" in both string
			// slots after its decoded name.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "PIBAttribute\r\n\r\n" + PibattributedevicetableInfo.PibattributedevicetableToDescription(), 8, FormatValue(p.UserFields.Pibattribute,  8), PibattributedevicetableInfo.PibattributedevicetableToString(PibattributedevicetableInfo.ValueToPibattributedevicetable(p.UserFields.Pibattribute)), "73", "73", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(p.UserFields.Pibattributeindex,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "The index within the table of the specified PIB attribute to write. This parameter is valid only for MAC PIB attributes that are tables; it is ignored when accessing PHY PIB attributes", 8, FormatValue(p.UserFields.Pibattributelength,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// The remaining entries describe the table entry itself: PanID and ShortAddress are 16
			// bits, and ExtAddress is 64 bits in hex.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PanID", "", 16, FormatValue(p.UserFields.Panid,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ShortAddress", "", 16, FormatValue(p.UserFields.Shortaddress,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ExtAddress", "", 64, FormatValue(p.UserFields.Extaddress,  64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
			// FrameCounter is 32 bits wide, so its write-back fits ToUInt32 exactly.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("FrameCounter", "", 32, FormatValue(p.UserFields.Framecounter,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Flags", "", 16, FormatValue(p.UserFields.Flags,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyTableIndex", "", 8, FormatValue(p.UserFields.Keytableindex,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
		}

		/// <summary>
		/// Positions 0 (PacketLength) to 7 (PIBAttributeLength) are as in the other confirmations,
		/// followed by 8 PanID, 9 ShortAddress, 10 ExtAddress, 11 FrameCounter, 12 Flags and 13
		/// KeyTableIndex. Each test pre-increments packetIndex, so an index of 14 or more runs
		/// through every test and sets nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MlmeGetConfirmationMacDeviceTable p = (MlmeGetConfirmationMacDeviceTable)packet;
			int packetIndex = -1;

			if(index == ++packetIndex)
			{
				p.UserFields.Packetlength =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Protocolid =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				

							// Position 2 is read-only and raises an Exception instead of ignoring
							// the value.
							throw new Exception("Tried to set non-settable field EventCode");
						
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Length =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Status =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Pibattribute =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Pibattributeindex =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Pibattributelength =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Panid =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Shortaddress =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// ExtAddress is parsed with ToUInt64 so all sixteen hex digits of a 64-bit value
				// fit; "FFFFFFFFFFFFFFFF" is the largest value accepted.
				p.UserFields.Extaddress =  System.Convert.ToUInt64(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// Nine or more hex digits overflow ToUInt32 and throw OverflowException;
				// "FFFFFFFF" is the largest frame counter accepted.
				p.UserFields.Framecounter =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Flags =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// This is the last position. The field list still shows the old text until
				// UpdateFieldInfoFromPacket runs again.
				p.UserFields.Keytableindex =  System.Convert.ToUInt32(value, 16);
			}
		}


		#endregion Methods


	} // End class

} // End namespace
