/*
 * Shows the RDS groups packet as three rows (group enable mask, buffer size, change filter) and
 * writes edits back. The rows are built at construction in the order UpdatePacketFromFieldInfo
 * expects: index 0 is the mask, 1 the buffer size and 2 the filter. Any other index changes
 * nothing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class RdsGroupsInfo : PacketInfoBase
    {
        public RdsGroupsInfo(RdsGroups packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Rds Groups";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RdsGroups packetTyped = (RdsGroups)packet;

            fieldInfoList.Clear();
            // From the description, group nA maps to bit 2n and group nB to bit 2n + 1. Enabling
            // 2A and 0B sets bits 4 and 1, so the value is 0x12.
            fieldInfoList.Add(new PacketFieldInfo("RDS Group Enable Mask", "A bitmask of RDS/RBDS groups to enable.  Each bit set will allow that RDS/RBDS group to be buffered and sent to the client. If a bit is set then that particular RDS group type will be buffered and passed to the client/application layer.  By default, no RDS groups will be passed to the client.  Bits 0, 2, 4, etc., enable groups 0A, 1A, 2A, etc.  Bits 1, 3, 5, etc., enable groups 0B, 1B, 2B, etc.", 32, FormatValue(packetTyped.UserFields.RdsGroupEnableMask, 32), "", "", "", true, true));
            // The buffer size is entered in hex like every row here, so a buffer of 16 groups is
            // typed as 10.
            fieldInfoList.Add(new PacketFieldInfo("RDS Buffer Size", "The number of RDS/RBDS groups the FM driver should buffer before sending to the client", 32, FormatValue(packetTyped.UserFields.RdsBufferSize, 32), "", "", "", true, true));
            // The filter's name comes from passing the raw value through
            // ValueToEnableRdsChangeFilter and EnableRdsChangeFilterToString.
            fieldInfoList.Add(new PacketFieldInfo("Enable RDS Change Filter", RdsGroups.UserFieldsWrapper.EnableRdsChangeFilterInfo.EnableRdsChangeFilterToDescription(), 8, FormatValue(packetTyped.UserFields.EnableRdsChangeFilter, 8), RdsGroups.UserFieldsWrapper.EnableRdsChangeFilterInfo.EnableRdsChangeFilterToString(RdsGroups.UserFieldsWrapper.EnableRdsChangeFilterInfo.ValueToEnableRdsChangeFilter(packetTyped.UserFields.EnableRdsChangeFilter)), "", "1", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsGroups packetTyped = (RdsGroups)packet;
            int itemIndex = -1;

            // Each branch returns once it matches, so one call changes at most one field.
            if (index == ++itemIndex) { packetTyped.UserFields.RdsGroupEnableMask = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { packetTyped.UserFields.RdsBufferSize = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { packetTyped.UserFields.EnableRdsChangeFilter = Convert.ToUInt32(value, 16); }
        }
    }
}
