using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a Le2mPhyPreference item,<br/>
    /// and a means to convert an enumerated <see cref="Le2mPhyPreferenceEnum">item</see> to a string.</summary>
    public static class Le2mPhyPreferenceInfo
    {
        /// <summary>Parses a Le2mPhyPreference value (1 bit) (extracted from a B5 byte)<br/>
        /// and returns the corresponding <see cref="Le2mPhyPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="Le2mPhyPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="Le2mPhyPreferenceEnum"/> item corresponding to the given Le2mPhyPreference value<br/>
        /// or Le2mPhyPreferenceEnum.InvalidLe2mPhyPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static Le2mPhyPreferenceEnum ValueToLe2mPhyPreference(uint value)
        {
            // This is a one-bit field, so only 0x0 and 0x1 are accepted.
            if (value == 0x0)
            {
                return Le2mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_2M_PHY;
            }
            else if (value == 0x1)
            {
                return Le2mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_2M_PHY_possibly_among_others;
            }
            // Any value of 0x2 or more becomes the invalid item; the field has no reserved range.
            return Le2mPhyPreferenceEnum.InvalidLe2mPhyPreferenceValue;
        }

        /// <summary>Gets the value (either 0x0 or 0x1) corresponding to the given <see cref="Le2mPhyPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The Le2mPhyPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint Le2mPhyPreferenceToValue(Le2mPhyPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToLe2mPhyPreference so that both codes survive a round
            // trip.
            if (enumItem == Le2mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_2M_PHY)
            {
                return 0x0;
            }
            else if (enumItem == Le2mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_2M_PHY_possibly_among_others)
            {
                return 0x1;
            }
            // uint.MaxValue cannot fit in one bit, so callers should test for it before writing
            // the field.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="Le2mPhyPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string Le2mPhyPreferenceToString(Le2mPhyPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // Le2mPhyPreferenceToDescription.
            if (enumItem == Le2mPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_2M_PHY)
            {
                return "The Host prefers not to use the LE 2M PHY";
            }
            else if (enumItem == Le2mPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_2M_PHY_possibly_among_others)
            {
                return "The Host prefers to use the LE 2M PHY (possibly among others)";
            }
            return "Invalid Le2mPhyPreference Value";
        }

        /// <summary>Gets a description on the Le2mPhyPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string Le2mPhyPreferenceToDescription()
        {
            // There are only two lines because the field has no reserved codes.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Host prefers not to use the LE 2M PHY");
            sb.AppendLine("0x1 = The Host prefers to use the LE 2M PHY (possibly among others)");
            return sb.ToString();
        }
    }
}
