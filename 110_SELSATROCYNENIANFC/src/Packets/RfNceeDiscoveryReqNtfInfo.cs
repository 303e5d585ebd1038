/*
 * Presents an RfNceeDiscoveryReqNtf as a flat list of editable fields and writes edited values
 * back into the packet. UpdateFieldInfoFromPacket emits the entry count, then each entry's Type
 * and Length. After those it adds three one-byte fields when Length is 3, or a single raw field
 * otherwise. UpdatePacketFromFieldInfo walks the same order with a counter to find which packet
 * member an index refers to, so both methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class RfNceeDiscoveryReqNtfInfo : SELSATRO.Framework.PacketInfoBase
    {
        public RfNceeDiscoveryReqNtfInfo(RfNceeDiscoveryReqNtf packet)
            : base(packet)
        {
            // Fills the field list at once, so it is usable right after construction.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Rf Ncee Discovery Req Ntf"; } }
        public override string DisplayGroup { get { return "RF Management"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            RfNceeDiscoveryReqNtf p = (RfNceeDiscoveryReqNtf)packet;
            // Rebuilt from scratch on each call, because the number of rows depends on the current
            // entry count and on each entry's Length.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Number Of Information Entries", "The number of information entries to follow (n).", 8, this.FormatValue(p.UserFields.NumberOfInformationEntries, 8)));
            for (int i = 0; i < p.UserFields.InformationEntryList.Count; i++)
            {
                // The Type row carries the range description and, as its decoded text, the
                // TypeEnum category, such as RFU for 0x05.
                fieldInfoList.Add(new PacketFieldInfo("Type[" + i + "]", RfNceeDiscoveryReqNtf.InformationEntrySubField.TypeInfo.TypeToDescription(), 8, this.FormatValue(p.UserFields.InformationEntryList[i].Type, 8), RfNceeDiscoveryReqNtf.InformationEntrySubField.TypeInfo.ValueToType(p.UserFields.InformationEntryList[i].Type).ToString()));
                fieldInfoList.Add(new PacketFieldInfo("Length[" + i + "]", "The length of Value (x).", 8, this.FormatValue(p.UserFields.InformationEntryList[i].Length, 8)));
                // Records whether any of the Length == 3 blocks ran; if none did, the raw Value
                // row below is added instead.
                bool val8_somethingDidntRunSoDoDefaultAction = true;
                string stringVal;
                // A 3-byte value is split into named bytes. Because InformationEntrySubField
                // stores bytes reversed, ValueList[2] is the first byte on the wire and becomes
                // the Nfcee row, followed by index 1 and then index 0.
                if (p.UserFields.InformationEntryList[i].Length == 3)
                {
                    val8_somethingDidntRunSoDoDefaultAction = false;
                    stringVal = this.FormatValue(p.UserFields.InformationEntryList[i].ValueList, 2, 8);
                    fieldInfoList.Add(new PacketFieldInfo("Value[" + i + "].Nfcee", "", 8, stringVal, NfceeIdsInfo.ValueToNfceeIds(Conversions.HexStringToUint(stringVal)).ToString(), "", "", true, true));
                }
                if (p.UserFields.InformationEntryList[i].Length == 3)
                {
                    val8_somethingDidntRunSoDoDefaultAction = false;
                    stringVal = this.FormatValue(p.UserFields.InformationEntryList[i].ValueList, 1, 8);
                    fieldInfoList.Add(new PacketFieldInfo("Value[" + i + "].RfTechnologyAndMode", "", 8, stringVal, RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode(Conversions.HexStringToUint(stringVal)).ToString(), "", "", true, true));
                }
                if (p.UserFields.InformationEntryList[i].Length == 3)
                {
                    val8_somethingDidntRunSoDoDefaultAction = false;
                    stringVal = this.FormatValue(p.UserFields.InformationEntryList[i].ValueList, 0, 8);
                    fieldInfoList.Add(new PacketFieldInfo("Value[" + i + "].RfProtocol", "", 8, stringVal, RfProtocolsInfo.ValueToRfProtocols(Conversions.HexStringToUint(stringVal)).ToString(), "", "", true, true));
                }
                if (val8_somethingDidntRunSoDoDefaultAction)
                {
                    // Covers all bytes of the entry as one row, Count * 8 bits wide; an entry with
                    // Length 0 still gets a zero-width row.
                    fieldInfoList.Add(new PacketFieldInfo("Value[" + i + "]", "Value of the Information Entry.", p.UserFields.InformationEntryList[i].ValueList.Count * 8, this.FormatValue(p.UserFields.InformationEntryList[i].ValueList, p.UserFields.InformationEntryList[i].ValueList.Count * 8), "", "", "", true, true));
                }
            }
        }
        /// <summary>
        /// index is the row position from UpdateFieldInfoFromPacket, and j is pre-incremented once
        /// per row in the same order, so row 0 is the count. Example: with one entry of Length 3,
        /// rows 1 and 2 are Type and Length, and rows 3 to 5 are the Nfcee, RfTechnologyAndMode and
        /// RfProtocol bytes. Values are parsed as hexadecimal.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RfNceeDiscoveryReqNtf p = (RfNceeDiscoveryReqNtf)packet;
            int j = -1;
            if (index == ++j)
            {
                // Setting the count resizes the entry list, which shifts which rows exist after
                // this one.
                p.UserFields.NumberOfInformationEntries = Convert.ToUInt32(value, 16);
            }
            else
            {
                for (int i = 0; i < p.UserFields.InformationEntryList.Count; i++)
                {
                    if (index == ++j)
                    {
                        p.UserFields.InformationEntryList[i].Type = Convert.ToUInt32(value, 16);
                        continue;
                    }
                    if (index == ++j)
                    {
                        p.UserFields.InformationEntryList[i].Length = Convert.ToUInt32(value, 16);
                        continue;
                    }
                    // Same flag logic as in UpdateFieldInfoFromPacket, so an entry whose Length is
                    // not 3 uses exactly one index, for the raw row.
                    bool val4_somethingDidntRunSoDoDefaultAction = true;
                    if (p.UserFields.InformationEntryList[i].Length == 3)
                    {
                        val4_somethingDidntRunSoDoDefaultAction = false;
                        if (index == ++j)
                        {
                            this.FormatValueList(p.UserFields.InformationEntryList[i].ValueList, 2, 8, value);
                            continue;
                        }
                    }
                    if (p.UserFields.InformationEntryList[i].Length == 3)
                    {
                        val4_somethingDidntRunSoDoDefaultAction = false;
                        if (index == ++j)
                        {
                            this.FormatValueList(p.UserFields.InformationEntryList[i].ValueList, 1, 8, value);
                            continue;
                        }
                    }
                    if (p.UserFields.InformationEntryList[i].Length == 3)
                    {
                        val4_somethingDidntRunSoDoDefaultAction = false;
                        if (index == ++j)
                        {
                            this.FormatValueList(p.UserFields.InformationEntryList[i].ValueList, 0, 8, value);
                            continue;
                        }
                    }
                    if (val4_somethingDidntRunSoDoDefaultAction)
                    {
                        if (index == ++j)
                        {
                            // The returned string is consumed two hex digits at a time, with the
                            // first pair going to ValueList[0], which holds the last byte on the
                            // wire.
                            value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.InformationEntryList[i].ValueList.Count);
                            int h = 0;
                            while (value.Length > 0)
                            {
                                string stringVal = value.Substring(0, 2);
                                value = value.Remove(0, 2);
                                p.UserFields.InformationEntryList[i].ValueList[h] = Convert.ToUInt32(stringVal, 16);
                                h++;
                            }
                            continue;
                        }
                    }
                }
            }
        }
    }
}
