/*
 * Presents the LE Set Extended Advertising Enable command as display fields and writes edited hex
 * text back into the packet. Two fixed fields, the enable flag and the set count, come first. Each
 * entry of AdvertisingSetsList then adds a handle, a duration and an event limit.
 * UpdatePacketFromFieldInfo walks the same layout to turn a flat list index back into a fixed
 * field or one member of one set.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetExtendedAdvertisingEnableInfo : PacketInfoBase
    {
        public LeSetExtendedAdvertisingEnableInfo(LeSetExtendedAdvertisingEnable packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Set Extended Advertising Enable";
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
            LeSetExtendedAdvertisingEnable curPacket = (LeSetExtendedAdvertisingEnable)packet;

            // Clearing first matters here because the list length depends on the packet: it holds
            // 2 + 3 × AdvertisingSetsList.Count entries. Two sets give 8 entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Enable", AdvertisingEnableInfo.AdvertisingEnableToDescription(), 8, FormatValue(curPacket.UserFields.Enable, 8, false), AdvertisingEnableInfo.AdvertisingEnableToString(AdvertisingEnableInfo.ValueToAdvertisingEnable(curPacket.UserFields.Enable)), "", "", true, false, false, DataEntryMode.Signed));
            // The displayed set count is read from NumberOfSets. The loop below uses the list's
            // own Count, so the two can differ and the number of rows follows the list.
            fieldInfoList.Add(new PacketFieldInfo("Number_of_Sets", LeSetExtendedAdvertisingEnable.UserFieldsWrapper.NumberOfSetsInfo.NumberOfSetsToDescription(), 8, FormatValue(curPacket.UserFields.NumberOfSets, 8, false), LeSetExtendedAdvertisingEnable.UserFieldsWrapper.NumberOfSetsInfo.NumberOfSetsToString(LeSetExtendedAdvertisingEnable.UserFieldsWrapper.NumberOfSetsInfo.ValueToNumberOfSets(curPacket.UserFields.NumberOfSets)), "", "", true, false, false, DataEntryMode.Signed));
            // Each pass appends three fields tagged with the set's position. Set 0 fills indexes 2
            // to 4, set 1 fills 5 to 7, and set j starts at 2 + 3j.
            for (int i = 0; i < curPacket.UserFields.AdvertisingSetsList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle[" + i + "]", "Used to identify an advertising set" + "", 8, FormatValue(curPacket.UserFields.AdvertisingSetsList[i].AdvertisingHandle, 8, false), "", "00", "", true, false, false, DataEntryMode.Signed));
                // The duration is shown as a count of 10 ms steps, as its description says. A raw
                // 0x0064 (100) therefore stands for 1000 ms.
                fieldInfoList.Add(new PacketFieldInfo("Duration[" + i + "]", "Advertising duration. Range: 0x0001 – 0xFFFF, Time = N * 10 msec" + "\r\n\r\n" + LeSetExtendedAdvertisingEnable.AdvertisingSetsSubField.DurationInfo.DurationToDescription(), 16, FormatValue(curPacket.UserFields.AdvertisingSetsList[i].Duration, 16, false), ValueTimes10MsecExpression.ValueTimes10MsecToString(curPacket.UserFields.AdvertisingSetsList[i].Duration), "", "", true, true, false, DataEntryMode.Signed));
                fieldInfoList.Add(new PacketFieldInfo("Max_Extended_Advertising_Events[" + i + "]", LeSetExtendedAdvertisingEnable.AdvertisingSetsSubField.MaxExtendedAdvertisingEventsInfo.MaxExtendedAdvertisingEventsToDescription(), 8, FormatValue(curPacket.UserFields.AdvertisingSetsList[i].MaxExtendedAdvertisingEvents, 8, false), LeSetExtendedAdvertisingEnable.AdvertisingSetsSubField.MaxExtendedAdvertisingEventsInfo.MaxExtendedAdvertisingEventsToString(LeSetExtendedAdvertisingEnable.AdvertisingSetsSubField.MaxExtendedAdvertisingEventsInfo.ValueToMaxExtendedAdvertisingEvents(curPacket.UserFields.AdvertisingSetsList[i].MaxExtendedAdvertisingEvents)), "", "", true, false, false, DataEntryMode.Signed));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetExtendedAdvertisingEnable curPacket = (LeSetExtendedAdvertisingEnable)packet;

            int i = -1;
            // Indexes 0 and 1 reach the fixed fields. Anything larger falls into the per-set loop,
            // where i keeps counting up from 1.
            if (index == ++i)
                curPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.NumberOfSets = Convert.ToUInt32(value, 16);
            else
            {
                // Each pass tests three consecutive indexes against the next values of i. Index 6
                // is checked at j = 1 as 5, then 6, so it sets that set's Duration. An index
                // beyond 1 + 3 × Count is never matched and changes nothing.
                for (int j = 0; j < curPacket.UserFields.AdvertisingSetsList.Count; j++)
                {
                    // After a match, the loop runs on with i above the index, so no later set is
                    // touched. Text is parsed as hex, and non-hex text throws from Convert.
                    if (index == ++i)
                        curPacket.UserFields.AdvertisingSetsList[j].AdvertisingHandle = Convert.ToUInt32(value, 16);
                    else if (index == ++i)
                        curPacket.UserFields.AdvertisingSetsList[j].Duration = Convert.ToUInt32(value, 16);
                    else if (index == ++i)
                        curPacket.UserFields.AdvertisingSetsList[j].MaxExtendedAdvertisingEvents = Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
