/*
 * Shows the Read Buffer Size command-complete packet as seven editable fields and parses edited
 * hex text back into the packet. The order of the Add calls in UpdateFieldInfoFromPacket defines
 * each field's index, and UpdatePacketFromFieldInfo walks the same order with a counter. Inserting
 * or moving an entry therefore means changing both methods together. Neither method calls the
 * other, so after an edit the displayed strings stay as they were until UpdateFieldInfoFromPacket
 * runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadBufferSizeInfo : PacketInfoBase
    {
        public CommandCompleteForReadBufferSizeInfo(CommandCompleteForReadBufferSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Buffer Size"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadBufferSize tPacket = (CommandCompleteForReadBufferSize)packet;

            // Without this Clear, a second call would append seven more entries and shift every
            // index the setter relies on.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            // Besides the hex from FormatValue, the opcode gets decoded text: the raw value is
            // turned into an opcode by CommandOpcodeInfo and then into a display string.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("HC ACL Data Packet Length", "Maximum length (in octets) of the data portion of each HCI ACL Data Packet that the Controller is able to accept.", 16,
                FormatValue(tPacket.UserFields.HcAclDataPacketLength, 16, false), "",
                "", "", true, true, false, DataEntryMode.TextBox));

            // This length is listed at 8 bits while its three neighbouring buffer fields are
            // listed at 16.
            fieldInfoList.Add(new PacketFieldInfo("HC Synchronous Data Packet Length", "Maximum length (in octets) of the data portion of each HCI Synchronous Data Packet that the Controller is able to accept.", 8,
                FormatValue(tPacket.UserFields.HcSynchronousDataPacketLength, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("HC Total Num ACL Data Packets", "Total number of HCI ACL Data Packets that can be stored in the data buffers of the Controller.", 16,
                FormatValue(tPacket.UserFields.HcTotalNumAclDataPackets, 16, false), "",
                "", "", true, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("HC Total Num Synchronous Data Packets", "Total number of HCI Synchronous Data Packets that can be stored in the data buffers of the Controller.", 16,
                FormatValue(tPacket.UserFields.HcTotalNumSynchronousDataPackets, 16, false), "",
                "", "", true, true, false, DataEntryMode.TextBox));

        }
        /// <summary>
        /// Writes one edited value, chosen by its list position, into UserFields; the text is read
        /// as hexadecimal, so "1B" stores 27.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadBufferSize tPacket = (CommandCompleteForReadBufferSize)packet;

            // Starting at -1 makes the first ++c compare against index 0, and each later branch
            // against the next index in list order.
            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // The opcode at index 1 cannot be written; the exception reaches the caller.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                tPacket.UserFields.HcAclDataPacketLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Convert.ToUInt32 accepts up to eight hex digits, so "1FF" for this 8-bit field
                // is passed on as 511 without narrowing here. More than eight digits raise
                // OverflowException.
                tPacket.UserFields.HcSynchronousDataPacketLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                tPacket.UserFields.HcTotalNumAclDataPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 6 is the last entry; indexes 7 and above fall through every branch with no
                // effect.
                tPacket.UserFields.HcTotalNumSynchronousDataPackets = Convert.ToUInt32(value, 16);
            }
        }
    }
}
