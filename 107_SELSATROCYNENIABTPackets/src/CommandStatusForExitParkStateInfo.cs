/*
 * Shows a Command Status event for the exit-park command as three display fields and writes edited
 * values back into the wrapped packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList in the
 * order Status, Num HCI Command Packets, Command OpCode. UpdatePacketFromFieldInfo maps an edit
 * index back onto that same order and does not rebuild the list itself.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForExitParkStateInfo : PacketInfoBase
    {
        #region Public Members
        /// <summary>
        /// Builds the field list during construction, so a new info object has its three entries
        /// without a separate refresh call.
        /// </summary>
        public CommandStatusForExitParkStateInfo(CommandStatusForExitParkState packet) : base(packet)
        {   
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Status For Exit Park State"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            CommandStatusForExitParkState p = (CommandStatusForExitParkState)packet;
            // Clearing first keeps a repeated refresh from appending duplicates, so positions stay
            // 0 to 2 and match the setter's indices.
            fieldInfoList.Clear();
            // The Status decoder is chosen by value: 0 uses CommandStatusInfo, 1 to 255 use
            // ErrorCodeInfo, and anything larger shows only raw hex. For example, 0x0C takes the
            // ErrorCodeInfo branch and 0x100 the bare branch.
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
            // Unlike the other entries, this one passes false and then an extra true as its
            // trailing flags.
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
            CommandStatusForExitParkState p = (CommandStatusForExitParkState)packet;

            // Pre-incrementing from -1 numbers the checks 0, 1, 2 in list order; any other index
            // matches nothing and leaves the packet unchanged.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Status{LSB.MSB}
            {
                // The text is parsed as hexadecimal, so "1F" stores 31. Non-hex text throws
                // FormatException, and no 8-bit limit is applied here.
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
                // An edit at index 2 always throws and stores nothing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
                
            }

            #endregion
        }
        #endregion
    }
}
