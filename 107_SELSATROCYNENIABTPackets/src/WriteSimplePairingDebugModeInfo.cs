/*
 * Exposes the single Simple_Pairing_Debug_Mode field of a write simple pairing debug mode packet.
 * The entry's description and value name come from the helper type nested in
 * WriteSimplePairingDebugMode.UserFieldsWrapper, and UpdatePacketFromFieldInfo writes edits back
 * at index 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class WriteSimplePairingDebugModeInfo : PacketInfoBase
  {
    public WriteSimplePairingDebugModeInfo(WriteSimplePairingDebugMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Write Simple Pairing Debug Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (WriteSimplePairingDebugMode) packet;

      fieldInfoList.Clear();
      // The raw value is turned into a named mode and then into display text, both when the list
      // is built.
      fieldInfoList.Add(new PacketFieldInfo(
        "Simple_Pairing_Debug_Mode",
        WriteSimplePairingDebugMode.UserFieldsWrapper.SimplePairingDebugModeInfo.SimplePairingDebugModeToDescription(),
        8,
        FormatValue(typedPacket.UserFields.SimplePairingDebugMode,8),
        WriteSimplePairingDebugMode.UserFieldsWrapper.SimplePairingDebugModeInfo.SimplePairingDebugModeToString(WriteSimplePairingDebugMode.UserFieldsWrapper.SimplePairingDebugModeInfo.ValueToSimplePairingDebugMode(typedPacket.UserFields.SimplePairingDebugMode)),
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));


    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (WriteSimplePairingDebugMode) packet;
      int fieldIndex = -1;

      // Index 0 stores the base-16 text, so "01" gives 1; non-hex text throws FormatException. Any
      // other index is ignored.
      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.SimplePairingDebugMode = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
