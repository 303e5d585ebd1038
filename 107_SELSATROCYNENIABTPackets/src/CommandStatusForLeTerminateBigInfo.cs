/*
 * Presents a Command Status event for LE Terminate BIG as an editable list of field rows and
 * writes edited rows back into the packet. The constructor builds the rows at once.
 * UpdateFieldInfoFromPacket rebuilds them as Status, Num HCI Command Packets and Command OpCode,
 * in that order. UpdatePacketFromFieldInfo maps a row index back to the same field, so the two
 * methods must keep the same order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Command Status
    /// For Le Terminate Big created by the user interface.
    /// </summary>
    public class CommandStatusForLeTerminateBigInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public CommandStatusForLeTerminateBigInfo( CommandStatusForLeTerminateBig packet )
            : base( packet )
        {
            // Fills fieldInfoList during construction, so the rows exist before any caller reads
            // them.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Command Status For Le Terminate Big.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Status For Le Terminate Big";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Command Status For Le Terminate Big.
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
        /// This method updates the user interface from an existing Command Status For Le Terminate Big.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeTerminateBig p =
                (CommandStatusForLeTerminateBig)packet;

            // Clearing first lets this method run again after an edit without adding duplicate
            // rows.
            fieldInfoList.Clear();

            // The Status row depends on the value: 0 uses the command status tables, 1 to 255 uses
            // the error code tables, and anything larger gets a plain row with empty description
            // and decoded text. For example, Status 0x0C takes the error code branch, and 0x100
            // takes the plain branch. Editing Status does not rebuild this row; the choice changes
            // only when this method runs again.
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

            // Row index 1, which UpdatePacketFromFieldInfo writes to NumHciCommandPackets.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Row index 2 and the last row. It is 16 bits wide and is the only row here whose
            // first two flags are false and true. UpdatePacketFromFieldInfo refuses to set it.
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
        /// This method updates the Command Status For Le Terminate Big from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeTerminateBig p =
                (CommandStatusForLeTerminateBig)packet;
            // Starts at -1 because each test pre-increments it, so the first test compares index
            // with 0, the next with 1 and so on. A test added in the middle shifts every later
            // index.
            int currentField = -1;

            // Index 0 is Status. The text is parsed as base 16, so "1A" stores 26. Non-hex text
            // throws FormatException, and a value over 32 bits throws OverflowException.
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
                // Index 2 is the opcode row, which cannot be set. Any index other than 0, 1 or 2
                // matches no branch and leaves the packet unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }

        #endregion Update
    }
}
