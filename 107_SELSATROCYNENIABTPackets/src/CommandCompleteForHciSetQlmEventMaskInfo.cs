/*
 * Maps the Command Complete packet for Hci Set Qlm Event Mask to a list of named, formatted fields
 * for display, and back again for editing. The list is rebuilt from UserFields on construction and
 * on each UpdateFieldInfoFromPacket call. The edit method finds its target by counting through the
 * same order, so the four Add calls and the four index tests must stay aligned.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciSetQlmEventMaskInfo : PacketInfoBase
    {
        public CommandCompleteForHciSetQlmEventMaskInfo(CommandCompleteForHciSetQlmEventMask packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Hci Set Qlm Event Mask";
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
            CommandCompleteForHciSetQlmEventMask p = (CommandCompleteForHciSetQlmEventMask)packet;

            fieldInfoList.Clear();

        // The width 8 is passed both to PacketFieldInfo and to FormatValue, and every entry keeps
        // the two equal.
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


        // The subopcode carries the command's name as its description but is not editable: index 3
        // below throws.
        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            "HCI_VS_QBCE_HCI_Set_QLM_Event_Mask",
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
            CommandCompleteForHciSetQlmEventMask p = (CommandCompleteForHciSetQlmEventMask)packet;

            // The counter is pre-incremented before each comparison, so index 2 reaches the Status
            // branch after two misses.
            int i = -1;

            if (index == ++i)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                // Status is parsed from hex like the packet count; "3C" becomes 60, and text
                // Convert cannot parse throws before the field is touched.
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
