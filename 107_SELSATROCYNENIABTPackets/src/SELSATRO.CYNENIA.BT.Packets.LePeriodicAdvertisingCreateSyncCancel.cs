/*
 * Describes the Create Sync Cancel command, which exposes no rows, and its Command Complete event,
 * which exposes three. Both classes follow the same cast, rebuild and write-back pattern. For the
 * event, the row order Num HCI Command Packets, Command OpCode, Status is also the index order for
 * edits.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingCreateSyncCancelInfo

    /// <summary>
    /// The command contributes no rows, so its view is just an empty list.
    /// </summary>
    public class LePeriodicAdvertisingCreateSyncCancelInfo : PacketInfoBase
    {
        public LePeriodicAdvertisingCreateSyncCancelInfo(LePeriodicAdvertisingCreateSyncCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Create Sync Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingCreateSyncCancel packetAsLocalType = (LePeriodicAdvertisingCreateSyncCancel)packet;

            // After clearing, nothing is added, so the list stays empty on every refresh.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no rows there is nothing to map, and every index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    #endregion

    #region CommandCompleteForLePeriodicAdvertisingCreateSyncCancelInfo

    /// <summary>
    /// Status comes last here and is always decoded with the error-code tables, including the value
    /// 0. The Command Status reply in the Create Sync file instead switches tables on zero.
    /// </summary>
    public class CommandCompleteForLePeriodicAdvertisingCreateSyncCancelInfo : PacketInfoBase
    {
        public CommandCompleteForLePeriodicAdvertisingCreateSyncCancelInfo(CommandCompleteForLePeriodicAdvertisingCreateSyncCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Periodic Advertising Create Sync Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLePeriodicAdvertisingCreateSyncCancel packetAsLocalType = (CommandCompleteForLePeriodicAdvertisingCreateSyncCancel)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetAsLocalType.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetAsLocalType.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsLocalType.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsLocalType.UserFields.Status)), "", ""));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLePeriodicAdvertisingCreateSyncCancel packetAsLocalType = (CommandCompleteForLePeriodicAdvertisingCreateSyncCancel)packet;

            // Index 0 writes Num HCI Command Packets, index 1 throws and index 2 writes Status,
            // matching the Add order in UpdateFieldInfoFromPacket.
            int i = -1;
            if (index == ++i)
            {
                packetAsLocalType.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode row is read-only, so index 1 throws rather than touching the packet.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

}
