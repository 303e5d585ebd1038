/*
 * Presents a VsNvmSet packet as three editable fields, NVMTag, NVMLength and NVMValue, and writes
 * edited text back by position. NVMValue is a byte list whose field width follows the current
 * length of NvmvalueList. UpdatePacketFromFieldInfo fills that list from a hex string, two digits
 * per element. Both methods use the order tag, length, value.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Nvm Set Info class.</summary>
    public class VsNvmSetInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Nvm Set Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsNvmSetInfo(VsNvmSet packet) :
            base(packet)
        {
            // Builds fieldInfoList as soon as the packet is attached.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Nvm Set"; }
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
            VsNvmSet myPacket = (VsNvmSet)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                "NVMTag", 
                "", 
                16, 
                FormatValue(myPacket.UserFields.Nvmtag, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo(
                "NVMLength", 
                "", 
                16, 
                FormatValue(myPacket.UserFields.Nvmlength, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
            // The width is eight bits per NvmvalueList element, so 3 elements yield 24 bits.
            fieldInfoList.Add(new PacketFieldInfo(
                "NVMValue", 
                "", 
                (Int32)(myPacket.UserFields.NvmvalueList.Count*8),
                FormatValue(myPacket.UserFields.NvmvalueList, (Int32)(myPacket.UserFields.NvmvalueList.Count*8)), 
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
            VsNvmSet myPacket = (VsNvmSet)packet;
            Int32 i = -1;
            // The counter starts at -1, so the first test matches index 0. Positions 0, 1 and 2
            // follow the Add order, and any other index leaves the packet as it is.
            if(index == ++i)
            {
               // Both scalar branches read the text as hexadecimal. Non-hex text throws
               // FormatException.
               myPacket.UserFields.Nvmtag = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Nvmlength = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.NvmvalueList.Count);
               String curValue;
               UInt32 iArray = 0;
               // Each iteration takes the leading two characters as one byte and writes it over
               // the next element, so "01FF" sets elements 0 and 1 to 1 and 255. Extra pairs
               // beyond the list length throw ArgumentOutOfRangeException.
               while(value.Length > 0)
               {
                  curValue = value.Substring(0, 2);
                  value = value.Remove(0, 2);
                  myPacket.UserFields.NvmvalueList[(Int32)iArray] = Convert.ToUInt32(curValue, 16);
                  iArray++;
               }
            }
        }
    }
}
