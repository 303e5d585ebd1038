using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for SetMwsPatternConfiguration
    /// </summary>
    public class SetMwsPatternConfigurationInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public SetMwsPatternConfigurationInfo(SetMwsPatternConfiguration packet)
            : base(packet)
        {
            // The field list is built here so the editor has rows to show as soon as the object
            // exists.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Set Mws Pattern Configuration"; } }
       
        /// <summary>
        /// The group display for this packet's info object.
        /// </summary>
        public override string DisplayGroup
        { get { return "Host Control and Baseband"; } }

        /// <summary>
        /// Populates or updates the fieldInfoList based on the state of the contained packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base class stores the packet passed to the constructor, so it
            // always has this type.
            SetMwsPatternConfiguration skb = (SetMwsPatternConfiguration)packet;

            // Clearing first lets this run again after the packet changes without leaving stale
            // rows.
            fieldInfoList.Clear();
            // The index row carries bounds 00 and 02, matching the stated range of 0 to 2.
            fieldInfoList.Add(new PacketFieldInfo("MWS_PATTERN_Index", "Index of the MWS_PATTERN instance to be configured. Range is 0-2.", 8, FormatValue(skb.UserFields.MwsPatternIndex, 8, false), "", "00", "02", true, false, false, DataEntryMode.Default));
            // This count is a separate field from the list below; the rows that follow follow the
            // list size, not this value.
            fieldInfoList.Add(new PacketFieldInfo("MWS_PATTERN_NumIntervals", "The number of intervals in the following array", 8, FormatValue(skb.UserFields.MwsPatternNumintervals, 8, false), "", "", "", true, false, false, DataEntryMode.Default));

            // Each interval adds two rows, duration then type, so interval n sits at rows 2+2n and
            // 3+2n; for example, interval 1 is at rows 4 and 5.
            for (int i = 0; i < skb.UserFields.NumIntervalsList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("MWS_PATTERN_IntervalDuration[" + i.ToString() + "]", "An array specifying the duration of Bluetooth activity intervals in microseconds.", 16, FormatValue(skb.UserFields.NumIntervalsList[i].MwsPatternIntervalduration, 16, false), "", "", "", true, true, false, DataEntryMode.Default));
                fieldInfoList.Add(new PacketFieldInfo("MWS_PATTERN_IntervalType[" + i.ToString() + "]", "An array specifying the types of permitted Bluetooth activities in each interval: (00) Neither transmission nor reception is allowed. " +
"(01) Transmission is allowed. " +
"(02) Reception is allowed. " +
"(03) Both transmission and reception are allowed. " +
"(04) Interval for the MWS frame as defined by the Set_External_Frame_Configuration command.", 8, FormatValue(skb.UserFields.NumIntervalsList[i].MwsPatternIntervaltype, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            }
            
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Row indexes must follow the same order as UpdateFieldInfoFromPacket, or edits land
            // in the wrong field.
            SetMwsPatternConfiguration skb = (SetMwsPatternConfiguration)packet;
            // Starting at -1 lets each pre-increment compare against the next row index, beginning
            // at 0.
            int i = -1;

            if (index == ++i)
            { skb.UserFields.MwsPatternIndex = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.MwsPatternNumintervals = Convert.ToUInt32(value, 16); return; }
            // This loop mirrors the two rows added per interval, so duration and type are tested
            // in the same order.
            for (int j = 0; j < skb.UserFields.NumIntervalsList.Count; j++)
            {
                if (index == ++i)
                { skb.UserFields.NumIntervalsList[j].MwsPatternIntervalduration = Convert.ToUInt32(value, 16); return; }
                if (index == ++i)
                { skb.UserFields.NumIntervalsList[j].MwsPatternIntervaltype = Convert.ToUInt32(value, 16); return; }
            }
        }
    }
}
