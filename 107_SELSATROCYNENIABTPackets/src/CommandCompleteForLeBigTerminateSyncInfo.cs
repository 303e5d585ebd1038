using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Command Complete
    /// For Le Big Terminate Sync created by the user interface.
    /// </summary>
    public class CommandCompleteForLeBigTerminateSyncInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public CommandCompleteForLeBigTerminateSyncInfo( CommandCompleteForLeBigTerminateSync packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Command Complete For Le Big Terminate Sync.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Complete For Le Big Terminate Sync";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Command Complete For Le Big Terminate Sync.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        #region Update

        /// <summary>
        /// This method updates the user interface from an existing Command Complete For Le Big Terminate Sync.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeBigTerminateSync p =
                (CommandCompleteForLeBigTerminateSync)packet;

            // In this reply the fields are ordered Num HCI Command Packets, opcode, Status, unlike
            // the status replies where Status comes first. The update method uses the same order.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // The opcode is not settable, and its index, 1, throws in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                  "", "",
                                                  false,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Status here is always decoded as an error code, whatever its value.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));
        }

        /// <summary>
        /// This method updates the Command Complete For Le Big Terminate Sync from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBigTerminateSync p =
                (CommandCompleteForLeBigTerminateSync)packet;
            // Index 0 is Num HCI Command Packets, index 1 is the opcode and index 2 is Status.
            int currentField = -1;

            if (index == ++currentField)
            {
                // Num HCI Command Packets
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // An edit to the opcode is rejected. Status is still reachable at index 2.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else
            if (index == ++currentField)
            {
                // Status
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

        #endregion Update
    }
}
