/*
 * Presents the fields of a CommandCompleteForNop packet as an editable list and writes edited
 * values back into the packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the packet's
 * UserFields in a fixed order. UpdatePacketFromFieldInfo maps a list position back to the field at
 * that same place, so the two methods must keep their order in step. Values travel as hexadecimal
 * text: FormatValue renders them for display, and Convert.ToUInt32 with base 16 parses them on the
 * way back.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForNopInfo
    /// class definition
    /// </summary>
    public class CommandCompleteForNopInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForNopInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public CommandCompleteForNopInfo(CommandCompleteForNop packet) : base(packet)
        {
            // Fills fieldInfoList at construction so the entries exist before any caller reads or
            // edits them.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Command Complete For Nop"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForNop commandCompleteForNop = (CommandCompleteForNop)packet;

            // Clearing first lets this method run again after the packet changes without
            // duplicating entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForNop.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // The opcode is shown both as a 16-bit hex value and as a name, obtained by converting
            // the raw value with ValueToCommandOpcode and then CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", "" + CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForNop.UserFields.CommandOpcode, 16, false),
                                                  "" + CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForNop.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForNop.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForNop.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForNop commandCompleteForNop = (CommandCompleteForNop)packet;

            var fieldIndex = -1;

            // fieldIndex starts at -1 and is pre-incremented before each test, so the checks
            // compare index with 0, 1 and 2 in the order the entries were added. An index outside
            // that range changes nothing, and non-hex text makes Convert.ToUInt32 throw a
            // FormatException.
            if (index == ++fieldIndex)
            { commandCompleteForNop.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; } //Num HCI Command Packets
            // Index 1 always throws, so the opcode cannot be edited through this method and the
            // packet is left unchanged.
            if (index == ++fieldIndex)
            { throw new Exception("Tried to set non-settable field CommandOpcode"); } //Command OpCode
            if (index == ++fieldIndex)
            { commandCompleteForNop.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
        }
    }
}
