/*
 * Shows the reply to the injection-setting command as three editable rows and writes edited hex
 * text back into the packet. The constructor fills the rows. UpdateFieldInfoFromPacket rebuilds
 * them, and UpdatePacketFromFieldInfo maps a row position to a field: row 0 is the packet count,
 * row 1 the opcode and row 2 the status.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetHiLoInjectionInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForSetHiLoInjectionInfo(CommandCompleteForSetHiLoInjection packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Short name for packet type
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Complete For Set Hi Lo Injection";
            }
        }

        /// <summary>
        /// Name used to sort packets in list by type
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Receiver Control"; }
        }

        /// <summary>
        /// Exchange the field information between the packet and internal fieldInfoList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetHiLoInjection p = (CommandCompleteForSetHiLoInjection)packet;
            // Clearing before adding keeps the list at exactly three rows however many times it is
            // rebuilt.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
        }

        /// <summary>
        /// Exchange the field information between internal fieldInfoList and the packet.
        /// </summary>
        /// <param name="index">the index of packetInfoField</param>
        /// <param name="value">the text</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetHiLoInjection p = (CommandCompleteForSetHiLoInjection)packet;

            // Pre-incrementing from -1 compares index against 0, 1 and 2 in turn; any other index
            // falls through every test and changes nothing.
            int field_index = -1;
            if (index == ++field_index)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Position 1 is the opcode, which this method refuses to change, so an edit there
                // reaches the caller as an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++field_index)
            {
                // Status text is parsed as hexadecimal, so "0C" stores 12.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
