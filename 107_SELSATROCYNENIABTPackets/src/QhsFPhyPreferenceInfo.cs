using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a QhsFPhyPreference item,<br/>
    /// and a means to convert an enumerated <see cref="QhsFPhyPreferenceEnum">item</see> to a string.</summary>
    public static class QhsFPhyPreferenceInfo
    {
        /// <summary>Parses a QhsFPhyPreference value (1 bit) (extracted from a B5 byte)<br/>
        /// and returns the corresponding <see cref="QhsFPhyPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="QhsFPhyPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="QhsFPhyPreferenceEnum"/> item corresponding to the given QhsFPhyPreference value<br/>
        /// or QhsFPhyPreferenceEnum.InvalidQhsFPhyPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static QhsFPhyPreferenceEnum ValueToQhsFPhyPreference(uint value)
        {
            // This is a single-bit field, so only 0x0 and 0x1 are valid codes.
            if (value == 0x0)
            {
                return QhsFPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_F_PHY;
            }
            else if (value == 0x1)
            {
                return QhsFPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_F_PHY_possibly_among_others;
            }
            // Any value from 0x2 up becomes the invalid item; the field has no reserved range.
            return QhsFPhyPreferenceEnum.InvalidQhsFPhyPreferenceValue;
        }

        /// <summary>Gets the value (either 0x0 or 0x1) corresponding to the given <see cref="QhsFPhyPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The QhsFPhyPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint QhsFPhyPreferenceToValue(QhsFPhyPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToQhsFPhyPreference so that both codes survive a round
            // trip.
            if (enumItem == QhsFPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_F_PHY)
            {
                return 0x0;
            }
            else if (enumItem == QhsFPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_F_PHY_possibly_among_others)
            {
                return 0x1;
            }
            // uint.MaxValue is not a valid bit value, so callers should test for it before writing
            // the field.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="QhsFPhyPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string QhsFPhyPreferenceToString(QhsFPhyPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // QhsFPhyPreferenceToDescription.
            if (enumItem == QhsFPhyPreferenceEnum.The_Host_prefers_not_to_use_the_QHS_F_PHY)
            {
                return "The Host prefers not to use the QHS-F PHY";
            }
            else if (enumItem == QhsFPhyPreferenceEnum.The_Host_prefers_to_use_the_QHS_F_PHY_possibly_among_others)
            {
                return "The Host prefers to use the QHS-F PHY (possibly among others)";
            }
            return "Invalid QhsFPhyPreference Value";
        }

        /// <summary>Gets a description on the QhsFPhyPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string QhsFPhyPreferenceToDescription()
        {
            // There are only two entries because the field has no reserved codes.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Host prefers not to use the QHS-F PHY");
            sb.AppendLine("0x1 = The Host prefers to use the QHS-F PHY (possibly among others)");
            return sb.ToString();
        }
    }
}
