using System;

namespace RALNOZA.TILib.HWInterface
{
    /// <summary>
    /// Serial settings held as properties; Handshake and Parity are strings, not enums.
    /// </summary>
    public interface ISerialPort : IHWStream
    {
        int BaudRate { get; set; }
        int PortNumber { get; set; }
        String Handshake { get; set; }
        int DataBits { get; set; }
        String Parity { get; set; }
        int StopBits { get; set; }

        /// <summary>
        /// Reads all of the bytes in the buffer after a one byte timeout exception. 
        /// Use string encode as default to avoid modifying character in string.
        /// </summary>
        String ReadStringEntire();
    }
}
