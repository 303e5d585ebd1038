/*
 * Presents the vendor-specific multi-advertising state-change event as four ordered entries:
 * sub-event code, instance, reason and connection handle. The constructor builds them from the
 * packet at once. UpdatePacketFromFieldInfo writes a hex string into the property at the given
 * position and throws for position 0, the sub-event code. Both methods must keep the same order
 * for edits to reach the right property.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeMultiAdvtStateChangeInfo : PacketInfoBase
    {
        public LeMultiAdvtStateChangeInfo(LeMultiAdvtStateChange packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Multi Advt State Change";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeMultiAdvtStateChange packet = (LeMultiAdvtStateChange)this.packet;

            // Clearing keeps the list at four entries no matter how often it is refreshed.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("sub_event_code", "LE Multi Advt State change", 8, FormatValue(packet.UserFields.SubEventCode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance", "Identifies the specific advertising instance. Valid values 0 through (max_advt_instances - 1)", 8, FormatValue(packet.UserFields.AdvertisingInstance, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The reason entry shows the raw byte together with a name from the packet's nested
            // reason lookup.
            fieldInfoList.Add(new PacketFieldInfo("State_change_Reason", LeMultiAdvtStateChange.UserFieldsWrapper.StateChangeReasonInfo.StateChangeReasonToDescription(), 8, FormatValue(packet.UserFields.StateChangeReason, 8, false), LeMultiAdvtStateChange.UserFieldsWrapper.StateChangeReasonInfo.StateChangeReasonToString(LeMultiAdvtStateChange.UserFieldsWrapper.StateChangeReasonInfo.ValueToStateChangeReason(packet.UserFields.StateChangeReason)), "", "", true, false, false, DataEntryMode.Default));
            // This is the only 16-bit entry; the other three are 8 bits.
            fieldInfoList.Add(new PacketFieldInfo("Connection_handle", "Identifies the connection that caused the advt instance to be disabled(0xFFFF if invalid)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeMultiAdvtStateChange packet = (LeMultiAdvtStateChange)this.packet;

            // Pre-incrementing from -1 numbers the branches 0 to 3; any other index leaves the
            // packet as it is.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field SubEventCode");
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.StateChangeReason = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The handle is parsed from hex, so "0040" stores 64.
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
