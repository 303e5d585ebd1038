/*
 * Shows the simulated MCI receive command as three entries: a fixed sub-opcode, a one-byte header
 * decoded through MciHeaderInfo, and a body byte list of variable length. It also writes hex edits
 * back. The constructor and UpdateFieldInfoFromPacket build the entries. UpdatePacketFromFieldInfo
 * writes by list position: 0 throws, 1 sets the header, and 2 spreads one hex string across the
 * body list.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DebugSimulateCxmMciRxInfo : PacketInfoBase
    {
        public DebugSimulateCxmMciRxInfo(DebugSimulateCxmMciRx packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Debug Simulate Cxm Mci Rx";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DebugSimulateCxmMciRx p = (DebugSimulateCxmMciRx)packet;
            // Emptying the list first keeps the three positions stable for the setter.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_DEBUG_CXM_MCI_RX_CMD", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("MCI_Header", "MCI header defined in Table 2 MCI Messages from WLAN-BT MCI Messaging Specification.\r\n\r\n" + DebugSimulateCxmMciRx.UserFieldsWrapper.MciHeaderInfo.MciHeaderToDescription(), 8, FormatValue(p.UserFields.MciHeader, 8), DebugSimulateCxmMciRx.UserFieldsWrapper.MciHeaderInfo.MciHeaderToString(DebugSimulateCxmMciRx.UserFieldsWrapper.MciHeaderInfo.ValueToMciHeader(p.UserFields.MciHeader)), "", "", true, false, false));
            // The width comes from the current body length. A 5-byte body gives a 40-bit entry,
            // and an empty body gives 0 bits.
            fieldInfoList.Add(new PacketFieldInfo("MCI_Body", "An optional body of up to 16 bytes. 0xFFFFFFFFXX…XX : If T1 (first 4 bytes) is filled with 0xFFFFFFFF and MciHeader is MCI_GPM_TYPE, i.e., 0x80, then T1 will be replaced with the current system clock automatically by controller. This is useful if T1 matters on certain GPM messages, e.g., Antenna Auto Isolation Detection – Power Measurement Request.", p.UserFields.MciBodyList.Count * 8, FormatValue(p.UserFields.MciBodyList, p.UserFields.MciBodyList.Count * 8), "", "", "", true, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugSimulateCxmMciRx p = (DebugSimulateCxmMciRx)packet;
            // The separate first check throws for index 0. The counter is therefore 0 when the
            // chain below starts raising it again.
            int count = -1;

            if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++count) {
                // The header is read as hex, so "80" stores 128.
                p.UserFields.MciHeader = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                // The loop below needs the returned string to have an even length and at most two
                // characters per body element. Otherwise Substring or the list indexer throws
                // after some bytes are already stored.
                value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.MciBodyList.Count);

                // Two hex characters fill each element, leftmost first. For a three-element body,
                // "AABBCC" stores 0xAA, 0xBB and 0xCC in elements 0 to 2. The body's length is not
                // changed here.
                for (int i = 0; value.Length > 0; i++)
                {
                    String valueOfOneByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.MciBodyList[i] = Convert.ToUInt32(valueOfOneByte, 16);
                }
            }
        }
    }
}
