/*
 * Describes the Synchronous Connection Complete event as eight editable field entries, from Status
 * through Air_Mode, and writes hex edits back to the matching packet field. Three entries decode
 * their value through lookup tables: Status via ErrorCodeInfo, and Link_Type and Air_Mode via
 * tables nested in the packet's UserFieldsWrapper. The rest show raw numbers. Both methods walk
 * the fields in the same order, so positions 0 to 7 must stay aligned.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class SynchronousConnectionCompleteInfo : PacketInfoBase
	{
		public SynchronousConnectionCompleteInfo(SynchronousConnectionComplete packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Synchronous Connection Complete"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			SynchronousConnectionComplete theCastedPacket = (SynchronousConnectionComplete)packet;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theCastedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// Connection_Handle is the only entry here that fills the two string slots after the
			// decoded text, with "0000" and "0EFF"; every other entry passes empty strings there.
			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", @"Connection_Handle to be used to identify a connection between two BR/EDR Controllers.", 16, FormatValue(theCastedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", @"BD_ADDR of the other connected device forming the connection.", 48, FormatValue(theCastedPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
			// The shown text is the raw value passed through ValueToLinkType and then
			// LinkTypeToString, so changing LinkType at index 3 alters it on the next rebuild.
			fieldInfoList.Add(new PacketFieldInfo("Link_Type", SynchronousConnectionComplete.UserFieldsWrapper.LinkTypeInfo.LinkTypeToDescription(), 8, FormatValue(theCastedPacket.UserFields.LinkType, 8, false), SynchronousConnectionComplete.UserFieldsWrapper.LinkTypeInfo.LinkTypeToString(SynchronousConnectionComplete.UserFieldsWrapper.LinkTypeInfo.ValueToLinkType(theCastedPacket.UserFields.LinkType)), "", "", true, false, false, DataEntryMode.Default));
			// This description and the next two say the value must be zero for SCO links, but
			// neither method here enforces that.
			fieldInfoList.Add(new PacketFieldInfo("Transmission_Interval", @"Time between two consecutive eSCO instants measured in slots. Must be zero for SCO links.", 8, FormatValue(theCastedPacket.UserFields.TransmissionInterval, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Retransmission_Window", @"The size of the retransmission window measured in slots. Must be zero for SCO links.", 8, FormatValue(theCastedPacket.UserFields.RetransmissionWindow, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Tx_Packet_Length", @"Length in bytes of the eSCO payload in the transmit direction. Must be zero for SCO links.", 16, FormatValue(theCastedPacket.UserFields.TxPacketLength, 16, false), "", "", "", true, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Air_Mode", SynchronousConnectionComplete.UserFieldsWrapper.AirModeInfo.AirModeToDescription(), 8, FormatValue(theCastedPacket.UserFields.AirMode, 8, false), SynchronousConnectionComplete.UserFieldsWrapper.AirModeInfo.AirModeToString(SynchronousConnectionComplete.UserFieldsWrapper.AirModeInfo.ValueToAirMode(theCastedPacket.UserFields.AirMode)), "", "", true, false, false, DataEntryMode.Default));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SynchronousConnectionComplete theCastedPacket = (SynchronousConnectionComplete)packet;
			// With eight branches, index 7 reaches Air_Mode. An index of 8 or more falls through
			// all tests and changes nothing.
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// No range check runs on the handle here; the 0000 and 0EFF pair only accompanies
				// the display entry.
				theCastedPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.BdAddr = System.Convert.ToUInt64(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.LinkType = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.TransmissionInterval = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.RetransmissionWindow = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// Tx_Packet_Length is a 16-bit entry, so hex such as "003C" stores 60.
				theCastedPacket.UserFields.TxPacketLength = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.AirMode = System.Convert.ToUInt32(value, 16);
			}
		}
	}
}
