using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeConnectionSupplementalRequestEnableInfo : PacketInfoBase
  {
    public LeConnectionSupplementalRequestEnableInfo(LeConnectionSupplementalRequestEnable packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Le Connection Supplemental Request Enable";
      }
    }

    public override string DisplayGroup
    {
      get
      {
        return "LE Controller";
      }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeConnectionSupplementalRequestEnable theHciPacket = (LeConnectionSupplementalRequestEnable)packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(theHciPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Enable", LeConnectionSupplementalRequestEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(theHciPacket.UserFields.Enable, 8), LeConnectionSupplementalRequestEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeConnectionSupplementalRequestEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(theHciPacket.UserFields.Enable)), "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Supplemental_Request_Interval", LeConnectionSupplementalRequestEnable.UserFieldsWrapper.SupplementalRequestIntervalInfo.SupplementalRequestIntervalToDescription(), 16, FormatValue(theHciPacket.UserFields.SupplementalRequestInterval, 16), LeConnectionSupplementalRequestEnable.UserFieldsWrapper.SupplementalRequestIntervalInfo.SupplementalRequestIntervalToString(LeConnectionSupplementalRequestEnable.UserFieldsWrapper.SupplementalRequestIntervalInfo.ValueToSupplementalRequestInterval(theHciPacket.UserFields.SupplementalRequestInterval)), "", "", true, true, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Requested_Supplemental_Length", LeConnectionSupplementalRequestEnable.UserFieldsWrapper.RequestedSupplementalLengthInfo.RequestedSupplementalLengthToDescription(), 8, FormatValue(theHciPacket.UserFields.RequestedSupplementalLength, 8), LeConnectionSupplementalRequestEnable.UserFieldsWrapper.RequestedSupplementalLengthInfo.RequestedSupplementalLengthToString(LeConnectionSupplementalRequestEnable.UserFieldsWrapper.RequestedSupplementalLengthInfo.ValueToRequestedSupplementalLength(theHciPacket.UserFields.RequestedSupplementalLength)), "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Requested_Supplemental_Type", AodSupplementalTypeInfo.AodSupplementalTypeToDescription(), 8, FormatValue(theHciPacket.UserFields.RequestedSupplementalType, 8), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(theHciPacket.UserFields.RequestedSupplementalType)), "", "", true, false, false, DataEntryMode.HEX));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeConnectionSupplementalRequestEnable theHciPacket = (LeConnectionSupplementalRequestEnable)packet;

      int infoIndex = -1;
      if (index == ++infoIndex)
      {
        theHciPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.SupplementalRequestInterval = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.RequestedSupplementalLength = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.RequestedSupplementalType = Convert.ToUInt32(value, 16);
      }
    }
  }
}
