using System;
using SELSATRO.Framework;		// Needed for PacketBase, PacketInfoBase, PacketFieldInfo

namespace SELSATRO.CYNENIA.ZigBee.Packets {
	/// <summary>
	/// Class for Mlme comm status packet info
	/// </summary>
	public class MlmeCommStatusInfo : PacketInfoBase {
		/// <summary>
		/// Constructor, gets associated packet object and does initial field parse
		/// </summary>
		/// <param name="packet"></param>
		public MlmeCommStatusInfo(MlmeCommStatus packet)
			: base(packet) {
			// The field list is built here so it is filled before any caller reads it; the base
			// constructor has already stored the packet that the parse casts back to
			// MlmeCommStatus.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Gets a string that identifies the packet's received type
		/// </summary>
		public override string Name {
			get { return "Mlme Comm Status"; }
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
			MlmeCommStatus p = (MlmeCommStatus)packet;
			// The list is cleared first so each re-parse replaces the fields rather than appending
			// to them. The order of the additions below must match the index order in
			// UpdatePacketFromFieldInfo, or an edit will land in the wrong packet field.
			fieldInfoList.Clear();

			// Add fields
			fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength, 32, false), "", "", "", true, true, false, DataEntryMode.Text));
			// The display text comes from the numeric value through ValueToProtocolId, so a value
			// with no matching entry shows whatever that lookup returns for an unknown value.
			fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" +"\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, DataEntryMode.Text));
			// This is the only field constructed with false in the eighth argument.
			// UpdatePacketFromFieldInfo throws for index 2, so the two places must stay in
			// agreement.
			fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length, 16, false), "", "", "", true, true, false, DataEntryMode.Text));
			// The range strings are written in two styles here, "0000" and "0xFFFF". Both are kept
			// exactly as they appear.
			fieldInfoList.Add(new PacketFieldInfo("PANId", "The 16-bit PAN identifier of the device from which the frame was received or to which the frame was being sent." , 16, FormatValue(p.UserFields.Panid, 16, false), "", "0000", "0xFFFF", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("SrcAddrMode", "The source addressing mode for this primitive and subsequent MPDU" +"\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(), 8, FormatValue(p.UserFields.Srcaddrmode, 8, false), DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(p.UserFields.Srcaddrmode)), "", "03", true, false, false, DataEntryMode.Text));
			// This is a 64-bit field, so the setter parses it with ToUInt64. A 32-bit conversion
			// would throw on values above FFFFFFFF.
			fieldInfoList.Add(new PacketFieldInfo("SrcAddr", "The individual device address of the entity from which the frame causing the error originated.", 64, FormatValue(p.UserFields.Srcaddr, 64, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("DstAddrMode", "The destination addressing mode for this primitive and subsequent MPDU" +"\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(), 8, FormatValue(p.UserFields.Dstaddrmode, 8, false), DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(p.UserFields.Dstaddrmode)), "", "03", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("DstAddr", "The individual device address of the entity to which the MSDU is being transferred", 64, FormatValue(p.UserFields.Dstaddr, 64, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false, DataEntryMode.Text));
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
			MlmeCommStatus p = (MlmeCommStatus)packet;

			// Update only the corresponding field
			int i = -1;		
			// The index counter i starts at -1 and is pre-incremented, so each branch matches the
			// next field position in the order that UpdateFieldInfoFromPacket adds them.
			// Convert.ToUInt32(value, 16) throws FormatException for text that is not hexadecimal
			// and OverflowException for values above FFFFFFFF. An index past the last field
			// matches no branch and changes nothing.
			if (index == ++i) { p.UserFields.Packetlength = Convert.ToUInt32(value, 16);								// 0: Packet Length field
			} else if(index == ++i) { p.UserFields.Protocolid = Convert.ToUInt32(value, 16);							// 1: Protocol ID field
			} else if(index == ++i) { throw new System.Exception("Tried to set non-settable field EventCode"); 		// 2: EventCode is not settable
			} else if(index == ++i) { p.UserFields.Length = Convert.ToUInt32(value, 16);								// 3: Length field
			} else if(index == ++i) { p.UserFields.Panid = Convert.ToUInt32(value, 16);								// 4: PANId field
			} else if(index == ++i) { p.UserFields.Srcaddrmode = Convert.ToUInt32(value, 16);							// 5: SrcAddrMode field
			} else if(index == ++i) { p.UserFields.Srcaddr = Convert.ToUInt64(value, 16);								// 6: SrcAddr field
			} else if(index == ++i) { p.UserFields.Dstaddrmode = Convert.ToUInt32(value, 16);							// 7: DstAddrMode field
			} else if(index == ++i) { p.UserFields.Dstaddr = Convert.ToUInt64(value, 16);								// 8: DstAddr field
			} else if(index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16);								// 9: Status field
			} else if(index == ++i) { p.UserFields.Securitylevel = Convert.ToUInt32(value, 16);						// 10: SecurityLevel field
			} else if(index == ++i) { p.UserFields.Keyidmode = Convert.ToUInt32(value, 16);							// 11: KeyIdMode field
			} else if(index == ++i) { p.UserFields.Keysource = Convert.ToUInt64(value, 16);							// 12: KeySource field
			} else if(index == ++i) { p.UserFields.Keyindex = Convert.ToUInt32(value, 16);								// 13: KeyIndex field
			}
		}
	}
}
