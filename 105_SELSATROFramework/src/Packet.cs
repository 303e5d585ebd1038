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
        Event = EnhancedLog + 1,
        AsynchronousEvent = Event, AsyncEvent = Event, SyncEvent = Event,
        CyneniaCommandMessage, CyneniaResponseMessage, CyneniaEventMessage, CyneniaConfirmMessage,
        CyneniaExceptionMessage, CyneniaIndicationMessage, CyneniaIntegerPointerMessage,
        HCI = Command, ReceivedEvent = Event,
        // The names the BT technology uses; logical link data has a kind of its own
        DATA = Data, ACLorSCO = Data, COMMAND = Command, EVENT = Event, EVENT_STATUS = Event, ENHANCED_LOG = EnhancedLog,
        SourceDataOrLogicalLinkID = CyneniaIntegerPointerMessage + 1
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
        PacketComplete,
        // The HCI UART and USB names of the send and receive modes: A commands or events, B ACL data,
        // C SCO data
        HCISwitchSendModeToCommand = SwitchToSendModeA, HCISwitchSendModeToAclData = SwitchToSendModeB, HCISwitchSendModeToScoData = SwitchToSendModeC,
        HCISwitchReceiveModeToEvent = SwitchToReceiveModeA, HCISwitchReceiveModeToAclData = SwitchToReceiveModeB, HCISwitchReceiveModeToScoData = SwitchToReceiveModeC,
        PCT_BT_CMD = SwitchToSendModeA, PCT_BT_ACL = SwitchToSendModeB, PCT_BT_SCO = SwitchToSendModeC,
        PCT_BT_EVT = SwitchToReceiveModeA, PCT_BT_ACL_IN = SwitchToReceiveModeB,
        HCISwitchReceiveModeToPostProcessing = PacketComplete + 1, WBS_ENABLE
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
