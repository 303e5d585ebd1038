/*
 * Presents a CommandCompleteForReadRssi packet as five display entries and stores edited hex
 * values back into the packet by list position. The RSSI entry combines fixed explanatory text
 * with the text produced by the nested RssiInfo helper. The RSSI value is also decoded through
 * that helper, so it is shown both as raw hex and as named text.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadRssiInfo : PacketInfoBase
    {
        public CommandCompleteForReadRssiInfo(CommandCompleteForReadRssi packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Rssi";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadRssi p = (CommandCompleteForReadRssi)packet;

            // Clearing before adding keeps the entry indexes 0 to 4 in line with the setter's
            // chain.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the connection for which the RSSI has been read. The Handle is a Connection_Handle for a BR/EDR Controller and a Physical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "", "", true, true));
            // The description joins the range text, a blank line (\r\n\r\n) and
            // RssiToDescription's output. The decoded text comes from RssiToString applied to
            // ValueToRssi of the raw value.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "For BR/EDR, Range: -128 ≤ N ≤ 127 (signed integer), Units: dB. For AMP, Range: AMP type specific (signed integer), Units: dBm. For LE, Range: -127 to 20, 127 (signed integer), Units: dBm.\r\n\r\n" + CommandCompleteForReadRssi.UserFieldsWrapper.RssiInfo.RssiToDescription(), 8, FormatValue(p.UserFields.Rssi, 8, false), CommandCompleteForReadRssi.UserFieldsWrapper.RssiInfo.RssiToString(CommandCompleteForReadRssi.UserFieldsWrapper.RssiInfo.ValueToRssi(p.UserFields.Rssi)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadRssi p = (CommandCompleteForReadRssi)packet;

            int i = -1;

            // The value is parsed as unsigned hexadecimal, so a minus sign in the text makes
            // Convert.ToUInt32 throw. A byte entered as "FB" is stored as 251.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Rssi = Convert.ToUInt32(value, 16); }
        }
    }
}
