/*
 * Shows the simulated MWS receive command as four entries: a fixed sub-opcode, a one-byte type
 * decoded through MwsTypeInfo, a length byte, and a body byte list. It also writes hex edits back.
 * The constructor fills the list, and UpdateFieldInfoFromPacket rebuilds it from the packet.
 * UpdatePacketFromFieldInfo maps index 0 to an exception, 1 to the type, 2 to the length, and 3 to
 * the byte-by-byte body.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DebugSimulateCxmMwsRxInfo : PacketInfoBase
    {
        public DebugSimulateCxmMwsRxInfo(DebugSimulateCxmMwsRx packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Debug Simulate Cxm Mws Rx";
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
            DebugSimulateCxmMwsRx p = (DebugSimulateCxmMwsRx)packet;
            // The entries are rebuilt from an empty list so that positions 0 to 3 always match the
            // setter.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_DEBUG_CXM_MWS_RX_CMD", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Type", "MWS type defined in Table 3.2 Message Types (p. 116) from Bluetooth Core Specification Addendum 3 (MWS/WCI-1/WCI-2).\r\n\r\n" + DebugSimulateCxmMwsRx.UserFieldsWrapper.MwsTypeInfo.MwsTypeToDescription(), 8, FormatValue(p.UserFields.MwsType, 8), DebugSimulateCxmMwsRx.UserFieldsWrapper.MwsTypeInfo.MwsTypeToString(DebugSimulateCxmMwsRx.UserFieldsWrapper.MwsTypeInfo.ValueToMwsType(p.UserFields.MwsType)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Body_Length", "A length of MwsBody.", 8, FormatValue(p.UserFields.MwsBodyLength, 8), "", "", "", true, false, false));
            // The width is the element count times 8. A 4-byte body shows as 32 bits, whatever
            // value the length field holds.
            fieldInfoList.Add(new PacketFieldInfo("MWS_Body", "A body of up to 60 bytes including address and payload (This is the current maximum size of TYPE2 message without an hdlc-type frame, CRC-16 and escape.)", p.UserFields.MwsBodyList.Count * 8, FormatValue(p.UserFields.MwsBodyList, p.UserFields.MwsBodyList.Count * 8), "", "", "", true, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugSimulateCxmMwsRx p = (DebugSimulateCxmMwsRx)packet;
            // The first check throws for index 0. Because of the pre-increment, the chain's
            // compares then run against 1, 2 and 3.
            int count = -1;

            if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++count) {
                p.UserFields.MwsType = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                // Setting the length neither resizes MwsBodyList nor checks it against the body.
                // Likewise, writing the body leaves the length unchanged, so the two are edited
                // separately.
                p.UserFields.MwsBodyLength = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                // The helper gets the body's element count. The loop needs back an even-length
                // string with no more than two characters per element, or Substring or the indexer
                // throws partway through.
                value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.MwsBodyList.Count);

                // Each pass moves the two leftmost characters into the next element. "0102" stores
                // 1 in element 0 and 2 in element 1, and the body keeps its size.
                for (int i = 0; value.Length > 0; i++)
                {
                    String valueOfOneByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.MwsBodyList[i] = Convert.ToUInt32(valueOfOneByte, 16);
                }
            }
        }
    }
}
