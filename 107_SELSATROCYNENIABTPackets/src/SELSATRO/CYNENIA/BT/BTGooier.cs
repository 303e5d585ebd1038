/*
 * Holds the state of a Bluetooth packet tool window: a GooierBase form that observes
 * ConnectionStateChangeInfo and is IConfigurable. A small set of Win32 list-view declarations lets
 * the class send messages straight to the native list control, such as placing images in subitems.
 * The rest is fields: toolbar buttons and hosted user controls, per-kind packet counters, menu
 * captions, and image-list positions for device rows. It also holds classic and LE connection
 * settings, LE CIS settings, and two queue-and-thread pairs that carry remote-device updates and
 * outgoing packets.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using SysConvert = System.Convert;
using SysTimers = System.Timers;
using System.IO;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System.Runtime.InteropServices;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region List view constants from commctrl.h

        /// <summary>
        /// Base of the native list-view message range. LVM_SETITEM resolves to 0x1000 + 6 = 0x1006,
        /// the message that applies an LV_ITEM to an existing row or subitem.
        /// </summary>
        public const int LVM_FIRST = 0x1000;
        public const int LVM_SETITEM = (LVM_FIRST + 6);

        /// <summary>
        /// Bits for LV_ITEM.mask, telling the control which fields to read. Setting both an image
        /// and an indent uses 0x0002 | 0x0010 = 0x0012, and any field whose bit is clear is
        /// ignored.
        /// </summary>
        public const int LVIF_IMAGE = 0x0002;
        public const int LVIF_INDENT = 0x0010;

        /// <summary>
        /// Same 0x1000 base under a second name. The extended-style set and get messages resolve to
        /// 0x1036 and 0x1037. LVS_EX_SUBITEMIMAGES (0x2) must be switched on before the control
        /// draws images in any column after the first.
        /// </summary>
        public const int LVW_FIRST = 0x1000;
        public const int LVM_SETEXTENDEDLISTVIEWSTYLE = LVW_FIRST + 54;
        public const int LVM_GETEXTENDEDLISTVIEWSTYLE = LVW_FIRST + 55;
        public const int LVS_EX_SUBITEMIMAGES = 0x00000002;

        /// <summary>
        /// Sequential layout copies fields by position, so their order and types must mirror the
        /// native list-view item struct. Inserting or reordering a field shifts every field after
        /// it and the control reads garbage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LV_ITEM
        {
            public uint mask;
            /// <summary>
            /// iItem is the zero-based row; iSubItem is the column, where 0 means the item itself
            /// rather than a subitem.
            /// </summary>
            public int iItem;
            public int iSubItem;
            public uint state;
            public uint stateMask;
            /// <summary>
            /// Marshalled as a pointer to a string, matching the native text pointer field.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            /// <summary>
            /// Index into the control's image list, read only when LVIF_IMAGE is set in mask;
            /// iIndent likewise needs LVIF_INDENT.
            /// </summary>
            public int iImage;
            public int lParam;
            public int iIndent;
        };

        /// <summary>
        /// Overload for messages whose arguments are plain integers, such as the extended-style
        /// pair. For the set message, wParam is the mask of styles to change and lParam their new
        /// values, so other styles stay untouched.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg,
                                      int wParam, int lParam);

        /// <summary>
        /// Passing the struct by ref hands the native side a pointer to a marshalled copy, which is
        /// the form LVM_SETITEM expects. A zero return means the control rejected the update.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg,
                                      int wParam, ref LV_ITEM item_info);

        #endregion List view constants from commctrl.h

        #region Protected members
        protected Configurer configurer;

        protected BTAPI btAPI;
        protected PacketListBase packetList;
        protected PacketUserControl packetUserControl;
        protected DeviceListViewUserControl btListViewUserControl;
        protected BTMainWorkerThread btMainWorkerThread;

        protected ToolStripButton toolStripButtonOpenConnection;
        protected ToolStripButton toolStripButtonCloseConnection;
        protected ToolStripButton toolStripButtonLoadDefaultNvm;
        protected ToolStripButton toolStripButtonLoadNvm;
        protected ToolStripButton toolStripButtonLoadDefaultPatch;
        protected ToolStripButton toolStripButtonLoadPatch;
        protected ToolStripButton toolStripButtonPageScan;
        protected ToolStripButton toolStripButtonInquiryScan;
        protected ToolStripButton toolStripButtonInquiry;
        protected ToolStripButton toolStripButtonFileTransfer;
        protected ToolStripButton toolStripButtonDataTransfer;
        protected ToolStripButton ToolStripButtonHCIReset;
        protected ToolStripButton ToolStripButtonBringUp;
        protected ToolStripButton toolStripButtonLEAdvertising;
        protected ToolStripButton toolStripButtonLEScan;

        protected BTConfigUserControl btConfigUserControl;
        protected BTSendRawBytesUserControl btSendRawBytesUserControl;
        protected BTConfigSettings btConfigSettings;
        protected BTScriptUserControl btScriptUserControl;
        protected DataTransferUserControlSelector btDataTransferUserControl;
        protected SCOoverHCIUserControl scoOverHciUserControl;
        protected ISODataTransferUserControl isoDataTransferUserControl;

        //device emulation mode
        protected bool deviceEmulationMode;
        protected DeviceEmulationModeUserControl deviceEmulationModeUserControl;
        protected DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings;
        protected PacketAutoResponder packetAutoResponder;
        //end device emulation mode

        protected ToolStripStatusLabel toolStripStatusLabelCisHandle;
        protected ToolStripStatusLabel toolStripStatusLabelEmpty;

        protected ToolStripStatusLabel toolStripStatusLabelPacketInfo;
        protected ToolStripStatusLabel toolStripStatusLabelConnectionPacketInfo;
        protected ToolStripStatusLabel toolStripStatusLabelConnectionInfo;
        protected ToolStripStatusLabel toolStripStatusLabelFilterInfo;
        /// <summary>
        /// Running per-kind packet counts: commands, notifications, and transmitted and received
        /// ACL and SCO traffic. They are ints, so under unchecked arithmetic a count past
        /// int.MaxValue wraps to a negative number.
        /// </summary>
        protected int command;
        protected int notification;
        protected int TxAcl;
        protected int TxSco;
        protected int RxAcl;
        protected int RxSco;

        /// <summary>
        /// Captions shown on menu entries. Keeping them as constants gives one place to change each
        /// label; since they are const, other assemblies compile the text in and see a change only
        /// after rebuilding.
        /// </summary>
        protected const string menuTextOpenConnection = "Open Connection";
        protected const string menuTextCloseConnection = "Close Connection";
        protected const string menuTextLoadDefaultNVMFile = "Load NVM File";
        protected const string menuTextLoadDefaultPatchFile = "Load Patch File";
        protected const string menuTextLoadDefaultScriptFile = "Load Script File";
        protected const string menuTextEnableBTSnoopLogs = "Enable BT Snoop Logs";
        protected const string menuTextSaveBTSnoopLogs = "Save BT Snoop Logs";
        protected const string menuTextClearBTSnoopLogs = "Reset/Clear BT Snoop Logs";
        protected const string menuTextBTSnoopLiveLoggingConfig = "BT Snoop Live Import Config...";
        protected const string menuTextEnableBTSnoopLiveLogging = "Enable BT Snoop Live Logs";
        protected const string menuTextEnhancedLog = "Enhanced Logging";
        protected const string menuTextDisplayEnhLog = "Enable display";
        protected const string menuTextLiveImport = "Live Import";
        protected const string menuTextBTSnoopLogs = "BT Snoop Logs";
        protected const string menuTextStaticSnoopLogs = "Log to file";
        protected const string menuTextAclDataView = "ACL Data View";
        protected const string menuTextDisplayFullAclData = "Display ACL Data";
        protected const string menuTextDisplaySummaryAclData = "Display Summary ACL Data";
        protected const string menuTextHideAclData = "Hide ACL Data";
        protected const string menuTextFullAclDataLogToFile = "Full ACL Data to Log";
        protected const string menuTextSetDecodePacket = "Decode Packet";
        protected const string menuTextStartupCommand = "Run Init Commands at Startup";
        protected const string menuTextStartupCommandLEOnly = "(BLE only target) Run Init Commands at Startup";
        protected const string menuTextResetPacketCounter = "Reset Packet Counter";
        protected const string menuTextScanEnable = "Scan Enable...";
        protected const string menuTextDutMode = "Enable DUT Mode";
        protected const string menuTextOptions = "Options";
        protected const string menuTextBTOptions = "Bluetooth Options...";
        protected const string menuTextLEOptions = "LE Options...";

        /// <summary>
        /// Menu entries kept as fields so that code can reach an item after the menu is built
        /// instead of searching the menu by caption.
        /// </summary>
        protected ToolStripItem setDefaultNVM;
        protected ToolStripItem setDefaultPatch;
        protected ToolStripItem setDefaultScript;
        protected ToolStripItem setStartupCommand;
        protected ToolStripItem setStartupCommandLEOnly;
        protected ToolStripItem resetPacketCounter;
        protected ToolStripItem setDecodePacket;
        protected ToolStripItem setBTSnoopEnable;
        protected ToolStripItem setBTSnoopLiveEnable;
        protected ToolStripItem displayEnhLog;
        protected ToolStripItem displayFullAclData;
        protected ToolStripItem displaySummaryAclData;
        protected ToolStripItem hideAclData;
        protected ToolStripItem fullAclDataToLog;
        protected bool enableInterlacedPageScan;
        protected bool enableInterlacedInquiryScan;

        protected LocalHostDefaultOption localHostDefaultOption;
        protected LocalHostULPOption localHostULPOption;

        protected BTLERemoteDeviceInfo BTLERemoteDeviceInfoList;
        protected SpecificPacketNotifier specificPacketNotifier;

        protected ProdTestUserControl prodTestUserControl;
        protected LEProdTestUserControl leProdTestuserControl;

        protected ListView btDeviceListView;
        protected int LocalBTDeviceIndex;

        #endregion Protected members

        #region Public members

        /// <summary>
        /// Exposes the options drop-down for reading only; callers can use the menu object but
        /// cannot replace it.
        /// </summary>
        public ToolStripMenuItem OptionDownMenu
        {
            get { return optionDownMenu; }
        }

        protected int currentBTConnectionHandler;
        protected uint currentBTPacketType;
        /// <summary>
        /// Write-only property: outside code can set the packet type, but the value is read back
        /// only through the protected field.
        /// </summary>
        public uint CurrentBTPacketType
        {
            set { currentBTPacketType = value; }
        }

        protected ConnectionPacketType connectionPacketType;

        protected SniffParameters sniffParameters;
        protected HoldParameters holdParameters;
        protected ESCOParameters escoParameters;
        protected RemoteDeviceOptions remoteDeviceOptions;

        protected string localBDAddress;
        protected string localApplicationInfo;

        protected CombinedScripter combinedScripter;

        /// <summary>
        /// Read-only lower-case wrapper over VoiceSetting; no setter exists here, so the value
        /// cannot be assigned through this name.
        /// </summary>
        public string voiceSetting
        {
            get { return VoiceSetting; }
        }

        protected bool allowRoleswitch;
        protected bool lmPerformMSswitch;
        protected bool MaintainCurrentPower;

        private bool useEnhancedParameters;
        protected bool SlotMaxLatency;
        protected bool NoRestrans;
        protected bool OptimizeQuality;
        protected bool DontCare;

        protected bool AirCodingULawEnable;
        protected bool AirCodingALawEnable;
        protected bool AirCodingTransparentDataEnable;

        protected bool SampleSize16BitEnable;
        protected bool InputData1ComplEnable;
        protected bool InputDataSignMagnitudeEnable;
        protected bool InputDataUnsignedEnable;
        protected bool InputCodingLinearEnable;
        protected bool InputCodingULawEnable;
        protected bool InputCodingCVSDEnable;

        protected bool AudioSourceHCIEnable;

        protected bool SlotMaxLatency_enhSync;
        protected bool NoRestrans_enhSync;
        protected bool OptimizeQuality_enhSync;
        protected bool DontCare_enhSync;

        private int inputDataPath;
        /// <summary>
        /// Plain pass-through with no range check: any int, negative included, is stored as given
        /// and returned unchanged.
        /// </summary>
        public int InputDataPath
        {
            get { return inputDataPath; }
            set { inputDataPath = value; }
        }

        private int outputDataPath;
        public int OutputDataPath
        {
            get { return outputDataPath; }
            set { outputDataPath = value; }
        }

        private long txRxCodingFormat;
        /// <summary>
        /// Coding formats are held as long rather than int, so values wider than 32 bits survive
        /// the round trip through the property.
        /// </summary>
        public long TxRxCodingFormat
        {
            get { return txRxCodingFormat; }
            set { txRxCodingFormat = value; }
        }

        public int PcmSamplePayload
        {
            get { return pcmSamplePayload; }
            set { pcmSamplePayload = value; }
        }

        private int ioCodedDataSize;
        public int IOCodedDataSize
        {
            get { return ioCodedDataSize; }
            set { ioCodedDataSize = value; }
        }

        public int IOPcmDataFormat
        {
            get { return ioPcmDataFormat; }
            set { ioPcmDataFormat = value; }
        }

        private long ioCodingFormat;
        public long IOCodingFormat
        {
            get { return ioCodingFormat; }
            set { ioCodingFormat = value; }
        }
        #endregion Public members

        #region Constants

        /// <summary>
        /// Positions in the list view's image list. Each constant must equal the slot where that
        /// icon was loaded; reordering the images without updating these makes rows show the wrong
        /// icon, and a value past the list's end shows none.
        /// </summary>
        private const int REMOTE_IMAGE_INDEX = 0;
        private const int CONNECTED_IMAGE_INDEX = 1;
        private const int BTLOCAL_IMAGE_INDEX = 2;
        private const int LELOCAL_IMAGE_INDEX = 3;
        private const int SNIFF_IMAGE_INDEX = 4;
        private const int HOLD_IMAGE_INDEX = 5;
        private const int PARK_IMAGE_INDEX = 6;
        private const int SCO_IMAGE_INDEX = 7;
        private const int ESCO_IMAGE_INDEX = 8;

        /// <summary>
        /// The state image list is a separate list with its own numbering, so these restart at 0
        /// and may overlap the values above without conflict.
        /// </summary>
        private const int UNPINNED_STATEIMAGE_INDEX = 0;
        private const int PINNED_STATEIMAGE_INDEX = 1;
        private const int BTLOCAL_STATEIMAGE_INDEX = 2;
        private const int LELOCAL_STATEIMAGE_INDEX = 3;

        private const string FilterWildcard = "FF";

        /// <summary>
        /// Two distinct selectors, 0 and 1, for the basic and extended HCI variants; any code
        /// branching on them treats only these two values.
        /// </summary>
        private const int BT_VER_BASIC_HCI = 0;
        private const int BT_VER_EXTENDED_HCI = 1;
        #endregion Constants

        #region Private members
        protected bool useEnhancedSyncCoonectionParameters;
        protected bool FECRequired;
        protected bool AuthenticationEnable;
        protected bool EncryptionEnable;
        protected bool SimplePairingEnable;
        protected bool DebugModeEnable;
        protected bool SecureConnectionsHostSupportEnable;
        protected bool LevelAuthenticationEnable;
        protected bool LevelPairingEnable;
        protected bool LinkKeyASCIIEnable;
        protected bool PinCodeASCIIEnable;
        protected IoCapabilityEnum IOCapability;
        protected bool OutOfBandDataPresent;
        protected OwnAddressTypeEnum CreateConnectionOwnAddressType;
        protected uint ConnectionTimingLatency;
        protected uint ConnectionEventTimingMinLength;
        protected uint ConnectionEventTimingMaxLength;
        protected bool NegativeAutoReply;
        protected bool UserPromptedAutoReply;

        //LE CIS GUI related code:
        protected int currentCisHandle;
        /// <summary>
        /// LE connected-isochronous settings: group id, packing, clock accuracy, PHY choices per
        /// direction, framing and connection-update parameters, all held as plain fields with no
        /// checks here.
        /// </summary>
        protected LECisInfo leCisInfo;
        protected uint cigId;
        protected uint packing;
        protected uint sca;
        protected bool cisPhyType2MMSEnable;
        protected bool cisPhyTypeCodedMSEnable;
        protected bool cisPhyType2MSMEnable;
        protected bool cisPhyTypeCodedSMEnable;
        protected bool cisFraming;
        protected uint connUpdateLatency;
        protected uint connUpdateCeLengthMin;
        protected uint connUpdateCeLengthMax;
        protected bool connUpdateParamRequestNegativeReply;
        protected uint connUpdateParamRejectReason;
        //print text string label in HCI show packet
        private const string cisIDString = "CIS ID ";
        private const string cigIDString = "CIG ID ";

        /// <summary>
        /// Queue&lt;T&gt; has no built-in locking. While this queue is shared with
        /// UpdateRemoteDeviceListThread, every enqueue and dequeue on it needs its own
        /// synchronization to avoid corrupting the queue.
        /// </summary>
        private Queue<leRemoteInfo> leRemoteDeviceQueue;
        private Thread UpdateRemoteDeviceListThread;
        /// <summary>
        /// ConcurrentQueue can be filled and drained from different threads without a lock and
        /// yields items in first-in, first-out order. Packets queued here therefore come out for
        /// SendPacketsThread in the order they were added.
        /// </summary>
        private ConcurrentQueue<PacketBase> txPacketQueue;
        private Thread SendPacketsThread;

        /// <summary>
        /// Script runner instance held privately, alongside the combined scripter field declared
        /// above.
        /// </summary>
        private BTScripter btScripter;
        private bool dutSetCig;
        #endregion Private members
    }
}
