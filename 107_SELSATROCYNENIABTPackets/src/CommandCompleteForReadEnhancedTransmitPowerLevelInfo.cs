/*
 * Presents a Command Complete reply that carries a connection handle and three transmit power
 * levels as an ordered list of editable fields, and writes edited text back into the packet. The
 * constructor fills the list at once through UpdateFieldInfoFromPacket, which rebuilds it from
 * packet.UserFields on every call. UpdatePacketFromFieldInfo takes a position in that list and
 * sets the user field added at that position. Both methods depend on the same field order, so they
 * must change together.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForReadEnhancedTransmitPowerLevelInfo : PacketInfoBase
  {
    /// <summary>
    /// Runs after the base constructor has received the packet, so the field list is filled as soon
    /// as the object exists.
    /// </summary>
    public CommandCompleteForReadEnhancedTransmitPowerLevelInfo(CommandCompleteForReadEnhancedTransmitPowerLevel packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Read Enhanced Transmit Power Level"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      // Throws InvalidCastException if the stored packet is not this reply type.
      CommandCompleteForReadEnhancedTransmitPowerLevel packet = (CommandCompleteForReadEnhancedTransmitPowerLevel)this.packet;

      // Clearing first makes each call a full rebuild; without it a second call would append
      // another seven entries.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Num HCI" +
" Command Packets", @"", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

      // The raw opcode is formatted to 16 bits and paired with a readable name decoded through
      // CommandOpcodeInfo. Its first flag is false, unlike the other entries, which matches the
      // exception UpdatePacketFromFieldInfo throws for this position.
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // 0000 and 0EFF are handed to the field entry as limits; the setter below does not check
      // them.
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", @"Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved fo" +
"r future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), @"", "0000", "0EFF", true, true, false, DataEntryMode.ByteSequence));

      // The setter parses this as unsigned hex, so a negative level is typed as its byte. For
      // example, -3 dBm is entered as FD, which stores 253. Convert rejects a minus sign in base
      // 16.
      fieldInfoList.Add(new PacketFieldInfo("Transmit_Power_Level_GFSK", "Size: 1 Octet (signed integer), Range: -100 ≤ N ≤ 20, Units: dBm\r\n\r\n" + CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskInfo.TransmitPowerLevelGfskToDescription(), 8, FormatValue(packet.UserFields.TransmitPowerLevelGfsk, 8), CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskInfo.TransmitPowerLevelGfskToString(CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskInfo.ValueToTransmitPowerLevelGfsk(packet.UserFields.TransmitPowerLevelGfsk)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Transmit_Power_Level_DQPSK", "Size: 1 Octet (signed integer), Range: -100 ≤ N ≤ 20, Units: dBm\r\n\r\n" + CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelDqpskInfo.TransmitPowerLevelDqpskToDescription(), 8, FormatValue(packet.UserFields.TransmitPowerLevelDqpsk, 8), CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelDqpskInfo.TransmitPowerLevelDqpskToString(CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelDqpskInfo.ValueToTransmitPowerLevelDqpsk(packet.UserFields.TransmitPowerLevelDqpsk)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Transmit_Power_Level_8DPSK", "Size: 1 Octet (signed integer), Range: -100 ≤ N ≤ 20, Units: dBm\r\n\r\n" + CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevel8dpskInfo.TransmitPowerLevel8dpskToDescription(), 8, FormatValue(packet.UserFields.TransmitPowerLevel8dpsk, 8), CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevel8dpskInfo.TransmitPowerLevel8dpskToString(CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevel8dpskInfo.ValueToTransmitPowerLevel8dpsk(packet.UserFields.TransmitPowerLevel8dpsk)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// i steps through positions in the order the fields were added, so index 0 is the packet count
    /// and index 6 is the 8DPSK level. Text is parsed as base-16, so "1A" stores 26, and text that
    /// is not hex throws. An index outside 0 to 6 matches no branch and leaves the packet
    /// unchanged.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForReadEnhancedTransmitPowerLevel packet = (CommandCompleteForReadEnhancedTransmitPowerLevel)this.packet;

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
        // Position 1 is the opcode, which cannot be edited; the exception reaches the caller and
        // nothing is changed.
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
        packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.TransmitPowerLevelGfsk = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.TransmitPowerLevelDqpsk = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.TransmitPowerLevel8dpsk = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
