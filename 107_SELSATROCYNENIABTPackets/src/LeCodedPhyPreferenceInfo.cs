using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a LeCodedPhyPreference item,<br/>
    /// and a means to convert an enumerated <see cref="LeCodedPhyPreferenceEnum">item</see> to a string.</summary>
    public static class LeCodedPhyPreferenceInfo
    {
        /// <summary>Parses a LeCodedPhyPreference value (1 bit) (extracted from a B5 byte)<br/>
        /// and returns the corresponding <see cref="LeCodedPhyPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="LeCodedPhyPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="LeCodedPhyPreferenceEnum"/> item corresponding to the given LeCodedPhyPreference value<br/>
        /// or LeCodedPhyPreferenceEnum.InvalidLeCodedPhyPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static LeCodedPhyPreferenceEnum ValueToLeCodedPhyPreference(uint value)
        {
            // This is a one-bit field, so only 0x0 and 0x1 are valid codes.
            if (value == 0x0)
            {
                return LeCodedPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_Coded_PHY;
            }
            else if (value == 0x1)
            {
                return LeCodedPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_Coded_PHY_possibly_among_others;
            }
            // Anything from 0x2 upward gives the invalid item; the field has no reserved range to
            // absorb it.
            return LeCodedPhyPreferenceEnum.InvalidLeCodedPhyPreferenceValue;
        }

        /// <summary>Gets the value (either 0x0 or 0x1) corresponding to the given <see cref="LeCodedPhyPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The LeCodedPhyPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint LeCodedPhyPreferenceToValue(LeCodedPhyPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToLeCodedPhyPreference so that 0x0 and 0x1 survive a
            // round trip.
            if (enumItem == LeCodedPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_Coded_PHY)
            {
                return 0x0;
            }
            else if (enumItem == LeCodedPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_Coded_PHY_possibly_among_others)
            {
                return 0x1;
            }
            // uint.MaxValue is not a valid bit value, so callers need to test for it before using
            // the result as a bit.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="LeCodedPhyPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string LeCodedPhyPreferenceToString(LeCodedPhyPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // LeCodedPhyPreferenceToDescription.
            if (enumItem == LeCodedPhyPreferenceEnum.The_Host_prefers_not_to_use_the_LE_Coded_PHY)
            {
                return "The Host prefers not to use the LE Coded PHY";
            }
            else if (enumItem == LeCodedPhyPreferenceEnum.The_Host_prefers_to_use_the_LE_Coded_PHY_possibly_among_others)
            {
                return "The Host prefers to use the LE Coded PHY (possibly among others)";
            }
            return "Invalid LeCodedPhyPreference Value";
        }

        /// <summary>Gets a description on the LeCodedPhyPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string LeCodedPhyPreferenceToDescription()
        {
            // There are only two entries because the field has no reserved range.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Host prefers not to use the LE Coded PHY");
            sb.AppendLine("0x1 = The Host prefers to use the LE Coded PHY (possibly among others)");
            return sb.ToString();
        }
    }
}
