/*
 * Presents the Status and Test_Scenario fields of an AMP start test packet for editing and writes
 * edits back. UpdateFieldInfoFromPacket rebuilds the list with Status at position 0 and
 * Test_Scenario at 1, and UpdatePacketFromFieldInfo relies on those same positions.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class AmpStartTestInfo : PacketInfoBase
  {
    public AmpStartTestInfo(AmpStartTest packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Amp Start Test"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (AmpStartTest) packet;

      fieldInfoList.Clear();
      // Status shows its raw 8-bit value next to the name that ErrorCodeInfo gives that value.
      // Both are worked out only when the list is built.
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
      fieldInfoList.Add(new PacketFieldInfo(
        "Test_Scenario",
        "See the Test Commands section of the Protocol Adaptation Layer Functional Specification for the Controller type.",
        8,
        FormatValue(typedPacket.UserFields.TestScenario,8),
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
      var typedPacket = (AmpStartTest) packet;
      int fieldIndex = -1;

      // fieldIndex pre-increments from -1, so index 0 sets Status and index 1 sets Test_Scenario;
      // any other index is ignored. The text is read as hex, so "0C" stores 12.
      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Status = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.TestScenario = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
