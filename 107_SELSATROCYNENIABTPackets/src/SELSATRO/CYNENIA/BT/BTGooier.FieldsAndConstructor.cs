/*
 * Holds the state of the Bluetooth GUI: context-menu items for local and remote Classic and LE
 * devices, defaults for connection, audio, security, power-mode and isochronous parameters, and
 * privately held LE command packet objects. The constructor stores the injected services, then
 * registers generalPacketParserForUIUpdates as the notifier delegate for a long list of event,
 * command and command-complete packet types. It uses the emulation flag to choose which packets
 * the packet panel lists, builds the user controls and context menus, and registers itself and two
 * settings objects with the configurer. Last, it starts two background threads fed by queues that
 * it creates just before each one starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.Framework;
using System.Threading;
using SELSATRO.CYNENIA.BT.Packets;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Variables

        /// <summary>
        /// Built with their display text when the field is initialised; readonly only fixes which
        /// item each field refers to, so the item's own properties can still change.
        /// </summary>
        protected readonly ToolStripMenuItem enhancedLogMenu = new ToolStripMenuItem("Enhanced Logging");
        protected readonly ToolStripMenuItem snoopLiveImportMenu = new ToolStripMenuItem("Live Import");
        protected readonly ToolStripMenuItem snoopLogsMenu = new ToolStripMenuItem("BT Snoop Logs");
        protected readonly ToolStripMenuItem snoopStaticLogsMenu = new ToolStripMenuItem("Log to file");
        protected readonly ToolStripMenuItem aclLogMenu = new ToolStripMenuItem("ACL Data View");
        /// <summary>
        /// Created as a field so that it already exists when the constructor registers it with the
        /// configurer under the key OpenConnectionMultipleTypesFormSettings.
        /// </summary>
        protected OpenConnectionMultipleTypesForm openConnectionMultipleTypesForm = new OpenConnectionMultipleTypesForm();
        /// <summary>
        /// Defaults to both scans enabled; scanEnableLocalHost further down is a separate field
        /// with the same default, so assigning one leaves the other unchanged.
        /// </summary>
        protected SELSATRO.CYNENIA.BT.Packets.WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnable = SELSATRO.CYNENIA.BT.Packets.WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;
        protected readonly ToolStripMenuItem optionDownMenu = new ToolStripMenuItem("Options");
        /// <summary>
        /// Raises Elapsed every 1000 milliseconds once enabled. The constructor attaches
        /// updateConnectionPacketInfoTimer_Elapsed but leaves the timer disabled, so nothing fires
        /// until it is turned on. System.Timers.Timer raises Elapsed on a thread-pool thread, not
        /// the UI thread, so the handler cannot assume it runs on the thread that owns the
        /// controls.
        /// </summary>
        protected System.Timers.Timer updateConnectionPacketInfoTimer = new System.Timers.Timer(1000);


        protected int LocalLEDeviceIndex = 1;

        /// <summary>
        /// Both image lists start empty; this constructor adds no images to them.
        /// </summary>
        private ImageList connectionStateImageList = new ImageList();
        private ImageList pinnedStateImageList = new ImageList();

        /// <summary>
        /// Context menu for the local Classic device. It and the items and separators after it are
        /// created without text. Field initialisers run before the constructor body, so every one
        /// of these objects already exists when the constructor calls
        /// LocalBTDeviceContextMenuStrip.
        /// </summary>
        protected ContextMenuStrip localBTDeviceContextMenuStrip = new ContextMenuStrip();
        protected ToolStripMenuItem InquiryToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem resetToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem scanEnableToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem enableDUTModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem readLocalInformationToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem nameToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem bdAddressToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem versionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem supportedFeaturesToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem extendedFeaturesToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem page1ToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem page2ToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
        protected ToolStripMenuItem addNewDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
        protected ToolStripMenuItem bluetoothOptionsToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// Context menu and items for a Classic connection entry, also created without text;
        /// BTDeviceConnectionContextMenuStrip is called after field initialisation, so all of them
        /// are in place by then.
        /// </summary>
        protected ContextMenuStrip btDeviceConnectionContextMenuStrip = new ContextMenuStrip();
        protected ToolStripMenuItem connectToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem disconnectToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem addSCOConnectionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem setupModifyESCOConnectionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem setupModifyEnhancedConnectionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();
        protected ToolStripMenuItem changeConnectionPacketTypeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem changeLinkSupervisionTimeoutToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator4 = new ToolStripSeparator();
        protected ToolStripMenuItem requestAuthenticationToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem connectionEncryptionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem enableToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem disableToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem switchRoleToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator5 = new ToolStripSeparator();
        protected ToolStripMenuItem changeConnectionLinkKeyToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem masterLinkKeyToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem semiPermanentToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem temporaryToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem readRemoteInformationToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remoteNameToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remoteVersionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remoteSupportedFeaturesToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remoteExtendedFeaturesToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remotePage1ToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem remotePage2ToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem afhChannelMapToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator6 = new ToolStripSeparator();
        protected ToolStripMenuItem lowPowerModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem parkModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem exitParkModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator7 = new ToolStripSeparator();
        protected ToolStripMenuItem sniffModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem exitSniffModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator8 = new ToolStripSeparator();
        protected ToolStripMenuItem holdModeToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator9 = new ToolStripSeparator();
        protected ToolStripMenuItem deviceSettingsToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem editSelectedDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem removeSelectedDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator10 = new ToolStripSeparator();
        protected ToolStripMenuItem extendedInquiryResponseDataToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// Local LE device menu; the constructor calls LocalLEDeviceContextMenuStrip right after
        /// the Classic local-device builder.
        /// </summary>
        protected ContextMenuStrip localLEDeviceContextMenuStrip = new ContextMenuStrip();
        protected ToolStripMenuItem advertiseToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem scanToolStripMenuItem = new ToolStripMenuItem();

        protected ToolStripSeparator toolStripSeparator11 = new ToolStripSeparator();
        protected ToolStripMenuItem addNewLEDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator12 = new ToolStripSeparator();
        protected ToolStripMenuItem cancelConnectionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem lEOptionsToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// LE connection menu, ending with four group and stream items;
        /// LEDeviceConnectionContextMenuStrip is the last of the four menu builders that the
        /// constructor calls.
        /// </summary>
        protected ContextMenuStrip leDeviceConnectionContextMenuStrip = new ContextMenuStrip();
        protected ToolStripMenuItem leConnectToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem leDisconnectToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator13 = new ToolStripSeparator();
        protected ToolStripMenuItem readRemoteVersionInfoToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem readChannelMapToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem readRemoteFeaturesToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem updateConnectionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator14 = new ToolStripSeparator();
        protected ToolStripMenuItem startEncryptionToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator15 = new ToolStripSeparator();
        protected ToolStripMenuItem deviceLESettingsToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem editSelectedLEDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem removeSelectedLEDeviceToolStripMenuItem = new ToolStripMenuItem();
        protected ToolStripSeparator toolStripSeparator16 = new ToolStripSeparator();
        protected ToolStripSeparator toolStripSeparator17 = new ToolStripSeparator();
        protected ToolStripMenuItem leSetCigMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem leRemoveCigMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem leCreateCisMenuItem = new ToolStripMenuItem();
        protected ToolStripMenuItem leDisconnectCisMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// Twelve packet-type switches, DM1 through threeDH5, each defaulting to true, so every
        /// listed type starts enabled.
        /// </summary>
        protected bool DM1enable = true;
        protected bool DM3enable = true;
        protected bool DM5enable = true;
        protected bool DH1enable = true;
        protected bool DH3enable = true;
        protected bool DH5enable = true;
        protected bool twoDH1enable = true;
        protected bool twoDH3enable = true;
        protected bool twoDH5enable = true;
        protected bool threeDH1enable = true;
        protected bool threeDH3enable = true;
        protected bool threeDH5enable = true;
        /// <summary>
        /// Distinct from scanEnable above, although both start at BOTH_SCANS_ENABLED.
        /// </summary>
        protected SELSATRO.CYNENIA.BT.Packets.WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnableLocalHost = SELSATRO.CYNENIA.BT.Packets.WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;


        /// <summary>
        /// Three further type flags, also true by default and kept apart from the group above.
        /// </summary>
        protected bool HV1enable = true;
        protected bool HV2enable = true;
        protected bool HV3enable = true;

        protected bool autoAcceptConnectionRequest = true;

        /// <summary>
        /// Policy and suspend switches, each starting true.
        /// </summary>
        protected bool MasterSlaveSwitchEnable = true;
        protected bool HoldModeEnable = true;
        protected bool SniffModeEnable = true;
        protected bool ParkModeEnable = true;
        protected bool SuspendPageScanEnable = true;
        protected bool SuspendInquiryScanEnable = true;
        protected bool SuspendPeriodicInquiriesEnable = true;
        /// <summary>
        /// Bandwidth and latency defaults for the plain synchronous set; the matching _enhSync
        /// fields further down repeat these values in separate storage.
        /// </summary>
        protected int TransmitBandwidth = 8000;
        protected int ReceiveBandwidth = 8000;
        protected int MaxLatency = 10;
        protected bool MsMaxLatency = true;
        protected bool OptimizePower = true;
        /// <summary>
        /// Ten synchronous packet-type flags, HV1 to 3EV5, all true initially; the _enhSync group
        /// repeats this list one for one in the same order.
        /// </summary>
        protected bool ESCOHV1enable = true;
        protected bool ESCOHV2enable = true;
        protected bool ESCOHV3enable = true;
        protected bool ESCOEV3enable = true;
        protected bool ESCOEV4enable = true;
        protected bool ESCOEV5enable = true;
        protected bool ESCO2EV3enable = true;
        protected bool ESCO3EV3enable = true;
        protected bool ESCO2EV5enable = true;
        protected bool ESCO3EV5enable = true;
        protected string VoiceSetting = "0060"; //16bit standard
        protected bool AirCodingCVSDEnable = true;
        protected int LinearPCMBitPosition = 3; //position 3
        /// <summary>
        /// Audio format switches, each starting true.
        /// </summary>
        protected bool SampleSize8BitEnable = true;
        protected bool InputData2ComplEnable = true;
        protected bool InputCodingALawEnable = true;
        protected bool AudioSourceCodecEnable = true;

        //enhanced sync
        protected int TransmitBandwidth_enhSync = 8000;
        /// <summary>
        /// Enhanced copies of the settings above, with the same starting values in independent
        /// fields, so an edit to one set leaves the other as it was.
        /// </summary>
        protected int ReceiveBandwidth_enhSync = 8000;
        protected int MaxLatency_enhSync = 10;
        protected bool MsMaxLatency_enhSync = true;
        protected bool OptimizePower_enhSync = true;
        protected bool ESCOHV1enable_enhSync = true;
        protected bool ESCOHV2enable_enhSync = true;
        protected bool ESCOHV3enable_enhSync = true;
        protected bool ESCOEV3enable_enhSync = true;
        protected bool ESCOEV4enable_enhSync = true;
        protected bool ESCOEV5enable_enhSync = true;
        protected bool ESCO2EV3enable_enhSync = true;
        protected bool ESCO3EV3enable_enhSync = true;
        protected bool ESCO2EV5enable_enhSync = true;
        protected bool ESCO3EV5enable_enhSync = true;
        /// <summary>
        /// Private, unlike the protected settings around them, so subclasses can neither read nor
        /// set them; both start at 3.
        /// </summary>
        private int pcmSamplePayload = 3;
        private int ioPcmDataFormat = 3;

        /// <summary>
        /// Stored as a six-character hex string, not as a numeric value.
        /// </summary>
        protected string Lap = "9E8B33";
        protected int Length = 0x05;
        /// <summary>
        /// 0x40 is 64 in decimal, and Length at 0x05 above is 5.
        /// </summary>
        protected int Responses = 0x40;

        /// <summary>
        /// Enumerable.Repeat yields "FF" six times and ToArray copies those into a new array, so
        /// the filter starts as six separate "FF" entries. LEFilterAddress below is built the same
        /// way but is a separate array, so changing one entry in either array leaves the other
        /// filter unchanged.
        /// </summary>
        protected string[] AddressFilter = Enumerable.ToArray(
            Enumerable.Repeat("FF", 6));

        protected string ExtendedInquiryResponse = "0109";

        protected bool LevelDefaultEnable = true;
        protected bool LinkKeyHexEnable = true;
        /// <summary>
        /// Both this key and PinCode below are 32 hex characters, which is 16 bytes when each pair
        /// of characters is read as one byte. LinkKeyHexEnable and PinCodeHexEnable default to true
        /// next to them.
        /// </summary>
        protected string LinkKey = "0102030405060708090A0B0C0D0E0F10";

        protected bool PinCodeHexEnable = true;
        protected string PinCode = "0102030405060708090A0B0C0D0E0F10";

        /// <summary>
        /// Reply switches, all defaulting to true.
        /// </summary>
        protected bool ConfirmationRequestReply = true;
        protected bool PasskeyRequestReply = true;
        protected bool AuthenticationRequirements = true;

        protected string OOBC = "00000000000000000000000000000000";
        protected string OOBR = "00000000000000000000000000000000";

        /// <summary>
        /// Sniff minimum and maximum both start at 0x0800, 2048 in decimal, so the range is a
        /// single value. The hold pair is set up the same way at 0x0A, which is 10.
        /// </summary>
        protected int SniffMaxInterval = 0x0800;
        protected int SniffMinInterval = 0x0800;
        protected int SniffAttempt = 8;
        protected int SniffTimeout = 1;
        protected int HoldMaxInterval = 0x0A;
        protected int HoldMinInterval = 0x0A;

        private int BtCommandVersion = 1;     //set to default version

        /// <summary>
        /// One instance of each LE advertising, scanning and connection packet, with legacy and
        /// extended variants side by side. Each is created with the object and held privately for
        /// its whole lifetime.
        /// </summary>
        private LeSetAdvertisingParameters LeSetAdvertisingParametersPacket = new LeSetAdvertisingParameters();
        private LeSetScanParameters LeSetScanParametersPacket = new LeSetScanParameters();
        private LeSetScanEnabled LeSetScanEnabledPacket = new LeSetScanEnabled();
        private LeCreateConnection LeCreateConnectionPacket = new LeCreateConnection();
        private LeSetExtendedAdvertisingParameters LeSetExtendedAdvertisingParametersPacket = new LeSetExtendedAdvertisingParameters();
        private LeSetExtendedScanParameters LeSetExtendedScanParametersPacket = new LeSetExtendedScanParameters();
        private LeSetExtendedScanEnable LeSetExtendedScanEnablePacket = new LeSetExtendedScanEnable();
        private LeExtendedCreateConnection LeExtendedCreateConnectionPacket = new LeExtendedCreateConnection();

        protected string[] LEFilterAddress = Enumerable.ToArray(
    Enumerable.Repeat("FF", 6));

        /// <summary>
        /// Minimum and maximum both start at 40, leaving no spread between them;
        /// connUpdateIntervalMin and connUpdateIntervalMax further down also start equal at 40.
        /// </summary>
        protected uint ConnectionTimingMinInterval = 40;
        protected uint ConnectionTimingMaxInterval = 40;
        protected uint ConnectionTimingTimeout = 10000;

        /// <summary>
        /// Hex strings of 32, 16 and 4 characters, that is 16, 8 and 2 bytes.
        /// </summary>
        protected string LELinkKey = "0102030405060708090A0B0C0D0E0F10";
        protected string RandomNumber = "0102030405060708";
        protected string EncryptedDiversifier = "0000";

        protected bool PositiveAutoReply = true;

        /// <summary>
        /// Isochronous defaults. Each field ending in MS further down has a twin ending in SM with
        /// the same starting value, so the two directions begin symmetric.
        /// </summary>
        protected uint numCis = 1;
        protected uint isoIntervalMsec = 10;
        protected uint numCisSubEvents = 2;


        protected uint cisFlushTimeoutMS = 1;
        protected uint cisFlushTimeoutSM = 1;
        protected uint cisMaxPayloadSizeMS = 30;
        protected uint cisMaxPayloadSizeSM = 30;
        protected bool cisPhyType1MMSEnable = true;
        protected bool cisPhyType1MSMEnable = true;

        protected uint cisBurstNumMS = 1;
        protected uint cisBurstNumSM = 1;
        protected bool cisAutoAccept = true;
        /// <summary>
        /// cisSDUIntervalMS and cisSDUIntervalSM start at 10000, while isoIntervalMsec is 10: the
        /// constants differ by a factor of 1000.
        /// </summary>
        protected uint cisSDUIntervalMS = 10000;
        protected uint cisSDUIntervalSM = 10000;
        protected uint cisMaxSDUSizeMS = 30;
        protected uint cisMaxSDUSizeSM = 30;

        protected uint connUpdateIntervalMin = 40;
        protected uint connUpdateIntervalMax = 40;
        protected uint connUpdateTimeoutMs = 1000;
        protected bool connUpdateParamRequestPositiveReply = true;

        protected string BTSnoopLiveImportDllFileName = "";
        protected string BTSnoopLiveImportIniFileName = "";

        /// <summary>
        /// Created here and registered with the configurer in the constructor under the key
        /// RecentParameterSettings.
        /// </summary>
        private RecentParameterSettings recentParameterSettings = new RecentParameterSettings();

        ///Wait handles
        private ManualResetEvent updateDeviceListEvent = new ManualResetEvent(false);
        /// <summary>
        /// Both events start unsignaled, so a thread that calls WaitOne on either one blocks until
        /// some code calls Set. A ManualResetEvent then stays signaled for every waiter until Reset
        /// is called.
        /// </summary>
        private ManualResetEvent sendPacketEvent = new ManualResetEvent(false);
        
        /// <summary>
        /// Starts true, and this constructor does not change it.
        /// </summary>
        private bool sortAscendingOrder = true;
        #endregion

        #region Constructor

        /// <summary>
        /// The logger goes to the base constructor and is later registered as the packet panel's
        /// log observer. packetAutoResponder is stored in both modes, but
        /// deviceEmulationModeConfigSettings is stored only when deviceEmulationMode is true, so in
        /// normal mode that field is not assigned here.
        /// </summary>
        public BTGooier(string technologyName,
            Logger logger,
            Configurer configurer,
            BTAPI btAPI,
            PacketListBase packetList,
            BTConfigSettings btConfigSettings,
            BTMainWorkerThread btMainWorkerThread,
            bool deviceEmulationMode,
            DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings,
            PacketAutoResponder packetAutoResponder,
            SpecificPacketNotifier SpecificPacketHandler,
            BTScripter btScripter)
            : base(technologyName, logger)
        {
            // Collaborators are stored before anything uses them. specificPacketNotifier in
            // particular must be set before the registrations below, because each one calls
            // through it.
            this.configurer = configurer;
            this.btAPI = btAPI;
            this.packetList = packetList;
            this.btConfigSettings = btConfigSettings;
            this.btMainWorkerThread = btMainWorkerThread;
            this.deviceEmulationMode = deviceEmulationMode;
            this.packetAutoResponder = packetAutoResponder;
            // The parameter named SpecificPacketHandler is stored in the specificPacketNotifier
            // field.
            this.specificPacketNotifier = SpecificPacketHandler;

            //Register the SpecificPacketNotifier to handle the incoming events.
            specificPacketNotifier.AddPacketNotification(typeof(ConnectionRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            // Each registration maps a packet type to a PacketNotifier delegate. Every type in
            // this list maps to generalPacketParserForUIUpdates, so that one method receives all
            // of them. ConnectionComplete is registered once more after the list, with
            // UpdateStatusBarInfo.
            specificPacketNotifier.AddPacketNotification(typeof(ConnectionComplete), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(DisconnectionComplete), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(HciModeChange), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(RoleChange), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            // LE connection completion in both forms, synchronous connection completion and the LE
            // long-term key request go to the same handler.
            specificPacketNotifier.AddPacketNotification(typeof(LeConnectionComplete), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeEnhancedConnectionComplete), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(SynchronousConnectionCompleteEvent), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeLongTermKeyRequestEvent), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            // Inquiry results with and without RSSI, plus inquiry completion.
            specificPacketNotifier.AddPacketNotification(typeof(InquiryResultWithRssi), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(InquiryResult), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(InquiryComplete), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            // The command packet itself is registered together with its command-complete event,
            // first for the legacy scan-enable pair and then for the extended one.
            specificPacketNotifier.AddPacketNotification(typeof(LeSetScanEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeSetScanEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            specificPacketNotifier.AddPacketNotification(typeof(LeSetExtendedScanEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeSetExtendedScanEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            //Advertising related packets
            specificPacketNotifier.AddPacketNotification(typeof(LeSetAdvertiseEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            // The advertising block follows the same pairing of command and command complete,
            // legacy before extended.
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeSetAdvertiseEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            specificPacketNotifier.AddPacketNotification(typeof(LeSetExtendedAdvertisingEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeSetExtendedAdvertisingEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));



            // Legacy and extended advertising reports share the handler.
            specificPacketNotifier.AddPacketNotification(typeof(LeAdvertisingReport), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeExtendedAdvertisingReport), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));


            //Add a notification packet for Read RSSI Command Complete event
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForReadRssi), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            // Pairing, IO capability, passkey, OOB and link-key packets.
            specificPacketNotifier.AddPacketNotification(typeof(LinkKeyRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(PinCodeRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(IoCapabilityRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(IoCapabilityResponse), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(UserConfirmationRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(UserPasskeyRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(UserPasskeyNotification), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(RemoteOobDataRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LinkKeyNotification), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            
            // Dump, statistics and LE remote connection-parameter request packets.
            specificPacketNotifier.AddPacketNotification(typeof(RamDumpFragment), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(DumpInformationVse), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CsrRxBerErr1StatsEvent), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeRemoteConnectionParameterRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            // Completions for BD address read, reset, scan enable, the CIG parameter test, CIG
            // removal and test end, plus the CIS established and CIS request events.
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForReadBdAddr), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForReset), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForWriteScanEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeSetCigParametersTest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeCisEstablished), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(LeCisRequest), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeRemoveCig), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));
            specificPacketNotifier.AddPacketNotification(typeof(CommandCompleteForLeTestEnd), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates));

            //Add a notification packet for Connection Complete event
            specificPacketNotifier.AddPacketNotification(typeof(ConnectionComplete), new SpecificPacketNotifier.PacketNotifier(UpdateStatusBarInfo));


            // In normal mode the packet panel lists only CommandPackets. In emulation mode it
            // lists NotificationPackets followed by ResponsePackets, in that order, and the
            // emulation user control is built as well.
            if (!deviceEmulationMode)
            {
                packetUserControl = new PacketUserControl(packetList.CommandPackets);
            }
            else
            {
                // A new list is filled so that the two collections are combined into one sequence
                // without adding to either source collection.
                List<PacketBase> packetBaseList = new List<PacketBase>();

                packetBaseList.AddRange(packetList.NotificationPackets);
                packetBaseList.AddRange(packetList.ResponsePackets);

                packetUserControl = new PacketUserControl(packetBaseList);

                this.deviceEmulationModeConfigSettings = deviceEmulationModeConfigSettings;
                this.deviceEmulationModeUserControl = new DeviceEmulationModeUserControl(deviceEmulationModeConfigSettings,
                    packetAutoResponder);
            }

            // The timer is disabled and then Elapsed is wired; because it is not running, wiring
            // the handler second cannot cause an early or lost tick.
            updateConnectionPacketInfoTimer.Enabled = false;
            updateConnectionPacketInfoTimer.Elapsed += new ElapsedEventHandler(updateConnectionPacketInfoTimer_Elapsed);

            // packetUserControl has been assigned in both branches by this point, so these two
            // registrations have an object to act on in either mode.
            packetUserControl.RegisterLogMessageObserver(logger);
            packetUserControl.RegisterSendPacketClickedObserver(specificPacketNotifier);
            // Two configurable objects are registered under different keys: the connection form
            // under OpenConnectionMultipleTypesFormSettings and this instance under
            // BTGooierMultipleSettings.
            configurer.RegisterConfigurableObject(openConnectionMultipleTypesForm, "OpenConnectionMultipleTypesFormSettings");
            configurer.RegisterConfigurableObject(this, "BTGooierMultipleSettings");

            //Create UserControls
            btSendRawBytesUserControl = new BTSendRawBytesUserControl(btMainWorkerThread);
            btConfigUserControl = new BTConfigUserControl(btConfigSettings);
            // BTLERemoteDeviceInfoList is created before ProdTestUserControl because that control
            // receives it, together with this instance, in its constructor.
            BTLERemoteDeviceInfoList = new BTLERemoteDeviceInfo();
            prodTestUserControl = new ProdTestUserControl(btMainWorkerThread,
                specificPacketNotifier,
                BTLERemoteDeviceInfoList,
                this);
            leProdTestuserControl = new LEProdTestUserControl(btMainWorkerThread);
            // The four menu builders run in this order: Classic local, LE local, Classic
            // connection, LE connection.
            LocalBTDeviceContextMenuStrip();
            LocalLEDeviceContextMenuStrip();
            BTDeviceConnectionContextMenuStrip();
            LEDeviceConnectionContextMenuStrip();
            btScriptUserControl = new BTScriptUserControl();
            btDataTransferUserControl = new DataTransferUserControlSelector(btMainWorkerThread,logger);
            // ClearGui runs before the control is registered as the ACL data observer, so its
            // display is cleared before it is handed to btAPI.
            btDataTransferUserControl.ClearGui();
            btAPI.RegisterReceiveACLDataPacketObserver(btDataTransferUserControl);

            // The SCO over HCI control gets this instance as well as the worker thread, notifier,
            // logger and API. It starts disabled, while the ISO control below starts enabled.
            scoOverHciUserControl = new SCOoverHCIUserControl(btMainWorkerThread, specificPacketNotifier, logger, btAPI, this);
            this.scoOverHciUserControl.Enabled = false;

            isoDataTransferUserControl = new ISODataTransferUserControl(btMainWorkerThread, logger);
            this.isoDataTransferUserControl.Enabled = true;
            // As with the ACL control, the ISO control is registered as an observer only after it
            // has been fully constructed.
            btAPI.RegisterReceiveISODataPacketObserver(isoDataTransferUserControl);

            this.configurer.RegisterConfigurableObject(recentParameterSettings, "RecentParameterSettings");

            // Subscribes this class's own handler to the worker thread's startup event.
            this.btMainWorkerThread.StartupEventHandler += new StartupCommandsEventHandler(this.btMainWorkerThread_StartupEventHandler);

            btListViewUserControl = new SELSATRO.Framework.DeviceListViewUserControl();


            // The queue is assigned before the thread starts, so it already exists when
            // updateRemoteDeviceList begins running.
            leRemoteDeviceQueue = new Queue<BTGooier.leRemoteInfo>();
            UpdateRemoteDeviceListThread = new Thread(updateRemoteDeviceList);
            UpdateRemoteDeviceListThread.Name = "BtGooier-UpdateRemoteDeviceList";
            // Background threads do not keep the process alive, so both worker threads end when
            // the last foreground thread exits; the names make them easy to find in a debugger's
            // thread list.
            UpdateRemoteDeviceListThread.IsBackground = true;
            UpdateRemoteDeviceListThread.Start();


            // A ConcurrentQueue lets several threads add and remove items without outside locking.
            // Like the remote-device queue, it is created before the thread that uses it starts.
            txPacketQueue = new ConcurrentQueue<PacketBase>();

            SendPacketsThread = new Thread(SendPackets);
            SendPacketsThread.Name = "BtGooier-SendPackets";
            SendPacketsThread.IsBackground = true;
            SendPacketsThread.Start();

            this.btScripter = btScripter;
            // SetAclDataDisplay is the final step, after the ACL data observer was registered
            // earlier in this constructor.
            btAPI.SetAclDataDisplay();
        }

        #endregion
        #region Properties

        #endregion
    }
}
