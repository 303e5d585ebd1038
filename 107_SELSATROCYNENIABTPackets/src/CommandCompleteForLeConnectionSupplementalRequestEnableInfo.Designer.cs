using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForLeConnectionSupplementalRequestEnableInfo : PacketInfoBase
  {
    public CommandCompleteForLeConnectionSupplementalRequestEnableInfo(CommandCompleteForLeConnectionSupplementalRequestEnable packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Command Complete For Le Connection Supplemental Request Enable";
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
      CommandCompleteForLeConnectionSupplementalRequestEnable theHciPacket = (CommandCompleteForLeConnectionSupplementalRequestEnable)this.packet;

      this.fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theHciPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theHciPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theHciPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theHciPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theHciPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForLeConnectionSupplementalRequestEnable theHciPacket = (CommandCompleteForLeConnectionSupplementalRequestEnable)packet;

      int infoIndex = -1;
      if (index == ++infoIndex)
      {
        theHciPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  }
}
