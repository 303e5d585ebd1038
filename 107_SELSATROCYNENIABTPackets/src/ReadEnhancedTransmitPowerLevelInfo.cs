/*
 * Presents the Read Enhanced Transmit Power Level command as two editable fields, the connection
 * handle and the type, and writes hex text back into them by position. The constructor builds the
 * list once through UpdateFieldInfoFromPacket.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class ReadEnhancedTransmitPowerLevelInfo : PacketInfoBase
  {
    public ReadEnhancedTransmitPowerLevelInfo(ReadEnhancedTransmitPowerLevel packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Read Enhanced Transmit Power Level"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      ReadEnhancedTransmitPowerLevel packet = (ReadEnhancedTransmitPowerLevel)this.packet;

      fieldInfoList.Clear();

      // 0000 and 0EFF go to the field entry as limits; the setter stores whatever the hex parses
      // to.
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", @"Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF.  Reserved" +
" for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), @"", "0000", "0EFF", true, true, false, DataEntryMode.ByteSequence));

      // The raw type is decoded to a name through TypeInfo and shown beside its hex form.
      fieldInfoList.Add(new PacketFieldInfo("Type", ReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, FormatValue(packet.UserFields.Type, 8), ReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TypeInfo.TypeToString(ReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TypeInfo.ValueToType(packet.UserFields.Type)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Index 0 sets the handle and index 1 sets the type, in the order added above; for example,
    /// "0040" gives a handle of 64. Other indices leave the packet as it is.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      ReadEnhancedTransmitPowerLevel packet = (ReadEnhancedTransmitPowerLevel)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.Type = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
