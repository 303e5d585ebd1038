/*
 * Describes a packet whose only field is Command. The list is rebuilt with that single 8-bit
 * entry, and the setter throws for index 0 while any other index matches nothing and leaves the
 * packet as it was.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestListModeRxStatsInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ProdTestListModeRxStatsInfo(ProdTestListModeRxStats packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test List Mode Rx Stats"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestListModeRxStats p = (ProdTestListModeRxStats)packet;
            // Clearing keeps repeated calls at exactly one entry.
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command", "", 8, FormatValue(p.UserFields.Command, 8, false), "", "", "", false, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            ProdTestListModeRxStats p = (ProdTestListModeRxStats)packet;
            int loc = -1;

            // The first ++loc makes loc 0, so only index 0 reaches the throw.
            if (index == ++loc) throw new Exception("Tried to set non-settable field Command");
        }
    }
}
