/*
 * Shows the set-feature-bit command as two 8-bit fields, a bit number and a set-or-clear choice,
 * and writes edited hex back into them. The reader's Add order fixes the indexes the writer counts
 * through. The constructor builds the list once.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for SetFeatureBitInfo.
    /// </summary>
    public class SetFeatureBitInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the two entries as soon as the object is created.
        /// </summary>
        public SetFeatureBitInfo(SetFeatureBit packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Feature Bit";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetFeatureBit packet = (SetFeatureBit)base.packet;

            // Clearing keeps the list at two entries in writer order.
            fieldInfoList.Clear();


            // Index 0 is a plain number. The 0~255 range in the help text matches the 8-bit width,
            // so two hex digits cover it.
            fieldInfoList.Add(new PacketFieldInfo("Bit_Number",
                              "Feature bit number to be set or cleared, (0~255)",
                              8,
                              this.FormatValue(packet.UserFields.BitNumber, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 1 is decoded by the packet's FeatureSetOrClearInfo table to show a name next
            // to the number.
            fieldInfoList.Add(new PacketFieldInfo("Feature_Set_or_Clear",
                              SetFeatureBit.UserFieldsWrapper.FeatureSetOrClearInfo.FeatureSetOrClearToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.FeatureSetOrClear, 8, false),
                              SetFeatureBit.UserFieldsWrapper.FeatureSetOrClearInfo.FeatureSetOrClearToString(SetFeatureBit.UserFieldsWrapper.FeatureSetOrClearInfo.ValueToFeatureSetOrClear(packet.UserFields.FeatureSetOrClear)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// The counter is incremented first: 0 BitNumber, 1 FeatureSetOrClear. Other indexes are
        /// ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetFeatureBit packet = (SetFeatureBit)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // Hex parse, so "FF" stores 255. The parse accepts up to FFFFFFFF and does not
                // itself enforce the 0~255 range.
                packet.UserFields.BitNumber = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // Stores the parsed choice. It is the last test, so it has no return.
                packet.UserFields.FeatureSetOrClear = Convert.ToUInt32(value, 16);
            }

        }

    }
}
