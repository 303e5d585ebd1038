/*
 * Presents a VsPokeRequest packet as five editable fields and parses edited text back into it by
 * position. The first four are fixed-width numbers: ElementSize, NumElements, Address and
 * DataLength. They are followed by Data, a byte list whose field width comes from the current
 * length of DataList. UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo share the order 0 to
 * 4, and Data is filled two hex digits per element.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Poke Request Info class.</summary>
    public class VsPokeRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Poke Request Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsPokeRequestInfo(VsPokeRequest packet) :
            base(packet)
        {
            // Populates fieldInfoList during construction.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Poke Request"; }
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
            VsPokeRequest myPacket = (VsPokeRequest)packet;
            // Clearing first prevents duplicate entries when the list is refreshed.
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
            // DataLength differs from the other fields only in its third boolean argument, which
            // is true here.
            fieldInfoList.Add(new PacketFieldInfo(
                "DataLength", 
                "", 
                8, 
                FormatValue(myPacket.UserFields.Datalength, 8), 
                "",
                "",
                "",
                true,
                true,
                true,
                DataEntryMode.None));
            // Data's width is DataList.Count times 8, so 2 elements give a 16-bit field.
            fieldInfoList.Add(new PacketFieldInfo(
                "Data", 
                "", 
                (Int32)(myPacket.UserFields.DataList.Count*8),
                FormatValue(myPacket.UserFields.DataList, (Int32)(myPacket.UserFields.DataList.Count*8)), 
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
            VsPokeRequest myPacket = (VsPokeRequest)packet;
            // Each ++i moves the expected position forward from -1, so the tests run from 0 to 4
            // in Add order. An unmatched index leaves the packet unchanged.
            Int32 i = -1;
            if(index == ++i)
            {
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
               myPacket.UserFields.Address = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // DataLength is set from hex text on its own. This branch does not touch DataList.
               myPacket.UserFields.Datalength = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // The helper receives the element count of DataList. The loop below consumes its
               // result two characters at a time.
               value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.DataList.Count);
               String curValue;
               UInt32 iArray = 0;
               // Each pass writes one byte to the next element, so "DEAD" stores 0xDE and 0xAD at
               // indices 0 and 1. The list is only overwritten, so more pairs than elements throw
               // ArgumentOutOfRangeException, and a lone trailing digit makes Substring throw.
               while(value.Length > 0)
               {
                  curValue = value.Substring(0, 2);
                  value = value.Remove(0, 2);
                  myPacket.UserFields.DataList[(Int32)iArray] = Convert.ToUInt32(curValue, 16);
                  iArray++;
               }
            }
        }
    }
}
