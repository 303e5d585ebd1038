/*
 * Describes the vendor debug command that reads a link's encryption key size, and its
 * command-complete reply, as lists of display rows, and applies hex edits back to their packets.
 * Each class builds its list when constructed and rebuilds it on demand. UpdatePacketFromFieldInfo
 * uses the list order as its index scheme. The sub-opcode, and in the reply also the command
 * opcode, are shown but refuse edits; the handle and the reply values can be changed.
 */
using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DebugReadEncryptionKeySizeInfo : PacketInfoBase
    {
        public DebugReadEncryptionKeySizeInfo(DebugReadEncryptionKeySize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Debug Read Encryption Key Size"; }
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
            DebugReadEncryptionKeySize p = (DebugReadEncryptionKeySize)packet;
            fieldInfoList.Clear();
            // The help text for SubOpCode is the sub-command's name. Its first flag is false,
            // which matches the throw at index 0 below.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_ENCRYPTION_KEY_SIZE", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link", 16, FormatValue(p.UserFields.HciHandle, 16, false), "", "", "", true, true, false));
        }

        /// <summary>
        /// There are two positions. Index 0 throws and index 1 sets HciHandle from hex, so "0040"
        /// stores 64. Any higher index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugReadEncryptionKeySize p = (DebugReadEncryptionKeySize)packet;
            int count = -1;
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { p.UserFields.HciHandle = Convert.ToUInt32(value, 16); return; }
        }
    }
    
    /// <summary>
    /// The reply starts with the count, opcode and status rows, repeats the request's sub-opcode
    /// and handle, and then adds the key size.
    /// </summary>
    public class CommandCompleteForDebugReadEncryptionKeySizeInfo : PacketInfoBase
    {
        public CommandCompleteForDebugReadEncryptionKeySizeInfo(CommandCompleteForDebugReadEncryptionKeySize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Debug Read Encryption Key Size"; }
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
            CommandCompleteForDebugReadEncryptionKeySize p = (CommandCompleteForDebugReadEncryptionKeySize)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_ENCRYPTION_KEY_SIZE", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link", 16, FormatValue(p.UserFields.HciHandle, 16, false), "", "", "", true, true, false));
            // key_Size is shown at 16 bits. Its first flag is true, so, unlike the sub-opcode, it
            // can be overwritten through index 5.
            fieldInfoList.Add(new PacketFieldInfo("key_Size", "The encryption key size", 16, FormatValue(p.UserFields.KeySize, 16, false), "", "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugReadEncryptionKeySize p = (CommandCompleteForDebugReadEncryptionKeySize)packet;
            // Indices 1 and 3 throw without touching the packet, while 0, 2, 4 and 5 assign. This
            // order must follow the six Add calls; for example, index 4 with "0001" sets HciHandle
            // to 1.
            int count = -1;
            if (index == (++count)) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == (++count)) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { p.UserFields.HciHandle = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.KeySize = Convert.ToUInt32(value, 16); return; }
        }
    }

}
