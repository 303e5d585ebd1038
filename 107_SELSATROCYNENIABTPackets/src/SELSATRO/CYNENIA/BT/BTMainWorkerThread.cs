/*
 * Runs one background thread that issues Bluetooth HCI and vendor test commands through a BTAPI on
 * behalf of callers on other threads. Each public request method copies its arguments into fields
 * and sets its own ManualResetEvent; Run waits on all of them, resets the signalled one and calls
 * the matching private handler, so dispatched handlers run one at a time and read the parameters
 * stored most recently. Most handlers start a ModeAgnosticDataReceiver, send a command, collect
 * the expected responses within eventTimeout and pass the command complete to
 * CheckStatusForPacket, logging any exception instead of rethrowing it. ACL and ISO transfers are
 * delegated to per-connection AclDataSender and IsoDataSender objects kept in two locked
 * dictionaries, whose progress events are raised again from this object. A static passkey that any
 * thread can set feeds the passkey reply and is cleared after each use.
 */
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;


namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Run is the overridden thread body; logger and shutdownThreadEvent are inherited from
    /// WorkerThreadBase and used throughout without being declared here.
    /// </summary>
    public class BTMainWorkerThread : WorkerThreadBase
    {
        /// <summary>
        /// Sentinel meaning that no passkey is held. A generated passkey is taken modulo this
        /// value, so it lies between 0 and 999999 and can never be mistaken for the sentinel.
        /// </summary>
        private const uint InvalidPasskey = 1000000;
        /// <summary>
        /// Static, so one passkey is shared by every instance of the worker. It holds the sentinel
        /// until the Passkey setter or the random fallback in SendPasskeyHandler stores a number,
        /// and SendPasskeyHandler writes the sentinel back in its finally block.
        /// </summary>
        private static uint passkey = InvalidPasskey;
        /// <summary>
        /// Manual-reset signal that a passkey is ready; it stays set until SendPasskeyHandler
        /// resets it after a reply. The same object doubles as the lock that guards writes to
        /// passkey, both in the setter and in the random fallback.
        /// </summary>
        private static EventWaitHandle passkeyAvailable = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Transport for every command and connection change in this class; HostBringupHandler also
        /// locks on this object for its whole reconnect sequence, so other code locking it waits
        /// until bringup ends.
        /// </summary>
        private BTAPI btAPI = null;
        /// <summary>
        /// Written by both WriteNvm and HostBringup, and Run passes it to both the NVM handler and
        /// the bringup handler, so whichever request method ran last decides the file either of
        /// them uses.
        /// </summary>
        private string nvmFilename = null;
        /// <summary>
        /// Shared in the same way by PatchFirmware and HostBringup: the later call decides the
        /// patch file for the next patch or bringup dispatch.
        /// </summary>
        private string patchFilename = null;
        /// <summary>
        /// Raised by GetRxStatsHandler with a one-element list holding the single packet received
        /// after the stats request.
        /// </summary>
        public event GetStatsEventHandler GetRxStatsEventHandler;
        /// <summary>
        /// Raised from the catch blocks of the TX burst, TX continuous and RX burst handlers; the
        /// slave and master handlers only log their failures.
        /// </summary>
        public event ErrorEventHandler ErrEventHandler;
        /// <summary>
        /// Raised by the RX burst handler with true after the command has been sent and with false
        /// when building or sending it throws.
        /// </summary>
        public event RxBurstSetHandler RxBurstModeReadyHandler;
        public delegate void GetStatsEventHandler(object sender, List<PacketBase> packet);
        public delegate void ErrorEventHandler(object sender);
        public delegate void RxBurstSetHandler(object sender, bool btimer);
        /// <summary>
        /// One manual-reset event per request type. A public method stores its parameters in fields
        /// and sets the event; Run resets it and calls the handler. Setting an event twice before
        /// dispatch produces one handler call, and an event missing from Run's array is never
        /// dispatched.
        /// </summary>
        private ManualResetEvent writeNvmEvent = new ManualResetEvent(false);
        private ManualResetEvent patchFirmwareEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_TxBurstEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_SlaveEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_MasterEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_TXContinuousEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_RxBurstEvent = new ManualResetEvent(false);
        private ManualResetEvent hciResetEvent = new ManualResetEvent(false);
        private ManualResetEvent prodTest_GetRxStatsEvent = new ManualResetEvent(false);
        private ManualResetEvent ACLDataPacketTransferViaFileEvent = new ManualResetEvent(false);        
        private ManualResetEvent dataTransferStartEvent = new ManualResetEvent(false);
        private ManualResetEvent isoDataTransferStartEvent = new ManualResetEvent(false);
        private ManualResetEvent isoDataReceiveStartEvent = new ManualResetEvent(false);        
        private ManualResetEvent startupCommandsEvent = new ManualResetEvent(false);
        private ManualResetEvent startupCommandsLEOnlyEvent = new ManualResetEvent(false);
        private ManualResetEvent bdAddressAndVersionEvent = new ManualResetEvent(false);
        private ManualResetEvent bdAddressEvent = new ManualResetEvent(false);
        private ManualResetEvent localSupportedFeaturesEvent = new ManualResetEvent(false);
        private ManualResetEvent readAllBufferSizesEvent = new ManualResetEvent(false);
        private ManualResetEvent scriptEvent = new ManualResetEvent(false);
        private ManualResetEvent ACLDataFileTransferEvent = new ManualResetEvent(false);
        private ManualResetEvent remoteDataTransferStopEvent = new ManualResetEvent(false);
        private ManualResetEvent remoteIsoDataTransferStopEvent = new ManualResetEvent(false);
        private ManualResetEvent sendRawBytesEvent = new ManualResetEvent(false);
        private ManualResetEvent extendedInquiryResponseEvent = new ManualResetEvent(false);
        private ManualResetEvent authenticationAndEncryptionEvent = new ManualResetEvent(false);
        private ManualResetEvent sendPasskeyEvent = new ManualResetEvent(false);
        private ManualResetEvent holdModeActivityEvent = new ManualResetEvent(false);
        private ManualResetEvent setDecodePacketEvent = new ManualResetEvent(false);
        private ManualResetEvent setAclLogModeEvent = new ManualResetEvent(false);
        private ManualResetEvent hostBringupEvent = new ManualResetEvent(false);
        /// <summary>
        /// Kept after use, so the parameterless SendRawBytes resends whatever was last passed to
        /// SendRawBytes(byte[]). The array is held by reference, so changes the caller makes to it
        /// before dispatch are what get sent.
        /// </summary>
        private byte[] sendRawBytes = null;
        /// <summary>
        /// The prodTest fields are shared by TxBurst, Slave, Master and RxBurst. Each call
        /// overwrites them, so when two of these requests are pending together both handlers see
        /// the set written last.
        /// </summary>
        private byte[] prodTest_bluetoothAddress = null;
        /// <summary>
        /// Handlers read elements 0 to 4, so the array needs at least five entries; a shorter one
        /// throws IndexOutOfRangeException inside the handler's try and is logged.
        /// </summary>
        private int[] prodTest_channel = null;
        private int prodTest_packetType = 0;
        private int prodTest_payloadLength = 0;
        private byte prodTest_lTAddress = 0x00;
        private byte prodTest_powerLevel = 0x00;
        private bool prodTest_whitening = false;
        /// <summary>
        /// Only TxBurst and RxBurst write the two hopping fields; Slave and Master leave them
        /// untouched and their handlers turn hopping off regardless.
        /// </summary>
        private bool prodTest_hoppingMode = false;
        private int prodTest_connectionChannel = 0;
        private int prodTest_transmitPattern = 0;
        /// <summary>
        /// Parameters of TxContinuous, kept apart from the burst fields so a continuous request
        /// does not disturb a pending burst request.
        /// </summary>
        private int prodTest_continuouspower = 0;
        private int prodTest_continuouschannel = 0;
        private int prodTest_tranmitType = 0;
        private byte prodTest_patternlength = 0;
        /// <summary>
        /// Held as long but narrowed to uint when the packet is built, so only the low 32 bits
        /// reach the controller.
        /// </summary>
        private long prodTest_pattern = 0;

        //Le ProdTest
        private ManualResetEvent leProdTest_TranmitterTestEvent = new ManualResetEvent(false);
        private ManualResetEvent leProdTest_EnhancedTranmitterTestEvent = new ManualResetEvent(false);
        private ManualResetEvent leProdTest_ReceiverTestEvent = new ManualResetEvent(false);
        private ManualResetEvent leProdTest_EnhancedReceiverTestEvent = new ManualResetEvent(false);
        private ManualResetEvent leProdTest_LETestEndEvent = new ManualResetEvent(false);
        private ManualResetEvent leProdTest_ContinuousTxTestEvent = new ManualResetEvent(false);
        /// <summary>
        /// LE test channels are stored already converted from MHz by the request methods, so the
        /// starter methods copy them into the packets unchanged.
        /// </summary>
        private uint leProdTest_LeTx_Channel = 0;
        /// <summary>
        /// Starts at 1; every LeTxTest call overwrites it before signalling its event.
        /// </summary>
        private uint leProdTest_LeTx_TestDataLength = 1;
        private uint leProdTest_LeTx_PacketPayload = 0;
        private uint leProdTest_LeEnhancedTx_TxChannel = 0;
        private uint leProdTest_LeEnhancedTx_TestDataLength = 1;
        private uint leProdTest_LeEnhancedTx_PacketPayload = 0;
        private uint leProdTest_LeEnhancedTx_Phy = 0;
        private uint leProdTest_LeRx_Channel = 0;
        private uint leProdTest_LeEnhancedRx_RxChannel = 0;
        private uint leProdTest_LeEnhancedRx_Phy = 0;
        private uint leProdTest_LeEnhancedRx_ModulationIndex = 0;
        private uint leProdTest_ContinuousTxTest_ChannelNumber = 0;
        private uint leProdTest_ContinuousTxTest_TransmitOutputPower = 0;
        private uint leProdTest_ContinuousTxTest_TransmitType = 0;
        private uint leProdTest_ContinuousTxTest_PatternLength = 1;
        private uint leProdTest_ContinuousTxTest_BitPattern = 0;

        /// <summary>
        /// EIR request fields; Run passes them to ExtendedInquiryResponseHandler as arguments at
        /// dispatch.
        /// </summary>
        private uint fecRequired = 0;
        private byte[] extendedInquiryResponse = null;
        /// <summary>
        /// Authentication and encryption settings stored by
        /// WriteAuthenticationAndEncryptionParameters; the three simple-pairing values are only
        /// sent when the last features read reported Secure Simple Pairing as supported.
        /// </summary>
        private uint authenticationEnable = 0;
        private uint encryptionMode = 0;
        private uint simplePairingMode = 0;
        private uint simplePairingDebugMode = 0;
        private uint secureConnectionsHostSupport = 0;
        /// <summary>
        /// Remote address that both the keypress notifications and the passkey reply are addressed
        /// to.
        /// </summary>
        private ulong simplePairingBdAddr = 0;
        /// <summary>
        /// Written by WriteHoldModeActivity and also by StartupCommandsHandler from the host
        /// options, so the most recent of the two writes is what a later hold-mode dispatch sends.
        /// </summary>
        private uint holdModeActivity = 7;
        /// <summary>
        /// Last ACL connection handle named by a request. The ACL worker handlers read it at
        /// dispatch, so a request for another connection made before dispatch redirects a pending
        /// one.
        /// </summary>
        private int connectionhandler;
        /// <summary>
        /// ISO counterpart: the last handle named by StartISODataTransfer, StartISODataReceive or
        /// the parameterised StopRemoteIsoDataTransfer, read by the ISO handlers at dispatch.
        /// </summary>
        private int cisConnectionhandler;

        /// <summary>
        /// Script name and folder stored by StartDefaultScript and handed to the scripter by
        /// RunScriptHandler.
        /// </summary>
        private string scriptFileName = null;
        private string scriptFileLocation = null;
        private CombinedScripter combinedScripter = null;
        /// <summary>
        /// Replaced by the features read in StartupCommandsHandler, StartupCommandsLEOnlyHandler or
        /// LocalSupportedFeaturesHandler; AuthenticationAndEncryptionHandler consults it to decide
        /// whether the simple-pairing writes are sent.
        /// </summary>
        protected SupportedFeaturesEnumCollection localSupportedFeatures = new SupportedFeaturesEnumCollection();
        /// <summary>
        /// Controller buffer figures filled by the buffer-size reads. StartupEventHandler reports
        /// them, and only the two ACL buffer counts are handed to the buffer handler through
        /// SetAclBuffers; until a read succeeds they stay zero.
        /// </summary>
        protected int localACLPacketLength = 0;
        protected int localSCOPacketLength = 0;
        protected int localACLBufferSize = 0;
        protected int localSCOBufferSize = 0;
        protected int leLocalACLBufferSize = 0;
        /// <summary>
        /// Values used for ISO transfers until LeReadBufferSize_V2 succeeds; a failed read leaves
        /// the previous values, so these defaults of 256 bytes and 8 buffers apply when no read
        /// ever succeeded.
        /// </summary>
        protected int leLocalISOPacketLength = 256;
        protected int leLocalISOBufferSize = 8;
        /// <summary>
        /// Twelve uppercase hex digits written by the BD address reads; null until one of them
        /// succeeds.
        /// </summary>
        protected string localBDAddress = null;
        /// <summary>
        /// Built one character per list element in BDAddrssAndVersionHandler; BDAddressHandler
        /// reports whatever an earlier read left here, or null.
        /// </summary>
        protected string localApplicationInfo = null;

        // control display of logs
        bool conciseLog = false;

        /// <summary>
        /// Stored by StartupCommands and read only by StartupCommandsHandler for the pairing,
        /// security, hold-mode and FEC settings.
        /// </summary>
        LocalHostDefaultOption btHostOptions;

        /// <summary>
        /// Scan enable value stored by StartupCommands and written last in the classic start-up
        /// sequence.
        /// </summary>
        WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnable;

        /// <summary>
        /// HostBringup parameters, read by Run when hostBringupEvent is dispatched.
        /// </summary>
        private string hostBringupPortName = null;
        private int hostBringupInitialDataRate = 0;
        private int hostBringupFinalDataRate = 0;
        private bool hostBringupSendWakeByte = false;
        private Handshake hostBringupInitialFlowControl = Handshake.None;
        private Handshake hostBringupFinalFlowControl = Handshake.None;
        private ProtocolHCI.SleepModeState hostBringupSleepMode = ProtocolHCI.SleepModeState.NONE;
        private bool hostBringupLoadNVMasBIN = false;
        /// <summary>
        /// Set by WriteNvm and PatchFirmware and reused by HostBringupHandler, which has no
        /// check-skipping parameter of its own.
        /// </summary>
        private bool skipNVMResponseChecks;
        private bool skipPatchResponseChecks;
        private bool elfDebugDownload;
        /// <summary>
        /// Stored by PatchFirmware and read directly from the field by PatchFirmwareHandler on the
        /// ELF path.
        /// </summary>
        private uint elfPatchConfig;
        private ProtocolHCI.SleepModeState bringupSleepMode;
        private bool convertNvmToBin;
        /// <summary>
        /// Last values passed to SetDecodePacket; Run forwards them to btAPI when
        /// setDecodePacketEvent is dispatched.
        /// </summary>
        private bool decodePacket = true;
        private bool packetResponse = true;
        /// <summary>
        /// Milliseconds each ReceiveAll waits for a command's responses. It is copied into a sender
        /// when the sender is created and again when a transfer is started, so a later change does
        /// not reach an existing sender until its next start.
        /// </summary>
        private int eventTimeout = 2000;

        /// <summary>
        /// Holds per-connection ACL queues and the controller buffer counts; created in the
        /// constructor and shared by every AclDataSender it supplies a queue to.
        /// </summary>
        private AclDataBufferHandler aclDataBufferHandler;
        /// <summary>
        /// Keyed by connection handle. Both sender dictionaries are locked for every lookup and
        /// change, and the sender methods are called after the lock is released, so other threads
        /// can look up senders while a sender works.
        /// </summary>
        private readonly Dictionary<int, AclDataSender> connectionHandlerAclDataSenders = new Dictionary<int, AclDataSender>();
        private readonly Dictionary<int, IsoDataSender> connectionHandlerIsoDataSenders = new Dictionary<int, IsoDataSender>();
        /// <summary>
        /// Passed to every sender and queue this class creates.
        /// </summary>
        private SpecificPacketNotifier specificPacketNotifier;
        /// <summary>
        /// Setup packet the ISO handlers send. StartISODataTransfer and StartISODataReceive replace
        /// it with the caller's packet; if neither has run, the packet is sent as its default
        /// constructor left it.
        /// </summary>
        LeSetupIsoDataPath LeSetupIsoDataPathPacket = new LeSetupIsoDataPath();

        /// <summary>
        /// Progress events re-raised from the per-connection senders with this worker as the sender
        /// argument.
        /// </summary>
        public event DataTransferTransmitHandler TransmitDataTransferHandler;
        public event FileTransferTransmitHandler TransmitFileTransferHandler;
        public event StartupCommandsEventHandler StartupEventHandler;
        public event IsoDataTransferTransmitHandler TransmitIsoDataTransferHandler;
        /// <summary>
        /// Publishes a passkey from any thread. Taking the same lock as the fallback in
        /// SendPasskeyHandler means a value set here is either seen by that fallback's sentinel
        /// check or arrives after it, never overwritten mid-check.
        /// </summary>
        public static uint Passkey { set { lock (passkeyAvailable) { passkey = value; passkeyAvailable.Set(); } } }
        /// <summary>
        /// Read when senders are created or started; changing it does not affect a sender already
        /// configured.
        /// </summary>
        public int EventTimeout
        {
            set { eventTimeout = value; }
            get { return eventTimeout; }
        }

        /// <summary>
        /// Stores the transport and notifier and builds the ACL buffer handler, handing it the
        /// inherited shutdownThreadEvent.
        /// </summary>
        public BTMainWorkerThread(Logger logger, BTAPI btAPI, SpecificPacketNotifier specificPacketNotifier)
            : base(logger)
        {
            this.btAPI = btAPI;
            this.specificPacketNotifier = specificPacketNotifier;
            this.aclDataBufferHandler = new AclDataBufferHandler(this.specificPacketNotifier, this.btAPI, shutdownThreadEvent);
        }

        /// <summary>
        /// Creates or reuses the sender for the handle, names the file on it, then signals. On the
        /// worker, StartFileTransferHandler pushes the buffer counts and starts the file transfer
        /// for the handle stored in connectionhandler here.
        /// </summary>
        public void ACLDataFileTransfer(int connectionHandler, string filename, bool isBTConnection)
        {
            connectionhandler = connectionHandler;
            AclDataSender sender = GetAclDataSender(connectionHandler, isBTConnection);
            sender.DataFileName = filename;
            this.ACLDataFileTransferEvent.Set();
        }

        /// <summary>
        /// Works only for a connection whose sender already exists, made by StartDataTransfer or
        /// ACLDataFileTransfer; otherwise it returns without signalling. The file name is stored on
        /// the sender, and the handler reads it back under the same lock.
        /// </summary>
        public void ACLDataPacketTransferViaFile(int connectionHandler, string filename)
        {
            lock (connectionHandlerAclDataSenders)
            {
                this.connectionhandler = connectionHandler;
                if (!this.connectionHandlerAclDataSenders.ContainsKey(this.connectionhandler))
                    return;
                this.connectionHandlerAclDataSenders[connectionHandler].DataFileName = filename;
            }
            this.ACLDataPacketTransferViaFileEvent.Set();
        }

        /// <summary>
        /// Stores the NVM request and signals. On dispatch the handler writes the file and, unless
        /// response checks are skipped, reads back the BD address and version.
        /// </summary>
        public void WriteNvm(string filename, bool skipResponseChecks, ProtocolHCI.SleepModeState sleepMode = ProtocolHCI.SleepModeState.NONE, bool convertNvmToBin = false)
        {
            this.nvmFilename = filename;
            this.skipNVMResponseChecks = skipResponseChecks;
            this.bringupSleepMode = sleepMode;
            this.convertNvmToBin = convertNvmToBin;
            this.writeNvmEvent.Set();
        }

        /// <summary>
        /// Converts by member name: Enum.Parse maps the name of the ConnectionSpecificProtocolInfo
        /// value onto ProtocolHCI.SleepModeState and throws ArgumentException if that enum has no
        /// member of that name.
        /// </summary>
        public void WriteNvm(string filename, bool skipResponseChecks, ConnectionSpecificProtocolInfo.SleepModeState sleepMode = ConnectionSpecificProtocolInfo.SleepModeState.NONE, bool convertNvmToBin = false)
        {
            ProtocolHCI.SleepModeState convertedSleepMode = (ProtocolHCI.SleepModeState)Enum.Parse(typeof(ProtocolHCI.SleepModeState), sleepMode.ToString());
            WriteNvm(filename, skipResponseChecks, convertedSleepMode, convertNvmToBin);
        }

        /// <summary>
        /// Stores the buffer and signals; the handler sends it with btAPI.Send and logs any
        /// exception.
        /// </summary>
        public void SendRawBytes(byte[] rawBytes)
        {
            this.sendRawBytes = rawBytes;
            this.sendRawBytesEvent.Set();
        }

        /// <summary>
        /// The extension of filename decides the patch routine at dispatch time. elfPatchConfig is
        /// only used when the file turns out to be ELF.
        /// </summary>
        public void PatchFirmware(string filename, bool skipResponseChecks, bool elfDebugDownload, uint elfPatchConfig)
        {
            this.patchFilename = filename;
            this.skipPatchResponseChecks = skipResponseChecks;
            this.elfDebugDownload = elfDebugDownload;
            this.elfPatchConfig = elfPatchConfig;
            this.patchFirmwareEvent.Set();
        }

        /// <summary>
        /// On dispatch the handler reads the BD address and application version and raises
        /// StartupEventHandler with both.
        /// </summary>
        public void ReadBDAddressAndVersion()
        {
            bdAddressAndVersionEvent.Set();
        }

        /// <summary>
        /// Lighter variant: only the address is read, and the version string from an earlier read
        /// is reported unchanged.
        /// </summary>
        public void ReadBDAddress()
        {
            bdAddressEvent.Set();
        }

        /// <summary>
        /// Refreshes localSupportedFeatures, which later decides whether the simple-pairing writes
        /// are sent.
        /// </summary>
        public void ReadLocalSupportedFeatures()
        {
            localSupportedFeaturesEvent.Set();
        }
        public void ReadAllBufferSizes()
        {
            readAllBufferSizesEvent.Set();
        }

        /// <summary>
        /// Public, so it can run on a caller's thread as well as from readAllBufferSizesEvent. It
        /// reads the classic buffer sizes, then the LE ACL buffer count, hands both ACL counts to
        /// the buffer handler and raises StartupEventHandler with null address and version. A
        /// failure at any step is logged, and fields not yet reached keep their earlier values.
        /// </summary>
        public void ReadAllBufferSizesHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            // Startup comes before the first Send and Shutdown sits in finally, so the receiver is
            // released on every path, including failed reads.
            dataReceiver.Startup();
            try
            {
                ReadBufferSize readBufferSizePacket = new ReadBufferSize();
                btAPI.Send(readBufferSizePacket); //Getting the ACL Packet Length, ACL Buffer Size, SCO Packet Length and SCO Buffer Size values
                List<PacketBase> responses = dataReceiver.ReceiveAll(readBufferSizePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadBufferSize commandCompleteForReadBufferSizePacket = (CommandCompleteForReadBufferSize)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadBufferSize), responses);
                // CheckStatusForPacket returns false only when the response has no Status field;
                // an error status is logged there but does not stop this sequence.
                bool success = CheckStatusForPacket(commandCompleteForReadBufferSizePacket, readBufferSizePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read buffer size fails.");
                }
                localACLPacketLength = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcAclDataPacketLength);
                localSCOPacketLength = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcSynchronousDataPacketLength);
                localACLBufferSize = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcTotalNumAclDataPackets);
                localSCOBufferSize = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcTotalNumSynchronousDataPackets);
                LeReadBufferSize leReadBufferSizePacket = new LeReadBufferSize();
                btAPI.Send(leReadBufferSizePacket); //Getting the LE ACL Buffer Size
                responses = dataReceiver.ReceiveAll(leReadBufferSizePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeReadBufferSize commandCompleteForLeReadBufferSizePacket = (CommandCompleteForLeReadBufferSize)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeReadBufferSize), responses);
                success = CheckStatusForPacket(commandCompleteForLeReadBufferSizePacket, leReadBufferSizePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read LE buffer size fails.");
                }
                leLocalACLBufferSize = Convert.ToInt32(commandCompleteForLeReadBufferSizePacket.UserFields.HcTotalNumLeDataPackets);
                // Only the ACL counts go to the buffer handler; the SCO figures are just stored
                // and reported.
                aclDataBufferHandler.SetAclBuffers(localACLBufferSize, leLocalACLBufferSize);
                if (StartupEventHandler != null)
                {
                    StartupEventHandler(this, localACLPacketLength, localSCOPacketLength, localACLBufferSize, localSCOBufferSize, null, null, leLocalACLBufferSize);
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to read buffer size. " + ex));
            }
            finally
            {
                dataReceiver.Shutdown();
            }

        }

        /// <summary>
        /// RunScriptHandler hands these two values to the scripter set through SetCombinedScripter.
        /// </summary>
        public void StartDefaultScript(string scriptFileName, string scriptFileLocation)
        {
            this.scriptFileName = scriptFileName;
            this.scriptFileLocation = scriptFileLocation;
            this.scriptEvent.Set();
        }
        /// <summary>
        /// Stores a TX burst request. When hoppingMode is true the handler turns hopping on and
        /// replaces Channel[0] with connectionChannel in the packet.
        /// </summary>
        public void TxBurst(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern, bool hoppingMode = false, int connectionChannel = 0)
        {
            this.prodTest_bluetoothAddress = BluetoothAddress;
            this.prodTest_channel = Channel;
            this.prodTest_packetType = PacketType;
            this.prodTest_payloadLength = PayloadLength;
            this.prodTest_lTAddress = LTAddress;
            this.prodTest_powerLevel = PowerLevel;
            this.prodTest_whitening = Whitening;
            this.prodTest_transmitPattern = TransmitPattern;
            this.prodTest_hoppingMode = hoppingMode;
            this.prodTest_connectionChannel = connectionChannel;
            this.prodTest_TxBurstEvent.Set();
        }

        /// <summary>
        /// Stores the shared burst fields and signals; the slave handler always sends hopping off
        /// and leaves the hopping fields untouched.
        /// </summary>
        public void Slave(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern)
        {
            this.prodTest_bluetoothAddress = BluetoothAddress;
            this.prodTest_channel = Channel;
            this.prodTest_packetType = PacketType;
            this.prodTest_payloadLength = PayloadLength;
            this.prodTest_lTAddress = LTAddress;
            this.prodTest_powerLevel = PowerLevel;
            this.prodTest_whitening = Whitening;
            this.prodTest_transmitPattern = TransmitPattern;
            this.prodTest_SlaveEvent.Set();
        }

        /// <summary>
        /// Same as Slave but dispatched to the master handler.
        /// </summary>
        public void Master(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern)
        {
            this.prodTest_bluetoothAddress = BluetoothAddress;
            this.prodTest_channel = Channel;
            this.prodTest_packetType = PacketType;
            this.prodTest_payloadLength = PayloadLength;
            this.prodTest_lTAddress = LTAddress;
            this.prodTest_powerLevel = PowerLevel;
            this.prodTest_whitening = Whitening;
            this.prodTest_transmitPattern = TransmitPattern;
            this.prodTest_MasterEvent.Set();
        }

        /// <summary>
        /// Stores the continuous-transmit parameters in their own fields and signals.
        /// </summary>
        public void TxContinuous(int Power, int Channel, int TranmitType, byte Patternlength, long Pattern)
        {
            this.prodTest_continuouspower = Power;
            this.prodTest_continuouschannel = Channel;
            this.prodTest_tranmitType = TranmitType;
            this.prodTest_patternlength = Patternlength;
            this.prodTest_pattern = Pattern;
            this.prodTest_TXContinuousEvent.Set();
        }
        /// <summary>
        /// Same fields as TxBurst, including the hopping option, dispatched to the RX burst
        /// handler.
        /// </summary>
        public void RxBurst(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern, bool hoppingMode = false, int connectionChannel = 0)
        {
            this.prodTest_bluetoothAddress = BluetoothAddress;
            this.prodTest_channel = Channel;
            this.prodTest_packetType = PacketType;
            this.prodTest_payloadLength = PayloadLength;
            this.prodTest_lTAddress = LTAddress;
            this.prodTest_powerLevel = PowerLevel;
            this.prodTest_whitening = Whitening;
            this.prodTest_transmitPattern = TransmitPattern;
            this.prodTest_hoppingMode = hoppingMode;
            this.prodTest_connectionChannel = connectionChannel;
            this.prodTest_RxBurstEvent.Set();
        }

        /// <summary>
        /// Converts a frequency in MHz to an LE channel index with (frequency - 2402) / 2: 2402
        /// gives 0, 2440 gives 19 and 2480 gives 39. Integer division drops a remainder, so 2403
        /// also gives 0.
        /// </summary>
        public void LeTxTest(uint frequency, uint testDataLength, uint packetPayload)
        {
            this.leProdTest_LeTx_Channel = (frequency - 2402) / 2;
            this.leProdTest_LeTx_TestDataLength = testDataLength;
            this.leProdTest_LeTx_PacketPayload = packetPayload;
            this.leProdTest_TranmitterTestEvent.Set();
        }

        /// <summary>
        /// Same MHz-to-channel conversion as LeTxTest; the PHY value is passed through unchanged.
        /// </summary>
        public void LeEnhancedTxTest(uint frequency, uint testDataLength, uint packetPayload, uint phy)
        {
            this.leProdTest_LeEnhancedTx_TxChannel = (frequency - 2402) / 2;
            this.leProdTest_LeEnhancedTx_TestDataLength = testDataLength;
            this.leProdTest_LeEnhancedTx_PacketPayload = packetPayload;
            this.leProdTest_LeEnhancedTx_Phy = phy;
            this.leProdTest_EnhancedTranmitterTestEvent.Set();
        }

        /// <summary>
        /// Same conversion for the receive test; 2426 MHz gives channel 12.
        /// </summary>
        public void LeRxTest(uint frequency)
        {
            this.leProdTest_LeRx_Channel = (frequency - 2402) / 2;
            this.leProdTest_ReceiverTestEvent.Set();
        }

        /// <summary>
        /// Same conversion; the PHY and modulation index are passed through unchanged.
        /// </summary>
        public void LeEnhancedRxTest(uint frequency, uint phy, uint modulationIndex)
        {
            this.leProdTest_LeEnhancedRx_RxChannel = (frequency - 2402) / 2;
            this.leProdTest_LeEnhancedRx_Phy = phy;
            this.leProdTest_LeEnhancedRx_ModulationIndex = modulationIndex;
            this.leProdTest_EnhancedReceiverTestEvent.Set();
        }

        /// <summary>
        /// Only signals; the starter sends an LE Test End packet with no parameters.
        /// </summary>
        public void LeTestEnd()
        {
            this.leProdTest_LETestEndEvent.Set();
        }

        /// <summary>
        /// Same MHz-to-channel conversion; power, type, pattern length and bit pattern are stored
        /// as given.
        /// </summary>
        public void LeContinuousTxTest(uint frequency, uint txPower, uint transmitType, uint patternLength, uint bitPattern)
        {
            this.leProdTest_ContinuousTxTest_ChannelNumber = (frequency - 2402) / 2;
            this.leProdTest_ContinuousTxTest_TransmitOutputPower = txPower;
            this.leProdTest_ContinuousTxTest_TransmitType = transmitType;
            this.leProdTest_ContinuousTxTest_PatternLength = patternLength;
            this.leProdTest_ContinuousTxTest_BitPattern = bitPattern;
            this.leProdTest_ContinuousTxTestEvent.Set();
        }

        /// <summary>
        /// The handler sends HCI Reset without waiting for a response; the start-up handlers send
        /// their own reset and check its command complete.
        /// </summary>
        public void Reset()
        {
            this.hciResetEvent.Set();
        }

        /// <summary>
        /// Re-signals without new data, so the last buffer passed to SendRawBytes(byte[]) is sent
        /// again.
        /// </summary>
        public void SendRawBytes()
        {
            this.sendRawBytesEvent.Set();
        }

        /// <summary>
        /// The handler waits for one stats packet and reports it through GetRxStatsEventHandler.
        /// </summary>
        public void GetRxStats()
        {
            this.prodTest_GetRxStatsEvent.Set();
        }

        /// <summary>
        /// Stores the raw EIR bytes; the handler unpacks them into length, type and data
        /// sub-fields.
        /// </summary>
        public void WriteExtendedInquiryResponse(uint fecRequired, byte[] extendedInquiryResponse)
        {
            this.fecRequired = fecRequired;
            this.extendedInquiryResponse = extendedInquiryResponse;
            this.extendedInquiryResponseEvent.Set();
        }

        /// <summary>
        /// Stores the five settings and signals; the handler sends them as separate commands in a
        /// fixed order.
        /// </summary>
        public void WriteAuthenticationAndEncryptionParameters(uint authenticationEnable, uint encryptionMode, uint simplePairingMode, uint simplePairingDebugMode, uint secureConnectionsHostSupport)
        {
            this.authenticationEnable = authenticationEnable;
            this.encryptionMode = encryptionMode;
            this.simplePairingMode = simplePairingMode;
            this.simplePairingDebugMode = simplePairingDebugMode;
            this.secureConnectionsHostSupport = secureConnectionsHostSupport;
            this.authenticationAndEncryptionEvent.Set();
        }

        /// <summary>
        /// Starts the passkey reply for one remote address. The passkey itself comes from the
        /// static Passkey setter, which may run before dispatch or during the first two seconds of
        /// it; after that a random passkey is used.
        /// </summary>
        public void SendPasskey(ulong bdAddr)
        {
            this.simplePairingBdAddr = bdAddr;
            this.sendPasskeyEvent.Set();
        }

        /// <summary>
        /// The value is sent as given by the handler; StartupCommandsHandler may overwrite the same
        /// field with a value built from host options.
        /// </summary>
        public void WriteHoldModeActivity(uint holdModeActivity)
        {
            this.holdModeActivity = holdModeActivity;
            this.holdModeActivityEvent.Set();
        }

        /// <summary>
        /// Configures the sender for one connection on the calling thread and signals the worker,
        /// which then calls StartDataTransferHandler for connectionhandler. Only the handle is
        /// queued, so a second call for another connection before dispatch starts only the second;
        /// the first keeps its sender and settings but is not started. Counters are zeroed and
        /// SendLastPacket is set on every call.
        /// </summary>
        public void StartDataTransfer(int connectionHandle, int l2CAPMaxLength, int channelID, int maxACLLength, bool cycleL2CAPSizeEnable, bool l2CAPSequenceNumberingEnable, int dataPattern, bool sequentialDataPatternEnable, bool checkReceiveDataIntegrityEnable, bool continuousDataEnable, int numberofL2CAPPackets, int packetDelay, int startDelay, uint data, bool flushEnable, bool nonFlushEnable, bool bothEnable, bool isBTConnection)
        {
            connectionhandler = connectionHandle;
            // Buffer counts are pushed again on each start, using whatever the last buffer-size
            // read stored, or zero when none has run.
            aclDataBufferHandler.SetAclBuffers(localACLBufferSize, leLocalACLBufferSize);
            AclDataSender sender = GetAclDataSender(connectionHandle, isBTConnection);
            sender.EventTimeout = this.eventTimeout;
            sender.ChannelId = channelID;
            sender.MaxACLLength = maxACLLength;
            sender.CycleL2CAPSizeEnable = cycleL2CAPSizeEnable;
            sender.L2CAPSequenceNumberingEnable = l2CAPSequenceNumberingEnable;
            sender.DataPattern = dataPattern;
            sender.SequentialDataPatternEnable = sequentialDataPatternEnable;
            sender.CheckReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            sender.ContinuousDataEnable = continuousDataEnable;
            sender.NumberOfL2CAPPackets = numberofL2CAPPackets;
            sender.PacketDelay = packetDelay;
            sender.StartDelay = startDelay;
            sender.FlushEnable = flushEnable;
            sender.NonFlushEnable = nonFlushEnable;
            sender.BothEnable = bothEnable;
            sender.SendLastPacket = true;
            sender.TransmitL2CAPByteCount = 0;
            sender.TransmitL2CAPPktCount = 0;
            sender.TransmitHCIByteCount = 0;
            // With l2CAPMaxLength 1021 the sender is given 1017.
            sender.L2CAPMaxLength = l2CAPMaxLength - 4;// the bt stack internally appends 4 bytes of header length. So substract it from original l2cap max length
            this.dataTransferStartEvent.Set();
        }

        /// <summary>
        /// Returns the existing sender for the handle or builds a new one: registers the handle
        /// with the buffer handler, takes its queue, subscribes to the sender's progress events and
        /// stores it. isBTConnection only matters on first creation; a later call with the other
        /// flag returns the existing sender unchanged.
        /// </summary>
        private AclDataSender GetAclDataSender(int connectionHandle, bool isBTConnection)
        {
            lock (connectionHandlerAclDataSenders)
            {
                if (connectionHandlerAclDataSenders.ContainsKey(connectionHandle))
                    return connectionHandlerAclDataSenders[connectionHandle];
            }

            // The connection is registered as classic or LE with the buffer handler before its
            // queue is requested from it.
            if (isBTConnection)
                aclDataBufferHandler.AddBTConnection(connectionHandle);
            else
                aclDataBufferHandler.AddLEConnection(connectionHandle);

            ACLDataQueue aclDataQueue = aclDataBufferHandler.GetAclDataQueue(connectionHandle);
            AclDataSender sender = new AclDataSender(specificPacketNotifier, btAPI, connectionHandle, logger, aclDataQueue);
            // Progress events are routed through this object so subscribers receive the worker,
            // not the individual sender, as the event source.
            sender.TransmitDataTransferHandler += new DataTransferTransmitHandler(OnHelperTransmitDataTransferHandler);
            sender.TransmitFileTransferHandler += new FileTransferTransmitHandler(OnHelperTransmitFileTransferHandler);
            sender.EventTimeout = this.eventTimeout;

            // Assignment through the indexer stores the entry without throwing when the key is
            // already present, unlike Dictionary.Add.
            lock (connectionHandlerAclDataSenders)
                connectionHandlerAclDataSenders[connectionHandle] = sender;

            return sender;
        }

        /// <summary>
        /// Unlike the ACL path, the ISO queue is built here and not taken from the buffer handler;
        /// its buffer size is set later in StartISODataTransferHandler from the V2 read.
        /// </summary>
        private IsoDataSender GetIsoDataSender(int cisConnectionHandle)
        {
            lock (connectionHandlerIsoDataSenders)
            {
                if (connectionHandlerIsoDataSenders.ContainsKey(cisConnectionHandle))
                    return connectionHandlerIsoDataSenders[cisConnectionHandle];
            }

            ISODataQueue IsoDataQueue = new ISODataQueue(cisConnectionHandle, specificPacketNotifier, btAPI, null);
            IsoDataSender sender = new IsoDataSender(specificPacketNotifier, btAPI, cisConnectionHandle, logger, IsoDataQueue);
            sender.TransmitIsoDataTransferHandler += new DataTransferTransmitHandler(OnHelperTransmitIsoDataTransferHandler);
            sender.EventTimeout = eventTimeout;

            lock (connectionHandlerIsoDataSenders)
                connectionHandlerIsoDataSenders[cisConnectionHandle] = sender;

            return sender;
        }

        /// <summary>
        /// Forwards ISO progress with this worker as the sender; nothing is raised when no one has
        /// subscribed.
        /// </summary>
        private void OnHelperTransmitIsoDataTransferHandler(object sender, int connectionHandle, double transmitSduByteCount, double transmitSduPktCount, double transmitHCIByteCount, int currentAvailableBufferCount, int maximumBufferAvailable)
        {
            if(TransmitIsoDataTransferHandler != null)
            {
                this.TransmitIsoDataTransferHandler(this, connectionHandle, transmitSduByteCount, transmitSduPktCount, transmitHCIByteCount, currentAvailableBufferCount, maximumBufferAvailable);

            }
        }
        /// <summary>
        /// Unregisters the handle from the buffer handler, detaches both progress handlers and
        /// drops the sender. An unknown handle returns at once, so a second call for the same
        /// handle does nothing.
        /// </summary>
        private void RemoveAclDataSender(int connectionHandle)
        {
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionHandle))
                    return;
                aclDataBufferHandler.RemoveConnection(connectionHandle);
                AclDataSender sender = connectionHandlerAclDataSenders[connectionHandle];
                // Removing with a new delegate instance works because delegate equality compares
                // target and method, so this detaches exactly the handlers added in
                // GetAclDataSender.
                sender.TransmitDataTransferHandler -= new DataTransferTransmitHandler(OnHelperTransmitDataTransferHandler);
                sender.TransmitFileTransferHandler -= new FileTransferTransmitHandler(OnHelperTransmitFileTransferHandler);
                connectionHandlerAclDataSenders.Remove(connectionHandle);
            }
        }

        /// <summary>
        /// Same as the ACL version, except there is no buffer handler registration to undo.
        /// </summary>
        private void RemoveIsoDataSender(int cisConnectionHandle)
        {
            lock (connectionHandlerIsoDataSenders)
            {
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionHandle))
                    return;
                IsoDataSender sender = connectionHandlerIsoDataSenders[cisConnectionHandle];
                sender.TransmitIsoDataTransferHandler -= new DataTransferTransmitHandler(OnHelperTransmitIsoDataTransferHandler);
                connectionHandlerIsoDataSenders.Remove(cisConnectionHandle);
            }
        }

        /// <summary>
        /// Forwards ACL progress with this worker as the sender, passing every counter through
        /// unchanged.
        /// </summary>
        private void OnHelperTransmitDataTransferHandler(object sender, int connectionHandle, double transmitL2CAPByteCount,
                double transmitL2CAPPktCount, double transmitHCIByteCount, int currentAvailableBufferCount, int maximumBufferAvailable)
        {
            if (TransmitDataTransferHandler != null)
            {
                this.TransmitDataTransferHandler(this, connectionHandle, transmitL2CAPByteCount, transmitL2CAPPktCount, transmitHCIByteCount, 
                    currentAvailableBufferCount, maximumBufferAvailable);
            }
        }

        /// <summary>
        /// Forwards file progress as total and sent byte counts for the connection.
        /// </summary>
        private void OnHelperTransmitFileTransferHandler(object sender, int connectionHandle, long totalFileData, long sendFileData)
        {
            if (TransmitFileTransferHandler != null)
            {
                this.TransmitFileTransferHandler(this, connectionHandle, totalFileData, sendFileData);
            }
        }

        /// <summary>
        /// Public and also run by the worker for dataTransferStartEvent. It looks up the sender for
        /// connectionhandler and starts it outside the lock; if the sender was removed before
        /// dispatch it returns silently.
        /// </summary>
        public void StartDataTransferHandler()
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionhandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionhandler];
            }
            sender.StartDataTransferHandler();
        }

        /// <summary>
        /// Runs on the caller's thread: stops the sender, then removes it, which also releases the
        /// connection from the buffer handler. Unknown handles are ignored.
        /// </summary>
        public void StopDataTransfer(int connectionHandler)
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionHandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionHandler];
            }
            sender.StopDataTransfer();
            RemoveAclDataSender(connectionHandler);
        }

        /// <summary>
        /// Stops and removes the ISO sender, then sends LE Remove ISO Data Path for the handle with
        /// direction value 1 instead of the method's default 0, waiting up to eventTimeout for the
        /// reply.
        /// </summary>
        public void StopIsoDataTransfer(int cisConnectionHandler)
        {
            IsoDataSender sender = null;
            lock (connectionHandlerIsoDataSenders)
            {
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionHandler))
                    return;
                sender = connectionHandlerIsoDataSenders[cisConnectionHandler];
            }
            sender.StopIsoDataTransfer();
            RemoveIsoDataSender(cisConnectionHandler);
            LERemoveIsoDataPathCommand(cisConnectionHandler, 1);
        }

        /// <summary>
        /// Called from Run when shutdown is signalled. Resetting dataTransferStartEvent first drops
        /// a start still pending. Keys are copied to arrays because the stop methods remove
        /// entries, and changing a Dictionary while enumerating its Keys throws
        /// InvalidOperationException.
        /// </summary>
        public void ShutdownDataTransfer()
        {
            dataTransferStartEvent.Reset();
            int[] connectionHandlerArray = null;
            lock (connectionHandlerAclDataSenders)
                connectionHandlerArray = connectionHandlerAclDataSenders.Keys.ToArray();
            foreach (int connectionHandle in connectionHandlerArray)
                StopDataTransfer(connectionHandle);

            lock (connectionHandlerIsoDataSenders)
                connectionHandlerArray = connectionHandlerIsoDataSenders.Keys.ToArray();
            foreach (int connectionHandle in connectionHandlerArray)
                StopIsoDataTransfer(connectionHandle);

            // Sent after both loops whether or not any transfer was running.
            btAPI.SendSleepByteAfterDataTransfer();
        }

        /// <summary>
        /// Immediate variant on the caller's thread: clears Start and SendLastPacket, asks the
        /// sender to stop, then removes it. The parameterised overload below defers the stop to the
        /// worker instead.
        /// </summary>
        public void StopRemoteDataTransfer(int connectionHandler)
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionHandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionHandler];
            }
            sender.Start = false;
            sender.SendLastPacket = false;
            sender.StopRemoteDataTransferHandler();
            RemoveAclDataSender(connectionHandler);
        }

        /// <summary>
        /// ISO counterpart of the immediate remote stop; the data path is not removed here, unlike
        /// StopIsoDataTransfer.
        /// </summary>
        public void StopRemoteIsoDataTransfer(int cisConnectionHandler)
        {
            IsoDataSender sender = null;
            lock (connectionHandlerIsoDataSenders)
            {
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionHandler))
                    return;
                sender = connectionHandlerIsoDataSenders[cisConnectionHandler];
            }
            sender.Start = false;
            sender.SendLastPacket = false;
            sender.StopRemoteIsoDataTransferHandler();
            RemoveIsoDataSender(cisConnectionHandler);
        }
        /// <summary>
        /// Stores the remote side's settings on the sender for the handle and signals; the worker's
        /// StopRemoteDataTransferHandler then stops and removes the sender for connectionhandler.
        /// With no sender for the handle nothing is stored or signalled.
        /// </summary>
        public void StopRemoteDataTransfer(int currentBTConnectionHandler, int remoteL2CAPMaxLength, int remoteChannelID, bool remoteCycleL2CAPSizeEnable, 
            bool remoteL2CAPSequenceNumberingEnable, int remoteDataPattern, bool remoteCheckReceiveDataIntegrityEnable)
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                connectionhandler = currentBTConnectionHandler;
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionhandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionhandler];
            }
            sender.RemoteL2CAPMaxLength = remoteL2CAPMaxLength;
            sender.RemoteChannelId = remoteChannelID;
            sender.RemoteCycleL2CAPSizeEnable = remoteCycleL2CAPSizeEnable;
            sender.RemoteL2CAPSequenceNumberingEnable = remoteL2CAPSequenceNumberingEnable;
            sender.RemoteDataPattern = remoteDataPattern;
            sender.RemoteCheckReceiveDataIntegrityEnable = remoteCheckReceiveDataIntegrityEnable;
            this.remoteDataTransferStopEvent.Set();
        }

        /// <summary>
        /// Stores the remote ISO settings on the sender and signals; the worker stops and removes
        /// the sender for cisConnectionhandler.
        /// </summary>
        public void StopRemoteIsoDataTransfer(int currentBTConnectionHandler, int remoteSduMaxLength, int remoteChannelID, bool remoteCycleSduSizeEnable,
            bool remoteSduSequenceNumberingEnable, int remoteDataPattern, bool remoteCheckReceiveDataIntegrityEnable)
        {
            IsoDataSender sender = null;
            lock (connectionHandlerIsoDataSenders)
            {
                cisConnectionhandler = currentBTConnectionHandler;
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionhandler))
                    return;
                sender = connectionHandlerIsoDataSenders[cisConnectionhandler];
            }
            sender.RemoteSduMaxLength = remoteSduMaxLength;
            sender.RemoteSduSequenceNumberingEnable = remoteSduSequenceNumberingEnable;
            sender.RemoteDataPattern = remoteDataPattern;
            sender.RemoteCheckReceiveDataIntegrityEnable = remoteCheckReceiveDataIntegrityEnable;
            this.remoteIsoDataTransferStopEvent.Set();
        }

        /// <summary>
        /// Runs on the worker for isoDataTransferStartEvent: reads the ISO buffer sizes, sets up
        /// the data path with the stored packet, then sizes the sender's queue and starts it. Both
        /// commands catch and log their own failures, so the transfer still starts with the
        /// previous or default sizes when the read failed.
        /// </summary>
        public void StartISODataTransferHandler()
        {
            LeReadBufferSize_V2();
            LESetupIsoDataPathCommand();
            IsoDataSender sender = null;
            lock (connectionHandlerIsoDataSenders)
            {
                // A sender removed before dispatch makes this return after both commands have
                // already been sent.
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionhandler))
                    return;
                sender = connectionHandlerIsoDataSenders[cisConnectionhandler];
            }

            // The sender is given the controller's ISO packet length and its queue the
            // controller's buffer count, both from the read just made.
            sender.MaxISOLengthSupportedByDUT = leLocalISOPacketLength;
            sender.IsoDataQueue.SetBufferSize(leLocalISOBufferSize);

            sender.StartIsoDataTransferHandler();
        }
        /// <summary>
        /// Configures the ISO sender on the calling thread and signals. The setup packet goes into
        /// a shared field, so a StartISODataReceive before dispatch replaces the packet this
        /// transfer will set up.
        /// </summary>
        public void StartISODataTransfer(int cisConnectionHandle, int sduMaxLength, bool sduSequenceNumberingEnable, int dataPattern, bool sequentialDataPatternEnable,
            bool checkReceiveDataIntegrityEnable, bool continuousDataEnable, int numberofSDUPackets, int packetDelay, int startDelay, bool timestampEnable, LeSetupIsoDataPath leSetupIsoDataPath)
        {
            cisConnectionhandler = cisConnectionHandle;
            IsoDataSender sender = GetIsoDataSender(cisConnectionHandle);
            sender.EventTimeout = this.eventTimeout;
            sender.SduSequenceNumberingEnable = sduSequenceNumberingEnable;
            sender.DataPattern = dataPattern;
            sender.SequentialDataPatternEnable = sequentialDataPatternEnable;
            sender.CheckReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            sender.ContinuousDataEnable = continuousDataEnable;
            sender.NumberOfSduPackets = numberofSDUPackets;
            sender.PacketDelay = packetDelay;
            sender.StartDelay = startDelay;
            sender.TimestampEnabled = timestampEnable;
            LeSetupIsoDataPathPacket = leSetupIsoDataPath;
            sender.SendLastPacket = true;
            sender.TransmitSduByteCount = 0;
            sender.TransmitSduPktCount = 0;
            sender.TransmitHCIByteCount = 0;
            sender.SduMaxLength = sduMaxLength;
            this.isoDataTransferStartEvent.Set();
        }

        /// <summary>
        /// Receiving needs only the buffer read and the data path setup; no sender is created or
        /// started for it.
        /// </summary>
        public void StartISOReceiveDataHandler()
        {
            LeReadBufferSize_V2();
            LESetupIsoDataPathCommand();
        }

        /// <summary>
        /// Stores the handle and setup packet and signals; no IsoDataSender is created on this
        /// path.
        /// </summary>
        public void StartISODataReceive(int cisConnectionHandle, LeSetupIsoDataPath leSetupIsoDataPath)
        {
            cisConnectionhandler = cisConnectionHandle;
            LeSetupIsoDataPathPacket = leSetupIsoDataPath;
            this.isoDataReceiveStartEvent.Set();
        }

        /// <summary>
        /// The handler forwards to btAPI.SetAclDataDisplay with no parameters.
        /// </summary>
        public void SetAclLogMode()
        {
            setAclLogModeEvent.Set();
        }

        /// <summary>
        /// Stores the three flags and signals; the worker forwards them to btAPI in one call.
        /// </summary>
        public void SetDecodePacket(bool decodePacket, bool packetResponse, bool conciseLog)
        {
            this.decodePacket = decodePacket;
            this.packetResponse = packetResponse;
            this.conciseLog = conciseLog;
            setDecodePacketEvent.Set();
        }

        /// <summary>
        /// Loops until shutdown. WaitAny returns the lowest index among signalled handles, so
        /// pending requests earlier in the array run first. Handlers run synchronously, so a long
        /// one such as host bringup delays every other request, shutdown included.
        /// </summary>
        protected override void Run()
        {
            // Indicate that the thread is starting and always print this message
            logger.Enqueue(new LogMessage(LogMessageType.INFO, "BT main thread starting"));

            // Handle for each possible event (in priority order)
            ManualResetEvent[] events = new ManualResetEvent[] { writeNvmEvent, patchFirmwareEvent, shutdownThreadEvent, 
                prodTest_TxBurstEvent, prodTest_SlaveEvent, prodTest_MasterEvent, prodTest_TXContinuousEvent, prodTest_RxBurstEvent, hciResetEvent, prodTest_GetRxStatsEvent, 
                ACLDataPacketTransferViaFileEvent, dataTransferStartEvent, isoDataTransferStartEvent, isoDataReceiveStartEvent,
                startupCommandsEvent, startupCommandsLEOnlyEvent, bdAddressAndVersionEvent, bdAddressEvent, localSupportedFeaturesEvent, readAllBufferSizesEvent, scriptEvent,ACLDataFileTransferEvent, remoteDataTransferStopEvent, remoteIsoDataTransferStopEvent,
                sendRawBytesEvent, extendedInquiryResponseEvent, authenticationAndEncryptionEvent, sendPasskeyEvent, holdModeActivityEvent, setDecodePacketEvent, hostBringupEvent, setAclLogModeEvent,
                leProdTest_TranmitterTestEvent, leProdTest_EnhancedTranmitterTestEvent, leProdTest_ReceiverTestEvent, leProdTest_EnhancedReceiverTestEvent, leProdTest_LETestEndEvent, leProdTest_ContinuousTxTestEvent};

            // Continuously execute commands or wait until one is ready
            while (true)
            {
                // Try to handle each event
                int eventIndex = WaitHandle.WaitAny(events);

                // WaitAny accepts at most 64 handles and this array holds 38; a new request event
                // must be added to the array and given a branch here before it can ever be
                // dispatched.
                if (events[eventIndex] == writeNvmEvent)
                {
                    // Handlers read the shared fields at dispatch time. If a request method is
                    // called again before dispatch, only the latest parameters are used.
                    // The reset comes before the handler, so a Set made while the handler runs is
                    // kept and that second request is handled next. This applies to every branch
                    // below.
                    writeNvmEvent.Reset();
                    // When an NVM write and a patch are both pending, the NVM write runs first
                    // because writeNvmEvent has the lower index.
                    WriteNvmHandler(nvmFilename, skipNVMResponseChecks, bringupSleepMode, convertNvmToBin);
                }
                else if (events[eventIndex] == patchFirmwareEvent)
                {
                    patchFirmwareEvent.Reset();
                    // elfDebugDownload is passed as the handler's sendElfPatchConfig argument.
                    PatchFirmwareHandler(patchFilename, skipPatchResponseChecks, elfDebugDownload);
                }
                else if (events[eventIndex] == shutdownThreadEvent)
                {
                    // The shutdown event is not reset because the loop ends here; open ACL and ISO
                    // transfers are stopped before the thread exits.
                    ShutdownDataTransfer();
                    break;
                }
                else if (events[eventIndex] == this.prodTest_TxBurstEvent)
                {
                    this.prodTest_TxBurstEvent.Reset();
                    // All ten burst values are read from the shared fields at this moment, so a
                    // Slave, Master or RxBurst call made before this point changes what is sent.
                    StartTxBurstHandler(this.prodTest_bluetoothAddress, this.prodTest_channel, this.prodTest_packetType, this.prodTest_payloadLength, this.prodTest_lTAddress, this.prodTest_powerLevel, this.prodTest_whitening, this.prodTest_transmitPattern, this.prodTest_hoppingMode, this.prodTest_connectionChannel);
                }
                else if (events[eventIndex] == this.prodTest_SlaveEvent)
                {
                    this.prodTest_SlaveEvent.Reset();
                    StartSlaveHandler(this.prodTest_bluetoothAddress, this.prodTest_channel, this.prodTest_packetType, this.prodTest_payloadLength, this.prodTest_lTAddress, this.prodTest_powerLevel, this.prodTest_whitening, this.prodTest_transmitPattern);
                }
                else if (events[eventIndex] == this.prodTest_MasterEvent)
                {
                    this.prodTest_MasterEvent.Reset();
                    StartMasterHandler(this.prodTest_bluetoothAddress, this.prodTest_channel, this.prodTest_packetType, this.prodTest_payloadLength, this.prodTest_lTAddress, this.prodTest_powerLevel, this.prodTest_whitening, this.prodTest_transmitPattern);
                }
                else if (events[eventIndex] == this.prodTest_TXContinuousEvent)
                {
                    this.prodTest_TXContinuousEvent.Reset();
                    StartTxContinuousHandler(this.prodTest_continuouspower, this.prodTest_continuouschannel, this.prodTest_tranmitType, this.prodTest_patternlength, this.prodTest_pattern);
                }
                else if (events[eventIndex] == this.prodTest_RxBurstEvent)
                {
                    this.prodTest_RxBurstEvent.Reset();
                    StartRxBurstHandler(this.prodTest_bluetoothAddress, this.prodTest_channel, this.prodTest_packetType, this.prodTest_payloadLength, this.prodTest_lTAddress, this.prodTest_powerLevel, this.prodTest_whitening, this.prodTest_transmitPattern, this.prodTest_hoppingMode, this.prodTest_connectionChannel);
                }
                else if (events[eventIndex] == this.hciResetEvent)
                {
                    this.hciResetEvent.Reset();
                    ResetHandler();
                }
                else if (events[eventIndex] == this.prodTest_GetRxStatsEvent)
                {
                    this.prodTest_GetRxStatsEvent.Reset();
                    GetRxStatsHandler();
                }
                else if (events[eventIndex] == this.ACLDataPacketTransferViaFileEvent)
                {
                    this.ACLDataPacketTransferViaFileEvent.Reset();
                    // The file name comes from the sender stored for connectionhandler at this
                    // moment.
                    ACLDataPacketTransferViaFileHandler();
                }
                else if (events[eventIndex] == this.dataTransferStartEvent)
                {
                    this.dataTransferStartEvent.Reset();
                    // Starts whichever connection connectionhandler names now, which is the last
                    // one configured by StartDataTransfer or any other ACL request.
                    StartDataTransferHandler();
                }
                else if (events[eventIndex] == isoDataTransferStartEvent)
                {
                    this.isoDataTransferStartEvent.Reset();
                    StartISODataTransferHandler();
                }
                else if (events[eventIndex] == isoDataReceiveStartEvent)
                {
                    this.isoDataReceiveStartEvent.Reset();
                    StartISOReceiveDataHandler();
                }
                else if (events[eventIndex] == startupCommandsEvent)
                {
                    startupCommandsEvent.Reset();
                    StartupCommandsHandler();
                }
                else if (events[eventIndex] == startupCommandsLEOnlyEvent)
                {
                    startupCommandsLEOnlyEvent.Reset();
                    StartupCommandsLEOnlyHandler();
                }
                else if (events[eventIndex] == bdAddressAndVersionEvent)
                {
                    bdAddressAndVersionEvent.Reset();
                    // The same handler the NVM write calls after a checked write.
                    BDAddrssAndVersionHandler();
                }
                else if (events[eventIndex] == bdAddressEvent)
                {
                    bdAddressEvent.Reset();
                    BDAddressHandler();
                }
                else if (events[eventIndex] == localSupportedFeaturesEvent)
                {
                    localSupportedFeaturesEvent.Reset();
                    LocalSupportedFeaturesHandler();
                }
                else if (events[eventIndex] == readAllBufferSizesEvent)
                {
                    readAllBufferSizesEvent.Reset();
                    ReadAllBufferSizesHandler();
                }
                else if (events[eventIndex] == scriptEvent)
                {
                    scriptEvent.Reset();
                    RunScriptHandler();
                }
                else if (events[eventIndex] == ACLDataFileTransferEvent)
                {
                    ACLDataFileTransferEvent.Reset();
                    StartFileTransferHandler();
                }
                else if (events[eventIndex] == remoteDataTransferStopEvent)
                {
                    remoteDataTransferStopEvent.Reset();
                    StopRemoteDataTransferHandler();
                }
                else if (events[eventIndex] == remoteIsoDataTransferStopEvent)
                {
                    remoteIsoDataTransferStopEvent.Reset();
                    StopRemoteIsoDataTransferHandler();
                }
                else if (events[eventIndex] == sendRawBytesEvent)
                {
                    sendRawBytesEvent.Reset();
                    // Sends the buffer stored last; the parameterless SendRawBytes only re-signals
                    // this event.
                    SendRawBytesHandler(sendRawBytes);
                }
                else if (events[eventIndex] == extendedInquiryResponseEvent)
                {
                    extendedInquiryResponseEvent.Reset();
                    ExtendedInquiryResponseHandler(fecRequired, extendedInquiryResponse);
                }
                else if (events[eventIndex] == authenticationAndEncryptionEvent)
                {
                    authenticationAndEncryptionEvent.Reset();
                    AuthenticationAndEncryptionHandler(authenticationEnable, encryptionMode, simplePairingMode, simplePairingDebugMode, secureConnectionsHostSupport);
                }
                else if (events[eventIndex] == sendPasskeyEvent)
                {
                    sendPasskeyEvent.Reset();
                    SendPasskeyHandler(simplePairingBdAddr);
                }
                else if (events[eventIndex] == holdModeActivityEvent)
                {
                    holdModeActivityEvent.Reset();
                    HoldModeActivityHandler(holdModeActivity);
                }
                else if (events[eventIndex] == setDecodePacketEvent)
                {
                    setDecodePacketEvent.Reset();
                    SetDecodePacketHandler(decodePacket, packetResponse, conciseLog);
                }
                else if (events[eventIndex] == hostBringupEvent)
                {
                    hostBringupEvent.Reset();
                    // Bringup receives patchFilename and nvmFilename, so a PatchFirmware or
                    // WriteNvm call between HostBringup and this dispatch changes which files
                    // bringup loads.
                    HostBringupHandler(hostBringupPortName, hostBringupInitialDataRate, hostBringupFinalDataRate, hostBringupInitialFlowControl, hostBringupFinalFlowControl, hostBringupSendWakeByte, patchFilename, nvmFilename, hostBringupSleepMode, hostBringupLoadNVMasBIN);
                }
                else if (events[eventIndex] == setAclLogModeEvent)
                {
                    setAclLogModeEvent.Reset();
                    SetAclLogModeHandler();
                }
                else if (events[eventIndex] == leProdTest_TranmitterTestEvent)
                {
                    leProdTest_TranmitterTestEvent.Reset();
                    StartLeTransmitterTest();
                }
                else if (events[eventIndex] == leProdTest_EnhancedTranmitterTestEvent)
                {
                    leProdTest_EnhancedTranmitterTestEvent.Reset();
                    StartLeEnhancedTransmitterTest();
                }
                else if (events[eventIndex] == leProdTest_ReceiverTestEvent)
                {
                    leProdTest_ReceiverTestEvent.Reset();
                    StartLeReceiverTest();
                }
                else if (events[eventIndex] == leProdTest_EnhancedReceiverTestEvent)
                {
                    leProdTest_EnhancedReceiverTestEvent.Reset();
                    StartLeEnhancedReceiverTest();
                }
                else if (events[eventIndex] == leProdTest_LETestEndEvent)
                {
                    leProdTest_LETestEndEvent.Reset();
                    StartLeTestEnd();
                }
                else if (events[eventIndex] == leProdTest_ContinuousTxTestEvent)
                {
                    leProdTest_ContinuousTxTestEvent.Reset();
                    StartProdTestLeTxContinuous();
                }
            }

            logger.Enqueue(new LogMessage(LogMessageType.INFO, "BT main thread ending"));
        }

        /// <summary>
        /// Writes the NVM file through btAPI, which fills results; with checks on it then reads
        /// back the BD address and version, which also raises StartupEventHandler. Any exception is
        /// logged and shown in an error box, and the worker loop continues.
        /// </summary>
        private void WriteNvmHandler(string filename, bool skipResponseChecks, ProtocolHCI.SleepModeState sleepMode = ProtocolHCI.SleepModeState.NONE, bool convertNvmToBin = false)
        {
            List<string> results = new List<string>();

            try
            {
                // The read-back below runs only when response checks are on, so a write with
                // skipped checks is not verified.
                btAPI.WriteNVM(filename, skipResponseChecks, sleepMode, convertNvmToBin, results);

                //after success NVM write, perform HCI_BDADDR read API to check if NVM WRITE has written the correct BD_ADDR.
                if (!skipResponseChecks)
                    BDAddrssAndVersionHandler();

                logger.Enqueue(new LogMessage(LogMessageType.INFO, "Finished BT NVM Write"));

                // If needed perform post processing
                if (results != null && results.Count > 0)
                {
                    // Summary lines go through NotifyObserver instead of the Enqueue path used for
                    // the other messages.
                    logger.NotifyObserver(new LogMessage(LogMessageType.QPST, "NVM Write Summary:"));
                    logger.NotifyObserver(new LogMessage(LogMessageType.QPST, results.ToArray()));
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error writing BT NVM!");
            }

        }

        /// <summary>
        /// Picks the patch routine by file extension. The comparison is exact and case-sensitive,
        /// so .IMG or .Tlv falls through to the format error, as does a file with no extension.
        /// sendElfPatchConfig only affects the ELF path.
        /// </summary>
        private void PatchFirmwareHandler(string filename, bool skipResponseChecks, bool sendElfPatchConfig = false)
        {
            try
            {
                if (Path.GetExtension(filename) == ".img")
                {
                    btAPI.PatchFirmware(filename, skipResponseChecks);
                }
                else if (Path.GetExtension(filename) == ".tlv")
                {
                    btAPI.PatchFirmwareTLV(filename, skipResponseChecks);

                }
                else if (Path.GetExtension(filename) == ".elf")
                {
                    // elfPatchConfig is read from the field set by PatchFirmware, not passed in;
                    // bringup uses whatever value the last PatchFirmware call stored.
                    btAPI.PatchFirmwareELF(filename, skipResponseChecks, sendElfPatchConfig, this.elfPatchConfig);
                }
                else
                {
                    throw new Exception("Patch file is not in the correct format.");
                }

            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error writing BT Patch!");
            }
        }

        /// <summary>
        /// Builds and sends one ProdTestTxBurst without waiting for a reply. Whitening becomes 1 or
        /// 0. Failures such as a Channel array shorter than five or an address that does not
        /// convert are logged and raised through ErrEventHandler.
        /// </summary>
        private void StartTxBurstHandler(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern, bool hoppingMode = false, int connectionChannel = 0)
        {
            try
            {
                ProdTestTxBurst TXBurstPacket = new ProdTestTxBurst();
                TXBurstPacket.UserFields.HopChannel1 = (uint)Channel[0];
                TXBurstPacket.UserFields.HopChannel2 = (uint)Channel[1];
                TXBurstPacket.UserFields.HopChannel3 = (uint)Channel[2];
                TXBurstPacket.UserFields.HopChannel4 = (uint)Channel[3];
                TXBurstPacket.UserFields.HopChannel5 = (uint)Channel[4];
                TXBurstPacket.UserFields.PacketType = (uint)PacketType;
                TXBurstPacket.UserFields.PayloadLength = (uint)PayloadLength;
                TXBurstPacket.UserFields.LogicalTransportAddress = (byte)LTAddress;
                if (Whitening)
                {
                    TXBurstPacket.UserFields.DataWhitening = 0x01;
                }
                else
                {
                    TXBurstPacket.UserFields.DataWhitening = 0x00;
                }
                // In hopping mode HopChannel1 is overwritten with connectionChannel after all five
                // channels were copied; channels 2 to 5 keep their values from the array.
                if (hoppingMode)
                {
                    TXBurstPacket.UserFields.HoppingFunctionality = 1;
                    TXBurstPacket.UserFields.HopChannel1 = (uint)connectionChannel;
                }
                else
                {
                    TXBurstPacket.UserFields.HoppingFunctionality = 0;
                }
                // The address bytes are turned into hex text and parsed as base 16 into a 64-bit
                // value; text that does not parse or does not fit throws, and the catch logs it.
                TXBurstPacket.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(BluetoothAddress), 16);
                TXBurstPacket.UserFields.TransmitOutputPower = (byte)PowerLevel;
                TXBurstPacket.UserFields.TxPatternPayload = (uint)TransmitPattern;
                btAPI.Send(TXBurstPacket);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Start Tx Burst Handler: " + ex));
                ErrEventHandler(this);
            }
        }

        /// <summary>
        /// Same field mapping as the TX burst with hopping always off. A failure is only logged;
        /// unlike the TX burst it does not raise ErrEventHandler.
        /// </summary>
        private void StartSlaveHandler(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern)
        {
            try
            {
                ProdTestSlave prodTestSlavePacket = new ProdTestSlave();
                prodTestSlavePacket.UserFields.HopChannel1 = (uint)Channel[0];
                prodTestSlavePacket.UserFields.HopChannel2 = (uint)Channel[1];
                prodTestSlavePacket.UserFields.HopChannel3 = (uint)Channel[2];
                prodTestSlavePacket.UserFields.HopChannel4 = (uint)Channel[3];
                prodTestSlavePacket.UserFields.HopChannel5 = (uint)Channel[4];
                prodTestSlavePacket.UserFields.PacketType = (uint)PacketType;
                prodTestSlavePacket.UserFields.PayloadLength = (uint)PayloadLength;
                prodTestSlavePacket.UserFields.LogicalTransportAddress = (byte)LTAddress;
                prodTestSlavePacket.UserFields.HoppingFunctionality = 0;
                if (Whitening)
                {
                    prodTestSlavePacket.UserFields.DataWhitening = 0x01;
                }
                else
                {
                    prodTestSlavePacket.UserFields.DataWhitening = 0x00;
                }
                prodTestSlavePacket.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(BluetoothAddress), 16);
                prodTestSlavePacket.UserFields.TransmitOutputPower = (byte)PowerLevel;
                prodTestSlavePacket.UserFields.TxPatternPayload = (uint)TransmitPattern;
                btAPI.Send(prodTestSlavePacket);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Start Slave Handler: " + ex));
            }
        }

        /// <summary>
        /// Identical to the slave handler apart from the packet class, ProdTestMaster.
        /// </summary>
        private void StartMasterHandler(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern)
        {
            try
            {
                ProdTestMaster prodTestMasterPacket = new ProdTestMaster();
                prodTestMasterPacket.UserFields.HopChannel1 = (uint)Channel[0];
                prodTestMasterPacket.UserFields.HopChannel2 = (uint)Channel[1];
                prodTestMasterPacket.UserFields.HopChannel3 = (uint)Channel[2];
                prodTestMasterPacket.UserFields.HopChannel4 = (uint)Channel[3];
                prodTestMasterPacket.UserFields.HopChannel5 = (uint)Channel[4];
                prodTestMasterPacket.UserFields.PacketType = (uint)PacketType;
                prodTestMasterPacket.UserFields.PayloadLength = (uint)PayloadLength;
                prodTestMasterPacket.UserFields.LogicalTransportAddress = (byte)LTAddress;
                prodTestMasterPacket.UserFields.HoppingFunctionality = 0;
                if (Whitening)
                {
                    prodTestMasterPacket.UserFields.DataWhitening = 0x01;
                }
                else
                {
                    prodTestMasterPacket.UserFields.DataWhitening = 0x00;
                }
                prodTestMasterPacket.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(BluetoothAddress), 16);
                prodTestMasterPacket.UserFields.TransmitOutputPower = (byte)PowerLevel;
                prodTestMasterPacket.UserFields.TxPatternPayload = (uint)TransmitPattern;
                btAPI.Send(prodTestMasterPacket);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Start Master Handler: " + ex));
            }
        }

        /// <summary>
        /// Builds one continuous-transmit packet from the stored values and sends it without
        /// waiting for a reply; failures are logged and raised through ErrEventHandler.
        /// </summary>
        private void StartTxContinuousHandler(int Power, int Channel, int TransmitType, byte PatternLength, long Pattern)
        {
            try
            {
                ProdTestTxContinuous continuousTXBurstPacket = new ProdTestTxContinuous();
                continuousTXBurstPacket.UserFields.TransmitOutputPower = (uint)Power;
                continuousTXBurstPacket.UserFields.ChannelNumber = (uint)Channel;
                continuousTXBurstPacket.UserFields.TransmitType = (uint)TransmitType;
                continuousTXBurstPacket.UserFields.PatternLength = (byte)PatternLength;
                // The cast keeps only the low 32 bits: a Pattern of 0x100000001 is sent as 1.
                continuousTXBurstPacket.UserFields.BitPattern = (uint)Pattern;
                btAPI.Send(continuousTXBurstPacket);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Tx Continuous Handler: " + ex));
                ErrEventHandler(this);
            }
        }

        /// <summary>
        /// Same packet layout as the TX burst, sent as ProdTestRxBurst, with hopping handled the
        /// same way. The outcome is also reported through RxBurstModeReadyHandler.
        /// </summary>
        private void StartRxBurstHandler(byte[] BluetoothAddress, int[] Channel, int PacketType, int PayloadLength, byte LTAddress, byte PowerLevel, bool Whitening, int TransmitPattern, bool hoppingMode = false, int connectionChannel = 0)
        {
            try
            {
                ProdTestRxBurst continuousTXBurstPacket = new ProdTestRxBurst();
                continuousTXBurstPacket.UserFields.HopChannel1 = (uint)Channel[0];
                continuousTXBurstPacket.UserFields.HopChannel2 = (uint)Channel[1];
                continuousTXBurstPacket.UserFields.HopChannel3 = (uint)Channel[2];
                continuousTXBurstPacket.UserFields.HopChannel4 = (uint)Channel[3];
                continuousTXBurstPacket.UserFields.HopChannel5 = (uint)Channel[4];
                continuousTXBurstPacket.UserFields.PacketType = (uint)PacketType;
                continuousTXBurstPacket.UserFields.PayloadLength = (uint)PayloadLength;
                continuousTXBurstPacket.UserFields.LogicalTransportAddress = (byte)LTAddress;
                if (hoppingMode)
                {
                    continuousTXBurstPacket.UserFields.HoppingFunctionality = 1;
                    continuousTXBurstPacket.UserFields.HopChannel1 = (uint)connectionChannel;
                }
                else
                {
                    continuousTXBurstPacket.UserFields.HoppingFunctionality = 0;
                }
                continuousTXBurstPacket.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(BluetoothAddress), 16);
                continuousTXBurstPacket.UserFields.TransmitOutputPower = (byte)PowerLevel;
                continuousTXBurstPacket.UserFields.TxPatternPayload = (uint)TransmitPattern;
                btAPI.Send(continuousTXBurstPacket);
                this.RxBurstModeReadyHandler(this, true);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Start Rx Burst Handler: " + ex));
                ErrEventHandler(this);
                this.RxBurstModeReadyHandler(this, false);
            }
        }

        /// <summary>
        /// Sends HCI Reset and returns at once; only a send failure is logged.
        /// </summary>
        private void ResetHandler()
        {
            try
            {
                Reset reset = new Reset();
                btAPI.Send(reset);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Reset Handler: " + ex));
            }
        }

        /// <summary>
        /// Sends the bytes without building a packet; any exception from Send is logged.
        /// </summary>
        private void SendRawBytesHandler(byte[] rawBytes)
        {
            try
            {
                btAPI.Send(rawBytes, true);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "SendRawBytesHandler Handler: " + ex));
            }
        }

        /// <summary>
        /// Packs the flat byte array into the packet's sub-fields, sends it and checks its command
        /// complete. Each sub-field takes a length byte, a type byte and DataList.Count data bytes,
        /// with zero filling any byte the array lacks. An empty array sends the packet with only
        /// FecRequired set, and a null array throws inside the try and is logged.
        /// </summary>
        private void ExtendedInquiryResponseHandler(uint fecRequired, byte[] extendedInquiryResponse)
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                WriteExtendedInquiryResponse writeExtendedInquiryResponse = new WriteExtendedInquiryResponse();
                writeExtendedInquiryResponse.UserFields.FecRequired = fecRequired;
                // After each successful MoveNext, Current holds the byte just read; the look-ahead
                // MoveNext at the end of a pass leaves the next sub-field's length byte in Current
                // for the following pass.
                IEnumerator<byte> payloadEnumerator = ((IEnumerable<byte>)extendedInquiryResponse).GetEnumerator();
                if (payloadEnumerator.MoveNext())
                {
                    // EirDataCount is re-read on every pass, so raising it inside the loop adds
                    // another iteration.
                    for (int eirDataIndex = 0; eirDataIndex < writeExtendedInquiryResponse.UserFields.EirDataCount; eirDataIndex++)
                    {
                        WriteExtendedInquiryResponse.ExtendedInquiryResponseSubField eirSubField = writeExtendedInquiryResponse.UserFields.ExtendedInquiryResponseList[eirDataIndex];
                        eirSubField.Length = payloadEnumerator.Current;
                        // For input {2, 9, 65} and a DataList of three slots: Length 2, DataType
                        // 9, data 65, 0, 0; the look-ahead then finds no byte, so no further
                        // sub-field is requested.
                        eirSubField.DataType = payloadEnumerator.MoveNext() ? payloadEnumerator.Current : (byte)0x00;
                        for (int dataIndex = 0, count = eirSubField.DataList.Count; dataIndex < count; dataIndex++)
                            eirSubField.DataList[dataIndex] = payloadEnumerator.MoveNext() ? payloadEnumerator.Current : (byte)0x00;
                        if (payloadEnumerator.MoveNext()) // Needs space for another one.
                            writeExtendedInquiryResponse.UserFields.EirDataCount = (uint)writeExtendedInquiryResponse.UserFields.ExtendedInquiryResponseList.Count + 1;
                    }
                }
                // Sent even when the loop was skipped; the receiver started above collects the
                // reply.
                btAPI.Send(writeExtendedInquiryResponse);
                responses = dataReceiver.ReceiveAll(writeExtendedInquiryResponse.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteExtendedInquiryResponse commandCompleteForWriteExtendedInquiryResponsePacket = (CommandCompleteForWriteExtendedInquiryResponse)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteExtendedInquiryResponse), responses);
                success = CheckStatusForPacket(commandCompleteForWriteExtendedInquiryResponsePacket, writeExtendedInquiryResponse.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write extended inquiry response fails.");
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Extended Inquiry Response Handler: " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Sends authentication enable and encryption mode, then, only if the last features read
        /// reported Secure Simple Pairing as supported, the simple pairing mode, debug mode and
        /// secure connections host support. Each step waits for its command complete; the first one
        /// that throws stops the rest and is logged.
        /// </summary>
        private void AuthenticationAndEncryptionHandler(uint authenticationEnable, uint encryptionMode, uint simplePairingMode, uint simplePairingDebugMode, uint secureConnectionsHostSupport)
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                WriteAuthenticationEnable writeAuthenticationEnablePacket = new WriteAuthenticationEnable();
                writeAuthenticationEnablePacket.UserFields.AuthenticationEnable = authenticationEnable;
                btAPI.Send(writeAuthenticationEnablePacket);
                responses = dataReceiver.ReceiveAll(writeAuthenticationEnablePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteAuthenticationEnable commandCompleteForWriteAuthenticationEnablePacket = (CommandCompleteForWriteAuthenticationEnable)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteAuthenticationEnable), responses);
                success = CheckStatusForPacket(commandCompleteForWriteAuthenticationEnablePacket, writeAuthenticationEnablePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write authentication enable fails.");
                }
                WriteEncryptionMode writeEncryptionModePacket = new WriteEncryptionMode();
                writeEncryptionModePacket.UserFields.EncryptionMode = encryptionMode;
                btAPI.Send(writeEncryptionModePacket);
                responses = dataReceiver.ReceiveAll(writeEncryptionModePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteEncryptionMode commandCompleteForWriteEncryptionModePacket = (CommandCompleteForWriteEncryptionMode)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteEncryptionMode), responses);
                success = CheckStatusForPacket(commandCompleteForWriteEncryptionModePacket, writeEncryptionModePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write encryption mode fails.");
                }
                // localSupportedFeatures comes from an earlier features read; without one, the
                // check sees a newly constructed collection.
                if (localSupportedFeatures.SecureSimplePairing == SupportBitEnum.Supported)
                {
                    WriteSimplePairingMode writeSimplePairingModePacket = new WriteSimplePairingMode();
                    writeSimplePairingModePacket.UserFields.SimplePairingMode = simplePairingMode;
                    btAPI.Send(writeSimplePairingModePacket);
                    responses = dataReceiver.ReceiveAll(writeSimplePairingModePacket.ExpectedResponseTypes, eventTimeout);
                    CommandCompleteForWriteSimplePairingMode commandCompleteForWriteSimplePairingModePacket = (CommandCompleteForWriteSimplePairingMode)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteSimplePairingMode), responses);
                    success = CheckStatusForPacket(commandCompleteForWriteSimplePairingModePacket, writeSimplePairingModePacket.GetType().ToString());
                    if (!success)
                    {
                        throw new Exception("Write simple pairing mode fails.");
                    }
                    WriteSimplePairingDebugMode writeSimplePairingDebugModePacket = new WriteSimplePairingDebugMode();
                    writeSimplePairingDebugModePacket.UserFields.SimplePairingDebugMode = simplePairingDebugMode;
                    btAPI.Send(writeSimplePairingDebugModePacket);
                    responses = dataReceiver.ReceiveAll(writeSimplePairingDebugModePacket.ExpectedResponseTypes, eventTimeout);
                    CommandCompleteForWriteSimplePairingDebugMode commandCompleteForWriteSimplePairingDebugModePacket = (CommandCompleteForWriteSimplePairingDebugMode)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteSimplePairingDebugMode), responses);
                    success = CheckStatusForPacket(commandCompleteForWriteSimplePairingDebugModePacket, writeSimplePairingDebugModePacket.GetType().ToString());
                    if (!success)
                    {
                        throw new Exception("Write simple pairing debug mode fails.");
                    }
                    WriteSecureConnectionsHostSupport writeSecureConnectionsHostSupportPacket = new WriteSecureConnectionsHostSupport();
                    writeSecureConnectionsHostSupportPacket.UserFields.SecureConnectionsHostSupport = secureConnectionsHostSupport;
                    btAPI.Send(writeSecureConnectionsHostSupportPacket);
                    responses = dataReceiver.ReceiveAll(writeSecureConnectionsHostSupportPacket.ExpectedResponseTypes, eventTimeout);
                    CommandCompleteForWriteSecureConnectionsHostSupport commandCompleteForWriteSecureConnectionsHostSupportPacket = (CommandCompleteForWriteSecureConnectionsHostSupport)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteSecureConnectionsHostSupport), responses);
                    success = CheckStatusForPacket(commandCompleteForWriteSecureConnectionsHostSupportPacket, writeSecureConnectionsHostSupportPacket.GetType().ToString());
                    if (!success)
                    {
                        throw new Exception("Write secure connections host support fails.");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Authentication and Encryption Handler: " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Obtains a passkey, sends keypress notifications for entry started and entry completed,
        /// then the user passkey reply carrying the number. The finally block puts back the
        /// sentinel and resets the event on success and on failure, so each pairing needs a new
        /// passkey or gets a new random one.
        /// </summary>
        private void SendPasskeyHandler(ulong bdAddr)
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                // Below, WaitOne waits up to 2000 ms for the Passkey setter. On timeout the lock
                // and sentinel check keep a value the setter stored meanwhile from being replaced
                // by a random one.
                bool success = false;
                // Make sure we have a passkey to use.
                if (!passkeyAvailable.WaitOne(2000))
                    lock (passkeyAvailable)
                        if (passkey == InvalidPasskey)
                        {
                            byte[] randomBytes = new byte[4];
                            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                                rng.GetBytes(randomBytes);
                            // Four random bytes read as a uint, modulo 1000000: a value of 1234567
                            // gives 234567. The result is below the sentinel, so later code treats
                            // it as a real passkey.
                            passkey = BitConverter.ToUInt32(randomBytes, 0) % InvalidPasskey;
                            passkeyAvailable.Set();
                        }
                // Notifications go out in array order, started then completed, each checked before
                // the next is sent.
                foreach (KeypressNotificationTypeEnum notificationType in new[] { KeypressNotificationTypeEnum.Passkey_entry_started, KeypressNotificationTypeEnum.Passkey_entry_completed })
                {
                    SendKeypressNotification sendKeypressNotificationPacket = new SendKeypressNotification();
                    sendKeypressNotificationPacket.UserFields.BdAddr = bdAddr;
                    sendKeypressNotificationPacket.UserFields.SetNotificationTypeAsKeypressNotificationTypeEnum(notificationType);
                    btAPI.Send(sendKeypressNotificationPacket);
                    responses = dataReceiver.ReceiveAll(sendKeypressNotificationPacket.ExpectedResponseTypes, eventTimeout);
                    CommandCompleteForSendKeypressNotification commandCompleteForSendKeypressNotificationPacket = (CommandCompleteForSendKeypressNotification)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForSendKeypressNotification), responses);
                    success = CheckStatusForPacket(commandCompleteForSendKeypressNotificationPacket, sendKeypressNotificationPacket.GetType().ToString());
                    if (!success)
                        throw new Exception("User passkey request reply fails.");
                }
                UserPasskeyRequestReply UserPasskeyRequestReplyPacket = new UserPasskeyRequestReply();
                UserPasskeyRequestReplyPacket.UserFields.BdAddr = bdAddr;
                // Read outside the lock; at this point it holds the value from the setter or from
                // the random fallback.
                UserPasskeyRequestReplyPacket.UserFields.NumericValue = passkey;
                btAPI.Send(UserPasskeyRequestReplyPacket);
                responses = dataReceiver.ReceiveAll(UserPasskeyRequestReplyPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForUserPasskeyRequestReply commandCompleteForUserPasskeyRequestReplyPacket = (CommandCompleteForUserPasskeyRequestReply)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForUserPasskeyRequestReply), responses);
                success = CheckStatusForPacket(commandCompleteForUserPasskeyRequestReplyPacket, UserPasskeyRequestReplyPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("User passkey request reply fails.");
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Send Passkey Handler: " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
                passkey = InvalidPasskey;
                passkeyAvailable.Reset();
            }
        }

        /// <summary>
        /// Sends the hold mode activity value and checks its command complete; any failure is
        /// logged and the receiver is shut down in finally.
        /// </summary>
        private void HoldModeActivityHandler(uint holdModeActivity)
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                WriteHoldModeActivity writeHoldModeActivity = new WriteHoldModeActivity();
                writeHoldModeActivity.UserFields.HoldModeActivity = holdModeActivity;
                btAPI.Send(writeHoldModeActivity);
                responses = dataReceiver.ReceiveAll(writeHoldModeActivity.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteHoldModeActivity commandCompleteForWriteHoldModeActivity = (CommandCompleteForWriteHoldModeActivity)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteHoldModeActivity), responses);
                bool success = CheckStatusForPacket(commandCompleteForWriteHoldModeActivity, writeHoldModeActivity.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write hold mode activity fails.");
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Hold Mode Activity Handler: " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Sends the stats request, then waits up to a fixed 1000 ms, not eventTimeout, for one
        /// packet of either the command complete or the stats event type, and hands it to
        /// GetRxStatsEventHandler in a one-element list.
        /// </summary>
        private void GetRxStatsHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            try
            {
                ProdTestStats prodTestStatsPacket = new ProdTestStats();
                btAPI.Send(prodTestStatsPacket);
                // The receiver is started only after the request has been sent.
                dataReceiver.Startup();
                List<PacketBase> responses = new List<PacketBase>();
                Type[] expectedResponseTypes = new Type[] { typeof(CommandCompleteForProdTestStats), typeof(ProdTestStatsEvent) };
                PacketBase packetReceived = dataReceiver.Receive(expectedResponseTypes, 1000);
                responses.Add(packetReceived);
                GetRxStatsEventHandler(this, responses);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error Get Rx Stats Handler: " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }
        /// <summary>
        /// Reads the file name stored on the sender for connectionhandler; if that sender was
        /// removed meanwhile the indexer throws KeyNotFoundException, which is logged and shown in
        /// an error box.
        /// </summary>
        private void ACLDataPacketTransferViaFileHandler()
        {
            try
            {
                Object filename = null;
                lock (connectionHandlerAclDataSenders)
                    filename = connectionHandlerAclDataSenders[connectionhandler].DataFileName;
                // The transfer itself is done by btAPI, with the handle converted to uint.
                btAPI.ACLDataPacketTransferViaFile((uint)connectionhandler, (string)filename);

            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error Sending ACL Data Via File");
            }
        }

        /// <summary>
        /// Worker side of ACLDataFileTransfer: pushes the buffer counts, then starts the file
        /// transfer on the sender for connectionhandler; a sender removed before dispatch makes it
        /// return silently.
        /// </summary>
        private void StartFileTransferHandler()
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionhandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionhandler];
            }
            aclDataBufferHandler.SetAclBuffers(localACLBufferSize, leLocalACLBufferSize);
            sender.StartFileTransferHandler();
        }

        /// <summary>
        /// Worker side of the parameterised StopRemoteDataTransfer; it uses connectionhandler as
        /// stored at dispatch, so a later request naming another handle changes which connection
        /// stops.
        /// </summary>
        private void StopRemoteDataTransferHandler()
        {
            AclDataSender sender = null;
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionhandler))
                    return;
                sender = connectionHandlerAclDataSenders[connectionhandler];
            }
            sender.StopRemoteDataTransferHandler();
            RemoveAclDataSender(connectionhandler);
        }

        /// <summary>
        /// ISO counterpart, using cisConnectionhandler as stored at dispatch.
        /// </summary>
        private void StopRemoteIsoDataTransferHandler()
        {
            IsoDataSender sender = null;
            lock (connectionHandlerIsoDataSenders)
            {
                if (!connectionHandlerIsoDataSenders.ContainsKey(cisConnectionhandler))
                    return;
                sender = connectionHandlerIsoDataSenders[cisConnectionhandler];
            }
            sender.StopRemoteIsoDataTransferHandler();
            RemoveIsoDataSender(cisConnectionhandler);
        }
        /// <summary>
        /// Sets the sender's abort flag under the lock, then removes the sender and its buffer
        /// handler registration. An unknown handle is ignored.
        /// </summary>
        public void CancelTxDataTransfer(bool yesNo, int connectionHandle)
        {
            lock (connectionHandlerAclDataSenders)
            {
                if (!connectionHandlerAclDataSenders.ContainsKey(connectionHandle))
                    return;
                connectionHandlerAclDataSenders[connectionHandle].AbortTxDataTransfer = yesNo;
            }
            RemoveAclDataSender(connectionHandle);
        }

        /// <summary>
        /// Must be called before a StartDefaultScript request is dispatched, since RunScriptHandler
        /// uses the stored scripter directly.
        /// </summary>
        public void SetCombinedScripter(CombinedScripter combinedScripter)
        {
            this.combinedScripter = combinedScripter;
        }

        /// <summary>
        /// Stores the host options and scan setting and signals; both are read by
        /// StartupCommandsHandler at dispatch.
        /// </summary>
        public void StartupCommands(LocalHostDefaultOption btOptions, WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnable)
        {
            btHostOptions = btOptions;
            this.scanEnable = scanEnable;
            this.startupCommandsEvent.Set();
        }

        /// <summary>
        /// Signals the LE-only start-up sequence, which needs no stored parameters.
        /// </summary>
        public void StartupCommandsLEOnly()
        {
            this.startupCommandsLEOnlyEvent.Set();
        }

        /// <summary>
        /// Converts the sleep mode by member name, as the WriteNvm overload does, then delegates.
        /// </summary>
        public void HostBringup(string portName, int initialDataRate, int finalDataRate, Handshake initialFlowControl, Handshake finalFlowControl, bool sendWakeByte,
            string patchFile, string nvmFile, ConnectionSpecificProtocolInfo.SleepModeState sleepMode, bool loadNVMasBIN)
        {
            ProtocolHCI.SleepModeState convertedSleepMode = (ProtocolHCI.SleepModeState)Enum.Parse(typeof(ProtocolHCI.SleepModeState), sleepMode.ToString());
            HostBringup(portName, initialDataRate, finalDataRate, initialFlowControl, finalFlowControl, sendWakeByte, patchFile, nvmFile, convertedSleepMode, loadNVMasBIN);
        }

        /// <summary>
        /// Stores every bringup value, including the patch and NVM file names shared with
        /// PatchFirmware and WriteNvm, and signals.
        /// </summary>
        public void HostBringup(string portName, int initialDataRate, int finalDataRate, Handshake initialFlowControl, Handshake finalFlowControl, bool sendWakeByte,
            string patchFile, string nvmFile, ProtocolHCI.SleepModeState sleepMode, bool loadNVMasBIN)
        {
            hostBringupPortName = portName;
            hostBringupInitialDataRate = initialDataRate;
            hostBringupFinalDataRate = finalDataRate;
            hostBringupInitialFlowControl = initialFlowControl;
            hostBringupFinalFlowControl = finalFlowControl;
            hostBringupSendWakeByte = sendWakeByte;
            hostBringupSleepMode = sleepMode;
            this.patchFilename = patchFile;
            this.nvmFilename = nvmFile;
            hostBringupLoadNVMasBIN = loadNVMasBIN;
            this.hostBringupEvent.Set();
        }

        /// <summary>
        /// Switches the serial link to a new speed and loads firmware: maps finalDataRate to the
        /// designator the baud rate command takes, reconnects at initialDataRate, sends that
        /// command, reconnects at finalDataRate, then patches and writes NVM if file names were
        /// given. The whole sequence holds the btAPI lock. Any exception, including a null file
        /// name reaching Trim, is logged and skips the remaining steps.
        /// </summary>
        private void HostBringupHandler(string portName, int initialDataRate, int finalDataRate, Handshake initialFlowControl, Handshake finalFlowControl, bool sendWakeByte,
            string patchFile, string nvmFile, ProtocolHCI.SleepModeState sleepMode, bool loadNVMasBIN)
        {
            int baudRateDesignator = 0;

            // A rate missing from this table leaves the designator at 0, the same code used for
            // 115200.
            switch (finalDataRate)
            {
                //Baud rate based on Baud rate design on HCI_VS_SET_BAUDRATE
                case 115200:
                    // For example 921600 maps to 10 and 3000000 maps to 14.
                    baudRateDesignator = 0;
                    break;

                case 57600:
                    baudRateDesignator = 1;
                    break;

                case 38400:
                    baudRateDesignator = 2;
                    break;

                case 19200:
                    baudRateDesignator = 3;
                    break;

                case 9600:
                    baudRateDesignator = 4;
                    break;

                case 230400:
                    baudRateDesignator = 5;
                    break;

                case 250000:
                    baudRateDesignator = 6;
                    break;

                case 460800:
                    baudRateDesignator = 7;
                    break;

                case 500000:
                    baudRateDesignator = 8;
                    break;

                case 720000:
                    baudRateDesignator = 9;
                    break;

                case 921600:
                    baudRateDesignator = 10;
                    break;

                case 1000000:
                    baudRateDesignator = 11;
                    break;

                case 125000:
                    baudRateDesignator = 12;
                    break;

                case 2000000:
                    baudRateDesignator = 13;
                    break;

                case 3000000:
                    baudRateDesignator = 14;
                    break;

                case 4000000:
                    baudRateDesignator = 15;
                    break;

                case 1600000:
                    baudRateDesignator = 16;
                    break;

                case 3200000:
                    baudRateDesignator = 17;
                    break;

                case 3500000:
                    baudRateDesignator = 18;
                    break;
            }

            try
            {
                lock (btAPI)
                {
                    // Sleep mode is turned off before the connection closes and again after it
                    // reopens at the final rate.
                    btAPI.SetSleepMode(ProtocolHCI.SleepModeState.NONE);
                    btAPI.CloseConnection();
                    btAPI.OpenSerialConnection(portName, initialDataRate, initialFlowControl);

                    if (sendWakeByte)
                    {
                        // The wake byte is sent at the initial rate, followed by a 100 ms pause
                        // before the baud rate command.
                        byte[] wakeByte = { 0xFC };
                        btAPI.Send(wakeByte);
                        Thread.Sleep(100);
                    }

                    HciVsSetBaudrate baudrate = new HciVsSetBaudrate();
                    baudrate._UserFields.BaudRate = (uint)baudRateDesignator;
                    // Sent at the initial rate; the connection is then closed and reopened at
                    // finalDataRate with finalFlowControl.
                    btAPI.Send(baudrate);

                    btAPI.CloseConnection();

                    btAPI.OpenSerialConnection(portName, finalDataRate, finalFlowControl);
                    btAPI.SetSleepMode(ProtocolHCI.SleepModeState.NONE);

                    // An empty or whitespace-only name skips that step. The patch is applied
                    // before the NVM write, and both use the skip-checks flags last set by
                    // PatchFirmware and WriteNvm.
                    if (!patchFile.Trim().Equals(""))
                        PatchFirmwareHandler(patchFile, skipPatchResponseChecks);

                    // loadNVMasBIN is passed as the handler's convertNvmToBin argument, and the
                    // bringup sleep mode replaces the NONE used during the reconnection.
                    if (!nvmFile.Trim().Equals(""))
                        WriteNvmHandler(nvmFile, skipNVMResponseChecks, sleepMode, loadNVMasBIN);

                    logger.Enqueue(new LogMessage(LogMessageType.INFO, "Platform bringup completed"));
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Failed to Bringup Platform. " + ex));
            }
        }

        /// <summary>
        /// Initialises the controller for classic and LE use in a fixed order: reset, buffer sizes,
        /// version, features, event mask, then pairing, security, hold mode, EIR, inquiry and scan
        /// settings from btHostOptions and scanEnable. Each command waits for its command complete;
        /// the first one that throws stops the sequence and is logged. Buffer sizes are stored but
        /// not passed to the buffer handler, and StartupEventHandler is not raised here.
        /// </summary>
        private void StartupCommandsHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                Reset resetPacket = new Reset();
                btAPI.Send(resetPacket);
                responses = dataReceiver.ReceiveAll(resetPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReset commandCompleteForResetPacket = (CommandCompleteForReset)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReset), responses);
                success = CheckStatusForPacket(commandCompleteForResetPacket, resetPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Reset fails.");
                }
                ReadBufferSize readBufferSizePacket = new ReadBufferSize();
                btAPI.Send(readBufferSizePacket);
                responses = dataReceiver.ReceiveAll(readBufferSizePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadBufferSize commandCompleteForReadBufferSizePacket = (CommandCompleteForReadBufferSize)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadBufferSize), responses);
                success = CheckStatusForPacket(commandCompleteForReadBufferSizePacket, readBufferSizePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read buffer size fails.");
                }
                localACLPacketLength = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcAclDataPacketLength);
                localSCOPacketLength = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcSynchronousDataPacketLength);
                localACLBufferSize = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcTotalNumAclDataPackets);
                localSCOBufferSize = Convert.ToInt32(commandCompleteForReadBufferSizePacket.UserFields.HcTotalNumSynchronousDataPackets);
                LeReadBufferSize leReadBufferSizePacket = new LeReadBufferSize();
                btAPI.Send(leReadBufferSizePacket);
                responses = dataReceiver.ReceiveAll(leReadBufferSizePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeReadBufferSize commandCompleteForLeReadBufferSizePacket = (CommandCompleteForLeReadBufferSize)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeReadBufferSize), responses);
                success = CheckStatusForPacket(commandCompleteForLeReadBufferSizePacket, leReadBufferSizePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read LE buffer size fails.");
                }
                leLocalACLBufferSize = Convert.ToInt32(commandCompleteForLeReadBufferSizePacket.UserFields.HcTotalNumLeDataPackets);
                ReadLocalVersionInformation readLocalVersionInformationPacket = new ReadLocalVersionInformation();
                btAPI.Send(readLocalVersionInformationPacket);
                responses = dataReceiver.ReceiveAll(readLocalVersionInformationPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadLocalVersionInformation commandCompleteForReadLocalVersionInformation = (CommandCompleteForReadLocalVersionInformation)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadLocalVersionInformation), responses);
                success = CheckStatusForPacket(commandCompleteForReadLocalVersionInformation, readLocalVersionInformationPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read local version information fails.");
                }
                ReadLocalSupportedFeatures readLocalSupportedFeaturesPacket = new ReadLocalSupportedFeatures();
                btAPI.Send(readLocalSupportedFeaturesPacket);
                responses = dataReceiver.ReceiveAll(readLocalSupportedFeaturesPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadLocalSupportedFeatures commandCompleteForReadLocalSupportedFeaturesPacket = (CommandCompleteForReadLocalSupportedFeatures)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadLocalSupportedFeatures), responses);
                success = CheckStatusForPacket(commandCompleteForReadLocalSupportedFeaturesPacket, readLocalSupportedFeaturesPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read local supported features fails.");
                }
                // Kept for AuthenticationAndEncryptionHandler, which only sends the simple-pairing
                // writes when this collection reports the feature.
                localSupportedFeatures = commandCompleteForReadLocalSupportedFeaturesPacket.UserFields.GetLmpFeaturesAsSupportedFeaturesEnumCollection();
                SetEventMask setEventMaskPacket = new SetEventMask();
                // All 64 bits set, so every event the mask covers is enabled.
                setEventMaskPacket.UserFields.EventMask = 0xffffffffffffffff;
                btAPI.Send(setEventMaskPacket);
                responses = dataReceiver.ReceiveAll(setEventMaskPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForSetEventMask commandCompleteForSetEventMask = (CommandCompleteForSetEventMask)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForSetEventMask), responses);
                success = CheckStatusForPacket(commandCompleteForSetEventMask, setEventMaskPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Set event mask fails.");
                }
                WriteSimplePairingMode writeSimplePairingModePacket = new WriteSimplePairingMode();
                // Each host option boolean becomes 1 or 0 in the packet.
                writeSimplePairingModePacket.UserFields.SimplePairingMode = (uint)(btHostOptions.simplePairingEnable ? 1 : 0);
                btAPI.Send(writeSimplePairingModePacket);
                responses = dataReceiver.ReceiveAll(writeSimplePairingModePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteSimplePairingMode commandCompleteForWriteSimplePairingModePacket = (CommandCompleteForWriteSimplePairingMode)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteSimplePairingMode), responses);
                success = CheckStatusForPacket(commandCompleteForWriteSimplePairingModePacket, writeSimplePairingModePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write simple pairing mode fails.");
                }
                WriteSecureConnectionsHostSupport writeSecureConnectionsHostSupportPacket = new WriteSecureConnectionsHostSupport();
                writeSecureConnectionsHostSupportPacket.UserFields.SecureConnectionsHostSupport = (uint)(btHostOptions.secureConnectionsHostSupportEnable ? 1 : 0);
                btAPI.Send(writeSecureConnectionsHostSupportPacket);
                responses = dataReceiver.ReceiveAll(writeSecureConnectionsHostSupportPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteSecureConnectionsHostSupport commandCompleteForWriteSecureConnectionsHostSupportPacket = (CommandCompleteForWriteSecureConnectionsHostSupport)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteSecureConnectionsHostSupport), responses);
                success = CheckStatusForPacket(commandCompleteForWriteSecureConnectionsHostSupportPacket, writeSecureConnectionsHostSupportPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write secure connections host support fails.");
                }
                WriteAuthenticationEnable writeAuthenticationEnablePacket = new WriteAuthenticationEnable();
                writeAuthenticationEnablePacket.UserFields.AuthenticationEnable = (uint)(btHostOptions.authenticationEnable ? 1 : 0);
                btAPI.Send(writeAuthenticationEnablePacket);
                responses = dataReceiver.ReceiveAll(writeAuthenticationEnablePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteAuthenticationEnable commandCompleteForWriteAuthenticationEnablePacket = (CommandCompleteForWriteAuthenticationEnable)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteAuthenticationEnable), responses);
                success = CheckStatusForPacket(commandCompleteForWriteAuthenticationEnablePacket, writeAuthenticationEnablePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write authentication enable fails.");
                }
                WriteHoldModeActivity writeHoldModeActivityPacket = new WriteHoldModeActivity();
                // maintainCurrentPower overrides the three suspend options. Otherwise each chosen
                // option adds its HoldModeActivity value and each unchosen one adds the
                // KeepCurrentPowerState value. The result also replaces the shared
                // holdModeActivity field.
                if (btHostOptions.maintainCurrentPower)
                {
                    holdModeActivity = (uint)HoldModeActivity.KeepCurrentPowerState;
                }
                else
                {
                    holdModeActivity = (uint)(btHostOptions.suspendPageScan ? HoldModeActivity.SuspendPageScan : HoldModeActivity.KeepCurrentPowerState);
                    holdModeActivity += (uint)(btHostOptions.suspendInquiryScan ? HoldModeActivity.SuspendInquiryScan : HoldModeActivity.KeepCurrentPowerState);
                    holdModeActivity += (uint)(btHostOptions.suspendPeriodicInquiries ? HoldModeActivity.SuspendPeriodicInquiries : HoldModeActivity.KeepCurrentPowerState);
                }
                writeHoldModeActivityPacket.UserFields.HoldModeActivity = holdModeActivity;
                btAPI.Send(writeHoldModeActivityPacket);
                responses = dataReceiver.ReceiveAll(writeHoldModeActivityPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteHoldModeActivity commandCompleteForWriteHoldModeActivity = (CommandCompleteForWriteHoldModeActivity)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteHoldModeActivity), responses);
                success = CheckStatusForPacket(commandCompleteForWriteHoldModeActivity, writeHoldModeActivityPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write hold mode activity fails.");
                }
                WriteExtendedInquiryResponse writeExtendedInquiryResponsePacket = new WriteExtendedInquiryResponse();
                // Only FecRequired is set; the EIR payload is left as the packet constructs it,
                // unlike ExtendedInquiryResponseHandler, which fills it from the caller's bytes.
                writeExtendedInquiryResponsePacket.UserFields.FecRequired = (uint)(btHostOptions.fecRequired ? 1 : 0);
                btAPI.Send(writeExtendedInquiryResponsePacket);
                responses = dataReceiver.ReceiveAll(writeExtendedInquiryResponsePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteExtendedInquiryResponse commandCompleteForWriteExtendedInquiryResponsePacket = (CommandCompleteForWriteExtendedInquiryResponse)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteExtendedInquiryResponse), responses);
                success = CheckStatusForPacket(commandCompleteForWriteExtendedInquiryResponsePacket, writeExtendedInquiryResponsePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write extended inquiry response fails.");
                }
                WriteInquiryMode writeInquiryModePacket = new WriteInquiryMode();
                // Inquiry results are requested in the format with RSSI, and both inquiry scan and
                // page scan are set to interlaced scanning below.
                writeInquiryModePacket.UserFields.InquiryMode = (uint)InquiryModeEnum.Inquiry_Result_format_with_RSSI;
                btAPI.Send(writeInquiryModePacket);
                responses = dataReceiver.ReceiveAll(writeInquiryModePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteInquiryMode commandCompleteForWriteInquiryModePacket = (CommandCompleteForWriteInquiryMode)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteInquiryMode), responses);
                success = CheckStatusForPacket(commandCompleteForWriteInquiryModePacket, writeInquiryModePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write inquiry mode fails.");
                }
                WriteInquiryScanType writeInquiryScanTypePacket = new WriteInquiryScanType();
                writeInquiryScanTypePacket.UserFields.InquiryScanType = (uint)ScanTypeEnum.InterlacedScan;
                btAPI.Send(writeInquiryScanTypePacket);
                responses = dataReceiver.ReceiveAll(writeInquiryScanTypePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteInquiryScanType commandCompleteForWriteInquiryScanTypePacket = (CommandCompleteForWriteInquiryScanType)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteInquiryScanType), responses);
                success = CheckStatusForPacket(commandCompleteForWriteInquiryScanTypePacket, writeInquiryScanTypePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write inquiry scan type fails.");
                }
                WritePageScanType writePageScanTypePacket = new WritePageScanType();
                writePageScanTypePacket.UserFields.PageScanType = (uint)ScanTypeEnum.InterlacedScan;
                btAPI.Send(writePageScanTypePacket);
                responses = dataReceiver.ReceiveAll(writePageScanTypePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWritePageScanType commandCompleteForWritePageScanTypePacket = (CommandCompleteForWritePageScanType)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWritePageScanType), responses);
                success = CheckStatusForPacket(commandCompleteForWritePageScanTypePacket, writePageScanTypePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write page scan type fails.");
                }
                WriteScanEnable writeScanEnable = new WriteScanEnable();
                // Written last, so scanning is enabled only after all other settings have been
                // accepted.
                writeScanEnable.UserFields.SetScanEnableAsScanEnableEnum(scanEnable);
                btAPI.Send(writeScanEnable);
                responses = dataReceiver.ReceiveAll(writeScanEnable.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForWriteScanEnable commandCompleteForWriteScanEnable = (CommandCompleteForWriteScanEnable)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForWriteScanEnable), responses);
                success = CheckStatusForPacket(commandCompleteForWriteScanEnable, writeScanEnable.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Write scan enable fails.");
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to set startup commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }
        /// <summary>
        /// LE-only start-up: reset, version, features, classic and LE event masks, and the LE
        /// buffer count. No classic buffer-size read or classic host settings are sent, so the
        /// classic buffer fields keep their previous values.
        /// </summary>
        private void StartupCommandsLEOnlyHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                Reset resetPacket = new Reset();
                btAPI.Send(resetPacket);
                responses = dataReceiver.ReceiveAll(resetPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReset commandCompleteForResetPacket = (CommandCompleteForReset)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReset), responses);
                success = CheckStatusForPacket(commandCompleteForResetPacket, resetPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Reset fails.");
                }
                ReadLocalVersionInformation readLocalVersionInformationPacket = new ReadLocalVersionInformation();
                btAPI.Send(readLocalVersionInformationPacket);
                responses = dataReceiver.ReceiveAll(readLocalVersionInformationPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadLocalVersionInformation commandCompleteForReadLocalVersionInformation = (CommandCompleteForReadLocalVersionInformation)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadLocalVersionInformation), responses);
                success = CheckStatusForPacket(commandCompleteForReadLocalVersionInformation, readLocalVersionInformationPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read local version information fails.");
                }
                ReadLocalSupportedFeatures readLocalSupportedFeaturesPacket = new ReadLocalSupportedFeatures();
                btAPI.Send(readLocalSupportedFeaturesPacket);
                responses = dataReceiver.ReceiveAll(readLocalSupportedFeaturesPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadLocalSupportedFeatures commandCompleteForReadLocalSupportedFeaturesPacket = (CommandCompleteForReadLocalSupportedFeatures)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadLocalSupportedFeatures), responses);
                success = CheckStatusForPacket(commandCompleteForReadLocalSupportedFeaturesPacket, readLocalSupportedFeaturesPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read local supported features fails.");
                }
                localSupportedFeatures = commandCompleteForReadLocalSupportedFeaturesPacket.UserFields.GetLmpFeaturesAsSupportedFeaturesEnumCollection();
                SetEventMask setEventMaskPacket = new SetEventMask();
                setEventMaskPacket.UserFields.EventMask = 0xffffffffffffffff;
                btAPI.Send(setEventMaskPacket);
                responses = dataReceiver.ReceiveAll(setEventMaskPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForSetEventMask commandCompleteForSetEventMask = (CommandCompleteForSetEventMask)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForSetEventMask), responses);
                success = CheckStatusForPacket(commandCompleteForSetEventMask, setEventMaskPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Set event mask fails.");
                }

                // LE event
                LeSetEventMask leSetEventMaskPacket = new LeSetEventMask();
                // The LE event mask is also all ones, covering every event the mask defines.
                leSetEventMaskPacket.UserFields.LeEventMask = 0xffffffffffffffff;
                btAPI.Send(leSetEventMaskPacket);
                responses = dataReceiver.ReceiveAll(leSetEventMaskPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeSetEventMask commandCompleteForLeSetEventMask = (CommandCompleteForLeSetEventMask)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetEventMask), responses);
                success = CheckStatusForPacket(commandCompleteForLeSetEventMask, leSetEventMaskPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("LE Set event mask fails.");
                }

                LeReadBufferSize leReadBufferSizePacket = new LeReadBufferSize();
                btAPI.Send(leReadBufferSizePacket);
                responses = dataReceiver.ReceiveAll(leReadBufferSizePacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeReadBufferSize commandCompleteForLeReadBufferSizePacket = (CommandCompleteForLeReadBufferSize)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeReadBufferSize), responses);
                success = CheckStatusForPacket(commandCompleteForLeReadBufferSizePacket, leReadBufferSizePacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read LE buffer size fails.");
                }

                // Only the LE ACL count is refreshed; unlike ReadAllBufferSizesHandler it is not
                // handed to the buffer handler.
                leLocalACLBufferSize = Convert.ToInt32(commandCompleteForLeReadBufferSizePacket.UserFields.HcTotalNumLeDataPackets);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to set startup commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }
        /// <summary>
        /// Reads the BD address, then requests the application version and takes the next packet
        /// received within 2000 ms. That packet is used as either a version response or a command
        /// complete for the request; any other packet type makes the cast throw, and the error is
        /// logged without raising StartupEventHandler.
        /// </summary>
        private void BDAddrssAndVersionHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                ReadBdAddr readBdAddrPacket = new ReadBdAddr();
                btAPI.Send(readBdAddrPacket);
                responses = dataReceiver.ReceiveAll(readBdAddrPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadBdAddr commandCompleteForReadBdAddrPacket = (CommandCompleteForReadBdAddr)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadBdAddr), responses);
                success = CheckStatusForPacket(commandCompleteForReadBdAddrPacket, readBdAddrPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read BD address fails.");
                }
                // {0:X12} gives uppercase hex padded to twelve digits: 0x1A2B becomes
                // 000000001A2B.
                localBDAddress = string.Format("{0:X12}", commandCompleteForReadBdAddrPacket.UserFields.BdAddr);

                EdlGetAppVerRequest appVersionRequest = new EdlGetAppVerRequest();
                btAPI.Send(appVersionRequest);
                // Receive without a type list takes whatever packet comes next, so an unrelated
                // packet arriving first lands in the cast below.
                PacketBase response = dataReceiver.Receive(2000);
                if (response is EdlGetAppVerResponse)
                {
                    EdlGetAppVerResponse appVersionResponse = (EdlGetAppVerResponse)response;
                    localApplicationInfo = "";
                    // Each element is turned into one char with Convert.ToChar and appended, so
                    // the string has exactly one character per list element.
                    for (int i = 0; i < appVersionResponse.UserFields.VersionStringList.Count; i++)
                    {
                        char tempchar = Convert.ToChar(appVersionResponse.UserFields.VersionStringList[i]);
                        localApplicationInfo += tempchar;
                    }
                }
                else
                {
                    CommandCompleteForEdlGetAppVerRequest commandCompleteForEdlGetAppVerRequest = (CommandCompleteForEdlGetAppVerRequest)response;
                    localApplicationInfo = "";
                    for (int i = 0; i < commandCompleteForEdlGetAppVerRequest.UserFields.VersionStringList.Count; i++)
                    {
                        char tempchar = Convert.ToChar(commandCompleteForEdlGetAppVerRequest.UserFields.VersionStringList[i]);
                        localApplicationInfo += tempchar;
                    }
                }

                // Raised with the buffer figures from earlier reads, which are zero until a
                // buffer-size read has succeeded.
                if (StartupEventHandler != null)
                    StartupEventHandler(this, localACLPacketLength, localSCOPacketLength, localACLBufferSize, localSCOBufferSize, localBDAddress, localApplicationInfo, leLocalACLBufferSize);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to set startup commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Reads only the address and raises StartupEventHandler with the version string from an
        /// earlier read, or null when none has run.
        /// </summary>
        private void BDAddressHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                ReadBdAddr readBdAddrPacket = new ReadBdAddr();
                btAPI.Send(readBdAddrPacket);
                responses = dataReceiver.ReceiveAll(readBdAddrPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadBdAddr commandCompleteForReadBdAddrPacket = (CommandCompleteForReadBdAddr)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadBdAddr), responses);
                success = CheckStatusForPacket(commandCompleteForReadBdAddrPacket, readBdAddrPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read BD address fails.");
                }
                localBDAddress = string.Format("{0:X12}", commandCompleteForReadBdAddrPacket.UserFields.BdAddr);

                if (StartupEventHandler != null)
                    StartupEventHandler(this, localACLPacketLength, localSCOPacketLength, localACLBufferSize, localSCOBufferSize, localBDAddress, localApplicationInfo, leLocalACLBufferSize);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to set startup commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Refreshes localSupportedFeatures on its own; a failed read leaves the earlier collection
        /// in place.
        /// </summary>
        private void LocalSupportedFeaturesHandler()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;

                ReadLocalSupportedFeatures readLocalSupportedFeaturesPacket = new ReadLocalSupportedFeatures();
                btAPI.Send(readLocalSupportedFeaturesPacket);
                responses = dataReceiver.ReceiveAll(readLocalSupportedFeaturesPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForReadLocalSupportedFeatures commandCompleteForReadLocalSupportedFeaturesPacket = (CommandCompleteForReadLocalSupportedFeatures)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForReadLocalSupportedFeatures), responses);
                success = CheckStatusForPacket(commandCompleteForReadLocalSupportedFeaturesPacket, readLocalSupportedFeaturesPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read local supported features fails.");
                }

                localSupportedFeatures = commandCompleteForReadLocalSupportedFeaturesPacket.UserFields.GetLmpFeaturesAsSupportedFeaturesEnumCollection();
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to read local supported features. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Public; reads the ISO packet length and buffer count into the fields
        /// StartISODataTransferHandler gives the sender. Failures are logged and not rethrown, so
        /// callers go on with the previous values.
        /// </summary>
        public void LeReadBufferSize_V2()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                LeReadBufferSizeV2 leReadBufferSizePacketV2 = new LeReadBufferSizeV2();
                btAPI.Send(leReadBufferSizePacketV2);
                responses = dataReceiver.ReceiveAll(leReadBufferSizePacketV2.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeReadBufferSizeV2 commandCompleteForLeReadBufferSizePacketV2 = (CommandCompleteForLeReadBufferSizeV2)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeReadBufferSizeV2), responses);
                success = CheckStatusForPacket(commandCompleteForLeReadBufferSizePacketV2, leReadBufferSizePacketV2.GetType().ToString());
                if (!success)
                {
                    throw new Exception("Read LE Buffer size fails.");
                }
                // Both values are cast straight to int from the response fields; they replace the
                // defaults only when the status check has passed.
                leLocalISOPacketLength = (int)commandCompleteForLeReadBufferSizePacketV2.UserFields.IsoDataPacketLength;
                leLocalISOBufferSize = (int)commandCompleteForLeReadBufferSizePacketV2.UserFields.TotalNumIsoDataPackets;
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to send commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Sends the stored setup packet as it is and checks its command complete; nothing here
        /// changes its fields, so the packet passed to StartISODataTransfer or StartISODataReceive
        /// decides what the controller receives.
        /// </summary>
        public void LESetupIsoDataPathCommand()
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                btAPI.Send(LeSetupIsoDataPathPacket);
                responses = dataReceiver.ReceiveAll(LeSetupIsoDataPathPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeSetupIsoDataPath commandCompleteForLeSetupIsoDataPathPacket = (CommandCompleteForLeSetupIsoDataPath)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetupIsoDataPath), responses);
                success = CheckStatusForPacket(commandCompleteForLeSetupIsoDataPathPacket, LeSetupIsoDataPathPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("LE Setup ISO Data Path failed.");
                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to send commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Public; builds the removal packet for the handle and direction, which defaults to 0, and
        /// logs any failure instead of throwing.
        /// </summary>
        public void LERemoveIsoDataPathCommand(int connectionHandler, uint dataPathDirection = 0x00)
        {
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(btAPI);
            dataReceiver.Startup();
            List<PacketBase> responses = null;
            try
            {
                bool success = false;
                LeRemoveIsoDataPath leRemoveIsoDataPathPacket = new LeRemoveIsoDataPath();
                leRemoveIsoDataPathPacket.UserFields.ConnectionHandle = (uint)connectionHandler;
                leRemoveIsoDataPathPacket.UserFields.DataPathDirection = dataPathDirection;
                btAPI.Send(leRemoveIsoDataPathPacket);
                responses = dataReceiver.ReceiveAll(leRemoveIsoDataPathPacket.ExpectedResponseTypes, eventTimeout);
                CommandCompleteForLeRemoveIsoDataPath commandCompleteForLeRemoveIsoDataPathPacket = (CommandCompleteForLeRemoveIsoDataPath)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeRemoveIsoDataPath), responses);
                success = CheckStatusForPacket(commandCompleteForLeRemoveIsoDataPathPacket, leRemoveIsoDataPathPacket.GetType().ToString());
                if (!success)
                {
                    throw new Exception("LE Remove ISO Data Path failed.");

                }
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Fail to send commands. " + ex));
                return;
            }
            finally
            {
                dataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Hands the stored script name and location to the scripter set by SetCombinedScripter.
        /// </summary>
        private void RunScriptHandler()
        {
            this.combinedScripter.RunScriptAsync(this.scriptFileName, this.scriptFileLocation);
        }

        /// <summary>
        /// Forwards to btAPI; this class keeps no ACL display state of its own.
        /// </summary>
        private void SetAclLogModeHandler()
        {
            this.btAPI.SetAclDataDisplay();
        }

        /// <summary>
        /// The LE test starters send through here. An exception from Send is logged, so the
        /// worker loop goes on with later commands.
        /// </summary>
        private void SendLeTestCommand(PacketBase packet)
        {
            try
            {
                // No receiver is started here, so no reply to an LE test command is read.
                btAPI.Send(packet);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Error " + packet.GetType().Name + ": " + ex));
            }
        }

        /// <summary>
        /// Each LE starter copies the channel and parameters stored by its request method into a
        /// new packet and sends it through SendLeTestCommand.
        /// </summary>
        private void StartLeTransmitterTest()
        {
            LeTransmitterTest LeTransmitterTestPacket = new LeTransmitterTest();
            LeTransmitterTestPacket.UserFields.TxFrequency = this.leProdTest_LeTx_Channel;
            LeTransmitterTestPacket.UserFields.LengthOfTestData = this.leProdTest_LeTx_TestDataLength;
            LeTransmitterTestPacket.UserFields.PacketPayload = this.leProdTest_LeTx_PacketPayload;
            SendLeTestCommand(LeTransmitterTestPacket);
        }

        /// <summary>
        /// The PHY value is copied as stored; the channel was converted from MHz when requested.
        /// </summary>
        private void StartLeEnhancedTransmitterTest()
        {
            LeEnhancedTransmitterTest LeEnhancedTransmitterTestPacket = new LeEnhancedTransmitterTest();
            LeEnhancedTransmitterTestPacket.UserFields.TxChannel = this.leProdTest_LeEnhancedTx_TxChannel;
            LeEnhancedTransmitterTestPacket.UserFields.LengthOfTestData = this.leProdTest_LeEnhancedTx_TestDataLength;
            LeEnhancedTransmitterTestPacket.UserFields.PacketPayload = this.leProdTest_LeEnhancedTx_PacketPayload;
            LeEnhancedTransmitterTestPacket.UserFields.Phy = this.leProdTest_LeEnhancedTx_Phy;
            SendLeTestCommand(LeEnhancedTransmitterTestPacket);
        }

        /// <summary>
        /// Only the receive channel is set; the other fields keep their packet defaults.
        /// </summary>
        private void StartLeReceiverTest()
        {
            LeReceiverTest LeReceiverTestPacket = new LeReceiverTest();
            LeReceiverTestPacket.UserFields.RxFrequency = this.leProdTest_LeRx_Channel;
            SendLeTestCommand(LeReceiverTestPacket);
        }

        /// <summary>
        /// PHY and modulation index are copied as stored by LeEnhancedRxTest.
        /// </summary>
        private void StartLeEnhancedReceiverTest()
        {
            LeEnhancedReceiverTest LeEnhancedReceiverTestPacket = new LeEnhancedReceiverTest();
            LeEnhancedReceiverTestPacket.UserFields.RxChannel = this.leProdTest_LeEnhancedRx_RxChannel;
            LeEnhancedReceiverTestPacket.UserFields.Phy = this.leProdTest_LeEnhancedRx_Phy;
            LeEnhancedReceiverTestPacket.UserFields.ModulationIndex = this.leProdTest_LeEnhancedRx_ModulationIndex;
            SendLeTestCommand(LeEnhancedReceiverTestPacket);
        }

        /// <summary>
        /// Sends LE Test End with no fields set.
        /// </summary>
        private void StartLeTestEnd()
        {
            LeTestEnd LeTestEndPacket = new LeTestEnd();
            SendLeTestCommand(LeTestEndPacket);
        }

        /// <summary>
        /// Vendor continuous-transmit test for LE, using the channel converted from MHz in
        /// LeContinuousTxTest.
        /// </summary>
        private void StartProdTestLeTxContinuous()
        {
            ProdTestLeTxContinuous LeTxContinuousPacket = new ProdTestLeTxContinuous();
            LeTxContinuousPacket.UserFields.ChannelNumber = this.leProdTest_ContinuousTxTest_ChannelNumber;
            LeTxContinuousPacket.UserFields.TransmitOutputPower = this.leProdTest_ContinuousTxTest_TransmitOutputPower;
            LeTxContinuousPacket.UserFields.TransmitType = this.leProdTest_ContinuousTxTest_TransmitType;
            LeTxContinuousPacket.UserFields.PatternLength = this.leProdTest_ContinuousTxTest_PatternLength;
            LeTxContinuousPacket.UserFields.BitPattern = this.leProdTest_ContinuousTxTest_BitPattern;
            SendLeTestCommand(LeTxContinuousPacket);
        }

        /// <summary>
        /// Forwards the three logging flags to btAPI in one call.
        /// </summary>
        private void SetDecodePacketHandler(bool decodePacket, bool packetResponse, bool conciseLog)
        {
            this.btAPI.SetDecodePacket(decodePacket, packetResponse, conciseLog);
        }

        /// <summary>
        /// Finds the first field named Status, parses its text as hexadecimal and logs any code
        /// other than success. The result says only whether such a field exists, so the callers'
        /// fails exceptions fire for a response without a Status field, not for an error code.
        /// </summary>
        private bool CheckStatusForPacket(PacketBase packet, string packetName)
        {
            bool hasStatus = false;
            foreach (PacketFieldInfo fieldInfo in packet.Info.FieldInfoList)
            {
                if (fieldInfo.ParameterName == "Status")
                {
                    hasStatus = true;
                    // Convert.ToUInt32 with base 16 turns a Value of "1A" into 26 before mapping
                    // it to an error code; text that is not hex throws FormatException, which
                    // reaches the caller's catch.
                    ErrorCodeEnum error = ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(fieldInfo.Value, 16));
                    if (error != ErrorCodeEnum.SUCCESS)
                    {
                        // No failure is returned: some older adaptors lack later functionality and all subsequent commands must still be sent.
                        logger.Enqueue(new LogMessage(LogMessageType.ERROR, packetName + " status field indicates error: " + error));
                    }
                    // Only the first Status field is examined.
                    break;
                }
            }
            if (!hasStatus)
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Packet type doesn't have a status field: " + packetName));
            return hasStatus;
        }
    }
}
