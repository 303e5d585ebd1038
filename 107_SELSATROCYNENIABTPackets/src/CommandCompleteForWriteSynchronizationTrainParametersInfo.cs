/*
 * Presents the completion reply for writing synchronization train parameters as four fields, the
 * last being Sync_Train_Interval, and copies edited hex back into the packet.
 * UpdateFieldInfoFromPacket fixes the field order. UpdatePacketFromFieldInfo uses that same order
 * to route index 3 to the interval.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteSynchronizationTrainParametersInfo : PacketInfoBase
    {
        public CommandCompleteForWriteSynchronizationTrainParametersInfo(CommandCompleteForWriteSynchronizationTrainParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Synchronization Train Parameters"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteSynchronizationTrainParameters packetInfoPacket = (CommandCompleteForWriteSynchronizationTrainParameters)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
            // The interval is a 16-bit count of slots, bounded by the strings "0020" and "FFFE";
            // for example 0x0040 is 64 slots.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Train_Interval", "Interval in slots between consecutive Synchronization Train events on the same channel. Range: 0x0020-0xFFFE; only even values are valid", 16, FormatValue(packetInfoPacket.UserFields.SyncTrainInterval, 16, false), "", "0020", "FFFE", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteSynchronizationTrainParameters packetInfoPacket = (CommandCompleteForWriteSynchronizationTrainParameters)packet;
            // The counter is pre-incremented before each comparison, so the first branch matches
            // index 0.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Index 1 is the opcode, which this method refuses to set.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Parses the edit as hex: "0040" becomes 64.
                packetInfoPacket.UserFields.SyncTrainInterval = Convert.ToUInt32(value, 16);
            }
        }
    }
}
