/*
 * Turns a debug event into a list of ten field entries and parses hex edits back into the packet,
 * including a variable-length byte list. The first three entries (sub-opcode, opcode and length)
 * are read-only and throw when edited; the rest are set by position. Both methods depend on the
 * same order, so index 8 is always the syncInfo list and index 9 the event counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class PastDebugEventInfo : PacketInfoBase
    {
        //------------
        public PastDebugEventInfo(PastDebugEvent packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Past Debug Event";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            PastDebugEvent pkt = (PastDebugEvent)packet;
            
            // Clearing first matters here because the syncInfo width can change between rebuilds
            // along with the list length.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub_Opcode", "", 8, FormatValue(pkt.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("opcode", "", 8, FormatValue(pkt.UserFields.Opcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("length", "", 8, FormatValue(pkt.UserFields.Length, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            // Sevice_Data is the first editable entry and one of two 16-bit fields. Both 16-bit
            // fields have the second flag true, while the 8-bit entries and the list have it
            // false.
            fieldInfoList.Add(new PacketFieldInfo("Sevice_Data", "", 16, FormatValue(pkt.UserFields.SeviceData, 16), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Sid", "", 8, FormatValue(pkt.UserFields.Sid, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Addr_Type", "", 8, FormatValue(pkt.UserFields.AddrType, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Phy", "", 8, FormatValue(pkt.UserFields.Phy, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("pad", "", 8, FormatValue(pkt.UserFields.Pad, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            // The width follows the list length at one byte per element, so five elements give 40
            // bits, and the whole list is formatted as one value of that width.
            fieldInfoList.Add(new PacketFieldInfo("syncInfo", "", (pkt.UserFields.SyncinfoList.Count * 8), FormatValue(pkt.UserFields.SyncinfoList, (pkt.UserFields.SyncinfoList.Count * 8)), "", "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("connEventCounter", "", 16, FormatValue(pkt.UserFields.Conneventcounter, 16), "", "", "", true, true, false, DataEntryMode.Byte));
         }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            PastDebugEvent pkt = (PastDebugEvent)packet;

            // Pre-incrementing from -1 gives indexes 0 to 9. For example, index 3 stores
            // SeviceData and indexes 0 to 2 throw.
            int i = -1;

            if (index == ++i)
            {
                // SubOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++i)
            {
                // Opcode - Settable = false
		        throw new Exception("Tried to set non-settable field Opcode");
            }

            if (index == ++i)
            {
                // Length - Settable = false
		        throw new Exception("Tried to set non-settable field Length");
            }

            if (index == ++i)
            {
                // SeviceData
                pkt.UserFields.SeviceData = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Sid
                pkt.UserFields.Sid = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // AddrType
                pkt.UserFields.AddrType = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Phy
                pkt.UserFields.Phy = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Pad
                pkt.UserFields.Pad = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // SyncinfoList
                value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.SyncinfoList.Count);

                // j walks the list from its first element as pairs are consumed.
                int j = 0;
                // Each pass takes two hex characters as one element, so with three elements
                // "0A0B0C" stores 0x0A, 0x0B and 0x0C. An odd leftover character makes
                // Substring(0, 2) throw, and more pairs than elements run past the end of the
                // list.
                while (value.Length > 0)
                {
                    string setStr = value.Substring(0, 2);
                    // Removing the consumed pair is what ends the loop once the string is empty;
                    // an empty string writes no elements.
                    value = value.Remove(0, 2);
                    pkt.UserFields.SyncinfoList[j++] = Convert.ToUInt32(setStr, 16);
                }
            }

            if (index == ++i)
            {
                // connEventCounter
                pkt.UserFields.Conneventcounter = Convert.ToUInt32(value, 16);
            }
        }
    }
}
