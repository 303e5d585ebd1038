/*
 * Lists the fields of the command complete event for enabling AMP receiver reports, in the order
 * Num HCI Command Packets, Command OpCode, Status. Edits are written back by the same positions.
 * Command OpCode is shown with its decoded name, but it cannot be written: its entry is built with
 * different flag arguments, and setting it throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForEnableAmpReceiverReportsInfo : PacketInfoBase
  {
    public CommandCompleteForEnableAmpReceiverReportsInfo(CommandCompleteForEnableAmpReceiverReports packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Enable Amp Receiver Reports"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (CommandCompleteForEnableAmpReceiverReports) packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo(
        "Num HCI Command Packets",
        "",
        8,
        FormatValue(typedPacket.UserFields.NumHciCommandPackets,8),
        "",
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));
      // Unlike the other two entries, this one passes false and then true for the two flags after
      // the empty strings. At this position UpdatePacketFromFieldInfo refuses every write.
      fieldInfoList.Add(new PacketFieldInfo(
        "Command OpCode",
        CommandOpcodeInfo.CommandOpcodeToDescription(),
        16,
        FormatValue(typedPacket.UserFields.CommandOpcode,16),
        CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)),
        "",
        "",
        false,
        true,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Status",
        ErrorCodeInfo.ErrorCodeToDescription(),
        8,
        FormatValue(typedPacket.UserFields.Status,8),
        ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)),
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));


    }

    /// <summary>
    /// Position 0 sets NumHciCommandPackets from hex text, position 1 throws, and position 2 sets
    /// Status; any other position is ignored. A loop that writes every entry back will therefore
    /// stop with an exception at the opcode unless it skips position 1.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (CommandCompleteForEnableAmpReceiverReports) packet;
      int fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Status = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
