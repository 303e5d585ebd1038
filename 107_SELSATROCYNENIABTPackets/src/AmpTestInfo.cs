/*
 * Exposes the single Test_Parameters field of an AMP test packet. UpdateFieldInfoFromPacket lists
 * it as an 8-bit entry, and UpdatePacketFromFieldInfo writes edits back at index 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class AmpTestInfo : PacketInfoBase
  {
    public AmpTestInfo(AmpTest packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Amp Test"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (AmpTest) packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo(
        "Test_Parameters",
        "Controller Type. See Assigned Numbers.",
        8,
        FormatValue(typedPacket.UserFields.TestParameters,8),
        "",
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
      var typedPacket = (AmpTest) packet;
      int fieldIndex = -1;

      // Only index 0 matches. Its hex text is stored, so "FF" becomes 255, and any other index is
      // ignored.
      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.TestParameters = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
