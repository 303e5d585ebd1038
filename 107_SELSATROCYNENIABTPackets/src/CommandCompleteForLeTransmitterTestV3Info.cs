/*
 * Turns the Command Complete event for the LE transmitter test into an ordered list of three hex
 * fields and applies user edits back to the packet it wraps. The list is built in the constructor
 * and rebuilt from scratch by UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo resolves an
 * index by walking the same three positions in the same order, so both methods must stay aligned
 * whenever a field is added or reordered.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  /// <summary>
  /// This event is used to indicate that the command was delivered to the lower layers of the Host Controller.
  /// </summary>
  public class CommandCompleteForLeTransmitterTestV3Info : PacketInfoBase
  {
    /// <summary>
    /// The list is populated immediately so callers can read fields straight after construction.
    /// The later casts to CommandCompleteForLeTransmitterTestV3 rely on the packet type accepted
    /// here.
    /// </summary>
    public CommandCompleteForLeTransmitterTestV3Info(CommandCompleteForLeTransmitterTestV3 packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Le Transmitter Test V3"; }
    }

    public override string DisplayGroup
    {
      get { return "LE Controller"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForLeTransmitterTestV3 typedPacket = (CommandCompleteForLeTransmitterTestV3) packet;
      // Without this Clear, each refresh would append another three entries and shift every index
      // that UpdatePacketFromFieldInfo expects.
      fieldInfoList.Clear();
      fieldInfoList
          .Add(new PacketFieldInfo("Num HCI Command Packets",
                                   "",
                                   8,
                                   FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false),
                                   "",
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // A 16-bit opcode at index 1, displayed both as hex and as the name CommandOpcodeInfo
      // derives from it. Edits to this position are rejected by UpdatePacketFromFieldInfo.
      fieldInfoList
          .Add(new PacketFieldInfo("Command OpCode",
                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                   16,
                                   FormatValue(typedPacket.UserFields.CommandOpcode, 16, false),
                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)),
                                   "",
                                   "",
                                   false,
                                   true,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // The decoded Status text comes from ErrorCodeInfo and reflects the value held at the time
      // of this rebuild.
      fieldInfoList
          .Add(new PacketFieldInfo("Status",
                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.Status, 8, false),
                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForLeTransmitterTestV3 typedPacket = (CommandCompleteForLeTransmitterTestV3) packet;
      // The counter begins at -1 so the first pre-increment yields 0. Each else-if then tests the
      // next list position: 0 is the packet count, 1 is the opcode, 2 is Status.
      int fieldCounter = -1;
      if (index == ++fieldCounter)
      {
        // The value is parsed as hexadecimal, so "05" becomes 5. Non-hex text throws
        // FormatException from Convert, and a value beyond the uint range throws
        // OverflowException.
        typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // This should never happen
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldCounter)
      {
        // Reached only for index 2. Any larger index falls through every branch and the packet
        // stays as it was.
        typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  }
}
