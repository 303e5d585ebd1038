/*
 * A dialog that holds the local Bluetooth host's default settings in private fields, each exposed
 * through a public property. The settings cover packet types, security keys, link policy, inquiry,
 * authentication, synchronous-connection and simple-pairing values. A caller sets the properties
 * and shows the form. Its Load handler copies every field into a control, and okButton_Click
 * copies the controls back, so Cancel leaves most fields unchanged. Two user controls, each
 * created once, carry the Setup Sync. and Enhanced Setup Sync. parameters and are swapped into one
 * panel. Several change handlers raise Write flags that tell a caller which groups were edited
 * after loading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    public class LocalHostDefaultOption : Form
    {
        //Default Values: HCI_Setup_Synchronous_Connection command
        private const int ESCO_TRANSMITBANDHWIDTH = 8000;
        /// <summary>
        /// These constants are used only as initial values. Each one seeds a field in the Setup
        /// Sync. group and its twin in the _enhSync group, so editing a constant changes the
        /// starting value of both groups. It does not change values already set through properties
        /// or the OK button.
        /// </summary>
        private const int ESCO_RECEIVEBANDWIDTH = 8000;
        private const int ESCO_MAXLATENCY = 10;

        private const bool ESCO_MSMAXLATENCY = true;
        private const bool ESCO_SLOTMAXLATENCY = false;

        private const bool ESCO_NORETRANS = false;
        private const bool ESCO_OPTIMIZEPOWER = true;
        private const bool ESCO_OPTIMIZEQUALITY = false;
        private const bool ESCO_DONTCARE = false;

        /// <summary>
        /// All ten packet-type defaults are true, so both user controls start with every listed HV,
        /// EV, 2-EV and 3-EV type enabled.
        /// </summary>
        private const bool ESCO_HV1ENABLE = true;
        private const bool ESCO_HV2ENABLE = true;
        private const bool ESCO_HV3ENABLE = true;
        private const bool ESCO_EV3ENABLE = true;
        private const bool ESCO_EV4ENABLE = true;
        private const bool ESCO_EV5ENABLE = true;
        private const bool ESCO_2EV3ENABLE = true;
        private const bool ESCO_3EV3ENABLE = true;
        private const bool ESCO_2EV5ENABLE = true;
        private const bool ESCO_3EV5ENABLE = true;

        /// <summary>
        /// The voice setting is kept as a four-character text string. It only seeds VoiceSetting
        /// for the Setup Sync. control, since the _enhSync group has no voice field, and nothing in
        /// this form parses it.
        /// </summary>
        private const string ESCO_VOICESETTING = "0060";

        /// <summary>
        /// Each setting pairs a private field with a public property that only reads or writes that
        /// field. The Load handler reads the field and okButton_Click writes it. Setting a property
        /// after the form has loaded does not refresh its control, so callers set values before
        /// showing the dialog.
        /// </summary>
        private bool DM1enable = true;
        public bool dM1enable
        {
            get { return DM1enable; }
            set { DM1enable = value; }
        }

        private bool DM3enable = true;
        public bool dM3enable
        {
            get { return DM3enable; }
            set { DM3enable = value; }
        }

        private bool DM5enable = true;
        public bool dM5enable
        {
            get { return DM5enable; }
            set { DM5enable = value; }
        }

        private bool DH1enable = true;
        public bool dH1enable
        {
            get { return DH1enable; }
            set { DH1enable = value; }
        }

        private bool DH3enable = true;
        public bool dH3enable
        {
            get { return DH3enable; }
            set { DH3enable = value; }
        }

        private bool DH5enable = true;
        public bool dH5enable
        {
            get { return DH5enable; }
            set { DH5enable = value; }
        }

        /// <summary>
        /// The two- and three-prefixed fields back the 2-DH and 3-DH checkboxes. Like the DM and DH
        /// fields they default to true, which matches the designer's checked state.
        /// </summary>
        private bool twoDH1enable = true;
        public bool twodH1enable
        {
            get { return twoDH1enable; }
            set { twoDH1enable = value; }
        }

        private bool twoDH3enable = true;
        public bool twodH3enable
        {
            get { return twoDH3enable; }
            set { twoDH3enable = value; }
        }

        private bool twoDH5enable = true;
        public bool twodH5enable
        {
            get { return twoDH5enable; }
            set { twoDH5enable = value; }
        }

        private bool threeDH1enable = true;
        public bool threedH1enable
        {
            get { return threeDH1enable; }
            set { threeDH1enable = value; }
        }

        private bool threeDH3enable = true;
        public bool threedH3enable
        {
            get { return threeDH3enable; }
            set { threeDH3enable = value; }
        }

        private bool threeDH5enable = true;
        public bool threedH5enable
        {
            get { return threeDH5enable; }
            set { threeDH5enable = value; }
        }

        /// <summary>
        /// This defaults to true while LMPerformMSswitch defaults to false, matching the designer,
        /// where allowRoleSwitchCheckBox starts checked and lmPerformMSSwitchCheckBox does not.
        /// </summary>
        private bool AllowRoleSwitch = true;
        public bool allowRoleSwitch
        {
            get { return AllowRoleSwitch; }
            set { AllowRoleSwitch = value; }
        }

        private bool LMPerformMSswitch = false;
        public bool lmPerformMSswitch
        {
            get { return LMPerformMSswitch; }
            set { LMPerformMSswitch = value; }
        }

        /// <summary>
        /// This is stored as an enum but shown and read back by combo index. Load sets
        /// SelectedIndex to the numeric value and okButton_Click casts SelectedIndex back. The two
        /// agree only while the enum's values are consecutive from 0, because Enum.GetValues lists
        /// them in value order.
        /// </summary>
        private WriteScanEnable.UserFieldsWrapper.ScanEnableEnum ScanEnableLocalHost = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;
        public WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnableLocalHost
        {
            get { return ScanEnableLocalHost; }
            set { ScanEnableLocalHost = value; }
        }

        private bool HV1enable = true;
        public bool hV1enable
        {
            get { return HV1enable; }
            set { HV1enable = value; }
        }

        private bool HV2enable = true;
        public bool hV2enable
        {
            get { return HV2enable; }
            set { HV2enable = value; }
        }

        private bool HV3enable = true;
        public bool hV3enable
        {
            get { return HV3enable; }
            set { HV3enable = value; }
        }

        /// <summary>
        /// This is only copied to and from checkBoxAcceptConnectionReq, and no handler reacts to
        /// that box changing.
        /// </summary>
        private bool autoAcceptConnectionReq = true;
        public bool AutoAcceptConnectionReq
        {
            get { return autoAcceptConnectionReq; }
            set { autoAcceptConnectionReq = value; }
        }
        
        /// <summary>
        /// Selects the security level: 0 checks Default, 1 Authentication and 2 Pairing. Any other
        /// number is shown as Default and okButton_Click then stores 0, so an out-of-range value
        /// becomes 0 on the first OK.
        /// </summary>
        int LevelChoice = 0;
        public int levelChoice
        {
            get { return LevelChoice; }
            set { LevelChoice = value; }
        }

        /// <summary>
        /// 0 means the link key text is ASCII and 1 means hex. Any other value is displayed as hex
        /// and saved back as 1 on OK.
        /// </summary>
        private int LinkKeyChoice = 1;
        public int linkKeyChoice
        {
            get { return LinkKeyChoice; }
            set { LinkKeyChoice = value; }
        }

        /// <summary>
        /// Holds the text exactly as linkKeyTextBox showed it when OK was pressed. It is therefore
        /// ASCII or hex according to LinkKeyChoice, not always hex. The default is the same
        /// 32-digit text the designer puts in the box.
        /// </summary>
        private string LinkKey = "0102030405060708090A0B0C0D0E0F10";
        public string linkKey
        {
            get { return LinkKey; }
            set { LinkKey = value; }
        }

        /// <summary>
        /// Uses the same 0 = ASCII, 1 = hex rule as LinkKeyChoice, applied to the pin code radio
        /// pair.
        /// </summary>
        private int PinCodeChoice = 1;
        public int pinCodeChoice
        {
            get { return PinCodeChoice; }
            set { PinCodeChoice = value; }
        }

        /// <summary>
        /// Like LinkKey, this stores the text box contents in whichever format PinCodeChoice
        /// records, with no conversion on save.
        /// </summary>
        private string PinCode = "0102030405060708090A0B0C0D0E0F10";
        public string pinCode
        {
            get { return PinCode; }
            set { PinCode = value; }
        }

        /// <summary>
        /// MasterSlaveSwitch, HoldMode, SniffMode and ParkMode mirror the four Link Policy Enable
        /// checkboxes and all default to true.
        /// </summary>
        private bool MasterSlaveSwitch = true;
        public bool masterSlaveSwitch
        {
            get { return MasterSlaveSwitch; }
            set { MasterSlaveSwitch = value; }
        }

        private bool HoldMode = true;
        public bool holdMode
        {
            get { return HoldMode; }
            set { HoldMode = value; }
        }

        private bool SniffMode = true;
        public bool sniffMode
        {
            get { return SniffMode; }
            set { SniffMode = value; }
        }

        private bool ParkMode = true;
        public bool parkMode
        {
            get { return ParkMode; }
            set { ParkMode = value; }
        }

        /// <summary>
        /// When true, the three suspend checkboxes are forced off and disabled. SuspendPageScan,
        /// SuspendInquiryScan and SuspendPeriodicInquiries keep the choices that were showing
        /// before, so unticking restores them.
        /// </summary>
        bool MaintainCurrentPower = false;
        public bool maintainCurrentPower
        {
            get
            {
                return MaintainCurrentPower;
            }
            set { MaintainCurrentPower = value; }
        }

        /// <summary>
        /// maintainCurrentPowerCheckBox_CheckedChanged writes this field and the next two as soon
        /// as the box is ticked, not only on OK. Those writes stand even if the dialog is then
        /// cancelled.
        /// </summary>
        private bool SuspendPageScan = true;
        public bool suspendPageScan
        {
            get { return SuspendPageScan; }
            set { SuspendPageScan = value; }
        }

        private bool SuspendInquiryScan = true;
        public bool suspendInquiryScan
        {
            get { return SuspendInquiryScan; }
            set { SuspendInquiryScan = value; }
        }

        private bool SuspendPeriodicInquiries = true;
        public bool suspendPeriodicInquiries
        {
            get { return SuspendPeriodicInquiries; }
            set { SuspendPeriodicInquiries = value; }
        }

        /// <summary>
        /// Set to true by any change to the hold-mode checkboxes. Nothing in this form sets it back
        /// to false, so once raised it stays true unless a caller resets it through the property.
        /// </summary>
        bool WriteHoldModeActivity = false;
        public bool writeHoldModeActivity
        {
            get { return WriteHoldModeActivity; }
            set { WriteHoldModeActivity = value; }
        }

        /// <summary>
        /// The LAP is kept as the raw text from lapTextBox. Unlike Length and Responses it is never
        /// parsed here.
        /// </summary>
        private string Lap = "9E8B33";
        public string lap
        {
            get { return Lap; }
            set { Lap = value; }
        }

        /// <summary>
        /// Stored as an integer but edited in hex. Load shows Length.ToString("X") and OK parses
        /// with base 16, so the default 5 appears as "5".
        /// </summary>
        private int Length = 5;
        public int length
        {
            get { return Length; }
            set { Length = value; }
        }

        /// <summary>
        /// The default 64 is displayed as "40", the same text the designer puts in
        /// responsesTextBox, and "40" parses back to 64 on OK.
        /// </summary>
        private int Responses = 64;
        public int responses
        {
            get { return Responses; }
            set { Responses = value; }
        }

        /// <summary>
        /// The six address parts are plain strings from text boxes with MaxLength 2, one per byte
        /// of the filter address. No hex check is made, so any two characters are stored.
        /// </summary>
        private string BluetoothAddress1 = "FF";
        public string bluetoothAddress1
        {
            get { return BluetoothAddress1; }
            set { BluetoothAddress1 = value; }
        }

        private string BluetoothAddress2 = "FF";
        public string bluetoothAddress2
        {
            get { return BluetoothAddress2; }
            set { BluetoothAddress2 = value; }
        }

        private string BluetoothAddress3 = "FF";
        public string bluetoothAddress3
        {
            get { return BluetoothAddress3; }
            set { BluetoothAddress3 = value; }
        }

        private string BluetoothAddress4 = "FF";
        public string bluetoothAddress4
        {
            get { return BluetoothAddress4; }
            set { BluetoothAddress4 = value; }
        }

        private string BluetoothAddress5 = "FF";
        public string bluetoothAddress5
        {
            get { return BluetoothAddress5; }
            set { BluetoothAddress5 = value; }
        }

        private string BluetoothAddress6 = "FF";
        public string bluetoothAddress6
        {
            get { return BluetoothAddress6; }
            set { BluetoothAddress6 = value; }
        }

        /// <summary>
        /// A change to the FEC box after Load raises WriteExtendedInquiryResponse, just as a change
        /// to the response text does.
        /// </summary>
        bool FECRequired = false;
        public bool fecRequired
        {
            get { return FECRequired; }
            set { FECRequired = value; }
        }

        /// <summary>
        /// Holds hex text for the extended inquiry response, according to the designer label. It is
        /// stored as typed, without parsing.
        /// </summary>
        private string ExtendedInquiryResponse = "0109";
        public string extendedInquiryResponse
        {
            get { return ExtendedInquiryResponse; }
            set { ExtendedInquiryResponse = value; }
        }

        /// <summary>
        /// Raised by changes to fecRequiredCheckBox or extendedInquiryResponseTextBox. Load
        /// attaches those handlers only after the controls hold their stored values, so loading
        /// alone never sets this flag.
        /// </summary>
        bool WriteExtendedInquiryResponse = false;
        public bool writeExtendedInquiryResponse
        {
            get { return WriteExtendedInquiryResponse; }
            set { WriteExtendedInquiryResponse = value; }
        }

        /// <summary>
        /// This flag and the next four mirror the five checkboxes on the Authentication and
        /// Encryption tab. A change to any of them after Load raises
        /// WriteAuthenticationAndEncryptionParameters.
        /// </summary>
        bool AuthenticationEnable = false;
        public bool authenticationEnable
        {
            get { return AuthenticationEnable; }
            set { AuthenticationEnable = value; }
        }

        bool EncryptionEnable = false;
        public bool encryptionEnable
        {
            get { return EncryptionEnable; }
            set { EncryptionEnable = value; }
        }

        bool SimplePairingEnable = false;
        public bool simplePairingEnable
        {
            get { return SimplePairingEnable; }
            set { SimplePairingEnable = value; }
        }

        bool DebugModeEnable = false;
        public bool debugModeEnable
        {
            get { return DebugModeEnable; }
            set { DebugModeEnable = value; }
        }

        bool SecureConnectionsHostSupportEnable = false;
        public bool secureConnectionsHostSupportEnable
        {
            get { return SecureConnectionsHostSupportEnable; }
            set { SecureConnectionsHostSupportEnable = value; }
        }

        /// <summary>
        /// A single dirty flag shared by all five authentication, encryption and pairing
        /// checkboxes. Like the other Write flags, this form only ever sets it to true.
        /// </summary>
        bool WriteAuthenticationAndEncryptionParameters = false;
        public bool writeAuthenticationAndEncryptionParameters
        {
            get { return WriteAuthenticationAndEncryptionParameters; }
            set { WriteAuthenticationAndEncryptionParameters = value; }
        }

        private int BroadcastType = 0;
        public int broadcastType
        {
            get { return BroadcastType; }
            set { BroadcastType = value; }
        }

        private string ConnectionHandle = "0000";
        public string connectionHandle
        {
            get { return ConnectionHandle; }
            set { ConnectionHandle = value; }
        }

        /// <summary>
        /// Has no backing field; the radio pair itself stores the choice. The setter clears
        /// eScoRadioButton before checking enhSyncRadioButton but does not call
        /// updateEscoUserControl. The panel therefore follows the new value only at the next Load
        /// or radio click.
        /// </summary>
        public bool EnhancedSync
        {
            get
            {
                return enhSyncRadioButton.Checked;
            }
            set
            {
                eScoRadioButton.Checked = !value;
                enhSyncRadioButton.Checked = value;
            }
        }

        //Enhanced SCO
        //2.1 Enhanced
        private int TransmitBandwidth = ESCO_TRANSMITBANDHWIDTH;
        /// <summary>
        /// TransmitBandwidth through VoiceSetting belong to the Setup Sync. Conn. user control.
        /// Load pushes them into escoUserControl, and OK pulls them back after
        /// UpdateInfoFromUserControl.
        /// </summary>
        public int transmitBandwidth
        {
            get { return TransmitBandwidth; }
            set { TransmitBandwidth = value; }
        }

        private int ReceiveBandwidth = ESCO_RECEIVEBANDWIDTH;
        public int receiveBandwidth
        {
            get { return ReceiveBandwidth; }
            set { ReceiveBandwidth = value; }
        }

        /// <summary>
        /// The initial 10 comes from ESCO_MAXLATENCY. The MsMaxLatency and SlotMaxLatency flags
        /// that follow pass through this form alongside it without being interpreted.
        /// </summary>
        private int MaxLatency = ESCO_MAXLATENCY;
        public int maxLatency
        {
            get { return MaxLatency; }
            set { MaxLatency = value; }
        }

        private bool MsMaxLatency = ESCO_MSMAXLATENCY;
        public bool msMaxLatency
        {
            get { return MsMaxLatency; }
            set { MsMaxLatency = value; }
        }

        private bool SlotMaxLatency = ESCO_SLOTMAXLATENCY;
        public bool slotMaxLatency
        {
            get { return SlotMaxLatency; }
            set { SlotMaxLatency = value; }
        }

        /// <summary>
        /// NoRestrans, OptimizePower, OptimizeQuality and DontCare start as false, true, false,
        /// false. The four are copied independently, so whatever combination the user control
        /// returns is stored as is.
        /// </summary>
        private bool NoRestrans = ESCO_NORETRANS;
        public bool noRestrans
        {
            get { return NoRestrans; }
            set { NoRestrans = value; }
        }

        private bool OptimizePower = ESCO_OPTIMIZEPOWER;
        public bool optimizePower
        {
            get { return OptimizePower; }
            set { OptimizePower = value; }
        }

        private bool OptimizeQuality = ESCO_OPTIMIZEQUALITY;
        public bool optimizeQuality
        {
            get { return OptimizeQuality; }
            set { OptimizeQuality = value; }
        }

        private bool DontCare = ESCO_DONTCARE;
        public bool dontCare
        {
            get { return DontCare; }
            set { DontCare = value; }
        }

        private bool ESCOHV1enable = ESCO_HV1ENABLE;
        public bool escoHV1enable
        {
            get { return ESCOHV1enable; }
            set { ESCOHV1enable = value; }
        }

        private bool ESCOHV2enable = ESCO_HV2ENABLE;
        public bool escoHV2enable
        {
            get { return ESCOHV2enable; }
            set { ESCOHV2enable = value; }
        }

        private bool ESCOHV3enable = ESCO_HV3ENABLE;
        public bool escoHV3enable
        {
            get { return ESCOHV3enable; }
            set { ESCOHV3enable = value; }
        }

        private bool ESCOEV3enable = ESCO_EV3ENABLE;
        public bool escoEV3enable
        {
            get { return ESCOEV3enable; }
            set { ESCOEV3enable = value; }
        }

        private bool ESCOEV4enable = ESCO_EV4ENABLE;
        public bool escoEV4enable
        {
            get { return ESCOEV4enable; }
            set { ESCOEV4enable = value; }
        }

        private bool ESCOEV5enable = ESCO_EV5ENABLE;
        public bool escoEV5enable
        {
            get { return ESCOEV5enable; }
            set { ESCOEV5enable = value; }
        }

        private bool ESCO2EV3enable = ESCO_2EV3ENABLE;
        public bool esco2EV3enable
        {
            get { return ESCO2EV3enable; }
            set { ESCO2EV3enable = value; }
        }

        private bool ESCO3EV3enable = ESCO_3EV3ENABLE;
        public bool esco3EV3enable
        {
            get { return ESCO3EV3enable; }
            set { ESCO3EV3enable = value; }
        }

        private bool ESCO2EV5enable = ESCO_2EV5ENABLE;
        public bool esco2EV5enable
        {
            get { return ESCO2EV5enable; }
            set { ESCO2EV5enable = value; }
        }

        private bool ESCO3EV5enable = ESCO_3EV5ENABLE;
        public bool esco3EV5enable
        {
            get { return ESCO3EV5enable; }
            set { ESCO3EV5enable = value; }
        }

        private string VoiceSetting = ESCO_VOICESETTING;
        public string voiceSetting
        {
            get { return VoiceSetting; }
            set { VoiceSetting = value; }
        }

        //Enhanced Sync. input
        private int TransmitBandwidth_enhSync = ESCO_TRANSMITBANDHWIDTH;
        /// <summary>
        /// The _enhSync fields mirror the group above for the Enhanced Setup Sync. Conn. control
        /// and start from the same constants. The two groups are stored separately, so edits on one
        /// control never change the other.
        /// </summary>
        public int transmitBandwidth_enhSync
        {
            get { return TransmitBandwidth_enhSync; }
            set { TransmitBandwidth_enhSync = value; }
        }

        private int ReceiveBandwidth_enhSync = ESCO_RECEIVEBANDWIDTH;
        public int receiveBandwidth_enhSync
        {
            get { return ReceiveBandwidth_enhSync; }
            set { ReceiveBandwidth_enhSync = value; }
        }

        private int MaxLatency_enhSync = ESCO_MAXLATENCY;
        public int maxLatency_enhSync
        {
            get { return MaxLatency_enhSync; }
            set { MaxLatency_enhSync = value; }
        }

        private bool MsMaxLatency_enhSync = ESCO_MSMAXLATENCY;
        public bool msMaxLatency_enhSync
        {
            get { return MsMaxLatency_enhSync; }
            set { MsMaxLatency_enhSync = value; }
        }

        private bool SlotMaxLatency_enhSync = ESCO_SLOTMAXLATENCY;
        public bool slotMaxLatency_enhSync
        {
            get { return SlotMaxLatency_enhSync; }
            set { SlotMaxLatency_enhSync = value; }
        }

        private bool NoRestrans_enhSync = ESCO_NORETRANS;
        public bool noRestrans_enhSync
        {
            get { return NoRestrans_enhSync; }
            set { NoRestrans_enhSync = value; }
        }

        private bool OptimizePower_enhSync = ESCO_OPTIMIZEPOWER;
        public bool optimizePower_enhSync
        {
            get { return OptimizePower_enhSync; }
            set { OptimizePower_enhSync = value; }
        }

        private bool OptimizeQuality_enhSync = ESCO_OPTIMIZEQUALITY;
        public bool optimizeQuality_enhSync
        {
            get { return OptimizeQuality_enhSync; }
            set { OptimizeQuality_enhSync = value; }
        }

        private bool DontCare_enhSync = ESCO_DONTCARE;
        public bool dontCare_enhSync
        {
            get { return DontCare_enhSync; }
            set { DontCare_enhSync = value; }
        }

        private bool ESCOHV1enable_enhSync = ESCO_HV1ENABLE;
        public bool escoHV1enable_enhSync
        {
            get { return ESCOHV1enable_enhSync; }
            set { ESCOHV1enable_enhSync = value; }
        }

        private bool ESCOHV2enable_enhSync = ESCO_HV2ENABLE;
        public bool escoHV2enable_enhSync
        {
            get { return ESCOHV2enable_enhSync; }
            set { ESCOHV2enable_enhSync = value; }
        }

        private bool ESCOHV3enable_enhSync = ESCO_HV3ENABLE;
        public bool escoHV3enable_enhSync
        {
            get { return ESCOHV3enable_enhSync; }
            set { ESCOHV3enable_enhSync = value; }
        }

        private bool ESCOEV3enable_enhSync = ESCO_EV3ENABLE;
        public bool escoEV3enable_enhSync
        {
            get { return ESCOEV3enable_enhSync; }
            set { ESCOEV3enable_enhSync = value; }
        }

        private bool ESCOEV4enable_enhSync = ESCO_EV4ENABLE;
        public bool escoEV4enable_enhSync
        {
            get { return ESCOEV4enable_enhSync; }
            set { ESCOEV4enable_enhSync = value; }
        }

        private bool ESCOEV5enable_enhSync = ESCO_EV5ENABLE;
        public bool escoEV5enable_enhSync
        {
            get { return ESCOEV5enable_enhSync; }
            set { ESCOEV5enable_enhSync = value; }
        }

        private bool ESCO2EV3enable_enhSync = ESCO_2EV3ENABLE;
        public bool esco2EV3enable_enhSync
        {
            get { return ESCO2EV3enable_enhSync; }
            set { ESCO2EV3enable_enhSync = value; }
        }

        private bool ESCO3EV3enable_enhSync = ESCO_3EV3ENABLE;
        public bool esco3EV3enable_enhSync
        {
            get { return ESCO3EV3enable_enhSync; }
            set { ESCO3EV3enable_enhSync = value; }
        }

        private bool ESCO2EV5enable_enhSync = ESCO_2EV5ENABLE;
        public bool esco2EV5enable_enhSync
        {
            get { return ESCO2EV5enable_enhSync; }
            set { ESCO2EV5enable_enhSync = value; }
        }
        
        private bool ESCO3EV5enable_enhSync = ESCO_3EV5ENABLE;
        public bool esco3EV5enable_enhSync
        {
            get { return ESCO3EV5enable_enhSync; }
            set { ESCO3EV5enable_enhSync = value; }
        }

        /// <summary>
        /// InputDataPath through IOCodingFormat are exchanged only with the enhanced control. Load
        /// and OK copy them without any range check.
        /// </summary>
        private int inputDataPath = 0;
        public int InputDataPath
        {
            get { return inputDataPath; }
            set { inputDataPath = value; }
        }

        private int outputDataPath = 0;
        public int OutputDataPath
        {
            get { return outputDataPath; }
            set { outputDataPath = value; }
        }

        private bool AirCodingCVSDEnable = true;
        public bool airCodingCVSDEnable
        {
            get { return AirCodingCVSDEnable; }
            set { AirCodingCVSDEnable = value; }
        }

        private bool AirCodingULawEnable = false;
        public bool airCodingULawEnable
        {
            get { return AirCodingULawEnable; }
            set { AirCodingULawEnable = value; }
        }

        private bool AirCodingALawEnable = false;
        public bool airCodingALawEnable
        {
            get { return AirCodingALawEnable; }
            set { AirCodingALawEnable = value; }
        }

        private bool AirCodingTransparentDataEnable = false;
        public bool airCodingTransparentDataEnable
        {
            get { return AirCodingTransparentDataEnable; }
            set { AirCodingTransparentDataEnable = value; }
        }

        private int LinearPCMBitPosition = 3;
        public int linearPCMBitPosition
        {
            get { return LinearPCMBitPosition; }
            set { LinearPCMBitPosition = value; }
        }

        private bool SampleSize8BitEnable = true;
        public bool sampleSize8BitEnable
        {
            get { return SampleSize8BitEnable; }
            set { SampleSize8BitEnable = value; }
        }
        
        private bool SampleSize16BitEnable = false;
        public bool sampleSize16BitEnable
        {
            get { return SampleSize16BitEnable; }
            set { SampleSize16BitEnable = value; }
        }

        private bool InputData1ComplEnable = false;
        public bool inputData1ComplEnable
        {
            get { return InputData1ComplEnable; }
            set { InputData1ComplEnable = value; }
        }

        private bool InputData2ComplEnable = true;
        public bool inputData2ComplEnable
        {
            get { return InputData2ComplEnable; }
            set { InputData2ComplEnable = value; }
        }

        private bool InputDataSignMagnitudeEnable = false;
        public bool inputDataSignMagnitudeEnable
        {
            get { return InputDataSignMagnitudeEnable; }
            set { InputDataSignMagnitudeEnable = value; }
        }

        private bool InputDataUnsignedEnable = false;
        public bool inputDataUnsignedEnable
        {
            get { return InputDataUnsignedEnable; }
            set { InputDataUnsignedEnable = value; }
        }

        private bool InputCodingLinearEnable = false;
        public bool inputCodingLinearEnable
        {
            get { return InputCodingLinearEnable; }
            set { InputCodingLinearEnable = value; }
        }

        private bool InputCodingALawEnable = true;
        public bool inputCodingALawEnable
        {
            get { return InputCodingALawEnable; }
            set { InputCodingALawEnable = value; }
        }

        private bool InputCodingULawEnable = false;
        public bool inputCodingULawEnable
        {
            get { return InputCodingULawEnable; }
            set { InputCodingULawEnable = value; }
        }

        private bool InputCodingCVSDEnable = false;
        public bool inputCodingCVSDEnable
        {
            get { return InputCodingCVSDEnable; }
            set { InputCodingCVSDEnable = value; }
        }

        private bool AudioSourceCodecEnable = true;
        public bool audioSourceCodecEnable
        {
            get { return AudioSourceCodecEnable; }
            set { AudioSourceCodecEnable = value; }
        }

        private bool AudioSourceHCIEnable = false;
        public bool audioSourceHCIEnable
        {
            get { return AudioSourceHCIEnable; }
            set { AudioSourceHCIEnable = value; }
        }

        /// <summary>
        /// Like IOCodingFormat, this is a long. Both default to 0 and pass between the field and
        /// the enhanced control without change.
        /// </summary>
        private long txRxCodingFormat = 0;
        public long TxRxCodingFormat
        {
            set { txRxCodingFormat = value; }
            get { return txRxCodingFormat; }
        }

        private int pcmSamplePayload = 3;
        public int PcmSamplePayload
        {
            get { return pcmSamplePayload; }
            set { pcmSamplePayload = value; }
        }

        private int ioCodedDataSize = 0;
        public int IOCodedDataSize
        {
            get { return ioCodedDataSize; }
            set { ioCodedDataSize = value; }
        }

        private int ioPcmDataFormat = 3;
        public int IOPcmDataFormat
        {
            get { return ioPcmDataFormat; }
            set { ioPcmDataFormat = value; }
        }

        private long ioCodingFormat = 0;
        public long IOCodingFormat
        {
            get { return ioCodingFormat; }
            set { ioCodingFormat = value; }
        }

        //Secure Connections
        private IoCapabilityEnum IOCapability = IoCapabilityEnum.DisplayOnly;
        /// <summary>
        /// Defaults to DisplayOnly. Load checks the matching radio button; an enum value with no
        /// case in its switch leaves the current selection, initially Display Only, checked.
        /// </summary>
        public IoCapabilityEnum ioCapability
        {
            get { return IOCapability; }
            set { IOCapability = value; }
        }

        /// <summary>
        /// Shown as a Yes/No radio pair, and only a checked Yes saves true.
        /// </summary>
        private bool OutOfBandDataPresent = false;
        public bool outOfBandDataPresent
        {
            get { return OutOfBandDataPresent; }
            set { OutOfBandDataPresent = value; }
        }

        /// <summary>
        /// Shown as a Positive/Negative pair, and only a checked Negative saves false. This flag
        /// and the next two therefore save true when neither button of their pair is checked.
        /// </summary>
        private bool ConfirmationRequestReply = true;
        public bool confirmationRequestReply
        {
            get { return ConfirmationRequestReply; }
            set { ConfirmationRequestReply = value; }
        }

        private bool PasskeyRequestReply = true;
        public bool passkeyRequestReply
        {
            get { return PasskeyRequestReply; }
            set { PasskeyRequestReply = value; }
        }

        private bool AuthenticationRequirements = true;
        public bool authenticationRequirements
        {
            get { return AuthenticationRequirements; }
            set { AuthenticationRequirements = value; }
        }

        /// <summary>
        /// OOBC and OOBR default to 32-character strings, the MaxLength of oobCTextBox and
        /// oobRTextBox. Text is stored as typed, with no hex check.
        /// </summary>
        private string OOBC = "00000000000000000000000000000000";
        public string oobc {
            get { return OOBC; }
            set { OOBC = value; }
        }

        private string OOBR = "00000000000000000000000000000000";
        public string oobr
        {
            get { return OOBR; }
            set { OOBR = value; }
        }

        /// <summary>
        /// Both user controls are created once with the form and kept in fields, so their contents
        /// survive being swapped in and out of eSCOEnhancedPanel. Controls.Clear removes them from
        /// the panel without disposing them.
        /// </summary>
        ESCOUserControl escoUserControl = new ESCOUserControl();
        EnhancedSynchronousConnectionUserControl enhancedSynchronousConnectionUserControl = 
            new EnhancedSynchronousConnectionUserControl();

        /// <summary>
        /// InitializeComponent builds the tabs with designer values and wires most handlers; stored
        /// values reach the controls later, in the Load handler.
        /// </summary>
        public LocalHostDefaultOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the form's Load event and copies every stored field into its control. Order
        /// matters in three places. Radio formats are set before the key text, the suspend boxes
        /// before maintainCurrentPowerCheckBox, and the dirty-flag handlers are attached after
        /// their controls are filled.
        /// </summary>
        private void LocalHostDefaultOption_Load(object sender, EventArgs e)
        {
            // Intializaing all the controls in the Local default options window
            // from the stored values
            dm1CheckBox.Checked = DM1enable;
            dm3CheckBox.Checked = DM3enable;
            dm5CheckBox.Checked = DM5enable;
            dh1CheckBox.Checked = DH1enable;
            dh3CheckBox.Checked = DH3enable;
            dh5CheckBox.Checked = DH5enable;
            twoDH1CheckBox.Checked = twoDH1enable;
            twoDH3CheckBox.Checked = twoDH3enable;
            twoDH5CheckBox.Checked = twoDH5enable;
            threeDH1CheckBox.Checked = threeDH1enable;
            threeDH3CheckBox.Checked = threeDH3enable;
            threeDH5CheckBox.Checked = threeDH5enable;

            // Binding the enum list fills the combo. The next line then picks the stored value by
            // numeric index.
            scanComboBox.DataSource = Enum.GetValues(typeof(WriteScanEnable.UserFieldsWrapper.ScanEnableEnum));
            scanComboBox.SelectedIndex = (int)ScanEnableLocalHost;

            hv1CheckBox.Checked = HV1enable;
            hv2CheckBox.Checked = HV2enable;
            hv3CheckBox.Checked = HV3enable;
            allowRoleSwitchCheckBox.Checked = AllowRoleSwitch;
            lmPerformMSSwitchCheckBox.Checked = LMPerformMSswitch;
            checkBoxAcceptConnectionReq.Checked = AutoAcceptConnectionReq;

            // Each switch checks one radio button. Checking it clears the others in the same group
            // box, so the designer's default is replaced.
            switch (LevelChoice)
            {
                case 0:
                    defaultRadioButton.Checked = true;
                    break;
                case 1:
                    authenticationRadioButton.Checked = true;
                    break;
                case 2:
                    pairingRadioButton.Checked = true;
                    break;
                default:
                    defaultRadioButton.Checked = true;
                    break;
            }

            // If LinkKeyChoice is 0, checking the ASCII button runs
            // linkKeyAsciiRadioButton_CheckedChanged, which converts whatever text the box holds.
            // LinkKey replaces that text right after, so the stored key is shown unconverted in
            // its recorded format.
            switch (LinkKeyChoice)
            {
                case 0:
                    linkKeyAsciiRadioButton.Checked = true;
                    break;
                case 1:
                    linkKeyHexRadioButton.Checked = true;
                    break;
                default:
                    linkKeyHexRadioButton.Checked = true;
                    break;
            }

            linkKeyTextBox.Text = LinkKey;

            switch (PinCodeChoice)
            {
                case 0:
                    pinCodeAsciiRadioButton.Checked = true;
                    break;
                case 1:
                    pinCodeHexRadioButton.Checked = true;
                    break;
                default:
                    pinCodeHexRadioButton.Checked = true;
                    break;
            }

            // Same order as for the link key: the radio handler may convert the old text, and then
            // the stored PinCode overwrites it.
            pinCodeTextBox.Text = PinCode;

            masterSlaveSwitchCheckBox.Checked = MasterSlaveSwitch;
            holdModeCheckBox.Checked = HoldMode;
            sniffModeCheckBox.Checked = SniffMode;
            parkModeCheckBox.Checked = ParkMode;

            // The suspend boxes are filled before maintainCurrentPowerCheckBox. If
            // MaintainCurrentPower is true, ticking it runs
            // maintainCurrentPowerCheckBox_CheckedChanged, which saves these just-loaded values
            // into the fields, then clears and disables the boxes. Any value here that differs
            // from the designer's checked state raises holdModeActivityCheckBox_CheckedChanged and
            // so WriteHoldModeActivity.
            suspendPageScanCheckBox.Checked = SuspendPageScan;
            suspendInquiryScanCheckBox.Checked = SuspendInquiryScan;
            suspendPeriodicInquiriesCheckBox.Checked = SuspendPeriodicInquiries;
            maintainCurrentPowerCheckBox.Checked = MaintainCurrentPower;

            // Puts the control for the current radio choice into the panel. That choice may
            // already have been set through EnhancedSync before the form loaded.
            updateEscoUserControl(null,null);

            //SCO update
            escoUserControl.transmitBandwidth = this.TransmitBandwidth;
            escoUserControl.receiveBandwidth = this.ReceiveBandwidth;
            escoUserControl.maxLatency = this.maxLatency;
            escoUserControl.msMaxLatency = this.MsMaxLatency;
            escoUserControl.slotMaxLatency = this.SlotMaxLatency;

            // VoiceSetting goes only to the Setup Sync. control; the enhanced control receives the
            // data path and coding values instead.
            escoUserControl.voiceSetting = this.VoiceSetting;

            escoUserControl.noRestrans = this.NoRestrans;
            escoUserControl.optimizePower = this.OptimizePower;
            escoUserControl.optimizeQuality = this.OptimizeQuality;
            escoUserControl.dontCare = this.DontCare;

            escoUserControl.escoHV1enable = this.ESCOHV1enable;
            escoUserControl.escoHV2enable = this.ESCOHV2enable;
            escoUserControl.escoHV3enable = this.ESCOHV3enable;
            escoUserControl.escoEV3enable = this.ESCOEV3enable;
            escoUserControl.escoEV4enable = this.ESCOEV4enable;
            escoUserControl.escoEV5enable = this.ESCOEV5enable;
            escoUserControl.esco2EV3enable = this.ESCO2EV3enable;
            escoUserControl.esco3EV3enable = this.ESCO3EV3enable;
            escoUserControl.esco2EV5enable = this.ESCO2EV5enable;
            escoUserControl.esco3EV5enable = this.ESCO3EV5enable;

            //enhMSB sync Update
            enhancedSynchronousConnectionUserControl.transmitBandwidth = this.transmitBandwidth_enhSync;
            enhancedSynchronousConnectionUserControl.receiveBandwidth = this.receiveBandwidth_enhSync;
            enhancedSynchronousConnectionUserControl.maxLatency = this.maxLatency_enhSync;
            enhancedSynchronousConnectionUserControl.msMaxLatency = this.msMaxLatency_enhSync;
            enhancedSynchronousConnectionUserControl.slotMaxLatency = this.slotMaxLatency_enhSync;

            enhancedSynchronousConnectionUserControl.noRestrans = this.noRestrans_enhSync;
            enhancedSynchronousConnectionUserControl.optimizePower = this.optimizePower_enhSync;
            enhancedSynchronousConnectionUserControl.optimizeQuality = this.optimizeQuality_enhSync;
            enhancedSynchronousConnectionUserControl.dontCare = this.dontCare_enhSync;

            enhancedSynchronousConnectionUserControl.escoHV1enable = this.escoHV1enable_enhSync;
            enhancedSynchronousConnectionUserControl.escoHV2enable = this.escoHV2enable_enhSync;
            enhancedSynchronousConnectionUserControl.escoHV3enable = this.escoHV3enable_enhSync;
            enhancedSynchronousConnectionUserControl.escoEV3enable = this.escoEV3enable_enhSync;
            enhancedSynchronousConnectionUserControl.escoEV4enable = this.escoEV4enable_enhSync;
            enhancedSynchronousConnectionUserControl.escoEV5enable = this.escoEV5enable_enhSync;
            enhancedSynchronousConnectionUserControl.esco2EV3enable = this.esco2EV3enable_enhSync;
            enhancedSynchronousConnectionUserControl.esco3EV3enable = this.esco3EV3enable_enhSync;
            enhancedSynchronousConnectionUserControl.esco2EV5enable = this.esco2EV5enable_enhSync;
            enhancedSynchronousConnectionUserControl.esco3EV5enable = this.esco3EV5enable_enhSync;

            // These seven values have no Setup Sync. counterpart. They pass through this form
            // unchanged until OK reads them back.
            enhancedSynchronousConnectionUserControl.InputDataPath = this.InputDataPath;
            enhancedSynchronousConnectionUserControl.OutputDataPath = this.OutputDataPath;
            enhancedSynchronousConnectionUserControl.TxRxCodingFormat = this.TxRxCodingFormat;
            enhancedSynchronousConnectionUserControl.PcmSamplePayload = this.PcmSamplePayload;
            enhancedSynchronousConnectionUserControl.IOCodedDataSize = this.IOCodedDataSize;
            enhancedSynchronousConnectionUserControl.IOPcmDataFormat = this.IOPcmDataFormat;
            enhancedSynchronousConnectionUserControl.IOCodingFormat = this.IOCodingFormat;

            //inquiryParams
            lapTextBox.Text = Lap;
            // Integers are written as uppercase hex without prefix or padding, so 64 becomes "40".
            // This matches the base-16 parse in okButton_Click.
            lengthTextBox.Text = Length.ToString("X");
            responsesTextBox.Text = Responses.ToString("X");

            bdAddress1TextBox.Text = BluetoothAddress1;
            bdAddress2TextBox.Text = BluetoothAddress2;
            bdAddress3TextBox.Text = BluetoothAddress3;
            bdAddress4TextBox.Text = BluetoothAddress4;
            bdAddress5TextBox.Text = BluetoothAddress5;
            bdAddress6TextBox.Text = BluetoothAddress6;

            //Extended Inquiry
            fecRequiredCheckBox.Checked = FECRequired;
            // The handler is attached only after the stored value is in place, so filling the
            // control does not raise WriteExtendedInquiryResponse.
            fecRequiredCheckBox.CheckedChanged +=new EventHandler(fecRequiredCheckBox_CheckedChanged);
            extendedInquiryResponseTextBox.Text = ExtendedInquiryResponse;
            extendedInquiryResponseTextBox.TextChanged += new EventHandler(extendedInquiryResponseTextBox_TextChanged);

            //Authentication & Encryption
            authenticationCheckBox.Checked = AuthenticationEnable;
            // The five authentication checkboxes follow the same pattern: value first, then the
            // shared handler. Only user changes after loading raise
            // WriteAuthenticationAndEncryptionParameters.
            authenticationCheckBox.CheckedChanged += new EventHandler(authenticationAndEncryptionCheckBox_CheckedChanged);
            encryptionCheckBox.Checked = EncryptionEnable;
            encryptionCheckBox.CheckedChanged += new EventHandler(authenticationAndEncryptionCheckBox_CheckedChanged);
            simplePairingCheckBox.Checked = SimplePairingEnable;
            simplePairingCheckBox.CheckedChanged += new EventHandler(authenticationAndEncryptionCheckBox_CheckedChanged);
            debugModeCheckBox.Checked = DebugModeEnable;
            debugModeCheckBox.CheckedChanged += new EventHandler(authenticationAndEncryptionCheckBox_CheckedChanged);
            secureConnectionsHostSupportCheckBox.Checked = SecureConnectionsHostSupportEnable;
            secureConnectionsHostSupportCheckBox.CheckedChanged+=new EventHandler(authenticationAndEncryptionCheckBox_CheckedChanged);

            switch (IOCapability)
            {
                case IoCapabilityEnum.DisplayOnly:
                    displayOnlyRadioButton.Checked = true;
                    break;
                case IoCapabilityEnum.DisplayYesNo:
                    displayYesNoRadioButton.Checked = true;
                    break;
                case IoCapabilityEnum.KeyboardOnly:
                    keyboardOnlyRadioButton.Checked = true;
                    break;
                case IoCapabilityEnum.NoInputNoOutput:
                    noInOutRadioButton.Checked = true;
                    break;
            }

            // Each stored boolean checks one button of its pair. The pair shares a group box, so
            // the other button is cleared automatically.
            if (OutOfBandDataPresent)
            {
                outofBandYesRadioButton.Checked = true;
            }
            else
            {
                outofBandNoRadioButton.Checked = true;
            }

            if (ConfirmationRequestReply)
            {
                confirmationPositiveRadioButton.Checked = true;
            }
            else
            {
                confirmationNegativeRadioButton.Checked = true;
            }

            if (PasskeyRequestReply)
            {
                passkeyPositiveRadioButton.Checked = true;
            }
            else
            {
                passkeyNegativeRadioButton.Checked = true;
            }

            if (AuthenticationRequirements)
            {
                mitmProtectionRequiredRadioButton.Checked = true;
            }
            else
            {
                mitmProtectionNotRequiredRadioButton.Checked = true;
            }

            // The OOB strings are assigned as stored. MaxLength limits only typing, so longer
            // assigned text is not cut.
            oobCTextBox.Text = OOBC;
            oobRTextBox.Text = OOBR;
        }

        /// <summary>
        /// Keeps RESERVED and InvalidScanEnableValue from staying selected by moving the selection
        /// to index 3. The new index raises this handler again, and it stops there as long as item
        /// 3 has neither name.
        /// </summary>
        private void scanComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (scanComboBox.SelectedItem.ToString())
            {
                case "RESERVED":
                case "InvalidScanEnableValue":
                    scanComboBox.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking, but only a newly checked ASCII button converts the
        /// hex text to characters. Two hex digits become one character, so "4142" becomes "AB".
        /// Text that HexToAscii cannot parse leaves the box empty.
        /// </summary>
        private void linkKeyAsciiRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (linkKeyAsciiRadioButton.Checked)
            {
                string hex = linkKeyTextBox.Text;
                string ascii = HexToAscii(hex);
                linkKeyTextBox.Text = ascii;
            }
        }

        /// <summary>
        /// Converts the box to hex when Hex becomes checked, two uppercase digits per character, so
        /// "AB" becomes "4142".
        /// </summary>
        private void linkKeyHexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (linkKeyHexRadioButton.Checked)
            {
                string ascii = linkKeyTextBox.Text;
                string hex = AsciiToHex(ascii);
                linkKeyTextBox.Text = hex;
            }
        }

        /// <summary>
        /// Pin code counterpart of linkKeyAsciiRadioButton_CheckedChanged, with the same conversion
        /// and the same empty result for text that does not parse.
        /// </summary>
        private void pinCodeAsciiRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (pinCodeAsciiRadioButton.Checked)
            {
                string hex = pinCodeTextBox.Text;
                string ascii = HexToAscii(hex);
                pinCodeTextBox.Text = ascii;
            }
        }

        /// <summary>
        /// Pin code counterpart of linkKeyHexRadioButton_CheckedChanged.
        /// </summary>
        private void pinCodeHexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (pinCodeHexRadioButton.Checked)
            {
                string ascii = pinCodeTextBox.Text;
                string hex = AsciiToHex(ascii);
                pinCodeTextBox.Text = hex;
            }
        }

        /// <summary>
        /// Despite the parameter name, the input is plain text. Each character's UTF-16 code is
        /// written with format X2, which gives at least two uppercase digits. So "A" gives "41",
        /// while a character above 0xFF gives more than two digits. Empty input returns an empty
        /// string.
        /// </summary>
        private string AsciiToHex(string HexString)
        {
            char[] chars = HexString.ToCharArray();
            string hexstring = "";
            int intvalue;

            foreach (char c in chars)
            {
                // Convert.ToInt32 on a char yields its code unit directly, with no encoding step.
                intvalue = Convert.ToInt32(c);
                hexstring += string.Format("{0:X2}", intvalue);
            }
            return hexstring;
        }

        //Convert HexString to AsciiString
        private string HexToAscii(string AsciiString)
        {
            // Despite the name, AsciiString holds hex digits, read two at a time. Any failure
            // returns an empty string rather than a partial result, whether an odd length makes
            // Substring run past the end or a pair is not hex. So "4142" gives "AB" and "414"
            // gives "".
            string value = string.Empty;
            for (int i = 0; i < AsciiString.Length; i += 2)
            {
                string hs = string.Empty;
                try
                {
                    hs = AsciiString.Substring(i, 2);
                    // Parsing one pair in base 16 gives 0 to 255, which Convert.ToChar turns into
                    // one character.
                    uint decval = Convert.ToUInt32(hs, 16);
                    char character = Convert.ToChar(decval);
                    value += character;
                }
                catch
                {
                    return "";
                }
            }
            return value;
        }

        /// <summary>
        /// Ticking the box saves the three suspend states into their fields, forces the boxes off
        /// and disables them. Unticking restores the saved states and enables the boxes again.
        /// While the boxes show false, the fields hold the real choices, which is why
        /// okButton_Click skips the boxes when MaintainCurrentPower is true.
        /// </summary>
        private void maintainCurrentPowerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = !maintainCurrentPowerCheckBox.Checked;

            if (enable)
            {
                suspendPageScanCheckBox.Checked = SuspendPageScan;
                suspendInquiryScanCheckBox.Checked = SuspendInquiryScan;
                suspendPeriodicInquiriesCheckBox.Checked = SuspendPeriodicInquiries;
            }
            else
            {
                // Read the boxes before clearing them, or every saved state would be false.
                SuspendPageScan = suspendPageScanCheckBox.Checked;
                SuspendInquiryScan = suspendInquiryScanCheckBox.Checked;
                SuspendPeriodicInquiries = suspendPeriodicInquiriesCheckBox.Checked;

                // Each box that actually changes also raises
                // holdModeActivityCheckBox_CheckedChanged.
                suspendPageScanCheckBox.Checked =
                    suspendInquiryScanCheckBox.Checked =
                    suspendPeriodicInquiriesCheckBox.Checked = false;
            }

            suspendPageScanCheckBox.Enabled = enable;
            suspendInquiryScanCheckBox.Enabled = enable;
            suspendPeriodicInquiriesCheckBox.Enabled = enable;

            // Sets the flag through its property, so any change to Maintain Current Power counts
            // as a hold-mode change.
            writeHoldModeActivity = true;
        }

        /// <summary>
        /// Shared by the three suspend checkboxes through the designer. It therefore also fires for
        /// changes made in code by Load and by maintainCurrentPowerCheckBox_CheckedChanged.
        /// </summary>
        private void holdModeActivityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            WriteHoldModeActivity = true; // Cache to write when func btn is clicked
        }

        /// <summary>
        /// Attached in Load rather than the designer, so it fires only for changes made after the
        /// stored value is shown.
        /// </summary>
        private void fecRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            WriteExtendedInquiryResponse = true; // Cache to write when func btn is clicked
        }

        private void extendedInquiryResponseTextBox_TextChanged(object sender, EventArgs e)
        {
            WriteExtendedInquiryResponse = true; // Cache to write when func btn is clicked
        }

        /// <summary>
        /// One handler serves all five checkboxes on the Authentication and Encryption tab, so the
        /// flag does not say which one changed.
        /// </summary>
        private void authenticationAndEncryptionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            WriteAuthenticationAndEncryptionParameters = true; // Cache to write when func btn is clicked
        }

        /// <summary>
        /// Copies every control back into its field; the button's DialogResult of OK then closes
        /// the dialog. Sections run in order, so if a hex parse throws, the fields after it keep
        /// their old values while earlier ones are already updated.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            #region Values from Link Control
            DM1enable = dm1CheckBox.Checked;
            DM3enable = dm3CheckBox.Checked;
            DM5enable = dm5CheckBox.Checked;
            DH1enable = dh1CheckBox.Checked;
            DH3enable = dh3CheckBox.Checked;
            DH5enable = dh5CheckBox.Checked;
            twoDH1enable = twoDH1CheckBox.Checked;
            twoDH3enable = twoDH3CheckBox.Checked;
            twoDH5enable = twoDH5CheckBox.Checked;
            threeDH1enable = threeDH1CheckBox.Checked;
            threeDH3enable = threeDH3CheckBox.Checked;
            threeDH5enable = threeDH5CheckBox.Checked;
            HV1enable = hv1CheckBox.Checked;
            HV2enable = hv2CheckBox.Checked;
            HV3enable = hv3CheckBox.Checked;
            // This cast treats the combo index as the enum value, just as Load does.
            ScanEnableLocalHost = (WriteScanEnable.UserFieldsWrapper.ScanEnableEnum)scanComboBox.SelectedIndex;
            AllowRoleSwitch = allowRoleSwitchCheckBox.Checked;
            LMPerformMSswitch = lmPerformMSSwitchCheckBox.Checked;
            AutoAcceptConnectionReq = checkBoxAcceptConnectionReq.Checked;
            #endregion

            #region Link Policy Hold Mode

            // Nested conditionals take the first checked button's number. With none checked they
            // fall back to 0 for Level and 1 for both key formats.
            LevelChoice = defaultRadioButton.Checked ? 0 : authenticationRadioButton.Checked ? 1 : pairingRadioButton.Checked ? 2 : 0;
            LinkKeyChoice = linkKeyAsciiRadioButton.Checked ? 0 : linkKeyHexRadioButton.Checked ? 1 : 1;
            // The text is stored as shown, in the format the radio buttons record, with no
            // conversion to hex.
            LinkKey = linkKeyTextBox.Text;
            PinCodeChoice = pinCodeAsciiRadioButton.Checked ? 0 : pinCodeHexRadioButton.Checked ? 1 : 1;
            PinCode = pinCodeTextBox.Text;
            MasterSlaveSwitch = masterSlaveSwitchCheckBox.Checked;
            HoldMode = holdModeCheckBox.Checked;
            SniffMode = sniffModeCheckBox.Checked;
            ParkMode = parkModeCheckBox.Checked;

            MaintainCurrentPower = maintainCurrentPowerCheckBox.Checked;

            // With Maintain Current Power ticked the boxes show false. The fields then keep the
            // states saved by maintainCurrentPowerCheckBox_CheckedChanged.
            if (!MaintainCurrentPower)
            {
                SuspendPageScan = suspendPageScanCheckBox.Checked;
                SuspendInquiryScan = suspendInquiryScanCheckBox.Checked;
                SuspendPeriodicInquiries = suspendPeriodicInquiriesCheckBox.Checked;
            }
            #endregion

            #region //2.1 enh SCO
            // Each user control refreshes its own properties first; the reads below depend on this
            // order.
            escoUserControl.UpdateInfoFromUserControl();
            enhancedSynchronousConnectionUserControl.UpdateInfoFromUserControl();

            TransmitBandwidth = escoUserControl.transmitBandwidth;
            ReceiveBandwidth = escoUserControl.receiveBandwidth;
            MaxLatency = escoUserControl.maxLatency;
            MsMaxLatency = escoUserControl.msMaxLatency;
            SlotMaxLatency = escoUserControl.slotMaxLatency;

            // VoiceSetting is read only from the Setup Sync. control.
            VoiceSetting = escoUserControl.voiceSetting;
            NoRestrans = escoUserControl.noRestrans;
            OptimizePower = escoUserControl.optimizePower;
            OptimizeQuality = escoUserControl.optimizeQuality;
            DontCare = escoUserControl.dontCare;

            ESCOHV1enable = escoUserControl.escoHV1enable;
            ESCOHV2enable = escoUserControl.escoHV2enable;
            ESCOHV3enable = escoUserControl.escoHV3enable;
            ESCOEV3enable = escoUserControl.escoEV3enable;
            ESCOEV4enable = escoUserControl.escoEV4enable;
            ESCOEV5enable = escoUserControl.escoEV5enable;
            ESCO2EV3enable = escoUserControl.esco2EV3enable;
            ESCO3EV3enable = escoUserControl.esco3EV3enable;
            ESCO2EV5enable = escoUserControl.esco2EV5enable;
            ESCO3EV5enable = escoUserControl.esco3EV5enable;

            //enhanced Sync
            TransmitBandwidth_enhSync = enhancedSynchronousConnectionUserControl.transmitBandwidth;
            ReceiveBandwidth_enhSync = enhancedSynchronousConnectionUserControl.receiveBandwidth;
            MaxLatency_enhSync = enhancedSynchronousConnectionUserControl.maxLatency;
            MsMaxLatency_enhSync = enhancedSynchronousConnectionUserControl.msMaxLatency;
            SlotMaxLatency_enhSync = enhancedSynchronousConnectionUserControl.slotMaxLatency;

            NoRestrans_enhSync = enhancedSynchronousConnectionUserControl.noRestrans;
            OptimizePower_enhSync = enhancedSynchronousConnectionUserControl.optimizePower;
            OptimizeQuality_enhSync = enhancedSynchronousConnectionUserControl.optimizeQuality;
            DontCare_enhSync = enhancedSynchronousConnectionUserControl.dontCare;

            ESCOHV1enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV1enable;
            ESCOHV2enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV2enable;
            ESCOHV3enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV3enable;
            ESCOEV3enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV3enable;
            ESCOEV4enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV4enable;
            ESCOEV5enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV5enable;
            ESCO2EV3enable_enhSync = enhancedSynchronousConnectionUserControl.esco2EV3enable;
            ESCO3EV3enable_enhSync = enhancedSynchronousConnectionUserControl.esco3EV3enable;
            ESCO2EV5enable_enhSync = enhancedSynchronousConnectionUserControl.esco2EV5enable;
            ESCO3EV5enable_enhSync = enhancedSynchronousConnectionUserControl.esco3EV5enable;

            InputDataPath = enhancedSynchronousConnectionUserControl.InputDataPath;
            OutputDataPath = enhancedSynchronousConnectionUserControl.OutputDataPath;
            TxRxCodingFormat = enhancedSynchronousConnectionUserControl.TxRxCodingFormat;
            PcmSamplePayload = enhancedSynchronousConnectionUserControl.PcmSamplePayload;
            IOCodedDataSize = enhancedSynchronousConnectionUserControl.IOCodedDataSize;
            IOPcmDataFormat = enhancedSynchronousConnectionUserControl.IOPcmDataFormat;
            IOCodingFormat = enhancedSynchronousConnectionUserControl.IOCodingFormat;
            #endregion

            #region //InquiryParameters
            Lap = lapTextBox.Text;
            string utility = lengthTextBox.Text;
            // Base-16 parse, so "40" gives 64 and "5" gives 5. Text that is not hex makes
            // Convert.ToInt32 throw FormatException, and the assignments after this line do not
            // run.
            Length = Convert.ToInt32(utility,16);
            utility = responsesTextBox.Text;
            Responses = Convert.ToInt32(utility,16);

            BluetoothAddress1= bdAddress1TextBox.Text;
            BluetoothAddress2= bdAddress2TextBox.Text;
            BluetoothAddress3= bdAddress3TextBox.Text;
            BluetoothAddress4 = bdAddress4TextBox.Text;
            BluetoothAddress5 = bdAddress5TextBox.Text;
            BluetoothAddress6 = bdAddress6TextBox.Text;

            FECRequired = fecRequiredCheckBox.Checked;
            ExtendedInquiryResponse = extendedInquiryResponseTextBox.Text;
            #endregion

            #region //Authentication and Encryption
            AuthenticationEnable = authenticationCheckBox.Checked;
            EncryptionEnable = encryptionCheckBox.Checked;
            SimplePairingEnable = simplePairingCheckBox.Checked;
            DebugModeEnable = debugModeCheckBox.Checked;
            SecureConnectionsHostSupportEnable = secureConnectionsHostSupportCheckBox.Checked;

            // Checks run in the order No Input No Output, Keyboard Only, Display Yes/No. If none
            // of those is checked the result is DisplayOnly.
            IOCapability = noInOutRadioButton.Checked ? IoCapabilityEnum.NoInputNoOutput : keyboardOnlyRadioButton.Checked ? IoCapabilityEnum.KeyboardOnly : displayYesNoRadioButton.Checked ? IoCapabilityEnum.DisplayYesNo : IoCapabilityEnum.DisplayOnly;

            // The 1/0 expression reduces to true only when Yes is checked.
            OutOfBandDataPresent = (outofBandYesRadioButton.Checked ? 1 : outofBandNoRadioButton.Checked ? 0 : 0) == 1 ? true : false;
            
            // The expression reduces to false only when Negative is checked. The passkey and MITM
            // lines below follow the same rule.
            ConfirmationRequestReply = (confirmationNegativeRadioButton.Checked ? 0 : confirmationPositiveRadioButton.Checked ? 1 : 1) == 1 ? true : false;

            PasskeyRequestReply = (passkeyNegativeRadioButton.Checked ? 0 : passkeyPositiveRadioButton.Checked ? 1 : 1) == 1 ? true : false;

            AuthenticationRequirements = (mitmProtectionNotRequiredRadioButton.Checked ? 0 : mitmProtectionRequiredRadioButton.Checked ? 1 : 1) == 1 ? true : false;

            OOBC = oobCTextBox.Text;
            OOBR = oobRTextBox.Text;
            #endregion
        }

        /// <summary>
        /// Wired to the Click of both radio buttons and called from Load with null arguments, which
        /// it ignores. It empties the panel and adds the control for the checked button; with
        /// neither checked the panel stays empty. Setting Checked in code raises no Click, so such
        /// a change does not swap the panel.
        /// </summary>
        private void updateEscoUserControl(object sender, EventArgs e)
        {
            eSCOEnhancedPanel.Controls.Clear();
            if (eScoRadioButton.Checked)
            {
                eSCOEnhancedPanel.Controls.Add(escoUserControl);
            }
            else if (enhSyncRadioButton.Checked)
            {
                eSCOEnhancedPanel.Controls.Add(enhancedSynchronousConnectionUserControl);
            }
        }

        #region Designer Region
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose hands straight to
        /// the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nine tabs, their controls and the OK and Cancel buttons with designer values.
        /// It attaches the handlers for the scan combo, key formats, hold-mode boxes, sync radio
        /// buttons and OK, and Load later replaces the designer values with stored ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.localHostDefaultOptionTabControl = new System.Windows.Forms.TabControl();
            this.createConnectionTabPage = new System.Windows.Forms.TabPage();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.checkBoxAcceptConnectionReq = new System.Windows.Forms.CheckBox();
            this.linkControlGroupBox = new System.Windows.Forms.GroupBox();
            this.hv3CheckBox = new System.Windows.Forms.CheckBox();
            this.hv2CheckBox = new System.Windows.Forms.CheckBox();
            this.hv1CheckBox = new System.Windows.Forms.CheckBox();
            this.scanComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lmPerformMSSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.allowRoleSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.threeDH5CheckBox = new System.Windows.Forms.CheckBox();
            this.threeDH3CheckBox = new System.Windows.Forms.CheckBox();
            this.threeDH1CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH5CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH3CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH1CheckBox = new System.Windows.Forms.CheckBox();
            this.dh5CheckBox = new System.Windows.Forms.CheckBox();
            this.dh3CheckBox = new System.Windows.Forms.CheckBox();
            this.dh1CheckBox = new System.Windows.Forms.CheckBox();
            this.dm5CheckBox = new System.Windows.Forms.CheckBox();
            this.dm3CheckBox = new System.Windows.Forms.CheckBox();
            this.dm1CheckBox = new System.Windows.Forms.CheckBox();
            this.securityTabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pinCodeTextBox = new System.Windows.Forms.TextBox();
            this.pinCodeHexRadioButton = new System.Windows.Forms.RadioButton();
            this.pinCodeAsciiRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.linkKeyTextBox = new System.Windows.Forms.TextBox();
            this.linkKeyHexRadioButton = new System.Windows.Forms.RadioButton();
            this.linkKeyAsciiRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pairingRadioButton = new System.Windows.Forms.RadioButton();
            this.authenticationRadioButton = new System.Windows.Forms.RadioButton();
            this.defaultRadioButton = new System.Windows.Forms.RadioButton();
            this.linkPolicyHoldModeTabPage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.suspendPeriodicInquiriesCheckBox = new System.Windows.Forms.CheckBox();
            this.suspendInquiryScanCheckBox = new System.Windows.Forms.CheckBox();
            this.suspendPageScanCheckBox = new System.Windows.Forms.CheckBox();
            this.maintainCurrentPowerCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.parkModeCheckBox = new System.Windows.Forms.CheckBox();
            this.sniffModeCheckBox = new System.Windows.Forms.CheckBox();
            this.holdModeCheckBox = new System.Windows.Forms.CheckBox();
            this.masterSlaveSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.inquiryTabPage = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.extendedInquiryResponseTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.fecRequiredCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.bdAddress6TextBox = new System.Windows.Forms.TextBox();
            this.bdAddress5TextBox = new System.Windows.Forms.TextBox();
            this.bdAddress4TextBox = new System.Windows.Forms.TextBox();
            this.bdAddress3TextBox = new System.Windows.Forms.TextBox();
            this.bdAddress2TextBox = new System.Windows.Forms.TextBox();
            this.bdAddress1TextBox = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.responsesTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lengthTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lapTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.authenticationEncryptionTabPage = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.debugModeCheckBox = new System.Windows.Forms.CheckBox();
            this.secureConnectionsHostSupportCheckBox = new System.Windows.Forms.CheckBox();
            this.simplePairingCheckBox = new System.Windows.Forms.CheckBox();
            this.encryptionCheckBox = new System.Windows.Forms.CheckBox();
            this.authenticationCheckBox = new System.Windows.Forms.CheckBox();
            this.boradcastTabPage = new System.Windows.Forms.TabPage();
            this.connectionHandlerTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.broadcastTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.escoTabPage = new System.Windows.Forms.TabPage();
            this.eSCOEnhancedPanel = new System.Windows.Forms.Panel();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.enhSyncRadioButton = new System.Windows.Forms.RadioButton();
            this.eScoRadioButton = new System.Windows.Forms.RadioButton();
            this.simplePairingTabPage = new System.Windows.Forms.TabPage();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.confirmationNegativeRadioButton = new System.Windows.Forms.RadioButton();
            this.confirmationPositiveRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.outofBandYesRadioButton = new System.Windows.Forms.RadioButton();
            this.outofBandNoRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.passkeyNegativeRadioButton = new System.Windows.Forms.RadioButton();
            this.passkeyPositiveRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.mitmProtectionRequiredRadioButton = new System.Windows.Forms.RadioButton();
            this.mitmProtectionNotRequiredRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.noInOutRadioButton = new System.Windows.Forms.RadioButton();
            this.keyboardOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.displayYesNoRadioButton = new System.Windows.Forms.RadioButton();
            this.displayOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.outofBandTabPage = new System.Windows.Forms.TabPage();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.oobRTextBox = new System.Windows.Forms.TextBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.oobCTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.localHostDefaultOptionTabControl.SuspendLayout();
            this.createConnectionTabPage.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.linkControlGroupBox.SuspendLayout();
            this.securityTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.linkPolicyHoldModeTabPage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.inquiryTabPage.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.authenticationEncryptionTabPage.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.boradcastTabPage.SuspendLayout();
            this.escoTabPage.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.simplePairingTabPage.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.outofBandTabPage.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.SuspendLayout();
            // 
            // localHostDefaultOptionTabControl
            // 
            this.localHostDefaultOptionTabControl.Controls.Add(this.createConnectionTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.securityTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.linkPolicyHoldModeTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.inquiryTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.authenticationEncryptionTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.boradcastTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.escoTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.simplePairingTabPage);
            this.localHostDefaultOptionTabControl.Controls.Add(this.outofBandTabPage);
            this.localHostDefaultOptionTabControl.Location = new System.Drawing.Point(13, 7);
            this.localHostDefaultOptionTabControl.Multiline = true;
            this.localHostDefaultOptionTabControl.Name = "localHostDefaultOptionTabControl";
            this.localHostDefaultOptionTabControl.SelectedIndex = 0;
            this.localHostDefaultOptionTabControl.Size = new System.Drawing.Size(314, 432);
            this.localHostDefaultOptionTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.localHostDefaultOptionTabControl.TabIndex = 0;
            // 
            // createConnectionTabPage
            // 
            this.createConnectionTabPage.Controls.Add(this.groupBox22);
            this.createConnectionTabPage.Controls.Add(this.linkControlGroupBox);
            this.createConnectionTabPage.Location = new System.Drawing.Point(4, 58);
            this.createConnectionTabPage.Name = "createConnectionTabPage";
            this.createConnectionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.createConnectionTabPage.Size = new System.Drawing.Size(306, 318);
            this.createConnectionTabPage.TabIndex = 0;
            this.createConnectionTabPage.Text = "Create Connection";
            this.createConnectionTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.checkBoxAcceptConnectionReq);
            this.groupBox22.Location = new System.Drawing.Point(3,215);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(302, 62);
            this.groupBox22.TabIndex = 1;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Incoming Connection Requests";
            // 
            // checkBoxAcceptConnectionReq
            // 
            this.checkBoxAcceptConnectionReq.AutoSize = true;
            this.checkBoxAcceptConnectionReq.Location = new System.Drawing.Point(6, 22);
            this.checkBoxAcceptConnectionReq.Name = "checkBoxAcceptConnectionReq";
            this.checkBoxAcceptConnectionReq.Size = new System.Drawing.Size(202, 17);
            this.checkBoxAcceptConnectionReq.TabIndex = 0;
            this.checkBoxAcceptConnectionReq.Text = "Auto accept all Connection Requests";
            this.checkBoxAcceptConnectionReq.UseVisualStyleBackColor = true;
            // 
            // linkControlGroupBox
            // 
            this.linkControlGroupBox.Controls.Add(this.hv3CheckBox);
            this.linkControlGroupBox.Controls.Add(this.hv2CheckBox);
            this.linkControlGroupBox.Controls.Add(this.hv1CheckBox);
            this.linkControlGroupBox.Controls.Add(this.scanComboBox);
            this.linkControlGroupBox.Controls.Add(this.label1);
            this.linkControlGroupBox.Controls.Add(this.lmPerformMSSwitchCheckBox);
            this.linkControlGroupBox.Controls.Add(this.allowRoleSwitchCheckBox);
            this.linkControlGroupBox.Controls.Add(this.threeDH5CheckBox);
            this.linkControlGroupBox.Controls.Add(this.threeDH3CheckBox);
            this.linkControlGroupBox.Controls.Add(this.threeDH1CheckBox);
            this.linkControlGroupBox.Controls.Add(this.twoDH5CheckBox);
            this.linkControlGroupBox.Controls.Add(this.twoDH3CheckBox);
            this.linkControlGroupBox.Controls.Add(this.twoDH1CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dh5CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dh3CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dh1CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dm5CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dm3CheckBox);
            this.linkControlGroupBox.Controls.Add(this.dm1CheckBox);
            this.linkControlGroupBox.Location = new System.Drawing.Point(3, 7);
            this.linkControlGroupBox.Name = "linkControlGroupBox";
            this.linkControlGroupBox.Size = new System.Drawing.Size(307, 202);
            this.linkControlGroupBox.TabIndex = 0;
            this.linkControlGroupBox.TabStop = false;
            this.linkControlGroupBox.Text = "Link Control";
            // 
            // hv3CheckBox
            // 
            this.hv3CheckBox.AutoSize = true;
            this.hv3CheckBox.Checked = true;
            this.hv3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hv3CheckBox.Location = new System.Drawing.Point(250, 171);
            this.hv3CheckBox.Name = "hv3CheckBox";
            this.hv3CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv3CheckBox.TabIndex = 18;
            this.hv3CheckBox.Text = "HV3";
            this.hv3CheckBox.UseVisualStyleBackColor = true;
            // 
            // hv2CheckBox
            // 
            this.hv2CheckBox.AutoSize = true;
            this.hv2CheckBox.Checked = true;
            this.hv2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hv2CheckBox.Location = new System.Drawing.Point(199, 171);
            this.hv2CheckBox.Name = "hv2CheckBox";
            this.hv2CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv2CheckBox.TabIndex = 17;
            this.hv2CheckBox.Text = "HV2";
            this.hv2CheckBox.UseVisualStyleBackColor = true;
            // 
            // hv1CheckBox
            // 
            this.hv1CheckBox.AutoSize = true;
            this.hv1CheckBox.Checked = true;
            this.hv1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hv1CheckBox.Location = new System.Drawing.Point(147, 171);
            this.hv1CheckBox.Name = "hv1CheckBox";
            this.hv1CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv1CheckBox.TabIndex = 16;
            this.hv1CheckBox.Text = "HV1";
            this.hv1CheckBox.UseVisualStyleBackColor = true;
            // 
            // scanComboBox
            // 
            this.scanComboBox.FormattingEnabled = true;
            this.scanComboBox.Location = new System.Drawing.Point(5, 169);
            this.scanComboBox.Name = "scanComboBox";
            this.scanComboBox.Size = new System.Drawing.Size(136, 21);
            this.scanComboBox.TabIndex = 15;
            this.scanComboBox.SelectedIndexChanged += new System.EventHandler(this.scanComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Scan after connection";
            // 
            // lmPerformMSSwitchCheckBox
            // 
            this.lmPerformMSSwitchCheckBox.AutoSize = true;
            this.lmPerformMSSwitchCheckBox.Location = new System.Drawing.Point(51, 120);
            this.lmPerformMSSwitchCheckBox.Name = "lmPerformMSSwitchCheckBox";
            this.lmPerformMSSwitchCheckBox.Size = new System.Drawing.Size(180, 17);
            this.lmPerformMSSwitchCheckBox.TabIndex = 13;
            this.lmPerformMSSwitchCheckBox.Text = "LM Perform Master-Slave Switch";
            this.lmPerformMSSwitchCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowRoleSwitchCheckBox
            // 
            this.allowRoleSwitchCheckBox.AutoSize = true;
            this.allowRoleSwitchCheckBox.Checked = true;
            this.allowRoleSwitchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allowRoleSwitchCheckBox.Location = new System.Drawing.Point(85, 97);
            this.allowRoleSwitchCheckBox.Name = "allowRoleSwitchCheckBox";
            this.allowRoleSwitchCheckBox.Size = new System.Drawing.Size(111, 17);
            this.allowRoleSwitchCheckBox.TabIndex = 12;
            this.allowRoleSwitchCheckBox.Text = "Allow Role Switch";
            this.allowRoleSwitchCheckBox.UseVisualStyleBackColor = true;
            // 
            // threeDH5CheckBox
            // 
            this.threeDH5CheckBox.AutoSize = true;
            this.threeDH5CheckBox.Checked = true;
            this.threeDH5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.threeDH5CheckBox.Location = new System.Drawing.Point(227, 65);
            this.threeDH5CheckBox.Name = "threeDH5CheckBox";
            this.threeDH5CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH5CheckBox.TabIndex = 11;
            this.threeDH5CheckBox.Text = "3-DH5";
            this.threeDH5CheckBox.UseVisualStyleBackColor = true;
            // 
            // threeDH3CheckBox
            // 
            this.threeDH3CheckBox.AutoSize = true;
            this.threeDH3CheckBox.Checked = true;
            this.threeDH3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.threeDH3CheckBox.Location = new System.Drawing.Point(227, 42);
            this.threeDH3CheckBox.Name = "threeDH3CheckBox";
            this.threeDH3CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH3CheckBox.TabIndex = 10;
            this.threeDH3CheckBox.Text = "3-DH3";
            this.threeDH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // threeDH1CheckBox
            // 
            this.threeDH1CheckBox.AutoSize = true;
            this.threeDH1CheckBox.Checked = true;
            this.threeDH1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.threeDH1CheckBox.Location = new System.Drawing.Point(227, 19);
            this.threeDH1CheckBox.Name = "threeDH1CheckBox";
            this.threeDH1CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH1CheckBox.TabIndex = 9;
            this.threeDH1CheckBox.Text = "3-DH1";
            this.threeDH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH5CheckBox
            // 
            this.twoDH5CheckBox.AutoSize = true;
            this.twoDH5CheckBox.Checked = true;
            this.twoDH5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.twoDH5CheckBox.Location = new System.Drawing.Point(158, 65);
            this.twoDH5CheckBox.Name = "twoDH5CheckBox";
            this.twoDH5CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH5CheckBox.TabIndex = 8;
            this.twoDH5CheckBox.Text = "2-DH5";
            this.twoDH5CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH3CheckBox
            // 
            this.twoDH3CheckBox.AutoSize = true;
            this.twoDH3CheckBox.Checked = true;
            this.twoDH3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.twoDH3CheckBox.Location = new System.Drawing.Point(158, 42);
            this.twoDH3CheckBox.Name = "twoDH3CheckBox";
            this.twoDH3CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH3CheckBox.TabIndex = 7;
            this.twoDH3CheckBox.Text = "2-DH3";
            this.twoDH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH1CheckBox
            // 
            this.twoDH1CheckBox.AutoSize = true;
            this.twoDH1CheckBox.Checked = true;
            this.twoDH1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.twoDH1CheckBox.Location = new System.Drawing.Point(158, 20);
            this.twoDH1CheckBox.Name = "twoDH1CheckBox";
            this.twoDH1CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH1CheckBox.TabIndex = 6;
            this.twoDH1CheckBox.Text = "2-DH1";
            this.twoDH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh5CheckBox
            // 
            this.dh5CheckBox.AutoSize = true;
            this.dh5CheckBox.Checked = true;
            this.dh5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dh5CheckBox.Location = new System.Drawing.Point(85, 65);
            this.dh5CheckBox.Name = "dh5CheckBox";
            this.dh5CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh5CheckBox.TabIndex = 5;
            this.dh5CheckBox.Text = "DH5";
            this.dh5CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh3CheckBox
            // 
            this.dh3CheckBox.AutoSize = true;
            this.dh3CheckBox.Checked = true;
            this.dh3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dh3CheckBox.Location = new System.Drawing.Point(85, 42);
            this.dh3CheckBox.Name = "dh3CheckBox";
            this.dh3CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh3CheckBox.TabIndex = 4;
            this.dh3CheckBox.Text = "DH3";
            this.dh3CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh1CheckBox
            // 
            this.dh1CheckBox.AutoSize = true;
            this.dh1CheckBox.Checked = true;
            this.dh1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dh1CheckBox.Location = new System.Drawing.Point(85, 19);
            this.dh1CheckBox.Name = "dh1CheckBox";
            this.dh1CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh1CheckBox.TabIndex = 3;
            this.dh1CheckBox.Text = "DH1";
            this.dh1CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm5CheckBox
            // 
            this.dm5CheckBox.AutoSize = true;
            this.dm5CheckBox.Checked = true;
            this.dm5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dm5CheckBox.Location = new System.Drawing.Point(15, 65);
            this.dm5CheckBox.Name = "dm5CheckBox";
            this.dm5CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm5CheckBox.TabIndex = 2;
            this.dm5CheckBox.Text = "DM5";
            this.dm5CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm3CheckBox
            // 
            this.dm3CheckBox.AutoSize = true;
            this.dm3CheckBox.Checked = true;
            this.dm3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dm3CheckBox.Location = new System.Drawing.Point(15, 42);
            this.dm3CheckBox.Name = "dm3CheckBox";
            this.dm3CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm3CheckBox.TabIndex = 1;
            this.dm3CheckBox.Text = "DM3";
            this.dm3CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm1CheckBox
            // 
            this.dm1CheckBox.AutoSize = true;
            this.dm1CheckBox.Checked = true;
            this.dm1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dm1CheckBox.Location = new System.Drawing.Point(15, 19);
            this.dm1CheckBox.Name = "dm1CheckBox";
            this.dm1CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm1CheckBox.TabIndex = 0;
            this.dm1CheckBox.Text = "DM1";
            this.dm1CheckBox.UseVisualStyleBackColor = true;
            // 
            // securityTabPage
            // 
            this.securityTabPage.Controls.Add(this.groupBox3);
            this.securityTabPage.Controls.Add(this.groupBox2);
            this.securityTabPage.Controls.Add(this.groupBox1);
            this.securityTabPage.Location = new System.Drawing.Point(4, 58);
            this.securityTabPage.Name = "securityTabPage";
            this.securityTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.securityTabPage.Size = new System.Drawing.Size(306, 318);
            this.securityTabPage.TabIndex = 1;
            this.securityTabPage.Text = "Security";
            this.securityTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pinCodeTextBox);
            this.groupBox3.Controls.Add(this.pinCodeHexRadioButton);
            this.groupBox3.Controls.Add(this.pinCodeAsciiRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(7, 159);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(293, 72);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pin Code";
            // 
            // pinCodeTextBox
            // 
            this.pinCodeTextBox.Location = new System.Drawing.Point(30, 42);
            this.pinCodeTextBox.Name = "pinCodeTextBox";
            this.pinCodeTextBox.Size = new System.Drawing.Size(240, 20);
            this.pinCodeTextBox.TabIndex = 2;
            this.pinCodeTextBox.Text = "0102030405060708090A0B0C0D0E0F10";
            // 
            // pinCodeHexRadioButton
            // 
            this.pinCodeHexRadioButton.AutoSize = true;
            this.pinCodeHexRadioButton.Checked = true;
            this.pinCodeHexRadioButton.Location = new System.Drawing.Point(149, 19);
            this.pinCodeHexRadioButton.Name = "pinCodeHexRadioButton";
            this.pinCodeHexRadioButton.Size = new System.Drawing.Size(44, 17);
            this.pinCodeHexRadioButton.TabIndex = 1;
            this.pinCodeHexRadioButton.TabStop = true;
            this.pinCodeHexRadioButton.Text = "Hex";
            this.pinCodeHexRadioButton.UseVisualStyleBackColor = true;
            this.pinCodeHexRadioButton.CheckedChanged += new System.EventHandler(this.pinCodeHexRadioButton_CheckedChanged);
            // 
            // pinCodeAsciiRadioButton
            // 
            this.pinCodeAsciiRadioButton.AutoSize = true;
            this.pinCodeAsciiRadioButton.Location = new System.Drawing.Point(73, 19);
            this.pinCodeAsciiRadioButton.Name = "pinCodeAsciiRadioButton";
            this.pinCodeAsciiRadioButton.Size = new System.Drawing.Size(47, 17);
            this.pinCodeAsciiRadioButton.TabIndex = 0;
            this.pinCodeAsciiRadioButton.Text = "Ascii";
            this.pinCodeAsciiRadioButton.UseVisualStyleBackColor = true;
            this.pinCodeAsciiRadioButton.CheckedChanged += new System.EventHandler(this.pinCodeAsciiRadioButton_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.linkKeyTextBox);
            this.groupBox2.Controls.Add(this.linkKeyHexRadioButton);
            this.groupBox2.Controls.Add(this.linkKeyAsciiRadioButton);
            this.groupBox2.Location = new System.Drawing.Point(7, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(293, 72);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Link Key";
            // 
            // linkKeyTextBox
            // 
            this.linkKeyTextBox.Location = new System.Drawing.Point(30, 42);
            this.linkKeyTextBox.Name = "linkKeyTextBox";
            this.linkKeyTextBox.Size = new System.Drawing.Size(240, 20);
            this.linkKeyTextBox.TabIndex = 2;
            this.linkKeyTextBox.Text = "0102030405060708090A0B0C0D0E0F10";
            // 
            // linkKeyHexRadioButton
            // 
            this.linkKeyHexRadioButton.AutoSize = true;
            this.linkKeyHexRadioButton.Checked = true;
            this.linkKeyHexRadioButton.Location = new System.Drawing.Point(149, 19);
            this.linkKeyHexRadioButton.Name = "linkKeyHexRadioButton";
            this.linkKeyHexRadioButton.Size = new System.Drawing.Size(44, 17);
            this.linkKeyHexRadioButton.TabIndex = 1;
            this.linkKeyHexRadioButton.TabStop = true;
            this.linkKeyHexRadioButton.Text = "Hex";
            this.linkKeyHexRadioButton.UseVisualStyleBackColor = true;
            this.linkKeyHexRadioButton.CheckedChanged += new System.EventHandler(this.linkKeyHexRadioButton_CheckedChanged);
            // 
            // linkKeyAsciiRadioButton
            // 
            this.linkKeyAsciiRadioButton.AutoSize = true;
            this.linkKeyAsciiRadioButton.Location = new System.Drawing.Point(73, 19);
            this.linkKeyAsciiRadioButton.Name = "linkKeyAsciiRadioButton";
            this.linkKeyAsciiRadioButton.Size = new System.Drawing.Size(47, 17);
            this.linkKeyAsciiRadioButton.TabIndex = 0;
            this.linkKeyAsciiRadioButton.Text = "Ascii";
            this.linkKeyAsciiRadioButton.UseVisualStyleBackColor = true;
            this.linkKeyAsciiRadioButton.CheckedChanged += new System.EventHandler(this.linkKeyAsciiRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pairingRadioButton);
            this.groupBox1.Controls.Add(this.authenticationRadioButton);
            this.groupBox1.Controls.Add(this.defaultRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(293, 47);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Level";
            // 
            // pairingRadioButton
            // 
            this.pairingRadioButton.AutoSize = true;
            this.pairingRadioButton.Location = new System.Drawing.Point(213, 19);
            this.pairingRadioButton.Name = "pairingRadioButton";
            this.pairingRadioButton.Size = new System.Drawing.Size(57, 17);
            this.pairingRadioButton.TabIndex = 2;
            this.pairingRadioButton.Text = "Pairing";
            this.pairingRadioButton.UseVisualStyleBackColor = true;
            // 
            // authenticationRadioButton
            // 
            this.authenticationRadioButton.AutoSize = true;
            this.authenticationRadioButton.Location = new System.Drawing.Point(105, 19);
            this.authenticationRadioButton.Name = "authenticationRadioButton";
            this.authenticationRadioButton.Size = new System.Drawing.Size(93, 17);
            this.authenticationRadioButton.TabIndex = 1;
            this.authenticationRadioButton.Text = "Authentication";
            this.authenticationRadioButton.UseVisualStyleBackColor = true;
            // 
            // defaultRadioButton
            // 
            this.defaultRadioButton.AutoSize = true;
            this.defaultRadioButton.Checked = true;
            this.defaultRadioButton.Location = new System.Drawing.Point(27, 19);
            this.defaultRadioButton.Name = "defaultRadioButton";
            this.defaultRadioButton.Size = new System.Drawing.Size(59, 17);
            this.defaultRadioButton.TabIndex = 0;
            this.defaultRadioButton.TabStop = true;
            this.defaultRadioButton.Text = "Default";
            this.defaultRadioButton.UseVisualStyleBackColor = true;
            // 
            // linkPolicyHoldModeTabPage
            // 
            this.linkPolicyHoldModeTabPage.Controls.Add(this.groupBox5);
            this.linkPolicyHoldModeTabPage.Controls.Add(this.groupBox4);
            this.linkPolicyHoldModeTabPage.Location = new System.Drawing.Point(4, 58);
            this.linkPolicyHoldModeTabPage.Name = "linkPolicyHoldModeTabPage";
            this.linkPolicyHoldModeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.linkPolicyHoldModeTabPage.Size = new System.Drawing.Size(306, 318);
            this.linkPolicyHoldModeTabPage.TabIndex = 2;
            this.linkPolicyHoldModeTabPage.Text = "Link Policy Hold Mode";
            this.linkPolicyHoldModeTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.suspendPeriodicInquiriesCheckBox);
            this.groupBox5.Controls.Add(this.suspendInquiryScanCheckBox);
            this.groupBox5.Controls.Add(this.suspendPageScanCheckBox);
            this.groupBox5.Controls.Add(this.maintainCurrentPowerCheckBox);
            this.groupBox5.Location = new System.Drawing.Point(7, 87);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(293, 120);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Hold Mode Activity";
            // 
            // suspendPeriodicInquiriesCheckBox
            // 
            this.suspendPeriodicInquiriesCheckBox.AutoSize = true;
            this.suspendPeriodicInquiriesCheckBox.Checked = true;
            this.suspendPeriodicInquiriesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.suspendPeriodicInquiriesCheckBox.Location = new System.Drawing.Point(6, 88);
            this.suspendPeriodicInquiriesCheckBox.Name = "suspendPeriodicInquiriesCheckBox";
            this.suspendPeriodicInquiriesCheckBox.Size = new System.Drawing.Size(151, 17);
            this.suspendPeriodicInquiriesCheckBox.TabIndex = 3;
            this.suspendPeriodicInquiriesCheckBox.Text = "Suspend Periodic Inquiries";
            this.suspendPeriodicInquiriesCheckBox.UseVisualStyleBackColor = true;
            this.suspendPeriodicInquiriesCheckBox.CheckedChanged += new System.EventHandler(this.holdModeActivityCheckBox_CheckedChanged);
            // 
            // suspendInquiryScanCheckBox
            // 
            this.suspendInquiryScanCheckBox.AutoSize = true;
            this.suspendInquiryScanCheckBox.Checked = true;
            this.suspendInquiryScanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.suspendInquiryScanCheckBox.Location = new System.Drawing.Point(7, 65);
            this.suspendInquiryScanCheckBox.Name = "suspendInquiryScanCheckBox";
            this.suspendInquiryScanCheckBox.Size = new System.Drawing.Size(130, 17);
            this.suspendInquiryScanCheckBox.TabIndex = 2;
            this.suspendInquiryScanCheckBox.Text = "Suspend Inquiry Scan";
            this.suspendInquiryScanCheckBox.UseVisualStyleBackColor = true;
            this.suspendInquiryScanCheckBox.CheckedChanged += new System.EventHandler(this.holdModeActivityCheckBox_CheckedChanged);
            // 
            // suspendPageScanCheckBox
            // 
            this.suspendPageScanCheckBox.AutoSize = true;
            this.suspendPageScanCheckBox.Checked = true;
            this.suspendPageScanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.suspendPageScanCheckBox.Location = new System.Drawing.Point(6, 42);
            this.suspendPageScanCheckBox.Name = "suspendPageScanCheckBox";
            this.suspendPageScanCheckBox.Size = new System.Drawing.Size(124, 17);
            this.suspendPageScanCheckBox.TabIndex = 1;
            this.suspendPageScanCheckBox.Text = "Suspend Page Scan";
            this.suspendPageScanCheckBox.UseVisualStyleBackColor = true;
            this.suspendPageScanCheckBox.CheckedChanged += new System.EventHandler(this.holdModeActivityCheckBox_CheckedChanged);
            // 
            // maintainCurrentPowerCheckBox
            // 
            this.maintainCurrentPowerCheckBox.AutoSize = true;
            this.maintainCurrentPowerCheckBox.Location = new System.Drawing.Point(6, 19);
            this.maintainCurrentPowerCheckBox.Name = "maintainCurrentPowerCheckBox";
            this.maintainCurrentPowerCheckBox.Size = new System.Drawing.Size(136, 17);
            this.maintainCurrentPowerCheckBox.TabIndex = 0;
            this.maintainCurrentPowerCheckBox.Text = "Maintain Current Power";
            this.maintainCurrentPowerCheckBox.UseVisualStyleBackColor = true;
            this.maintainCurrentPowerCheckBox.CheckedChanged += new System.EventHandler(this.maintainCurrentPowerCheckBox_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.parkModeCheckBox);
            this.groupBox4.Controls.Add(this.sniffModeCheckBox);
            this.groupBox4.Controls.Add(this.holdModeCheckBox);
            this.groupBox4.Controls.Add(this.masterSlaveSwitchCheckBox);
            this.groupBox4.Location = new System.Drawing.Point(7, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(293, 74);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Link Policy Enable";
            // 
            // parkModeCheckBox
            // 
            this.parkModeCheckBox.AutoSize = true;
            this.parkModeCheckBox.Checked = true;
            this.parkModeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.parkModeCheckBox.Location = new System.Drawing.Point(136, 43);
            this.parkModeCheckBox.Name = "parkModeCheckBox";
            this.parkModeCheckBox.Size = new System.Drawing.Size(78, 17);
            this.parkModeCheckBox.TabIndex = 3;
            this.parkModeCheckBox.Text = "Park Mode";
            this.parkModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // sniffModeCheckBox
            // 
            this.sniffModeCheckBox.AutoSize = true;
            this.sniffModeCheckBox.Checked = true;
            this.sniffModeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sniffModeCheckBox.Location = new System.Drawing.Point(7, 43);
            this.sniffModeCheckBox.Name = "sniffModeCheckBox";
            this.sniffModeCheckBox.Size = new System.Drawing.Size(77, 17);
            this.sniffModeCheckBox.TabIndex = 2;
            this.sniffModeCheckBox.Text = "Sniff Mode";
            this.sniffModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // holdModeCheckBox
            // 
            this.holdModeCheckBox.AutoSize = true;
            this.holdModeCheckBox.Checked = true;
            this.holdModeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.holdModeCheckBox.Location = new System.Drawing.Point(136, 20);
            this.holdModeCheckBox.Name = "holdModeCheckBox";
            this.holdModeCheckBox.Size = new System.Drawing.Size(78, 17);
            this.holdModeCheckBox.TabIndex = 1;
            this.holdModeCheckBox.Text = "Hold Mode";
            this.holdModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // masterSlaveSwitchCheckBox
            // 
            this.masterSlaveSwitchCheckBox.AutoSize = true;
            this.masterSlaveSwitchCheckBox.Checked = true;
            this.masterSlaveSwitchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.masterSlaveSwitchCheckBox.Location = new System.Drawing.Point(7, 20);
            this.masterSlaveSwitchCheckBox.Name = "masterSlaveSwitchCheckBox";
            this.masterSlaveSwitchCheckBox.Size = new System.Drawing.Size(123, 17);
            this.masterSlaveSwitchCheckBox.TabIndex = 0;
            this.masterSlaveSwitchCheckBox.Text = "Master Slave Switch";
            this.masterSlaveSwitchCheckBox.UseVisualStyleBackColor = true;
            // 
            // inquiryTabPage
            // 
            this.inquiryTabPage.Controls.Add(this.groupBox21);
            this.inquiryTabPage.Controls.Add(this.groupBox7);
            this.inquiryTabPage.Controls.Add(this.groupBox6);
            this.inquiryTabPage.Location = new System.Drawing.Point(4, 58);
            this.inquiryTabPage.Name = "inquiryTabPage";
            this.inquiryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inquiryTabPage.Size = new System.Drawing.Size(306, 318);
            this.inquiryTabPage.TabIndex = 3;
            this.inquiryTabPage.Text = "Inquiry";
            this.inquiryTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.extendedInquiryResponseTextBox);
            this.groupBox21.Controls.Add(this.label9);
            this.groupBox21.Controls.Add(this.fecRequiredCheckBox);
            this.groupBox21.Location = new System.Drawing.Point(7, 203);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(293, 70);
            this.groupBox21.TabIndex = 2;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Extended Inquiry";
            // 
            // extendedInquiryResponseTextBox
            // 
            this.extendedInquiryResponseTextBox.Location = new System.Drawing.Point(6, 44);
            this.extendedInquiryResponseTextBox.Name = "extendedInquiryResponseTextBox";
            this.extendedInquiryResponseTextBox.Size = new System.Drawing.Size(281, 20);
            this.extendedInquiryResponseTextBox.TabIndex = 2;
            this.extendedInquiryResponseTextBox.Text = "0109";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(176, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Extended Inquiry Response (in Hex)";
            // 
            // fecRequiredCheckBox
            // 
            this.fecRequiredCheckBox.AutoSize = true;
            this.fecRequiredCheckBox.Location = new System.Drawing.Point(195, 19);
            this.fecRequiredCheckBox.Name = "fecRequiredCheckBox";
            this.fecRequiredCheckBox.Size = new System.Drawing.Size(92, 17);
            this.fecRequiredCheckBox.TabIndex = 0;
            this.fecRequiredCheckBox.Text = "FEC Required";
            this.fecRequiredCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.bdAddress6TextBox);
            this.groupBox7.Controls.Add(this.bdAddress5TextBox);
            this.groupBox7.Controls.Add(this.bdAddress4TextBox);
            this.groupBox7.Controls.Add(this.bdAddress3TextBox);
            this.groupBox7.Controls.Add(this.bdAddress2TextBox);
            this.groupBox7.Controls.Add(this.bdAddress1TextBox);
            this.groupBox7.Location = new System.Drawing.Point(7, 127);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(293, 70);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Filter BD Address";
            // 
            // bdAddress6TextBox
            // 
            this.bdAddress6TextBox.Location = new System.Drawing.Point(241, 28);
            this.bdAddress6TextBox.MaxLength = 2;
            this.bdAddress6TextBox.Name = "bdAddress6TextBox";
            this.bdAddress6TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress6TextBox.TabIndex = 5;
            this.bdAddress6TextBox.Text = "FF";
            // 
            // bdAddress5TextBox
            // 
            this.bdAddress5TextBox.Location = new System.Drawing.Point(194, 28);
            this.bdAddress5TextBox.MaxLength = 2;
            this.bdAddress5TextBox.Name = "bdAddress5TextBox";
            this.bdAddress5TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress5TextBox.TabIndex = 4;
            this.bdAddress5TextBox.Text = "FF";
            // 
            // bdAddress4TextBox
            // 
            this.bdAddress4TextBox.Location = new System.Drawing.Point(147, 28);
            this.bdAddress4TextBox.MaxLength = 2;
            this.bdAddress4TextBox.Name = "bdAddress4TextBox";
            this.bdAddress4TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress4TextBox.TabIndex = 3;
            this.bdAddress4TextBox.Text = "FF";
            // 
            // bdAddress3TextBox
            // 
            this.bdAddress3TextBox.Location = new System.Drawing.Point(100, 28);
            this.bdAddress3TextBox.MaxLength = 2;
            this.bdAddress3TextBox.Name = "bdAddress3TextBox";
            this.bdAddress3TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress3TextBox.TabIndex = 2;
            this.bdAddress3TextBox.Text = "FF";
            // 
            // bdAddress2TextBox
            // 
            this.bdAddress2TextBox.Location = new System.Drawing.Point(53, 28);
            this.bdAddress2TextBox.MaxLength = 2;
            this.bdAddress2TextBox.Name = "bdAddress2TextBox";
            this.bdAddress2TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress2TextBox.TabIndex = 1;
            this.bdAddress2TextBox.Text = "FF";
            // 
            // bdAddress1TextBox
            // 
            this.bdAddress1TextBox.Location = new System.Drawing.Point(6, 28);
            this.bdAddress1TextBox.MaxLength = 2;
            this.bdAddress1TextBox.Name = "bdAddress1TextBox";
            this.bdAddress1TextBox.Size = new System.Drawing.Size(41, 20);
            this.bdAddress1TextBox.TabIndex = 0;
            this.bdAddress1TextBox.Text = "FF";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.responsesTextBox);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.lengthTextBox);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.lapTextBox);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Location = new System.Drawing.Point(7, 7);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(293, 113);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Inquiry Parameters (Values in Hex)";
            // 
            // responsesTextBox
            // 
            this.responsesTextBox.Location = new System.Drawing.Point(75, 78);
            this.responsesTextBox.Name = "responsesTextBox";
            this.responsesTextBox.Size = new System.Drawing.Size(132, 20);
            this.responsesTextBox.TabIndex = 5;
            this.responsesTextBox.Text = "40";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Responses";
            // 
            // lengthTextBox
            // 
            this.lengthTextBox.Location = new System.Drawing.Point(75, 48);
            this.lengthTextBox.Name = "lengthTextBox";
            this.lengthTextBox.Size = new System.Drawing.Size(132, 20);
            this.lengthTextBox.TabIndex = 3;
            this.lengthTextBox.Text = "5";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Length";
            // 
            // lapTextBox
            // 
            this.lapTextBox.Location = new System.Drawing.Point(75, 19);
            this.lapTextBox.Name = "lapTextBox";
            this.lapTextBox.Size = new System.Drawing.Size(132, 20);
            this.lapTextBox.TabIndex = 1;
            this.lapTextBox.Text = "9E8B33";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "LAP";
            // 
            // authenticationEncryptionTabPage
            // 
            this.authenticationEncryptionTabPage.Controls.Add(this.groupBox8);
            this.authenticationEncryptionTabPage.Controls.Add(this.encryptionCheckBox);
            this.authenticationEncryptionTabPage.Controls.Add(this.authenticationCheckBox);
            this.authenticationEncryptionTabPage.Location = new System.Drawing.Point(4, 58);
            this.authenticationEncryptionTabPage.Name = "authenticationEncryptionTabPage";
            this.authenticationEncryptionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.authenticationEncryptionTabPage.Size = new System.Drawing.Size(306, 318);
            this.authenticationEncryptionTabPage.TabIndex = 4;
            this.authenticationEncryptionTabPage.Text = "Authentication and Encryption";
            this.authenticationEncryptionTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.debugModeCheckBox);
            this.groupBox8.Controls.Add(this.secureConnectionsHostSupportCheckBox);
            this.groupBox8.Controls.Add(this.simplePairingCheckBox);
            this.groupBox8.Location = new System.Drawing.Point(6, 121);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(294, 147);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Simple Pairing";
            // 
            // debugModeCheckBox
            // 
            this.debugModeCheckBox.AutoSize = true;
            this.debugModeCheckBox.Location = new System.Drawing.Point(145, 43);
            this.debugModeCheckBox.Name = "debugModeCheckBox";
            this.debugModeCheckBox.Size = new System.Drawing.Size(88, 17);
            this.debugModeCheckBox.TabIndex = 4;
            this.debugModeCheckBox.Text = "Debug Mode";
            this.debugModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // secureConnectionsHostSupportCheckBox
            // 
            this.secureConnectionsHostSupportCheckBox.AutoSize = true;
            this.secureConnectionsHostSupportCheckBox.Location = new System.Drawing.Point(12, 91);
            this.secureConnectionsHostSupportCheckBox.Name = "secureConnectionsHostSupportCheckBox";
            this.secureConnectionsHostSupportCheckBox.Size = new System.Drawing.Size(223, 17);
            this.secureConnectionsHostSupportCheckBox.TabIndex = 3;
            this.secureConnectionsHostSupportCheckBox.Text = "Enable Secure Connections Host Support";
            this.secureConnectionsHostSupportCheckBox.UseVisualStyleBackColor = true;
            // 
            // simplePairingCheckBox
            // 
            this.simplePairingCheckBox.AutoSize = true;
            this.simplePairingCheckBox.Location = new System.Drawing.Point(12, 43);
            this.simplePairingCheckBox.Name = "simplePairingCheckBox";
            this.simplePairingCheckBox.Size = new System.Drawing.Size(128, 17);
            this.simplePairingCheckBox.TabIndex = 3;
            this.simplePairingCheckBox.Text = "Enable Simple Pairing";
            this.simplePairingCheckBox.UseVisualStyleBackColor = true;
            // 
            // encryptionCheckBox
            // 
            this.encryptionCheckBox.AutoSize = true;
            this.encryptionCheckBox.Location = new System.Drawing.Point(25, 65);
            this.encryptionCheckBox.Name = "encryptionCheckBox";
            this.encryptionCheckBox.Size = new System.Drawing.Size(112, 17);
            this.encryptionCheckBox.TabIndex = 1;
            this.encryptionCheckBox.Text = "Enable Encryption";
            this.encryptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // authenticationCheckBox
            // 
            this.authenticationCheckBox.AutoSize = true;
            this.authenticationCheckBox.Location = new System.Drawing.Point(25, 25);
            this.authenticationCheckBox.Name = "authenticationCheckBox";
            this.authenticationCheckBox.Size = new System.Drawing.Size(130, 17);
            this.authenticationCheckBox.TabIndex = 0;
            this.authenticationCheckBox.Text = "Enable Authentication";
            this.authenticationCheckBox.UseVisualStyleBackColor = true;
            // 
            // boradcastTabPage
            // 
            this.boradcastTabPage.Controls.Add(this.connectionHandlerTextBox);
            this.boradcastTabPage.Controls.Add(this.label6);
            this.boradcastTabPage.Controls.Add(this.broadcastTypeComboBox);
            this.boradcastTabPage.Controls.Add(this.label5);
            this.boradcastTabPage.Location = new System.Drawing.Point(4, 58);
            this.boradcastTabPage.Name = "boradcastTabPage";
            this.boradcastTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.boradcastTabPage.Size = new System.Drawing.Size(306, 318);
            this.boradcastTabPage.TabIndex = 5;
            this.boradcastTabPage.Text = "Broadcast";
            this.boradcastTabPage.UseVisualStyleBackColor = true;
            // 
            // connectionHandlerTextBox
            // 
            this.connectionHandlerTextBox.Location = new System.Drawing.Point(127, 89);
            this.connectionHandlerTextBox.Name = "connectionHandlerTextBox";
            this.connectionHandlerTextBox.Size = new System.Drawing.Size(100, 20);
            this.connectionHandlerTextBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Connection Handle";
            // 
            // broadcastTypeComboBox
            // 
            this.broadcastTypeComboBox.FormattingEnabled = true;
            this.broadcastTypeComboBox.Location = new System.Drawing.Point(126, 37);
            this.broadcastTypeComboBox.Name = "broadcastTypeComboBox";
            this.broadcastTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.broadcastTypeComboBox.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Broadcast Type";
            // 
            // escoTabPage
            // 
            this.escoTabPage.Controls.Add(this.eSCOEnhancedPanel);
            this.escoTabPage.Controls.Add(this.groupBox23);
            this.escoTabPage.Location = new System.Drawing.Point(4, 58);
            this.escoTabPage.Name = "escoTabPage";
            this.escoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.escoTabPage.Size = new System.Drawing.Size(306, 370);
            this.escoTabPage.TabIndex = 6;
            this.escoTabPage.Text = "ESCO/Voice";
            this.escoTabPage.UseVisualStyleBackColor = true;
            // 
            // eSCOEnhancedPanel
            // 
            this.eSCOEnhancedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eSCOEnhancedPanel.Location = new System.Drawing.Point(3, 47);
            this.eSCOEnhancedPanel.Name = "eSCOEnhancedPanel";
            this.eSCOEnhancedPanel.Size = new System.Drawing.Size(300, 320);
            this.eSCOEnhancedPanel.TabIndex = 9;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.enhSyncRadioButton);
            this.groupBox23.Controls.Add(this.eScoRadioButton);
            this.groupBox23.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox23.Location = new System.Drawing.Point(3, 3);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(300, 44);
            this.groupBox23.TabIndex = 8;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "HCI Command";
            // 
            // enhSyncRadioButton
            // 
            this.enhSyncRadioButton.AutoSize = true;
            this.enhSyncRadioButton.Location = new System.Drawing.Point(133, 17);
            this.enhSyncRadioButton.Name = "enhSyncRadioButton";
            this.enhSyncRadioButton.Size = new System.Drawing.Size(166, 17);
            this.enhSyncRadioButton.TabIndex = 8;
            this.enhSyncRadioButton.Text = "Enhanced Setup Sync. Conn.";
            this.enhSyncRadioButton.UseVisualStyleBackColor = true;
            this.enhSyncRadioButton.Click += new System.EventHandler(this.updateEscoUserControl);
            // 
            // eScoRadioButton
            // 
            this.eScoRadioButton.AutoSize = true;
            this.eScoRadioButton.Checked = true;
            this.eScoRadioButton.Location = new System.Drawing.Point(10, 17);
            this.eScoRadioButton.Name = "eScoRadioButton";
            this.eScoRadioButton.Size = new System.Drawing.Size(114, 17);
            this.eScoRadioButton.TabIndex = 7;
            this.eScoRadioButton.TabStop = true;
            this.eScoRadioButton.Text = "Setup Sync. Conn.";
            this.eScoRadioButton.UseVisualStyleBackColor = true;
            this.eScoRadioButton.Click += new System.EventHandler(this.updateEscoUserControl);
            // 
            // simplePairingTabPage
            // 
            this.simplePairingTabPage.Controls.Add(this.groupBox18);
            this.simplePairingTabPage.Controls.Add(this.groupBox17);
            this.simplePairingTabPage.Controls.Add(this.groupBox16);
            this.simplePairingTabPage.Controls.Add(this.groupBox15);
            this.simplePairingTabPage.Controls.Add(this.groupBox14);
            this.simplePairingTabPage.Location = new System.Drawing.Point(4, 58);
            this.simplePairingTabPage.Name = "simplePairingTabPage";
            this.simplePairingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.simplePairingTabPage.Size = new System.Drawing.Size(306, 318);
            this.simplePairingTabPage.TabIndex = 7;
            this.simplePairingTabPage.Text = "Simple Pairing";
            this.simplePairingTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.confirmationNegativeRadioButton);
            this.groupBox18.Controls.Add(this.confirmationPositiveRadioButton);
            this.groupBox18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.groupBox18.Location = new System.Drawing.Point(133, 89);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(166, 59);
            this.groupBox18.TabIndex = 4;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "User Confirmation Request Reply";
            // 
            // confirmationNegativeRadioButton
            // 
            this.confirmationNegativeRadioButton.AutoSize = true;
            this.confirmationNegativeRadioButton.Location = new System.Drawing.Point(94, 33);
            this.confirmationNegativeRadioButton.Name = "confirmationNegativeRadioButton";
            this.confirmationNegativeRadioButton.Size = new System.Drawing.Size(68, 17);
            this.confirmationNegativeRadioButton.TabIndex = 3;
            this.confirmationNegativeRadioButton.Text = "Negative";
            this.confirmationNegativeRadioButton.UseVisualStyleBackColor = true;
            // 
            // confirmationPositiveRadioButton
            // 
            this.confirmationPositiveRadioButton.AutoSize = true;
            this.confirmationPositiveRadioButton.Checked = true;
            this.confirmationPositiveRadioButton.Location = new System.Drawing.Point(6, 33);
            this.confirmationPositiveRadioButton.Name = "confirmationPositiveRadioButton";
            this.confirmationPositiveRadioButton.Size = new System.Drawing.Size(62, 17);
            this.confirmationPositiveRadioButton.TabIndex = 2;
            this.confirmationPositiveRadioButton.TabStop = true;
            this.confirmationPositiveRadioButton.Text = "Positive";
            this.confirmationPositiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.outofBandYesRadioButton);
            this.groupBox17.Controls.Add(this.outofBandNoRadioButton);
            this.groupBox17.Location = new System.Drawing.Point(7, 89);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(120, 59);
            this.groupBox17.TabIndex = 3;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Out of Band Present";
            // 
            // outofBandYesRadioButton
            // 
            this.outofBandYesRadioButton.AutoSize = true;
            this.outofBandYesRadioButton.Location = new System.Drawing.Point(59, 33);
            this.outofBandYesRadioButton.Name = "outofBandYesRadioButton";
            this.outofBandYesRadioButton.Size = new System.Drawing.Size(43, 17);
            this.outofBandYesRadioButton.TabIndex = 1;
            this.outofBandYesRadioButton.Text = "Yes";
            this.outofBandYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // outofBandNoRadioButton
            // 
            this.outofBandNoRadioButton.AutoSize = true;
            this.outofBandNoRadioButton.Checked = true;
            this.outofBandNoRadioButton.Location = new System.Drawing.Point(14, 33);
            this.outofBandNoRadioButton.Name = "outofBandNoRadioButton";
            this.outofBandNoRadioButton.Size = new System.Drawing.Size(39, 17);
            this.outofBandNoRadioButton.TabIndex = 0;
            this.outofBandNoRadioButton.TabStop = true;
            this.outofBandNoRadioButton.Text = "No";
            this.outofBandNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.passkeyNegativeRadioButton);
            this.groupBox16.Controls.Add(this.passkeyPositiveRadioButton);
            this.groupBox16.Location = new System.Drawing.Point(3, 154);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(296, 59);
            this.groupBox16.TabIndex = 2;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "User Passkey Request Reply";
            // 
            // passkeyNegativeRadioButton
            // 
            this.passkeyNegativeRadioButton.AutoSize = true;
            this.passkeyNegativeRadioButton.Location = new System.Drawing.Point(158, 21);
            this.passkeyNegativeRadioButton.Name = "passkeyNegativeRadioButton";
            this.passkeyNegativeRadioButton.Size = new System.Drawing.Size(68, 17);
            this.passkeyNegativeRadioButton.TabIndex = 1;
            this.passkeyNegativeRadioButton.Text = "Negative";
            this.passkeyNegativeRadioButton.UseVisualStyleBackColor = true;
            // 
            // passkeyPositiveRadioButton
            // 
            this.passkeyPositiveRadioButton.AutoSize = true;
            this.passkeyPositiveRadioButton.Checked = true;
            this.passkeyPositiveRadioButton.Location = new System.Drawing.Point(18, 21);
            this.passkeyPositiveRadioButton.Name = "passkeyPositiveRadioButton";
            this.passkeyPositiveRadioButton.Size = new System.Drawing.Size(62, 17);
            this.passkeyPositiveRadioButton.TabIndex = 0;
            this.passkeyPositiveRadioButton.TabStop = true;
            this.passkeyPositiveRadioButton.Text = "Positive";
            this.passkeyPositiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.mitmProtectionRequiredRadioButton);
            this.groupBox15.Controls.Add(this.mitmProtectionNotRequiredRadioButton);
            this.groupBox15.Location = new System.Drawing.Point(6, 219);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(293, 58);
            this.groupBox15.TabIndex = 1;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Authentication Requirements";
            // 
            // mitmProtectionRequiredRadioButton
            // 
            this.mitmProtectionRequiredRadioButton.AutoSize = true;
            this.mitmProtectionRequiredRadioButton.Checked = true;
            this.mitmProtectionRequiredRadioButton.Location = new System.Drawing.Point(194, 19);
            this.mitmProtectionRequiredRadioButton.Name = "mitmProtectionRequiredRadioButton";
            this.mitmProtectionRequiredRadioButton.Size = new System.Drawing.Size(68, 17);
            this.mitmProtectionRequiredRadioButton.TabIndex = 3;
            this.mitmProtectionRequiredRadioButton.TabStop = true;
            this.mitmProtectionRequiredRadioButton.Text = "Required";
            this.mitmProtectionRequiredRadioButton.UseVisualStyleBackColor = true;
            // 
            // mitmProtectionNotRequiredRadioButton
            // 
            this.mitmProtectionNotRequiredRadioButton.AutoSize = true;
            this.mitmProtectionNotRequiredRadioButton.Location = new System.Drawing.Point(15, 19);
            this.mitmProtectionNotRequiredRadioButton.Name = "mitmProtectionNotRequiredRadioButton";
            this.mitmProtectionNotRequiredRadioButton.Size = new System.Drawing.Size(170, 17);
            this.mitmProtectionNotRequiredRadioButton.TabIndex = 3;
            this.mitmProtectionNotRequiredRadioButton.Text = "MITM Protection Not Required";
            this.mitmProtectionNotRequiredRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.noInOutRadioButton);
            this.groupBox14.Controls.Add(this.keyboardOnlyRadioButton);
            this.groupBox14.Controls.Add(this.displayYesNoRadioButton);
            this.groupBox14.Controls.Add(this.displayOnlyRadioButton);
            this.groupBox14.Location = new System.Drawing.Point(7, 6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(293, 77);
            this.groupBox14.TabIndex = 0;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "User Input Capability";
            // 
            // noInOutRadioButton
            // 
            this.noInOutRadioButton.AutoSize = true;
            this.noInOutRadioButton.Location = new System.Drawing.Point(154, 42);
            this.noInOutRadioButton.Name = "noInOutRadioButton";
            this.noInOutRadioButton.Size = new System.Drawing.Size(118, 17);
            this.noInOutRadioButton.TabIndex = 3;
            this.noInOutRadioButton.Text = "No Input No Output";
            this.noInOutRadioButton.UseVisualStyleBackColor = true;
            // 
            // keyboardOnlyRadioButton
            // 
            this.keyboardOnlyRadioButton.AutoSize = true;
            this.keyboardOnlyRadioButton.Location = new System.Drawing.Point(19, 42);
            this.keyboardOnlyRadioButton.Name = "keyboardOnlyRadioButton";
            this.keyboardOnlyRadioButton.Size = new System.Drawing.Size(94, 17);
            this.keyboardOnlyRadioButton.TabIndex = 2;
            this.keyboardOnlyRadioButton.Text = "Keyboard Only";
            this.keyboardOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // displayYesNoRadioButton
            // 
            this.displayYesNoRadioButton.AutoSize = true;
            this.displayYesNoRadioButton.Location = new System.Drawing.Point(154, 19);
            this.displayYesNoRadioButton.Name = "displayYesNoRadioButton";
            this.displayYesNoRadioButton.Size = new System.Drawing.Size(99, 17);
            this.displayYesNoRadioButton.TabIndex = 1;
            this.displayYesNoRadioButton.Text = "Display Yes/No";
            this.displayYesNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // displayOnlyRadioButton
            // 
            this.displayOnlyRadioButton.AutoSize = true;
            this.displayOnlyRadioButton.Checked = true;
            this.displayOnlyRadioButton.Location = new System.Drawing.Point(19, 19);
            this.displayOnlyRadioButton.Name = "displayOnlyRadioButton";
            this.displayOnlyRadioButton.Size = new System.Drawing.Size(83, 17);
            this.displayOnlyRadioButton.TabIndex = 0;
            this.displayOnlyRadioButton.TabStop = true;
            this.displayOnlyRadioButton.Text = "Display Only";
            this.displayOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // outofBandTabPage
            // 
            this.outofBandTabPage.Controls.Add(this.groupBox20);
            this.outofBandTabPage.Controls.Add(this.groupBox19);
            this.outofBandTabPage.Location = new System.Drawing.Point(4, 58);
            this.outofBandTabPage.Name = "outofBandTabPage";
            this.outofBandTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.outofBandTabPage.Size = new System.Drawing.Size(306, 318);
            this.outofBandTabPage.TabIndex = 8;
            this.outofBandTabPage.Text = "Out of Band";
            this.outofBandTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.oobRTextBox);
            this.groupBox20.Location = new System.Drawing.Point(7, 130);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(293, 78);
            this.groupBox20.TabIndex = 1;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "OOB R (Hex)";
            // 
            // oobRTextBox
            // 
            this.oobRTextBox.Location = new System.Drawing.Point(6, 35);
            this.oobRTextBox.MaxLength = 32;
            this.oobRTextBox.Name = "oobRTextBox";
            this.oobRTextBox.Size = new System.Drawing.Size(280, 20);
            this.oobRTextBox.TabIndex = 1;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.oobCTextBox);
            this.groupBox19.Location = new System.Drawing.Point(7, 35);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(293, 78);
            this.groupBox19.TabIndex = 0;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "OOB C (Hex)";
            // 
            // oobCTextBox
            // 
            this.oobCTextBox.Location = new System.Drawing.Point(7, 32);
            this.oobCTextBox.MaxLength = 32;
            this.oobCTextBox.Name = "oobCTextBox";
            this.oobCTextBox.Size = new System.Drawing.Size(280, 20);
            this.oobCTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(47, 455);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(202, 455);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // LocalHostDefaultOption
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(340, 490);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.localHostDefaultOptionTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalHostDefaultOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Local Host BT Options";
            this.Load += new System.EventHandler(this.LocalHostDefaultOption_Load);
            this.localHostDefaultOptionTabControl.ResumeLayout(false);
            this.createConnectionTabPage.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.linkControlGroupBox.ResumeLayout(false);
            this.linkControlGroupBox.PerformLayout();
            this.securityTabPage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.linkPolicyHoldModeTabPage.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.inquiryTabPage.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.authenticationEncryptionTabPage.ResumeLayout(false);
            this.authenticationEncryptionTabPage.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.boradcastTabPage.ResumeLayout(false);
            this.boradcastTabPage.PerformLayout();
            this.escoTabPage.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.simplePairingTabPage.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.outofBandTabPage.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Multiline with FillToRight sizing, so the nine tab headers wrap onto several rows across
        /// the fixed width.
        /// </summary>
        private System.Windows.Forms.TabControl localHostDefaultOptionTabControl;
        private System.Windows.Forms.TabPage createConnectionTabPage;
        private System.Windows.Forms.TabPage securityTabPage;
        private System.Windows.Forms.TabPage linkPolicyHoldModeTabPage;
        /// <summary>
        /// Has DialogResult OK and serves as AcceptButton. Its handler, okButton_Click, is the only
        /// place controls are copied back into fields.
        /// </summary>
        private System.Windows.Forms.Button okButton;
        /// <summary>
        /// Has DialogResult Cancel and no Click handler, so cancelling leaves the fields as they
        /// were. The exceptions are the suspend fields and Write flags, which other handlers change
        /// at once.
        /// </summary>
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabPage inquiryTabPage;
        private System.Windows.Forms.TabPage authenticationEncryptionTabPage;
        private System.Windows.Forms.TabPage boradcastTabPage;
        private System.Windows.Forms.TabPage escoTabPage;
        private System.Windows.Forms.TabPage simplePairingTabPage;
        private System.Windows.Forms.TabPage outofBandTabPage;
        private System.Windows.Forms.GroupBox linkControlGroupBox;
        /// <summary>
        /// The twelve DM, DH, 2-DH and 3-DH boxes map one to one onto the fields of matching names
        /// and start checked in the designer.
        /// </summary>
        private System.Windows.Forms.CheckBox dm1CheckBox;
        private System.Windows.Forms.CheckBox threeDH5CheckBox;
        private System.Windows.Forms.CheckBox threeDH3CheckBox;
        private System.Windows.Forms.CheckBox threeDH1CheckBox;
        private System.Windows.Forms.CheckBox twoDH5CheckBox;
        private System.Windows.Forms.CheckBox twoDH3CheckBox;
        private System.Windows.Forms.CheckBox twoDH1CheckBox;
        private System.Windows.Forms.CheckBox dh5CheckBox;
        private System.Windows.Forms.CheckBox dh3CheckBox;
        private System.Windows.Forms.CheckBox dh1CheckBox;
        private System.Windows.Forms.CheckBox dm5CheckBox;
        private System.Windows.Forms.CheckBox dm3CheckBox;
        private System.Windows.Forms.CheckBox hv3CheckBox;
        private System.Windows.Forms.CheckBox hv2CheckBox;
        private System.Windows.Forms.CheckBox hv1CheckBox;
        /// <summary>
        /// The designer sets no items; Load binds the list to the ScanEnableEnum values.
        /// </summary>
        private System.Windows.Forms.ComboBox scanComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox lmPerformMSSwitchCheckBox;
        private System.Windows.Forms.CheckBox allowRoleSwitchCheckBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox pinCodeTextBox;
        private System.Windows.Forms.RadioButton pinCodeHexRadioButton;
        private System.Windows.Forms.RadioButton pinCodeAsciiRadioButton;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shows the key in ASCII or hex according to its radio pair, and switching converts its
        /// text in place.
        /// </summary>
        private System.Windows.Forms.TextBox linkKeyTextBox;
        private System.Windows.Forms.RadioButton linkKeyHexRadioButton;
        private System.Windows.Forms.RadioButton linkKeyAsciiRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton pairingRadioButton;
        private System.Windows.Forms.RadioButton authenticationRadioButton;
        private System.Windows.Forms.RadioButton defaultRadioButton;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox suspendPeriodicInquiriesCheckBox;
        private System.Windows.Forms.CheckBox suspendInquiryScanCheckBox;
        private System.Windows.Forms.CheckBox suspendPageScanCheckBox;
        /// <summary>
        /// Its handler gates the three suspend boxes above it and keeps their states in the fields
        /// while they are forced off.
        /// </summary>
        private System.Windows.Forms.CheckBox maintainCurrentPowerCheckBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox parkModeCheckBox;
        private System.Windows.Forms.CheckBox sniffModeCheckBox;
        private System.Windows.Forms.CheckBox holdModeCheckBox;
        private System.Windows.Forms.CheckBox masterSlaveSwitchCheckBox;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// MaxLength 2 on all six address boxes limits typing only, not text assigned in Load.
        /// </summary>
        private System.Windows.Forms.TextBox bdAddress6TextBox;
        private System.Windows.Forms.TextBox bdAddress5TextBox;
        private System.Windows.Forms.TextBox bdAddress4TextBox;
        private System.Windows.Forms.TextBox bdAddress3TextBox;
        private System.Windows.Forms.TextBox bdAddress2TextBox;
        private System.Windows.Forms.TextBox bdAddress1TextBox;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// Edited as hex; okButton_Click parses it with base 16.
        /// </summary>
        private System.Windows.Forms.TextBox responsesTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox lengthTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox lapTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox debugModeCheckBox;
        /// <summary>
        /// Sits in the Simple Pairing group with debug mode and secure connections, and all three
        /// share the authentication dirty-flag handler.
        /// </summary>
        private System.Windows.Forms.CheckBox simplePairingCheckBox;
        private System.Windows.Forms.CheckBox encryptionCheckBox;
        private System.Windows.Forms.CheckBox authenticationCheckBox;
        private System.Windows.Forms.TextBox connectionHandlerTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox broadcastTypeComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.RadioButton outofBandYesRadioButton;
        private System.Windows.Forms.RadioButton outofBandNoRadioButton;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.RadioButton passkeyNegativeRadioButton;
        private System.Windows.Forms.RadioButton passkeyPositiveRadioButton;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.RadioButton mitmProtectionRequiredRadioButton;
        private System.Windows.Forms.RadioButton mitmProtectionNotRequiredRadioButton;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton noInOutRadioButton;
        private System.Windows.Forms.RadioButton keyboardOnlyRadioButton;
        private System.Windows.Forms.RadioButton displayYesNoRadioButton;
        private System.Windows.Forms.RadioButton displayOnlyRadioButton;
        private System.Windows.Forms.GroupBox groupBox20;
        /// <summary>
        /// The designer gives it no text; Load fills it from OOBR.
        /// </summary>
        private System.Windows.Forms.TextBox oobRTextBox;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.TextBox oobCTextBox;
        private System.Windows.Forms.RadioButton confirmationNegativeRadioButton;
        private System.Windows.Forms.RadioButton confirmationPositiveRadioButton;
        private System.Windows.Forms.CheckBox secureConnectionsHostSupportCheckBox;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.TextBox extendedInquiryResponseTextBox;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Its change handler is attached in Load, not in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.CheckBox fecRequiredCheckBox;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.CheckBox checkBoxAcceptConnectionReq;
        private System.Windows.Forms.GroupBox groupBox23;
        /// <summary>
        /// Its Checked state is the only storage behind the EnhancedSync property.
        /// </summary>
        private System.Windows.Forms.RadioButton enhSyncRadioButton;
        private System.Windows.Forms.RadioButton eScoRadioButton;
        /// <summary>
        /// Docked to fill the sync tab below the radio group. It holds at most one of the two user
        /// controls, chosen by updateEscoUserControl.
        /// </summary>
        private System.Windows.Forms.Panel eSCOEnhancedPanel;
        #endregion
    }
}
