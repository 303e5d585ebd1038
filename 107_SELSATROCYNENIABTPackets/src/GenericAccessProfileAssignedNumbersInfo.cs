/*
 * Translates the nine one-byte Generic Access Profile assigned-number codes, 0x01 through 0x09,
 * between raw unsigned values, members of GenericAccessProfileAssignedNumbersEnum and
 * human-readable names. The three per-item converters are stateless if/else chains that list the
 * same nine codes in the same order, and each sends anything it does not recognise to its own
 * sentinel. GenericAccessProfileAssignedNumbersToDescription takes no input and prints the whole
 * table as a help text. The methods share no state, so they can be called in any order. Adding a
 * code means editing all four methods so that they stay aligned.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using System.Text;

    /// <summary>
    /// This static class contains helper methods for Generic Access Profile AssignedNumbers.
    /// </summary>
    public static class GenericAccessProfileAssignedNumbersInfo
    {
        #region Generic Access Profile AssignedNumbers and Values

        /// <summary>
        /// This is the associated conversion method to convert a uint value to a type value enumeration.
        /// </summary>
        /// <param name="value">The Generic Access Profile AssignedNumbers value.</param>
        /// <returns>The enumeration of the Generic Access Profile AssignedNumbers.</returns>
        public static GenericAccessProfileAssignedNumbersEnum ValueToGenericAccessProfileAssignedNumbers(uint value)
        {
            // Each code is tested in ascending order, and the first match returns. Zero, 0x0A and
            // anything larger match none of the nine branches, so they drop through to the final
            // else.
            if (0x01u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.FLAGS;
            }
            else if (0x02u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x03u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x04u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x05u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x06u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x07u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS;
            }
            else if (0x08u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.SHORTENED_LOCAL_NAME;
            }
            else if (0x09u == value)
            {
                return GenericAccessProfileAssignedNumbersEnum.COMPLETE_LOCAL_NAME;
            }
            else
            {
                // The sentinel does not keep the original number. For example, 0x0A becomes
                // InvalidGenericAccessProfileAssignedNumbersValue, and passing that to
                // GenericAccessProfileAssignedNumbersToValue gives uint.MaxValue rather than 0x0A.
                // A round trip is therefore exact only for 0x01 to 0x09.
                return GenericAccessProfileAssignedNumbersEnum.InvalidGenericAccessProfileAssignedNumbersValue;
            }
        }

        /// <summary>
        /// This is the associated conversion method to convert an Generic Access Profile AssignedNumbers value to an uint value.
        /// </summary>
        /// <param name="enumItem">The enumeration of the GenericAccessProfileAssignedNumbers.</param>
        /// <returns>The 8-bit Generic Access Profile AssignedNumbers.</returns>
        public static uint GenericAccessProfileAssignedNumbersToValue(GenericAccessProfileAssignedNumbersEnum enumItem)
        {
            // This chain is the inverse of ValueToGenericAccessProfileAssignedNumbers. For
            // example, COMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS returns 0x05, and feeding 0x05
            // back gives the same member. The numbers here must match that method exactly, or a
            // round trip will change the item.
            if (GenericAccessProfileAssignedNumbersEnum.FLAGS == enumItem)
            {
                return 0x01u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x02u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x03u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x04u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x05u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x06u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return 0x07u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.SHORTENED_LOCAL_NAME == enumItem)
            {
                return 0x08u;
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LOCAL_NAME == enumItem)
            {
                return 0x09u;
            }
            else
            {
                // uint.MaxValue cannot collide with any real code, because the valid codes only go
                // up to 0x09. This branch is reached by
                // InvalidGenericAccessProfileAssignedNumbersValue and by any other enum value not
                // tested above, including an integer cast to the enum type. Callers should compare
                // against uint.MaxValue before writing the result into an 8-bit field.
                return uint.MaxValue;
            }
        }

        /// <summary>
        /// This is the associated conversion method to convert an Generic Access Profile AssignedNumbers value to a string value.
        /// </summary>
        /// <param name="enumItem">The enumeration of the GenericAccessProfileAssignedNumbers.</param>
        /// <returns>The string of the Generic Access Profile AssignedNumbers.</returns>
        public static string GenericAccessProfileAssignedNumbersToString(GenericAccessProfileAssignedNumbersEnum enumItem)
        {
            // The same nine members are matched here, and each returns a fixed display name. These
            // names are the same text that appears after the "=" in
            // GenericAccessProfileAssignedNumbersToDescription, so a renamed entry needs changing
            // in both places.
            if (GenericAccessProfileAssignedNumbersEnum.FLAGS == enumItem)
            {
                return "Flags";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Incomplete List of 16-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Complete List of 16-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Incomplete List of 32-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Complete List of 32-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.INCOMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Incomplete List of 128-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS == enumItem)
            {
                return "Complete List of 128-bit Service Class UUIDs";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.SHORTENED_LOCAL_NAME == enumItem)
            {
                return "Shortened Local Name";
            }
            else if (GenericAccessProfileAssignedNumbersEnum.COMPLETE_LOCAL_NAME == enumItem)
            {
                return "Complete Local Name";
            }
            else
            {
                // Any member without a named branch, including the invalid sentinel, gets this
                // fixed text instead of an exception. This means the method can be used directly
                // on parsed input without checking the value first.
                return "Invalid GenericAccessProfileAssignedNumbers Value";
            }
        }

        /// <summary>
        /// This is the associated conversion method to convert an Generic Access Profile AssignedNumbers value to a description value.
        /// </summary>
        /// <returns>The description string.</returns>
        public static string GenericAccessProfileAssignedNumbersToDescription()
        {
            // The method takes no argument and always builds the same text, one line per code,
            // whatever value a caller has in hand. Unlike the numeric converters, it prints codes
            // without a leading zero, for example "0x1" rather than "0x01".
            StringBuilder sb = new StringBuilder();

            // The lines are appended in ascending code order, matching the branch order of the
            // converters above. Each AppendLine adds Environment.NewLine, so the line endings
            // depend on the platform.
            sb.AppendLine("0x1 = Flags");
            sb.AppendLine("0x2 = Incomplete List of 16-bit Service Class UUIDs");
            sb.AppendLine("0x3 = Complete List of 16-bit Service Class UUIDs");
            sb.AppendLine("0x4 = Incomplete List of 32-bit Service Class UUIDs");
            sb.AppendLine("0x5 = Complete List of 32-bit Service Class UUIDs");
            sb.AppendLine("0x6 = Incomplete List of 128-bit Service Class UUIDs");
            sb.AppendLine("0x7 = Complete List of 128-bit Service Class UUIDs");
            sb.AppendLine("0x8 = Shortened Local Name");
            sb.AppendLine("0x9 = Complete Local Name");

            // The returned string holds nine lines and ends with a line terminator after "Complete
            // Local Name". A caller that appends it to other text does not need to add its own
            // line break.
            return sb.ToString();
        }

        #endregion Generic Access Profile AssignedNumbers and Values
    }
}
