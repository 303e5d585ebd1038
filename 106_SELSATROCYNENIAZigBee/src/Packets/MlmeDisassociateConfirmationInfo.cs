/*
 * Shows an MLME disassociate confirmation packet as eight ordered, formatted fields and writes hex
 * edits back into it. The constructor builds the list once. UpdateFieldInfoFromPacket rebuilds the
 * list from the packet, and UpdatePacketFromFieldInfo finds the field to set by counting positions
 * in the same order, so both methods must list the fields identically. Written values appear in
 * the list only after the next rebuild.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeDisassociateConfirmationInfo : SELSATRO.Framework.PacketInfoBase
	{
		#region Constructors


		/// <summary>
		/// Calls the rebuild once, so the field list matches the packet as given.
		/// </summary>
		public MlmeDisassociateConfirmationInfo(MlmeDisassociateConfirmation packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		#endregion Constructors


		#region Properties


		public override string Name
		{
			get { return "Mlme Disassociate Confirmation"; }
		}

		public override string DisplayGroup
		{
			get { return "MLME Confirmation Packets"; }
		}

		#endregion Properties


		#region Methods


		public override void UpdateFieldInfoFromPacket()
		{
			MlmeDisassociateConfirmation p = (MlmeDisassociateConfirmation)packet;

			// Clearing before adding keeps positions 0 to 7 fixed across repeated rebuilds.
			fieldInfoList.Clear();

			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid,  8), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode,  8), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// Status is decoded with the association status table, the same one the associate
			// confirmation uses.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "The status of the association attempt\r\n\r\n" + AssociationStatusInfo.AssociationStatusToDescription(), 8, FormatValue(p.UserFields.Status,  8), AssociationStatusInfo.AssociationStatusToString(AssociationStatusInfo.ValueToAssociationStatus(p.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// DeviceAddrMode uses a lookup nested in the packet's own UserFieldsWrapper instead of
			// a shared table, and passes "2" and "3" in the two string slots after the decoded
			// name.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DeviceAddrMode", "Addressing mode\r\n\r\n" + MlmeDisassociateConfirmation.UserFieldsWrapper.DeviceaddrmodeInfo.DeviceaddrmodeToDescription(), 8, FormatValue(p.UserFields.Deviceaddrmode,  8), MlmeDisassociateConfirmation.UserFieldsWrapper.DeviceaddrmodeInfo.DeviceaddrmodeToString(MlmeDisassociateConfirmation.UserFieldsWrapper.DeviceaddrmodeInfo.ValueToDeviceaddrmode(p.UserFields.Deviceaddrmode)), "2", "3", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DevicePANId", "PAN ID", 16, FormatValue(p.UserFields.Devicepanid,  16), "", "0000", "0xFFFF", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// DeviceAddress is the only 64-bit, hexadecimal field in this list.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DeviceAddress", "The address of the device to which to send the disassociation command", 64, FormatValue(p.UserFields.Deviceaddress,  64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
		}

		/// <summary>
		/// Positions are 0 PacketLength, 1 ProtocolID, 2 Event Code, 3 Length, 4 Status, 5
		/// DeviceAddrMode, 6 DevicePANId and 7 DeviceAddress. Each test pre-increments packetIndex,
		/// so index 6 fails six tests before it sets Devicepanid. Any index outside 0 to 7 changes
		/// nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MlmeDisassociateConfirmation p = (MlmeDisassociateConfirmation)packet;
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
				

							// Event Code cannot be set: index 2 raises a plain Exception.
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
				// Stores the number as parsed, so "3" stores 3 and "A" stores 10.
				p.UserFields.Deviceaddrmode =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Devicepanid =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// ToUInt64 accepts up to sixteen hex digits, which matches the 64-bit width the
				// list gives DeviceAddress.
				p.UserFields.Deviceaddress =  System.Convert.ToUInt64(value, 16);
			}
		}


		#endregion Methods


	} // End class

} // End namespace
