/*
 * Maps an MLME get confirmation that carries a beacon payload attribute to nine ordered fields for
 * display and editing. The last field is a variable-length byte list. Its bit width and formatted
 * text come from the list's element count, so its size follows the packet instead of a constant.
 * The rebuild and the write-back walk the fields in the same order, and the write-back fills the
 * byte list element by element without changing its length.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeGetConfirmationBeaconPayloadInfo : SELSATRO.Framework.PacketInfoBase
	{
		#region Constructors


		/// <summary>
		/// Builds the field list right away, with the byte list sized by its current count.
		/// </summary>
		public MlmeGetConfirmationBeaconPayloadInfo(MlmeGetConfirmationBeaconPayload packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		#endregion Constructors


		#region Properties


		public override string Name
		{
			get { return "Mlme Get Confirmation Beacon Payload"; }
		}

		public override string DisplayGroup
		{
			get { return "MLME Confirmation Packets"; }
		}

		#endregion Properties


		#region Methods


		public override void UpdateFieldInfoFromPacket()
		{
			MlmeGetConfirmationBeaconPayload p = (MlmeGetConfirmationBeaconPayload)packet;

			// Rebuilding from scratch on each call also picks up any change in the payload list's
			// count.
			fieldInfoList.Clear();

			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid,  8), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode,  8), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// Status is decoded with the general error code table, whereas the association
			// confirmations use the association status table.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status,  8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// PIBAttribute passes "45" in both string slots after its decoded name; the device and
			// key table variants follow the same pattern with their own numbers.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "PIBAttribute\r\n\r\n" + PibattributebeaconpayloadInfo.PibattributebeaconpayloadToDescription(), 8, FormatValue(p.UserFields.Pibattribute,  8), PibattributebeaconpayloadInfo.PibattributebeaconpayloadToString(PibattributebeaconpayloadInfo.ValueToPibattributebeaconpayload(p.UserFields.Pibattribute)), "45", "45", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(p.UserFields.Pibattributeindex,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "The index within the table of the specified PIB attribute to write. This parameter is valid only for MAC PIB attributes that are tables; it is ignored when accessing PHY PIB attributes", 8, FormatValue(p.UserFields.Pibattributelength,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// Width is eight bits per list element. For example, a 5-element payload list gives 40
			// bits, and its whole content is formatted as one hexadecimal value.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeValue", "", (p.UserFields.PibattributevalueList.Count * 8), FormatValue(p.UserFields.PibattributevalueList, p.UserFields.PibattributevalueList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
		}

		/// <summary>
		/// The index is the position in fieldInfoList. Each ++packetIndex advances one position, so
		/// adding, removing or reordering a branch here without doing the same above misroutes
		/// every later edit. Values arrive as hex (the field editor turns a Decimal entry into hex),
		/// and Convert throws FormatException on non-hex text.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MlmeGetConfirmationBeaconPayload p = (MlmeGetConfirmationBeaconPayload)packet;
			// Starts at -1 so the first pre-increment compares index with 0.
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
				

							// Index 2 always throws; the other eight positions can be written.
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
				
				// The helper receives the element count. After it returns, the loop below needs a
				// string of even length with at most two characters per element, or Substring or
				// the list indexer throws.
				value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.PibattributevalueList.Count);

				// Parse user fields from the data given
				int counter = 0;
				// Each pass takes two hex characters off the front into one element, so bytes fill
				// from element 0 upward. For example, "0A1B" sets element 0 to 10 and element 1 to
				// 27; elements past the string's end are not touched.
				while (value.Length > 0)
				{
					string singleFieldValue = value.Substring(0, 2);
					value = value.Remove(0, 2);

					// Assigning by index never grows the list, so the payload keeps the length the
					// packet already had.
					p.UserFields.PibattributevalueList[counter] = System.Convert.ToUInt32(singleFieldValue, 16);
					counter++;
				}
			}

		}


		#endregion Methods


	} // End class

} // End namespace
