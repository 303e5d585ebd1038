using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for WriteSynchronizationTrainParameters
    /// </summary>
    public class WriteSynchronizationTrainParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public WriteSynchronizationTrainParametersInfo(WriteSynchronizationTrainParameters packet)
            : base(packet)
        {
            // Rows are built at construction so the four parameters can be edited right away.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Write Synchronization Train Parameters"; } }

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
            // The cast assumes the wrapped packet is this command type.
            WriteSynchronizationTrainParameters skb = (WriteSynchronizationTrainParameters)packet;

            // Clearing lets repeated calls refresh the rows without duplicates.
            fieldInfoList.Clear();
            // Min and max share the bounds 0020 to FFFE; nothing here checks that min does not
            // exceed max.
            fieldInfoList.Add(new PacketFieldInfo("Interval_Min", "Minimum value allowed for the interval Sync_Train_Interval in slots. Range: 0x0020-0xFFFE; only even values are valid", 16, FormatValue(skb.UserFields.IntervalMin, 16, false), "", "0020", "FFFE", true, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Interval_Max", "Maximum value allowed for the interval Sync_Train_Interval in slots. Range: 0x0020-0xFFFE; only even values are valid", 16, FormatValue(skb.UserFields.IntervalMax, 16, false), "", "0020", "FFFE", true, true, false, DataEntryMode.Default));
            // The timeout is 32 bits wide, so it displays as eight hex digits.
            fieldInfoList.Add(new PacketFieldInfo("synchronization_trainTO", "Duration in slots to continue sending the synchronization train. Range: 0x00000002 - 0x07FFFFFE; only even values are valid", 32, FormatValue(skb.UserFields.SynchronizationTrainto, 32, false), "", "00000002", "07FFFFFE", true, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Service_Data", "Host provided value to be included in octet 27 of the Synchronization Train packet payload body; see BT Specification (Synchronization Train Substate section, Table: Synchronization Train Packet Payload Body).", 8, FormatValue(skb.UserFields.ServiceData, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteSynchronizationTrainParameters skb = (WriteSynchronizationTrainParameters)packet;
            // Row order must match the Add calls: Interval_Min 0, Interval_Max 1, timeout 2,
            // Service_Data 3.
            int i = -1;

            // Input is parsed as hexadecimal, and the stated bounds are not checked at this point.
            if (index == ++i)
            { skb.UserFields.IntervalMin = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.IntervalMax = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.SynchronizationTrainto = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.ServiceData = Convert.ToUInt32(value, 16); return; }
        }
    }
}
