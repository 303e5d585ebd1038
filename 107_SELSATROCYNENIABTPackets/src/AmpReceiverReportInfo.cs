/*
 * Builds the editable field list for an AMP receiver report packet and writes edited values back
 * into that packet. The constructor fills fieldInfoList at once by calling
 * UpdateFieldInfoFromPacket, which clears the list and adds seven entries in a fixed order, each
 * showing the current packet value formatted at its bit width. UpdatePacketFromFieldInfo maps an
 * entry's position in that list back to the same packet field. The two methods must therefore keep
 * their field order in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class AmpReceiverReportInfo : PacketInfoBase
  {
    /// <summary>
    /// Filling the list here means a new instance already shows the packet's values, with no
    /// separate refresh call needed.
    /// </summary>
    public AmpReceiverReportInfo(AmpReceiverReport packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Amp Receiver Report"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    /// <summary>
    /// Clearing first keeps repeated calls from piling up a second copy of each entry. The width
    /// passed to FormatValue matches the width given to PacketFieldInfo: 8 for Controller_Type and
    /// Reason, 32 for Event_type, 16 for the two frame counters and 32 for the two bit counters.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
      // The cast throws InvalidCastException if packet is not an AmpReceiverReport.
      var typedPacket = (AmpReceiverReport) packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo(
        "Controller_Type",
        "See Bluetooth Assigned Numbers.",
        8,
        FormatValue(typedPacket.UserFields.ControllerType,8),
        "",
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Reason",
        "0x00 Configured Interval report, 0x01 Test Ended report, 0x02 - 0xFF Reserved.",
        8,
        FormatValue(typedPacket.UserFields.Reason,8),
        "",
        "",
        "",
        true,
        false,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Event_type",
        "0x00 Frames received report, 0x01 Frames received and bits in error report (optional), 0x02 - 0xFF Reserved.",
        32,
        FormatValue(typedPacket.UserFields.EventType,32),
        "",
        "",
        "",
        true,
        true,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Number_Of_Frames",
        "Number of frames received so far.",
        16,
        FormatValue(typedPacket.UserFields.NumberOfFrames,16),
        "",
        "",
        "",
        true,
        true,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Number_Of_Error_Frames",
        "Number of frames with errors received so far.",
        16,
        FormatValue(typedPacket.UserFields.NumberOfErrorFrames,16),
        "",
        "",
        "",
        true,
        true,
        false,
        DataEntryMode.DecOrHex
      ));
      // The description states a rule tied to Event_type, but nothing in this class links the two
      // fields; each is read and written on its own.
      fieldInfoList.Add(new PacketFieldInfo(
        "Number_Of_Bits",
        "Number of bits received so far. Shall be set to 0x00000000 if the Event_type is not equal to 0x01.",
        32,
        FormatValue(typedPacket.UserFields.NumberOfBits,32),
        "",
        "",
        "",
        true,
        true,
        false,
        DataEntryMode.DecOrHex
      ));
      fieldInfoList.Add(new PacketFieldInfo(
        "Number_Of_Error_Bits",
        "Number of bit errors received so far. Shall be set to 0x00000000 if the Event_type is not equal to 0x01.",
        32,
        FormatValue(typedPacket.UserFields.NumberOfErrorBits,32),
        "",
        "",
        "",
        true,
        true,
        false,
        DataEntryMode.DecOrHex
      ));


    }

    /// <summary>
    /// index is an entry's position in fieldInfoList. fieldIndex starts at -1, and each
    /// pre-increment yields 0, 1, 2 and so on in turn, so the nth branch handles the nth entry
    /// added above. An index outside 0 to 6 changes nothing. Only the packet is changed;
    /// fieldInfoList keeps its old text until UpdateFieldInfoFromPacket runs again.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      var typedPacket = (AmpReceiverReport) packet;
      int fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        // value is parsed as base 16, so "10" stores 16 and "0x1F" stores 31. Text that is not hex
        // throws FormatException, and a value wider than 32 bits throws OverflowException.
        typedPacket.UserFields.ControllerType = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.Reason = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.EventType = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumberOfFrames = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumberOfErrorFrames = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumberOfBits = Convert.ToUInt32(value,16);
      }
      else if (index == ++fieldIndex)
      {
        typedPacket.UserFields.NumberOfErrorBits = Convert.ToUInt32(value,16);
      }
      else
      {
      }

    }
  }
}
