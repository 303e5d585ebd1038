/*
 * Shows the command-complete event for the Tx test as three fields, and writes edited hex strings
 * back into the packet. UpdateFieldInfoFromPacket adds the HCI command-packet count, the opcode
 * and the status at positions 0, 1 and 2. UpdatePacketFromFieldInfo resolves an index through the
 * same order by incrementing j from -1. Opcode and status carry decoded names, and only the opcode
 * is blocked from editing.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  This event is sent with the results for a Tx test command.
    //  Generated from:
    //  Event == Command Complete
    //  OpCode == Tx Test

    //
    //  Packet implementation
    //
    public class CommandCompleteForTxTestInfo : PacketInfoBase
    {

        public CommandCompleteForTxTestInfo(CommandCompleteForTxTest packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Tx Test";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            CommandCompleteForTxTest p = (CommandCompleteForTxTest)this.packet;

            // Clearing first keeps the list at exactly three entries however often this runs.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  this.FormatValue(p.UserFields.CommandOpcode, 16),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                  "",
                                                  "",
                                                  false,
                                                  true,
                                                  false,
                                                  DataEntryMode.Normal));
            // The status name comes from ValueToErrorCode and then ErrorCodeToString, applied to
            // the current value.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));

        }

        /// <summary>
        /// Each test bumps j before comparing, so positions are checked in list order; if none of
        /// the three matches, the packet is left unchanged and nothing is raised.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTxTest p = (CommandCompleteForTxTest)this.packet;
            int j = -1;

            if (index == ++j)
            {
                // Stores the parsed hex number without limiting it to the 8-bit width shown, so
                // "100" stores 256.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Throws, so a write to position 1 never reaches the packet.
                throw (new Exception("Tried to set non-settable field CommandOpcode"));
            }
            if (index == ++j)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
