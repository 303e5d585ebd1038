/*
 * Lists the fields of the command complete event for reading the loopback mode: Num HCI Command
 * Packets, Command OpCode, Status and Loopback Mode at positions 0 to 3. UpdatePacketFromFieldInfo
 * writes edits back by those positions. The opcode entry cannot be set and throws when written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForReadLoopbackModeInfo : PacketInfoBase
  {
    public CommandCompleteForReadLoopbackModeInfo(CommandCompleteForReadLoopbackMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Read Loopback Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (CommandCompleteForReadLoopbackMode) packet;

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
      // Besides the flag arguments, this entry differs from the others in its 16-bit width and in
      // the name that CommandOpcodeInfo gives the opcode.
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
      // This entry takes its description and value name from the LoopbackModeInfo type in this
      // namespace. That is a different lookup from the one WriteLoopbackModeInfo uses, which is
      // nested in WriteLoopbackMode.UserFieldsWrapper.
      fieldInfoList.Add(new PacketFieldInfo(
        "Loopback Mode",
        LoopbackModeInfo.LoopbackModeToDescription(),
        8,
        FormatValue(typedPacket.UserFields.LoopbackMode,8),
        LoopbackModeInfo.LoopbackModeToString(LoopbackModeInfo.ValueToLoopbackMode(typedPacket.UserFields.LoopbackMode)),
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));


    }

    /// <summary>
    /// Positions 0, 2 and 3 parse hex text into their fields, so "02" stores 2. Position 1, the
    /// opcode, throws, and any index of 4 or more is ignored.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (CommandCompleteForReadLoopbackMode) packet;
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
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.LoopbackMode = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
