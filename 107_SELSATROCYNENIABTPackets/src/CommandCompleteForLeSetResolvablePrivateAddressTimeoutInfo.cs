/*
 * Builds the display list for a command-complete reply with just the flow count, opcode and status
 * fields, and maps an edited list position back to one of them. The same order appears in
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo, and changing one without the other
 * would send edits to the wrong field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetResolvablePrivateAddressTimeoutInfo: PacketInfoBase
    {
        public CommandCompleteForLeSetResolvablePrivateAddressTimeoutInfo(
            CommandCompleteForLeSetResolvablePrivateAddressTimeout packet) : base(packet)
        {
            // Populates fieldInfoList from the packet at construction.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Resolvable Private Address Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetResolvablePrivateAddressTimeout p =
                (CommandCompleteForLeSetResolvablePrivateAddressTimeout) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Num HCI Command Packets",
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.NumHciCommandPackets, 8))
            );
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Command OpCode",
                    description: CommandOpcodeInfo.CommandOpcodeToDescription(),
                    valueBitLength: 16,
                    value: base.FormatValue(p.UserFields.CommandOpcode, 16),
                    valueName: CommandOpcodeInfo.CommandOpcodeToString(
                        CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                    isSettable: false,
                    isDataField: true)
            );
            // Status is shown as 8-bit hex plus the error-code name that ErrorCodeInfo gives for
            // that value.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Status",
                    description: ErrorCodeInfo.ErrorCodeToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.Status, 8),
                    valueName: ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)))
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetResolvablePrivateAddressTimeout p =
                (CommandCompleteForLeSetResolvablePrivateAddressTimeout) packet;
            // i starts at -1, so the first pre-increment compares against 0. Index 2 is reached on
            // the third test and writes Status.
            int i = -1;

            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // Index 1 is the opcode, which the list marks as not settable, so an edit there
            // throws.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            // Convert.ToUInt32 with base 16 accepts "0x" or "0X" before the digits, so "0x0C" and
            // "0C" both store 12. A minus sign or a value over 32 bits throws.
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
}
