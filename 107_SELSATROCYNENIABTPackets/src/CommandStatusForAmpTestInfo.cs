/*
 * Builds the field list for the command status event that answers an AMP test, with Status first,
 * then Num HCI Command Packets, then Command OpCode. This order differs from the command complete
 * classes, where Status comes last. UpdateFieldInfoFromPacket picks the lookup table for Status
 * from its value, and UpdatePacketFromFieldInfo writes edits back by position. The opcode entry
 * cannot be set.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandStatusForAmpTestInfo : PacketInfoBase
  {
    public CommandStatusForAmpTestInfo(CommandStatusForAmpTest packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Status For Amp Test"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (CommandStatusForAmpTest) packet;

      fieldInfoList.Clear();
      // Status picks its description source by value. 0 takes the CommandStatusInfo names, 1 to
      // 255 take the ErrorCodeInfo names (for example 0x0C), and anything above 255 gets a plain
      // entry with no description or name. The last case is reachable: hex text such as "100",
      // which stores 256, falls through to the else branch.
      if (typedPacket.UserFields.Status == 0)
      {
        fieldInfoList.Add(new PacketFieldInfo(
          "Status",
          CommandStatusInfo.CommandStatusToDescription(),
          8,
          FormatValue(typedPacket.UserFields.Status,8),
          CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(typedPacket.UserFields.Status)),
          "",
          "",
          true,
          false,
          false,
          DataEntryMode.DecOrHex
        ));
      }
      else if (typedPacket.UserFields.Status >= 1 && typedPacket.UserFields.Status <= 255)
      {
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
      else
      {
        // Values outside 0 to 255 have no entry in either table, so both text arguments are left
        // empty.
        fieldInfoList.Add(new PacketFieldInfo(
          "Status",
          "",
          8,
          FormatValue(typedPacket.UserFields.Status,8),
          "",
          "",
          "",
          true,
          false,
          false,
          DataEntryMode.DecOrHex
        ));
      }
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


    }

    /// <summary>
    /// Here index 0 is Status, index 1 is NumHciCommandPackets and index 2 is the opcode, which
    /// throws. Any other index changes nothing. A change to Status may move it into a different
    /// description branch, but only after the list is rebuilt.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (CommandStatusForAmpTest) packet;
      int fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Status = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else
      {
      }

    }
  }
}
