using System;

namespace SELSATRO.Framework
{
    public enum PacketType
    {
        Data,
        Command,
        Response,
        Notification,
        Indication,
        ResponseAsCommand,
        Tabi20Command,
        Tabi20Event,
        EnhancedLog
    }

    /// <summary>
    /// CreateBuilders always builds with Asynchronous.
    /// </summary>
    public enum PacketReceiveMode
    {
        Synchronous,
        Hybrid,
        Asynchronous
    }

    /// <summary>
    /// Stored as a byte, so there can be at most 256 values.
    /// </summary>
    public enum PacketDataNotification : byte
    {
        Nop,
        GotInterruptIndication,
        SendReadRequest,
        FlushData,
        HybridReceiveModePacketQueued,
        SwitchToSendModeA,
        SwitchToSendModeB,
        SwitchToSendModeC,
        SwitchToReceiveModeA,
        SwitchToReceiveModeB,
        SwitchToReceiveModeC,
        PacketComplete
    }

    public enum PacketDataType { Data, Notification, WarningMessage ,Exception };

    /// <summary>
    /// The values are single bits, so they can be combined with bitwise OR, for example Sent |
    /// Received = 6.
    /// </summary>
    public enum PacketFlag
    {
        PacketQueuedInHybridReceiveMode = 1,
        PacketSent = 2,
        PacketReceived = 4
    }
}
