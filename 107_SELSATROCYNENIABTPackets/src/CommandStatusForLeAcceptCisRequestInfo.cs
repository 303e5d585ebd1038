/*
 * Shows a Command Status packet for LE Accept CIS Request as three ordered entries, and writes hex
 * text back into the packet. The Status entry is decoded by a different helper depending on its
 * value. Status comes first here, unlike the Command Complete wrappers where Num HCI Command
 * Packets leads, so index 0 here sets Status.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForLeAcceptCisRequestInfo : PacketInfoBase
    {
        public CommandStatusForLeAcceptCisRequestInfo(CommandStatusForLeAcceptCisRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Status For Le Accept Cis Request"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeAcceptCisRequest pkt = (CommandStatusForLeAcceptCisRequest)packet;
            fieldInfoList.Clear();

            // A zero status is decoded through CommandStatusInfo rather than as an error code.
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
            CommandStatusForLeAcceptCisRequest pkt = (CommandStatusForLeAcceptCisRequest)packet;
            // The branch order follows the entries: 0 is Status, 1 is Num HCI Command Packets and
            // 2 is Command OpCode.
            int i = -1;

            if (index == ++i)
            {
                // After Status changes, rebuilding the entries can switch which decoder the Status
                // entry uses, for example from CommandStatusInfo at 0 to ErrorCodeInfo at 1.
                pkt.UserFields.Status =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.NumHciCommandPackets =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }
}
