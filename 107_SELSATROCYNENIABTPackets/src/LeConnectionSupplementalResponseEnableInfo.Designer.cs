using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeConnectionSupplementalResponseEnableInfo : PacketInfoBase
  {
    public LeConnectionSupplementalResponseEnableInfo(LeConnectionSupplementalResponseEnable packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Le Connection Supplemental Response Enable";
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
      LeConnectionSupplementalResponseEnable theHciPacket = (LeConnectionSupplementalResponseEnable)packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(theHciPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("ENABLE", LeConnectionSupplementalResponseEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(theHciPacket.UserFields.Enable, 8), LeConnectionSupplementalResponseEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeConnectionSupplementalResponseEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(theHciPacket.UserFields.Enable)), "0", "4", true, false, false, DataEntryMode.HEX));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeConnectionSupplementalResponseEnable theHciPacket = (LeConnectionSupplementalResponseEnable)packet;

      int infoIndex = -1;
      if (index == ++infoIndex)
      {
        theHciPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
      }
    }
  }
}
