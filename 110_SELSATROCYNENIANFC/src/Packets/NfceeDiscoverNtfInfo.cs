/*
 * Shows an NFCEE discover notification as an ordered list of hex fields and writes user edits back
 * into the packet. UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields in
 * this order: three fixed header rows, one row per supported protocol, a TLV count row, then three
 * rows per TLV. UpdatePacketFromFieldInfo walks the same order and uses up one index per row. The
 * two methods must change together whenever a row is added, removed or reordered, or edits will
 * land in the wrong field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the NfceeDiscoverNtf NCI packet
    /// </summary>
    public class NfceeDiscoverNtfInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the NfceeDiscoverNtfInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public NfceeDiscoverNtfInfo(NfceeDiscoverNtf packet)
            : base(packet)
        {
            //Misc initialization.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the packet name.
        /// </summary>
        public override string Name
        {
            get { return "Nfcee Discover Ntf"; }
        }

        /// <summary>
        /// Gets the packet group name.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "NFCEE Management"; }
        }

        /// <summary>
        /// Pulls all of the fields from the packets and stores them as strings. This method is run whenever a packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            NfceeDiscoverNtf discoverPacket = (NfceeDiscoverNtf)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("NFCEE ID", NfceeIdsInfo.NfceeIdsToDescription(), 8, FormatValue(discoverPacket.UserFields.NfceeId, 8), NfceeIdsInfo.NfceeIdsToString(NfceeIdsInfo.ValueToNfceeIds(discoverPacket.UserFields.NfceeId)), "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("NFCEE Status", NfceeDiscoverNtf.UserFieldsWrapper.NfceeStatusInfo.NfceeStatusToDescription(), 8, FormatValue(discoverPacket.UserFields.NfceeStatus, 8), NfceeDiscoverNtf.UserFieldsWrapper.NfceeStatusInfo.NfceeStatusToString(NfceeDiscoverNtf.UserFieldsWrapper.NfceeStatusInfo.ValueToNfceeStatus(discoverPacket.UserFields.NfceeStatus)), "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Number of Protocol Information Entries", "The number of Supported NFCEE Protocol fields to follow (n).", 8, FormatValue(discoverPacket.UserFields.NumberOfProtocolInformationEntries, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // The number of rows comes from the list's Count, not from the stored
            // NumberOfProtocolInformationEntries value. A two-entry list adds two rows whatever
            // that count field reads.
            for (int i = 0; i < discoverPacket.UserFields.SupportedNfceeProtocolsList.Count; i++)
            {
                this.fieldInfoList.Add(new PacketFieldInfo("Supported NFCEE Protocols[" + i.ToString() + "]", NfceeProtocolsAndInterfacesInfo.NfceeProtocolsAndInterfacesToDescription(), 8, FormatValue(discoverPacket.UserFields.SupportedNfceeProtocolsList[i], 8), NfceeProtocolsAndInterfacesInfo.NfceeProtocolsAndInterfacesToString(NfceeProtocolsAndInterfacesInfo.ValueToNfceeProtocolsAndInterfaces(discoverPacket.UserFields.SupportedNfceeProtocolsList[i])), "", "", true, false, false, DataEntryMode.RadioButtons));
            }
            this.fieldInfoList.Add(new PacketFieldInfo("Number of NFCEE Information TLVs", "Number of NFCEE Information TLV fields to follow (m).", 8, FormatValue(discoverPacket.UserFields.NumberOfNfceeInformationTlvs, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // Each TLV adds exactly three rows, in Type, Length, Value order.
            // UpdatePacketFromFieldInfo relies on this grouping to map an index back to a TLV
            // member.
            for (int i = 0; i < discoverPacket.UserFields.NfceeInformationTlvList.Count; i++)
            {
                this.fieldInfoList.Add(new PacketFieldInfo("Type[" + i.ToString() + "]", NfceeDiscoverNtf.NfceeInformationTlvSubField.TypeInfo.TypeToDescription(), 8, FormatValue(discoverPacket.UserFields.NfceeInformationTlvList[i].Type, 8), NfceeDiscoverNtf.NfceeInformationTlvSubField.TypeInfo.TypeToString(NfceeDiscoverNtf.NfceeInformationTlvSubField.TypeInfo.ValueToType(discoverPacket.UserFields.NfceeInformationTlvList[i].Type)), "", "", true, false, false, DataEntryMode.RadioButtons));
                this.fieldInfoList.Add(new PacketFieldInfo("Length[" + i.ToString() + "]", "The length of Value (x).", 8, FormatValue(discoverPacket.UserFields.NfceeInformationTlvList[i].Length, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
                // The Value row is eight bits wide per list entry, so a three-entry ValueList
                // shows as a 24-bit field.
                this.fieldInfoList.Add(new PacketFieldInfo("Value[" + i.ToString() + "]", "The Value of the NFCEE Information TLV.", discoverPacket.UserFields.NfceeInformationTlvList[i].ValueList.Count * 8, FormatValue(discoverPacket.UserFields.NfceeInformationTlvList[i].ValueList, discoverPacket.UserFields.NfceeInformationTlvList[i].ValueList.Count * 8), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            }
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            NfceeDiscoverNtf discoverPacket = (NfceeDiscoverNtf)this.packet;

            // Each test compares and then decrements, so index counts down to the edited row.
            // Example with two protocols and one TLV: rows 0-2 are the header, 3-4 the protocols,
            // 5 the TLV count and 6-8 Type, Length and Value. Index 7 reaches zero at the Length
            // test of TLV 0.
            if (index-- == 0)
            {
                // Convert.ToUInt32 with base 16 throws FormatException for non-hex text and
                // OverflowException for values above FFFFFFFF. When it throws, the assignment
                // never happens.
                discoverPacket.UserFields.NfceeId = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                discoverPacket.UserFields.NfceeStatus = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                discoverPacket.UserFields.NumberOfProtocolInformationEntries = Convert.ToUInt32(value, 16);
                return;
            }
            // The loop bounds match the display loop so the indexes line up. An index past the
            // last row matches no test, and the method returns without changing anything.
            for (int i = 0; i < discoverPacket.UserFields.SupportedNfceeProtocolsList.Count; i++)
            {
                if (index-- == 0)
                {
                    discoverPacket.UserFields.SupportedNfceeProtocolsList[i] = Convert.ToUInt32(value, 16);
                    return;
                }
            }
            if (index-- == 0)
            {
                // The TLV rows handled below are bounded by NfceeInformationTlvList.Count, not by
                // this stored value.
                discoverPacket.UserFields.NumberOfNfceeInformationTlvs = Convert.ToUInt32(value, 16);
                return;
            }
            // Unlike the other branches, the Value branch does not return. Once it has run, index
            // is negative, so the remaining iterations only keep decrementing and match nothing.
            for (int i = 0; i < discoverPacket.UserFields.NfceeInformationTlvList.Count; i++)
            {
                if (index-- == 0)
                {
                    discoverPacket.UserFields.NfceeInformationTlvList[i].Type = Convert.ToUInt32(value, 16);
                    return;
                }
                else if (index-- == 0)
                {
                    discoverPacket.UserFields.NfceeInformationTlvList[i].Length = Convert.ToUInt32(value, 16);
                    return;
                }
                else if (index-- == 0)
                {
                    // The helper is given the entry count, which is the number of bytes this row
                    // holds at eight bits each.
                    value = AddLeadingZerosAndCheckValueStringLength(value, discoverPacket.UserFields.NfceeInformationTlvList[i].ValueList.Count);
                    int j = 0;
                    // The loop reads two hex characters per entry, left to right. For example,
                    // "0A1B" stores 0x0A in ValueList[0] and 0x1B in ValueList[1].
                    while (value.Length > 0)
                    {
                        //Convert 2 nibbles at a time
                        string tempValue = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        discoverPacket.UserFields.NfceeInformationTlvList[i].ValueList[j] = Convert.ToUInt32(tempValue, 16);
                        j++;
                    }
                }
            }
        }

    }
}
