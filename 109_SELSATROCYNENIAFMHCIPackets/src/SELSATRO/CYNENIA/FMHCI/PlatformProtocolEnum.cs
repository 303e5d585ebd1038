namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// The first byte by which a shared connection routes incoming data to the FM HCI protocol:
    /// the UART protocol ID byte of FM HCI events.
    /// </summary>
    public enum PlatformProtocolEnum : byte
    {
        FMHCIProtocolID = ProtocolHCI.uartProtocolIDByteEvent
    }
}
