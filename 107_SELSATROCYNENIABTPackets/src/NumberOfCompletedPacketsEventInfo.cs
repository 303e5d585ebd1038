/*
 * Shows a NumberOfCompletedPacketsEvent as three field entries, NUM_OF_HANDLES, CONNECTION_HANDLE
 * and HC_NUM_OF_COMPLETED_PACKETS, and writes hex text edited in them back into the packet. The
 * constructor builds the list through UpdateFieldInfoFromPacket, and UpdatePacketFromFieldInfo
 * sets fields by counting positions in the same order.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class NumberOfCompletedPacketsEventInfo : PacketInfoBase
  {
    public NumberOfCompletedPacketsEventInfo(NumberOfCompletedPacketsEvent packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Number Of Completed Packets Event"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      NumberOfCompletedPacketsEvent		thisPacket = (NumberOfCompletedPacketsEvent)this.packet;

			// Clearing first keeps the list at exactly three entries across rebuilds.
			fieldInfoList.Clear();

			// The list always has these three entries whatever NumOfHandles holds; changing that
			// count does not add handle or count entries.
			fieldInfoList.Add(new PacketFieldInfo("NUM_OF_HANDLES", "The number of Connection_Handles and Num_HCI_Data_Packets parameters pairs contained in this event.", 8, FormatValue(thisPacket.UserFields.NumOfHandles, 8, false), "", "", "", true, true));
			// Unlike similar handle fields, this entry passes empty range strings, so no limits
			// are attached.
			fieldInfoList.Add(new PacketFieldInfo("CONNECTION_HANDLE", "Connection_Handle", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("HC_NUM_OF_COMPLETED_PACKETS", "The number of HCI Data Packets that have been completed (transmitted or flushed) for the associated Connection_Handle since the previous time the event was returned.", 16, FormatValue(thisPacket.UserFields.HcNumOfCompletedPackets, 16, false), "", "", "", true, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      NumberOfCompletedPacketsEvent		thisPacket = (NumberOfCompletedPacketsEvent)this.packet;

			// Index 0 sets NumOfHandles, 1 sets ConnectionHandle and 2 sets
			// HcNumOfCompletedPackets; other indexes leave the packet as it is.
			int		i = -1;

			// Each value is parsed as base 16, so "0A" stores 10. Non-hex text throws
			// FormatException.
			if (index == ++i) thisPacket.UserFields.NumOfHandles = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.HcNumOfCompletedPackets = Convert.ToUInt32(value, 16);
    }

  }
}
