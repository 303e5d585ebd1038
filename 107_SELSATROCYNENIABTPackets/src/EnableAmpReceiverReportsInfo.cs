/*
 * Exposes the Enable and Interval fields of the request to enable AMP receiver reports. Each field
 * is shown with a description and value name taken from helper types nested in
 * EnableAmpReceiverReports.UserFieldsWrapper. Enable is at position 0 and Interval at position 1,
 * both in the list and in the write-back method.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class EnableAmpReceiverReportsInfo : PacketInfoBase
  {
    public EnableAmpReceiverReportsInfo(EnableAmpReceiverReports packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Enable Amp Receiver Reports"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (EnableAmpReceiverReports) packet;

      fieldInfoList.Clear();
      // The named value comes from a two-step lookup: ValueToEnable turns the raw number into a
      // value, and EnableToString names it. Both steps run each time the list is rebuilt.
      fieldInfoList.Add(new PacketFieldInfo(
        "Enable",
        EnableAmpReceiverReports.UserFieldsWrapper.EnableInfo.EnableToDescription(),
        8,
        FormatValue(typedPacket.UserFields.Enable,8),
        EnableAmpReceiverReports.UserFieldsWrapper.EnableInfo.EnableToString(EnableAmpReceiverReports.UserFieldsWrapper.EnableInfo.ValueToEnable(typedPacket.UserFields.Enable)),
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));
      // Interval follows the same two-step lookup, using the nested IntervalInfo helper type.
      fieldInfoList.Add(new PacketFieldInfo(
        "Interval",
        EnableAmpReceiverReports.UserFieldsWrapper.IntervalInfo.IntervalToDescription(),
        8,
        FormatValue(typedPacket.UserFields.Interval,8),
        EnableAmpReceiverReports.UserFieldsWrapper.IntervalInfo.IntervalToString(EnableAmpReceiverReports.UserFieldsWrapper.IntervalInfo.ValueToInterval(typedPacket.UserFields.Interval)),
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
      var typedPacket = (EnableAmpReceiverReports) packet;
      int fieldIndex = -1;

      // Index 0 stores Enable and index 1 stores Interval, each parsed as hex, so "0A" becomes 10.
      // Other indexes are ignored.
      if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Enable = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Interval = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
