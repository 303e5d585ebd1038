/*
 * Shows a vendor-specific RSSI command-complete event as a list of display entries and writes user
 * edits back into the packet. The constructor fills the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo takes a list position and hex text and stores it in the matching
 * field. Both methods depend on one shared field order, so the position passed in must match the
 * order in which entries were added.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForVsReadRssiInfo : PacketInfoBase
	{
		public CommandCompleteForVsReadRssiInfo(CommandCompleteForVsReadRssi packet)
			: base(packet)
		{
			// Filling the list here means the entries exist as soon as the object is built. Each
			// later call clears and rebuilds the list from the packet's current values.
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Vs Read Rssi"; }
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			// The `as` cast gives null when the stored packet is of another type, and the next
			// dereference would then throw. The constructor's parameter type is what keeps this
			// cast valid.
			CommandCompleteForVsReadRssi packet = this.packet as CommandCompleteForVsReadRssi;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets",
									"The Number of HCI command packets which are allowed to be sent to the Controller from the Host",
									8,
									FormatValue(packet.UserFields.NumHciCommandPackets,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The raw opcode is first mapped to an enum value and then to a name, giving the text
			// shown beside the hex value. The description argument is the lookup's general text
			// and does not change with the value.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
									CommandOpcodeInfo.CommandOpcodeToDescription(),
									16,
									FormatValue(packet.UserFields.CommandOpcode,16),
									CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
									"", "", false, true, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Status",
									ErrorCodeInfo.ErrorCodeToDescription(),
									8,
									FormatValue(packet.UserFields.Status,8),
									ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
									"", "", true, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_READ_RSSI_CMD\r\n\r\n"+CommandCompleteForVsReadRssi.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
									8,
									FormatValue(packet.UserFields.Subopcode,8),
									CommandCompleteForVsReadRssi.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForVsReadRssi.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
									"", "", false, false, false, default(DataEntryMode)));
			// The description's range of -128 to 127 is only text. The value itself is read and
			// written as an unsigned number, so no sign handling happens in this class.
			fieldInfoList.Add(new PacketFieldInfo("RSSI",
									"RSSI in dBm (theoretical range -128 to 127)\r\n\r\n"+CommandCompleteForVsReadRssi.UserFieldsWrapper.RssiInfo.RssiToDescription(),
									8,
									FormatValue(packet.UserFields.Rssi,8),
									CommandCompleteForVsReadRssi.UserFieldsWrapper.RssiInfo.RssiToString(CommandCompleteForVsReadRssi.UserFieldsWrapper.RssiInfo.ValueToRssi(packet.UserFields.Rssi)),
									"", "", true, false, false, default(DataEntryMode)));
		}

		/// <summary>
		/// index is the position in the list built above: 0 NumHciCommandPackets, 1 opcode, 2
		/// status, 3 subopcode, 4 RSSI. Any other index changes nothing. Values are hex text, so
		/// "0A" stores 10. Non-hex text throws FormatException.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			CommandCompleteForVsReadRssi packet = this.packet as CommandCompleteForVsReadRssi;

			// widx starts at -1 so that each pre-increment yields the next list position in turn.
			// If the branches fall out of step with the list order, edits land in the wrong field.
			int widx = -1;
			if (index == ++widx) // NumHciCommandPackets
    			packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // CommandOpcode
    			throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++widx) // Status
    			packet.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Rssi
    			packet.UserFields.Rssi = Convert.ToUInt32(value, 16);
		}

	}
}
