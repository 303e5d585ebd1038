/*
 * Shows the single sub-event code of a storage threshold breach event as one read-only row. Any
 * attempt to write it back through UpdatePacketFromFieldInfo at index 0 is refused.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class StorageThresholdBreachInfo : PacketInfoBase  
    {
        public StorageThresholdBreachInfo(StorageThresholdBreach packet) 
            : base(packet)
        {
            // The one row exists from construction onward.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Storage Threshold Breach";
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
            StorageThresholdBreach pkt = (StorageThresholdBreach)packet;

            fieldInfoList.Clear();
            // The false first flag marks this row the same way as the other rows whose setter
            // branch throws.
            fieldInfoList.Add(new PacketFieldInfo("sub_event_code", "Storage Threshold Breach", 8, FormatValue(pkt.UserFields.SubEventCode, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // cast packet of base type PacketBase into derived type.
            StorageThresholdBreach pkt = (StorageThresholdBreach)packet;

            int baseIndex = -1;
            // Index 0 throws, and any other index matches nothing and leaves the packet unchanged.
            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field SubEventCode");
            }

        }

    }
}
