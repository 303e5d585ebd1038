/*
 * Presents a Command Complete event for Write Link Supervision Timeout as four rows, and writes
 * edited hex values back into the packet. The constructor builds the rows immediately through
 * UpdateFieldInfoFromPacket, which clears the list and adds Num HCI Command Packets, Command
 * OpCode, Status and Handle in that order. UpdatePacketFromFieldInfo counts through the same order
 * to pick the field for an index. Every row except the opcode can be edited.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandCompleteForWriteLinkSupervisionTimeout packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandCompleteForWriteLinkSupervisionTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandCompleteForWriteLinkSupervisionTimeoutInfo for a specific CommandCompleteForWriteLinkSupervisionTimeout packet
        public CommandCompleteForWriteLinkSupervisionTimeoutInfo(CommandCompleteForWriteLinkSupervisionTimeout packet)
            : base(packet)
        {
            // Runs after base(packet), so the object never exists with an empty row list.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Write Link Supervision Timeout"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandCompleteForWriteLinkSupervisionTimeout packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the stored packet is of any other type.
            CommandCompleteForWriteLinkSupervisionTimeout p = (CommandCompleteForWriteLinkSupervisionTimeout)packet;

            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));


            // Status is looked up through ErrorCodeInfo: ValueToErrorCode converts the raw number
            // first, then ErrorCodeToString names it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false),
                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                    "", "", true, false, false));


            // Handle is the only bounded row, with 0000 and 0EFF passed as strings; the earlier
            // rows pass empty bounds.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "Specifies which Handle's Link Supervision Timeout value was written. The Handle is a Connection Handle for a BR/EDR Controller. On an AMP a Physical Link Handle is used as the lower 8 bits of the Handle. The upper 4 bits (of the 12 meaningful bits) are reserved and shall be set to 0. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteLinkSupervisionTimeout p = (CommandCompleteForWriteLinkSupervisionTimeout)packet;

            // Indices are 0 Num HCI Command Packets, 1 Command OpCode, 2 Status and 3 Handle, each
            // reached by one more ++currentIndex.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Index 1 throws, so the opcode shown in row 1 can only change through the packet
                // itself.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++currentIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // "0001" parses as hex to 1. An index above 3 falls through every check and leaves
                // the packet as it was.
                p.UserFields.Handle = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
