using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Dut Test End Request Info class.</summary>
    public class VsDutTestEndRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Dut Test End Request Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsDutTestEndRequestInfo(VsDutTestEndRequest packet) :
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
            get { return "Vs Dut Test End Request"; }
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
            VsDutTestEndRequest myPacket = (VsDutTestEndRequest)packet;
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
