/*
 * Covers the LE Periodic Advertising Terminate Sync command and its Command Complete event. The
 * command has a single editable Sync_Handle row, so its write-back handles only index 0. The event
 * lists Num HCI Command Packets, Command OpCode and Status, and an edit at index 1 throws because
 * the opcode row is read-only. Each class fills its list in the constructor and rebuilds it from
 * scratch on every UpdateFieldInfoFromPacket call.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingTerminateSyncInfo

    /// <summary>
    /// With one row, index 0 is the only edit that changes the packet.
    /// </summary>
    public class LePeriodicAdvertisingTerminateSyncInfo : PacketInfoBase
    {
        public LePeriodicAdvertisingTerminateSyncInfo(LePeriodicAdvertisingTerminateSync packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Terminate Sync"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingTerminateSync packetAsLocalType = (LePeriodicAdvertisingTerminateSync)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle", "Sync_Handle to be used to identify the periodic advertiser. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(packetAsLocalType.UserFields.SyncHandle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeriodicAdvertisingTerminateSync packetAsLocalType = (LePeriodicAdvertisingTerminateSync)packet;

            int i = -1;
            if (index == ++i)
            {
                // "FFF" parses to 4095, above the 0EFF string shown for this row, and this method
                // assigns it without a range check.
                packetAsLocalType.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region CommandCompleteForLePeriodicAdvertisingTerminateSyncInfo

    /// <summary>
    /// Same three-row layout and read-only opcode as the Create Sync Cancel completion. Status is
    /// decoded with the error-code tables whatever its value.
    /// </summary>
    public class CommandCompleteForLePeriodicAdvertisingTerminateSyncInfo : PacketInfoBase
    {
        public CommandCompleteForLePeriodicAdvertisingTerminateSyncInfo(CommandCompleteForLePeriodicAdvertisingTerminateSync packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Periodic Advertising Terminate Sync"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLePeriodicAdvertisingTerminateSync packetAsLocalType = (CommandCompleteForLePeriodicAdvertisingTerminateSync)packet;

            // Clearing before the three Adds keeps the row count at exactly three across repeated
            // refreshes.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetAsLocalType.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetAsLocalType.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsLocalType.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsLocalType.UserFields.Status)), "", ""));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLePeriodicAdvertisingTerminateSync packetAsLocalType = (CommandCompleteForLePeriodicAdvertisingTerminateSync)packet;

            // i counts up from -1 as each test runs, so indices 0, 1 and 2 line up with Num HCI
            // Command Packets, Command OpCode and Status.
            int i = -1;
            if (index == ++i)
            {
                // Hex text such as "01" becomes 1. Non-hex text makes Convert throw
                // FormatException before the assignment, so the packet is left unchanged.
                packetAsLocalType.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode row cannot be edited, so index 1 throws instead of writing anything.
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
