/*
 * Presents an MLME get confirmation for a MAC key table entry as thirteen ordered fields and
 * applies hex edits back to the packet. After the shared header, status and attribute fields come
 * the key entry's id mode, source, index and frame usage, and then a key held as a byte list. The
 * key field's bit width and text are computed from that list's element count. The write-back
 * refills the existing elements in place, two hex characters each, so a rebuild is needed to see
 * the result.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeGetConfirmationMacKeyTableInfo : SELSATRO.Framework.PacketInfoBase
	{
		#region Constructors


		/// <summary>
		/// Builds the field list once from the packet given.
		/// </summary>
		public MlmeGetConfirmationMacKeyTableInfo(MlmeGetConfirmationMacKeyTable packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		#endregion Constructors


		#region Properties


		public override string Name
		{
			get { return "Mlme Get Confirmation Mac Key Table"; }
		}

		public override string DisplayGroup
		{
			get { return "MLME Confirmation Packets"; }
		}

		#endregion Properties


		#region Methods


		public override void UpdateFieldInfoFromPacket()
		{
			MlmeGetConfirmationMacKeyTable p = (MlmeGetConfirmationMacKeyTable)packet;

			// Clearing makes every call a full rebuild, so the Key width follows the list's count
			// at the time of the call.
			fieldInfoList.Clear();

			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid,  8), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode,  8), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status,  8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// PIBAttribute is decoded with the key table lookup and passes "71" in both string
			// slots after the decoded name.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "PIBAttribute\r\n\r\n" + PibattributekeytableInfo.PibattributekeytableToDescription(), 8, FormatValue(p.UserFields.Pibattribute,  8), PibattributekeytableInfo.PibattributekeytableToString(PibattributekeytableInfo.ValueToPibattributekeytable(p.UserFields.Pibattribute)), "71", "71", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(p.UserFields.Pibattributeindex,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "The index within the table of the specified PIB attribute to write. This parameter is valid only for MAC PIB attributes that are tables; it is ignored when accessing PHY PIB attributes", 8, FormatValue(p.UserFields.Pibattributelength,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// IdMode, Source, Index and FrameUsage describe the key entry; only Source is 64 bits
			// and hexadecimal.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("IdMode", "", 8, FormatValue(p.UserFields.Idmode,  8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Source", "", 64, FormatValue(p.UserFields.Source,  64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Index", "", 8, FormatValue(p.UserFields.Index,  8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("FrameUsage", "", 16, FormatValue(p.UserFields.Frameusage,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// Key width is eight bits per element: a 16-element KeyList gives 128 bits, formatted
			// as one hexadecimal string.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Key", "", (p.UserFields.KeyList.Count * 8), FormatValue(p.UserFields.KeyList, p.UserFields.KeyList.Count * 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
		}

		/// <summary>
		/// Positions run from 0 (PacketLength) through 7 (PIBAttributeLength), then 8 IdMode, 9
		/// Source, 10 Index, 11 FrameUsage and 12 Key. packetIndex is pre-incremented in each test,
		/// so index 12 falls through twelve failed comparisons to the Key branch. Larger or
		/// negative indexes change nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MlmeGetConfirmationMacKeyTable p = (MlmeGetConfirmationMacKeyTable)packet;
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
				

							// Index 2 throws every time, so editors must treat Event Code as
							// read-only.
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
				p.UserFields.Idmode =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// ToUInt64 gives Source the sixteen hex digits its 64-bit width needs.
				p.UserFields.Source =  System.Convert.ToUInt64(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Index =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Frameusage =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				
				// The helper gets KeyList.Count. The loop afterwards assumes a result of even
				// length with at most two characters per element; otherwise Substring or the
				// indexer throws.
				value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.KeyList.Count);

				// Parse user fields from the data given
				int counter = 0;
				// Bytes are taken from the front, two characters at a time, into elements 0, 1, 2
				// and so on. For example, "FF00" sets element 0 to 255 and element 1 to 0.
				while (value.Length > 0)
				{
					string singleFieldValue = value.Substring(0, 2);
					value = value.Remove(0, 2);

					// Writing by index keeps KeyList at its existing count; elements beyond the
					// parsed characters keep their previous values.
					p.UserFields.KeyList[counter] = System.Convert.ToUInt32(singleFieldValue, 16);
					counter++;
				}
			}

		}


		#endregion Methods


	} // End class

} // End namespace
