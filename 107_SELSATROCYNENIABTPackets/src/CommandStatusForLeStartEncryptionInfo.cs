/*
 * Shows a Command Status event for LE Start Encryption as three editable fields and applies edits
 * back to the packet. Unlike the Command Complete layouts, Status comes first, then the
 * command-packet count, then the opcode. Status is decoded through a different table depending on
 * its value. The setter's index positions follow this same order.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForLeStartEncryptionInfo : PacketInfoBase
    {
        public CommandStatusForLeStartEncryptionInfo(CommandStatusForLeStartEncryption packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Command Status For Le Start Encryption";
            }

        }

        public override string DisplayGroup
        {
            get 
            {
                return "LE Controller";
            }
        } 

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeStartEncryption packet = (CommandStatusForLeStartEncryption)base.packet;

            fieldInfoList.Clear();

            // Status 0 is decoded with the command-status table, while 1 to 255 use the error-code
            // table. For example, 0x00 goes to CommandStatusInfo and 0x0C goes to ErrorCodeInfo.
            if (packet.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(packet.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(packet.UserFields.Status)), "", "", true, false, false));
            }
            else if (packet.UserFields.Status >= 1 && packet.UserFields.Status <= 255)
            {
                // The upper bound of 255 keeps this branch to values that fit the 8-bit width.
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            }
            else
            {
                // Only a value above 255 reaches here, for example 0x1FF typed into the editor. It
                // is shown as raw hex with no decoded name.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(packet.UserFields.Status, 8), "", "", "", true, false, false));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeStartEncryption packet = (CommandStatusForLeStartEncryption)base.packet;

            // The indexes here are 0 = status, 1 = count, 2 = opcode. This differs from the
            // Command Complete classes, where status is at 2.
            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }
}
