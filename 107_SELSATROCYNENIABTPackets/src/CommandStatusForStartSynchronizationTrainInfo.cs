/*
 * Lists the Command Status event for Start Synchronization Train and writes edits back into it.
 * Unlike the Command Complete views, Status comes first, followed by Num HCI Command Packets and
 * Command OpCode. The table used to decode Status depends on its value. UpdatePacketFromFieldInfo
 * counts positions in the same order, so Status sits at index 0 here rather than 2.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForStartSynchronizationTrainInfo : PacketInfoBase
    {
        public CommandStatusForStartSynchronizationTrainInfo(CommandStatusForStartSynchronizationTrain packet)
            : base(packet)
        {
            // Builds the three entries right away, so the status decoding reflects the packet as
            // passed in.
            UpdateFieldInfoFromPacket();
        }//public CommandStatusForStartSynchronizationTrainInfo(CommandStatusForStartSynchronizationTrain packet)

        public override string Name
        {
            get { return "Command Status For Start Synchronization Train"; }
        }

        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForStartSynchronizationTrain cc = (CommandStatusForStartSynchronizationTrain)packet;

            fieldInfoList.Clear();

            // Status picks its decoder by value. 0x00 goes through the command-status table; 0x01
            // to 0xFF go through the error-code table; anything larger gets no decoded text. For
            // example, 0x0C takes the error-code branch and 0x100 takes the plain branch. The
            // entry is still 8 bits wide in every branch.
            if (cc.UserFields.Status == 0x00)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8,
                                                      FormatValue(cc.UserFields.Status, 8, false),
                                                      CommandStatusInfo.CommandStatusToString(
                                                          CommandStatusInfo.ValueToCommandStatus(cc.UserFields.Status)),
                                                      "", "",
                                                      true, false, false));
            else if (cc.UserFields.Status >= 0x01 && cc.UserFields.Status <= 0xFF)
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                      FormatValue(cc.UserFields.Status, 8, false),
                                                      ErrorCodeInfo.ErrorCodeToString(
                                                          ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)), "", "",
                                                      true, false, false));
            else
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8,
                                                      FormatValue(cc.UserFields.Status, 8, false), "", "", "", true,
                                                      false,
                                                      false));
            // Num HCI Command Packets follows Status here, so its position is 1.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                                                  FormatValue(cc.UserFields.NumHciCommandPackets, 8, false), "",
                                                  "", "", true, false, false));
            // The opcode comes last, at position 2, and the setter throws if asked to change it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                                                  FormatValue(cc.UserFields.CommandOpcode, 16, false),
                                                  CommandOpcodeInfo.CommandOpcodeToString(
                                                      CommandOpcodeInfo.ValueToCommandOpcode(
                                                          cc.UserFields.CommandOpcode)), "", "", false, true, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForStartSynchronizationTrain cc = (CommandStatusForStartSynchronizationTrain)packet;

            // Positions are 0 Status, 1 Num HCI Command Packets, 2 opcode. Editing Status does not
            // rebuild the list, so the decoded text shown for it stays the same until
            // UpdateFieldInfoFromPacket runs again.
            int i = -1;

            // Status
            if (index == ++i)
                cc.UserFields.Status = Convert.ToUInt32(value, 16);

            // Num HCI Command Packets
            else if (index == ++i)
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

            // Command OpCode
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
