/*
 * Shows the LE Transmitter Test V3 command as an ordered list of hex fields and applies edits back
 * to the packet. There are seven fixed parameter entries, then one entry for each element of
 * AntennaIdsSetList. UpdateFieldInfoFromPacket creates the list in that order.
 * UpdatePacketFromFieldInfo retraces the order, with an else-if chain for the fixed fields and a
 * loop for the antenna IDs, to find the member an index refers to. Both methods therefore have to
 * change in step.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  /// <summary>
  /// This command is used to start a test where the DUT generates test reference packets at a fixed interval.
  /// </summary>
  public class LeTransmitterTestV3Info : PacketInfoBase
  {
    /// <summary>
    /// The entries exist as soon as the object is built. Their count follows
    /// AntennaIdsSetList.Count at that time.
    /// </summary>
    public LeTransmitterTestV3Info(LeTransmitterTestV3 packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Transmitter Test V3"; }
    }

    public override string DisplayGroup
    {
      get { return "LE Controller"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeTransmitterTestV3 typedPacket = (LeTransmitterTestV3) packet;
      // Clearing makes each call a fresh rebuild, so positions 0 to 6 always hold the fixed
      // parameters and antenna entries start at 7.
      fieldInfoList.Clear();
      // With the description's N = (F - 2402) / 2, a value of 0x0A (10) corresponds to 2422 MHz.
      // "27" occupies the upper range position, as in the receiver test.
      fieldInfoList
          .Add(new PacketFieldInfo("TX_Channel",
                                   "Channel number. N = (F - 2402) / 2; 0x00 = 2402MHz; 0x27 = 2480MHz",
                                   8,
                                   FormatValue(typedPacket.UserFields.TxChannel, 8, false),
                                   CteFrequencyValueExpression.CteFrequencyValueToString(typedPacket.UserFields.TxChannel),
                                   "",
                                   "27",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // A plain 8-bit byte count with no decoded text and no range strings.
      fieldInfoList
          .Add(new PacketFieldInfo("Length_of_Test Data",
                                   "Length in bytes of payload data in each packet",
                                   8,
                                   FormatValue(typedPacket.UserFields.LengthOfTestData, 8, false),
                                   "",
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // PacketPayload, PHY and CTE_Length each pair the raw hex with text from Info types nested
      // under LeTransmitterTestV3.UserFieldsWrapper.
      fieldInfoList
          .Add(new PacketFieldInfo("Packet_Payload",
                                   LeTransmitterTestV3.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.PacketPayload, 8, false),
                                   LeTransmitterTestV3.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToString(LeTransmitterTestV3.UserFieldsWrapper.PacketPayloadInfo.ValueToPacketPayload(typedPacket.UserFields.PacketPayload)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("PHY",
                                   LeTransmitterTestV3.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.Phy, 8, false),
                                   LeTransmitterTestV3.UserFieldsWrapper.PhyInfo.PhyToString(LeTransmitterTestV3.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("CTE_Length",
                                   LeTransmitterTestV3.UserFieldsWrapper.CteLengthInfo.CteLengthToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.CteLength, 8, false),
                                   LeTransmitterTestV3.UserFieldsWrapper.CteLengthInfo.CteLengthToString(LeTransmitterTestV3.UserFieldsWrapper.CteLengthInfo.ValueToCteLength(typedPacket.UserFields.CteLength)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // Supplemental_Slot_Type is decoded through the shared SlotTypeInfo rather than a nested
      // type.
      fieldInfoList
          .Add(new PacketFieldInfo("Supplemental_Slot_Type",
                                   SlotTypeInfo.SlotTypeToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.SupplementalSlotType, 8, false),
                                   SlotTypeInfo.SlotTypeToString(SlotTypeInfo.ValueToSlotType(typedPacket.UserFields.SupplementalSlotType)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // This field's value does not drive the loop below. The antenna entries come only from
      // AntennaIdsSetList.Count.
      fieldInfoList
          .Add(new PacketFieldInfo("Length_Of_Switching_Pattern",
                                   LeTransmitterTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.LengthOfSwitchingPatternToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.LengthOfSwitchingPattern, 8, false),
                                   LeTransmitterTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.LengthOfSwitchingPatternToString(LeTransmitterTestV3.UserFieldsWrapper.LengthOfSwitchingPatternInfo.ValueToLengthOfSwitchingPattern(typedPacket.UserFields.LengthOfSwitchingPattern)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // Antenna element n appears at index 7 + n. With no elements, the list stops at seven
      // entries.
      for (int idx0 = 0; idx0 < typedPacket.UserFields.AntennaIdsSetList.Count; idx0++)
      {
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
    /// Converts a list index back to the packet member at that position. Each branch parses the
    /// text as base 16, so input that is not hex throws FormatException and an oversized value
    /// throws OverflowException.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeTransmitterTestV3 typedPacket = (LeTransmitterTestV3) packet;
      // Pre-incrementing from -1 aligns the first test with index 0. The counter reaches 6 once
      // every fixed branch has failed.
      int fieldCounter = -1;
      if (index == ++fieldCounter)
      {
        typedPacket.UserFields.TxChannel = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // The byte count is stored as given. Nothing here compares it with the length of any
        // payload data.
        typedPacket.UserFields.LengthOfTestData = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.PacketPayload = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.CteLength = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.SupplementalSlotType = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // Storing a new pattern length leaves AntennaIdsSetList untouched, so the antenna entries
        // keep their number until the next rebuild.
        typedPacket.UserFields.LengthOfSwitchingPattern = Convert.ToUInt32(value, 16);
      }
      else
      {
        // Resumes counting at 7 for element 0. For example, index 8 matches element 1 on the
        // second pass. Indices beyond the last element match nothing and leave the packet
        // unchanged.
        for (int idx0 = 0; idx0 < typedPacket.UserFields.AntennaIdsSetList.Count; idx0++)
        {
          if (index == ++fieldCounter)
          {
            typedPacket.UserFields.AntennaIdsSetList[idx0].AntennaIds = Convert.ToUInt32(value, 16);
            // Breaking out once the element is written keeps each call to a single update.
            break;
          }
        }
      }
    }
  }
}
