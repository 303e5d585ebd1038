/*
 * Exposes a GenericCommand packet as three editable hex entries: opcode, payload length and the
 * payload bytes. UpdateFieldInfoFromPacket builds them in that order, and
 * UpdatePacketFromFieldInfo resolves a list position back to the matching field by counting
 * through the same order. PayloadLength and the PayloadList element count are separate values, and
 * neither method adjusts one when the other changes.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandInfo
    /// class definition
    /// </summary>
    public class GenericCommandInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.GenericCommandInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public GenericCommandInfo(GenericCommand packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Generic Command"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            GenericCommand genericCommand = (GenericCommand)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("OpCode", "", 16, FormatValue(genericCommand.UserFields.Opcode, 16, false),
                                                  "", "", "", true, true, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(genericCommand.UserFields.PayloadLength, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // The payload entry's width is PayloadList.Count times 8, so three elements give 24.
            fieldInfoList.Add(new PacketFieldInfo("Payload", "Payload", (genericCommand.UserFields.PayloadList.Count * 8), FormatValue(genericCommand.UserFields.PayloadList, ((genericCommand.UserFields.PayloadList.Count * 8)), false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommand genericCommand = (GenericCommand)packet;

            var fieldIndex = -1;

            // Positions 0 and 1 each parse one hex number, position 2 rewrites the payload, and
            // any other position is ignored.
            if (index == ++fieldIndex)
            { genericCommand.UserFields.Opcode = Convert.ToUInt32(value, 16); return; } //OpCode
            if (index == ++fieldIndex)
            { genericCommand.UserFields.PayloadLength = Convert.ToUInt32(value, 16); return; } //Payload Length
            if (index == ++fieldIndex)
            {
                // The adjusted string is consumed two characters at a time below, so it needs an
                // even length.
                value = AddLeadingZerosAndCheckValueStringLength(value, genericCommand.UserFields.PayloadList.Count);

                var i = 0;
                // For "FF01" the loop stores 0xFF in element 0 and 0x01 in element 1, then stops
                // when no characters remain.
                while (value.Length > 0)
                {
                    var hexByteValue = value.Substring(0,2);
                    value = value.Remove(0,2);

                    // Assignment by index leaves the element count unchanged.
                    genericCommand.UserFields.PayloadList[i] = Convert.ToUInt32(hexByteValue, 16);
                    i++;
                }

                return;
            } //Payload
        }
    }
}
