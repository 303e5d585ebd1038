/*
 * Turns a FlowSpecificationComplete packet into nine field entries and stores hex text edited in
 * them back into the packet. The constructor fills the list. UpdateFieldInfoFromPacket rebuilds it
 * in the fixed order Status, Connection Handle, Flags, Flow_direction, Service_Type, Token_Rate,
 * Token_Bucket_Size, Peak_Bandwidth, Access_Latency. UpdatePacketFromFieldInfo maps each position
 * in that order back to its UserFields member. Neither method calls the other, so after a write
 * the list shows old values until UpdateFieldInfoFromPacket is run again.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class FlowSpecificationCompleteInfo : PacketInfoBase
  {
    public FlowSpecificationCompleteInfo(FlowSpecificationComplete packet)
		: base(packet)
	  {
		  // Running the rebuild here means a newly built object already holds all nine entries.
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Flow Specification Complete"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      FlowSpecificationComplete		thisPacket = (FlowSpecificationComplete)this.packet;

			// Clearing before adding keeps positions 0 to 8 aligned with the setter no matter how
			// often the list is rebuilt.
			fieldInfoList.Clear();

			// In this packet Status is always decoded through ErrorCodeInfo, whatever its value.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false));
			// The 0000 and 0EFF limits are passed only into the field entry; the setter accepts
			// any 32-bit value for ConnectionHandle.
			fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle used to identify for which ACL connection the Flow is specified. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
			// Flags, Flow_direction and Service_Type are 8-bit values, each turned into text by
			// its own nested info class under FlowSpecificationComplete.UserFieldsWrapper.
			fieldInfoList.Add(new PacketFieldInfo("Flags", FlowSpecificationComplete.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 8, FormatValue(thisPacket.UserFields.Flags, 8, false), FlowSpecificationComplete.UserFieldsWrapper.FlagsInfo.FlagsToString(FlowSpecificationComplete.UserFieldsWrapper.FlagsInfo.ValueToFlags(thisPacket.UserFields.Flags)), "", "", true, false));
			fieldInfoList.Add(new PacketFieldInfo("Flow_direction", FlowSpecificationComplete.UserFieldsWrapper.FlowDirectionInfo.FlowDirectionToDescription(), 8, FormatValue(thisPacket.UserFields.FlowDirection, 8, false), FlowSpecificationComplete.UserFieldsWrapper.FlowDirectionInfo.FlowDirectionToString(FlowSpecificationComplete.UserFieldsWrapper.FlowDirectionInfo.ValueToFlowDirection(thisPacket.UserFields.FlowDirection)), "", "", true, false));
			fieldInfoList.Add(new PacketFieldInfo("Service_Type", FlowSpecificationComplete.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToDescription(), 8, FormatValue(thisPacket.UserFields.ServiceType, 8, false), FlowSpecificationComplete.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToString(FlowSpecificationComplete.UserFieldsWrapper.ServiceTypeInfo.ValueToServiceType(thisPacket.UserFields.ServiceType)), "", "", true, false));
			// The four 32-bit entries carry no decoded text and no limits; their units appear only
			// in the descriptions.
			fieldInfoList.Add(new PacketFieldInfo("Token_Rate", "Token Rate, in octets per second", 32, FormatValue(thisPacket.UserFields.TokenRate, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Token_Bucket_Size", "Token Bucket Size in octets", 32, FormatValue(thisPacket.UserFields.TokenBucketSize, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Peak_Bandwidth", "Peak Bandwidth, in octets per second", 32, FormatValue(thisPacket.UserFields.PeakBandwidth, 32, false), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Access_Latency", "Access Latency, in microseconds", 32, FormatValue(thisPacket.UserFields.AccessLatency, 32, false), "", "", "", true, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      FlowSpecificationComplete		thisPacket = (FlowSpecificationComplete)this.packet;

			// Positions count up from 0. For example, index 5 makes six ++i steps before it
			// matches and sets TokenRate, and index 9 or more matches nothing.
			int		i = -1;

			// Every field is parsed as base 16 into a UInt32, so the 32-bit entries accept up to
			// FFFFFFFF. Wider text throws OverflowException and non-hex text throws
			// FormatException.
			if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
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
