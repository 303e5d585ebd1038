/*
 * Lists the two fields of the statistics request, a fixed sub-opcode and a 16-bit connection
 * handle, and accepts edits for the handle only. Index 0 in UpdatePacketFromFieldInfo refers to
 * the sub-opcode entry and index 1 to the handle. Other indexes do nothing.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciVsRdbIsoConnStatsInfo : PacketInfoBase
    {
        //------------
        public HciVsRdbIsoConnStatsInfo(HciVsRdbIsoConnStats packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Hci Vs Rdb Iso Conn Stats";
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
            HciVsRdbIsoConnStats pkt = (HciVsRdbIsoConnStats)packet;
            
            fieldInfoList.Clear();

            // The false first flag marks the sub-opcode as not editable, matching the throw for
            // index 0 below.
            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "Read conneciton state database.", 8, FormatValue(pkt.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
            // Of all the entries in this document, only this one fills the two strings after the
            // decoded text, with 0000 and 0EFF. UpdatePacketFromFieldInfo parses the handle
            // exactly as given.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "", 16, FormatValue(pkt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.Byte));
        }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            HciVsRdbIsoConnStats pkt = (HciVsRdbIsoConnStats)packet;

            // Pre-incrementing from -1 means index 0 throws and index 1 stores the handle, so
            // "0040" gives 64.
            int i = -1;

            if (index == ++i)
            {
                // SubOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++i)
            {
                // ConnectionHandle
                pkt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
