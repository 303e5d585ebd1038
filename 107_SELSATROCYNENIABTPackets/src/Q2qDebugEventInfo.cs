/*
 * Presents a debug event's fixed sub-opcode and its Q2Q opcode as two entries and lets only the
 * Q2Q opcode be edited. The list is built at construction. UpdatePacketFromFieldInfo treats index
 * 0 as the sub-opcode, which throws, and index 1 as the Q2Q opcode.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class Q2qDebugEventInfo : PacketInfoBase
    {
        //------------
        public Q2qDebugEventInfo(Q2qDebugEvent packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Q2q Debug Event";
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
            Q2qDebugEvent pkt = (Q2qDebugEvent)packet;
            
            // Clearing before adding keeps the list at these two entries across rebuilds.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub_Opcode", "", 8, FormatValue(pkt.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            // The Q2Q opcode is decoded by helpers nested in this packet's UserFieldsWrapper,
            // first to its typed value and then to text passed along with the raw byte.
            fieldInfoList.Add(new PacketFieldInfo("Q2Q_opcode", Q2qDebugEvent.UserFieldsWrapper.Q2qOpcodeInfo.Q2qOpcodeToDescription(), 8, FormatValue(pkt.UserFields.Q2qOpcode, 8), Q2qDebugEvent.UserFieldsWrapper.Q2qOpcodeInfo.Q2qOpcodeToString(Q2qDebugEvent.UserFieldsWrapper.Q2qOpcodeInfo.ValueToQ2qOpcode(pkt.UserFields.Q2qOpcode)), "", "", true, false, false, DataEntryMode.Byte));
         }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            Q2qDebugEvent pkt = (Q2qDebugEvent)packet;

            // Pre-incrementing from -1: index 0 throws, index 1 stores the opcode, and any other
            // index changes nothing.
            int i = -1;

            if (index == ++i)
            {
                // SubOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++i)
            {
                // Q2qOpcode
                pkt.UserFields.Q2qOpcode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
