/*
 * Presents a Command Complete event for Host Number Of Completed Packets as a list of editable
 * field rows, and writes edited text back into the packet. The constructor fills fieldInfoList at
 * once through UpdateFieldInfoFromPacket. That method rebuilds three rows in a fixed order: Num
 * HCI Command Packets, Command OpCode and Status. UpdatePacketFromFieldInfo takes a row index from
 * that same order, so the two methods must keep matching sequences of fields.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandCompleteForHostNumberOfCompletedPackets packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandCompleteForHostNumberOfCompletedPacketsInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandCompleteForHostNumberOfCompletedPacketsInfo for a specific CommandCompleteForHostNumberOfCompletedPackets packet
		public CommandCompleteForHostNumberOfCompletedPacketsInfo(CommandCompleteForHostNumberOfCompletedPackets packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
        public override string Name { get { return "Command Complete For Host Number Of Completed Packets"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandCompleteForHostNumberOfCompletedPackets packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHostNumberOfCompletedPackets p = (CommandCompleteForHostNumberOfCompletedPackets)packet;

            // Clearing first lets the method run again after an edit without the rows piling up as
            // duplicates.
            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            // The opcode row is 16 bits wide and carries the name looked up from the raw value
            // alongside the hex value.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false),
                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                    "", "", true, false, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHostNumberOfCompletedPackets p = (CommandCompleteForHostNumberOfCompletedPackets)packet;

            // Starting at -1 makes the first ++currentIndex yield 0, so each following check
            // matches the next row: 0 is Num HCI Command Packets, 1 is Command OpCode and 2 is
            // Status.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // Input is read as hexadecimal, so "1F" stores 31. Text that is not hex, or that
                // exceeds the uint range, makes Convert throw before anything is stored.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Row 1 cannot be edited; asking for it throws instead of ignoring the value.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++currentIndex)
            {
                // An index past 2 matches no check, and the method returns with the packet
                // unchanged.
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
