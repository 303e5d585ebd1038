/*
 * Shows a Command Complete reply to LE Set Host Feature as three PacketFieldInfo entries (count,
 * opcode, status) and writes edits back. The constructor builds the list through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo relies on the same order, parses hex, and
 * throws only for the opcode position.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetHostFeatureInfo : PacketInfoBase
    {
        #region Constructor
        public CommandCompleteForLeSetHostFeatureInfo(CommandCompleteForLeSetHostFeature packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Command Complete For Le Set Host Feature"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetHostFeature cc = (CommandCompleteForLeSetHostFeature)packet;
            // Clearing before adding keeps the list at exactly three entries on every refresh.
            fieldInfoList.Clear();

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(cc.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(cc.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cc.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(cc.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );
        }

        /// <summary>
        /// index is the list position from UpdateFieldInfoFromPacket. Base-16 parsing turns "0C"
        /// into 12. Non-hex text throws, and an index above 2 falls through every branch with no
        /// effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetHostFeature cc = (CommandCompleteForLeSetHostFeature)packet;
            int i = -1;

            if (index == ++i)
            {
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Position 1 is the opcode; writing it is refused with an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                cc.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
