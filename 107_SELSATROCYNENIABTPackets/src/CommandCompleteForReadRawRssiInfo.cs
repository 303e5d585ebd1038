/*
 * Turns the Command Complete packet for Read Raw Rssi into an ordered list of named fields and
 * sets packet fields from edited hex text. The list is built in the constructor and rebuilt by
 * each UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo counts through the same order, so
 * index 3 is the Raw RSSI value and only the opcode at index 1 refuses edits.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadRawRssiInfo : PacketInfoBase
    {
        public CommandCompleteForReadRawRssiInfo(CommandCompleteForReadRawRssi packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Raw Rssi";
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
            CommandCompleteForReadRawRssi p = (CommandCompleteForReadRawRssi)packet;

            fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo(
        "Num HCI Command Packets",
            "Raw RSSI value of BT link",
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


        // Raw RSSI is shown as a plain 8-bit value with no decoded text.
        fieldInfoList.Add(new PacketFieldInfo(
        "Raw RSSI",
            "",
        8,
        FormatValue(p.UserFields.RawRssi, 8),
        "",
            "",
            "",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadRawRssi p = (CommandCompleteForReadRawRssi)packet;

            // Indexes follow the Add order above: 0 packet count, 1 opcode, 2 status, 3 Raw RSSI.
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
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // The reading is parsed as hex into an unsigned field, so "C4" stores 196; a value
                // past 32 bits makes Convert throw.
                p.UserFields.RawRssi = Convert.ToUInt32(value, 16);
                // Indexes 4 and up reach the end of the method and change nothing.
                return;
            }
        }
    }
}
