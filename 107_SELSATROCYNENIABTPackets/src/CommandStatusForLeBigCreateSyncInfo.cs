using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Command Status
    /// For Le Big Create Sync created by the user interface.
    /// </summary>
    public class CommandStatusForLeBigCreateSyncInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public CommandStatusForLeBigCreateSyncInfo( CommandStatusForLeBigCreateSync packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Command Status For Le Big Create Sync.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Status For Le Big Create Sync";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Command Status For Le Big Create Sync.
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
        /// This method updates the user interface from an existing Command Status For Le Big Create Sync.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeBigCreateSync p =
                (CommandStatusForLeBigCreateSync)packet;

            // The list is rebuilt on every call, so the positions Status, Num HCI Command Packets
            // and Command OpCode stay at indices 0 to 2.
            fieldInfoList.Clear();

            // Status 0 is decoded as a command status and any value from 1 to 255 as an error
            // code, so the shown text depends on the value.
            if (p.UserFields.Status == 0)
                fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  CommandStatusInfo.CommandStatusToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8, false),
                                                  CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(p.UserFields.Status)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));
            else if (p.UserFields.Status >= 1 && p.UserFields.Status <= 255)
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
            else
                fieldInfoList.Add(new PacketFieldInfo("Status",
                                                 "",
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8, false),
                                                  "",
                                                  "", 
                                                  "",
                                                  true,
                                                  false,
                                                  false,
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // The opcode is marked not settable, and the matching index in
            // UpdatePacketFromFieldInfo throws.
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
        }

        /// <summary>
        /// This method updates the Command Status For Le Big Create Sync from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeBigCreateSync p =
                (CommandStatusForLeBigCreateSync)packet;
            // Each ++currentField steps to the next field in the order added above, so the two
            // methods must stay aligned.
            int currentField = -1;

            // Input is hexadecimal text, so "1F" is stored as 31. Text that is not valid hex
            // throws from Convert before any write happens.
            if (index == ++currentField)
            {
                // Status
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Num HCI Command Packets
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // An edit to the opcode is rejected, and indices past this field are ignored.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }

        #endregion Update
    }
}
