/*
 * Shows a Command Status packet for LE Create CIS as three ordered entries, and writes hex text
 * back into the packet fields. The Status entry is decoded by value. The setter's ++i chain
 * follows the same order: Status, then Num HCI Command Packets, then the read-only opcode.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForLeCreateCisInfo : PacketInfoBase
    {
        public CommandStatusForLeCreateCisInfo(CommandStatusForLeCreateCis packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Status For Le Create Cis"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeCreateCis pkt = (CommandStatusForLeCreateCis)packet;
            fieldInfoList.Clear();

            // Zero takes the CommandStatusInfo description and name.
            if (pkt.UserFields.Status == 0x00)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(pkt.UserFields.Status)), "", "", true));
            }
            else if(pkt.UserFields.Status >= 0x01 && pkt.UserFields.Status <= 0xFF)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(pkt.UserFields.Status, 8), "", "", "", true));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeCreateCis pkt = (CommandStatusForLeCreateCis)packet;
            // Starting at -1 makes the first test index 0, which here is Status.
            int i = -1;

            if (index == ++i)
            {
                pkt.UserFields.Status =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The text is parsed as hexadecimal and stored without checking that it fits 8
                // bits.
                pkt.UserFields.NumHciCommandPackets =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode entry is index 2, and writing it throws. Indexes above 2 fall through
                // without any change.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }
}
