/*
 * Presents the Command Complete packet for Hci Set Qll Event Mask as four named fields and applies
 * edits back to it. UpdateFieldInfoFromPacket clears and refills fieldInfoList from the packet's
 * UserFields. UpdatePacketFromFieldInfo uses the same ordering to pick which field a list index
 * refers to, so both must change together if a field is added or moved.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciSetQllEventMaskInfo : PacketInfoBase
    {
        public CommandCompleteForHciSetQllEventMaskInfo(CommandCompleteForHciSetQllEventMask packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Hci Set Qll Event Mask";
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
            // The constructor accepts only this packet type, so this cast matches the object the
            // instance was built with.
            CommandCompleteForHciSetQllEventMask p = (CommandCompleteForHciSetQllEventMask)packet;

            fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo(
        "Num HCI Command Packets",
            "",
        8,
        FormatValue(p.UserFields.NumHciCommandPackets, 8),
        "",
            "",
            "",
        true,
        false,
        false
        ));


        fieldInfoList.Add(new PacketFieldInfo(
        "Command OpCode",
            CommandOpcodeInfo.CommandOpcodeToDescription(),
        16,
        FormatValue(p.UserFields.CommandOpcode, 16),
        CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
            "",
            "",
        false,
        true,
        false
        ));


        // Status is shown as its 8-bit number and as the name ErrorCodeInfo maps it to; the lookup
        // runs on every rebuild, so the text reflects the value at the last rebuild.
        fieldInfoList.Add(new PacketFieldInfo(
        "Status",
            ErrorCodeInfo.ErrorCodeToDescription(),
        8,
        FormatValue(p.UserFields.Status, 8),
        ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
            "",
            "",
        true,
        false,
        false
        ));


        // In every entry of this list the first flag is true exactly for the fields
        // UpdatePacketFromFieldInfo writes, and false for the opcode and subopcode, which throw.
        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            "",
        8,
        FormatValue(p.UserFields.Subopcode, 8),
        "",
            "",
            "",
        false,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHciSetQllEventMask p = (CommandCompleteForHciSetQllEventMask)packet;

            int i = -1;

            if (index == ++i)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 1 is the opcode; an edit to it throws instead of being dropped silently,
                // and nothing in the packet changes.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
        }
    }
}
