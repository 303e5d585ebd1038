/*
 * Presents the Command Complete packet for the Tx bit error injection control command as five
 * named fields and writes edits back. UpdateFieldInfoFromPacket rebuilds fieldInfoList from
 * UserFields, decoding opcode and status through shared lookups and the subopcode through the
 * packet's own nested SubopcodeInfo. UpdatePacketFromFieldInfo walks the same order: opcode and
 * subopcode reject edits, and the other three accept hex text.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciVsQbceTxBitErrorInjectionControlInfo : PacketInfoBase
    {
        public CommandCompleteForHciVsQbceTxBitErrorInjectionControlInfo(CommandCompleteForHciVsQbceTxBitErrorInjectionControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Hci Vs Qbce Tx Bit Error Injection Control";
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
            CommandCompleteForHciVsQbceTxBitErrorInjectionControl p = (CommandCompleteForHciVsQbceTxBitErrorInjectionControl)packet;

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


        // Here the subopcode is decoded by the packet type's nested SubopcodeInfo rather than left
        // as a bare number, yet it stays read-only.
        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            CommandCompleteForHciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
        8,
        FormatValue(p.UserFields.Subopcode, 8),
        CommandCompleteForHciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForHciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(p.UserFields.Subopcode)),
            "",
            "",
        false,
        false,
        false
        ));


        // Connection_Handle is 16 bits wide and takes index 4, the last one
        // UpdatePacketFromFieldInfo tests.
        fieldInfoList.Add(new PacketFieldInfo(
        "Connection_Handle",
            "",
        16,
        FormatValue(p.UserFields.ConnectionHandle, 16),
        "",
            "",
            "0EFF",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHciVsQbceTxBitErrorInjectionControl p = (CommandCompleteForHciVsQbceTxBitErrorInjectionControl)packet;

            // Each ++i advances to the next list position; with five entries the valid indexes run
            // 0 to 4.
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
                // Status is writable, so a changed value shows its new error-code name once the
                // list is rebuilt.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++i)
            {
                // The handle is parsed into a 32-bit unsigned value; "0040" stores 64, and Convert
                // throws only for non-hex text or a value beyond 32 bits.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
