/*
 * Exposes a command-complete packet as a four-row editable table and writes edits back into it.
 * The constructor fills the table once from the packet. UpdateFieldInfoFromPacket adds packet
 * count, opcode, status and connection handle in that order, decoding the opcode and status
 * through shared lookup tables. UpdatePacketFromFieldInfo maps a row position and hex text onto
 * the same fields, so both methods must keep one order.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// The table is filled here, so it is ready before the first read.
        /// </summary>
        public CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParametersInfo(CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Peroidic Advertising Sync Transfer Parameters";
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
        /// Emptying the list first lets this run repeatedly without growing the table past four
        /// rows.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast only works for the packet type accepted by the constructor.
            CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParameters p = (CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParameters)packet;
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
            // This is the one row with false as the eighth argument, and the setter throws for its
            // position. The raw opcode is mapped to a typed value before its name is looked up.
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
            // Status text comes from mapping the raw value to an error code and then to a string.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // The ninth argument appears only on the 16-bit rows of this table.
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
        /// Counting from -1 with a pre-increment gives positions 0 to 3 in build order. Any other
        /// position leaves the packet as it is.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParameters p = (CommandCompleteForLeSetPeroidicAdvertisingSyncTransferParameters)packet;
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
                // Position 1 always throws, so the opcode is fixed.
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
                // Hex text such as "0040" stores 64. Non-hex text throws FormatException, and the
                // shown table is not refreshed by this write.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
