/*
 * Shows a log event packet as eleven fixed entries followed by one entry per remaining payload
 * byte. The number of entries therefore depends on the packet. UpdatePacketFromFieldInfo uses the
 * same layout. Indices 0 and 1 are refused, indices 2 to 10 set the fixed header fields, and index
 * 11 onward sets payload bytes in order. The constructor fills the list right away, and
 * UpdateFieldInfoFromPacket rebuilds it from the current packet.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DebugCxmLogInfo : PacketInfoBase
    {
        public DebugCxmLogInfo(DebugCxmLog packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Debug Cxm Log";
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
            DebugCxmLog p = (DebugCxmLog)packet;
            // Clearing matters here because the payload part varies. Without it, a rebuild after
            // the payload list changed would leave stale entries and shift the setter's positions.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("VS Event Type", "Debug VS Event", 8, FormatValue(p.UserFields.VsEventType, 8), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_DEBUG_CXM_LOG_EVT", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Mci_Mws Msg Payload Length", "MCI/MWS Message Payload Length - Byte 4", 8, FormatValue(p.UserFields.MciMwsMsgPayloadLength, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Mci_Mws Msg Header", "MCI/MWS Message Header - Byte 5", 8, FormatValue(p.UserFields.MciMwsMsgHeader, 8), "", "", "", true, false, false));
            // This entry is 24 bits wide, while every other entry in this list is 8 bits.
            fieldInfoList.Add(new PacketFieldInfo("Padding and Timestamp", "Word aligned padding and timestamp.", 24, FormatValue(p.UserFields.PaddingAndTimestamp, 24), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Byte 9", "Byte 9", 8, FormatValue(p.UserFields.Byte9, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Byte 10", "Byte 10", 8, FormatValue(p.UserFields.Byte10, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Byte 11", "Byte 11", 8, FormatValue(p.UserFields.Byte11, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Byte 12", "Byte 12", 8, FormatValue(p.UserFields.Byte12, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Mci_Mws GPM Type", "MCI/MWS GPM Type - Byte 13", 8, FormatValue(p.UserFields.MciMwsGpmType, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Mci_Mws Agent Type", "MCI/MWS COEX Agent Type - Byte 14", 8, FormatValue(p.UserFields.MciMwsAgentType, 8), "", "", "", true, false, false));

            // One entry per payload element, named by its position. A payload of three elements
            // gives Payload_Byte[0] to Payload_Byte[2] at list positions 11 to 13.
            for (int i = 0; i < p.UserFields.RemainingPayloadList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Payload_Byte[" + i.ToString() + "]", "", 8, FormatValue(p.UserFields.RemainingPayloadList[i].PayloadByte, 8), "", "", "", true, false, false));
            }
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugCxmLog p = (DebugCxmLog)packet;
            // The counter starts at -1, so the first compare is against 0.
            int count = -1;

            // These two checks stand alone rather than in the chain. Each still raises the
            // counter, and a match ends the call by throwing. The chain below starts its count at
            // 2.
            if (index == ++count) {
                throw new Exception("Tried to set non-settable field VsEventType");
            }

            if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++count) {
                // Fixed fields take hex text. "10" stores 16, and non-hex input throws from
                // Convert.
                p.UserFields.MciMwsMsgPayloadLength = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.MciMwsMsgHeader = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.PaddingAndTimestamp = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.Byte9 = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.Byte10 = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.Byte11 = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.Byte12 = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                p.UserFields.MciMwsGpmType = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                // The agent type sits at index 10, which is the last fixed position.
                p.UserFields.MciMwsAgentType = Convert.ToUInt32(value, 16);
            } else {
                // On reaching this loop the counter is 10, and each pass raises it first, so
                // element i answers to index 11 + i. For index 13 the passes test 11, 12 and 13,
                // and element 2 is written. An index beyond the last element runs the whole loop
                // and writes nothing.
                for (int i = 0; i < p.UserFields.RemainingPayloadList.Count; i++) {
                    if (index == ++count) {
                        p.UserFields.RemainingPayloadList[i].PayloadByte = Convert.ToUInt32(value, 16);
                        // After the match the counter only grows, so no later pass could match.
                        // The break just ends the loop early.
                        break;
                    }
                }
            }
        }
    }
}
