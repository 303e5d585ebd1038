/*
 * Wraps the LE scan timeout event, which carries only a subevent code, as a single display row
 * with the false flag. The constructor builds that row, and an attempt to set it through
 * UpdatePacketFromFieldInfo throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeScanTimeoutInfo : PacketInfoBase
    {
        public LeScanTimeoutInfo(LeScanTimeout packet) : base(packet)
        {
            // Update the fieldInfoList with initial values from the packet
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Scan Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeScanTimeout leScanTimeout = (LeScanTimeout)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Scan Timeout event", 8, FormatValue((ulong)leScanTimeout.UserFields.SubeventCode, 8), "", "", "", false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeScanTimeout leScanTimeout = (LeScanTimeout)packet;

            int baseIndex = -1;
            // Index 0 is the only row and cannot be set. Any other index matches nothing, and the
            // method returns quietly.
            if (index == ++baseIndex)
            {
                throw (new Exception(String.Format("Tried to set non-settable field {0}", "SubeventCode")));
            }
        }
    }
}
