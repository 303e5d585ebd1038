/*
 * Shows the Command Complete reply to Write Flow Control Mode as three fields: packet count,
 * opcode and status. It also writes edited hex text back into the packet. The constructor builds
 * the list through UpdateFieldInfoFromPacket, and UpdatePacketFromFieldInfo matches list positions
 * to user fields in the same order.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForWriteFlowControlModeInfo : PacketInfoBase
  {
    public CommandCompleteForWriteFlowControlModeInfo(CommandCompleteForWriteFlowControlMode packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Write Flow Control Mode"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      // Throws InvalidCastException when the wrapped packet is of another type.
      CommandCompleteForWriteFlowControlMode packet = (CommandCompleteForWriteFlowControlMode)this.packet;

      // Starting from an empty list means each call yields exactly three entries.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Num HCI" +
" Command Packets", @"", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Positions follow the Add order above: 0 is the count, 1 the opcode and 2 the status. "FF"
    /// stores 255, and an index past 2 returns without change.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForWriteFlowControlMode packet = (CommandCompleteForWriteFlowControlMode)this.packet;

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
        // The opcode cannot be edited; the exception goes back to the caller.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
