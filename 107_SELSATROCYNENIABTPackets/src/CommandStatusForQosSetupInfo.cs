/*
 * Shows a Command Status event for the QoS setup command as three display fields and writes edits
 * back into the wrapped packet. UpdateFieldInfoFromPacket produces Status, Num HCI Command Packets
 * and Command OpCode in fixed order. UpdatePacketFromFieldInfo uses those positions as edit
 * indices, and the list reflects an edit only after it is rebuilt.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForQosSetupInfo : PacketInfoBase
    {
        #region Public Members
        public CommandStatusForQosSetupInfo(CommandStatusForQosSetup packet) : base(packet)
        {   
            // Fills the list during construction so no extra call is needed before display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Status For Qos Setup"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            CommandStatusForQosSetup p = (CommandStatusForQosSetup)packet;
            // Clear keeps each refresh to exactly three entries at positions 0 to 2.
            fieldInfoList.Clear();
            // Status 0 is decoded by CommandStatusInfo, 1 to 255 by ErrorCodeInfo, and higher
            // values only as hex. For example, 0x12 takes the error-code branch and 0x300 the
            // hex-only branch.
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
            // This entry alone passes false and then an extra true as trailing flags, and the
            // setter refuses index 2.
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
            CommandStatusForQosSetup p = (CommandStatusForQosSetup)packet;

            // Pre-incrementing from -1 gives comparisons against 0, 1, 2 in list order; an
            // unmatched index returns silently.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Status{LSB.MSB}
            {
                // The text is interpreted as hex, so "1A" stores 26; no 8-bit range check is made
                // before storing.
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
                // Index 2 always raises an exception rather than storing a value.
                throw new Exception("Tried to set non-settable field CommandOpcode");
                
            }

            #endregion
        }
        #endregion
    }
}
