/*
 * Exposes an MlmeRxEnable request as three editable fields for display and writes edited hex text
 * back into it. UpdateFieldInfoFromPacket rebuilds the list from UserFields; the constructor calls
 * it once, and it runs again on each refresh. UpdatePacketFromFieldInfo maps list positions 0, 1
 * and 2 back to DeferPermit, RxOnTime and RxOnDuration, so both methods must keep the same order.
 */
using System;
using System.Linq;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeRxEnableInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeRxEnableInfo(MlmeRxEnable packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Rx Enable"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeRxEnable userPacket = (MlmeRxEnable)this.packet;

            // Cleared so that each refresh starts from an empty list and the three Add calls land
            // at positions 0, 1 and 2.
            fieldInfoList.Clear();

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DeferPermit", "TRUE if the requested operation can be deferred until the next superframe if the requested time has already passed. FALSE if the requested operation is only to be attempted in the current superframe. This parameter is ignored for nonbeacon-enabled PANs", 8, FormatValue(userPacket.UserFields.Deferpermit, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            // RxOnTime and RxOnDuration are shown at a width of 32 bits, while DeferPermit is
            // shown at 8.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RxOnTime", "The number of symbols measured from the start of the superframe before the receiver is to be enabled or disabled. This is a 24-bit value, and the precision of this value shall be a minimum of 20 bits, with the lowest 4 bits being the least significant. This parameter is ignored for nonbeacon-enabled PANs", 32, FormatValue(userPacket.UserFields.Rxontime, 32), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RxOnDuration", "The number of symbols for which the receiver is to be enabled", 32, FormatValue(userPacket.UserFields.Rxonduration, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeRxEnable userPacket = (MlmeRxEnable)this.packet;

            // Indices above 2 match nothing, and the call returns silently.
            if (index == 0)
            {
                // Parsed as hex, so "01" stores 1; a string that is not hex throws before the
                // field is touched.
                userPacket.UserFields.Deferpermit = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 1)
            {
                // Input longer than 8 hex digits, such as "100000000", overflows UInt32 and
                // throws.
                userPacket.UserFields.Rxontime = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 2)
            {
                userPacket.UserFields.Rxonduration = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
