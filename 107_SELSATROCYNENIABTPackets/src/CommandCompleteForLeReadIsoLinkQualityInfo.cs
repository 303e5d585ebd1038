/*
 * Turns a Command Complete reply to LE Read ISO Link Quality into eleven PacketFieldInfo entries
 * and writes edited hex values back into the packet. The list holds the count, opcode, status and
 * handle entries, then seven 32-bit link counters. The constructor fills the list at once through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo walks the same order by counting, so adding
 * or moving an entry in one method needs the same change in the other. Only the opcode position
 * refuses a write.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadIsoLinkQualityInfo : PacketInfoBase
    {
        #region Constructor
        public CommandCompleteForLeReadIsoLinkQualityInfo(CommandCompleteForLeReadIsoLinkQuality packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Command Complete For Le Read Iso Link Quality"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast holds only while packet is the CommandCompleteForLeReadIsoLinkQuality given
            // to the constructor; otherwise it throws InvalidCastException.
            CommandCompleteForLeReadIsoLinkQuality cc = (CommandCompleteForLeReadIsoLinkQuality)packet;
            // Clearing first means each call yields exactly eleven entries at positions 0 to 10,
            // however often the list is refreshed.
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

            // The bounds are hex strings: 0000 to 0EFF, that is 0 to 3839. They are only handed to
            // PacketFieldInfo and are not checked by this class.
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

            // This entry and the six below are 32-bit counters built alike: no description, no
            // decoded text, no bounds, and the second flag true, as for every wider-than-8-bit
            // entry here.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Tx_UnACKed_Packets",
                "",
                32,
                FormatValue(cc.UserFields.TxUnackedPackets, 32, false),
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
                "Tx_Flushed_Packets",
                "",
                32,
                FormatValue(cc.UserFields.TxFlushedPackets, 32, false),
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
                "Tx_Last_Subevent_Packets",
                "",
                32,
                FormatValue(cc.UserFields.TxLastSubeventPackets, 32, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // Position 7 in the list; UpdatePacketFromFieldInfo reaches it on the eighth ++i.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Retransmitted_Packets",
                "",
                32,
                FormatValue(cc.UserFields.RetransmittedPackets, 32, false),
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
                "CRC_Error_Packets",
                "",
                32,
                FormatValue(cc.UserFields.CrcErrorPackets, 32, false),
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
                "Rx_Unreceived_Packets",
                "",
                32,
                FormatValue(cc.UserFields.RxUnreceivedPackets, 32, false),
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
                "Duplicate_Packets",
                "",
                32,
                FormatValue(cc.UserFields.DuplicatePackets, 32, false),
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
        /// index picks the field by list position, and value is parsed as hex into a uint. For
        /// example, index 4 with "FF" sets TxUnackedPackets to 255. Text that is not hex, or wider
        /// than 32 bits, throws. An index outside 0 to 10 changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadIsoLinkQuality cc = (CommandCompleteForLeReadIsoLinkQuality)packet;
            // Starting at -1 makes the first ++i equal 0, so branch n matches list position n.
            int i = -1;

            if (index == ++i)
            {
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode is display-only, so this position throws instead of writing.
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
                cc.UserFields.TxUnackedPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.TxFlushedPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.TxLastSubeventPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.RetransmittedPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.CrcErrorPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cc.UserFields.RxUnreceivedPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The last branch, position 10, matches the eleventh Add above.
                cc.UserFields.DuplicatePackets = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
