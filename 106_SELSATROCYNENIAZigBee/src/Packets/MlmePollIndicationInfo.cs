using System;
using SELSATRO.Framework;		// Needed for PacketBase, PacketInfoBase, PacketFieldInfo

namespace SELSATRO.CYNENIA.ZigBee.Packets {
	/// <summary>
	/// Class for Mlme Poll Indication packet info
	/// </summary>
	public class MlmePollIndicationInfo : PacketInfoBase {
		/// <summary>
		/// Constructor, gets associated packet object and does initial field parse
		/// </summary>
		/// <param name="packet"></param>
		public MlmePollIndicationInfo(MlmePollIndication packet)
			: base(packet) {
			// The list is populated at construction so the view has fields to show immediately.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Gets a string that identifies the packet's received type
		/// </summary>
		public override string Name {
			get { return "Mlme Poll Indication"; }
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
			MlmePollIndication p = (MlmePollIndication)packet;
			// This packet has only six fields, so indices 0 to 5 are valid. Higher indices are
			// ignored by the setter.
			fieldInfoList.Clear();

			// Add fields
			fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(p.UserFields.Packetlength, 32, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" +"\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(p.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(p.UserFields.Protocolid)), "", "", true, false, false, DataEntryMode.Text));
			// The eighth argument is false here, and the setter throws for index 2, which
			// corresponds to this field.
			fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(p.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.EventCode)), "", "", false, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(p.UserFields.Length, 16, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("SrcAddrMode", "The source addressing mode for this primitive and subsequent MPDU" +"\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(), 8, FormatValue(p.UserFields.Srcaddrmode, 8, false), DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(p.UserFields.Srcaddrmode)), "", "03", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("SrcAddr", "The individual device address of the entity from which the frame causing the error originated.", 64, FormatValue(p.UserFields.Srcaddr, 64, false), "", "", "", true, true, false, DataEntryMode.Text));
		}

		/// <summary>
		/// Updates the packet from a field list modified by the user
		/// </summary>
		/// <param name="index">The index of the field updated</param>
		/// <param name="value">The new value, as a string</param>
		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Convenience variable
			MlmePollIndication p = (MlmePollIndication)packet;

			// Update only the corresponding field
			int i = -1;		
			// Both 64-bit and 32-bit values are parsed as hexadecimal. SrcAddr, at index 5, needs
			// ToUInt64 because it is 64 bits wide.
			if (index == ++i) { p.UserFields.Packetlength = Convert.ToUInt32(value, 16);								// 0: Packet Length field
			} else if(index == ++i) { p.UserFields.Protocolid = Convert.ToUInt32(value, 16);							// 1: Protocol ID field
			} else if(index == ++i) { throw new System.Exception("Tried to set non-settable field EventCode"); 		// 2: EventCode is not settable
			} else if(index == ++i) { p.UserFields.Length = Convert.ToUInt32(value, 16);								// 3: Length field
			} else if(index == ++i) { p.UserFields.Srcaddrmode = Convert.ToUInt32(value, 16);							// 4: SrcAddrMode field
			} else if(index == ++i) { p.UserFields.Srcaddr = Convert.ToUInt64(value, 16);								// 5: SrcAddr field
			}
		}
	}
}
