/*
 * Exposes the fields of an McpsDataIndication packet as an ordered list of PacketFieldInfo
 * entries, and writes edited hex strings back into the packet. UpdateFieldInfoFromPacket rebuilds
 * that list from the packet's UserFields. It formats each value at its bit width, and for coded
 * fields it attaches description and display text from the shared lookup classes.
 * UpdatePacketFromFieldInfo maps a list position back to a UserFields member, so the order of the
 * Add calls and the order of its if-chain must stay identical. The packet held by the base class
 * is the state both methods share.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Class that defines the packet info for this specific packet.
    /// The info is essentially database of field defintions including ranges valid for the field and a text definition of the field.
    /// The default text definition is just a copy of what is in the packet XML file. This can be extended by adding
    /// additional text into the Name field of the class for specific packets and fields. 
    /// </summary>
    public class McpsDataIndicationInfo : PacketInfoBase
    {
        /// <summary>
        /// The base class constructor also calls UpdateFieldInfoFromPacket
        /// </summary>
        /// <param name="packet"></param>
        public McpsDataIndicationInfo(McpsDataIndication packet) : base(packet)
        {
            // Fills fieldInfoList from the packet's current values before the object is used.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Packet name should be the name of the class containing the field definitions (yes, a little misleading, but true. c'est la vie.)
        /// </summary>
        public override string Name { get { return "Mcps Data Indication"; } }

        /// <summary>
        /// Used to this packets script categories in the scripting editor
        /// </summary>
        public override string DisplayGroup { get { return "MLME Indication Packets"; } }

        /// <summary>
        /// This method should be called to populate and update the field information 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast gives access to the McpsDataIndication-specific UserFields and throws
            // InvalidCastException if the held packet is of another type. The list is cleared
            // first, so each call rebuilds it instead of appending, and calling it again after an
            // edit refreshes every value.
            McpsDataIndication specificPacket = ((McpsDataIndication)packet);

            //Clear the fieldInfoList
            fieldInfoList.Clear();

            //Add the fields

            fieldInfoList.Add(new PacketFieldInfo(
                "PacketLength",
                "",
                32,
                FormatValue(specificPacket.UserFields.Packetlength, 32,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 1. The description is the field name followed by the full ProtocolId
            // description text. The display text maps the raw value to its ProtocolId and then to
            // a string, so it follows the current value on each rebuild.
            fieldInfoList.Add(new PacketFieldInfo(
                "ProtocolID",
                "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Protocolid, 8,false),
                ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(specificPacket.UserFields.Protocolid)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 2. This is the only entry whose first flag is false, and
            // UpdatePacketFromFieldInfo throws for this same position, so the event code can be
            // shown but not set through this class.
            fieldInfoList.Add(new PacketFieldInfo(
                "Event Code",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                8,
                FormatValue(specificPacket.UserFields.EventCode, 8,false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.EventCode)),
                "",
                "",
                false,
                false,
                false,
                DataEntryMode.Simple));

            // Position 3, the 16-bit payload length. Nothing in this class recomputes it from the
            // other fields, so it changes only when edited directly.
            fieldInfoList.Add(new PacketFieldInfo(
                "Length",
                "Payload Length",
                16,
                FormatValue(specificPacket.UserFields.Length, 16,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 4. The source and destination address modes share the Dutaddressmode
            // lookup, so both get the same option text behind a different lead sentence.
            fieldInfoList.Add(new PacketFieldInfo(
                "SrcAddrMode",
                "The source addressing mode for this primitive and subsequent MPDU\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Srcaddrmode, 8,false),
                DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(specificPacket.UserFields.Srcaddrmode)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "SrcPANId",
                "The 16-bit PAN identifier of the device from which the frame was received or to which the frame was being sent.",
                16,
                FormatValue(specificPacket.UserFields.Srcpanid, 16,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 6. It is 64 bits wide, so UpdatePacketFromFieldInfo parses it with
            // Convert.ToUInt64 rather than ToUInt32; the same holds for DstAddr and KeySource.
            fieldInfoList.Add(new PacketFieldInfo(
                "SrcAddr",
                "The individual device address of the entity from which the frame causing the error originated.",
                64,
                FormatValue(specificPacket.UserFields.Srcaddr, 64,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "DstAddrMode",
                "The destination addressing mode for this primitive and subsequent MPDU\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Dstaddrmode, 8,false),
                DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(specificPacket.UserFields.Dstaddrmode)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "DstPANId",
                "The 16-bit PAN identifier of the entity to which the MSDU is being transferred.",
                16,
                FormatValue(specificPacket.UserFields.Dstpanid, 16,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "DstAddr",
                "The individual device address of the entity to which the MSDU is being transferred",
                64,
                FormatValue(specificPacket.UserFields.Dstaddr, 64,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 10. The range strings are passed as an empty minimum and an FF maximum.
            // MSDUData below takes its width from the list count, not from this value, so nothing
            // here keeps the two in step.
            fieldInfoList.Add(new PacketFieldInfo(
                "msduLength",
                "The number of octets contained in the MSDU to be transmitted by the MAC sublayer entity.",
                8,
                FormatValue(specificPacket.UserFields.Msdulength, 8,false),
                "",
                "",
                "FF",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "MPDULinkQuality",
                "LQI value measured during reception of the MPDU.Lower values represent lower LQI",
                16,
                FormatValue(specificPacket.UserFields.Mpdulinkquality, 16,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "DSN",
                "The DSN of the received data frame",
                8,
                FormatValue(specificPacket.UserFields.Dsn, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "Timestamp",
                "",
                32,
                FormatValue(specificPacket.UserFields.Timestamp, 32,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 14, with range strings 0 and 7 and option text from the
            // SecurityLevelOptions lookup. KeyIdMode below carries 0 to 3 but has no lookup text.
            fieldInfoList.Add(new PacketFieldInfo(
                "SecurityLevel",
                "The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Securitylevel, 8,false),
                SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(specificPacket.UserFields.Securitylevel)),
                "0",
                "7",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "KeyIdMode",
                "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00",
                8,
                FormatValue(specificPacket.UserFields.Keyidmode, 8,false),
                "",
                "0",
                "3",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "KeySource",
                "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00",
                64,
                FormatValue(specificPacket.UserFields.Keysource, 64,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "KeyIndex",
                "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00",
                8,
                FormatValue(specificPacket.UserFields.Keyindex, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));
            // Position 18, the only variable-width entry. The width is eight bits per list
            // element, so a 5-entry MsdudataList gives 40 bits. Because the width is read at
            // rebuild time, the list must be rebuilt after the element count changes.
            fieldInfoList.Add(new PacketFieldInfo("MSDUData", "MSDU data based on msduLength", specificPacket.UserFields.MsdudataList.Count * 8, FormatValue(specificPacket.UserFields.MsdudataList, specificPacket.UserFields.MsdudataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Simple));
        }

        /// <summary>
        /// Writes one edited hex string into the packet, choosing the target by its position in the
        /// list built above. Every scalar is parsed as base 16, so "1A" stores 26. A non-hex string
        /// throws FormatException, and a value past the UInt32 or UInt64 range throws
        /// OverflowException. The parse is bounded only by that range, not by the field's listed
        /// bit width.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Same cast as above; it throws InvalidCastException if the held packet is another
            // type.
            McpsDataIndication specificPacket = ((McpsDataIndication)packet);

            // Starting at -1 and pre-incrementing in each test makes the first test compare
            // against 0, the second against 1, and so on. For index 4 the fifth test matches and
            // Srcaddrmode is set. An index past the last test matches nothing and leaves the
            // packet unchanged.
            int fieldIndex = -1;

            // Keep this chain in the order of the Add calls; an extra or missing test would send
            // every later edit into the neighbouring member.
            if (index == ++fieldIndex) specificPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) throw new Exception("Tried to set non-settable field EventCode");
            else if (index == ++fieldIndex) specificPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Srcaddrmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Srcpanid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Srcaddr = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Dstaddrmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Dstpanid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Dstaddr = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Msdulength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Mpdulinkquality = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Dsn = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keysource = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyindex = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
            {
                // Position 18, the byte list. The helper is given the current element count, and
                // the loop below then reads two hex characters per element.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, specificPacket.UserFields.MsdudataList.Count);
                // i is the list slot to overwrite; slots are assigned in order from 0.
                int i = 0;
                while (value.Length > 0)
                {
                    // Each pass takes the first two characters and drops them, so "0A1B" sets slot
                    // 0 to 10 and slot 1 to 27. The loop ends when the string is empty.
                    string byteToSet = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Existing slots are replaced through the indexer, so the list's count never
                    // changes here; a string with more pairs than slots would throw
                    // ArgumentOutOfRangeException.
                    specificPacket.UserFields.MsdudataList[i] = Convert.ToUInt32(byteToSet, 16);
                    i++;
                }
            }
        }
    }
}
