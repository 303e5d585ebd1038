/*
 * Lists the Status and Test_Scenario fields of an AMP test end packet and copies edits back into
 * it. Status sits at position 0 and Test_Scenario at position 1 in both the list that is built and
 * the write-back branches.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class AmpTestEndInfo : PacketInfoBase
  {
    public AmpTestEndInfo(AmpTestEnd packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Amp Test End"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (AmpTestEnd) packet;

      fieldInfoList.Clear();
      // The fifth argument carries the error code name for the current Status. An edit to Status
      // leaves this name unchanged until the list is rebuilt.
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
      var typedPacket = (AmpTestEnd) packet;
      int fieldIndex = -1;

      // index 0 writes Status and index 1 writes Test_Scenario, each parsed from base-16 text;
      // "FF" gives 255. Other indexes fall through to the empty else.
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
