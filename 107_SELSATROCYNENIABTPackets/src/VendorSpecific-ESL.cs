/*
 * Provides the field views for two vendor-specific ESL commands, set-AP-enable and
 * read-buffer-size, and for the command-complete event of the first. Each wrapper fills
 * fieldInfoList in its constructor and rebuilds it, after clearing it, on every
 * UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo takes a list position and a hex string
 * and writes that single value back, so positions in the two methods must stay in step. Subopcode
 * fields can be viewed but never edited, because their setter positions throw. A caller can
 * therefore change only the remaining fields.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

using SELSATRO.CYNENIA;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region QESL_ESL_SET_AP_ENABLE

    /// <summary>
    /// Wraps QeslEslSetApEnable, whose fields range from one byte up to a 40-bit channel value.
    /// That width range is why its setter mixes 32-bit and 64-bit parsing.
    /// </summary>
    public class QeslEslSetApEnableInfo : PacketInfoBase
    {
        public QeslEslSetApEnableInfo(QeslEslSetApEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Qesl Esl Set Ap Enable"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QeslEslSetApEnable QeslEslSetApEnablePacket = (QeslEslSetApEnable)packet;

            fieldInfoList.Clear();

            // Subopcode is shown with its named value but passes false as the first trailing flag,
            // matching the throw at setter position 0.
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", QeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(QeslEslSetApEnablePacket.UserFields.Subopcode, 8), QeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(QeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(QeslEslSetApEnablePacket.UserFields.Subopcode)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Enable", QeslEslSetApEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(QeslEslSetApEnablePacket.UserFields.Enable, 8), QeslEslSetApEnable.UserFieldsWrapper.EnableInfo.EnableToString(QeslEslSetApEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(QeslEslSetApEnablePacket.UserFields.Enable)), "", "", true, false));
            // Channel is 40 bits wide, more than a UInt32 holds, so both the displayed width and
            // the setter use a 64-bit value. The last flag is true here, as it is for every field
            // wider than 8 bits in these files.
            fieldInfoList.Add(new PacketFieldInfo("Channel", "", 40, FormatValue(QeslEslSetApEnablePacket.UserFields.Channel, 40), "", "", "", true, true));
            // Interval is the only field in these files with values in the fifth and sixth slots,
            // "0004" and "2000". Every other field leaves those slots empty.
            fieldInfoList.Add(new PacketFieldInfo("Interval", "", 16, FormatValue(QeslEslSetApEnablePacket.UserFields.Interval, 16), "", "0004", "2000", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslEslSetApEnable QeslEslSetApEnablePacket = (QeslEslSetApEnable)packet;

            // Position 0 always throws, so index 0 never reaches a later test. Positions 1 to 3
            // set Enable, Channel and Interval, and any other index changes nothing.
            int iter = -1;
            if (index == ++iter) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == ++iter) { QeslEslSetApEnablePacket.UserFields.Enable = Convert.ToUInt32(value, 16); return; }
            // ToUInt64 accepts up to 16 hex digits, so a 10-digit string such as "1FFFFFFFFF"
            // parses. The parse is bounded by the UInt64 range, while 40 bits is only the
            // displayed size.
            if (index == ++iter) { QeslEslSetApEnablePacket.UserFields.Channel = Convert.ToUInt64(value, 16); return; }
            // Interval is parsed with the same UInt32 conversion as the one-byte fields. Only the
            // displayed width of 16 bits differs.
            if (index == ++iter) { QeslEslSetApEnablePacket.UserFields.Interval = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion

    #region COMMAND_COMPLETE_FOR_QESL_ESL_SET_AP_ENABLE

    /// <summary>
    /// Describes the reply to set-AP-enable. Num HCI Command Packets and Status can be edited here,
    /// but the opcode and the subopcode cannot.
    /// </summary>
    public class CommandCompleteForQeslEslSetApEnableInfo : PacketInfoBase
    {
        public CommandCompleteForQeslEslSetApEnableInfo(CommandCompleteForQeslEslSetApEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Qesl Esl Set Ap Enable"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQeslEslSetApEnable CommandCompleteForQeslEslSetApEnablePacket = (CommandCompleteForQeslEslSetApEnable)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(CommandCompleteForQeslEslSetApEnablePacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Both the display width of 16 and the FormatValue width come from the opcode's size.
            // The name shown beside the value is looked up through CommandOpcodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(CommandCompleteForQeslEslSetApEnablePacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(CommandCompleteForQeslEslSetApEnablePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(CommandCompleteForQeslEslSetApEnablePacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(CommandCompleteForQeslEslSetApEnablePacket.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForQeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(CommandCompleteForQeslEslSetApEnablePacket.UserFields.Subopcode, 8), CommandCompleteForQeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForQeslEslSetApEnable.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(CommandCompleteForQeslEslSetApEnablePacket.UserFields.Subopcode)), "", "", false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQeslEslSetApEnable CommandCompleteForQeslEslSetApEnablePacket = (CommandCompleteForQeslEslSetApEnable)packet;

            // The two read-only fields sit at positions 1 and 3, so the editable positions, 0 and
            // 2, are not contiguous. An index of 4 or more matches nothing.
            int iter = -1;
            if (index == ++iter) { CommandCompleteForQeslEslSetApEnablePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++iter) { CommandCompleteForQeslEslSetApEnablePacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { throw new Exception("Tried to set non-settable field Subopcode"); }
        }
    }
    #endregion

    #region QESL_ESL_READ_BUFFER_SIZE

    /// <summary>
    /// The read-buffer-size command carries only its subopcode, which cannot be edited. Index 0
    /// throws and any other index is ignored.
    /// </summary>
    public class QeslEslReadBufferSizeInfo : PacketInfoBase
    {
        public QeslEslReadBufferSizeInfo(QeslEslReadBufferSize packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Qesl Esl Read Buffer Size"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QeslEslReadBufferSize QeslEslReadBufferSizePacket = (QeslEslReadBufferSize)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", QeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(QeslEslReadBufferSizePacket.UserFields.Subopcode, 8), QeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(QeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(QeslEslReadBufferSizePacket.UserFields.Subopcode)), "", "", false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslEslReadBufferSize QeslEslReadBufferSizePacket = (QeslEslReadBufferSize)packet;

            // With a single field, only the first ++iter test can match, so a nonzero index
            // returns without touching the packet.
            int iter = -1;
            if (index == ++iter) { throw new Exception("Tried to set non-settable field Subopcode"); }
        }
    }
    #endregion
}
