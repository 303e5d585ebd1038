/*
 * Shows a Command Complete packet for the Hci Qle Set Host Feature command as an ordered list of
 * named fields and writes edited hex values back. UpdateFieldInfoFromPacket rebuilds fieldInfoList
 * from the packet's UserFields, decoding opcode and status into text through the shared lookup
 * classes. UpdatePacketFromFieldInfo maps a list position back to a field, so the order of the Add
 * calls is the index both methods rely on.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciQleSetHostFeatureInfo : PacketInfoBase
    {
        public CommandCompleteForHciQleSetHostFeatureInfo(CommandCompleteForHciQleSetHostFeature packet)
            : base(packet)
        {
            // Filling the list here lets a new instance be shown at once.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Hci Qle Set Host Feature";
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
            CommandCompleteForHciQleSetHostFeature p = (CommandCompleteForHciQleSetHostFeature)packet;

            // Clearing first lets the method run again after an edit without duplicating every
            // entry.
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
            CommandCompleteForHciQleSetHostFeature p = (CommandCompleteForHciQleSetHostFeature)packet;

            // Starting at -1 makes the first ++i yield 0, so the tests match the Add order: 0
            // packet count, 1 opcode, 2 status, 3 subopcode.
            int i = -1;

            if (index == ++i)
            {
                // The text is read as hex, so "0A" stores 10; non-hex text or a value past 32 bits
                // makes Convert throw.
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
                // An index of 4 or more matches no test and leaves the packet unchanged.
                throw new Exception("Tried to set non-settable field Subopcode");
            }
        }
    }
}
