using System;
using SELSATRO.Framework;		// Needed for PacketBase, PacketInfoBase, PacketFieldInfo

namespace SELSATRO.CYNENIA.ZigBee.Packets {
	/// <summary>
	/// Class for Mlme Orphan Indication packet info
	/// </summary>
	public class MlmeOrphanIndicationInfo : PacketInfoBase {
		/// <summary>
		/// Constructor, gets associated packet object and does initial field parse
		/// </summary>
		/// <param name="packet"></param>
		public MlmeOrphanIndicationInfo(MlmeOrphanIndication packet)
			: base(packet) {
			// The field list is built from the packet right after the base constructor stores it.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Gets a string that identifies the packet's received type
		/// </summary>
		public override string Name {
			get { return "Mlme Orphan Indication"; }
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
			MlmeOrphanIndication p = (MlmeOrphanIndication)packet;
			// The list is rebuilt from scratch each time, and its order fixes the indices 0 to 8
			// used by the setter.
			fieldInfoList.Clear();

			// Add fields
			fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength, 32, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" +"\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length, 16, false), "", "", "", true, true, false, DataEntryMode.Text));
			// OrphanAddress has an empty description and no range, and it is 64 bits wide, so the
			// setter uses ToUInt64.
			fieldInfoList.Add(new PacketFieldInfo("OrphanAddress", "", 64, FormatValue(p.UserFields.Orphanaddress, 64, false), "", "", "", true, true, false, DataEntryMode.Text));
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
			MlmeOrphanIndication p = (MlmeOrphanIndication)packet;

			// Update only the corresponding field
			int i = -1;		
			// The branch order follows the field order in UpdateFieldInfoFromPacket. Index 2,
			// Event Code, always throws.
			if (index == ++i) { p.UserFields.Packetlength = Convert.ToUInt32(value, 16);								// 0: Packet Length field
			} else if(index == ++i) { p.UserFields.Protocolid = Convert.ToUInt32(value, 16);							// 1: Protocol ID field
			} else if(index == ++i) { throw new System.Exception("Tried to set non-settable field EventCode"); 		// 2: EventCode is not settable
			} else if(index == ++i) { p.UserFields.Length = Convert.ToUInt32(value, 16);								// 3: Length field
			} else if(index == ++i) { p.UserFields.Orphanaddress = Convert.ToUInt64(value, 16);						// 4: OrphanAddress field
			} else if(index == ++i) { p.UserFields.Securitylevel = Convert.ToUInt32(value, 16);						// 5: SecurityLevel field
			} else if(index == ++i) { p.UserFields.Keyidmode = Convert.ToUInt32(value, 16);							// 6: KeyIdMode field
			} else if(index == ++i) { p.UserFields.Keysource = Convert.ToUInt64(value, 16);							// 7: KeySource field
			} else if(index == ++i) { p.UserFields.Keyindex = Convert.ToUInt32(value, 16);								// 8: KeyIndex field
			}
		}
	}
}
