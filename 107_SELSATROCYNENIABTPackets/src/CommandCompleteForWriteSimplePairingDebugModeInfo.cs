/*
 * Lists the command complete event for writing the simple pairing debug mode as three entries: Num
 * HCI Command Packets, Command OpCode and Status. Edits are written back by the same positions.
 * The opcode entry is display only, and writing it throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForWriteSimplePairingDebugModeInfo : PacketInfoBase
  {
    public CommandCompleteForWriteSimplePairingDebugModeInfo(CommandCompleteForWriteSimplePairingDebugMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Write Simple Pairing Debug Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (CommandCompleteForWriteSimplePairingDebugMode) packet;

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
      // The opcode value and its name are both taken from the packet when the list is built, so
      // they reflect the packet at that moment.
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
    /// fieldIndex steps 0, 1, 2 as each branch is tested. Index 0 and index 2 store hex text, for
    /// example "0C" as 12, while index 1 raises an exception. Other indexes are ignored.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (CommandCompleteForWriteSimplePairingDebugMode) packet;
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
