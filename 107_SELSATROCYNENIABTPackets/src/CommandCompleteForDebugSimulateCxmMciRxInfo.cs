/*
 * Shows a completion packet for the simulated MCI receive command as four ordered display entries,
 * and takes hex edits back into the packet. The constructor builds the entries right away.
 * UpdateFieldInfoFromPacket rebuilds them from the packet, and UpdatePacketFromFieldInfo writes
 * one edited value by its list position. The order must match in both methods: count, command
 * opcode, status, sub-opcode.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForDebugSimulateCxmMciRxInfo : PacketInfoBase
    {
        public CommandCompleteForDebugSimulateCxmMciRxInfo(CommandCompleteForDebugSimulateCxmMciRx packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Debug Simulate Cxm Mci Rx";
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
            CommandCompleteForDebugSimulateCxmMciRx p = (CommandCompleteForDebugSimulateCxmMciRx)packet;
            // The list is rebuilt from scratch so that entry positions stay equal to the indices
            // the setter counts through.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            // The sub-opcode entry has a fixed description and no decoded text. Its first flag is
            // false, like the opcode entry, and the setter refuses both.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_DEBUG_CXM_MCI_RX_CMD", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugSimulateCxmMciRx p = (CommandCompleteForDebugSimulateCxmMciRx)packet;
            // The counter is pre-incremented in each condition, so index 0 hits the first branch
            // and index 2 the third. Index 4 or higher falls through every branch with no effect.
            int count = -1;

            if (index == ++count) {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            } else if (index == ++count) {
                // Status arrives as hex text. "0C" stores 12, and non-hex input throws from
                // Convert.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
