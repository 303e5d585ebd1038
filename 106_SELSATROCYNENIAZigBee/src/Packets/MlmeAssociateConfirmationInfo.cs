/*
 * Presents an MLME associate confirmation packet as an ordered list of formatted, editable fields
 * and writes edits back into the packet. The constructor fills the list at once from the packet's
 * user fields. UpdateFieldInfoFromPacket rebuilds the list in a fixed order, and
 * UpdatePacketFromFieldInfo maps a list position back to the same field by counting through that
 * order. The two methods share only the packet and the list, so a write-back does not change the
 * displayed text until the list is rebuilt.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	public class MlmeAssociateConfirmationInfo : SELSATRO.Framework.PacketInfoBase
	{
		#region Constructors


		/// <summary>
		/// Runs the rebuild once, so the field list reflects the packet as passed in; the casts
		/// below read the packet held by the base.
		/// </summary>
		public MlmeAssociateConfirmationInfo(MlmeAssociateConfirmation packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		#endregion Constructors


		#region Properties


		public override string Name
		{
			get { return "Mlme Associate Confirmation"; }
		}

		/// <summary>
		/// Returns the same group text as the other confirmation info classes shown here, so these
		/// packets are grouped together.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "MLME Confirmation Packets"; }
		}

		#endregion Properties


		#region Methods


		public override void UpdateFieldInfoFromPacket()
		{
			// The cast throws InvalidCastException if the held packet is of another type; the
			// constructor accepts only this type.
			MlmeAssociateConfirmation p = (MlmeAssociateConfirmation)packet;

			// Clearing first makes each call a full rebuild, so repeated calls never append
			// duplicates and positions stay 0 to 9.
			fieldInfoList.Clear();

			// Entry order fixes each field's index in UpdatePacketFromFieldInfo: PacketLength 0,
			// ProtocolID 1, Event Code 2, Length 3, AssocShortAddress 4, and so on through
			// KeyIndex 9. The bit width is also passed to FormatValue.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength,  32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// The decoded name is found by turning the raw number into a ProtocolId value and then
			// into text; the full description table follows after a blank line.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid,  8), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// Event Code is the only entry whose first flag is false, which matches the write-back
			// branch that refuses to set it.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode,  8), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length,  16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AssocShortAddress", "The short device address allocated by the coordinator on successful association. This parameter will be equal to 0xffff if the association attempt was unsuccessful", 16, FormatValue(p.UserFields.Assocshortaddress,  16), "", "0000", "0xFFFF", true, true, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "The status of the association attempt\r\n\r\n" + AssociationStatusInfo.AssociationStatusToDescription(), 8, FormatValue(p.UserFields.Status,  8), AssociationStatusInfo.AssociationStatusToString(AssociationStatusInfo.ValueToAssociationStatus(p.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("SecurityLevel", "The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(p.UserFields.Securitylevel,  8), SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(p.UserFields.Securitylevel)), "0", "7", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(p.UserFields.Keyidmode,  8), "", "0", "3", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
			// KeySource is the only 64-bit field here and the only one in Hexadecimal entry mode;
			// its write-back uses ToUInt64 to match.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(p.UserFields.Keysource,  64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hexadecimal));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(p.UserFields.Keyindex,  8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
		}

		/// <summary>
		/// Pre-increments packetIndex once per test, so the first test compares with 0, the next
		/// with 1, and so on. For example, index 4 fails the tests for 0 to 3 and then sets
		/// Assocshortaddress. An index above 9 or below 0 matches nothing and leaves the packet
		/// unchanged. Each value is parsed as base 16, so "1A" stores 26. Non-hex text throws
		/// FormatException, and more than eight hex digits throws OverflowException.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MlmeAssociateConfirmation p = (MlmeAssociateConfirmation)packet;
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
				

							// Index 2 always throws, so a caller that edits fields must skip Event
							// Code or handle the exception.
							throw new Exception("Tried to set non-settable field EventCode");
						
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Length =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Assocshortaddress =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Status =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Securitylevel =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				p.UserFields.Keyidmode =  System.Convert.ToUInt32(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// Uses ToUInt64 because KeySource can hold up to sixteen hex digits; ToUInt32
				// would overflow past eight.
				p.UserFields.Keysource =  System.Convert.ToUInt64(value, 16);
			}
			else if(index == ++packetIndex)
			{
				// The list is not rebuilt after a write, so call UpdateFieldInfoFromPacket to show
				// the new value in formatted form.
				p.UserFields.Keyindex =  System.Convert.ToUInt32(value, 16);
			}
		}


		#endregion Methods


	} // End class

} // End namespace
