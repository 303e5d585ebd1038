/*
 * Shows the log-bitmap configuration command as three entries: a fixed sub-opcode, a byte list of
 * variable length, and a one-byte enable value. It also writes hex edits back. The constructor
 * builds the entries, and UpdateFieldInfoFromPacket rebuilds them from the packet.
 * UpdatePacketFromFieldInfo writes by list position: index 0 throws, index 1 splits one hex string
 * across the bitmap list, and index 2 sets the enable value.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DebugConfigureCxmMciLogBitmapCmdInfo : PacketInfoBase
    {
        public DebugConfigureCxmMciLogBitmapCmdInfo(DebugConfigureCxmMciLogBitmapCmd packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Debug Configure Cxm Mci Log Bitmap Cmd";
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
            DebugConfigureCxmMciLogBitmapCmd p = (DebugConfigureCxmMciLogBitmapCmd)packet;
            // The list is cleared so that the three positions the setter counts on stay exact
            // after each rebuild.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8), DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
            // The bit width follows the list length. Four bitmap bytes give a 32-bit entry, and
            // the whole list is formatted as one value.
            fieldInfoList.Add(new PacketFieldInfo("Log_Bitmap", "Each bit is mapped for each subopcode of Coex Agent GPM MCI message. 0 - Disable log event message 1 - Enable log event message\r\n\r\n" + DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.LogBitmapInfo.LogBitmapToDescription(), p.UserFields.LogBitmapList.Count * 8, FormatValue(p.UserFields.LogBitmapList, p.UserFields.LogBitmapList.Count * 8), DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.LogBitmapInfo.LogBitmapToString(DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.LogBitmapInfo.ValueToLogBitmap(p.UserFields.LogBitmapList)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Enable_SchedInfo", "Used to disable/enable Sched Info log event 0 – Disable log event message 1 – Enable log event message\r\n\r\n" + DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.EnableSchedinfoInfo.EnableSchedinfoToDescription(), 8, FormatValue(p.UserFields.EnableSchedinfo, 8), DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.EnableSchedinfoInfo.EnableSchedinfoToString(DebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.EnableSchedinfoInfo.ValueToEnableSchedinfo(p.UserFields.EnableSchedinfo)), "", "", true, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugConfigureCxmMciLogBitmapCmd p = (DebugConfigureCxmMciLogBitmapCmd)packet;
            // The first check raises the counter to 0. The second, separate if raises it to 1,
            // because the throw has already ended the call for index 0.
            int count = -1;

            if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++count) {
                // The helper gets the list length in bytes. The loop below needs the returned
                // string to have an even length and at most two characters per element. Otherwise
                // Substring(0, 2) or the list indexer throws partway through, and the bytes
                // already written stay changed.
                value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.LogBitmapList.Count);

                // Each pass takes the two leftmost hex characters into the next element. With a
                // two-element list, "0A1B" sets element 0 to 0x0A and element 1 to 0x1B. The list
                // keeps its length, and only existing elements are overwritten.
                for (int i = 0; value.Length > 0; i++)
                {
                    String valueOfOneByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.LogBitmapList[i] = Convert.ToUInt32(valueOfOneByte, 16);
                }
            } else if (index == ++count) {
                // Read as hex, so "01" stores 1.
                p.UserFields.EnableSchedinfo = Convert.ToUInt32(value, 16);
            }
        }
    }
}
