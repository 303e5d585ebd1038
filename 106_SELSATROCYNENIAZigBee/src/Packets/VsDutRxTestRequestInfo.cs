/*
 * Maps the eight UserFields of a VsDutRxTestRequest packet to an ordered field list for display
 * and editing, and maps edited text back by position. UpdateFieldInfoFromPacket rebuilds
 * fieldInfoList from the packet. It uses the nested FlagsInfo and ModeInfo helpers and the shared
 * TestPacketTypeInfo to supply descriptions and a decoded text form of Flags, Mode and PacketType.
 * UpdatePacketFromFieldInfo walks positions 0 to 7 in the same order as the Add calls, so the two
 * methods must be changed together whenever a field is added, removed or moved.
 */
using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Dut Rx Test Request Info class.</summary>
    public class VsDutRxTestRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Dut Rx Test Request Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsDutRxTestRequestInfo(VsDutRxTestRequest packet) :
            base(packet)
        {
            // Builds the field list immediately, so callers see current values without an explicit
            // refresh.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Dut Rx Test Request"; }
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
            VsDutRxTestRequest myPacket = (VsDutRxTestRequest)packet;
            // Clearing first keeps the list at exactly eight entries however often this runs.
            fieldInfoList.Clear();
            // Flags takes its description from FlagsInfo. Its decoded text comes from converting
            // the raw value with ValueToFlags and then FlagsToString. The bounds "00000000" to
            // "00000003" are 32-bit hex strings.
            fieldInfoList.Add(new PacketFieldInfo(
                "Flags", 
                VsDutRxTestRequest.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 
                32, 
                FormatValue(myPacket.UserFields.Flags, 32), 
                VsDutRxTestRequest.UserFieldsWrapper.FlagsInfo.FlagsToString(VsDutRxTestRequest.UserFieldsWrapper.FlagsInfo.ValueToFlags(myPacket.UserFields.Flags)),
                "00000000",
                "00000003",
                true,
                true,
                false,
                DataEntryMode.None));
            // Mode is decoded the same way through ModeInfo, with 8-bit bounds "00" to "02".
            fieldInfoList.Add(new PacketFieldInfo(
                "Mode", 
                VsDutRxTestRequest.UserFieldsWrapper.ModeInfo.ModeToDescription(), 
                8, 
                FormatValue(myPacket.UserFields.Mode, 8), 
                VsDutRxTestRequest.UserFieldsWrapper.ModeInfo.ModeToString(VsDutRxTestRequest.UserFieldsWrapper.ModeInfo.ValueToMode(myPacket.UserFields.Mode)),
                "00",
                "02",
                true,
                false,
                false,
                DataEntryMode.None));
            // Page carries no bounds or decoded text, only the raw 8-bit value.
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
            // Display names here are capitalised differently from the UserFields members they
            // read, which are Payloadlength, Packettype and Rssiperiod.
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
            // PacketType uses the shared TestPacketTypeInfo helper rather than a nested one, and
            // sets no bounds.
            fieldInfoList.Add(new PacketFieldInfo(
                "PacketType", 
                TestPacketTypeInfo.TestPacketTypeToDescription(), 
                8, 
                FormatValue(myPacket.UserFields.Packettype, 8), 
                TestPacketTypeInfo.TestPacketTypeToString(TestPacketTypeInfo.ValueToTestPacketType(myPacket.UserFields.Packettype)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo(
                "Gap", 
                "Period between burst mode transmissions in microseconds", 
                16, 
                FormatValue(myPacket.UserFields.Gap, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Decimal));
            fieldInfoList.Add(new PacketFieldInfo(
                "RSSIPeriod", 
                "Controls the period in milliseconds that RSSI indications will be sent", 
                16, 
                FormatValue(myPacket.UserFields.Rssiperiod, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Decimal));
        }

        /// <summary>
        /// Update packet from field info.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void UpdatePacketFromFieldInfo(Int32 index, String value)
        {
            VsDutRxTestRequest myPacket = (VsDutRxTestRequest)packet;
            // i starts at -1 and each ++i moves to the next position, so the eight branches test
            // index 0 (Flags) through 7 (RSSIPeriod) in Add order. An index outside 0 to 7 leaves
            // the packet unchanged.
            Int32 i = -1;
            if(index == ++i)
            {
               // Every branch parses the text as hexadecimal, so "3" sets Flags to 3. Text with
               // non-hex characters throws FormatException.
               myPacket.UserFields.Flags = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Mode = Convert.ToUInt32(value, 16);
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
               myPacket.UserFields.Payloadlength = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Packettype = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // Like the other branches, Gap text is parsed in base 16, so "64" stores 100.
               myPacket.UserFields.Gap = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               myPacket.UserFields.Rssiperiod = Convert.ToUInt32(value, 16);
               return;
            }
        }
    }
}
