/*
 * Shows the command-complete event for the Rx test as three fields: the HCI command-packet count,
 * the opcode and the status. It also writes edited hex values back. The list order set in
 * UpdateFieldInfoFromPacket, positions 0 to 2, is the same order UpdatePacketFromFieldInfo tests
 * with its incrementing j. The opcode and status are shown with their decoded names, and the
 * opcode refuses edits.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  This event is sent with the results for an Rx test command.
    //  Generated from:
    //  Event == Command Complete
    //  OpCode == Rx Test

    //
    //  Packet implementation
    //
    public class CommandCompleteForRxTestInfo : PacketInfoBase
    {

        public CommandCompleteForRxTestInfo(CommandCompleteForRxTest packet)
            :
            base(packet)
        {
            // Fills the three entries straight away.
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Rx Test";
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
            CommandCompleteForRxTest p = (CommandCompleteForRxTest)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumHciCommandPackets, 8)));
            // The decoded name is worked out once per rebuild from the current opcode value.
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
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));

        }

        /// <summary>
        /// An index above 2 or below 0 matches nothing and returns silently. The list is not
        /// rebuilt after a write, so decoded names lag until UpdateFieldInfoFromPacket is called.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForRxTest p = (CommandCompleteForRxTest)this.packet;
            int j = -1;

            if (index == ++j)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Editing position 1 always throws, so the opcode can only come from the packet
                // itself.
                throw (new Exception("Tried to set non-settable field CommandOpcode"));
            }
            if (index == ++j)
            {
                // Parsed as hex, so "0C" stores 12; a non-hex string throws FormatException before
                // anything is assigned.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
