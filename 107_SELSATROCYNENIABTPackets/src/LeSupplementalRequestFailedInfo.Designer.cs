using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeSupplementalRequestFailedInfo : PacketInfoBase
  {
    public LeSupplementalRequestFailedInfo(LeSupplementalRequestFailed packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Le Supplemental Request Failed";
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
      LeSupplementalRequestFailed theHciPacket = (LeSupplementalRequestFailed)packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Subevent code", "", 8, FormatValue(theHciPacket.UserFields.SubeventCode, 8), "", "", "", false, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theHciPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theHciPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "", 16, FormatValue(theHciPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.HEX));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeSupplementalRequestFailed theHciPacket = (LeSupplementalRequestFailed)packet;

      int infoIndex = -1;
      if (index == ++infoIndex)
      {
        throw new Exception("Tried to set non-settable field SubeventCode");
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
      }
    }
  }
}
