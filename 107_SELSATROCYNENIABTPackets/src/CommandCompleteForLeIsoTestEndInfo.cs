/*
 * Maps a Command Complete reply to LE ISO Test End onto seven editable PacketFieldInfo entries and
 * back. UpdateFieldInfoFromPacket, first run by the constructor, rebuilds the list from the
 * packet's UserFields. UpdatePacketFromFieldInfo parses a hex string into the member at the given
 * list position, so both methods rely on one shared field order. Position 1, the opcode, cannot be
 * set.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeIsoTestEndInfo : PacketInfoBase
    {
        #region Constructor
        public CommandCompleteForLeIsoTestEndInfo(CommandCompleteForLeIsoTestEnd packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Command Complete For Le Iso Test End"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast holds only while packet is the CommandCompleteForLeIsoTestEnd passed to the
            // constructor.
            CommandCompleteForLeIsoTestEnd cc = (CommandCompleteForLeIsoTestEnd)packet;
            // Emptying the list before adding keeps repeated refreshes from duplicating entries
            // and keeps positions 0 to 6 stable.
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

            // Min and max are passed as hex strings: 0000 to 0EFF is 0 to 3839 in decimal. This
            // class does not check them when a value is set.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Connection_Handle",
                "",
                16,
                FormatValue(cc.UserFields.ConnectionHandle, 16, false),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // The three counters are 32 bits wide. That matches the uint that Convert.ToUInt32
            // yields, so any value up to FFFFFFFF (4294967295) can be entered, and a ninth
            // significant hex digit overflows and throws.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Received_Packet_Count",
                "",
                32,
                FormatValue(cc.UserFields.ReceivedPacketCount, 32, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Missed_Packet_Count",
                "",
                32,
                FormatValue(cc.UserFields.MissedPacketCount, 32, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Failed_Packet_Count",
                "",
                32,
                FormatValue(cc.UserFields.FailedPacketCount, 32, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );
        }

        /// <summary>
        /// Each ++i advances one list position, and the first compare is against 0. Values parse as
        /// base 16, so "10" stores 16; bad hex throws, and an index above 6 matches nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeIsoTestEnd cc = (CommandCompleteForLeIsoTestEnd)packet;
            int i = -1;

            if (index == ++i)
            {
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode at position 1 is never written here; reaching this branch throws and
                // leaves the packet as it was.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                cc.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.ReceivedPacketCount = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.MissedPacketCount = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.FailedPacketCount = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
