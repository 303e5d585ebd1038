/*
 * Presents the Command Complete reply to Set Event Mask Page 2 as three editable fields: packet
 * count, opcode and status. The constructor fills the list through UpdateFieldInfoFromPacket, and
 * UpdatePacketFromFieldInfo writes hex text back by list position.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForSetEventMaskPage2Info : PacketInfoBase
  {
    public CommandCompleteForSetEventMaskPage2Info(CommandCompleteForSetEventMaskPage2 packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Set Event Mask Page 2"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForSetEventMaskPage2 packet = (CommandCompleteForSetEventMaskPage2)this.packet;

      // Rebuilding from an empty list keeps repeated calls at three entries.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Num HCI" +
" Command Packets", @"", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Index 0 sets the packet count, index 1 throws because the opcode is read-only, and index 2
    /// sets the status; any other index changes nothing. Text is parsed as hex, so "0C" stores 12.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForSetEventMaskPage2 packet = (CommandCompleteForSetEventMaskPage2)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }

      i++;
      if ((index == i))
      {
        // Text that is not valid hex throws before the status is assigned, so the old value stays.
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
