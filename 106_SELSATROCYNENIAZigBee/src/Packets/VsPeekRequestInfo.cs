/*
 * Maps the three UserFields of a VsPeekRequest packet, ElementSize, NumElements and Address, to an
 * ordered editable field list and back. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet. UpdatePacketFromFieldInfo parses edited text into the member at the same position, so
 * both methods must keep the same field order.
 */
using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Peek Request Info class.</summary>
    public class VsPeekRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Peek Request Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsPeekRequestInfo(VsPeekRequest packet) :
            base(packet)
        {
            // Fills the field list during construction, so it mirrors the packet immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Peek Request"; }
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
            VsPeekRequest myPacket = (VsPeekRequest)packet;
            // Clearing first keeps exactly three entries on every refresh.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                "ElementSize", 
                "", 
                8, 
                FormatValue(myPacket.UserFields.Elementsize, 8), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo(
                "NumElements", 
                "", 
                8, 
                FormatValue(myPacket.UserFields.Numelements, 8), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
            // Address is a 32-bit field with no bounds or description.
            fieldInfoList.Add(new PacketFieldInfo(
                "Address", 
                "", 
                32, 
                FormatValue(myPacket.UserFields.Address, 32), 
                "",
                "",
                "",
                true,
                true,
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
            VsPeekRequest myPacket = (VsPeekRequest)packet;
            // Starting at -1 and pre-incrementing makes the three tests compare against 0, 1 and
            // 2. An index outside that range falls through with no change.
            Int32 i = -1;
            if(index == ++i)
            {
               // ElementSize and NumElements are shown as 8-bit fields, but their text is parsed
               // into a 32-bit value with no width check here.
               myPacket.UserFields.Elementsize = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Numelements = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // The text is read as hexadecimal, so "20000000" stores 0x20000000. A value wider
               // than 32 bits throws OverflowException.
               myPacket.UserFields.Address = Convert.ToUInt32(value, 16);
               return;
            }
        }
    }
}
