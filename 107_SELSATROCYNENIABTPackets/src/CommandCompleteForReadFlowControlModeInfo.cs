/*
 * Shows a Command Complete reply for reading the flow control mode as four editable fields and
 * copies edited hex text back into the packet. The constructor builds the list through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo maps a list position back to the user field
 * that was added at that position.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForReadFlowControlModeInfo : PacketInfoBase
  {
    public CommandCompleteForReadFlowControlModeInfo(CommandCompleteForReadFlowControlMode packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Read Flow Control Mode"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForReadFlowControlMode packet = (CommandCompleteForReadFlowControlMode)this.packet;

      // Rebuilds the list from empty, so repeated calls keep exactly four entries.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Num HCI" +
" Command Packets", @"", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // The raw mode goes through ValueToFlowControlMode and FlowControlModeToString, which gives
      // a readable name to show beside its hex form.
      fieldInfoList.Add(new PacketFieldInfo("Flow_Control_Mode", CommandCompleteForReadFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.FlowControlModeToDescription(), 8, FormatValue(packet.UserFields.FlowControlMode, 8), CommandCompleteForReadFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.FlowControlModeToString(CommandCompleteForReadFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.ValueToFlowControlMode(packet.UserFields.FlowControlMode)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Positions run from 0 to 3 in the order added above: count, opcode, status, mode. Any other
    /// index returns without change.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForReadFlowControlMode packet = (CommandCompleteForReadFlowControlMode)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        // Parsed as base-16, so "01" stores 1; a value wider than 32 bits throws
        // OverflowException.
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        // The opcode at position 1 is read-only, so trying to set it throws instead of returning.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.FlowControlMode = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
