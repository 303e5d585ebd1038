/*
 * Shows the command complete event for enabling device under test mode as three entries: Num HCI
 * Command Packets, Command OpCode and Status, in that order. The write-back method follows the
 * same order. The opcode entry is display only, and an attempt to set it throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForEnableDeviceUnderTestModeInfo : PacketInfoBase
  {
    public CommandCompleteForEnableDeviceUnderTestModeInfo(CommandCompleteForEnableDeviceUnderTestMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Enable Device Under Test Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (CommandCompleteForEnableDeviceUnderTestMode) packet;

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
      // The opcode is 16 bits wide, twice the width of the other two entries. Its readable name
      // comes from CommandOpcodeInfo when the list is built.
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
    /// Counting from -1 with pre-increment maps index 0 to NumHciCommandPackets, 1 to the opcode
    /// and 2 to Status. Hex text such as "01" is stored as 1, index 1 raises an exception, and
    /// higher indexes do nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (CommandCompleteForEnableDeviceUnderTestMode) packet;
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
