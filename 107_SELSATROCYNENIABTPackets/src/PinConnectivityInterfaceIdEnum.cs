using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0 = HCI UART pins (default after power cycling)
    /// 
    /// 1 = Slimbus Pins
    /// 
    /// 2 = WCI-2 Pins
    /// 
    /// 3 = WSI Pins
    /// 
    /// 4 = Sensor UART Pins
    /// 
    /// 5-255 = Reserved for future use
    /// </summary>
    public enum PinConnectivityInterfaceIdEnum
    {
        /// <summary>
        /// 0 = HCI UART pins (default after power cycling)
        /// </summary>
        HCI_UART_PINS = 0,
        /// <summary>
        /// 1 = Slimbus Pins
        /// </summary>
        SLIMBUS_PINS = 1,
        /// <summary>
        /// 2 = WCI-2 Pins
        /// </summary>
        WCI2_PINS = 2,
        /// <summary>
        /// 3 = WSI Pins
        /// </summary>
        WSI_PINS = 3,
        /// <summary>
        /// 4 = Sensor UART Pins
        /// </summary>
        SENSOR_UART_PINS = 4,
        /// <summary>
        /// One member stands for the whole range 5 to 255. 0, the HCI UART pins, is the default
        /// after power cycling.
        /// </summary>
        RESERVED_FOR_FUTURE_USE = 5,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidPinConnectivityInterfaceIdValue = 6,
    };
}
