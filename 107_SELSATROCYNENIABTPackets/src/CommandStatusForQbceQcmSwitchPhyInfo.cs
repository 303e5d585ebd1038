/*
 * Shows the command-status event for the QCM switch PHY command and applies edits back to it by
 * row index. Unlike the command-complete rows, Status comes first here, followed by the packets
 * count and the opcode. UpdatePacketFromFieldInfo uses that same order. The constructor fills the
 * rows straight away.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForQbceQcmSwitchPhyInfo : PacketInfoBase
    {
        public CommandStatusForQbceQcmSwitchPhyInfo(CommandStatusForQbceQcmSwitchPhy packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Status For Qbce Qcm Switch Phy";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForQbceQcmSwitchPhy typedPacket = packet as CommandStatusForQbceQcmSwitchPhy;

            fieldInfoList.Clear();

            // A zero status is decoded through CommandStatusInfo, and 1 to 255 through
            // ErrorCodeInfo. Any larger value is shown with no description or decoded text. A hex
            // edit such as 100 can store such a value, since Status is parsed as a uint.
            if (typedPacket.UserFields.Status == 0)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(typedPacket.UserFields.Status)), "", "", true));
            else if (typedPacket.UserFields.Status >= 1 && typedPacket.UserFields.Status <= 255)
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));
            else
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(typedPacket.UserFields.Status, 8), "", "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForQbceQcmSwitchPhy typedPacket = packet as CommandStatusForQbceQcmSwitchPhy;

            int curIndex = -1;

            // Row 0 is Status and row 1 is the packets count, both parsed as hex. Row 2 throws,
            // and other indices change nothing. This method does not rebuild the rows after a
            // Status edit, so the decoded text changes only when UpdateFieldInfoFromPacket runs
            // again.
            if (index == ++curIndex) // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
        }
    }
}
