/*
 * Shows a command-complete packet as a three-row editable table: packet count, opcode and status.
 * The constructor fills the rows from the packet. Edits come back by row position and are written
 * into the packet's user fields. The builder and the setter must keep the same row order, since
 * the setter finds a field only by counting blocks.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetPeroidicAdvertisingReceiveEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// Populates the table during construction.
        /// </summary>
        public CommandCompleteForLeSetPeroidicAdvertisingReceiveEnableInfo(CommandCompleteForLeSetPeroidicAdvertisingReceiveEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Peroidic Advertising Receive Enable";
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
        /// Clearing first keeps the table at three rows on every rebuild.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetPeroidicAdvertisingReceiveEnable p = (CommandCompleteForLeSetPeroidicAdvertisingReceiveEnable)packet;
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
            // The eighth argument is false only here, and the matching setter position throws. The
            // display name is found via the opcode lookup.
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
            // Status text is derived from the error-code tables.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
        }
        /// <summary>
        /// Positions 0 to 2 match the rows in build order. Any other position returns with the
        /// packet untouched. Values are parsed as hex, so "0C" stores 12.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetPeroidicAdvertisingReceiveEnable p = (CommandCompleteForLeSetPeroidicAdvertisingReceiveEnable)packet;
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
                // The opcode row cannot be edited; position 1 throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            // Status
            if (index == ++fieldIndex)
            {
                // The table is not refreshed here, so callers rebuild it to show the new status
                // text.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
