using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>Provides a means to parse and generate an value from a byte array corresponding to a LePhy item,<br/>
    /// and a means to convert an enumerated <see cref="LePhyEnum">item</see> to a string.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static class LePhyInfo
    {
        /// <summary>Parses a LePhy value (8 bits) (extracted from a Control PDU parameter)<br/>
        /// and returns the corresponding <see cref="LePhyEnum"/> value.</summary>
        /// <param name="value">[in] Value to convert to a <see cref="LePhyEnum"/> item.</param>
        /// <returns>The <see cref="LePhyEnum"/> item corresponding to the given LePhy value<br/>
        /// or LePhyEnum.InvalidLePhyValue when the value is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static LePhyEnum ValueToLePhy(uint value)
        {
            // 0x0 has no meaning here and, with values above 0xFF, falls through to the invalid
            // item.
            if (value == 0x1)
            {
                return LePhyEnum.LE_1M;
            }
            else if (value == 0x2)
            {
                return LePhyEnum.LE_2M;
            }
            else if (value == 0x3)
            {
                return LePhyEnum.LE_Coded;
            }
            else if (value is >= 0x4 and <= 0xF)
            {
                // The first reserved gap 0x4-0xF sits below QHS-P; the second, 0x11-0xFF, sits
                // above it. Both map to the same item.
                return LePhyEnum.Reserved_for_future_use;
            }
            else if (value == 0x10)
            {
                // 0x10 must be tested before the upper reserved range; if it came later, QHS-P
                // would be swallowed by that range.
                return LePhyEnum.QHS_P;
            }
            else if (value is >= 0x11 and <= 0xFF)
            {
                return LePhyEnum.Reserved_for_future_use;
            }
            // Reached for 0x0 and for anything above 0xFF.
            return LePhyEnum.InvalidLePhyValue;
        }

        /// <summary>Gets the value (between 0x1 and 0xFF) corresponding to the given <see cref="LePhyEnum"/> item.</summary>
        /// <param name="enumItem">[in] Item to convert.</param>
        /// <returns>The LePhy Control PDU parameter value, or uint.MaxValue when the item is invalid.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static uint LePhyToValue(LePhyEnum enumItem)
        {
            if (enumItem == LePhyEnum.LE_1M)
            {
                return 0x1;
            }
            else if (enumItem == LePhyEnum.LE_2M)
            {
                return 0x2;
            }
            else if (enumItem == LePhyEnum.LE_Coded)
            {
                return 0x3;
            }
            else if (enumItem == LePhyEnum.Reserved_for_future_use)
            {
                // Both reserved gaps share one item, so this branch always wins and converting
                // back gives 0x4, never a code above 0x10.
                return 0x4;
            }
            else if (enumItem == LePhyEnum.QHS_P)
            {
                // Example: QHS_P converts to 0x10, and ValueToLePhy(0x10) gives QHS_P again.
                return 0x10;
            }
            else if (enumItem == LePhyEnum.Reserved_for_future_use)
            {
                return 0x11;
            }
            // uint.MaxValue is outside every valid code, from 0x1 to 0xFF.
            return uint.MaxValue;
        }

        /// <summary>Converts a <see cref="LePhyEnum"/> item to a string.</summary>
        /// <param name="enumItem">[in] The item to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method is necessarily complex to cover all the possibilities")]
        public static string LePhyToString(LePhyEnum enumItem)
        {
            if (enumItem == LePhyEnum.LE_1M)
            {
                return "LE 1M PHY";
            }
            else if (enumItem == LePhyEnum.LE_2M)
            {
                return "LE 2M PHY";
            }
            else if (enumItem == LePhyEnum.LE_Coded)
            {
                return "LE Coded PHY";
            }
            else if (enumItem == LePhyEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            else if (enumItem == LePhyEnum.QHS_P)
            {
                return "QHS-P PHY";
            }
            else if (enumItem == LePhyEnum.Reserved_for_future_use)
            {
                return "Reserved for future use";
            }
            return "Invalid LePhy Value";
        }

        /// <summary>Gets a description on the LePhy items.</summary>
        /// <returns>The built description.</returns>
        public static string LePhyToDescription()
        {
            // The text lists both reserved gaps separately, even though they map to one item.
            StringBuilder sb = new();
            sb.AppendLine("0x1 = LE 1M PHY");
            sb.AppendLine("0x2 = LE 2M PHY");
            sb.AppendLine("0x3 = LE Coded PHY");
            sb.AppendLine("0x4-0xF = Reserved for future use");
            sb.AppendLine("0x10 = QHS-P PHY");
            sb.AppendLine("0x11-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
