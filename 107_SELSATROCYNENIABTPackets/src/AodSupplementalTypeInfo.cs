using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a AodSupplementalType item,<br/>
    /// and a means to convert an enumerated <see cref="AodSupplementalTypeEnum">item</see> to a string.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static class AodSupplementalTypeInfo
    {
        /// <summary>Parses a AodSupplementalType value (8 bits) (extracted from a B3 byte)<br/>
        /// and returns the corresponding <see cref="AodSupplementalTypeEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="AodSupplementalTypeEnum"/> item.</param>
        /// <returns>The <see cref="AodSupplementalTypeEnum"/> item corresponding to the given AodSupplementalType value<br/>
        /// or AodSupplementalTypeEnum.InvalidAodSupplementalTypeValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static AodSupplementalTypeEnum ValueToAodSupplementalType(uint value)
        {
            // Unlike the other fields, 0x0 here means AoA, not the absence of a supplement.
            if (value == 0x0)
            {
                return AodSupplementalTypeEnum.AoA_Supplemental;
            }
            else if (value == 0x1)
            {
                return AodSupplementalTypeEnum.AoD_Supplemental_with_1us_slots;
            }
            else if (value == 0x2)
            {
                return AodSupplementalTypeEnum.AoD_Supplemental_with_2us_slots;
            }
            else if (value is >= 0x3 and <= 0xFF)
            {
                // The whole block 0x3-0xFF maps to one item, so converting back yields 0x3
                // whatever code arrived.
                return AodSupplementalTypeEnum.Reserved_for_future_use;
            }
            // A full byte cannot reach this point; only values above 0xFF, such as 0x100, do.
            return AodSupplementalTypeEnum.InvalidAodSupplementalTypeValue;
        }

        /// <summary>Gets the value (between 0x0 and 0xFF) corresponding to the given <see cref="AodSupplementalTypeEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The AodSupplementalType value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint AodSupplementalTypeToValue(AodSupplementalTypeEnum enumItem)
        {
            // Each branch must mirror ValueToAodSupplementalType so that a code survives a round
            // trip.
            if (enumItem == AodSupplementalTypeEnum.AoA_Supplemental)
            {
                return 0x0;
            }
            else if (enumItem == AodSupplementalTypeEnum.AoD_Supplemental_with_1us_slots)
            {
                return 0x1;
            }
            else if (enumItem == AodSupplementalTypeEnum.AoD_Supplemental_with_2us_slots)
            {
                return 0x2;
            }
            else if (enumItem == AodSupplementalTypeEnum.Reserved_for_future_use)
            {
                // 0x3 stands for the whole reserved block.
                return 0x3;
            }
            // uint.MaxValue marks an item with no code and is outside every byte value.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="AodSupplementalTypeEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string AodSupplementalTypeToString(AodSupplementalTypeEnum enumItem)
        {
            // The text for each item should match the line with the same code in
            // AodSupplementalTypeToDescription.
            if (enumItem == AodSupplementalTypeEnum.AoA_Supplemental)
            {
                return "AoA Supplemental";
            }
            else if (enumItem == AodSupplementalTypeEnum.AoD_Supplemental_with_1us_slots)
            {
                return "AoD_Supplemental_with_1us_slots";
            }
            else if (enumItem == AodSupplementalTypeEnum.AoD_Supplemental_with_2us_slots)
            {
                return "AoD_Supplemental_with_2us_slots";
            }
            else if (enumItem == AodSupplementalTypeEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            return "Invalid AodSupplementalType Value";
        }

        /// <summary>Gets a description on the AodSupplementalType items.</summary>
        /// <returns>The built description.</returns>
        public static string AodSupplementalTypeToDescription()
        {
            // Lines are written in code order, one per code or code range.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = AoA Supplemental");
            sb.AppendLine("0x1 = AoD_Supplemental_with_1us_slots");
            sb.AppendLine("0x2 = AoD_Supplemental_with_2us_slots");
            sb.AppendLine("0x3-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
