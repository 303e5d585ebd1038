/*
 * Shows a Command Status event for the hold-mode command as three display fields and copies user
 * edits back into the packet. UpdateFieldInfoFromPacket lays out Status, Num HCI Command Packets
 * and Command OpCode in that order. UpdatePacketFromFieldInfo uses the same positions, but the
 * list is only refreshed when UpdateFieldInfoFromPacket runs again.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForHoldModeInfo : PacketInfoBase
    {
        #region Public Members
        public CommandStatusForHoldModeInfo(CommandStatusForHoldMode packet) : base(packet)
        {   
            // Populates the field list at construction so the object can be displayed at once.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Status For Hold Mode"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            CommandStatusForHoldMode p = (CommandStatusForHoldMode)packet;
            // Without this Clear each refresh would append another set of entries and shift the
            // indices the setter relies on.
            fieldInfoList.Clear();
            // Status 0 is decoded with CommandStatusInfo, 1 through 255 with ErrorCodeInfo, and
            // larger values get no decoder text. For example, 0x05 reads as an error code while
            // 0x1FF shows only its hex.
            if (p.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    FormatValue(p.UserFields.Status, 8),
                    CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(p.UserFields.Status)),
                    "",
                    "",
                    true));
            }
            else if ((p.UserFields.Status >= 1) && (p.UserFields.Status <= 255))
            {
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(p.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                    "",
                    "",
                    true));
            }
            else fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    FormatValue(p.UserFields.Status, 8),
                    "",
                    "",
                    "",
                    true));

            fieldInfoList.Add(new PacketFieldInfo(
                    "Num HCI Command Packets", 
                    "", 
                    8,
                    FormatValue(p.UserFields.NumHciCommandPackets, 8),
                    "",
                    "",
                    "",
                    true)); 
            // The opcode entry is the only one here passing false and then an extra true, and the
            // setter rejects edits to it.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Command OpCode",
                    CommandOpcodeInfo.CommandOpcodeToDescription(),
                    16,
                    FormatValue(p.UserFields.CommandOpcode, 16),
                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                    "",
                    "",
                    false,
                    true));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForHoldMode p = (CommandStatusForHoldMode)packet;

            // Each check pre-increments, so the first compares against 0; unmatched indices fall
            // through with no change.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Status{LSB.MSB}
            {
                // The edit is read as hex, so "0C" becomes 12; malformed text raises
                // FormatException from Convert.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 1) Num_HCI_Command_Packets{LSB.MSB}
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 2) Command_Opcode{LSB.MSB}
            {
                // Index 2 always throws, leaving the packet untouched.
                throw new Exception("Tried to set non-settable field CommandOpcode");
                
            }

            #endregion
        }
        #endregion
    }
}
