/*
 * Presents a SearchRdsComplete packet's status byte as one hex entry named through ErrorCodeInfo,
 * and parses an edited value back into that status.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.SearchRdsCompleteInfo
    /// class definition
    /// </summary>
    public class SearchRdsCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.SearchRdsCompleteInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public SearchRdsCompleteInfo(SearchRdsComplete packet) : base(packet)
        {
            // Builds the single entry when the object is constructed.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Search Rds Complete"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            SearchRdsComplete searchRdsComplete = (SearchRdsComplete)packet;

            // Clearing first keeps the list at one entry on every refresh.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(searchRdsComplete.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(searchRdsComplete.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SearchRdsComplete searchRdsComplete = (SearchRdsComplete)packet;

            var fieldIndex = -1;

            // fieldIndex goes from -1 to 0 before the test, so only index 0 is handled; a value
            // such as "1F" is stored as 0x1F, and other indexes are ignored.
            if (index == ++fieldIndex)
            { searchRdsComplete.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
        }
    }
}
