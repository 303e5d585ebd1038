/*
 * Presents a command-complete packet as an editable table of fields. The constructor fills the
 * table from the packet. Edits come back one field at a time by position.
 * UpdateFieldInfoFromPacket rebuilds four entries in a fixed order: packet count, opcode, status,
 * connection handle. UpdatePacketFromFieldInfo maps a position in that same order back onto the
 * packet's user fields. Both methods work on the packet held by the base class and on the
 * inherited fieldInfoList, so the order of entries built in one must match the order of checks in
 * the other.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLePeroidicAdvertisingSetInfoTransferInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the table at once, so a caller never sees an empty list on a new instance.
        /// </summary>
        public CommandCompleteForLePeroidicAdvertisingSetInfoTransferInfo(CommandCompleteForLePeroidicAdvertisingSetInfoTransfer packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Le Peroidic Advertising Set Info Transfer";
            }
        }
        /// <summary>
        /// Every packet class shown here returns this same group.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }
        /// <summary>
        /// Clearing first makes a repeated call rebuild the table rather than append a second set
        /// of four entries. Call this again after an edit so the shown values follow the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the base holding the packet type given to the constructor; any
            // other type would throw InvalidCastException.
            CommandCompleteForLePeroidicAdvertisingSetInfoTransfer p = (CommandCompleteForLePeroidicAdvertisingSetInfoTransfer)packet;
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
            // The opcode entry is the only one here with false as the eighth argument, and the
            // setter below refuses writes to it. Its display text comes from mapping the raw value
            // to an opcode and then to its name.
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
            // Status goes through the shared error-code tables: raw value to error code, then
            // error code to display text.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // In this file the ninth argument is passed only on the 16-bit entries.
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
        /// Positions are counted from -1 with a pre-increment, so the blocks test 0, 1, 2 and 3 in
        /// the same order as the entries built above. A position past 3 matches no block and leaves
        /// the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLePeroidicAdvertisingSetInfoTransfer p = (CommandCompleteForLePeroidicAdvertisingSetInfoTransfer)packet;
            int fieldIndex = -1;

            // Num HCI Command Packets
            if (index == ++fieldIndex)
            {
                // Text is parsed as hexadecimal, so "1F" stores 31. Text that is not hex throws
                // FormatException, and a value above FFFFFFFF throws OverflowException.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Command OpCode
            if (index == ++fieldIndex)
            {
                // Position 1 always throws, so the opcode can never be edited through this table.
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
                // No table refresh happens here; the caller must rebuild the field list to see the
                // new handle.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
