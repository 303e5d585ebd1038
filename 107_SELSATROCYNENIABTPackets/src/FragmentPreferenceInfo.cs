using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a FragmentPreference item,<br/>
    /// and a means to convert an enumerated <see cref="FragmentPreferenceEnum">item</see> to a string.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static class FragmentPreferenceInfo
    {
        /// <summary>Parses a FragmentPreference value (8 bits) (extracted from a reserved byte of the Resolve Request / Respond PDU)<br/>
        /// and returns the corresponding <see cref="FragmentPreferenceEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="FragmentPreferenceEnum"/> item.</param>
        /// <returns>The <see cref="FragmentPreferenceEnum"/> item corresponding to the given FragmentPreference value<br/>
        /// or FragmentPreferenceEnum.InvalidFragmentPreferenceValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static FragmentPreferenceEnum ValueToFragmentPreference(uint value)
        {
            // Codes are tested in rising order; the range check only sees values that no exact
            // code matched.
            if (value == 0x0)
            {
                return FragmentPreferenceEnum.The_Controller_may_fragment_all_Host_advertising_data;
            }
            else if (value == 0x1)
            {
                return FragmentPreferenceEnum.The_Controller_should_not_fragment_nor_minimize_fragmentation_of_Host_advertising_data;
            }
            else if (value is >= 0x2 and <= 0xFF)
            {
                // All codes from 0x2 to 0xFF become one item, so the exact received code is lost.
                return FragmentPreferenceEnum.Reserved_for_future_use;
            }
            // Reached only for values above 0xFF, for example 0x100.
            return FragmentPreferenceEnum.InvalidFragmentPreferenceValue;
        }

        /// <summary>Gets the value (between 0x0 and 0xFF) corresponding to the given <see cref="FragmentPreferenceEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The FragmentPreference value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint FragmentPreferenceToValue(FragmentPreferenceEnum enumItem)
        {
            // Each branch must mirror ValueToFragmentPreference so that 0x0 and 0x1 survive a
            // round trip.
            if (enumItem == FragmentPreferenceEnum.The_Controller_may_fragment_all_Host_advertising_data)
            {
                return 0x0;
            }
            else if (enumItem == FragmentPreferenceEnum.The_Controller_should_not_fragment_nor_minimize_fragmentation_of_Host_advertising_data)
            {
                return 0x1;
            }
            else if (enumItem == FragmentPreferenceEnum.Reserved_for_future_use)
            {
                // 0x2, the lowest code of the reserved block, stands for the whole block.
                return 0x2;
            }
            // uint.MaxValue is outside every byte value and marks an item with no code.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="FragmentPreferenceEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string FragmentPreferenceToString(FragmentPreferenceEnum enumItem)
        {
            // This text should match the line with the same code in
            // FragmentPreferenceToDescription.
            if (enumItem == FragmentPreferenceEnum.The_Controller_may_fragment_all_Host_advertising_data)
            {
                return "The Controller may fragment all Host advertising data";
            }
            else if (enumItem == FragmentPreferenceEnum.The_Controller_should_not_fragment_nor_minimize_fragmentation_of_Host_advertising_data)
            {
                return "The Controller should not fragment nor minimize fragmentation of Host advertising data";
            }
            else if (enumItem == FragmentPreferenceEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            return "Invalid FragmentPreference Value";
        }

        /// <summary>Gets a description on the FragmentPreference items.</summary>
        /// <returns>The built description.</returns>
        public static string FragmentPreferenceToDescription()
        {
            // Lines are written in code order, one per code or code range.
            StringBuilder sb = new();
            sb.AppendLine("0x0 = The Controller may fragment all Host advertising data");
            sb.AppendLine("0x1 = The Controller should not fragment nor minimize fragmentation of Host advertising data");
            sb.AppendLine("0x2-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
