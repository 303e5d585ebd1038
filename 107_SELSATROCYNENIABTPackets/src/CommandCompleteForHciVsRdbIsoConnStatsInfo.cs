/*
 * Presents a statistics reply as a list of editable field entries and writes edits back into the
 * packet. The constructor fills fieldInfoList from the packet's UserFields right away. Later,
 * UpdatePacketFromFieldInfo takes an entry's position and a hex string and stores the parsed
 * number in the matching user field. Both methods share one order: the N-th entry added here is
 * the one chosen by index N there, so adding, removing or reordering a field must be done in both
 * places. Entries whose first flag is false, Command OpCode and Sub_OpCode, throw when an edit is
 * attempted.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciVsRdbIsoConnStatsInfo : PacketInfoBase
    {
        //------------
        public CommandCompleteForHciVsRdbIsoConnStatsInfo(CommandCompleteForHciVsRdbIsoConnStats packet)
        : base((PacketBase)packet)
        {
            // Builds the entry list during construction, so a new object already mirrors the
            // packet it was given.
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                // This display name is fixed and does not depend on the packet's contents.
                return "Command Complete For Hci Vs Rdb Iso Conn Stats";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                // This is the same group string used by every other info class in this document.
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            // Casts back to the concrete packet type to reach its typed UserFields; a packet of
            // any other type would throw InvalidCastException here.
            CommandCompleteForHciVsRdbIsoConnStats pkt = (CommandCompleteForHciVsRdbIsoConnStats)packet;
            
            // Clearing first makes the method repeatable: calling it again after an edit rebuilds
            // the list instead of appending a second copy of every entry.
            fieldInfoList.Clear();

            // Each entry passes a name, a description, a width in bits, the value formatted to
            // that width, decoded text, two more strings, three flags and the entry mode. The
            // first flag is false exactly for the entries that UpdatePacketFromFieldInfo refuses
            // to set.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            // The raw opcode goes through ValueToCommandOpcode and then CommandOpcodeToString, and
            // that text travels with the formatted 16-bit number. The second flag is true here and
            // on every 32-bit counter, and false on the 8-bit fields.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString((CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode))), "", "", false, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString((ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status))), "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8, FormatValue(pkt.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Length", "", 8, FormatValue(pkt.UserFields.Length, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            // The twelve counters from here down are all 32-bit, settable and described in one
            // line each. Their order here fixes indexes 5 through 16 in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("TxCount", "Count of acked(CIS) or reserved(BIS) Tx packets.", 32, FormatValue(pkt.UserFields.Txcount, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("TxFlush", "Count of all kinds of flush.", 32, FormatValue(pkt.UserFields.Txflush, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("TxFlushUnacked", "Count of flush due to no ACK from remote.", 32, FormatValue(pkt.UserFields.Txflushunacked, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("TxLastSub", "Count of packet transmitted in last subevent.", 32, FormatValue(pkt.UserFields.Txlastsub, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("TxRetrans", "Count of retransmission packets.", 32, FormatValue(pkt.UserFields.Txretrans, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxCount", "Count of good Rx packets.", 32, FormatValue(pkt.UserFields.Rxcount, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxFlush", "Count of all kinds of Rx packet flush.", 32, FormatValue(pkt.UserFields.Rxflush, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxMiss", "Count of no packet received in a subevent.", 32, FormatValue(pkt.UserFields.Rxmiss, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxAbort", "Count of Rx abort due to unexpected length.", 32, FormatValue(pkt.UserFields.Rxabort, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxCrcBad", "Count of CRC error packet received.", 32, FormatValue(pkt.UserFields.Rxcrcbad, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("RxDuplicate", "Count of retransmission packet received", 32, FormatValue(pkt.UserFields.Rxduplicate, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("MissedISOSched", "TBD", 32, FormatValue(pkt.UserFields.Missedisosched, 32), "", "", "", true, true, false, DataEntryMode.Byte));
        }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            // Uses the same cast as when reading, so edits land in the packet object that the list
            // was built from.
            CommandCompleteForHciVsRdbIsoConnStats pkt = (CommandCompleteForHciVsRdbIsoConnStats)packet;

            // Starting at -1 and pre-incrementing makes the first test compare index with 0, and
            // each later test with the next position. For example, index 2 fails at 0 and 1, which
            // skips the CommandOpcode throw, and sets Status at 2. An index below 0 or above 16
            // matches nothing, and the packet is left unchanged.
            int i = -1;

            if (index == ++i)
            {
                // NumHciCommandPackets
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // CommandOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                // Status
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // SubOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++i)
            {
                // Length
                pkt.UserFields.Length = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Txcount
                pkt.UserFields.Txcount = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Txflush
                pkt.UserFields.Txflush = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Txflushunacked
                pkt.UserFields.Txflushunacked = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Txlastsub
                pkt.UserFields.Txlastsub = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Txretrans
                pkt.UserFields.Txretrans = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxcount
                pkt.UserFields.Rxcount = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxflush
                pkt.UserFields.Rxflush = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxmiss
                pkt.UserFields.Rxmiss = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxabort
                pkt.UserFields.Rxabort = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxcrcbad
                pkt.UserFields.Rxcrcbad = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Rxduplicate
                pkt.UserFields.Rxduplicate = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // Missedisosched
                pkt.UserFields.Missedisosched = Convert.ToUInt32(value, 16);
            }
        }
    }
}
