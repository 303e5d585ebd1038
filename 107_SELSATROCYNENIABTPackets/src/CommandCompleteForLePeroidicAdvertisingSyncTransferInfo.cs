/*
 * Turns a command-complete packet into a four-row editable field table and writes edited rows back
 * into it. The constructor fills the rows once from the packet. UpdateFieldInfoFromPacket lists
 * packet count, opcode, status and connection handle in that order. UpdatePacketFromFieldInfo
 * takes a row position and hex text and stores the parsed number in the matching user field. Both
 * sides rely on the same row order and on the base-class packet and fieldInfoList.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLePeroidicAdvertisingSyncTransferInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the rows here means the table is ready as soon as the object exists.
        /// </summary>
        public CommandCompleteForLePeroidicAdvertisingSyncTransferInfo(CommandCompleteForLePeroidicAdvertisingSyncTransfer packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Le Peroidic Advertising Sync Transfer";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }
        /// <summary>
        /// The list is emptied before the four rows are added, so calling this after each edit
        /// keeps exactly four rows.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Casting back to the concrete packet type gives access to its UserFields.
            CommandCompleteForLePeroidicAdvertisingSyncTransfer p = (CommandCompleteForLePeroidicAdvertisingSyncTransfer)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.NumHciCommandPackets, 8),
                                                  "",
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // False in the eighth argument appears only on this row, matching the setter that
            // throws for position 1. Its display text is derived in two steps, from raw value to
            // opcode and from opcode to name.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.CommandOpcode, 16),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                  "",
                                                  "",
                                                  false,
                                                  true
                                                  ));
            // The status text is looked up through the error-code tables rather than shown only as
            // a number.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandle, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true
                                                  ));
        }
        /// <summary>
        /// The row position is matched by pre-incrementing from -1, giving 0 to 3 in build order.
        /// Any other position returns without a change. Hex text such as "0040" stores 64.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLePeroidicAdvertisingSyncTransfer p = (CommandCompleteForLePeroidicAdvertisingSyncTransfer)packet;
            int fieldIndex = -1;

            // Num HCI Command Packets
            if (index == ++fieldIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Command OpCode
            if (index == ++fieldIndex)
            {
                // Editing the opcode is refused with an exception instead of being ignored.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            // Status
            if (index == ++fieldIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            // Connection Handle
            if (index == ++fieldIndex)
            {
                // Convert.ToUInt32 with base 16 also accepts a leading "0x", and it returns 0 for
                // null text.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
