/*
 * Shows the codec-capabilities read command as five fixed rows and writes hex edits back into its
 * parameters. UpdateFieldInfoFromPacket lists coding format, company ID, vendor-defined ID,
 * logical transport type and direction in that order. UpdatePacketFromFieldInfo maps indices 0 to
 * 4 onto the same fields in the same order, so both must change together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciReadLocalSupportedCodecCapabilitiesInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the rows at once, so the instance can be shown without another call.
        /// </summary>
        public HciReadLocalSupportedCodecCapabilitiesInfo(HciReadLocalSupportedCodecCapabilities packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Hci Read Local Supported Codec Capabilities"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
            HciReadLocalSupportedCodecCapabilities hciReadLocalSupportedCodecCapabilities = (HciReadLocalSupportedCodecCapabilities)packet;

            // Clearing first keeps repeated refreshes from doubling the rows.
            fieldInfoList.Clear();

            // Coding format, logical transport type and direction are 8-bit rows, each paired with
            // a name from its matching Info class.
            fieldInfoList.Add(new PacketFieldInfo("Coding_Format", String.Format("Assigned Numbers for Coding Format.\r\n\r\n{0}", CodingFormatInfo.CodingFormatToDescription()), 8, FormatValue(hciReadLocalSupportedCodecCapabilities.UserFields.CodingFormat, 8, false), CodingFormatInfo.CodingFormatToString(CodingFormatInfo.ValueToCodingFormat(hciReadLocalSupportedCodecCapabilities.UserFields.CodingFormat)), "", "", true, false, false, default(DataEntryMode)));
            // Company ID is 16 bits wide and named through CompanyIdentifiersInfo.
            // Vendor_Defined_ID below it has no lookup and is shown as a bare 16-bit number.
            fieldInfoList.Add(new PacketFieldInfo("Company_ID", String.Format(" Assigned Numbers for Company Identifier.\r\n\r\n{0}", CompanyIdentifiersInfo.CompanyIdentifiersToDescription()), 16, FormatValue(hciReadLocalSupportedCodecCapabilities.UserFields.CompanyId, 16, false), CompanyIdentifiersInfo.CompanyIdentifiersToString(CompanyIdentifiersInfo.ValueToCompanyIdentifiers(hciReadLocalSupportedCodecCapabilities.UserFields.CompanyId)), "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Vendor_Defined_ID", "", 16, FormatValue(hciReadLocalSupportedCodecCapabilities.UserFields.VendorDefinedId, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Logical_Transport_Type", LogicalTransportTypeInfo.LogicalTransportTypeToDescription(), 8, FormatValue(hciReadLocalSupportedCodecCapabilities.UserFields.LogicalTransportType, 8, false), LogicalTransportTypeInfo.LogicalTransportTypeToString(LogicalTransportTypeInfo.ValueToLogicalTransportType(hciReadLocalSupportedCodecCapabilities.UserFields.LogicalTransportType)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Direction", DirectionInfo.DirectionToDescription(), 8, FormatValue(hciReadLocalSupportedCodecCapabilities.UserFields.Direction, 8, false), DirectionInfo.DirectionToString(DirectionInfo.ValueToDirection(hciReadLocalSupportedCodecCapabilities.UserFields.Direction)), "", "", true, false, false, default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciReadLocalSupportedCodecCapabilities hciReadLocalSupportedCodecCapabilities = (HciReadLocalSupportedCodecCapabilities)packet;

            // Index 0 is the coding format and 4 the direction, with the other fields between in
            // list order. Every index here is writable, and anything outside 0 to 4 falls through
            // without a change.
            int i = -1;

            /* Coding Format */
            if (index == ++i)
            {
                // The text is read as hex, so "1A" stores 26. Non-hex text throws FormatException
                // before the field is touched.
                hciReadLocalSupportedCodecCapabilities.UserFields.CodingFormat = Convert.ToUInt32(value, 16);
                return;
            }

            /* Company ID */
            if (index == ++i)
            {
                hciReadLocalSupportedCodecCapabilities.UserFields.CompanyId = Convert.ToUInt32(value, 16);
                return;
            }

            /* Vendor Defined ID */
            if (index == ++i)
            {
                hciReadLocalSupportedCodecCapabilities.UserFields.VendorDefinedId = Convert.ToUInt32(value, 16);
                return;
            }

            /* Logical Transport Type */
            if (index == ++i)
            {
                hciReadLocalSupportedCodecCapabilities.UserFields.LogicalTransportType = Convert.ToUInt32(value, 16);
                return;
            }

            /* Direction */
            if (index == ++i)
            {
                hciReadLocalSupportedCodecCapabilities.UserFields.Direction = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
