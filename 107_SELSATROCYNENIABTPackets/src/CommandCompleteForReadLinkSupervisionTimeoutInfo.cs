/*
 * Turns a Command Complete event for Read Link Supervision Timeout into five display rows, and
 * maps edits of those rows back onto the packet's UserFields. The constructor builds the rows
 * straight away. UpdateFieldInfoFromPacket clears and refills them from the packet each time it
 * runs. UpdatePacketFromFieldInfo counts through the same five fields in the same order to find
 * which one an index refers to. Only the Command OpCode row refuses edits, which it does by
 * throwing.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandCompleteForReadLinkSupervisionTimeout packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandCompleteForReadLinkSupervisionTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandCompleteForReadLinkSupervisionTimeoutInfo for a specific CommandCompleteForReadLinkSupervisionTimeout packet
        public CommandCompleteForReadLinkSupervisionTimeoutInfo(CommandCompleteForReadLinkSupervisionTimeout packet) : base(packet)
        {
            // Runs after base(packet), so the row list exists as soon as the object is built.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Link Supervision Timeout"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandCompleteForReadLinkSupervisionTimeout packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the stored packet is of any other type.
            CommandCompleteForReadLinkSupervisionTimeout p = (CommandCompleteForReadLinkSupervisionTimeout)packet;

            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false),
                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                    "", "", true, false, false));


            // Handle is the first row here with bounds: the strings 0000 and 0EFF are passed as
            // minimum and maximum, while the three earlier rows pass empty strings.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "Specifies which Connection Handle's Link Supervision Timeout value was read. The Handle is a Connection Handle for a BR/EDR Controller. On an AMP a Physical Link Handle is used as the lower 8 bits of the Handle. The upper 4 bits are reserved and shall be set to 0. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));


            // Both bounds are empty strings, unlike Handle. Per the description the value counts
            // 0.625 ms slots, so N = 0x0190 (400) means 400 × 0.625 ms = 250 ms.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Link_Supervision_Timeout", "0x0000: No Link_Supervision_Timeout. Measured in Number of BR/EDR Baseband slots, Link_Supervision_Timeout = N * 0.625 msec (1 Baseband slot), Range for N: 0x0001 - 0xFFFF, Time Range: 0.625ms - 40.9 sec.", 16, FormatValue(p.UserFields.LinkSupervisionTimeout, 16, false), "", "", "",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLinkSupervisionTimeout p = (CommandCompleteForReadLinkSupervisionTimeout)packet;

            // Indices run 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3 Handle and 4
            // Link_Supervision_Timeout; each ++currentIndex advances one row.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++currentIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Hex input "0EFF" stores 3839. This method stores any value that parses and does
                // not compare it with the bounds given in the row.
                p.UserFields.Handle = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // This is the last row; any index above 4 falls through all checks and changes
                // nothing.
                p.UserFields.LinkSupervisionTimeout = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
