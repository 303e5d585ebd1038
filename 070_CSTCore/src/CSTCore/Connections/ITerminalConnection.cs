/*
 * The contract for a command-line connection to a device, plus Telnet mode and protocol byte
 * values. Connect and SendCommand return a ConnectionOutput. The other members write raw text or
 * bytes, drain pending input, report the connection state and close it.
 */
using System;
using CSTCore.CommonStructures;

namespace CSTCore.Connections
{
    public interface ITerminalConnection
    {
        ConnectionOutput Connect(int connectionTimeoutMs, int receiveTimeoutMs, string expectedPrompt = "");
        ConnectionOutput SendCommand(string command, int timeoutMs, string expectedPrompt);
        void SendString(string s);
        void SendBytes(byte[] bytes, int count);
        string ReadExisting();
        bool IsConnected { get; }
        void Close();
    }

    public enum TelnetConnectionMode
    {
        RAW,
        DO_ECHO_ONLY,
        SIMPLE_CLIENT_EMULATION
    }

    /// <summary>
    /// Backed by byte, so each member casts straight to one wire byte, e.g.
    /// (byte)TelnetProtocol.IAC is 255.
    /// </summary>
    public enum TelnetProtocol : byte
    {
        BinaryTransmission = 0,
        Echo = 1,
        SuppressGoAhead = 3,
        TerminalType = 24,
        NegotiateAboutWindowSize = 31,
        TerminalSpeed = 32,
        DisplayLocation = 35,
        AuthenticationOption = 37,
        NewEnvironmentOption = 39,
        Environment = 36,
        WILL = 251,
        WONT = 252,
        DO = 253,
        DONT = 254,
        IAC = 255
    }
}
