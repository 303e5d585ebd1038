/*
 * Shows the controller-delay read command as seven rows and writes hex edits back into its
 * parameters. The first six rows are single numbers. The seventh holds the whole codec
 * configuration as one value eight bits wide per octet. UpdateFieldInfoFromPacket and
 * UpdatePacketFromFieldInfo walk the fields in the same order, so a row index chooses the same
 * field in both.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciReadLocalSupportedControllerDelayInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the rows immediately, so the instance is ready to display once built.
        /// </summary>
        public HciReadLocalSupportedControllerDelayInfo(HciReadLocalSupportedControllerDelay packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Hci Read Local Supported Controller Delay"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
			HciReadLocalSupportedControllerDelay hciReadLocalSupportedControllerDelay = (HciReadLocalSupportedControllerDelay)packet;

            // Clearing first makes each call a full rebuild rather than an append.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Coding_Format", String.Format("Assigned Numbers for Coding Format.\r\n\r\n{0}", CodingFormatInfo.CodingFormatToDescription()), 8, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.CodingFormat, 8, false), CodingFormatInfo.CodingFormatToString(CodingFormatInfo.ValueToCodingFormat(hciReadLocalSupportedControllerDelay.UserFields.CodingFormat)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Company_ID", String.Format(" Assigned Numbers for Company Identifier.\r\n\r\n{0}", CompanyIdentifiersInfo.CompanyIdentifiersToDescription()), 16, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.CompanyId, 16, false), CompanyIdentifiersInfo.CompanyIdentifiersToString(CompanyIdentifiersInfo.ValueToCompanyIdentifiers(hciReadLocalSupportedControllerDelay.UserFields.CompanyId)), "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Vendor_Defined_ID", "", 16, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.VendorDefinedId, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Logical_Transport_Type", LogicalTransportTypeInfo.LogicalTransportTypeToDescription(), 8, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.LogicalTransportType, 8, false), LogicalTransportTypeInfo.LogicalTransportTypeToString(LogicalTransportTypeInfo.ValueToLogicalTransportType(hciReadLocalSupportedControllerDelay.UserFields.LogicalTransportType)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Direction", DirectionInfo.DirectionToDescription(), 8, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.Direction, 8, false), DirectionInfo.DirectionToString(DirectionInfo.ValueToDirection(hciReadLocalSupportedControllerDelay.UserFields.Direction)), "", "", true, false, false, default(DataEntryMode)));
            // The length row shows the stored number as is. The configuration row beside it takes
            // its width from the list itself, so the two can differ.
            fieldInfoList.Add(new PacketFieldInfo("Codec_Configuration_Length", "", 8, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationLength, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Width is Count times 8. A four-octet configuration shows as a 32-bit value, and an
            // empty list gives width 0.
            fieldInfoList.Add(new PacketFieldInfo("Codec_Configuration", "", hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationList.Count * 8, FormatValue(hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationList, hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationList.Count * 8, false), "", "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciReadLocalSupportedControllerDelay hciReadLocalSupportedControllerDelay = (HciReadLocalSupportedControllerDelay)packet;

            // Indices 0 to 5 are the single-number fields in list order, and 6 is the
            // configuration bytes. Any other index falls through and nothing changes.
            int i = -1;

            /* Coding Format */
            if (index == ++i)
            {
                hciReadLocalSupportedControllerDelay.UserFields.CodingFormat = Convert.ToUInt32(value, 16);
                return;
            }

            /* Company ID */
            if (index == ++i)
            {
                hciReadLocalSupportedControllerDelay.UserFields.CompanyId = Convert.ToUInt32(value, 16);
                return;
            }

            /* Vendor Defined ID */
            if (index == ++i)
            {
                hciReadLocalSupportedControllerDelay.UserFields.VendorDefinedId = Convert.ToUInt32(value, 16);
                return;
            }

            /* Logical Transport Type */
            if (index == ++i)
            {
                hciReadLocalSupportedControllerDelay.UserFields.LogicalTransportType = Convert.ToUInt32(value, 16);
                return;
            }

            /* Direction */
            if (index == ++i)
            {
                hciReadLocalSupportedControllerDelay.UserFields.Direction = Convert.ToUInt32(value, 16);
                return;
            }

            /* Codec Configuration Length */
            if (index == ++i)
            {
                // Only the number is stored. CodecConfigurationList keeps its size, and the
                // padding step below uses the list's Count, not this value.
                hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationLength = Convert.ToUInt32(value, 16);
                return;
            }

            /* Codec Configuration List */
            if (index == ++i)
            {
                /* Add leading zeros if necessary */
                value = AddLeadingZerosAndCheckValueStringLength(value, hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationList.Count);

                // The padded text is split into two-character pairs, and each pair is written by
                // position. For a three-octet list, "010203" sets elements 0, 1 and 2 to 1, 2 and
                // 3. Elements are overwritten and never added.
                int j = 0;
                while (value.Length > 0)
                {
                    string octet = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    hciReadLocalSupportedControllerDelay.UserFields.CodecConfigurationList[j] = Convert.ToUInt32(octet, 16);
                    j++;
                }

                return;
            }

        }
    }
}
