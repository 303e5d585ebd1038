/*
 * Exposes the single Loopback Mode field of a write loopback mode packet. Its description and
 * value name come from the LoopbackModeInfo type nested in WriteLoopbackMode.UserFieldsWrapper,
 * and edits are written back at index 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class WriteLoopbackModeInfo : PacketInfoBase
  {
    public WriteLoopbackModeInfo(WriteLoopbackMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Write Loopback Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (WriteLoopbackMode) packet;

      fieldInfoList.Clear();
      // The named value is looked up from the current mode each time the list is rebuilt.
      fieldInfoList.Add(new PacketFieldInfo(
        "Loopback Mode",
        WriteLoopbackMode.UserFieldsWrapper.LoopbackModeInfo.LoopbackModeToDescription(),
        8,
        FormatValue(typedPacket.UserFields.LoopbackMode,8),
        WriteLoopbackMode.UserFieldsWrapper.LoopbackModeInfo.LoopbackModeToString(WriteLoopbackMode.UserFieldsWrapper.LoopbackModeInfo.ValueToLoopbackMode(typedPacket.UserFields.LoopbackMode)),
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
      var typedPacket = (WriteLoopbackMode) packet;
      int fieldIndex = -1;

      // Only index 0 matches. Hex text such as "01" stores 1, and any other index is ignored.
      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.LoopbackMode = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
