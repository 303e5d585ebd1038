using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a Le1mPhyPreference item,<br/>
    /// and a means to convert an enumerated <see cref="Le1mPhyPreferenceEnum">item</see> to a string.</summary>
    public static class Le1mPhyPreferenceInfo
    {
        /// <summary>Parses a Le1mPhyPreference value (1 bit) (extracted from a B5 byte)<br/>
        /// and returns the corresponding <see cref="Le1mPhyPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="Le1mPhyPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="Le1mPhyPreferenceEnum"/> item corresponding to the given Le1mPhyPreference value<br/>
        /// or Le1mPhyPreferenceEnum.InvalidLe1mPhyPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static Le1mPhyPreferenceEnum ValueToLe1mPhyPreference(uint value)
        {
            // This is a single-bit field, so only 0x0 and 0x1 are valid.
            if (value == 0x0)
            {
                return Le1mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_1M_PHY;
            }
            else if (value == 0x1)
            {
                return Le1mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_1M_PHY_possibly_among_others;
            }
            // Every value from 0x2 up, e.g. 0x2, becomes the invalid item rather than a reserved
            // item.
            return Le1mPhyPreferenceEnum.InvalidLe1mPhyPreferenceValue;
        }

        /// <summary>Gets the value (either 0x0 or 0x1) corresponding to the given <see cref="Le1mPhyPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The Le1mPhyPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint Le1mPhyPreferenceToValue(Le1mPhyPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToLe1mPhyPreference so that 0x0 and 0x1 survive a round
            // trip.
            if (enumItem == Le1mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_1M_PHY)
            {
                return 0x0;
            }
            else if (enumItem == Le1mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_1M_PHY_possibly_among_others)
            {
                return 0x1;
            }
            // uint.MaxValue is returned for the invalid item and for any other value; callers
            // should test for it before setting the bit.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="Le1mPhyPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string Le1mPhyPreferenceToString(Le1mPhyPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // Le1mPhyPreferenceToDescription.
            if (enumItem == Le1mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_1M_PHY)
            {
                return "The Host prefers not to use the LE 1M PHY";
            }
            else if (enumItem == Le1mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_1M_PHY_possibly_among_others)
            {
                return "The Host prefers to use the LE 1M PHY (possibly among others)";
            }
            return "Invalid Le1mPhyPreference Value";
        }

        /// <summary>Gets a description on the Le1mPhyPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string Le1mPhyPreferenceToDescription()
        {
            // There are only two lines because the field has no reserved codes.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Host prefers not to use the LE 1M PHY");
            sb.AppendLine("0x1 = The Host prefers to use the LE 1M PHY (possibly among others)");
            return sb.ToString();
        }
    }
}
