/*
 * Shows the LE Receiver Test V3 command as an ordered list of hex fields and writes edits back
 * into the packet. The list has seven fixed parameter entries followed by one entry per element of
 * AntennaIdsSetList. UpdateFieldInfoFromPacket produces that order. UpdatePacketFromFieldInfo
 * finds the field for an index by stepping through the same order, with an else-if chain for the
 * fixed part and a loop for the antenna entries, so both methods must be changed together.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  /// <summary>
  /// This command is used to start a test where the DUT receives test reference packets.
  /// </summary>
  public class LeReceiverTestV3Info : PacketInfoBase
  {
    /// <summary>
    /// The list is built here, so its length reflects AntennaIdsSetList.Count at construction until
    /// UpdateFieldInfoFromPacket is called again.
    /// </summary>
    public LeReceiverTestV3Info(LeReceiverTestV3 packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Receiver Test V3"; }
    }

    public override string DisplayGroup
    {
      get { return "LE Controller"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeReceiverTestV3 typedPacket = (LeReceiverTestV3) packet;
      // The list is rebuilt from empty on each call, so index 0 is always RX_Channel and the
      // antenna entries always start at 7.
      fieldInfoList.Clear();
      // Per the description's formula N = (F - 2402) / 2, the value 0x13 (19) corresponds to 2402
      // + 2 × 19 = 2440 MHz, and 0x27 to 2480 MHz. "27" is passed where other entries place their
      // upper range value, with the lower one left empty.
      fieldInfoList
          .Add(new PacketFieldInfo("RX_Channel",
                                   "Channel number. N = (F - 2402) / 2; 0x00 = 2402MHz; 0x27 = 2480MHz",
                                   8,
                                   FormatValue(typedPacket.UserFields.RxChannel, 8, false),
                                   CteFrequencyValueExpression.CteFrequencyValueToString(typedPacket.UserFields.RxChannel),
                                   "",
                                   "27",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // PHY and the following enumerated parameters each pair the raw hex with text from the Info
      // type nested under LeReceiverTestV3.UserFieldsWrapper.
      fieldInfoList
          .Add(new PacketFieldInfo("PHY",
                                   LeReceiverTestV3.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.Phy, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.PhyInfo.PhyToString(LeReceiverTestV3.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("Modulation_Index",
                                   LeReceiverTestV3.UserFieldsWrapper.ModulationIndexInfo.ModulationIndexToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.ModulationIndex, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.ModulationIndexInfo.ModulationIndexToString(LeReceiverTestV3.UserFieldsWrapper.ModulationIndexInfo.ValueToModulationIndex(typedPacket.UserFields.ModulationIndex)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // Expected_CTE_Length and Expected_CTE_Type are stored and edited as separate 8-bit values.
      // Each is decoded independently of the other.
      fieldInfoList
          .Add(new PacketFieldInfo("Expected_CTE_Length",
                                   LeReceiverTestV3.UserFieldsWrapper.ExpectedCteLengthInfo.ExpectedCteLengthToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.ExpectedCteLength, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.ExpectedCteLengthInfo.ExpectedCteLengthToString(LeReceiverTestV3.UserFieldsWrapper.ExpectedCteLengthInfo.ValueToExpectedCteLength(typedPacket.UserFields.ExpectedCteLength)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("Expected_CTE_Type",
                                   LeReceiverTestV3.UserFieldsWrapper.ExpectedCteTypeInfo.ExpectedCteTypeToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.ExpectedCteType, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.ExpectedCteTypeInfo.ExpectedCteTypeToString(LeReceiverTestV3.UserFieldsWrapper.ExpectedCteTypeInfo.ValueToExpectedCteType(typedPacket.UserFields.ExpectedCteType)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // This Slot_Durations decoder is the nested LeReceiverTestV3 one, not the shared
      // SlotDurationsInfo used by LeConnectionIQReportInfo.
      fieldInfoList
          .Add(new PacketFieldInfo("Slot_Durations",
                                   LeReceiverTestV3.UserFieldsWrapper.SlotDurationsInfo.SlotDurationsToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.SlotDurations, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.SlotDurationsInfo.SlotDurationsToString(LeReceiverTestV3.UserFieldsWrapper.SlotDurationsInfo.ValueToSlotDurations(typedPacket.UserFields.SlotDurations)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // This stores its own value. The number of Antenna_IDs entries below comes from
      // AntennaIdsSetList.Count, not from this field.
      fieldInfoList
          .Add(new PacketFieldInfo("Length_Of_Switching_Pattern",
                                   LeReceiverTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.LengthOfSwitchingPatternToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.LengthOfSwitchingPattern, 8, false),
                                   LeReceiverTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.LengthOfSwitchingPatternToString(LeReceiverTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.ValueToLengthOfSwitchingPattern(typedPacket.UserFields.LengthOfSwitchingPattern)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // One entry per antenna ID, so element n is found at index 7 + n. An empty list leaves
      // exactly seven entries.
      for (int idx0 = 0; idx0 < typedPacket.UserFields.AntennaIdsSetList.Count; idx0++)
      {
        // The bracketed suffix is only a label. Write-back finds the element by position alone.
        fieldInfoList
            .Add(new PacketFieldInfo("Antenna_IDs[" + idx0.ToString() + "]",
                                     "",
                                     8,
                                     FormatValue(typedPacket.UserFields.AntennaIdsSetList[idx0].AntennaIds, 8, false),
                                     "",
                                     "",
                                     "",
                                     true,
                                     false,
                                     false,
                                     DataEntryMode.Hexadecimal));
      }
    }

    /// <summary>
    /// Maps a list position back to a packet member in build order. Every branch parses the text as
    /// base 16, so "0A" stores 10 and non-hex text throws FormatException.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeReceiverTestV3 typedPacket = (LeReceiverTestV3) packet;
      // The counter starts at -1 so the first pre-increment compares against 0. After the seven
      // fixed tests fail, it stands at 6.
      int fieldCounter = -1;
      if (index == ++fieldCounter)
      {
        // No check against the "27" upper value from the listing is made here. Any value that fits
        // in a uint is stored.
        typedPacket.UserFields.RxChannel = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.ModulationIndex = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.ExpectedCteLength = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.ExpectedCteType = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.SlotDurations = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // Changing the pattern length does not add or remove antenna entries. The list only
        // changes shape on the next rebuild, and only if AntennaIdsSetList itself changed.
        typedPacket.UserFields.LengthOfSwitchingPattern = Convert.ToUInt32(value, 16);
      }
      else
      {
        // Continues the count from 6, so index 7 hits element 0 and index 9 hits element 2 on the
        // third pass. An index past the last element matches nothing and leaves the packet
        // unchanged.
        for (int idx0 = 0; idx0 < typedPacket.UserFields.AntennaIdsSetList.Count; idx0++)
        {
          if (index == ++fieldCounter)
          {
            typedPacket.UserFields.AntennaIdsSetList[idx0].AntennaIds = Convert.ToUInt32(value, 16);
            // Exits as soon as the matching element is written, since only one position can match.
            break;
          }
        }
      }
    }
  }
}
