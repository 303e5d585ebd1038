using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Dut Rx Stat Request Info class.</summary>
    public class VsDutRxStatRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Dut Rx Stat Request Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsDutRxStatRequestInfo(VsDutRxStatRequest packet) :
            base(packet)
        {
            // The list is still rebuilt so the base always sees a current, here empty, set of
            // rows.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Dut Rx Stat Request"; }
        }

        /// <summary>
        /// Display Group
        /// </summary>
        public override String DisplayGroup
        {
            get { return "Vendor Specific Packets"; }
        }

        /// <summary>
        /// Update Field Info From Packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            VsDutRxStatRequest myPacket = (VsDutRxStatRequest)packet;
            // This command exposes no editable fields, so the list stays empty and no edit index
            // can be valid.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Update packet from field info.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void UpdatePacketFromFieldInfo(Int32 index, String value)
        {
        }
    }
}
