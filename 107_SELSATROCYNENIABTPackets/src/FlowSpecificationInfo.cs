/*
 * Turns a FlowSpecification packet into eight field entries and writes hex text edited in them
 * back into the packet. UpdateFieldInfoFromPacket, also called by the constructor, rebuilds the
 * list in the order Connection_Handle, Flags, Flow_direction, Service_Type, Token_Rate,
 * Token_Bucket_Size, Peak_Bandwidth, Access_Latency. UpdatePacketFromFieldInfo picks the field to
 * set by counting positions in that same order. Adding or moving an entry therefore needs a
 * matching change in both methods.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class FlowSpecificationInfo : PacketInfoBase
  {
    public FlowSpecificationInfo(FlowSpecification packet)
		: base(packet)
	  {
		  // The list is filled before the constructor returns, so callers can read entries without
		  // a separate update call.
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Flow Specification"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      FlowSpecification		thisPacket = (FlowSpecification)this.packet;

			// Clearing prevents duplicate entries when the list is rebuilt after an edit.
			fieldInfoList.Clear();

			// The range strings mirror the description; nothing in this class rejects handles from
			// 0x0F00 upward.
			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle used to identify for which ACL connection the Flow is specified. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
			// Each 8-bit code is turned into text by a nested info class under
			// FlowSpecification.UserFieldsWrapper; the raw hex value is shown alongside it.
			fieldInfoList.Add(new PacketFieldInfo("Flags", FlowSpecification.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 8, FormatValue(thisPacket.UserFields.Flags, 8, false), FlowSpecification.UserFieldsWrapper.FlagsInfo.FlagsToString(FlowSpecification.UserFieldsWrapper.FlagsInfo.ValueToFlags(thisPacket.UserFields.Flags)), "", "", true, false));
			fieldInfoList.Add(new PacketFieldInfo("Flow_direction", FlowSpecification.UserFieldsWrapper.FlowDirectionInfo.FlowDirectionToDescription(), 8, FormatValue(thisPacket.UserFields.FlowDirection, 8, false), FlowSpecification.UserFieldsWrapper.FlowDirectionInfo.FlowDirectionToString(FlowSpecification.UserFieldsWrapper.FlowDirectionInfo.ValueToFlowDirection(thisPacket.UserFields.FlowDirection)), "", "", true, false));
			fieldInfoList.Add(new PacketFieldInfo("Service_Type", FlowSpecification.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToDescription(), 8, FormatValue(thisPacket.UserFields.ServiceType, 8, false), FlowSpecification.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToString(FlowSpecification.UserFieldsWrapper.ServiceTypeInfo.ValueToServiceType(thisPacket.UserFields.ServiceType)), "", "", true, false));
			// The 32-bit rate, size, bandwidth and latency entries have no decoded text or limits,
			// only the units given in their descriptions.
			fieldInfoList.Add(new PacketFieldInfo("Token_Rate", "Token Rate in octets per second", 32, FormatValue(thisPacket.UserFields.TokenRate, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Token_Bucket_Size", "Token Bucket Size in octets", 32, FormatValue(thisPacket.UserFields.TokenBucketSize, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Peak_Bandwidth", "Peak Bandwidth in octets per second", 32, FormatValue(thisPacket.UserFields.PeakBandwidth, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Access_Latency", "Latency in microseconds", 32, FormatValue(thisPacket.UserFields.AccessLatency, 32, false), "", "", "", true, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      FlowSpecification		thisPacket = (FlowSpecification)this.packet;

			// Starting at -1 makes the first ++i test index 0. For example, index 4 matches on the
			// fifth test and sets TokenRate; an index outside 0 to 7 changes nothing.
			int		i = -1;

			// Input is read as base-16 text; Convert throws FormatException for non-hex characters
			// and OverflowException for more than 32 bits.
			if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.Flags = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.FlowDirection = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.ServiceType = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.TokenRate = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.TokenBucketSize = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.PeakBandwidth = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.AccessLatency = Convert.ToUInt32(value, 16);
    }

  }
}
