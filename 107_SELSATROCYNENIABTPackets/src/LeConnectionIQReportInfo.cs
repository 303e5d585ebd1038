using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  /// <summary>
  /// LE Connection I&amp;Q Report event
  /// </summary>
  public class LeConnectionIQReportInfo : PacketInfoBase
  {
    /// <summary>
    /// The list is filled at construction. Its size is fixed by SamplesList.Count at that moment
    /// and is rebuilt only when UpdateFieldInfoFromPacket runs again.
    /// </summary>
    public LeConnectionIQReportInfo(LeConnectionIQReport packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Connection I Q Report"; }
    }

    public override string DisplayGroup
    {
      get { return "LE Controller"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeConnectionIQReport typedPacket = (LeConnectionIQReport) packet;
      // Clearing before rebuilding keeps the indices starting at 0. This matters here because the
      // tail of the list varies with the number of samples.
      fieldInfoList.Clear();
      // Index 0. UpdatePacketFromFieldInfo throws for this position, so the subevent code cannot
      // be changed through the field list.
      fieldInfoList
          .Add(new PacketFieldInfo("Subevent_Code",
                                   "Subevent code for LE Connection I&Q Report event",
                                   8,
                                   FormatValue(typedPacket.UserFields.SubeventCode, 8, false),
                                   "",
                                   "",
                                   "",
                                   false,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // The strings "0000" and "0EFF" match the range given in this entry's own description. A
      // 16-bit width leaves room for the reserved values above 0x0EFF.
      fieldInfoList
          .Add(new PacketFieldInfo("Connection_Handle",
                                   "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                                   16,
                                   FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false),
                                   "",
                                   "0000",
                                   "0EFF",
                                   true,
                                   true,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // RX_PHY passes "0" and "2" in the same positions as Connection_Handle's range. Its decoded
      // text comes from RxPhyInfo on the packet's nested wrapper type.
      fieldInfoList
          .Add(new PacketFieldInfo("RX_PHY",
                                   LeConnectionIQReport.UserFieldsWrapper.RxPhyInfo.RxPhyToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.RxPhy, 8, false),
                                   LeConnectionIQReport.UserFieldsWrapper.RxPhyInfo.RxPhyToString(LeConnectionIQReport.UserFieldsWrapper.RxPhyInfo.ValueToRxPhy(typedPacket.UserFields.RxPhy)),
                                   "0",
                                   "2",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // The channel index is shown through DataChannelIndexInfo, which is nested under
      // LeConnectionIQReport.UserFieldsWrapper rather than being a shared type.
      fieldInfoList
          .Add(new PacketFieldInfo("Data_Channel_Index",
                                   LeConnectionIQReport.UserFieldsWrapper.DataChannelIndexInfo.DataChannelIndexToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.DataChannelIndex, 8, false),
                                   LeConnectionIQReport.UserFieldsWrapper.DataChannelIndexInfo.DataChannelIndexToString(LeConnectionIQReport.UserFieldsWrapper.DataChannelIndexInfo.ValueToDataChannelIndex(typedPacket.UserFields.DataChannelIndex)),
                                   "",
                                   "",
                                   true,
                                   true,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // RSSI is held and edited as a 16-bit hex value, and its readable text comes from
      // Rssi2bytesExpression instead of a lookup table. Because the hex field is unsigned, a
      // negative dBm reading is entered by its bit pattern rather than with a minus sign.
      fieldInfoList
          .Add(new PacketFieldInfo("RSSI",
                                   "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (21 to 126)",
                                   16,
                                   FormatValue(typedPacket.UserFields.Rssi, 16, false),
                                   Rssi2bytesExpression.Rssi2bytesToString(typedPacket.UserFields.Rssi),
                                   "",
                                   "",
                                   true,
                                   true,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("RSSI_Antenna_ID",
                                   "",
                                   8,
                                   FormatValue(typedPacket.UserFields.RssiAntennaId, 8, false),
                                   "",
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // CTE_Type is decoded with AodSupplementalTypeInfo, the same helper family used for the
      // other enumerated fields, applied to the raw CteType value.
      fieldInfoList
          .Add(new PacketFieldInfo("CTE_Type",
                                   AodSupplementalTypeInfo.AodSupplementalTypeToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.CteType, 8, false),
                                   AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(typedPacket.UserFields.CteType)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // SlotDurationsInfo here is the shared type, not the nested one that LeReceiverTestV3Info
      // uses for its own Slot_Durations.
      fieldInfoList
          .Add(new PacketFieldInfo("Slot_Durations",
                                   SlotDurationsInfo.SlotDurationsToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.SlotDurations, 8, false),
                                   SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(typedPacket.UserFields.SlotDurations)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      fieldInfoList
          .Add(new PacketFieldInfo("Packet_Status",
                                   LeConnectionIQReport.UserFieldsWrapper.PacketStatusInfo.PacketStatusToDescription(),
                                   8,
                                   FormatValue(typedPacket.UserFields.PacketStatus, 8, false),
                                   LeConnectionIQReport.UserFieldsWrapper.PacketStatusInfo.PacketStatusToString(LeConnectionIQReport.UserFieldsWrapper.PacketStatusInfo.ValueToPacketStatus(typedPacket.UserFields.PacketStatus)),
                                   "",
                                   "",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // Index 9, a 16-bit counter with no decoded text.
      fieldInfoList
          .Add(new PacketFieldInfo("connEventCounter",
                                   "",
                                   16,
                                   FormatValue(typedPacket.UserFields.Conneventcounter, 16, false),
                                   "",
                                   "",
                                   "",
                                   true,
                                   true,
                                   false,
                                   DataEntryMode.Hexadecimal));
      // Index 10, the last fixed entry. Its "09" and "52" sit where Connection_Handle puts its
      // range, and in hex they span 9 to 82. The loop below is driven by SamplesList.Count, not by
      // this stored value, so the two can differ.
      fieldInfoList
          .Add(new PacketFieldInfo("Sample_Count",
                                   "Total number of used sampling opportunities included in this report. The number is dependent on the used switch and sample slot durations, see Section 7.8.XX+1 LE Set AoD Tx Parameters Command and [Vol. 6] Part B and Section 2.3.1.5.1.",
                                   8,
                                   FormatValue(typedPacket.UserFields.SampleCount, 8, false),
                                   "",
                                   "09",
                                   "52",
                                   true,
                                   false,
                                   false,
                                   DataEntryMode.Hexadecimal));
      for (int idx0 = 0; idx0 < typedPacket.UserFields.SamplesList.Count; idx0++)
      {
        // The bracketed suffix only labels the entry. Lookup by index relies solely on position,
        // not on this name.
        fieldInfoList
            .Add(new PacketFieldInfo("I_Sample[" + idx0.ToString() + "]",
                                     "The list of Q samples for the reported PDU. Each sample is in signed integer format. The list begins with the first sample for the PDU.",
                                     8,
                                     FormatValue(typedPacket.UserFields.SamplesList[idx0].ISample, 8, false),
                                     "",
                                     "",
                                     "",
                                     true,
                                     false,
                                     false,
                                     DataEntryMode.Hexadecimal));
        fieldInfoList
            .Add(new PacketFieldInfo("Q_Sample[" + idx0.ToString() + "]",
                                     "",
                                     8,
                                     FormatValue(typedPacket.UserFields.SamplesList[idx0].QSample, 8, false),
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
    /// Translates a list position into a packet member by replaying the build order. The value text
    /// is parsed as base 16 in every branch, so non-hex input throws FormatException from Convert.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeConnectionIQReport typedPacket = (LeConnectionIQReport) packet;
      // Pre-incrementing from -1 makes each comparison test the next position. After all eleven
      // fixed tests fail, the counter stands at 10, which is what the sample loop continues from.
      int fieldCounter = -1;
      // Index 0 throws because the subevent code is treated as fixed for this event.
      if (index == ++fieldCounter)
      {
        // This should never happen
        throw new Exception("Tried to set non-settable field SubeventCode");
      }
      else if (index == ++fieldCounter)
      {
        // For example, "0040" stores 64. The value is not checked against the 0000 to 0EFF range
        // shown in the list here.
        typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.RxPhy = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.DataChannelIndex = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // RSSI accepts any 32-bit hex value here, even though the list entry is declared as 16
        // bits wide.
        typedPacket.UserFields.Rssi = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.RssiAntennaId = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.CteType = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.SlotDurations = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.PacketStatus = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        typedPacket.UserFields.Conneventcounter = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldCounter)
      {
        // This stores the count alone. SamplesList is not resized, so the sample entries stay as
        // they were until the list is rebuilt.
        typedPacket.UserFields.SampleCount = Convert.ToUInt32(value, 16);
      }
      else
      {
        // Walks the samples in the same order they were listed, advancing the counter twice per
        // sample. For index 14 the counter reaches 11 and 12 on sample 0, then 13 and 14 on sample
        // 1, so Q of sample 1 is set.
        for (int idx0 = 0; idx0 < typedPacket.UserFields.SamplesList.Count; idx0++)
        {
          if (index == ++fieldCounter)
          {
            typedPacket.UserFields.SamplesList[idx0].ISample = Convert.ToUInt32(value, 16);
            // Stopping here prevents the loop from testing further positions once the field has
            // been written.
            break;
          }
          if (index == ++fieldCounter)
          {
            typedPacket.UserFields.SamplesList[idx0].QSample = Convert.ToUInt32(value, 16);
            break;
          }
        }
      }
    }
  }
}
