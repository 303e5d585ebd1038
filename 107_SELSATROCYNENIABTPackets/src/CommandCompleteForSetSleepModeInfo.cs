/*
 * Presents the Command Complete packet for Set Sleep Mode as three named header fields (packet
 * count, command opcode and status) and writes edited values back. UpdateFieldInfoFromPacket
 * rebuilds fieldInfoList from UserFields, and UpdatePacketFromFieldInfo picks the field by its
 * position in that list.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForSetSleepModeInfo : PacketInfoBase
    {
        public CommandCompleteForSetSleepModeInfo(CommandCompleteForSetSleepMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Sleep Mode";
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
            CommandCompleteForSetSleepMode p = (CommandCompleteForSetSleepMode)packet;

            // The list is cleared before refilling so repeated calls keep exactly three entries.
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


        // CommandOpcodeInfo turns the numeric opcode into the name shown beside its value.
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

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetSleepMode p = (CommandCompleteForSetSleepMode)packet;

            // With three entries the valid indexes are 0 to 2; the opcode at 1 throws and any
            // index above 2 changes nothing.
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
                // A hex string such as "00" stores 0 in Status; Convert throws on text it cannot
                // read as hex.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
