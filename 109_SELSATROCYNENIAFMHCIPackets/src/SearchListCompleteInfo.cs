/*
 * Lays out a SearchListComplete packet as a status entry, a found-stations count and four entries
 * per station in StationListList, and writes edits back. The number of entries follows
 * StationListList.Count, not the NumberOfStationsFound value, so editing that count neither adds
 * nor removes station entries. UpdatePacketFromFieldInfo walks the same fixed fields and
 * per-station loop in the same order as UpdateFieldInfoFromPacket, which lets a flat index find
 * the right station and field.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.SearchListCompleteInfo
    /// class definition
    /// </summary>
    public class SearchListCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.SearchListCompleteInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public SearchListCompleteInfo(SearchListComplete packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Search List Complete"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            SearchListComplete searchListComplete = (SearchListComplete)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(searchListComplete.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(searchListComplete.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Number Of Stations Found", "", 8, FormatValue(searchListComplete.UserFields.NumberOfStationsFound, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // Each station adds its frequency, RDS capability, program type and identification
            // code, so two stations give 2 + 4 × 2 = 10 entries.
            for (int i = 0; i < searchListComplete.UserFields.StationListList.Count; i++)
            {
                // The number in brackets is the station's position in StationListList, so entries
                // for different stations can be told apart.
                fieldInfoList.Add(new PacketFieldInfo("Station Frequency[" + i + "]", "", 32, FormatValue(searchListComplete.UserFields.StationListList[i].StationFrequency, 32, false),
                                                      "", "", "", true, true, false, DataEntryMode.Hex));
                // The capability name is looked up through the nested RdsCapabilityInfo helper on
                // SearchListComplete.StationListSubField.
                fieldInfoList.Add(new PacketFieldInfo("RDS Capability[" + i + "]", "" + SearchListComplete.StationListSubField.RdsCapabilityInfo.RdsCapabilityToDescription(), 8, FormatValue(searchListComplete.UserFields.StationListList[i].RdsCapability, 8, false),
                                                      "" + SearchListComplete.StationListSubField.RdsCapabilityInfo.RdsCapabilityToString(SearchListComplete.StationListSubField.RdsCapabilityInfo.ValueToRdsCapability(searchListComplete.UserFields.StationListList[i].RdsCapability)), "", "1", true, false, false, DataEntryMode.Hex));
                fieldInfoList.Add(new PacketFieldInfo("Program Type[" + i + "]", "", 8, FormatValue(searchListComplete.UserFields.StationListList[i].ProgramType, 8, false),
                                                      "", "", "", true, false, false, DataEntryMode.Hex));
                fieldInfoList.Add(new PacketFieldInfo("Program Identification Code[" + i + "]", "", 16, FormatValue(searchListComplete.UserFields.StationListList[i].ProgramIdentificationCode, 16, false),
                                                      "", "", "", true, true, false, DataEntryMode.Hex));
            }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SearchListComplete searchListComplete = (SearchListComplete)packet;

            var fieldIndex = -1;

            // Indexes 0 and 1 are the fixed fields, and fieldIndex is pre-incremented from -1 so
            // that each check moves one position along.
            if (index == ++fieldIndex)
            { searchListComplete.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status

            if (index == ++fieldIndex)
            { searchListComplete.UserFields.NumberOfStationsFound = Convert.ToUInt32(value, 16); return; } //Number Of Stations Found

            // Continuing the count through the stations maps index 2 + 4 × i + k to field k of
            // station i; index 7, for example, is station 1's RDS capability (k = 1).
            for (int i = 0; i < searchListComplete.UserFields.StationListList.Count; i++)
            {
                // The early return stops the walk as soon as a field is set, and an index past the
                // last station falls out of the loop with no change.
                if (index == ++fieldIndex) //Station Frequency
                { searchListComplete.UserFields.StationListList[i].StationFrequency = Convert.ToUInt32(value, 16); return; }
                if (index == ++fieldIndex) //RDS Capability
                { searchListComplete.UserFields.StationListList[i].RdsCapability = Convert.ToUInt32(value, 16); return; }
                if (index == ++fieldIndex) //Program Type
                { searchListComplete.UserFields.StationListList[i].ProgramType = Convert.ToUInt32(value, 16); return; }
                if (index == ++fieldIndex) //Program Identification Code
                { searchListComplete.UserFields.StationListList[i].ProgramIdentificationCode = Convert.ToUInt32(value, 16); return; }
            }
        }
    }
}
