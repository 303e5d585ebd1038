/*
 * Presents a Command Status event for Refresh Encryption Key as three rows, and writes edited
 * values back into the packet. Unlike the Command Complete layouts, Status comes first, followed
 * by Num HCI Command Packets and Command OpCode. The Status row takes its text from a different
 * lookup depending on the value. UpdatePacketFromFieldInfo counts rows in that same order, so
 * index 0 sets Status and index 2 throws.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandStatusForRefreshEncryptionKey packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandStatusForRefreshEncryptionKeyInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandStatusForRefreshEncryptionKeyInfo for a specific CommandStatusForRefreshEncryptionKey packet
        public CommandStatusForRefreshEncryptionKeyInfo(CommandStatusForRefreshEncryptionKey packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Status For Refresh Encryption Key"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandStatusForRefreshEncryptionKey packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForRefreshEncryptionKey p = (CommandStatusForRefreshEncryptionKey)packet;

            fieldInfoList.Clear();


            // Zero is the only value read through CommandStatusInfo, which supplies both its name
            // and its description.
            if (p.UserFields.Status == 0u)
            {
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8,
                                                                        FormatValue(p.UserFields.Status, 8, false),
                                                                        CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(p.UserFields.Status)),
                                                                        "", "", true, false, false));
            }
            else if (p.UserFields.Status >= 1u && p.UserFields.Status <= 255u)
            {
                // Values 1 to 255 use the error code tables instead, so Status 0x0C is named by
                // ErrorCodeInfo.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                                        FormatValue(p.UserFields.Status, 8, false),
                                                                        ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                        "", "", true, false, false));
            }
            else
            {
                // Anything above 255 does not fit the 8-bit width but can be stored in the uint.
                // It gets a row with the hex value and no description or name.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "", 8,
                                                                        FormatValue(p.UserFields.Status, 8, false),
                                                                        "", "", "", true, false, false));
            }








            // Here this row and the next follow Status, whereas in the Command Complete rows Num
            // HCI Command Packets comes first.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForRefreshEncryptionKey p = (CommandStatusForRefreshEncryptionKey)packet;

            // Indices are 0 Status, 1 Num HCI Command Packets and 2 Command OpCode.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // Editing Status to "100" stores 256 as is, and the next rebuild then takes the
                // third branch, with no lookup text.
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Index 2 is the opcode and always throws; indices above 2 change nothing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
	}
}
