/*
 * Presents an MlmeAssociateIndication packet as ten ordered PacketFieldInfo entries, and parses
 * edited hex strings back into its UserFields. UpdateFieldInfoFromPacket clears and refills the
 * list from the packet. UpdatePacketFromFieldInfo finds the target member by the entry's position,
 * so both methods must list the fields in the same order. Unlike the other two indications
 * alongside it, it has no variable-length byte list, so every entry has a fixed width.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Class that defines the packet info for this specific packet.
    /// The info is essentially database of field defintions including ranges valid for the field and a text definition of the field.
    /// The default text definition is just a copy of what is in the packet XML file. This can be extended by adding
    /// additional text into the Name field of the class for specific packets and fields. 
    /// </summary>
    public class MlmeAssociateIndicationInfo : PacketInfoBase
    {
        /// <summary>
        /// The base class constructor also calls UpdateFieldInfoFromPacket
        /// </summary>
        /// <param name="packet"></param>
        public MlmeAssociateIndicationInfo(MlmeAssociateIndication packet) : base(packet)
        {
            // Fills the field list from the packet's current values, so it can be read straight
            // after construction.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Packet name should be the name of the class containing the field definitions (yes, a little misleading, but true. c'est la vie.)
        /// </summary>
        public override string Name { get { return "Mlme Associate Indication"; } }

        /// <summary>
        /// Used to this packets script categories in the scripting editor
        /// </summary>
        public override string DisplayGroup { get { return "MLME Indication Packets"; } }

        /// <summary>
        /// This method should be called to populate and update the field information 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast exposes the associate-specific UserFields and throws InvalidCastException
            // for any other packet type. Clearing before adding keeps repeated calls from stacking
            // duplicate entries.
            MlmeAssociateIndication specificPacket = ((MlmeAssociateIndication)packet);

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

            // Position 2. Its first flag is false, the only such entry in this list, and writing
            // this position throws in UpdatePacketFromFieldInfo.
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

            // Position 3, the 16-bit payload length. Nothing in this class recomputes it, so it
            // changes only when edited directly.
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

            // Position 4. It is declared 64 bits wide and parsed with Convert.ToUInt64, while its
            // range strings are 0000 and 0xFFFF.
            fieldInfoList.Add(new PacketFieldInfo(
                "DeviceAddress",
                "The short device address allocated by the coordinator on successful association. This parameter will be equal to 0xffff if the association attempt was unsuccessful",
                64,
                FormatValue(specificPacket.UserFields.Deviceaddress, 64,false),
                "",
                "0000",
                "0xFFFF",
                true,
                true,
                false,
                DataEntryMode.Simple));

            // Position 5. Its description and display text come from a lookup class nested inside
            // MlmeAssociateIndication.UserFieldsWrapper rather than a shared one, so changes to
            // those options belong there.
            fieldInfoList.Add(new PacketFieldInfo(
                "CapabilityInformation",
                "The status of the association attempt\r\n\r\n" + MlmeAssociateIndication.UserFieldsWrapper.CapabilityinformationInfo.CapabilityinformationToDescription(),
                8,
                FormatValue(specificPacket.UserFields.Capabilityinformation, 8,false),
                MlmeAssociateIndication.UserFieldsWrapper.CapabilityinformationInfo.CapabilityinformationToString(MlmeAssociateIndication.UserFieldsWrapper.CapabilityinformationInfo.ValueToCapabilityinformation(specificPacket.UserFields.Capabilityinformation)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Simple));

            // Position 6. It has range strings 0 to 7 and option text from the shared
            // SecurityLevelOptions lookup, the same as in the other indication packets.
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

            // Position 8. It is 64 bits like DeviceAddress, so it is also parsed with ToUInt64.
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
        }

        /// <summary>
        /// Writes one edited hex string into the packet at the given list position. Values are
        /// parsed as base 16, so "07" stores 7 for SecurityLevel. Malformed hex throws
        /// FormatException, and values beyond UInt32 or UInt64 throw OverflowException.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeAssociateIndication specificPacket = ((MlmeAssociateIndication)packet);

            // Pre-incrementing from -1 pairs the first test with 0, the second with 1, and so on,
            // so index 4 reaches Deviceaddress. An index of 10 or more matches no test, and
            // nothing is written.
            int fieldIndex = -1;

            // Keep this chain in the same order as the Add calls above; a reordering would write
            // edits into the wrong member.
            if (index == ++fieldIndex) specificPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) throw new Exception("Tried to set non-settable field EventCode");
            else if (index == ++fieldIndex) specificPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Deviceaddress = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Capabilityinformation = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keysource = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex) specificPacket.UserFields.Keyindex = Convert.ToUInt32(value, 16);
        }
    }
}
