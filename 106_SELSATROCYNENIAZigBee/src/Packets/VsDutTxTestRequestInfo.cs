using System;
using SELSATRO.Framework;		// Needed for PacketBase, PacketInfoBase, PacketFieldInfo

namespace SELSATRO.CYNENIA.ZigBee.Packets {
	/// <summary>
	/// Class for Vs Dut Tx Test Request packet info
	/// </summary>
	public class VsDutTxTestRequestInfo : PacketInfoBase {
		/// <summary>
		/// Constructor, gets associated packet object and does initial field parse
		/// </summary>
		/// <param name="packet"></param>
		public VsDutTxTestRequestInfo(VsDutTxTestRequest packet)
			: base(packet) {
			// The field list is parsed at construction so it is available before first use.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Gets a string that identifies the packet's received type
		/// </summary>
		public override string Name {
			get { return "Vs Dut Tx Test Request"; }
		}

		/// <summary>
		/// Gets a string that identifies the packet's display group
		/// </summary>
		public override string DisplayGroup {
			get { return "Vendor Specific Packets"; }
		}

		/// <summary>
		/// Gets the fields from a packet and puts them in the field list
		/// </summary>
		public override void UpdateFieldInfoFromPacket() {
			// Convenience variable
			VsDutTxTestRequest p = (VsDutTxTestRequest)packet;
			fieldInfoList.Clear();

			// Add fields
			fieldInfoList.Add(new PacketFieldInfo("Flags", VsDutTxTestRequest.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 32, FormatValue(p.UserFields.Flags, 32, false), VsDutTxTestRequest.UserFieldsWrapper.FlagsInfo.FlagsToString(VsDutTxTestRequest.UserFieldsWrapper.FlagsInfo.ValueToFlags(p.UserFields.Flags)), "00000001", "00000002", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Mode", VsDutTxTestRequest.UserFieldsWrapper.ModeInfo.ModeToDescription(), 8, FormatValue(p.UserFields.Mode, 8, false), VsDutTxTestRequest.UserFieldsWrapper.ModeInfo.ModeToString(VsDutTxTestRequest.UserFieldsWrapper.ModeInfo.ValueToMode(p.UserFields.Mode)), "00", "02", true, false, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("Page", "Page that for the test", 8, FormatValue(p.UserFields.Page, 8, false), "", "", "", true, false, false, DataEntryMode.Text));
			// This field uses DataEntryMode.Dec while its stored value is parsed as hexadecimal.
			// The range "0B" to "1A" is 11 to 26 in decimal.
			fieldInfoList.Add(new PacketFieldInfo("Channel", "Range (0B(11)-0x1A/26(Decimal))", 8, FormatValue(p.UserFields.Channel, 8, false), "", "0B", "1A", true, false, false, DataEntryMode.Dec));
			fieldInfoList.Add(new PacketFieldInfo("Power", "Range (0-0xF/15(Decimal))", 8, FormatValue(p.UserFields.Power, 8, false), "", "00", "0F", true, false, false, DataEntryMode.Dec));
			fieldInfoList.Add(new PacketFieldInfo("PayloadLength", "Length of the payload data in each packet", 16, FormatValue(p.UserFields.Payloadlength, 16, false), "", "", "", true, true, false, DataEntryMode.Text));
			fieldInfoList.Add(new PacketFieldInfo("PacketType", TestPacketTypeInfo.TestPacketTypeToDescription(), 8, FormatValue(p.UserFields.Packettype, 8, false), TestPacketTypeInfo.TestPacketTypeToString(TestPacketTypeInfo.ValueToTestPacketType(p.UserFields.Packettype)), "", "", true, false, false, DataEntryMode.Text));
			// Gap also uses Dec entry. Its value is a 16-bit count of microseconds.
			fieldInfoList.Add(new PacketFieldInfo("Gap", "Period between burst mode transmissions in microseconds", 16, FormatValue(p.UserFields.Gap, 16, false), "", "", "", true, true, false, DataEntryMode.Dec));
		}

		/// <summary>
		/// Updates the packet from a field list modified by the user
		/// </summary>
		/// <param name="index">The index of the field updated</param>
		/// <param name="value">The new value, as a string</param>
		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Convenience variable
			VsDutTxTestRequest p = (VsDutTxTestRequest)packet;

			// Update only the corresponding field
			int i = -1;		
			// Every branch parses with base 16, including Channel, Power and Gap, which are shown
			// in Dec entry mode. For example, "1A" becomes 26. The index order must match the
			// order in which fields are added above.
			if (index == ++i) { p.UserFields.Flags = Convert.ToUInt32(value, 16);										// 0: Flags field
			} else if(index == ++i) { p.UserFields.Mode = Convert.ToUInt32(value, 16);									// 1: Mode field
			} else if(index == ++i) { p.UserFields.Page = Convert.ToUInt32(value, 16);									// 2: Page field
			} else if(index == ++i) { p.UserFields.Channel = Convert.ToUInt32(value, 16);								// 3: Channel field
			} else if(index == ++i) { p.UserFields.Power = Convert.ToUInt32(value, 16);									// 4: Power field
			} else if(index == ++i) { p.UserFields.Payloadlength = Convert.ToUInt32(value, 16);						// 5: PayloadLength field
			} else if(index == ++i) { p.UserFields.Packettype = Convert.ToUInt32(value, 16);							// 6: PacketType field
			} else if(index == ++i) { p.UserFields.Gap = Convert.ToUInt32(value, 16);									// 7: Gap field
			}
		}
	}
}
