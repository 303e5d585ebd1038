/*
 * Exposes the two parameters of an LE Set Scan Enable command as editable field entries. The
 * constructor and UpdateFieldInfoFromPacket build them from UserFields in fixed order: index 0 is
 * the scan enable flag and index 1 is duplicate filtering. UpdatePacketFromFieldInfo parses hex
 * text into the member for the given index.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetScanEnabledInfo : PacketInfoBase
    {
        // Constructor
        public LeSetScanEnabledInfo(LeSetScanEnabled packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Le Set Scan Enabled";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetScanEnabled packet = (LeSetScanEnabled)this.packet;

            // Clearing keeps the list at two entries so indexes 0 and 1 stay aligned with the
            // setter.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Enable",
                LeScanEnableInfo.LeScanEnableToDescription(),
                8,
                FormatValue(packet.UserFields.LeScanEnable, 8, false),
                LeScanEnableInfo.LeScanEnableToString(LeScanEnableInfo.ValueToLeScanEnable(packet.UserFields.LeScanEnable)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // The filter-duplicates lookup is nested in LeSetScanEnabled.UserFieldsWrapper, unlike
            // LeScanEnableInfo above.
            fieldInfoList.Add(new PacketFieldInfo(
                "Filter_Duplicates",
                LeSetScanEnabled.UserFieldsWrapper.FilterDuplicatesInfo.FilterDuplicatesToDescription(),
                8,
                FormatValue(packet.UserFields.FilterDuplicates, 8, false),
                LeSetScanEnabled.UserFieldsWrapper.FilterDuplicatesInfo.FilterDuplicatesToString(LeSetScanEnabled.UserFieldsWrapper.FilterDuplicatesInfo.ValueToFilterDuplicates(packet.UserFields.FilterDuplicates)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetScanEnabled packet = (LeSetScanEnabled)this.packet;

            // Get values to build packet.
            int i = -1;
            // Indexes other than 0 and 1 match nothing and return silently. "01" stores 1, and bad
            // hex throws FormatException.
            if (index == ++i) // LE_Scan_Enable
            {
                packet.UserFields.LeScanEnable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Filter_Duplicates
            {
                packet.UserFields.FilterDuplicates = Convert.ToUInt32(value, 16);
            }
        }
    }
}
