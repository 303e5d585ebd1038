/*
 * Turns a completion packet for the log-bitmap configuration command into an ordered list of
 * display entries, and writes hex edits from those entries back into the packet. The constructor
 * fills the list at once, so the entries exist as soon as the object does.
 * UpdateFieldInfoFromPacket rebuilds the list from the packet. UpdatePacketFromFieldInfo picks a
 * field by its list position. Both methods rely on the same order: 0 count, 1 command opcode, 2
 * status, 3 sub-opcode.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForDebugConfigureCxmMciLogBitmapCmdInfo : PacketInfoBase
    {
        public CommandCompleteForDebugConfigureCxmMciLogBitmapCmdInfo(CommandCompleteForDebugConfigureCxmMciLogBitmapCmd packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Debug Configure Cxm Mci Log Bitmap Cmd";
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
            CommandCompleteForDebugConfigureCxmMciLogBitmapCmd p = (CommandCompleteForDebugConfigureCxmMciLogBitmapCmd)packet;
            // Clearing first turns every call into a full rebuild. Repeated calls therefore add no
            // duplicates, and list positions keep matching the setter's counter.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            // The raw 16-bit value is mapped to an opcode enum and then to text, so the entry
            // carries both the hex value and a readable name.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            // Both the description and the readable name of the sub-opcode come from the packet's
            // own SubOpcodeInfo tables.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForDebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8), CommandCompleteForDebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForDebugConfigureCxmMciLogBitmapCmd.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugConfigureCxmMciLogBitmapCmd p = (CommandCompleteForDebugConfigureCxmMciLogBitmapCmd)packet;
            // Starting at -1 means each ++count raises the counter before the compare. The
            // branches therefore test 0, 1, 2 and 3 in turn, and an index of 4 or more matches
            // none and changes nothing.
            int count = -1;

            if (index == ++count) {
                // The text is read as hex, so "1A" stores 26. Non-hex text makes Convert throw a
                // FormatException, and more than 32 bits throws an OverflowException.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                // The two entries this method refuses are the ones built with the first flag
                // false.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            } else if (index == ++count) {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
