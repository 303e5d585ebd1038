/*
 * Exposes a VsDutCcaScan packet's Channel and Page as two editable fields and parses edited text
 * back into them. UpdateFieldInfoFromPacket rebuilds fieldInfoList from UserFields.
 * UpdatePacketFromFieldInfo relies on the same order, so position 0 is Channel and 1 is Page in
 * both.
 */
using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Dut Cca Scan Info class.</summary>
    public class VsDutCcaScanInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Dut Cca Scan Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsDutCcaScanInfo(VsDutCcaScan packet) :
            base(packet)
        {
            // Populates fieldInfoList during construction, so it matches the packet from the
            // start.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Dut Cca Scan"; }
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
            VsDutCcaScan myPacket = (VsDutCcaScan)packet;
            fieldInfoList.Clear();
            // Channel is an 8-bit field whose bounds "0B" and "1A" are the hex forms of the 11 to
            // 26 range in its description.
            fieldInfoList.Add(new PacketFieldInfo(
                "Channel", 
                "Range (0B(11)-0x1A/26(Decimal))", 
                8, 
                FormatValue(myPacket.UserFields.Channel, 8), 
                "",
                "0B",
                "1A",
                true,
                false,
                false,
                DataEntryMode.Decimal));
            fieldInfoList.Add(new PacketFieldInfo(
                "Page", 
                "Page that for the test", 
                8, 
                FormatValue(myPacket.UserFields.Page, 8), 
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));
        }

        /// <summary>
        /// Update packet from field info.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void UpdatePacketFromFieldInfo(Int32 index, String value)
        {
            VsDutCcaScan myPacket = (VsDutCcaScan)packet;
            Int32 i = -1;
            // Each ++i advances the expected position, so the branches must stay in the order of
            // the Add calls above. Any other index leaves the packet unchanged.
            if(index == ++i)
            {
               // The text is parsed as base 16, so "1A" stores 26. Non-hex text throws
               // FormatException.
               myPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Page = Convert.ToUInt32(value, 16);
               return;
            }
        }
    }
}
