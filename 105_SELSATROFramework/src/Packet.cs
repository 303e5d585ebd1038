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
        EnhancedLog,
        // The names and kinds the technologies' packets use
        Notif = Notification, TABI20Command = Tabi20Command, TABI20Event = Tabi20Event,
        Event,
        AsynchronousEvent = Event, AsyncEvent = Event, SyncEvent = Event,
        CyneniaCommandMessage, CyneniaResponseMessage, CyneniaEventMessage, CyneniaConfirmMessage,
        CyneniaExceptionMessage, CyneniaIndicationMessage, CyneniaIntegerPointerMessage,
        HCI = Command, ReceivedEvent = Event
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

    /// <summary>
    /// Each layer names the kinds under its own words; those names stand for the same four kinds.
    /// </summary>
    public enum PacketDataType
    {
        Data, Notification, WarningMessage ,Exception,
        // Data bytes to or from the device
        Request = Data, Raw = Data, Datagram = Data, DATA = Data, HCI = Data, ZigBee = Data,
        DataReceivedFromDevice = Data, PACKET_DATA_TYPE_RESPONSE = Data,
        // Control notifications between the layers
        NOTIFICATION = Notification, ModeSwitchNotification = Notification, ControlBytes = Notification,
        PACKET_DATA_TYPE_COMMAND = Notification,
        // Text notes for the log
        UserMessage = WarningMessage, Desktop = WarningMessage, PostProcessing = WarningMessage,
        PACKET_DATA_TYPE_STATUS = WarningMessage, ERROR = WarningMessage
    };

    /// <summary>
    /// Set in PacketBase.Flags once the packet went to the device.
    /// </summary>
    public enum PacketFlags : uint
    {
        WrittenToDevice = 0x800
    }

    /// <summary>
    /// Control bytes a protocol hands down to its connection as a notification.
    /// </summary>
    public enum ControlBytes : byte
    {
        Transmit
    }

    /// <summary>
    /// What became of a packet, kept in PacketBase.Flags; single bits, combined with bitwise OR.
    /// </summary>
    public enum PacketStateFlag
    {
        TransmitSuccess = 1,
        TransmitResponseSuccess = 2,
        ReceiveSuccess = 4
    }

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
