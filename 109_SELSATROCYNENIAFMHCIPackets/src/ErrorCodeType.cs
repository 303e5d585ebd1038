using System.Text;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// This enumerated type contains the different HCI Error Codes possible for this Implementation.
    /// </summary>
    public enum ErrorCodeEnum
    {
        /// <summary>
        /// Indicates the ErrorCode value when the Error Status is SUCCESS.
        /// </summary>
        SUCCESS = 0x00,
        Success = SUCCESS,

        /// <summary>
        /// Indicates an attempt to create, disconnect, or modify a transmitter flow with
        /// an unknown HCI command.  Update the software on the Master Device for the
        /// currently connected wireless network.
        /// </summary>
        UNKNOWN_HCI_COMMAND = 0x01,

        /// <summary>
        /// Indicates an attempt to disconnect, modify, or exchange data with a FM Controller
        /// using an unknown Connection Identifier.  Update the software on the Master Device
        /// for the currently connected wireless network.
        /// </summary>
        UNKNOWN_CONNECTION_IDENTIFIER = 0x02,

        /// <summary>
        /// Indicates an internal hardware issue on the FM Controller.  Replace the FM Controller.
        /// </summary>
        HARDWARE_FAILURE = 0x03,

        /// <summary>
        /// Indicates the reserved error code values 0x04-0x06, 0x08-0x0B, 0x0D-0x10,
        /// 0x13-0x1E, 0x20-0x2F and 0x31-0xFF.
        /// </summary>
        RESERVED = 0x04,

        /// <summary>
        /// Indicates an attempt to create a flow is not possible because the FM Controller does
        /// not have any available memory to complete the operation.  Update the FM Controller's
        /// Firmware to the latest version.
        /// </summary>
        MEMORY_CAPACITY_EXCEEDED = 0x07,

        /// <summary>
        /// Indicates an attempt to modify a flow is not possible because the FM Controller is
        /// currently disallowed from servicing the request.  This can occur if the FM Controller
        /// is acting as a Wireless Peripheral in a Wireless Network that is being initialized.
        /// </summary>
        COMMAND_DISALLOWED = 0x0C,

        /// <summary>
        /// Indicates an issue with the FM Controllers firmware most likely from non-compatible
        /// software from the Master Device.
        /// </summary>
        UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE = 0x11,

        /// <summary>
        /// Indicates an attempt to create, disconnect, or modify a flow is not possible because
        /// specified HCI command has one ore more invalid parameters.  Update the software to
        /// verify the parameters are valid.
        /// </summary>
        INVALID_HCI_COMMAND_PARAMETERS = 0x12,

        /// <summary>
        /// Indicates a FM Controller has encountered a memory exception causing in instability
        /// in the current operation and may cause future operations to fail.  Update the FM
        /// Controller's Firmware to the latest version.
        /// </summary>
        UNSPECIFIED_ERROR = 0x1F,

        /// <summary>
        /// Indicates an attempt to set a field in a flow with a value that is outside of the
        /// mandatory range.  Update the software to verify the value is inside the expected range.
        /// </summary>
        PARAMETER_OUT_OF_MANDATORY_RANGE = 0x30,

        /// <summary>
        /// Indicates a value that does not map to any ErrorCode.
        /// </summary>
        InvalidErrorCodeValue
    }

    /// <summary>
    /// This class provides the mappings of the uint values to ErrorCodeEnum enumerations.
    /// </summary>
    public static class ErrorCodeInfo
    {
        /// <summary>
        /// This method converts a uint Value to its corresponding ErrorCode enumerated value.
        /// </summary>
        /// <param name="value">The value to be converted to the corresponding enumeration.</param>
        /// <returns>The ErrorCode enumeration that matches the given parameter value.  If the input value
        /// does not match any ErrorCode value, then ErrorCodeEnum.InvalidErrorCodeValue is returned.</returns>
        public static ErrorCodeEnum ValueToErrorCode(uint value)
        {
            // The input is a uint, so negative values cannot occur, and the chain only has to
            // handle the upper bound.
            if (value == 0x00)
            {
                return ErrorCodeEnum.SUCCESS;
            }
            else if (value == 0x01)
            {
                return ErrorCodeEnum.UNKNOWN_HCI_COMMAND;
            }
            else if (value == 0x02)
            {
                return ErrorCodeEnum.UNKNOWN_CONNECTION_IDENTIFIER;
            }
            else if (value == 0x03)
            {
                return ErrorCodeEnum.HARDWARE_FAILURE;
            }
            else if ((value >= 0x04) && (value <= 0x06))
            {
                // The ranges and single values in this chain are disjoint and together cover 0x00
                // to 0xFF, so their order does not affect the result. A new code must be carved
                // out of a reserved range here, in ErrorCodeToValue, in ErrorCodeToString and in
                // ErrorCodeToDescription, or the four will disagree.
                return ErrorCodeEnum.RESERVED;
            }
            else if (value == 0x07)
            {
                return ErrorCodeEnum.MEMORY_CAPACITY_EXCEEDED;
            }
            else if ((value >= 0x08) && (value <= 0x0B))
            {
                return ErrorCodeEnum.RESERVED;
            }
            else if (value == 0x0C)
            {
                return ErrorCodeEnum.COMMAND_DISALLOWED;
            }
            else if ((value >= 0x0D) && (value <= 0x10))
            {
                return ErrorCodeEnum.RESERVED;
            }
            else if (value == 0x11)
            {
                return ErrorCodeEnum.UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE;
            }
            else if (value == 0x12)
            {
                return ErrorCodeEnum.INVALID_HCI_COMMAND_PARAMETERS;
            }
            else if ((value >= 0x13) && (value <= 0x1E))
            {
                return ErrorCodeEnum.RESERVED;
            }
            else if (value == 0x1F)
            {
                return ErrorCodeEnum.UNSPECIFIED_ERROR;
            }
            else if ((value >= 0x20) && (value <= 0x2F))
            {
                return ErrorCodeEnum.RESERVED;
            }
            else if (value == 0x30)
            {
                return ErrorCodeEnum.PARAMETER_OUT_OF_MANDATORY_RANGE;
            }
            else if ((value >= 0x31) && (value <= 0xFF))
            {
                // The codes occupy one byte, so 0x31 through 0xFF are all reserved. Any value
                // above 0xFF falls to the final branch.
                return ErrorCodeEnum.RESERVED;
            }
            else
            {
                // Only values from 0x100 upward reach this branch, for example 0x100 or
                // uint.MaxValue. Every value from 0x00 to 0xFF maps to a named code or to
                // RESERVED.
                return ErrorCodeEnum.InvalidErrorCodeValue;
            }
        }

        /// <summary>
        /// This method converts an ErrorCode to its corresponding value.
        /// </summary>
        /// <param name="enumItem">The ErrorCode value to be converted.</param>
        /// <returns>The uint value the passed in ErrorCode enumeration maps to.
        /// Will return uint.MaxValue for InvalidErrorCodeValue or if there is
        /// not a matching enumeration.</returns>
        public static uint ErrorCodeToValue(ErrorCodeEnum enumItem)
        {
            if (enumItem == ErrorCodeEnum.SUCCESS)
            {
                // These raw values must match the member values in ErrorCodeEnum for every member
                // except InvalidErrorCodeValue, which has no raw code of its own.
                return 0x0;
            }
            else if (enumItem == ErrorCodeEnum.UNKNOWN_HCI_COMMAND)
            {
                return 0x1;
            }
            else if (enumItem == ErrorCodeEnum.UNKNOWN_CONNECTION_IDENTIFIER)
            {
                return 0x2;
            }
            else if (enumItem == ErrorCodeEnum.HARDWARE_FAILURE)
            {
                return 0x3;
            }
            else if (enumItem == ErrorCodeEnum.RESERVED)
            {
                // This mapping loses information, because every reserved raw value collapses to
                // RESERVED and comes back as 0x04. For example, 0x25 becomes RESERVED, which
                // becomes 0x04. Do not rely on a round trip to recover the original code.
                return 0x04;
            }
            else if (enumItem == ErrorCodeEnum.MEMORY_CAPACITY_EXCEEDED)
            {
                return 0x7;
            }
            else if (enumItem == ErrorCodeEnum.COMMAND_DISALLOWED)
            {
                return 0xC;
            }
            else if (enumItem == ErrorCodeEnum.UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE)
            {
                return 0x11;
            }
            else if (enumItem == ErrorCodeEnum.INVALID_HCI_COMMAND_PARAMETERS)
            {
                return 0x12;
            }
            else if (enumItem == ErrorCodeEnum.UNSPECIFIED_ERROR)
            {
                return 0x1F;
            }
            else if (enumItem == ErrorCodeEnum.PARAMETER_OUT_OF_MANDATORY_RANGE)
            {
                return 0x30;
            }
            else
            {
                // InvalidErrorCodeValue and any cast value outside the named members land here.
                // uint.MaxValue can never come from ValueToErrorCode, because raw codes stop at
                // 0xFF. A direct cast is no substitute for this method:
                // (uint)ErrorCodeEnum.InvalidErrorCodeValue is 0x31, which is a reserved raw code.
                return uint.MaxValue;
            }
        }

        /// <summary>
        /// This method converts an ErrorCode to its corresponding string.
        /// </summary>
        /// <param name="enumItem">The ErrorCode enumeration to convert to a string.</param>
        /// <returns>The string name corresponding to the input parameter.  If the
        /// enumeration is not valid, then an "Invalid ErrorCode Value" string is
        /// returned.</returns>
        public static string ErrorCodeToString(ErrorCodeEnum enumItem)
        {
            if (enumItem == ErrorCodeEnum.SUCCESS)
            {
                return "SUCCESS";
            }
            else if (enumItem == ErrorCodeEnum.UNKNOWN_HCI_COMMAND)
            {
                return "UNKNOWN_HCI_COMMAND";
            }
            else if (enumItem == ErrorCodeEnum.UNKNOWN_CONNECTION_IDENTIFIER)
            {
                return "UNKNOWN_CONNECTION_IDENTIFIER";
            }
            else if (enumItem == ErrorCodeEnum.HARDWARE_FAILURE)
            {
                return "HARDWARE_FAILURE";
            }
            else if (enumItem == ErrorCodeEnum.RESERVED)
            {
                // One name stands for every reserved raw value, so the text does not show which
                // reserved code was received. The raw value has to be logged separately when it is
                // needed.
                return "RESERVED";
            }
            else if (enumItem == ErrorCodeEnum.MEMORY_CAPACITY_EXCEEDED)
            {
                return "MEMORY_CAPACITY_EXCEEDED";
            }
            else if (enumItem == ErrorCodeEnum.COMMAND_DISALLOWED)
            {
                return "COMMAND_DISALLOWED";
            }
            else if (enumItem == ErrorCodeEnum.UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE)
            {
                return "UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE";
            }
            else if (enumItem == ErrorCodeEnum.INVALID_HCI_COMMAND_PARAMETERS)
            {
                return "INVALID_HCI_COMMAND_PARAMETERS";
            }
            else if (enumItem == ErrorCodeEnum.UNSPECIFIED_ERROR)
            {
                return "UNSPECIFIED_ERROR";
            }
            else if (enumItem == ErrorCodeEnum.PARAMETER_OUT_OF_MANDATORY_RANGE)
            {
                return "PARAMETER_OUT_OF_MANDATORY_RANGE";
            }
            else
            {
                // This covers InvalidErrorCodeValue and any integer cast to ErrorCodeEnum that
                // matches no named member. The text differs in form from the member names so that
                // it cannot be mistaken for a real code.
                return "Invalid ErrorCode Value";
            }
        }

        /// <summary>
        /// This method produces the mappings of the ErrorCode values as a multiline string.
        /// </summary>
        /// <returns>Multiline string describing the mappings of uint values to the
        /// ErrorCode enumeration.</returns>
        public static string ErrorCodeToDescription()
        {
            // The output lists the same ranges that ValueToErrorCode tests, in ascending order, so
            // it serves as the reference table for technicians. Values above 0xFF are not listed,
            // because they map to InvalidErrorCodeValue rather than to a code.
            StringBuilder sb = new StringBuilder();

            // Values are written in hex without zero padding, for example 0xC rather than 0x0C, to
            // match the short forms returned by ErrorCodeToValue.
            sb.AppendLine("0x0 = SUCCESS");
            sb.AppendLine("0x1 = UNKNOWN_HCI_COMMAND");
            sb.AppendLine("0x2 = UNKNOWN_CONNECTION_IDENTIFIER");
            sb.AppendLine("0x3 = HARDWARE_FAILURE");
            sb.AppendLine("0x4-0x6 = RESERVED");
            sb.AppendLine("0x7 = MEMORY_CAPACITY_EXCEEDED");
            sb.AppendLine("0x8-0xB = RESERVED");
            sb.AppendLine("0xC = COMMAND_DISALLOWED");
            sb.AppendLine("0xD-0x10 = RESERVED");
            sb.AppendLine("0x11 = UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE");
            sb.AppendLine("0x12 = INVALID_HCI_COMMAND_PARAMETERS");
            sb.AppendLine("0x13-0x1E = RESERVED");
            sb.AppendLine("0x1F = UNSPECIFIED_ERROR");
            sb.AppendLine("0x20-0x2F = RESERVED");
            sb.AppendLine("0x30 = PARAMETER_OUT_OF_MANDATORY_RANGE");
            // This last range reaches 0xFF, the largest value one byte can hold, which matches the
            // upper bound checked in ValueToErrorCode.
            sb.AppendLine("0x31-0xFF = RESERVED");

            // AppendLine ends every entry, including the last, with Environment.NewLine. Callers
            // that split the result will get an empty final element.
            return sb.ToString();
        }
    }
}
