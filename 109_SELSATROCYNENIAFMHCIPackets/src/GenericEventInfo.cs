/*
 * Represents a GenericEvent packet as an event code, a payload length and a payload byte list,
 * each shown as hex and editable. The field list is rebuilt in that order, and
 * UpdatePacketFromFieldInfo counts through the same order to decide which field an index refers
 * to. The payload entry's size follows the list's element count, not the PayloadLength value.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.GenericEventInfo
    /// class definition
    /// </summary>
    public class GenericEventInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.GenericEventInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public GenericEventInfo(GenericEvent packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Generic Event"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            GenericEvent genericEvent = (GenericEvent)packet;

            // Clearing before adding lets a refresh replace the three entries rather than append
            // to them.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Event Code", "", 8, FormatValue(genericEvent.UserFields.EventCode, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(genericEvent.UserFields.PayloadLength, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // The width is the element count times 8, so an empty payload list gives width 0.
            fieldInfoList.Add(new PacketFieldInfo("Payload", "Payload", (genericEvent.UserFields.PayloadList.Count * 8), FormatValue(genericEvent.UserFields.PayloadList, ((genericEvent.UserFields.PayloadList.Count * 8)), false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericEvent genericEvent = (GenericEvent)packet;

            var fieldIndex = -1;

            if (index == ++fieldIndex)
            { genericEvent.UserFields.EventCode = Convert.ToUInt32(value, 16); return; } //Event Code
            if (index == ++fieldIndex)
            { genericEvent.UserFields.PayloadLength = Convert.ToUInt32(value, 16); return; } //Payload Length
            if (index == ++fieldIndex)
            {
                // The second argument is the payload element count, and the result is split into
                // two-character pairs below.
                value = AddLeadingZerosAndCheckValueStringLength(value, genericEvent.UserFields.PayloadList.Count);

                var i = 0;
                // Each pass cuts two characters from the front and parses them, so "7F" becomes
                // 0x7F in element 0; a single character left at the end would make Substring(0,2)
                // throw.
                while (value.Length > 0)
                {
                    var hexByteValue = value.Substring(0,2);
                    value = value.Remove(0,2);

                    genericEvent.UserFields.PayloadList[i] = Convert.ToUInt32(hexByteValue, 16);
                    i++;
                }

                return;
            } //Payload
        }
    }
}
