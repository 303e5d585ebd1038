/*
 * Presents the APCF set-filtering-parameters command as thirteen editable field entries and writes
 * edits back into the packet. The constructor builds the entries. UpdateFieldInfoFromPacket reads
 * every value from the packet's UserFields, with the meaning of each bit or unit given in its
 * description. UpdatePacketFromFieldInfo parses a hex string and stores it in the field at the
 * given position, so the two methods must keep the same order. Only the APCF opcode at position 0
 * refuses edits.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeApcfSetFilteringParametersInfo : PacketInfoBase
    {
        public LeApcfSetFilteringParametersInfo(LeApcfSetFilteringParameters packet)
            : base(packet)
        {
            // Calling this here means the entries exist as soon as the object does, before any
            // caller asks for them.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Le Apcf Set Filtering Parameters";
            }
        }

        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This relies on the constructor taking only this packet type.
            LeApcfSetFilteringParameters thisPacket = (LeApcfSetFilteringParameters)packet;
            
            // Clearing first keeps the list at thirteen entries after every refresh.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "APCF Set Filtering Parameters", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            // The description gives the valid range of filter indexes as 0 up to one less than the
            // maximum number of filters.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, FormatValue(thisPacket.UserFields.ApcfFilterIndex, 8)));
            // This is a 16-bit mask with one enable bit per filter kind. For example, 0x05 sets
            // bits 0 and 2, which turns on the broadcast-address filter and the service-UUID
            // check.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Feature_Selection", "Bit masks for the selected features: Bit 0: set to enable Broadcast Address filter, Bit 1: set to enable Service Data Change filter, Bit 2: set to enable Service UUID check, Bit 3: set to enable Service Solicitation UUID check, Bit 4: set to enable Local Name check, Bit 5: set to enable Manufacturer Data Check, Bit 6: set to enable Service Data Check", 16, FormatValue(thisPacket.UserFields.ApcfFeatureSelection, 16), "", "", "", true, true));
            // Each bit here pairs with the same bit in the feature selection. For example, with
            // features 0x05 and list logic 0x04, the UUID list uses AND while the
            // broadcast-address list uses OR.
            fieldInfoList.Add(new PacketFieldInfo("APCF_List_Logic_Type", "Logic operation for each feature selection (per bit position) specified in APCF_Feature_Selection. Valid only when a feature is enabled. bit position value 0: OR, 1: AND. If “AND” logic is selected, an ADV packet will pass the filter only if it contains ALL of the entries in the list. If “OR” logic is selected, an ADV packet will pass the filter if it contains any of the entries in the list.", 16, FormatValue(thisPacket.UserFields.ApcfListLogicType, 16), "", "", "", true, true));
            // The filter logic value is converted to its nested type, which supplies both the
            // description and the text for the current value.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Logic_Type", LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfFilterLogicTypeInfo.ApcfFilterLogicTypeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfFilterLogicType, 8), LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfFilterLogicTypeInfo.ApcfFilterLogicTypeToString(LeApcfSetFilteringParameters.UserFieldsWrapper.ApcfFilterLogicTypeInfo.ValueToApcfFilterLogicType(thisPacket.UserFields.ApcfFilterLogicType))));
            // Formatted as a plain 8-bit value, the same way as the other single-byte counters.
            fieldInfoList.Add(new PacketFieldInfo("rssi_high_thresh", "in dBm, the advertiser is deemed seen ONLY if the signal is higher than rssi high threshold. Otherwise f/w must behave as if it never saw it.", 8, FormatValue(thisPacket.UserFields.RssiHighThresh, 8)));
            // The delivery mode matters for the next five entries, whose descriptions say they
            // only apply when the mode is on_found.
            fieldInfoList.Add(new PacketFieldInfo("delivery_mode", LeApcfSetFilteringParameters.UserFieldsWrapper.DeliveryModeInfo.DeliveryModeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.DeliveryMode, 8), LeApcfSetFilteringParameters.UserFieldsWrapper.DeliveryModeInfo.DeliveryModeToString(LeApcfSetFilteringParameters.UserFieldsWrapper.DeliveryModeInfo.ValueToDeliveryMode(thisPacket.UserFields.DeliveryMode))));
            // A 16-bit time in milliseconds, so values range from 0 to 65535.
            fieldInfoList.Add(new PacketFieldInfo("onfound_timeout", "(valid only if delivery_mode is on_found) [in millisecond] Time for firmware to linger and collect additional advertisements before reporting", 16, FormatValue(thisPacket.UserFields.OnfoundTimeout, 16), "", "", "", true, true));
            // An 8-bit count, compared against the number of advertisements gathered during the
            // on-found timeout.
            fieldInfoList.Add(new PacketFieldInfo("onfound_timeout_cnt", "(valid only if delivery_mode is on_found) [count] If an advertisement onFound lingers in f/w for onfound_timeout duration, it will collect few advertisement and count is checked. If the count exceeds onfound_timeout_cnt, it’s reported OnFound, immediately thereafter.", 8, FormatValue(thisPacket.UserFields.OnfoundTimeoutCnt, 8)));
            // A lower threshold that pairs with the high threshold above, also in dBm.
            fieldInfoList.Add(new PacketFieldInfo("rssi_low_thresh", "(valid only if delivery_mode is on_found) in dBm the advertiser packet is considered as not seen, if the rssi of the received packet is not above the rssi low threshold", 8, FormatValue(thisPacket.UserFields.RssiLowThresh, 8)));
            // A 16-bit time in milliseconds; once it passes without the advertiser being seen, the
            // advertiser is reported lost.
            fieldInfoList.Add(new PacketFieldInfo("onlost_timeout", "(valid only if delivery_mode is on_found) [in millisecond] An advertisement, after found, is not seen contiguously for lost_timeout period, it will be reported lost. Reporting of lost is immediate.", 16, FormatValue(thisPacket.UserFields.OnlostTimeout, 16), "", "", "", true, true));
            // A 16-bit count of advertisers to track per filter.
            fieldInfoList.Add(new PacketFieldInfo("num_of_tracking_entries", "(valid only if delivery_mode is on_found) [count] Total number of advertisers to track per filter.", 16, FormatValue(thisPacket.UserFields.NumOfTrackingEntries, 16), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeApcfSetFilteringParameters thisPacket = (LeApcfSetFilteringParameters)packet;
            // i starts at -1, so the branches test positions 0 to 12 in the exact order of the Add
            // calls above. For example, index 7 passes opcode, action, filter index, feature
            // selection, list logic, filter logic and high threshold, and sets DeliveryMode. An
            // index above 12 leaves the packet unchanged.
            int i = -1;

            // Only the APCF opcode throws; every other position accepts a new value.
            if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfFeatureSelection = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfListLogicType = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfFilterLogicType = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.RssiHighThresh = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.DeliveryMode = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.OnfoundTimeout = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.OnfoundTimeoutCnt = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.RssiLowThresh = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.OnlostTimeout = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.NumOfTrackingEntries = Convert.ToUInt32(value, 16); }
        }
    }
}
