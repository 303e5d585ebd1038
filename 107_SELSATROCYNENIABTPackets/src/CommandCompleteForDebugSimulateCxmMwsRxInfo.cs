/*
 * Shows a completion packet for the simulated MWS receive command as an ordered list of four
 * entries, and writes hex edits back to the packet. The list is filled in the constructor and
 * rebuilt by UpdateFieldInfoFromPacket whenever the packet changes. UpdatePacketFromFieldInfo
 * chooses the target field by list position. Reordering the entries in one method without the
 * other would send edits to the wrong field.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForDebugSimulateCxmMwsRxInfo : PacketInfoBase
    {
        public CommandCompleteForDebugSimulateCxmMwsRxInfo(CommandCompleteForDebugSimulateCxmMwsRx packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Debug Simulate Cxm Mws Rx";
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
            CommandCompleteForDebugSimulateCxmMwsRx p = (CommandCompleteForDebugSimulateCxmMwsRx)packet;
            // Clearing before adding keeps exactly four entries, however often the list is
            // rebuilt.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            // The sub-opcode is shown with a fixed description and no decoded name. The setter
            // rejects edits to it.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_DEBUG_CXM_MWS_RX_CMD", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugSimulateCxmMwsRx p = (CommandCompleteForDebugSimulateCxmMwsRx)packet;
            // Each ++count runs before its compare, so the chain tests indices 0 to 3 in order.
            // Any other index skips every branch and leaves the packet as it was.
            int count = -1;

            if (index == ++count) {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            } else if (index == ++count) {
                // Hex input such as "05" stores 5. Text that is not hex makes Convert throw, and
                // nothing is written.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
