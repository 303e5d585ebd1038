/*
 * Shows the completion reply for writing the secure connections host support setting. It has only
 * the three common fields: packet count, opcode and status. Edits at indices 0 and 2 are parsed as
 * hex into the packet, index 1 throws, and any higher index is ignored.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteSecureConnectionsHostSupportInfo : PacketInfoBase
    {
        public CommandCompleteForWriteSecureConnectionsHostSupportInfo(CommandCompleteForWriteSecureConnectionsHostSupport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Secure Connections Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteSecureConnectionsHostSupport packetInfoPacket = (CommandCompleteForWriteSecureConnectionsHostSupport)packet;
            // The list is rebuilt from scratch on each call, so its three entries always mirror
            // the packet's current values.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            // Status is shown both as hex and as the name ErrorCodeInfo finds for it.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteSecureConnectionsHostSupport packetInfoPacket = (CommandCompleteForWriteSecureConnectionsHostSupport)packet;
            // With only three branches, index values 0 to 2 are the only ones that act.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                // For example, "0C" stores 12 as the status.
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
