/*
 * Converts a VsDutTxRaw packet to an ordered list of editable fields and back.
 * UpdateFieldInfoFromPacket rebuilds fieldInfoList from UserFields: five fixed-width fields
 * followed by Payload, whose width is taken from the current PayloadList length.
 * UpdatePacketFromFieldInfo maps positions 0 to 5 to the same members in the same order. It parses
 * each scalar field as one hex number and Payload as a run of two-digit hex bytes.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Dut Tx Raw Info class.</summary>
    public class VsDutTxRawInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Dut Tx Raw Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsDutTxRawInfo(VsDutTxRaw packet) :
            base(packet)
        {
            // Populates the field list during construction.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Dut Tx Raw"; }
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
            VsDutTxRaw myPacket = (VsDutTxRaw)packet;
            fieldInfoList.Clear();
            // Flags is shown with a decoded text form from FlagsInfo and bounds "00000000" to
            // "00000003".
            fieldInfoList.Add(new PacketFieldInfo(
                "Flags", 
                VsDutTxRaw.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 
                32, 
                FormatValue(myPacket.UserFields.Flags, 32), 
                VsDutTxRaw.UserFieldsWrapper.FlagsInfo.FlagsToString(VsDutTxRaw.UserFieldsWrapper.FlagsInfo.ValueToFlags(myPacket.UserFields.Flags)),
                "00000000",
                "00000003",
                true,
                true,
                false,
                DataEntryMode.None));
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
            // The Power bounds "00" and "0F" are the hex forms of the 0 to 15 range in its
            // description.
            fieldInfoList.Add(new PacketFieldInfo(
                "Power", 
                "Range (0-0xF/15(Decimal))", 
                8, 
                FormatValue(myPacket.UserFields.Power, 8), 
                "",
                "00",
                "0F",
                true,
                false,
                false,
                DataEntryMode.Decimal));
            fieldInfoList.Add(new PacketFieldInfo(
                "PayloadLength", 
                "Length of the payload data in each packet", 
                16, 
                FormatValue(myPacket.UserFields.Payloadlength, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
            // Payload's bit width is eight bits per PayloadList element, so a list of 4 entries
            // gives a 32-bit field. The same width is passed to FormatValue.
            fieldInfoList.Add(new PacketFieldInfo(
                "Payload", 
                "", 
                (Int32)(myPacket.UserFields.PayloadList.Count*8),
                FormatValue(myPacket.UserFields.PayloadList, (Int32)(myPacket.UserFields.PayloadList.Count*8)), 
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
            VsDutTxRaw myPacket = (VsDutTxRaw)packet;
            Int32 i = -1;
            // Positions are matched with a pre-incremented counter starting at -1, so the branch
            // order must match the Add order above. An unmatched index changes nothing.
            if(index == ++i)
            {
               myPacket.UserFields.Flags = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Page = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Power = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Payloadlength = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // The helper receives the element count of PayloadList. The loop below then
               // consumes the returned string two hex digits at a time.
               value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.PayloadList.Count);
               String curValue;
               UInt32 iArray = 0;
               // Each pass removes two characters and stores them as one byte at the next index,
               // so "0A1B" writes 0x0A to element 0 and 0x1B to element 1. Elements are
               // overwritten, never added, so the list keeps its length. More pairs than elements
               // throws ArgumentOutOfRangeException from the indexer, and an odd leftover
               // character makes Substring throw.
               while(value.Length > 0)
               {
                  curValue = value.Substring(0, 2);
                  value = value.Remove(0, 2);
                  myPacket.UserFields.PayloadList[(Int32)iArray] = Convert.ToUInt32(curValue, 16);
                  iArray++;
               }
            }
        }
    }
}
