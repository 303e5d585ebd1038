/*
 * Lays out the vendor-specific RSSI read command: a fixed subopcode, a channel offset and a sample
 * count. The list built from the packet fixes the positions that UpdatePacketFromFieldInfo maps
 * back to fields, so both must keep the same order.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class VsReadRssiInfo : PacketInfoBase
	{
		public VsReadRssiInfo(VsReadRssi packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Vs Read Rssi"; }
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
			VsReadRssi packet = this.packet as VsReadRssi;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_READ_RSSI_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// Following the description's rule, an offset of 0x10 (16) gives 2.416 GHz. This class
			// only stores the number and does not compute any frequency.
			fieldInfoList.Add(new PacketFieldInfo("Channel_Offset",
									"Offset to the channel to open from 2.4GHz, i.e. 0x02 is 2.402GHz, 0x04 is 2.404GHz",
									8,
									FormatValue(packet.UserFields.ChannelOffset,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The count is shown as an 8-bit value. Any averaging over the samples happens outside
			// this class.
			fieldInfoList.Add(new PacketFieldInfo("Number_of_Samples",
									"Used to average the returned value",
									8,
									FormatValue(packet.UserFields.NumberOfSamples,8), "", "", "", true, false, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			VsReadRssi packet = this.packet as VsReadRssi;

			int widx = -1;
			// Positions are 0 subopcode, which throws, 1 ChannelOffset and 2 NumberOfSamples. Each
			// is parsed as hex, so "28" means 40.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // ChannelOffset
    			packet.UserFields.ChannelOffset = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // NumberOfSamples
    			packet.UserFields.NumberOfSamples = Convert.ToUInt32(value, 16);
		}

	}
}
