using System;
using SELSATRO.Framework;		// Needed for PacketBase, PacketInfoBase, PacketFieldInfo

namespace SELSATRO.CYNENIA.ZigBee.Packets {
	/// <summary>
	/// Class for Mlme Disassociate Indication packet info
	/// </summary>
	public class MlmeDisassociateIndicationInfo : PacketInfoBase {
		/// <summary>
		/// Constructor, gets associated packet object and does initial field parse
		/// </summary>
		/// <param name="packet"></param>
		public MlmeDisassociateIndicationInfo(MlmeDisassociateIndication packet)
			: base(packet) {
			// The fields are parsed at construction so the list reflects the packet as soon as the
			// object exists.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Gets a string that identifies the packet's received type
		/// </summary>
		public override string Name {
			get { return "Mlme Disassociate Indication"; }
		}

		/// <summary>
		/// Gets a string that identifies the packet's display group
		/// </summary>
		public override string DisplayGroup {
			get { return "MLME Indication Packets"; }
		}

		/// <summary>
		/// Gets the fields from a packet and puts them in the field list
		/// </summary>
		public override void UpdateFieldInfoFromPacket() {
			// Convenience variable
			MlmeDisassociateIndication p = (MlmeDisassociateIndication)packet;
			// Clearing the list keeps repeated calls from duplicating fields. The order of the
			// entries defines the indices used by UpdatePacketFromFieldInfo.
			fieldInfoList.Clear();

			// Add fields
			fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength, 32, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" +"\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, DataEntryMode.Text));
			// This field is the one marked not settable, and the setter throws at index 2 to
			// match.
			fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length, 16, false), "", "", "", true, true, false, DataEntryMode.Text));
			// The width is 64 bits even though the description speaks of a short address, so the
			// setter uses ToUInt64 for this index.
			fieldInfoList.Add(new PacketFieldInfo("DeviceAddress", "The short device address allocated by the coordinator on successful association. This parameter will be equal to 0xffff if the association attempt was unsuccessful" , 64, FormatValue(p.UserFields.Deviceaddress, 64, false), "", "0000", "0xFFFF", true, true, false, DataEntryMode.Text));
			// The DisassociateReason lookup is nested inside the packet's own UserFieldsWrapper
			// rather than being a shared Info class.
			fieldInfoList.Add(new PacketFieldInfo("DisassociateReason", "The reason for the disassociation" +"\r\n\r\n" + MlmeDisassociateIndication.UserFieldsWrapper.DisassociatereasonInfo.DisassociatereasonToDescription(), 8, FormatValue(p.UserFields.Disassociatereason, 8, false), MlmeDisassociateIndication.UserFieldsWrapper.DisassociatereasonInfo.DisassociatereasonToString(MlmeDisassociateIndication.UserFieldsWrapper.DisassociatereasonInfo.ValueToDisassociatereason(p.UserFields.Disassociatereason)), "00", "FF", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("SecurityLevel", "The security level to be used" +"\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(p.UserFields.Securitylevel, 8, false), SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(p.UserFields.Securitylevel)), "0", "7", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(p.UserFields.Keyidmode, 8, false), "", "0", "3", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(p.UserFields.Keysource, 64, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(p.UserFields.Keyindex, 8, false), "", "", "", true, false, false, DataEntryMode.Text));
		}

		/// <summary>
		/// Updates the packet from a field list modified by the user
		/// </summary>
		/// <param name="index">The index of the field updated</param>
		/// <param name="value">The new value, as a string</param>
		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Convenience variable
			MlmeDisassociateIndication p = (MlmeDisassociateIndication)packet;

			// Update only the corresponding field
			int i = -1;		
			// Each pre-increment of i moves one position down the field list. Inserting a field in
			// the parse method without adding a branch here shifts every later edit onto the wrong
			// field.
			if (index == ++i) { p.UserFields.Packetlength = Convert.ToUInt32(value, 16);								// 0: Packet Length field
			} else if(index == ++i) { p.UserFields.Protocolid = Convert.ToUInt32(value, 16);							// 1: Protocol ID field
			} else if(index == ++i) { throw new System.Exception("Tried to set non-settable field EventCode"); 		// 2: EventCode is not settable
			} else if(index == ++i) { p.UserFields.Length = Convert.ToUInt32(value, 16);								// 3: Length field
			} else if(index == ++i) { p.UserFields.Deviceaddress = Convert.ToUInt64(value, 16);						// 4: DeviceAddress field
			} else if(index == ++i) { p.UserFields.Disassociatereason = Convert.ToUInt32(value, 16);					// 5: DisassociateReason field
			} else if(index == ++i) { p.UserFields.Securitylevel = Convert.ToUInt32(value, 16);						// 6: SecurityLevel field
			} else if(index == ++i) { p.UserFields.Keyidmode = Convert.ToUInt32(value, 16);							// 7: KeyIdMode field
			} else if(index == ++i) { p.UserFields.Keysource = Convert.ToUInt64(value, 16);							// 8: KeySource field
			} else if(index == ++i) { p.UserFields.Keyindex = Convert.ToUInt32(value, 16);								// 9: KeyIndex field
			}
		}
	}
}
