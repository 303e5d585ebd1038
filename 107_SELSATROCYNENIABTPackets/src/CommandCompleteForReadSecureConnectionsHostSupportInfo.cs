/*
 * Shows the completion reply for reading the secure connections host support setting as four
 * fields, and copies edited hex values back into the packet. The fourth entry gets its
 * description, readable name and value conversion from SecureConnectionsHostSupportInfo, nested in
 * the packet's UserFieldsWrapper, just as Status is decoded through ErrorCodeInfo. The order of
 * the Add calls defines the indices that UpdatePacketFromFieldInfo handles, 0 through 3.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadSecureConnectionsHostSupportInfo : PacketInfoBase
    {
        public CommandCompleteForReadSecureConnectionsHostSupportInfo(CommandCompleteForReadSecureConnectionsHostSupport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Secure Connections Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadSecureConnectionsHostSupport packetInfoPacket = (CommandCompleteForReadSecureConnectionsHostSupport)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
            // The stored number is turned into the nested type's enum value and then into its
            // name, so the list shows both the hex and a readable label. The description text does
            // not depend on the value.
            fieldInfoList.Add(new PacketFieldInfo("Secure_Connections_Host_Support", CommandCompleteForReadSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.SecureConnectionsHostSupportToDescription(), 8, FormatValue(packetInfoPacket.UserFields.SecureConnectionsHostSupport, 8, false), CommandCompleteForReadSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.SecureConnectionsHostSupportToString(CommandCompleteForReadSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.ValueToSecureConnectionsHostSupport(packetInfoPacket.UserFields.SecureConnectionsHostSupport)), "", "", true, false, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadSecureConnectionsHostSupport packetInfoPacket = (CommandCompleteForReadSecureConnectionsHostSupport)packet;
            // Each pre-increment moves to the next list position, so the branches line up with the
            // four Add calls above.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Index 1 always throws, so the opcode keeps the value the packet already holds.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Index 3 writes the setting shown as 8 bits; for example "01" stores 1.
                packetInfoPacket.UserFields.SecureConnectionsHostSupport = Convert.ToUInt32(value, 16);
            }
        }
    }
}
