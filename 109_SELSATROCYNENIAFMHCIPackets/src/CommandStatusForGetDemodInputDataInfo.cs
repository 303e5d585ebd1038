/*
 * Presents a Get Demod Input Data command-status packet as three display fields and applies edits
 * back to it. Unlike the command-complete packets, Status comes first here: position 0 is Status,
 * 1 is the command-packet count and 2 is the opcode. The positions that UpdateFieldInfoFromPacket
 * builds are the same positions that UpdatePacketFromFieldInfo tests.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandStatusForGetDemodInputDataInfo :
        PacketInfoBase
    {
        public CommandStatusForGetDemodInputDataInfo(CommandStatusForGetDemodInputData packet) : base(packet)
        {
            // Fills the field list while the instance is being built.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Get Demod Input Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForGetDemodInputData packet =
                (CommandStatusForGetDemodInputData)this.packet;

            // Clear before Add, so a repeated refresh still yields exactly three entries.
            this.fieldInfoList.Clear();

            // Status sits at position 0 in this packet, so an index-based caller must not assume
            // the count-opcode-status layout of the command-complete classes.
            this.fieldInfoList.Add(new PacketFieldInfo("Status",
                 ErrorCodeInfo.ErrorCodeToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Status, 8, false),
                 ErrorCodeInfo.ErrorCodeToString(
                     ErrorCodeInfo.ValueToErrorCode(
                             packet.UserFields.Status)),
                 "",
                 "",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                this.FormatValue(
                    packet.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                 CommandOpcodeInfo.CommandOpcodeToDescription(),
                 16,
                 this.FormatValue(
                     packet.UserFields.CommandOpcode, 16, false),
                 CommandOpcodeInfo.CommandOpcodeToString(
                     CommandOpcodeInfo.ValueToCommandOpcode(
                             packet.UserFields.CommandOpcode)),
                 "",
                 "",
                 false,
                 true,
                 false,
                 DataEntryMode.ByteString));

        }

        /// <summary>
        /// fieldIndex goes -1, then 0, 1, 2 through the pre-increments. An edit at 0 stores Status
        /// from hex text, for example "01" becomes 1. An edit at 2 throws. Every other index does
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            CommandStatusForGetDemodInputData packet =
                (CommandStatusForGetDemodInputData)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The opcode cannot be edited. This throw is reached for index 2 here, not index
                // 1.
                throw new Exception(
                    "Tried to set non-settable field CommandOpcode");
            }
        }
    }
}
