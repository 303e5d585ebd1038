/*
 * Lists a GenericCommandStatusEvent packet's status, command-packet count and command opcode as
 * hex entries, and writes edited text back into those fields. The entry order here puts status
 * first, unlike the command-complete event. UpdatePacketFromFieldInfo repeats exactly this order
 * when matching an index. The status and opcode entries add readable names looked up through
 * ErrorCodeInfo and CommandOpcodeInfo.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandStatusEventInfo
    /// class definition
    /// </summary>
    public class GenericCommandStatusEventInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandStatusEventInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public GenericCommandStatusEventInfo(GenericCommandStatusEvent packet) : base(packet)
        {
            // Populates the entries immediately so the object is usable as soon as it is built.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Generic Command Status Event"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            GenericCommandStatusEvent genericCommandStatusEvent = (GenericCommandStatusEvent)packet;

            fieldInfoList.Clear();
            // The status name is produced by converting the raw value with ValueToErrorCode and
            // passing the result to ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(genericCommandStatusEvent.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(genericCommandStatusEvent.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(genericCommandStatusEvent.UserFields.NumHciCommandPackets, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", "" + CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(genericCommandStatusEvent.UserFields.CommandOpcode, 16, false),
                                                  "" + CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(genericCommandStatusEvent.UserFields.CommandOpcode)), "", "", true, true, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommandStatusEvent genericCommandStatusEvent = (GenericCommandStatusEvent)packet;

            var fieldIndex = -1;

            // With fieldIndex pre-incremented from -1, index 0 sets the status, 1 the count and 2
            // the opcode; reordering the entries above without reordering these checks would write
            // edits to the wrong field.
            if (index == ++fieldIndex)
            { genericCommandStatusEvent.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
            if (index == ++fieldIndex)
            { genericCommandStatusEvent.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; } //Num HCI Command Packets
            // Values larger than 0xFFFFFFFF or containing non-hex characters make Convert.ToUInt32
            // throw before anything is stored.
            if (index == ++fieldIndex)
            { genericCommandStatusEvent.UserFields.CommandOpcode = Convert.ToUInt32(value, 16); return; } //Command OpCode
        }
    }
}
