using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents a command-complete event for a no-op: a command-packet count, a fixed 16-bit opcode
    /// and a status byte.
    /// </summary>
    public class CommandCompleteForNopBtInfo : PacketInfoBase
    {
        public CommandCompleteForNopBtInfo(CommandCompleteForNopBt packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Nop Bt";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        /// <summary>
        /// Command OpCode and Status also show a decoded name taken from the current value, so the
        /// list must be rebuilt after an edit.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForNopBt thisPacket = (CommandCompleteForNopBt)packet;
            fieldInfoList.Clear();

            // NumHciCommandPackets
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));

            // Command OpCode
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            
            // Status
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Unlike the EDL packets, index 0 here is editable; only index 1, the opcode, throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForNopBt thisPacket = (CommandCompleteForNopBt)packet;
            int valueLength = -1;

            // NumHciCommandPackets
            if (index == ++valueLength)
            {
                // Parsed as hexadecimal, so "0A" stores ten.
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            // Command OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            // Status
            if (index == ++valueLength)
            {
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End CommandCompleteForNopBtInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
