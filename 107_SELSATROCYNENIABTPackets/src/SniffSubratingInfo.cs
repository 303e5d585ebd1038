/*
 * Shows a SniffSubrating packet as four field entries, Connection_Handle, Maximum_Latency,
 * Minimum_Remote_Timeout and Minimum_Local_Timeout, and writes hex text edited in them back into
 * the packet. The constructor builds the list through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo picks the field by counting positions in the same order, so both
 * methods must change together.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class SniffSubratingInfo : PacketInfoBase
  {
    public SniffSubratingInfo(SniffSubrating packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Sniff Subrating"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      SniffSubrating		thisPacket = (SniffSubrating)this.packet;

			// Without this clear, every rebuild would add four more entries and shift the
			// positions the setter expects.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
			// The decoded text comes from ValueTimes0p625MsecToString, following the description's
			// rule of N times 0.625 ms. For example, N = 0x0002 gives 1.25 ms, and N = 0xFFFE
			// (65534) gives 40958.75 ms, which the description rounds to 40.9 s.
			fieldInfoList.Add(new PacketFieldInfo("Maximum_Latency", "The Maximum Latency parameter shall be used to calculate the maximum_sniff subrate that the remote device may use. Default: Tsniff, Latency = N * 0.625 msec (1 Baseband slot), Range for N: 0x0002 - 0xFFFE, Time Range: 1.25msec - 40.9 sec)", 16, FormatValue(thisPacket.UserFields.MaximumLatency, 16, false), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(thisPacket.UserFields.MaximumLatency), "0002", "FFFE", true, true));
			// Both timeouts allow N from 0x0000, so 0 ms is a valid value, unlike Maximum_Latency,
			// whose lower limit is 0x0002.
			fieldInfoList.Add(new PacketFieldInfo("Minimum_Remote_Timeout", "Minimum base sniff subrate timeout that the remote device may use. Default: 0x0000, Latency = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0xFFFE, Time Range: 0 sec - 40.9 sec", 16, FormatValue(thisPacket.UserFields.MinimumRemoteTimeout, 16, false), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(thisPacket.UserFields.MinimumRemoteTimeout), "0000", "FFFE", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Minimum_Local_Timeout", "Minimum base sniff subrate timeout that the local device may use. Default: 0x0000, Latency = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0xFFFE, Time Range: 0 sec - 40.9 sec", 16, FormatValue(thisPacket.UserFields.MinimumLocalTimeout, 16, false), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(thisPacket.UserFields.MinimumLocalTimeout), "0000", "FFFE", true, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      SniffSubrating		thisPacket = (SniffSubrating)this.packet;

			// Index 0 through 3 match the four entries in order, for example index 2 sets
			// MinimumRemoteTimeout; other indexes fall through.
			int		i = -1;

			// The setter parses base-16 text into UInt32 and does not check the 0002 to FFFE or
			// 0000 to FFFE limits attached to the entries.
			if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.MaximumLatency = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.MinimumRemoteTimeout = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.MinimumLocalTimeout = Convert.ToUInt32(value, 16);
    }

  }
}
