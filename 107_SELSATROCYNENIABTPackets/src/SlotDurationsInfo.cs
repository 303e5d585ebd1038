using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a SlotDurations item,<br/>
    /// and a means to convert an enumerated <see cref="SlotDurationsEnum">item</see> to a string.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static class SlotDurationsInfo
    {
        /// <summary>Parses a SlotDurations value (4 bits) (extracted from a B2 MSB byte)<br/>
        /// and returns the corresponding <see cref="SlotDurationsEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="SlotDurationsEnum"/> item.</param>
        /// <returns>The <see cref="SlotDurationsEnum"/> item corresponding to the given SlotDurations value<br/>
        /// or SlotDurationsEnum.InvalidSlotDurationsValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static SlotDurationsEnum ValueToSlotDurations(uint value)
        {
            // Codes are tested in rising order, so each range check below only sees values not
            // already matched by an exact code.
            if (value == 0x0)
            {
                return SlotDurationsEnum.NO_Switching_and_Sampling;
            }
            else if (value == 0x1)
            {
                return SlotDurationsEnum.Switching_and_sampling_slots_are_1_us_each;
            }
            else if (value == 0x2)
            {
                return SlotDurationsEnum.Switching_and_sampling_slots_are_2_us_each;
            }
            else if (value is >= 0x3 and <= 0xFF)
            {
                // Every code from 0x3 to 0xFF collapses to one item, so converting back gives 0x3
                // and the received code is lost.
                return SlotDurationsEnum.Reserved_for_future_use;
            }
            // Reached for anything above 0xFF, e.g. 0x100, which cannot come from one byte.
            return SlotDurationsEnum.InvalidSlotDurationsValue;
        }

        /// <summary>Gets the value (between 0x0 and 0xF) corresponding to the given <see cref="SlotDurationsEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The SlotDurations value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint SlotDurationsToValue(SlotDurationsEnum enumItem)
        {
            // Each branch here must match the code given for the same item in
            // ValueToSlotDurations, so that a code survives a round trip.
            if (enumItem == SlotDurationsEnum.NO_Switching_and_Sampling)
            {
                return 0x0;
            }
            else if (enumItem == SlotDurationsEnum.Switching_and_sampling_slots_are_1_us_each)
            {
                return 0x1;
            }
            else if (enumItem == SlotDurationsEnum.Switching_and_sampling_slots_are_2_us_each)
            {
                return 0x2;
            }
            else if (enumItem == SlotDurationsEnum.Reserved_for_future_use)
            {
                // Stands in for the whole 0x3-0xFF block; 0x3 is its lowest code.
                return 0x3;
            }
            // uint.MaxValue lies outside every valid code, so a caller can test for it before
            // writing a field.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="SlotDurationsEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string SlotDurationsToString(SlotDurationsEnum enumItem)
        {
            // The text for each item should agree with the matching line in
            // SlotDurationsToDescription.
            if (enumItem == SlotDurationsEnum.NO_Switching_and_Sampling)
            {
                return "NO_Switching_and_Sampling";
            }
            else if (enumItem == SlotDurationsEnum.Switching_and_sampling_slots_are_1_us_each)
            {
                return "Switching and sampling slots are 1 us each";
            }
            else if (enumItem == SlotDurationsEnum.Switching_and_sampling_slots_are_2_us_each)
            {
                return "Switching and sampling slots are 2 us each";
            }
            else if (enumItem == SlotDurationsEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            return "Invalid SlotDurations Value";
        }

        /// <summary>Gets a description on the SlotDurations items.</summary>
        /// <returns>The built description.</returns>
        public static string SlotDurationsToDescription()
        {
            // Each line pairs a code or code range with the text that SlotDurationsToString gives
            // for it.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = NO_Switching_and_Sampling");
            sb.AppendLine("0x1 = Switching and sampling slots are 1 us each");
            sb.AppendLine("0x2 = Switching and sampling slots are 2 us each");
            sb.AppendLine("0x3-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
