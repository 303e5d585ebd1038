/*
 * Shows the Command Complete for the second local-codecs read as rows and maps edited rows back
 * into the packet. Four fixed rows come first. Each standard codec then adds two rows, its ID and
 * its transport, followed by the vendor count. Each vendor codec adds a 32-bit ID row and an 8-bit
 * transport row. UpdatePacketFromFieldInfo walks the same sequence with a counter, so a row added
 * to or dropped from either method shifts every later index.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalSupportedCodecsV2Info : PacketInfoBase
    {
        /// <summary>
        /// Fills the rows at construction, so the instance is ready to display at once.
        /// </summary>
        public CommandCompleteForReadLocalSupportedCodecsV2Info(CommandCompleteForReadLocalSupportedCodecsV2 packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Local Supported Codecs V2"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
			CommandCompleteForReadLocalSupportedCodecsV2 cCCompleteForReadLocalSupportedCodecsV2 = (CommandCompleteForReadLocalSupportedCodecsV2)packet;

            // Clearing first makes every call rebuild the rows instead of appending to them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cCCompleteForReadLocalSupportedCodecsV2.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cCCompleteForReadLocalSupportedCodecsV2.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Num_Supported_Standard_Codecs", "Total number of standard codecs supported.", 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumSupportedStandardCodecs, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The number of rows follows the list length, not NumSupportedStandardCodecs, so
            // editing that count adds or removes no rows.
            for(int i = 0 ; i < cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList.Count ; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Supported_Codec_ID[{0}]", i), String.Format("An array of codec identifiers. Assigned Numbers for Codec_Type.\r\n\r\n{0}", CodingFormatInfo.CodingFormatToDescription()), 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[i].SupportedCodecId, 8, false), CodingFormatInfo.CodingFormatToString(CodingFormatInfo.ValueToCodingFormat(cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[i].SupportedCodecId)), "", "", true, false, false, default(DataEntryMode)));
                // The transport number is turned into a name through CodecTransportInfo, just as
                // the ID beside it is named through CodingFormatInfo.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Standard_Codec_Transport[{0}]", i), CodecTransportInfo.CodecTransportToDescription(), 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[i].StandardCodecTransport, 8, false), CodecTransportInfo.CodecTransportToString(CodecTransportInfo.ValueToCodecTransport(cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[i].StandardCodecTransport)), "", "", true, false, false, default(DataEntryMode)));
            }
            fieldInfoList.Add(new PacketFieldInfo("Number_of_Supported_Vendor_Specific_Codecs", "Total number of vendor specific codecs supported.", 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumberOfSupportedVendorSpecificCodecs, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The vendor loop follows the same pattern, giving two rows per entry with the 32-bit
            // ID first and its transport second.
            for(int i = 0 ; i < cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList.Count ; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Vendor_Specific_Codec_ID[{0}]", i), "Octets 0 and 1: Company ID, see Assigned Numbers for Company Identifier. Octets 2 and 3: Vendor defined codec ID.", 32, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList[i].VendorSpecificCodecId, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Vendor_Specific_Codec_Transport[{0}]", i), CodecTransportInfo.CodecTransportToDescription(), 8, FormatValue(cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList[i].VendorSpecificCodecTransport, 8, false), CodecTransportInfo.CodecTransportToString(CodecTransportInfo.ValueToCodecTransport(cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList[i].VendorSpecificCodecTransport)), "", "", true, false, false, default(DataEntryMode)));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
			CommandCompleteForReadLocalSupportedCodecsV2 cCCompleteForReadLocalSupportedCodecsV2 = (CommandCompleteForReadLocalSupportedCodecsV2)packet;

            // Take two standard codecs and one vendor codec. Indices 0 to 3 are fixed. Entry 0's
            // ID and transport are 4 and 5, entry 1's are 6 and 7, and 8 is the vendor count. The
            // vendor ID and transport are 9 and 10. Index 11 or higher matches nothing and changes
            // nothing.
            int i = -1;

            /* Num HCI Command Packets */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            /* Command OpCode */
            if (index == ++i)
            {
                // The opcode index throws, so that field can't be changed this way.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            /* Status */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecsV2.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            /* Num Supported Standard Codecs */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumSupportedStandardCodecs = Convert.ToUInt32(value, 16);
                return;
            }

            /* Supported Codec ID */
            for (int j = 0; j < cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList.Count; j++)
            {
                // Both tests run for every entry, so i moves on by two per entry even when neither
                // matches. Removing either test would shift each later row by one per entry.
                if (index == ++i)
                {
                    cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[j].SupportedCodecId = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    // The transport sits at the odd step of each pair, right after its ID.
                    cCCompleteForReadLocalSupportedCodecsV2.UserFields.SupportedCodecIdsList[j].StandardCodecTransport = Convert.ToUInt32(value, 16);
                    return;
                }
            }

            /* Number Of Supported Vendor Specific Codecs */
            if (index == ++i)
            {
                // Only the count changes; the vendor list keeps its entries.
                cCCompleteForReadLocalSupportedCodecsV2.UserFields.NumberOfSupportedVendorSpecificCodecs = Convert.ToUInt32(value, 16);
                return;
            }

            /* Vendor Specific Codec ID */
            for (int j = 0; j < cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList.Count; j++)
            {
                // The ID index is the first of each vendor pair; hex text up to eight digits fits
                // the 32-bit row.
                if (index == ++i)
                {
                    cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList[j].VendorSpecificCodecId = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    // The transport is the second index of the pair; the next pair, or the end,
                    // follows.
                    cCCompleteForReadLocalSupportedCodecsV2.UserFields.VendorSpecificCodecIdsList[j].VendorSpecificCodecTransport = Convert.ToUInt32(value, 16);
                    return;
                }
            }

        }
    }
}
