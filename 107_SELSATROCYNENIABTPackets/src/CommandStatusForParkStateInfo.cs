/*
 * Shows a Command Status event for the park-state command as three display fields and pushes edits
 * back into the packet. UpdateFieldInfoFromPacket emits Status, Num HCI Command Packets and
 * Command OpCode in that order. UpdatePacketFromFieldInfo addresses them by the same index and
 * leaves the displayed list unchanged until the next rebuild.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForParkStateInfo : PacketInfoBase
    {
        #region Public Members
        public CommandStatusForParkStateInfo(CommandStatusForParkState packet) : base(packet)
        {   
            // Builds the list immediately so the three entries exist as soon as the object does.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Status For Park State"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            CommandStatusForParkState p = (CommandStatusForParkState)packet;
            // Clearing before adding keeps list positions 0 to 2 stable across repeated refreshes.
            fieldInfoList.Clear();
            // The Status value selects its decoder: zero through CommandStatusInfo, 1 to 255
            // through ErrorCodeInfo, and anything above 255 gets no decoded text. For example,
            // 0x02 is shown as an error code.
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
            // Command OpCode passes false and then an extra true where the other entries pass a
            // single true, and its setter index throws.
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
            CommandStatusForParkState p = (CommandStatusForParkState)packet;

            // Starting at -1 with pre-increment makes the comparisons 0, 1, 2 match the list
            // order; other indices do nothing.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Status{LSB.MSB}
            {
                // Parsed as base-16 text, so "FF" stores 255; values beyond 32 bits throw
                // OverflowException.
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
                // Editing the opcode always throws an exception, so nothing is written.
                throw new Exception("Tried to set non-settable field CommandOpcode");
                
            }

            #endregion
        }
        #endregion
    }
}
