using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a SlotType item,<br/>
    /// and a means to convert an enumerated <see cref="SlotTypeEnum">item</see> to a string.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static class SlotTypeInfo
    {
        /// <summary>Parses a SlotType value (4 bits) (extracted from a B2 LSB byte)<br/>
        /// and returns the corresponding <see cref="SlotTypeEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="SlotTypeEnum"/> item.</param>
        /// <returns>The <see cref="SlotTypeEnum"/> item corresponding to the given SlotType value<br/>
        /// or SlotTypeEnum.InvalidSlotTypeValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static SlotTypeEnum ValueToSlotType(uint value)
        {
            // Codes are tested in rising order; the range check only sees values that no exact
            // code matched.
            if (value == 0x0)
            {
                return SlotTypeEnum.No_Supplemental;
            }
            else if (value == 0x1)
            {
                return SlotTypeEnum.Supplemental_1_us_SLOTS;
            }
            else if (value == 0x2)
            {
                return SlotTypeEnum.Supplemental_2_us_SLOTS;
            }
            else if (value is >= 0x3 and <= 0xFF)
            {
                // All of 0x3 to 0xFF become one item, so the exact received code cannot be
                // recovered from the result.
                return SlotTypeEnum.Reserved_for_future_use;
            }
            // Reached only above 0xFF, for example 0x1F0.
            return SlotTypeEnum.InvalidSlotTypeValue;
        }

        /// <summary>Gets the value (between 0x0 and 0xF) corresponding to the given <see cref="SlotTypeEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The SlotType value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint SlotTypeToValue(SlotTypeEnum enumItem)
        {
            // Each branch must mirror ValueToSlotType so that the codes 0x0-0x2 survive a round
            // trip.
            if (enumItem == SlotTypeEnum.No_Supplemental)
            {
                return 0x0;
            }
            else if (enumItem == SlotTypeEnum.Supplemental_1_us_SLOTS)
            {
                return 0x1;
            }
            else if (enumItem == SlotTypeEnum.Supplemental_2_us_SLOTS)
            {
                return 0x2;
            }
            else if (enumItem == SlotTypeEnum.Reserved_for_future_use)
            {
                // The lowest code of the reserved block stands for all of it.
                return 0x3;
            }
            // uint.MaxValue means no code and lies outside every valid field value.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="SlotTypeEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string SlotTypeToString(SlotTypeEnum enumItem)
        {
            if (enumItem == SlotTypeEnum.No_Supplemental)
            {
                return "No_Supplemental";
            }
            else if (enumItem == SlotTypeEnum.Supplemental_1_us_SLOTS)
            {
                return "Supplemental_1_us_SLOTS";
            }
            else if (enumItem == SlotTypeEnum.Supplemental_2_us_SLOTS)
            {
                return "Supplemental_2_us_SLOTS";
            }
            else if (enumItem == SlotTypeEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            return "Invalid SlotType Value";
        }

        /// <summary>Gets a description on the SlotType items.</summary>
        /// <returns>The built description.</returns>
        public static string SlotTypeToDescription()
        {
            // The lines here must match the strings from SlotTypeToString for the same codes.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = No_Supplemental");
            sb.AppendLine("0x1 = Supplemental_1_us_SLOTS");
            sb.AppendLine("0x2 = Supplemental_2_us_SLOTS");
            sb.AppendLine("0x3-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
