using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PinConnectivityInterfaceIdEnum Info
    /// </summary>
    public static class PinConnectivityInterfaceIdInfo
    {
        /// <summary>
        /// PinConnectivityInterfaceIdEnum value match.
        /// </summary>
        /// <param name="value">PinConnectivityInterfaceId value.</param>
        /// <returns>PinConnectivityInterfaceIdEnum.</returns>
        public static PinConnectivityInterfaceIdEnum ValueToPinConnectivityInterfaceId(uint value)
        {
            // Codes 0 to 4 name pin groups; 5 to 255 are reserved and values above 255 are
            // invalid.
            if (value == 0)
                 return PinConnectivityInterfaceIdEnum.HCI_UART_PINS;  //0x0 = HCI_UART_PINS

            if (value == 1)
                 return PinConnectivityInterfaceIdEnum.SLIMBUS_PINS;  //0x1 = SLIMBUS_PINS

            if (value == 2)
                 return PinConnectivityInterfaceIdEnum.WCI2_PINS;  //0x2 = WCI2_PINS

            if (value == 3)
                 return PinConnectivityInterfaceIdEnum.WSI_PINS;  //0x3 = WSI_PINS

            if (value == 4)
                 return PinConnectivityInterfaceIdEnum.SENSOR_UART_PINS;  //0x4 = SENSOR_UART_PINS

            // Every reserved code maps to the one RESERVED_FOR_FUTURE_USE item, so the original
            // number cannot be recovered from the enum.
            if (value >= 5 && value <= 255)
                 return PinConnectivityInterfaceIdEnum.RESERVED_FOR_FUTURE_USE;  //0x5-0xFF = Reserved for future use

            // Only values of 256 or more reach here, so a valid id always fits in one byte.
            return PinConnectivityInterfaceIdEnum.InvalidPinConnectivityInterfaceIdValue;
        }

        /// <summary>
        /// PinConnectivityInterfaceIdEnum as uint value.
        /// </summary>
        /// <param name="enumItem">PinConnectivityInterfaceIdEnum item.</param>
        /// <returns>value.</returns>
        public static uint PinConnectivityInterfaceIdToValue(PinConnectivityInterfaceIdEnum enumItem)
        {
            if (enumItem == PinConnectivityInterfaceIdEnum.HCI_UART_PINS)
                return 0;  //0x0 = HCI_UART_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.SLIMBUS_PINS)
                return 1;  //0x1 = SLIMBUS_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.WCI2_PINS)
                return 2;  //0x2 = WCI2_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.WSI_PINS)
                return 3;  //0x3 = WSI_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.SENSOR_UART_PINS)
                return 4;  //0x4 = SENSOR_UART_PINS

            // The reserved item always maps back to 5, the lowest reserved code, whatever value
            // produced it.
            if (enumItem == PinConnectivityInterfaceIdEnum.RESERVED_FOR_FUTURE_USE)
                return 5;  //0x5-0xFF = Reserved for future use

            // UInt32.MaxValue marks an item with no code; it is outside the 0..255 range accepted
            // on input.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// PinConnectivityInterfaceIdEnum to string 
        /// </summary>
        /// <param name="enumItem">PinConnectivityInterfaceIdEnum item.</param>
        /// <returns>string.</returns>
        public static string PinConnectivityInterfaceIdToString(PinConnectivityInterfaceIdEnum enumItem)
        {
            if (enumItem == PinConnectivityInterfaceIdEnum.HCI_UART_PINS)
                 return "HCI_UART_PINS";  //0x0 = HCI_UART_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.SLIMBUS_PINS)
                 return "SLIMBUS_PINS";  //0x1 = SLIMBUS_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.WCI2_PINS)
                 return "WCI2_PINS";  //0x2 = WCI2_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.WSI_PINS)
                 return "WSI_PINS";  //0x3 = WSI_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.SENSOR_UART_PINS)
                 return "SENSOR_UART_PINS";  //0x4 = SENSOR_UART_PINS

            if (enumItem == PinConnectivityInterfaceIdEnum.RESERVED_FOR_FUTURE_USE)
                 return "Reserved for future use";  //0x5-0xFF = Reserved for future use

            return "Invalid PinConnectivityInterfaceId Value";
        }

        /// <summary>
        /// PinConnectivityInterfaceIdEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string PinConnectivityInterfaceIdToDescription()
        {
            // The final line describes a range, matching the single reserved item; keep it last so
            // the table stays in code order.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = HCI_UART_PINS");
            sb.AppendLine(@"0x1 = SLIMBUS_PINS");
            sb.AppendLine(@"0x2 = WCI2_PINS");
            sb.AppendLine(@"0x3 = WSI_PINS");
            sb.AppendLine(@"0x4 = SENSOR_UART_PINS");
            sb.AppendLine(@"0x5-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
