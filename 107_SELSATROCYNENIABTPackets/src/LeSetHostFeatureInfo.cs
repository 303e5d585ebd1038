/*
 * Maps the LE Set Host Feature command to two PacketFieldInfo entries, the bit number and the bit
 * value, and writes edited hex values back. The constructor builds the list, and
 * UpdatePacketFromFieldInfo relies on the same two-entry order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetHostFeatureInfo : PacketInfoBase
    {
        #region Constructor
        public LeSetHostFeatureInfo(LeSetHostFeature packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Le Set Host Feature"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetHostFeature lshf = (LeSetHostFeature)packet;
            fieldInfoList.Clear();

            // 00 to 3F bounds the bit number to 0 to 63 in decimal. The setter below does not
            // enforce this.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Bit_Number",
                "",
                8,
                FormatValue(lshf.UserFields.BitNumber, 8, false),
                "",
                "00",
                "3F",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // The bit value's name comes from AssertBitInfo, which maps the raw byte to a value
            // and then renders it.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Bit_Value",
                AssertBitInfo.AssertBitToDescription(),
                8,
                FormatValue(lshf.UserFields.BitValue, 8, false),
                AssertBitInfo.AssertBitToString(AssertBitInfo.ValueToAssertBit(lshf.UserFields.BitValue)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );
        }

        /// <summary>
        /// Position 0 is the bit number and position 1 the bit value, both parsed as hex, so "3F"
        /// stores 63. Other indexes change nothing, and non-hex text throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetHostFeature lshf = (LeSetHostFeature)packet;
            int i = -1;

            if (index == ++i)
            {
                lshf.UserFields.BitNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lshf.UserFields.BitValue = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
