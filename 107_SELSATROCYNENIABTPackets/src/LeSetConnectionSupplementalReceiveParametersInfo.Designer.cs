using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeSetConnectionSupplementalReceiveParametersInfo : PacketInfoBase
  {
    public LeSetConnectionSupplementalReceiveParametersInfo(LeSetConnectionSupplementalReceiveParameters packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Le Set Connection Supplemental Receive Parameters";
      }
    }

    public override string DisplayGroup
    {
      get
      {
        return "LE Controller";
      }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeSetConnectionSupplementalReceiveParameters theHciPacket = (LeSetConnectionSupplementalReceiveParameters)packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(theHciPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Sampling_Enable", LeSetConnectionSupplementalReceiveParameters.UserFieldsWrapper.SamplingEnableInfo.SamplingEnableToDescription(), 8, FormatValue(theHciPacket.UserFields.SamplingEnable, 8), LeSetConnectionSupplementalReceiveParameters.UserFieldsWrapper.SamplingEnableInfo.SamplingEnableToString(LeSetConnectionSupplementalReceiveParameters.UserFieldsWrapper.SamplingEnableInfo.ValueToSamplingEnable(theHciPacket.UserFields.SamplingEnable)), "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Slot_Durations", SlotDurationsInfo.SlotDurationsToDescription(), 8, FormatValue(theHciPacket.UserFields.SlotDurations, 8), SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(theHciPacket.UserFields.SlotDurations)), "", "", true, false, false, DataEntryMode.HEX));
      fieldInfoList.Add(new PacketFieldInfo("Number_Of_Antenna_IDs", "The number of antenna IDs defined in the pattern. The Host shall define the Antenna IDs from 0 to N, where N-1 is equal to the total number of antenna elements.", 8, FormatValue(theHciPacket.UserFields.NumberOfAntennaIds, 8), "", "01", "4B", true, false, false, DataEntryMode.HEX));
      for (int i = 0; i < theHciPacket.UserFields.AntennaIdsSetList.Count; ++i)
      {
        fieldInfoList.Add(new PacketFieldInfo("Antenna_IDs[" + i.ToString() + "]", "", 8, FormatValue(theHciPacket.UserFields.AntennaIdsSetList[i].AntennaIds, 8), "", "", "", true, false, false, DataEntryMode.HEX));
      }
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LeSetConnectionSupplementalReceiveParameters theHciPacket = (LeSetConnectionSupplementalReceiveParameters)packet;

      int infoIndex = -1;
      if (index == ++infoIndex)
      {
        theHciPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.SamplingEnable = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.SlotDurations = Convert.ToUInt32(value, 16);
      }
      else if (index == ++infoIndex)
      {
        theHciPacket.UserFields.NumberOfAntennaIds = Convert.ToUInt32(value, 16);
      }
      else
      {
        for (int i = 0; i < theHciPacket.UserFields.AntennaIdsSetList.Count; ++i)
        {
          if (index == ++infoIndex)
          {
            theHciPacket.UserFields.AntennaIdsSetList[i].AntennaIds = Convert.ToUInt32(value, 16);
            break;
          }
        }
      }
    }
  }
}
