/*
 * Shows the Command Complete for the local-codecs read as rows and maps edited rows back into the
 * packet. Four fixed rows come first, then one row per standard codec ID and the vendor-codec
 * count. After those comes one 32-bit row per vendor codec ID. UpdatePacketFromFieldInfo finds its
 * target by counting rows in that same order. Because both lists vary in length, the indices of
 * everything after them shift with the list sizes.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalSupportedCodecsInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the rows immediately, so the instance can be displayed straight after
        /// construction.
        /// </summary>
        public CommandCompleteForReadLocalSupportedCodecsInfo(CommandCompleteForReadLocalSupportedCodecs packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Local Supported Codecs"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
			CommandCompleteForReadLocalSupportedCodecs cCCompleteForReadLocalSupportedCodecs = (CommandCompleteForReadLocalSupportedCodecs)packet;

            // Clearing first makes each call a full rebuild rather than an append.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cCCompleteForReadLocalSupportedCodecs.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cCCompleteForReadLocalSupportedCodecs.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Num_Supported_Standard_Codecs", "Total number of standard codecs supported.", 8, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.NumSupportedStandardCodecs, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Loops follow the lists' actual lengths, not the two count fields, so a count edited
            // by hand doesn't add or drop rows. Each standard ID is also turned into a name
            // through CodingFormatInfo.
            for(int i = 0 ; i < cCCompleteForReadLocalSupportedCodecs.UserFields.SupportedCodecIdsList.Count ; i++)
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Supported_Codec_ID[{0}]", i), String.Format("An array of codec identifiers. Assigned Numbers for Codec_Type.\r\n\r\n{0}", CodingFormatInfo.CodingFormatToDescription()), 8, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.SupportedCodecIdsList[i].SupportedCodecId, 8, false), CodingFormatInfo.CodingFormatToString(CodingFormatInfo.ValueToCodingFormat(cCCompleteForReadLocalSupportedCodecs.UserFields.SupportedCodecIdsList[i].SupportedCodecId)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Number_of_Supported_Vendor_Specific_Codecs", "Total number of vendor specific codecs supported.", 8, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.NumberOfSupportedVendorSpecificCodecs, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Each vendor ID is shown as one 32-bit value, not split into its parts, and it has no
            // name lookup.
            for(int i = 0 ; i < cCCompleteForReadLocalSupportedCodecs.UserFields.VendorSpecificCodecIdsList.Count ; i++)
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Vendor_Specific_Codec_ID[{0}]", i), "Octets 0 and 1: Company ID, see Assigned Numbers for Company Identifier. Octets 2 and 3: Vendor defined codec ID.", 32, FormatValue(cCCompleteForReadLocalSupportedCodecs.UserFields.VendorSpecificCodecIdsList[i].VendorSpecificCodecId, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
			CommandCompleteForReadLocalSupportedCodecs cCCompleteForReadLocalSupportedCodecs = (CommandCompleteForReadLocalSupportedCodecs)packet;

            // Take two standard codecs and one vendor codec. Indices 0 to 3 are the fixed fields,
            // 4 and 5 the two standard IDs, 6 the vendor count and 7 the vendor ID. Index 8 or
            // higher matches nothing, and the call changes nothing.
            int i = -1;

            /* Num HCI Command Packets */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecs.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            /* Command OpCode */
            if (index == ++i)
            {
                // The opcode can't be set; its index throws instead of returning.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            /* Status */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecs.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            /* Num Supported Standard Codecs */
            if (index == ++i)
            {
                cCCompleteForReadLocalSupportedCodecs.UserFields.NumSupportedStandardCodecs = Convert.ToUInt32(value, 16);
                return;
            }

            /* Supported Codec ID */
            for (int j = 0; j < cCCompleteForReadLocalSupportedCodecs.UserFields.SupportedCodecIdsList.Count; j++)
                if (index == ++i)
                {
                    // A miss still advances i once per entry, which is what places the vendor
                    // count right after the last standard ID.
                    cCCompleteForReadLocalSupportedCodecs.UserFields.SupportedCodecIdsList[j].SupportedCodecId = Convert.ToUInt32(value, 16);
                    return;
                }

            /* Number Of Supported Vendor Specific Codecs */
            if (index == ++i)
            {
                // A new count changes only this field; the vendor list keeps its length and its
                // rows.
                cCCompleteForReadLocalSupportedCodecs.UserFields.NumberOfSupportedVendorSpecificCodecs = Convert.ToUInt32(value, 16);
                return;
            }

            /* Vendor Specific Codec ID */
            for (int j = 0; j < cCCompleteForReadLocalSupportedCodecs.UserFields.VendorSpecificCodecIdsList.Count; j++)
                if (index == ++i)
                {
                    // Hex too large for 32 bits throws OverflowException from Convert.ToUInt32 and
                    // leaves the ID unchanged.
                    cCCompleteForReadLocalSupportedCodecs.UserFields.VendorSpecificCodecIdsList[j].VendorSpecificCodecId = Convert.ToUInt32(value, 16);
                    return;
                }

        }
    }
}
