/*
 * Presents an MlmeBeaconNotifyIndication packet as 23 ordered PacketFieldInfo entries, and parses
 * edited hex strings back into its UserFields. UpdateFieldInfoFromPacket clears the list and
 * refills it with fixed-width scalars, plus two byte lists, AddrList and SDU, whose widths follow
 * their element counts. UpdatePacketFromFieldInfo maps a list position to a UserFields member
 * through a chain of tests in the same order. It writes scalars directly and byte lists at two hex
 * characters per element. Any field added, removed or reordered in one method must be matched in
 * the other.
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
    public class MlmeBeaconNotifyIndicationInfo : PacketInfoBase
    {
        /// <summary>
        /// The base class constructor also calls UpdateFieldInfoFromPacket
        /// </summary>
        /// <param name="packet"></param>
        public MlmeBeaconNotifyIndicationInfo(MlmeBeaconNotifyIndication packet) : base(packet)
        {
            // Populates the field list at construction, so the list widths reflect the AddrList
            // and SDU counts at that moment.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Packet name should be the name of the class containing the field definitions (yes, a little misleading, but true. c'est la vie.)
        /// </summary>
        public override string Name { get { return "Mlme Beacon Notify Indication"; } }

        /// <summary>
        /// Used to this packets script categories in the scripting editor
        /// </summary>
        public override string DisplayGroup { get { return "MLME Indication Packets"; } }

        /// <summary>
        /// This method should be called to populate and update the field information 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast exposes the beacon-specific UserFields and throws InvalidCastException for
            // another packet type. The list is cleared first, so every call rebuilds all 23
            // entries from current values.
            MlmeBeaconNotifyIndication specificPacket = ((MlmeBeaconNotifyIndication)packet);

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

            // Position 1. Its description and display text come from the shared ProtocolId lookup,
            // so the display string follows the value each time the list is rebuilt.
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

            // Position 2. It is the only entry with a false first flag, and writing this position
            // throws in UpdatePacketFromFieldInfo.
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

            // Position 4. BNS has no description or range strings, only its formatted 8-bit value.
            fieldInfoList.Add(new PacketFieldInfo(
                "BNS",
                "",
                8,
                FormatValue(specificPacket.UserFields.Bns, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 5. It is the only entry here whose range starts above zero, 2 to 3, and it
            // shares the Dutaddressmode lookup used by the data indication's address modes.
            fieldInfoList.Add(new PacketFieldInfo(
                "CoordAddrMode",
                "The coordinator addressing mode for this primitive and subsequent MPDU\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Coordaddrmode, 8,false),
                DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(specificPacket.UserFields.Coordaddrmode)),
                "2",
                "3",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 6, 16 bits, with range strings 0000 and 0xFFFF.
            fieldInfoList.Add(new PacketFieldInfo(
                "CoordPANId",
                "The identifier of the PAN with which to associate",
                16,
                FormatValue(specificPacket.UserFields.Coordpanid, 16,false),
                "",
                "0000",
                "0xFFFF",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 7. It is 64 bits wide, so it is parsed with Convert.ToUInt64 below, as is
            // KeySource.
            fieldInfoList.Add(new PacketFieldInfo(
                "CoordAddress",
                "The address of the coordinator with which to associate",
                64,
                FormatValue(specificPacket.UserFields.Coordaddress, 64,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "LogicalChannel",
                "The logical channel on which to attempt association",
                8,
                FormatValue(specificPacket.UserFields.Logicalchannel, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "ChannelPage",
                "The channel page on which to attempt association",
                8,
                FormatValue(specificPacket.UserFields.Channelpage, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 10. SuperframeSpec, GTSPermit, LinkQuality, Timestamp and SecurityFailure
            // carry no description text, only their values.
            fieldInfoList.Add(new PacketFieldInfo(
                "SuperframeSpec",
                "",
                16,
                FormatValue(specificPacket.UserFields.Superframespec, 16,false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "GTSPermit",
                "",
                8,
                FormatValue(specificPacket.UserFields.Gtspermit, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            fieldInfoList.Add(new PacketFieldInfo(
                "LinkQuality",
                "",
                16,
                FormatValue(specificPacket.UserFields.Linkquality, 16,false),
                "",
                "",
                "",
                true,
                true,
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

            fieldInfoList.Add(new PacketFieldInfo(
                "SecurityFailure",
                "",
                8,
                FormatValue(specificPacket.UserFields.Securityfailure, 8,false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 15. It has range strings 0 to 7 and text from the SecurityLevelOptions
            // lookup; KeyIdMode at position 16 uses 0 to 3.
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

            // Positions 19 to 22 close the list: PendAddrSpec, the AddrList bytes, SDULength and
            // the SDU bytes. PendAddrSpec is a single byte.
            fieldInfoList.Add(new PacketFieldInfo("PendAddrSpec", "", 8, FormatValue(specificPacket.UserFields.Pendaddrspec, 8, false), "", "", "", true, false, false, DataEntryMode.Simple));
            // Position 20. The width is eight bits per element, so a list of 3 gives 24 bits. It
            // is read at rebuild time and goes stale if the list count changes without a rebuild.
            fieldInfoList.Add(new PacketFieldInfo("AddrList", "", specificPacket.UserFields.AddrlistList.Count * 8, FormatValue(specificPacket.UserFields.AddrlistList, specificPacket.UserFields.AddrlistList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Simple));
            // Position 21. SDULength is a separate scalar; the SDU width below comes from
            // SduList.Count, not from this value.
            fieldInfoList.Add(new PacketFieldInfo("SDULength", "", 8, FormatValue(specificPacket.UserFields.Sdulength, 8, false), "", "", "", true, false, false, DataEntryMode.Simple));
            // Position 22. It is sized the same way as AddrList, but its second flag is true,
            // matching the 16-bit and wider scalars in this list rather than the one-byte entries.
            fieldInfoList.Add(new PacketFieldInfo("SDU", "", specificPacket.UserFields.SduList.Count * 8, FormatValue(specificPacket.UserFields.SduList, specificPacket.UserFields.SduList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Simple));
        }

        /// <summary>
        /// Writes one edited hex string into the packet at the given list position. Scalars are
        /// parsed as base 16, so "0B" stores 11. Malformed hex throws FormatException, and values
        /// beyond UInt32 or UInt64 throw OverflowException. Positions 20 and 22 take a string of
        /// hex byte pairs instead.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeBeaconNotifyIndication specificPacket = ((MlmeBeaconNotifyIndication)packet);

            // Pre-incrementing from -1 pairs the n-th test with index n-1, so index 20 reaches the
            // AddrList block. An index of 23 or more matches no test, and the packet is left
            // unchanged.
            int fieldIndex = -1;

            // Keep this chain in the same order as the Add calls; with an extra or missing test,
            // every later edit would land in the neighbouring member.
            if (index == ++fieldIndex) specificPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) throw new Exception("Tried to set non-settable field EventCode");
            else if (index == ++fieldIndex) specificPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Bns = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Coordaddrmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Coordpanid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Coordaddress = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Logicalchannel = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Channelpage = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Superframespec = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Gtspermit = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Linkquality = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Securityfailure = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keysource = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyindex = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Pendaddrspec = Convert.ToUInt32(value, 16); 
            else if (index == ++fieldIndex)
            {
                // The helper is given the current AddrList count before the string is split into
                // element values.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, specificPacket.UserFields.AddrlistList.Count);
                int i = 0;
                // Each pass consumes two characters, so "01FF" writes 1 to slot 0 and 255 to slot
                // 1. The loop ends once the string is empty.
                while (value.Length > 0)
                {
                    string byteToSet = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Slots are overwritten through the indexer, so the list's count stays the
                    // same; more pairs than slots would throw ArgumentOutOfRangeException.
                    specificPacket.UserFields.AddrlistList[i] = Convert.ToUInt32(byteToSet, 16);
                    i++;
                }
            }
            else if (index == ++fieldIndex) specificPacket.UserFields.Sdulength = Convert.ToUInt32(value, 16); 
            else if (index == ++fieldIndex)
            {
                // Uses the same two-characters-per-element decoding as AddrList, sized by the
                // current SduList count.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, specificPacket.UserFields.SduList.Count);
                int i = 0;
                while (value.Length > 0)
                {
                    string byteToSet = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // SDU slots are replaced in place from slot 0 upward; SDULength is not updated
                    // to match.
                    specificPacket.UserFields.SduList[i] = Convert.ToUInt32(byteToSet, 16);
                    i++;
                }
            }
        }
    }
}
