using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a QhsPPhyPreference item,<br/>
    /// and a means to convert an enumerated <see cref="QhsPPhyPreferenceEnum">item</see> to a string.</summary>
    public static class QhsPPhyPreferenceInfo
    {
        /// <summary>Parses a QhsPPhyPreference value (1 bit) (extracted from a B5 byte)<br/>
        /// and returns the corresponding <see cref="QhsPPhyPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="QhsPPhyPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="QhsPPhyPreferenceEnum"/> item corresponding to the given QhsPPhyPreference value<br/>
        /// or QhsPPhyPreferenceEnum.InvalidQhsPPhyPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static QhsPPhyPreferenceEnum ValueToQhsPPhyPreference(uint value)
        {
            // This is a single-bit field, so only 0x0 and 0x1 are accepted.
            if (value == 0x0)
            {
                return QhsPPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_P_PHY;
            }
            else if (value == 0x1)
            {
                return QhsPPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_P_PHY_possibly_among_others;
            }
            // Any other value, e.g. 0x2, becomes the invalid item; there is no reserved range.
            return QhsPPhyPreferenceEnum.InvalidQhsPPhyPreferenceValue;
        }

        /// <summary>Gets the value (either 0x0 or 0x1) corresponding to the given <see cref="QhsPPhyPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The QhsPPhyPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint QhsPPhyPreferenceToValue(QhsPPhyPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToQhsPPhyPreference so that both codes survive a round
            // trip.
            if (enumItem == QhsPPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_P_PHY)
            {
                return 0x0;
            }
            else if (enumItem == QhsPPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_P_PHY_possibly_among_others)
            {
                return 0x1;
            }
            // uint.MaxValue is not a valid bit value, so callers should check for it before
            // writing the field.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="QhsPPhyPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string QhsPPhyPreferenceToString(QhsPPhyPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // QhsPPhyPreferenceToDescription.
            if (enumItem == QhsPPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_P_PHY)
            {
                return "The Host prefers not to use the QHS-P PHY";
            }
            else if (enumItem == QhsPPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_P_PHY_possibly_among_others)
            {
                return "The Host prefers to use the QHS-P PHY (possibly among others)";
            }
            return "Invalid QhsPPhyPreference Value";
        }

        /// <summary>Gets a description on the QhsPPhyPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string QhsPPhyPreferenceToDescription()
        {
            // There are only two entries because the field has no reserved codes.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Host prefers not to use the QHS-P PHY");
            sb.AppendLine("0x1 = The Host prefers to use the QHS-P PHY (possibly among others)");
            return sb.ToString();
        }
    }
}
