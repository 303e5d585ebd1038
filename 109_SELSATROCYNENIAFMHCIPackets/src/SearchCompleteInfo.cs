/*
 * Shows a SearchComplete packet's single status byte as a hex entry with its error-code name, and
 * writes an edited value back; both methods handle only that one field, at position 0.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.SearchCompleteInfo
    /// class definition
    /// </summary>
    public class SearchCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.SearchCompleteInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public SearchCompleteInfo(SearchComplete packet) : base(packet)
        {
            // Fills the one-entry list as soon as the object is created.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Search Complete"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            SearchComplete searchComplete = (SearchComplete)packet;

            fieldInfoList.Clear();
            // The status name comes from passing the raw value through ValueToErrorCode and then
            // ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(searchComplete.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(searchComplete.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SearchComplete searchComplete = (SearchComplete)packet;

            var fieldIndex = -1;

            // Only index 0 matches after fieldIndex is pre-incremented from -1; any other index
            // returns without changing the packet, and non-hex text throws a FormatException.
            if (index == ++fieldIndex)
            { searchComplete.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
        }
    }
}
