/*
 * Maps a GenericCommandCompleteEvent packet's command-packet count, command opcode and status onto
 * an ordered list of hex field entries, and writes edited entries back. Both methods walk the
 * three fields in the same order, so a position in fieldInfoList identifies the packet field that
 * UpdatePacketFromFieldInfo sets. The status and opcode entries also carry a readable name from
 * ErrorCodeInfo and CommandOpcodeInfo.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandCompleteEventInfo
    /// class definition
    /// </summary>
    public class GenericCommandCompleteEventInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandCompleteEventInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public GenericCommandCompleteEventInfo(GenericCommandCompleteEvent packet) : base(packet)
        {
            // Builds the entries right away so a new instance already reflects the packet.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Generic Command Complete Event"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            GenericCommandCompleteEvent genericCommandCompleteEvent = (GenericCommandCompleteEvent)packet;

            // Rebuilding from an empty list keeps exactly three entries however often this is
            // called.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(genericCommandCompleteEvent.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // Unlike in CommandCompleteForNopInfo, the opcode here is editable; its name is
            // derived from the raw value through ValueToCommandOpcode and CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", "" + CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(genericCommandCompleteEvent.UserFields.CommandOpcode, 16, false),
                                                  "" + CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(genericCommandCompleteEvent.UserFields.CommandOpcode)), "", "", true, true, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(genericCommandCompleteEvent.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(genericCommandCompleteEvent.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommandCompleteEvent genericCommandCompleteEvent = (GenericCommandCompleteEvent)packet;

            var fieldIndex = -1;

            // Each comparison pre-increments fieldIndex from -1, giving 0 for the count, 1 for the
            // opcode and 2 for the status; an unmatched index falls through with no change.
            if (index == ++fieldIndex)
            { genericCommandCompleteEvent.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; } //Num HCI Command Packets
            // Text is parsed as base 16, so "0C03" stores 0x0C03 (3075); non-hex input throws a
            // FormatException and the field keeps its old value.
            if (index == ++fieldIndex)
            { genericCommandCompleteEvent.UserFields.CommandOpcode = Convert.ToUInt32(value, 16); return; } //Command OpCode
            if (index == ++fieldIndex)
            { genericCommandCompleteEvent.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
        }
    }
}
