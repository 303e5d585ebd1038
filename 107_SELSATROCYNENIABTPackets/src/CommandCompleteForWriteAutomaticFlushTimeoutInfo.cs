/*
 * Shows a Command Complete event for Write Automatic Flush Timeout as four editable rows, and
 * applies edited hex strings to the packet. The constructor fills the rows at once.
 * UpdateFieldInfoFromPacket rebuilds them from scratch on each call, in the order Num HCI Command
 * Packets, Command OpCode, Status, Connection_Handle. UpdatePacketFromFieldInfo finds the target
 * field by counting through that same order, so reordering or adding rows in one method needs the
 * same change in the other.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandCompleteForWriteAutomaticFlushTimeout packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandCompleteForWriteAutomaticFlushTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandCompleteForWriteAutomaticFlushTimeoutInfo for a specific CommandCompleteForWriteAutomaticFlushTimeout packet
		public CommandCompleteForWriteAutomaticFlushTimeoutInfo(CommandCompleteForWriteAutomaticFlushTimeout packet) : base(packet)
		{
			// Runs after base(packet), so the rows are ready before the caller gets the object.
			UpdateFieldInfoFromPacket();
		}
		
        public override string Name { get { return "Command Complete For Write Automatic Flush Timeout"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandCompleteForWriteAutomaticFlushTimeout packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteAutomaticFlushTimeout p = (CommandCompleteForWriteAutomaticFlushTimeout)packet;

            // Without this, each rebuild after an edit would append a second copy of every row.
            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));


            // Status text comes from ErrorCodeInfo for every value, with no separate case for
            // zero.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false),
                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                    "", "", true, false, false));


            // Bounds are passed as the hex strings 0000 and 0EFF, and the row is 16 bits wide.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Specifies which Connection_Handle's Flush Timeout has been written. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteAutomaticFlushTimeout p = (CommandCompleteForWriteAutomaticFlushTimeout)packet;

            // Starting at -1, the checks match indices 0 to 3 in row order.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Row 1, the opcode, refuses edits by throwing a plain Exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++currentIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Index 3 is the last row; larger indices change nothing and raise no error.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
