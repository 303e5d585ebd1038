using System;
using System.Collections;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;
using UserControl = System.Windows.Controls.UserControl;
using static RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT.Load_GEN6_PTT;
using TextBox = System.Windows.Controls.TextBox;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    public partial class Tx_GEN6_PTT : UserControl
    {
        #region Variables

        /// <summary>
        /// Set only through LogMessageDelegate. InitiateMessageSend invokes it with three arguments
        /// (control area, message type, payload) and does nothing while it is null, so command
        /// results are dropped until the host assigns it.
        /// </summary>
        Delegate logMessageDelegate;
        /// <summary>
        /// Loaded and Unloaded read the WLAN ID, the FTM started flag and the baseband type from
        /// this instance; nothing else in the control writes to it.
        /// </summary>
        Load_GEN6_PTT loadGen6PTT = new Load_GEN6_PTT();
        /// <summary>
        /// Static, so it is shared by every instance of this control. setRateComboBoxContents keeps
        /// only rate rows whose type equals this value or is Both, and LDPC is offered only when it
        /// is Pronto.
        /// </summary>
        private static Load_GEN6_PTT.BaseBandSupportedType baseBandType;

        private const string WlanTxRegKey = "Software\\Talvavan\\QRCT\\WLANTX";
        /// <summary>
        /// These ID strings are compared with WlanID throughout the file. setRateComboBoxContents()
        /// maps strWcn1312 and strWcn1314 to key 1314, strWcn3620 and strWcn3660 to 3660, and
        /// strWcn3680 to 3680; only the last three get power-control, gain and TX monitor features.
        /// </summary>
        public const string strWcn1312 = "WCN1312";
        public const string strWcn1314 = "WCN1314";
        public const string strWcn3620 = "WCN3610/15/20";
        public const string strWcn3660 = "WCN3660/A/B";
        public const string strWcn3680 = "WCN3680/B";

        /// <summary>
        /// updateEnabledSections matches the chain combo's display text against these strings.
        /// strTxEnabled is the only chain entry this file adds besides "NOT SET".
        /// </summary>
        private const string strRxEnabled = "Receive Enabled";
        private const string strTxEnabled = "Transmit Enabled";
        private const string strNoTxOrRxEnabled = "Receive and Transmit Disabled";
        /// <summary>
        /// Static. TxPktGenOnOff sets it false for "0" and true otherwise, and Loaded seeds it from
        /// loadGen6PTT. The monitor tick queries the target only while it is true.
        /// </summary>
        static bool FTMStarted = false;

        /// <summary>
        /// Static and shared by all instances. WlanID_SelectedIndexChanged compares it with
        /// lastWlanID and rebuilds the ID-dependent lists only when the two differ.
        /// </summary>
        private static string WlanID;
        private static string lastWlanID;

        /// <summary>
        /// These combos are not declared in markup. AddTxControlProperties creates each one from a
        /// view model and places it in a grid, so they stay null until that call runs.
        /// </summary>
        private System.Windows.Controls.ComboBox cboChannelBonding,
                                                 cboChannel,
                                                 cboChainSelect, cboTxMode,
                                                 cboRate, cboCwToneNum,
                                                 cboTxPowerControlMode;

        /// <summary>
        /// Holds the view models behind the code-built combos. Their PropertyChanged events, wired
        /// in AddTxControlProperties, raise the SelectedIndexChanged handlers below.
        /// </summary>
        TxControlProperties txControlProperties = new TxControlProperties();
        
        // Rate Table
        private class RateEnumEntry
        {
            /// <summary>
            /// mode is matched against the TX mode combo's display text, bandWidth against the
            /// widest bandwidth the bonding choice allows, and type against baseBandType. Each of
            /// the three enum fields holds the rate value sent for one chip family, and -1 means
            /// the rate is not offered to that family.
            /// </summary>
            public string mode;
            public string comboString;
            public int bandWidth;
            public int wcn131xEnum;
            public int wcn3660Enum;
            public int wcn3680Enum;
            public BaseBandSupportedType type;

            /// <summary>
            /// Argument order differs from field order: the three enums come before the bandwidth,
            /// and the combo text comes last. For example, ("11n", -1, 39, 39, 40, Both, ...) is a
            /// 40 MHz rate hidden from the 131x family and sent as 39 for 3660 and 3680.
            /// </summary>
            public RateEnumEntry(string modeIn, int wcn131xEnumIn, int wcn3660EnumIn, int wcn3680EnumIn, int bandWidthIn, BaseBandSupportedType bbTypeIn, string comboStringIn)
            {
                mode = modeIn;
                comboString = comboStringIn;
                bandWidth = bandWidthIn;
                wcn131xEnum = wcn131xEnumIn;
                wcn3660Enum = wcn3660EnumIn;
                wcn3680Enum = wcn3680EnumIn;
                type = bbTypeIn;
            }
        };

        // TX Status Monitoring values
        UInt32 txMon11bShort36x0Acc, txMon11bLong36x0Acc, txMon11ac36x0Acc, txMon20GfSiso36x0Acc, txMon40GfSiso36x0Acc,
            txMon20MixedSiso36x0Acc, txMon40MixedSiso36x0Acc, txMonLegacy36x0Acc, txMonTotal36x0Acc;

        /// <summary>
        /// Filled once by configRateList in the constructor. setRateComboBoxContents walks it in
        /// insertion order, so that order is the order of the rate combo.
        /// </summary>
        private ArrayList rateTable;

        #region rateString

        /// <summary>
        /// These constants are both the rate combo text, through configRateList, and the case
        /// labels in updateRates. A rate's preamble choices therefore depend on its exact string.
        /// </summary>
        const string rate11bLong1mbps = "11b LONG 1 Mbps";
        const string rate11bLong2mbps = "11b LONG 2 Mbps";
        const string rate11bLong5_5mbps = "11b LONG 5.5 Mbps";
        const string rate11bLong11mbps = "11b LONG 11 Mbps";
        const string rate11bShort2mbps = "11b SHORT 2 Mbps";
        const string rate11bShort5_5mbps = "11b SHORT 5.5 Mbps";
        const string rate11bShort11mbps = "11b SHORT 11 Mbps";

        const string rate11g6mbps = "11g 6 Mbps";
        const string rate11g9mbps = "11g 9 Mbps";
        const string rate11g12mbps = "11g 12 Mbps";
        const string rate11g18mbps = "11g 18 Mbps";
        const string rate11g24mbps = "11g 24 Mbps";
        const string rate11g36mbps = "11g 36 Mbps";
        const string rate11g48mbps = "11g 48 Mbps";
        const string rate11g54mbps = "11g 54 Mbps";

        const string rate11ag6mbps = "11a/g 6 Mbps";
        const string rate11ag9mbps = "11a/g 9 Mbps";
        const string rate11ag12mbps = "11a/g 12 Mbps";
        const string rate11ag18mbps = "11a/g 18 Mbps";
        const string rate11ag24mbps = "11a/g 24 Mbps";
        const string rate11ag36mbps = "11a/g 36 Mbps";
        const string rate11ag48mbps = "11a/g 48 Mbps";
        const string rate11ag54mbps = "11a/g 54 Mbps";

        const string rate11n6_5mbps = "MCS0 6.5 Mbps";
        const string rate11n13mbps = "MCS1 13 Mbps";
        const string rate11n19_5mbps = "MCS2 19.5 Mbps";
        const string rate11n26mbps = "MCS3 26 Mbps";
        const string rate11n39mbps = "MCS4 39 Mbps";
        const string rate11n52mbps = "MCS5 52 Mbps";
        const string rate11n58_5mbps = "MCS6 58.5 Mbps";
        const string rate11n65mbps = "MCS7 65 Mbps";
        /// <summary>
        /// The MM SG rates are not among the GREENFIELD cases in updateRates, so selecting one
        /// offers only the MIXED preamble.
        /// </summary>
        const string rate11nMM7_2mbps = "MCS0 MM SG 7.2 Mbps";
        const string rate11nMM14_4mbps = "MCS1 MM SG 14.4 Mbps";
        const string rate11nMM21_7mbps = "MCS2 MM SG 21.7 Mbps";
        const string rate11nMM28_9mbps = "MCS3 MM SG 28.9 Mbps";
        const string rate11nMM43_3mbps = "MCS4 MM SG 43.3 Mbps";
        const string rate11nMM57_8mbps = "MCS5 MM SG 57.8 Mbps";
        const string rate11nMM65mbps = "MCS6 MM SG 65 Mbps";
        const string rate11nMM72_2mbps = "MCS7 MM SG 72.2 Mbps";
        const string rate11n13_5mbps_40 = "MCS0 13.5 Mbps (40MHz)";
        const string rate11n27mbps_40 = "MCS1 27 Mbps (40MHz)";
        const string rate11n40_5_5mbps_40 = "MCS2 40.5 Mbps (40MHz)";
        const string rate11n54mbps_40 = "MCS3 54 Mbps (40MHz)";
        const string rate11n81mbps_40 = "MCS4 81 Mbps (40MHz)";
        const string rate11n108mbps_40 = "MCS5 108 Mbps (40MHz)";
        const string rate11n121_5_5mbps_40 = "MCS6 121.5 Mbps (40MHz)";
        const string rate11n135mbps_40 = "MCS7 135 Mbps (40MHz)";
        const string rate11nMM15mbps_40 = "MCS0 MM SG 15 Mbps (40MHz)";
        const string rate11nMM30mbps_40 = "MCS1 MM SG 30 Mbps (40MHz)";
        const string rate11nMM45mbps_40 = "MCS2 MM SG 45 Mbps (40MHz)";
        const string rate11nMM60mbps_40 = "MCS3 MM SG 60 Mbps (40MHz)";
        const string rate11nMM90mbps_40 = "MCS4 MM SG 90 Mbps (40MHz)";
        const string rate11nMM120mbps_40 = "MCS5 MM SG 120 Mbps (40MHz)";
        const string rate11nMM135mbps_40 = "MCS6 MM SG 135 Mbps (40MHz)";
        const string rate11nMM150mbps_40 = "MCS7 MM SG 150 Mbps (40MHz)";

        /// <summary>
        /// Each 11ac string appears in both the Riva and the Pronto table blocks with different
        /// enum values. The two MCS9 20 MHz strings appear only in the Pronto block.
        /// </summary>
        const string rate11acMcs0Ngi6_5mbps_20 = "11ac MCS0 NGI 6.5 Mbps (20MHz)";
        const string rate11acMcs1Ngi13mbps_20 = "11ac MCS1 NGI 13 Mbps (20MHz)";
        const string rate11acMcs2Ngi19_5mbps_20 = "11ac MCS2 NGI 19.5 Mbps (20MHz)";
        const string rate11acMcs3Ngi26mbps_20 = "11ac MCS3 NGI 26 Mbps (20MHz)";
        const string rate11acMcs4Ngi39mbps_20 = "11ac MCS4 NGI 39 Mbps (20MHz)";
        const string rate11acMcs5Ngi52mbps_20 = "11ac MCS5 NGI 52 Mbps (20MHz)";
        const string rate11acMcs6Ngi58_5mbps_20 = "11ac MCS6 NGI 58.5 Mbps (20MHz)";
        const string rate11acMcs7Ngi65mbps_20 = "11ac MCS7 NGI 65 Mbps (20MHz)";
        const string rate11acMcs8Ngi78mbps_20 = "11ac MCS8 NGI 78 Mbps (20MHz)";
        const string rate11acMcs9Ngi86_5mbps_20 = "11ac MCS9 NGI 86.5 Mbps (20MHz)";
        const string rate11acMcs0Sgi7_2mbps_20 = "11ac MCS 0SGI 7.2 Mbps (20MHz)";
        const string rate11acMcs1Sgi14_4mbps_20 = "11ac MCS1 SGI 14.4 Mbps (20MHz)";
        const string rate11acMcs2Sgi21_6mbps_20 = "11ac MCS2 SGI 21.6 Mbps (20MHz)";
        const string rate11acMcs3Sgi28_8mbps_20 = "11ac MCS3 SGI 28.8 Mbps (20MHz)";
        const string rate11acMcs4Sgi43_3mbps_20 = "11ac MCS4 SGI 43.3 Mbps (20MHz)";
        const string rate11acMcs5Sgi57_7mbps_20 = "11ac MCS5 SGI 57.7 Mbps (20MHz)";
        const string rate11acMcs6Sgi65mbps_20 = "11ac MCS6 SGI 65 Mbps (20MHz)";
        const string rate11acMcs7Sgi72_2mbps_20 = "11ac MCS7 SGI 72.2 Mbps (20MHz)";
        const string rate11acMcs8Sgi86_6mbps_20 = "11ac MCS8 SGI 86.6 Mbps (20MHz)";
        const string rate11acMcs9Sgi96_1mbps_20 = "11ac MCS9 SGI 96.1 Mbps (20MHz)";
        const string rate11acMcsNgi13_5mbps_40 = "11ac MCS0 NGI 13.5 Mbps (40MHz)";
        const string rate11acMcsNgi27mbps_40 = "11ac MCS1 NGI 27 Mbps (40MHz)";
        const string rate11acMcsNgi40_5mbps_40 = "11ac MCS2 NGI 40 Mbps (40MHz)";
        const string rate11acMcsNgi54mbps_40 = "11ac MCS3 NGI 54 Mbps (40MHz)";
        const string rate11acMcsNgi81mbps_40 = "11ac MCS4 NGI 81 Mbps (40MHz)";
        const string rate11acMcsNgi108mbps_40 = "11ac MCS5 NGI 108 Mbps (40MHz)";
        const string rate11acMcsNgi121_5mbps_40 = "11ac MCS6 NGI 121.5 Mbps (40MHz)";
        const string rate11acMcsNgi135mbps_40 = "11ac MCS7 NGI 135 Mbps (40MHz)";
        const string rate11acMcsNgi162mbps_40 = "11ac MCS8 NGI 162 Mbps (40MHz)";
        const string rate11acMcsNgi180mbps_40 = "11ac MCS9 NGI 180 Mbps (40MHz)";
        const string rate11acMcsSgi15mbps_40 = "11ac MCS0 SGI 15 Mbps (40MHz)";
        const string rate11acMcsSgi30mbps_40 = "11ac MCS1 SGI 30 Mbps (40MHz)";
        const string rate11acMcsSgi45mbps_40 = "11ac MCS2 SGI 45 Mbps (40MHz)";
        const string rate11acMcsSgi60mbps_40 = "11ac MCS3 SGI 60 Mbps (40MHz)";
        const string rate11acMcsSgi90mbps_40 = "11ac MCS4 SGI 90 Mbps (40MHz)";
        const string rate11acMcsSgi120mbps_40 = "11ac MCS5 SGI 120 Mbps (40MHz)";
        const string rate11acMcsSgi135mbps_40 = "11ac MCS6 SGI 135 Mbps (40MHz)";
        const string rate11acMcsSgi150mbps_40 = "11ac MCS7 SGI 150 Mbps (40MHz)";
        const string rate11acMcsSgi180mbps_40 = "11ac MCS8 SGI 180 Mbps (40MHz)";
        const string rate11acMcsSgi200mbps_40 = "11ac MCS9 SGI 200 Mbps (40MHz)";
        const string rate11acMcsNgi29_35mbps_80 = "11ac MCS0 NGI 29.3 Mbps (80MHz)";
        const string rate11acMcsNgi58_5mbps_80 = "11ac MCS1 NGI 58.5 Mbps (80MHz)";
        const string rate11acMcsNgi87_8_5mbps_80 = "11ac MCS2 NGI 87.8 Mbps (80MHz)";
        const string rate11acMcsNgi117mbps_80 = "11ac MCS3 NGI 117 Mbps (80MHz)";
        const string rate11acMcsNgi175_5mbps_80 = "11ac MCS4 NGI 175.5 Mbps (80MHz)";
        const string rate11acMcsNgi234mbps_80 = "11ac MCS5 NGI 234 Mbps (80MHz)";
        const string rate11acMcsNgi263_3mbps_80 = "11ac MCS6 NGI 263.3 Mbps (80MHz)";
        const string rate11acMcsNgi292_5mbps_80 = "11ac MCS7 NGI 292.5 Mbps (80MHz)";
        const string rate11acMcsNgi351mbps_80 = "11ac MCS8 NGI 351 Mbps (80MHz)";
        const string rate11acMcsNgi390mbps_80 = "11ac MCS9 NGI 390 Mbps (80MHz)";
        const string rate11acMcsSgi32_5mbps_80 = "11ac MCS0 SGI 32.5 Mbps (80MHz)";
        const string rate11acMcsSgi65mbps_80 = "11ac MCS1 SGI 65 Mbps (80MHz)";
        const string rate11acMcsSgi97_5mbps_80 = "11ac MCS2 SGI 97.5 Mbps (80MHz)";
        const string rate11acMcsSgi130mbps_80 = "11ac MCS3 SGI 130 Mbps (80MHz)";
        const string rate11acMcsSgi195mbps_80 = "11ac MCS4 SGI 195 Mbps (80MHz)";
        const string rate11acMcsSgi260mbps_80 = "11ac MCS5 SGI 260 Mbps (80MHz)";
        const string rate11acMcsSgi292_5mbps_80 = "11ac MCS6 SGI 292.5 Mbps (80MHz)";
        const string rate11acMcsSgi325mbps_80 = "11ac MCS7 SGI 325 Mbps (80MHz)";
        const string rate11acMcsSgi390mbps_80 = "11ac MCS8 SGI 390 Mbps (80MHz)";
        const string rate11acMcsSgi433_3mbps_80 = "11ac MCS9 SGI 433.3 Mbps (80MHz)";

        #endregion
        /// <summary>
        /// Gates channel sends in cboChannel_SelectedIndexChanged. loadChannelListRetainSelected
        /// clears it while the channel list is rebound and reselected, so re-picking the previous
        /// channel does not send it again; configureSetChannel sets it true.
        /// </summary>
        private Boolean okToSetChannel = false;
        
        /// <summary>
        /// Holds CFtmDataPair.ToString() of the previous channel pick, such as "RF_CHAN_1(2412) -
        /// 1". The band-change test searches it for "(24", and the starting "NOT SET" counts as not
        /// 2.4 GHz.
        /// </summary>
        private String lastSelectedChann = "NOT SET";

        /// <summary>
        /// A Windows Forms timer raises Tick through the UI thread's message loop, so
        /// timerWlanTxMonitor_Tick writes to controls directly. InitializeTimer sets its interval
        /// and handler.
        /// </summary>
        System.Windows.Forms.Timer timerWlanTxMonitor = new System.Windows.Forms.Timer();
        #endregion
        #region Properties
        /// <summary>
        /// Write-only. The host supplies the logging callback, which InitiateMessageSend calls with
        /// a three-element argument array.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Order matters here. The rate table and the code-built combos must exist before anything
        /// binds or reads them, and gbTxSettings is disabled before the lists are filled so
        /// channel, rate and power handlers return early without commanding the target.
        /// </summary>
        public Tx_GEN6_PTT()
        {
            InitializeComponent();

            this.Loaded += this.Tx_GEN6_PTT_Loaded;
            this.Unloaded += this.Tx_GEN6_PTT_Unloaded;

            // Fills rateTable. It must precede any setRateComboBoxContents call, which iterates
            // it.
            configRateList();
            // Creates cboChannel, cboChannelBonding, cboChainSelect, cboTxMode, cboRate,
            // cboTxPowerControlMode and cboCwToneNum. The lines below dereference them.
            AddTxControlProperties();
            this.cboChainSelect.IsEnabled = false;
            this.cboChannel.IsEnabled = false;
            cboChannelBonding.IsEnabled = false;
            this.gbTxSettings.IsEnabled = false;
            // Binds the channel list while gbTxSettings is off; the resulting NOT SET selection
            // sends nothing.
            configureSetChannel();
            configureTxCwGen();
            configureTxGen();
            configureChannelBonding();
            // lastWlanID is static. Clearing it means the first Loaded of every new instance sees
            // a changed ID and rebuilds its own lists, even if another instance already handled
            // the same ID.
            lastWlanID = "";

            // Only sets interval and handler; the timer starts later through TxPktGenOnOff("1") or
            // the status checkbox.
            InitializeTimer();
        }

        /// <summary>
        /// Rebuilds everything that depends on the chip ID: TX modes, bonding options, CW labels,
        /// power-control state, chain list, channels and gain ranges. It returns early for an empty
        /// ID or an unchanged one. Settings stay disabled here until Loaded re-enables them.
        /// </summary>
        private void WlanID_SelectedIndexChanged()
        {
            // An empty ID leaves all lists as they are and does not record lastWlanID.
            if (WlanID == "") return;

            if (lastWlanID != WlanID)
            {
                updateTxMode();
                configureChannelBonding();
                configureTxCwGen();
                this.rbTxPwrFixed.IsEnabled = false;
                this.rbTxPwrRegulatory.IsEnabled = false;
                this.cboTxPowerControlMode.IsEnabled = false;
                this.gbTxSettings.IsEnabled = false;   // to be renabled in tx_gen_load
                // The chain list always starts with "NOT SET" (-1). For IDs other than 3620, 3660
                // and 3680 that is its only entry, so enableChains sends nothing for them.
                ArrayList chainArray = new ArrayList();

                chainArray.Clear();
                chainArray.Add(new CFtmDataPair("NOT SET", -1));
                // For these three IDs: open-loop power control is selected, the fixed and
                // regulatory power radios are enabled, the monitor group is enabled, and the
                // "Transmit Enabled" chain with value 6 is added.
                if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
                {
                    // updatePowerInput(0) rebinds the power-control combo and selects index 1
                    // (OPEN LOOP) again, so this earlier selection only matters before the rebind.
                    this.cboTxPowerControlMode.SelectedIndex = 1;
                    updatePowerInput(0);
                    chainArray.Add(new CFtmDataPair(strTxEnabled, 6));
                    this.cboTxPowerControlMode.IsEnabled = true;
                    this.rbTxPwrFixed.IsEnabled = true;
                    this.rbTxPwrRegulatory.IsEnabled = true;
                    this.gboxTxMonStatus.IsEnabled = true;
                    // The 11ac and 20 MHz mixed monitor fields are enabled only for strWcn3680;
                    // 3620 and 3660 get them disabled.
                    if (WlanID == strWcn3680)
                    {
                        this.txt36x0TxMon11acSiso.IsEnabled = true;
                        this.txtlb36x0TxMon20MixedSiso.IsEnabled = true;
                    }
                    else
                    {
                        this.txt36x0TxMon11acSiso.IsEnabled = false;
                        this.txtlb36x0TxMon20MixedSiso.IsEnabled = false;
                    }
                }

                // Rebinding replaces any earlier chain list, so a previous ID's entries do not
                // linger.
                ControlFactory.ComboDataBind(cboChainSelect, chainArray);
                // Selects "Transmit Enabled" where it exists; for other IDs no entry carries 6.
                cboChainSelect.SelectedValue = 6;
                // The channel list depends on both the ID and the bonding choice, which
                // configureChannelBonding has just reset to None.
                loadChannelList();
                updateTxPktGainCombos();
                // Recorded last. If a step above throws, the IDs still differ, and the next call
                // rebuilds again.
                lastWlanID = WlanID;
            }
        }

        /// <summary>
        /// Runs every time the control is shown. The ID handler runs while gbTxSettings is
        /// disabled, then the settings are re-enabled and the current chain and a packet-generator
        /// stop are sent to the target.
        /// </summary>
        private void Tx_GEN6_PTT_Loaded(object sender, RoutedEventArgs e)
        {
            WlanID = loadGen6PTT.WLANID;
            FTMStarted = loadGen6PTT.isFTMStarted;
            WlanID_SelectedIndexChanged();

            // Read after the ID handler, so rate filtering done inside that handler uses whatever
            // baseBandType was already stored in the static field.
            baseBandType = loadGen6PTT.BaseBandType;
            this.cboChainSelect.IsEnabled = true;
            this.cboChannel.IsEnabled = true;
            cboChannelBonding.IsEnabled = true;
            this.gbTxSettings.IsEnabled = true;
            // Sends nothing when no chain item or the "NOT SET" item is selected.
            this.enableChains();
            // Sends a stop, clears the accumulated monitor counts and stops the timer, so each
            // load starts from an idle generator.
            TxPktGenOnOff("0");
        }

        /// <summary>
        /// Disables the controls before resetting bonding, so the reset finds cboChannelBonding
        /// disabled and its handler returns without rebuilding the channel and rate lists.
        /// </summary>
        private void Tx_GEN6_PTT_Unloaded(object sender, RoutedEventArgs e)
        {
            WlanID = loadGen6PTT.WLANID;
            this.cboChainSelect.IsEnabled = false;
            this.cboChannel.IsEnabled = false;
            cboChannelBonding.IsEnabled = false;
            cboChannelBonding.SelectedIndex = 0;
            this.gbTxSettings.IsEnabled = false;


        }

        /// <summary>
        /// Selects antenna 0 when Antenna0 is checked, and antenna 1 otherwise, including when its
        /// checked state is null.
        /// </summary>
        private void rbAntenna_CheckedChanged(object sender, System.EventArgs e)
        {
            String resultsPayLoad = string.Empty;
            uint antenna;
            if (Antenna0.IsChecked == true)
                antenna = 0;
            else
                antenna = 1;
            TargetFactory.Target.AccessPoint.ANTENNA_SELECT(antenna, ref resultsPayLoad);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }
        /// <summary>
        /// Sends the selected chain's value as a byte; "Transmit Enabled" carries 6, so
        /// ENABLE_CHAINS receives 6. The result payload is logged.
        /// </summary>
        private void enableChains()
        {
            String resultsPayLoad = String.Empty;
            CFtmDataPair chainItem = cboChainSelect.SelectedItem as CFtmDataPair;
            if ((chainItem == null) || (chainItem.displayMember == "NOT SET"))
                return;
            byte chains =
                        System.Convert.ToByte(chainItem.valueMember);
            TargetFactory.Target.AccessPoint.ENABLE_CHAINS(chains, ref resultsPayLoad);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);

        } 

        /// <summary>
        /// Enables the TX group boxes from the chain's display text. A TX-on chain enables either
        /// the packet group or the CW group, depending on rbPacketGenSel, plus the monitor group.
        /// "NOT SET" or no RX/TX disables all three. Any other name leaves them unchanged.
        /// </summary>
        private void updateEnabledSections()
        {
            // The cast requires a selected item; a null selection throws at displayMember.
            String FTMChainString = ((CFtmDataPair)cboChainSelect.SelectedItem).displayMember;
            if ((FTMChainString == "PHY_CHAIN_SEL_T0_ON") || (FTMChainString == strTxEnabled))
            {
                if (rbPacketGenSel.IsChecked == true)
                {
                    this.gboxTxCwGen.IsEnabled = false;
                    this.gboxTxPktGen.IsEnabled = true;
                }
                else
                {
                    this.gboxTxCwGen.IsEnabled = true;
                    this.gboxTxPktGen.IsEnabled = false;
                }


                this.gboxTxMonStatus.IsEnabled = true;
            }
            else if ((FTMChainString == "NOT SET")
                   || (FTMChainString == "PHY_CHAIN_SEL_NO_RX_TX")
                   || (FTMChainString == strNoTxOrRxEnabled))
            {
                this.gboxTxCwGen.IsEnabled = false;
                this.gboxTxPktGen.IsEnabled = false;
                this.gboxTxMonStatus.IsEnabled = false;
            }
            else if (FTMChainString == "PHY_CHAIN_SEL_T0_R1_ON")
            {
                if (rbPacketGenSel.IsChecked == true)
                {
                    this.gboxTxCwGen.IsEnabled = false;
                    this.gboxTxPktGen.IsEnabled = true;
                }
                else
                {
                    this.gboxTxCwGen.IsEnabled = true;
                    this.gboxTxPktGen.IsEnabled = false;
                }

                this.gboxTxMonStatus.IsEnabled = true;
            }
        }
        /// <summary>
        /// Sends the chain only for a real entry, then refreshes which TX sections are usable.
        /// </summary>
        private void cboChainSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignores selection changes while the combo is disabled, as it is during construction
            // and after Unloaded.
            if (!this.cboChainSelect.IsEnabled) return;

            if (((CFtmDataPair)cboChainSelect.SelectedItem).displayMember != "NOT SET")
                enableChains();
            updateEnabledSections();
        }

        /// <summary>
        /// Load channel list and update list with previous and 
        /// hopefull matched channel
        /// </summary>
        private void loadChannelListRetainSelected()
        {
            okToSetChannel = false;
            CFtmDataPair tempChannel = null;
            // Keeps the old selection before loadChannelList replaces the items and selects NOT
            // SET.
            if (cboChannel.SelectedItem.GetType() == typeof(CFtmDataPair))
                tempChannel = ((CFtmDataPair)cboChannel.SelectedItem);

            loadChannelList();

            // Matching is by display text, because the rebound list holds new CFtmDataPair
            // objects. A channel missing from the new list, such as RF_CHAN_1 after switching to
            // 40 MHz bonding, leaves NOT SET selected.
            foreach (object item in cboChannel.Items)
            {
                if ((item.GetType() == typeof(CFtmDataPair)) &&
                    (tempChannel.displayMember == ((CFtmDataPair)item).displayMember) &&
                    (tempChannel.displayMember != "NOT SET"))
                {
                    cboChannel.SelectedItem = item;
                    break;
                }
            }
            okToSetChannel = true;
        }

        /// <summary>
        /// Builds NOT SET plus the 2.4 GHz channels allowed by the bonding value, then appends 5
        /// GHz channels for 3660 and 3680. Bonding 0 gives channels 1 to 14, bonding 1 to 3 gives 3
        /// to 11, and 4 to 10 gives no 2.4 GHz channels. For example, 3680 with bonding 5 yields
        /// NOT SET plus 16 5 GHz entries.
        /// </summary>
        private void loadChannelList()
        {
            System.Collections.ArrayList channelArray = new System.Collections.ArrayList();
            channelArray.Add(new CFtmDataPair("NOT SET", -1));
            int channelBonding = 0;
            // A null bonding selection, as before configureChannelBonding first binds, is treated
            // as no bonding.
            if (cboChannelBonding.SelectedItem != null)
                channelBonding = Convert.ToInt32(((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember);
            if (channelBonding == 0)
            {
                channelArray.Add(new CFtmDataPair("RF_CHAN_1(2412)", 1));
                channelArray.Add(new CFtmDataPair("RF_CHAN_2(2417)", 2));
                channelArray.Add(new CFtmDataPair("RF_CHAN_3(2422)", 3));
                channelArray.Add(new CFtmDataPair("RF_CHAN_4(2427)", 4));
                channelArray.Add(new CFtmDataPair("RF_CHAN_5(2432)", 5));
                channelArray.Add(new CFtmDataPair("RF_CHAN_6(2437)", 6));
                channelArray.Add(new CFtmDataPair("RF_CHAN_7(2442)", 7));
                channelArray.Add(new CFtmDataPair("RF_CHAN_8(2447)", 8));
                channelArray.Add(new CFtmDataPair("RF_CHAN_9(2452)", 9));
                channelArray.Add(new CFtmDataPair("RF_CHAN_10(2457)", 10));
                channelArray.Add(new CFtmDataPair("RF_CHAN_11(2462)", 11));
                channelArray.Add(new CFtmDataPair("RF_CHAN_12(2467)", 12));
                channelArray.Add(new CFtmDataPair("RF_CHAN_13(2472)", 13));
                channelArray.Add(new CFtmDataPair("RF_CHAN_14(2484)", 14));
            }
            else if ((channelBonding >= 1) && (channelBonding <= 3))
            {
                channelArray.Add(new CFtmDataPair("RF_CHAN_3(2422)", 3));
                channelArray.Add(new CFtmDataPair("RF_CHAN_4(2427)", 4));
                channelArray.Add(new CFtmDataPair("RF_CHAN_5(2432)", 5));
                channelArray.Add(new CFtmDataPair("RF_CHAN_6(2437)", 6));
                channelArray.Add(new CFtmDataPair("RF_CHAN_7(2442)", 7));
                channelArray.Add(new CFtmDataPair("RF_CHAN_8(2447)", 8));
                channelArray.Add(new CFtmDataPair("RF_CHAN_9(2452)", 9));
                channelArray.Add(new CFtmDataPair("RF_CHAN_10(2457)", 10));
                channelArray.Add(new CFtmDataPair("RF_CHAN_11(2462)", 11));
            }

            // Appended after the 2.4 GHz entries, so the list runs low band first and then high
            // band.
            loadHighFreqChannels(channelArray);

            ControlFactory.ComboDataBind(cboChannel, channelArray);
            // Always starts at NOT SET, which cboChannel_SelectedIndexChanged does not send.
            cboChannel.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds 5 GHz channels only for 3660 and 3680; 3620 and the other IDs stay 2.4 GHz only.
        /// The bonding value picks the set: 0 adds 25 channels from 36 to 165, 1 to 3 adds 22
        /// centers from 38 to 163, and 4 to 10 adds 16 centers from 42 to 159.
        /// </summary>
        private void loadHighFreqChannels(System.Collections.ArrayList list)
        {
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680))
            {
                int channelBonding = 0;
                if (cboChannelBonding.SelectedItem != null)
                    channelBonding = Convert.ToInt32(((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember);
                if (channelBonding == 0)
                {
                    list.Add(new CFtmDataPair("RF_CHAN_36(5180)", 36));
                    list.Add(new CFtmDataPair("RF_CHAN_40(5200)", 40));
                    list.Add(new CFtmDataPair("RF_CHAN_44(5220)", 44));
                    list.Add(new CFtmDataPair("RF_CHAN_48(5240)", 48));
                    list.Add(new CFtmDataPair("RF_CHAN_52(5260)", 52));
                    list.Add(new CFtmDataPair("RF_CHAN_56(5280)", 56));
                    list.Add(new CFtmDataPair("RF_CHAN_60(5300)", 60));
                    list.Add(new CFtmDataPair("RF_CHAN_64(5320)", 64));
                    list.Add(new CFtmDataPair("RF_CHAN_100(5500)", 100));
                    list.Add(new CFtmDataPair("RF_CHAN_104(5520)", 104));
                    list.Add(new CFtmDataPair("RF_CHAN_108(5540)", 108));
                    list.Add(new CFtmDataPair("RF_CHAN_112(5560)", 112));
                    list.Add(new CFtmDataPair("RF_CHAN_116(5580)", 116));
                    list.Add(new CFtmDataPair("RF_CHAN_120(5600)", 120));
                    list.Add(new CFtmDataPair("RF_CHAN_124(5620)", 124));
                    list.Add(new CFtmDataPair("RF_CHAN_128(5640)", 128));
                    list.Add(new CFtmDataPair("RF_CHAN_132(5660)", 132));
                    list.Add(new CFtmDataPair("RF_CHAN_136(5680)", 136));
                    list.Add(new CFtmDataPair("RF_CHAN_140(5700)", 140));
                    list.Add(new CFtmDataPair("RF_CHAN_144(5720)", 144));
                    list.Add(new CFtmDataPair("RF_CHAN_149(5745)", 149));
                    list.Add(new CFtmDataPair("RF_CHAN_153(5765)", 153));
                    list.Add(new CFtmDataPair("RF_CHAN_157(5785)", 157));
                    list.Add(new CFtmDataPair("RF_CHAN_161(5805)", 161));
                    list.Add(new CFtmDataPair("RF_CHAN_165(5825)", 165));
                }
                else if ((channelBonding >= 1) && (channelBonding <= 3))
                {
                    list.Add(new CFtmDataPair("RF_CHAN_38(5190)", 38));
                    list.Add(new CFtmDataPair("RF_CHAN_42(5210)", 42));
                    list.Add(new CFtmDataPair("RF_CHAN_46(5230)", 46));
                    list.Add(new CFtmDataPair("RF_CHAN_50(5250)", 50));
                    list.Add(new CFtmDataPair("RF_CHAN_54(5270)", 54));
                    list.Add(new CFtmDataPair("RF_CHAN_58(5290)", 58));
                    list.Add(new CFtmDataPair("RF_CHAN_62(5310)", 62));
                    list.Add(new CFtmDataPair("RF_CHAN_102(5510)", 102));
                    list.Add(new CFtmDataPair("RF_CHAN_106(5530)", 106));
                    list.Add(new CFtmDataPair("RF_CHAN_110(5550)", 110));
                    list.Add(new CFtmDataPair("RF_CHAN_114(5570)", 114));
                    list.Add(new CFtmDataPair("RF_CHAN_118(5590)", 118));
                    list.Add(new CFtmDataPair("RF_CHAN_122(5610)", 122));
                    list.Add(new CFtmDataPair("RF_CHAN_126(5630)", 126));
                    list.Add(new CFtmDataPair("RF_CHAN_130(5650)", 130));
                    list.Add(new CFtmDataPair("RF_CHAN_134(5670)", 134));
                    list.Add(new CFtmDataPair("RF_CHAN_138(5690)", 138));
                    list.Add(new CFtmDataPair("RF_CHAN_142(5710)", 142));
                    list.Add(new CFtmDataPair("RF_CHAN_151(5755)", 151));
                    list.Add(new CFtmDataPair("RF_CHAN_155(5775)", 155));
                    list.Add(new CFtmDataPair("RF_CHAN_159(5795)", 159));
                    list.Add(new CFtmDataPair("RF_CHAN_163(5815)", 163));
                }
                else if ((channelBonding >= 4) && (channelBonding <= 10))
                {
                    list.Add(new CFtmDataPair("RF_CHAN_42(5210)", 42));
                    list.Add(new CFtmDataPair("RF_CHAN_46(5230)", 46));
                    list.Add(new CFtmDataPair("RF_CHAN_50(5250)", 50));
                    list.Add(new CFtmDataPair("RF_CHAN_54(5270)", 54));
                    list.Add(new CFtmDataPair("RF_CHAN_58(5290)", 58));
                    list.Add(new CFtmDataPair("RF_CHAN_106(5530)", 106));
                    list.Add(new CFtmDataPair("RF_CHAN_110(5550)", 110));
                    list.Add(new CFtmDataPair("RF_CHAN_114(5570)", 114));
                    list.Add(new CFtmDataPair("RF_CHAN_118(5590)", 118));
                    list.Add(new CFtmDataPair("RF_CHAN_122(5610)", 122));
                    list.Add(new CFtmDataPair("RF_CHAN_126(5630)", 126));
                    list.Add(new CFtmDataPair("RF_CHAN_130(5650)", 130));
                    list.Add(new CFtmDataPair("RF_CHAN_134(5670)", 134));
                    list.Add(new CFtmDataPair("RF_CHAN_138(5690)", 138));
                    list.Add(new CFtmDataPair("RF_CHAN_155(5775)", 155));
                    list.Add(new CFtmDataPair("RF_CHAN_159(5795)", 159));
                }
            }
        }

        /// <summary>
        /// Allows channel sends from here on and binds the initial list.
        /// </summary>
        private void configureSetChannel()
        {
            this.okToSetChannel = true;
            loadChannelList();
        }

        /// <summary>
        /// The bonding values feed setChannel's primary-channel offset and the bandwidth limit in
        /// setRateComboBoxContents. 3620 and 3660 get values 0, 1 and 3 (up to 40 MHz); 3680 gets 0
        /// to 10, where 4 and above are 80 MHz. Any other ID gets the combo disabled, so its
        /// handler ignores changes.
        /// </summary>
        private void configureChannelBonding()
        {
            if ((WlanID == strWcn3660) || (WlanID == strWcn3620))
            {
                ArrayList arrayList = new ArrayList();
                arrayList.Add(new CFtmDataPair("None", 0));
                arrayList.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                arrayList.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                ControlFactory.ComboDataBind(cboChannelBonding, arrayList);
                cboChannelBonding.IsEnabled = true;
            }
            else if (WlanID == strWcn3680)
            {
                ArrayList arrayList = new ArrayList();
                arrayList.Add(new CFtmDataPair("None", 0));
                arrayList.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                arrayList.Add(new CFtmDataPair("40MHz BW Primary CENTERED", 2));
                arrayList.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ CENTERED", 4));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ CENTERED 40/80MHZ CENTERED", 5));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ CENTERED", 6));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ LOW", 7));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ LOW", 8));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ HIGH", 9));
                arrayList.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ HIGH", 10));
                ControlFactory.ComboDataBind(cboChannelBonding, arrayList);
                cboChannelBonding.IsEnabled = true;
            }
            else
            {
                ArrayList arrayList = new ArrayList();
                arrayList.Add(new CFtmDataPair("None", 0));
                cboChannelBonding.IsEnabled = false;
            }
            // Selects None. For IDs whose bonding combo is disabled, the change does not rebuild
            // anything through cboChannelBonding_SelectedIndexChanged.
            cboChannelBonding.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns the selected center channel into the primary channel the target expects and sends
        /// it, first handling DPD. The bonding value is sent as the subband on the final
        /// SET_CHANNEL_GEN6_V2 call.
        /// </summary>
        private void setChannel()
        {
            String resultsPayLoad = String.Empty;
            uint subband = 0;
            uint channelToSet;

            // Takes the channel value stored with the combo entry, for example 38 for
            // "RF_CHAN_38(5190)".
            channelToSet =
                        Convert.ToUInt16(((CFtmDataPair)cboChannel.SelectedItem).valueMember);
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                if (cboChannelBonding.SelectedItem != null)
                    subband = Convert.ToUInt16(((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember);
                // The offset depends on the primary's position. For 40 MHz center 38, LOW (1)
                // sends 36 and HIGH (3) sends 40. For 80 MHz center 42, 4 or 8 send 40, 6 or 9
                // send 44, 7 sends 36 and 10 sends 48. Values 0, 2 and 5 leave the channel
                // unchanged.
                if ((subband == 1) || (subband == 4) || (subband == 8)) // low
                    channelToSet -= 2;
                else if ((subband == 3) || (subband == 6) || (subband == 9))  // high         
                    channelToSet += 2;
                else if (subband == 7)   // low/low
                    channelToSet -= 6;
                else if (subband == 10)   // high/high
                    channelToSet += 6;
            }

            // With DPD checked, the target is tuned to the channel, then to a different channel
            // (1, or 2 when the target channel is 1), and DPD is enabled before the final tune
            // below. Unchecked, DPD is disabled first. The payload variable is reused, so each log
            // carries the latest call's result.
            if (EnableDPD.IsChecked == true)
            {
                TargetFactory.Target.AccessPoint.SET_CHANNEL_GEN6_V2(channelToSet, 0, ref resultsPayLoad);
                if (channelToSet != 1)
                    TargetFactory.Target.AccessPoint.SET_CHANNEL_GEN6_V2(1, 0, ref resultsPayLoad);
                else
                    TargetFactory.Target.AccessPoint.SET_CHANNEL_GEN6_V2(2, 0, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
                TargetFactory.Target.AccessPoint.GEN6_ENABLE_DPD(1, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
            else
            {
                TargetFactory.Target.AccessPoint.GEN6_ENABLE_DPD(0, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
            // The last command always tunes the adjusted channel with the bonding subband,
            // whichever DPD branch ran.
            TargetFactory.Target.AccessPoint.SET_CHANNEL_GEN6_V2(channelToSet, subband, ref resultsPayLoad);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        /// <summary>
        /// A bonding change rebuilds the channel list, which drops to NOT SET so nothing is sent,
        /// and then rebuilds the rate list for the new bandwidth limit.
        /// </summary>
        private void cboChannelBonding_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!cboChannelBonding.IsEnabled) return;
            loadChannelList();
            setRateComboBoxContents();
        }

        private void cboChannel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboChannel.SelectedItem == null) return;
            if (!this.gbTxSettings.IsEnabled) return;

            // A real pick that crosses bands sets the power-control text to "null". For example,
            // going from "RF_CHAN_6(2437) - 6" to "RF_CHAN_36(5180) - 36" resets it, and so does
            // the first 2.4 GHz pick after the initial "NOT SET".
            if (((CFtmDataPair)cboChannel.SelectedItem).displayMember != "NOT SET")
            {
                if (lastSelectedChann.Contains("(24"))  // 2.4GHz selected?
                {
                    if (!cboChannel.SelectedItem.ToString().Contains("(24"))  // selecting a different band?
                        cboTxPowerControlMode.Text = "null"; // changed to 5GHz requires TPC reset.   2.4G to another 2.4G band sets no reset
                }
                else
                {
                    if (!cboChannel.SelectedItem.ToString().Contains("(5"))  // selecting a 2.4GHz?
                        cboTxPowerControlMode.Text = "null"; // changed to 2.4GHz requires TPC reset. 5G to another 5G band sets no reset
                }
            }
            // Saved even for NOT SET, so a later 2.4 GHz pick after NOT SET is treated as coming
            // from a non-2.4 GHz channel.
            lastSelectedChann = cboChannel.SelectedItem.ToString();    // save for next channel change compares

            // Sends only a real channel while okToSetChannel is set, then rebuilds the mode list,
            // because 11b is offered only off 5 GHz.
            if ((((CFtmDataPair)cboChannel.SelectedItem).displayMember != "NOT SET") && (okToSetChannel == true))
            {
                bool wasTxOn = isTxPktGenOn();
                if (wasTxOn)
                    TxPktGenOnOff("0");
                setChannel();
                updateTxMode();
                if (wasTxOn)
                    TxPktGenOnOff("1");
            }
        }

        /// <summary>
        /// Treats a channel value of 36 or more as 5 GHz. No selection, or NOT SET, counts as not 5
        /// GHz, so 11b stays available.
        /// </summary>
        private Boolean is5GchannelSelected()
        {
            if (cboChannel.SelectedItem == null) return false;
            if ((((CFtmDataPair)cboChannel.SelectedItem).displayMember != "NOT SET") &&
                (Convert.ToUInt16(((CFtmDataPair)cboChannel.SelectedItem).valueMember) >= 36))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Re-sends the current channel so the DPD enable or disable in setChannel takes effect at
        /// once.
        /// </summary>
        private void rbEnableDPD_CheckedChanged(object sender, System.EventArgs e)
        {
            setChannel();
        }

        /// <summary>
        /// Stops the packet generator whenever packet mode is not selected, then swaps which TX
        /// group is enabled.
        /// </summary>
        private void rbTxGen_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPacketGenSel.IsChecked != true)
                TxPktGenOnOff("0");
            updateEnabledSections();
        }

        /// <summary>
        /// Values: 11b is 0, 11a/g is 1 and 11n is 2. 11b is left out on 5 GHz, so index 0 selects
        /// 11b on 2.4 GHz and 11a/g on 5 GHz.
        /// </summary>
        private void configureTxMode()
        {
            ArrayList arrayList = new ArrayList();
            if (!is5GchannelSelected())
                arrayList.Add(new CFtmDataPair("11b", 0));
            arrayList.Add(new CFtmDataPair("11a/g", 1));
            arrayList.Add(new CFtmDataPair("11n", 2));
            ControlFactory.ComboDataBind(cboTxMode, arrayList);
            cboTxMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Same list as configureTxMode, plus 11ac with value 3.
        /// </summary>
        private void configureTxMode_11AC()
        {
            ArrayList arrayList = new ArrayList();
            if (!is5GchannelSelected())
                arrayList.Add(new CFtmDataPair("11b", 0));
            arrayList.Add(new CFtmDataPair("11a/g", 1));
            arrayList.Add(new CFtmDataPair("11n", 2));
            arrayList.Add(new CFtmDataPair("11ac", 3));
            ControlFactory.ComboDataBind(cboTxMode, arrayList);
            cboTxMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears ItemsSource first, so cboTxMode_SelectedIndexChanged returns early during the
        /// rebind. 3660 and 3620 get modes without 11ac, and every other ID, including 3680, 1312
        /// and 1314, gets the 11ac list. The preamble list is then rebuilt for the new mode.
        /// </summary>
        private void updateTxMode()
        {
            if (cboTxMode.Items.Count > 0)
                cboTxMode.ItemsSource = null;   // reset existing Combo options
            ArrayList wifiModes = new ArrayList();
            if ((WlanID == strWcn3660) || (WlanID == strWcn3620))
                configureTxMode();
            else if (WlanID == strWcn3680)
                configureTxMode_11AC();
            else
                configureTxMode_11AC();
            cboTxMode.SelectedItem = "11a/g"; // Default the Mode to 11a/g
            updateRates();
        }

        private void cboTxMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // ItemsSource is null only between updateTxMode's reset and its rebind.
            if (cboTxMode.ItemsSource == null) return; // bail out if no items in list to prevent crash
            // The rate list is built first because the channel rebuild that follows does not touch
            // rates.
            setRateComboBoxContents();
            loadChannelListRetainSelected();
        }

        private Boolean isTxPktGenOn()
        {
            return false;
        }
        /// <summary>
        /// Binds the four power-control modes ("null", OPEN LOOP, SCPC, CLPC with values 0 to 3).
        /// modeVal 0 selects OPEN LOOP and enables the packet-gain group; any other value selects
        /// SCPC and enables the closed-loop power group. Within this file it is called only with 0.
        /// </summary>
        private void updatePowerInput(byte modeVal)
        {
            ArrayList arrayList = new ArrayList();
            arrayList.Add(new CFtmDataPair("null", 0));
            arrayList.Add(new CFtmDataPair("OPEN LOOP", 1));
            arrayList.Add(new CFtmDataPair("SCPC", 2));
            arrayList.Add(new CFtmDataPair("CLPC", 3)); // TPC PA<->PMU loop
            ControlFactory.ComboDataBind(cboTxPowerControlMode, arrayList);
            if (modeVal == 0)
            {  // OPEN loop
                cboTxPowerControlMode.SelectedIndex = 1;
                gbTxClosedLoopPower.IsEnabled = false;
                gbTxPacketGain.IsEnabled = true;
            }
            else
            { // SCPC 
                cboTxPowerControlMode.SelectedIndex = 2;
                gbTxClosedLoopPower.IsEnabled = true;
                gbTxPacketGain.IsEnabled = false;
            }
        }

        /// <summary>
        /// The raw detector ADC display is usable only when the mode text is exactly "CLPC". It is
        /// refreshed on mode changes and on every monitor tick.
        /// </summary>
        private void EnableRawAdcDisplay()
        {
            #region show ADC
            if(cboTxPowerControlMode.Text == "CLPC") 
            {
                txtPdRawAdc.IsEnabled = true;
                lblPdRawAdc.IsEnabled = true;
            }
            else
            {
                txtPdRawAdc.IsEnabled = false;
                lblPdRawAdc.IsEnabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Sends the mode number GEN6_CLOSE_TPC_LOOP_V2 expects, which differs from the combo
        /// value: OPEN LOOP sends 0, SCPC sends 1 (its combo value is 2), and CLPC sends 2. The
        /// "null" entry or any unknown text gives 0xFF, which disables both power groups and sends
        /// nothing.
        /// </summary>
        private void cboTxPowerControlMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            byte modeVal = 0;
            // Returns before anything, including the ADC display update, while settings are
            // disabled, so list rebuilds in the ID handler do not command the target.
            if (!this.gbTxSettings.IsEnabled) return;

            EnableRawAdcDisplay();

            String resultsPayLoad = String.Empty;
            String modeString = ((CFtmDataPair)cboTxPowerControlMode.SelectedItem).displayMember;
            if (modeString == "OPEN LOOP")
            {
                gbTxClosedLoopPower.IsEnabled = false;
                gbTxPacketGain.IsEnabled = true;
            }
            else if ((modeString == "SCPC") || (modeString == "CLPC"))
            {
                gbTxClosedLoopPower.IsEnabled = true;
                gbTxPacketGain.IsEnabled = false;
                if (modeString == "SCPC")
                    modeVal = 1;
                else
                    modeVal = 2;
            }
            else      // NULL
            {
                gbTxClosedLoopPower.IsEnabled = false;
                gbTxPacketGain.IsEnabled = false;
                modeVal = 0xFF;
            }
            if (modeVal < 255)
            {
                TargetFactory.Target.AccessPoint.GEN6_CLOSE_TPC_LOOP_V2(modeVal, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
        }
        /// <summary>
        /// Fills the digital and RF gain choices for the chip family. 3620, 3660 and 3680 get
        /// digital -39 to 23 and RF 0 to 31; 1314 gets RF 2 to 8 and digital 9 to 15; other IDs get
        /// 0 to 15 for both.
        /// </summary>
        private void updateTxPktGainCombos()
        {
            this.cboPktGenDigGain.Items.Clear();
            this.cboPktGenRfGain.Items.Clear();
            int digMin = -39;
            int digMax = 23;
            int rfMin = 0;
            int rfMax = 31;
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                // One loop from -39 to 31 fills both lists. Values below 24 go to digital (63
                // entries) and values from 0 up go to RF (32 entries).
                for (int i = digMin; i < (rfMax + 1); i++)
                {
                    if (i < 24)
                        cboPktGenDigGain.Items.Add(i);
                    if (i >= rfMin)
                        cboPktGenRfGain.Items.Add(i);
                }
            }
            else if (WlanID == strWcn1314)
            {
                for (int i = 2; i < 9; i++)
                    cboPktGenRfGain.Items.Add(i);
                for (int i = 9; i < 16; i++)
                    cboPktGenDigGain.Items.Add(i);
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    cboPktGenDigGain.Items.Add(i);
                    cboPktGenRfGain.Items.Add(i);
                }
            }
            // Default selections: digital 0 and RF 21. Selecting a value takes effect only where
            // that value is one of the list's items.
            cboPktGenDigGain.SelectedItem = 0;
            cboPktGenRfGain.SelectedItem = 21;
        }

        /// <summary>
        /// Sends one forced gain word for 3620, 3660 and 3680, with RF gain in the upper 16 bits
        /// and the encoded digital gain in the lower 16. Out-of-range input is clamped and the
        /// combo is reset to the value actually sent. Other IDs only log "not support".
        /// </summary>
        private void bnSetForcedPktGain_Click(object sender, System.EventArgs e)
        {
            String resultsPayLoad = String.Empty;
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                UInt32 rfGain = 0;
                int bbGain = 0;
                try    // limit range, prevent Convert runtime crash
                {
                    // RF above 31 is clamped to 31. Text that does not parse, including negative
                    // numbers that overflow UInt32, becomes 0.
                    rfGain = Convert.ToUInt32(cboPktGenRfGain.Text.ToString());
                    if (rfGain > 0x001F)
                    {
                        rfGain = 0x001F;
                        cboPktGenRfGain.SelectedItem = 0x1F;
                    }
                }
                catch (System.Exception)
                {
                    rfGain = 0;
                    cboPktGenRfGain.SelectedItem = 0;
                }

                try    // limit range, prevent Convert runtime crash
                {
                    // Digital gain is clamped to -39 to 23, and unparsable text becomes 0.
                    bbGain = Convert.ToInt32(cboPktGenDigGain.Text.ToString());
                    if (bbGain > 0x17)
                    {
                        bbGain = 0x17;
                        cboPktGenDigGain.SelectedItem = 0x17;
                    }
                    if (bbGain < -39)
                    {
                        bbGain = -39;
                        cboPktGenDigGain.SelectedItem = -39;
                    }
                }
                catch (System.Exception)
                {
                    bbGain = 0;
                    cboPktGenDigGain.SelectedItem = 0;
                }

                uint digGainToSend = 0;
                // negative digital gains are sent as magnitude + 128
                if (bbGain < 0)  
                    digGainToSend = System.Convert.ToUInt32(-bbGain + 128);
                else
                    digGainToSend = System.Convert.ToUInt32(bbGain);

                // Example: RF 21 and digital -5 give 5 + 128 = 133 (0x85), so the word is (21 <<
                // 16) | 0x85 = 0x150085. The mask keeps the digital part within the low 16 bits.
                UInt32 combinedGains = ((rfGain << 16) | (digGainToSend & 0x00FFFF));
                TargetFactory.Target.AccessPoint.GEN6_SET_TX_WAVEFORM_GAIN_V2(combinedGains, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "not support");
            }
        }

        /// <summary>
        /// Sends the closed-loop target power parsed from txtTxPower as dBm and logs the result.
        /// </summary>
        private void setTxClpcPower()
        {
            String resultsPayLoad = String.Empty;
            Double power_dBm = 0;
            try
            {
                power_dBm = Convert.ToDouble(txtTxPower.Text);
            }
            catch (System.Exception)
            {
                txtTxPower.Text = "16";
            }
            TargetFactory.Target.AccessPoint.GEN6_SET_CLOSED_LOOP_POWER(power_dBm, ref resultsPayLoad);  
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        private void bnSetTxPower_Click(object sender, System.EventArgs e)
        {
            setTxClpcPower();
        }

        /// <summary>
        /// Maps the chip ID to the numeric key used by the rate table. An ID outside these five
        /// cases leaves the rate combo unchanged.
        /// </summary>
        private void setRateComboBoxContents()
        {
            switch (WlanID)
            {
                case strWcn1312:
                case strWcn1314: setRateComboBoxContents(1314);
                    break;
                case strWcn3620:
                case strWcn3660: setRateComboBoxContents(3660);
                    break;
                case strWcn3680: setRateComboBoxContents(3680);
                    break;
            }
        }

        /// <summary>
        /// Filters rateTable by bandwidth, mode, baseband type and chip family. Bonding 0 allows 20
        /// MHz, 1 to 3 allows 40 MHz, and 4 to 10 allows 80 MHz, so 3680 with bonding 5 in 11ac on
        /// a Pronto baseband lists all 60 Pronto 11ac rows.
        /// </summary>
        private void setRateComboBoxContents(int wlanId)
        {
            ArrayList arrayList = new ArrayList();
            int chanBond = 0;
            if (cboChannelBonding.SelectedItem != null)
                chanBond = Convert.ToInt32(((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember);
            int canDoBw = 20;
            if ((chanBond >= 1) && (chanBond <= 3))
                canDoBw = 40;
            else if ((chanBond >= 4) && (chanBond <= 10))
                canDoBw = 80;
            // The mode combo must have a selection; a null selection throws here.
            String txMode = ((CFtmDataPair)cboTxMode.SelectedItem).displayMember;

            foreach (RateEnumEntry rateEnum in rateTable)
            {
                if (rateEnum.bandWidth <= canDoBw)
                {
                    if (rateEnum.mode == txMode)
                    {
                        if ((rateEnum.type == baseBandType) || (rateEnum.type == BaseBandSupportedType.Both))
                        {
                            int enumVal = 0;
                            switch (wlanId)
                            {
                                case 1312:
                                case 1314:
                                    enumVal = rateEnum.wcn131xEnum;
                                    break;
                                case 3660: enumVal = rateEnum.wcn3660Enum;
                                    break;
                                case 3680: enumVal = rateEnum.wcn3680Enum;
                                    break;
                            }
                            // A negative enum hides the row for that family. This is how 1312 and
                            // 1314 lose the 40 MHz 11n rates and every 11ac rate, and 3660 loses
                            // all 11ac rates.
                            if (enumVal >= 0)
                                arrayList.Add(new CFtmDataPair(rateEnum.comboString, enumVal));
                        }
                    }
                }
            }

            ControlFactory.ComboDataBind(cboRate, arrayList);

            // LDPC is offered only to 3660 and 3680 on a Pronto baseband in 11n or 11ac.
            // setTxFrame adds the LDPC bit only while the checkbox is enabled.
            if ((wlanId == 3660) || (wlanId == 3680))
            {
                if (baseBandType == BaseBandSupportedType.Pronto)
                {
                    if ((txMode == "11n") || (txMode == "11ac"))
                    {
                        this.cbLdpcRateEnable.IsEnabled = true;
                    }
                    else this.cbLdpcRateEnable.IsEnabled = false;
                }
                else this.cbLdpcRateEnable.IsEnabled = false;
            } 
            else this.cbLdpcRateEnable.IsEnabled = false;
        }

        /// <summary>
        /// Rebuilds preamble choices for the new rate, but only once settings are enabled.
        /// </summary>
        private void cboRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.gbTxSettings.IsEnabled) return;

            updateRates();
        }

        /// <summary>
        /// Builds the preamble list for the mode and selected rate. 11b long rates get LONGB (4)
        /// and short rates SHORTB (3); 11a/g gets OFDM (0); 11n gets MIXED (2), plus GREENFIELD (1)
        /// for rates without short guard; 11ac gets MIXED only. An 11b rate outside these cases
        /// yields an empty list.
        /// </summary>
        private void updateRates()
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            // Any exception, for instance from having no mode or rate selected, skips the bind at
            // the end, so cboPreamble keeps its previous list.
            try
            {
                String mode = ((CFtmDataPair)cboTxMode.SelectedItem).displayMember;
                String displayMem;
                switch (mode)
                {
                    case "11b":
                        displayMem = ((CFtmDataPair)cboRate.SelectedItem).displayMember;
                        switch (displayMem)
                        {
                            case rate11bLong1mbps:
                            case rate11bLong2mbps:
                            case rate11bLong5_5mbps:
                            case rate11bLong11mbps:
                                arrayList.Add(new CFtmDataPair("LONGB", 4));
                                break;
                            case rate11bShort2mbps:
                            case rate11bShort5_5mbps:
                            case rate11bShort11mbps:
                                arrayList.Add(new CFtmDataPair("SHORTB", 3));
                                break;
                        }
                        break;
                    case "11g":
                    case "11a/g":
                        arrayList.Add(new CFtmDataPair("OFDM", 0));
                        break;
                    case "11n":
                        arrayList.Add(new CFtmDataPair("MIXED", 2));
                        displayMem = ((CFtmDataPair)cboRate.SelectedItem).displayMember;
                        switch (displayMem)
                        {
                            case rate11n6_5mbps:
                            case rate11n13mbps:
                            case rate11n19_5mbps:
                            case rate11n26mbps:
                            case rate11n39mbps:
                            case rate11n52mbps:
                            case rate11n58_5mbps:
                            case rate11n65mbps:
                            case rate11n13_5mbps_40:
                            case rate11n27mbps_40:
                            case rate11n40_5_5mbps_40:
                            case rate11n54mbps_40:
                            case rate11n81mbps_40:
                            case rate11n108mbps_40:
                            case rate11n121_5_5mbps_40:
                            case rate11n135mbps_40:
                                arrayList.Add(new CFtmDataPair("GREENFIELD", 1));
                                break;
                        }
                        break;
                    case "11ac":
                        arrayList.Add(new CFtmDataPair("MIXED", 2));
                        break;
                }
                ControlFactory.ComboDataBind(cboPreamble, arrayList);
            }
            catch
            {
            } 
        }

        /// <summary>
        /// Each radio button raises this event when it is checked or unchecked. Acting only on the
        /// one now checked sends one stop and then one source: 2 for fixed, 3 for regulatory. IDs
        /// other than 3620, 3660 and 3680 are ignored.
        /// </summary>
        private void rbTxPwr_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
                if (((System.Windows.Controls.RadioButton)sender).IsChecked == true)
                {
                    TxPktGenOnOff("0");
                    if (rbTxPwrFixed.IsChecked == true)
                        setTxPwrIndexSource(2);
                    else if (rbTxPwrRegulatory.IsChecked == true)
                        setTxPwrIndexSource(3);
                }
        }

        /// <summary>
        /// Payload type values 0 to 3 go straight to Tx_SET_FRAME_GEN6 through setTxFrame; RANDOM
        /// (index 2) is the default.
        /// </summary>
        private void configureTxGen()
        {
            ArrayList arrayList = new ArrayList();
            arrayList.Add(new CFtmDataPair("NONE", 0));
            arrayList.Add(new CFtmDataPair("FILL_BYTE", 1));
            arrayList.Add(new CFtmDataPair("RANDOM", 2));
            arrayList.Add(new CFtmDataPair("RAMP", 3));
            ControlFactory.ComboDataBind(cboPayloadType, arrayList);
            cboPayloadType.SelectedIndex = 2;
        }

        /// <summary>
        /// Reads the frame settings, clamps what the user typed and sends one frame configuration.
        /// Number of frames and payload size are read after the clamps, so the values sent are
        /// the clamped ones.
        /// </summary>
        private void setTxFrame()
        {
            String resultsPayLoad = String.Empty;
            uint numFrames = 0;
            UInt16 pldSize = 0;
            // Requires a payload type to be selected; no clamping applies to it.
            UInt16 pldType = Convert.ToUInt16(((CFtmDataPair)cboPayloadType.SelectedItem).valueMember);
            UInt16 techMode = 165;
            // check for bad input   GUI 
            try
            {
                // More than 65535 frames is clamped to 65535. Text that does not parse, including
                // negative numbers that overflow UInt32, is replaced with "0", which the read
                // below then sends.
                if (Convert.ToUInt32(txtNoOfFrames.Text) > 65535)
                {
                    txtNoOfFrames.Text = "65535";
                    numFrames = 65535;
                }
                else if (Convert.ToUInt32(txtNoOfFrames.Text) < 0)
                {
                    txtNoOfFrames.Text = "0";
                    numFrames = 0;
                }
            }
            catch (System.Exception)
            {
                txtNoOfFrames.Text = "0";
            }

            try
            {
                String modStr = ((CFtmDataPair)cboTxMode.SelectedItem).displayMember;
                switch (modStr)
                {
                    // Payload size is limited to 1..4091 bytes, or to 1..756 for 11ac. Only the
                    // text box changes here; pldSize is read after the clamp.
                    case "11b":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 4091)
                        {
                            txtPayloadSize.Text = "4091";
                        }
                        break;
                    case "11g":
                    case "11a/g":
                    case "11n":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 4091)
                        {
                            txtPayloadSize.Text = "4091";
                        }
                        break;
                    case "11ac":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 756)
                        {
                            txtPayloadSize.Text = "756";
                        }
                        break;
                }

                if (Convert.ToUInt32(txtPayloadSize.Text) < 1)
                {
                    txtPayloadSize.Text = "1";
                }
            }
            catch (System.Exception)
            {
                // The fallback size depends on mode: 756 for 11ac and 1000 otherwise, both inside
                // the allowed ranges.
                if (((CFtmDataPair)cboTxMode.SelectedItem).displayMember == "11ac")
                    txtPayloadSize.Text = "756";
                else
                    txtPayloadSize.Text = "1000";
            }
            numFrames = Convert.ToUInt32(txtNoOfFrames.Text);
            pldSize = Convert.ToUInt16(txtPayloadSize.Text);
            try
            {
                // Spacing is limited to 10..209715, and unparsable text becomes 200. Like the
                // other fields, it is read after the clamp, so the sent value is always in range.
                if (Convert.ToUInt32(txtSpacing.Text) > 209715)
                {
                    txtSpacing.Text = "209715";
                }
                else if (Convert.ToUInt32(txtSpacing.Text) < 10)
                {
                    txtSpacing.Text = "10";
                }
            }
            catch (System.Exception)
            {
                txtSpacing.Text = "200";
            }
            uint txTimeOffset = Convert.ToUInt32(txtSpacing.Text);
            Boolean fcs;

            // Convert.ToByte turns the flag into 1 or 0 for the FCS argument.
            if (chkFCSCalculated.IsChecked == true)
                fcs = true;
            else
                fcs = false;
            uint GEN6rateVal = 0; 
            uint Opts;
            // If reading the rate fails, both the rate and the options are 0. If only the preamble
            // read fails, the rate is kept and the options are 0.
            try
            {
                GEN6rateVal = Convert.ToUInt32(
                    ((CFtmDataPair)cboRate.SelectedItem).valueMember);
                Opts =
                    Convert.ToUInt32(((CFtmDataPair)cboPreamble.SelectedItem).valueMember);
            }
            catch
            {
                Opts = 0;
            }
            // Bit value 16 marks LDPC. For example, MIXED (2) with LDPC checked sends 18.
            if (cbLdpcRateEnable.IsEnabled)
            {
                if (cbLdpcRateEnable.IsChecked == true)
                {
                    Opts |= 16;
                }
            }

            // Sends the frame settings in one call and logs its result.
            TargetFactory.Target.AccessPoint.Tx_SET_FRAME_GEN6(
                numFrames, pldSize, pldType, techMode, txTimeOffset,
                Convert.ToByte(fcs), GEN6rateVal, Opts, ref resultsPayLoad);  
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        /// <summary>
        /// Wraps setTxFrame in a stop and a restart when isTxPktGenOn reports the generator
        /// running.
        /// </summary>
        private void bnSetTxFrame_Click(object sender, System.EventArgs e)
        {
            bool wasTxOn = isTxPktGenOn();
            if (wasTxOn)
                TxPktGenOnOff("0");
            setTxFrame();
            if (wasTxOn)
                TxPktGenOnOff("1");
        }

        // 0=off 1=on
        private void TxPktGenOnOff(String onOff)
        {
            // Any text other than "0" takes the on branch. The same text is then parsed into the
            // byte sent to TX_PKT_START_STOP_GEN6, so callers pass "0" or "1".
            if (onOff == "0")
            {
                FTMStarted = false;
                lbl36x0WlanPktGenStatus.Content = "OFF";
                timerWlanTxMonitor.Stop();
                // Clearing the accumulated counts on stop makes the next run's monitor totals
                // start from zero.
                txMon11bShort36x0Acc = txMon11bLong36x0Acc = txMon11ac36x0Acc = txMon20GfSiso36x0Acc = 0;
                txMon40GfSiso36x0Acc = txMon20MixedSiso36x0Acc = txMon40MixedSiso36x0Acc = 0;
                txMonLegacy36x0Acc = txMonTotal36x0Acc = 0;
            }
            else
            {
                // Starting the timer together with FTMStarted lets the monitor tick pass its
                // guards.
                timerWlanTxMonitor.Start();
                FTMStarted = true;
                lbl36x0WlanPktGenStatus.Content = "ON";
            }
            String resultsPayLoad = string.Empty;
            TargetFactory.Target.AccessPoint.TX_PKT_START_STOP_GEN6(Convert.ToByte(onOff), ref resultsPayLoad);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        /// <param name="source">0-FIXED prot iso 1-TPC, 2-FIXED, 3-TABLE</param>
        private void setTxPwrIndexSource(UInt32 source)
        {
            // Only 3620, 3660 and 3680 send the source; for other IDs the call does nothing, not
            // even a log entry.
            String resultsPayLoad = string.Empty;
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                TargetFactory.Target.AccessPoint.GEN6_SET_PWR_INDEX_SOURCE(source, ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
        }

        /// <summary>
        /// Applies the same payload and spacing clamps as setTxFrame. When doit is true, as
        /// bnTxStart_Click passes, it sends Tx_CONFIGURE_FRAME_GEN6. When doit is false, it only
        /// refreshes the rate combo and the text boxes.
        /// </summary>
        private void configureTxFrame(bool doit)
        {
            if (!doit)
                setRateComboBoxContents();
            byte chainSelect;
            UInt32 numFrames = Convert.ToUInt32(txtNoOfFrames.Text);
            UInt16 pldSize = Convert.ToUInt16(txtPayloadSize.Text);
            String modStr = ((CFtmDataPair)cboTxMode.SelectedItem).displayMember;
            try
            {
                switch (modStr)
                {
                    case "11b":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 4091)
                        {
                            txtPayloadSize.Text = "4091";
                        }
                        break;
                    case "11g":
                    case "11a/g":
                    case "11n":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 4091)
                        {
                            txtPayloadSize.Text = "4091";
                        }
                        break;
                    case "11ac":
                        if (Convert.ToUInt32(txtPayloadSize.Text) > 756)
                        {
                            txtPayloadSize.Text = "756";
                        }
                        break;
                }
                if (Convert.ToUInt32(txtPayloadSize.Text) < 1)
                {
                    txtPayloadSize.Text = "1";
                }
            }
            catch (System.Exception)
            {
                if (modStr == "11ac")
                    txtPayloadSize.Text = "756";
                else
                    txtPayloadSize.Text = "1000";
            }
            try
            {
                if (Convert.ToUInt32(txtSpacing.Text) > 209715)
                {
                    txtSpacing.Text = "209715";
                }
                else if (Convert.ToUInt32(txtSpacing.Text) < 10)
                {
                    txtSpacing.Text = "10";
                }
            }
            catch (System.Exception)
            {
                txtSpacing.Text = "200";
            }
            uint txTimeOffset = Convert.ToUInt32(txtSpacing.Text);

            // The byte passed as chainSelect is 1 when the FCS property reads "True" and 0
            // otherwise.
            if(txControlProperties.FCS == "True")
                chainSelect = Convert.ToByte(1);
            else
                chainSelect = Convert.ToByte(0);
            
            uint  GEN6rateVal = Convert.ToUInt32(txControlProperties.DataRate.ToString());    // capture wlan rate passed from REG SETS
            uint opts;
            try
            {
                // Falls back to 0 when no preamble is selected or its value does not convert.
                opts = Convert.ToUInt32(((CFtmDataPair)cboPreamble.SelectedItem).valueMember);
            }
            catch
            {
                opts = 0;
            }
            #region configuretxframe
            if (doit)
            {

                // This call takes no payload reference, so nothing is logged for it.
                TargetFactory.Target.AccessPoint.Tx_CONFIGURE_FRAME_GEN6(
                    numFrames, pldSize, txTimeOffset, chainSelect, GEN6rateVal, opts);

            }
            #endregion
            // Rebuilds the gain combos, resetting them to digital 0 and RF 21 after every
            // configuration.
            updateTxPktGainCombos();
        }

        /// <summary>
        /// Before starting in SCPC or CLPC mode on 3620/3660/3680, the frame and power-index source
        /// are configured first. The test compares the item's display name against the bare mode
        /// name.
        /// </summary>
        private void bnTxStart_Click(object sender, System.EventArgs e)
        {
            #region configure
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                if ((((CFtmDataPair)cboTxPowerControlMode.SelectedItem).displayMember == "CLPC") ||
                    (((CFtmDataPair)cboTxPowerControlMode.SelectedItem).displayMember == "SCPC"))
                {
                    // Order before start: frame configuration, then the power-index source (2
                    // fixed, 3 regulatory), then the generator on. Open loop, and the other IDs,
                    // skip straight to starting.
                    configureTxFrame(true);
                    if (rbTxPwrFixed.IsChecked == true)
                        setTxPwrIndexSource(2);
                    else if (rbTxPwrRegulatory.IsChecked == true)
                        setTxPwrIndexSource(3);
                }
            }
            #endregion
            // Runs for every ID and mode, which also starts the monitor timer.
            TxPktGenOnOff("1");
        }

        private void bnTxStop_Click(object sender, System.EventArgs e)
        {
            // Stops the generator, the monitor timer and clears the totals.
            TxPktGenOnOff("0");
        }

        /// <summary>
        /// Offers CW tones -52 to 52 (105 entries); index 52 is tone 0. For 3620, 3660 and 3680 it
        /// shows the separate RF and digital gain inputs and labels RF as 0 to 31.
        /// </summary>
        private void configureTxCwGen()
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            for (long i = (-52); i < (53); i++)
                arrayList.Add(new CFtmDataPair(i.ToString(), i));
            ControlFactory.ComboDataBind(cboCwToneNum, arrayList);
            cboCwToneNum.SelectedIndex = 52;
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
            {
                this.lblWaveformGainRF_or_Both.Text = "RF Gain (0 to 31)";
                this.lblWaveformGainDigital.Visibility = Visibility.Visible;
                this.txtCwDigitalGain.Visibility = Visibility.Visible;
                this.txtCwRFGain.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Clamps and sends the CW gain word, using the same layout as the forced packet gain, and
        /// writes the clamped values back to the text boxes. Unparsable text becomes 0. Example: RF
        /// "40" becomes 31 and digital "-50" becomes -39, sent as 167 (0xA7), giving 0x1F00A7.
        /// </summary>
        private void bnTxCwSetAmplitude_Click(object sender, System.EventArgs e)
        {
            String resultsPayLoad = String.Empty;
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))  // Digital + RF
            {
                ushort rfGain = 0;
                try
                {
                    rfGain = System.Convert.ToUInt16(txtCwRFGain.Text);
                }
                catch (System.Exception) { }
                if (rfGain > 0x1F)
                    rfGain = 0x1F;
                txtCwRFGain.Text = rfGain.ToString();
                Int16 bbGain = 0;
                try
                {
                    bbGain = Convert.ToInt16(txtCwDigitalGain.Text);
                }
                catch (System.Exception) { }
                if (bbGain > 0x17)	// due to  field merge
                    bbGain = 0x17;
                if (bbGain < -39)
                    bbGain = -39;
                txtCwDigitalGain.Text = bbGain.ToString();
                #region signedbbGainvalue
                uint signedBBgain = 0;
                if (bbGain < 0)				// down gains 2's comp and +128
                {
                    signedBBgain = System.Convert.ToUInt32(-bbGain + 128);
                }
                else
                    signedBBgain = System.Convert.ToUInt32(bbGain);
                #endregion signedbbGainvalue
                UInt32 combinedGains = (UInt32)(rfGain << 16) | (signedBBgain & 0x00FFFF);
                TargetFactory.Target.AccessPoint.TX_WAVEFORM_GAIN_V2_GEN6(combinedGains, ref resultsPayLoad);
            }
            // Other IDs send nothing but still log the empty payload.
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        /// <summary>
        /// Starts the CW tone picked in cboCwToneNum, with a fixed second argument of 255, and, if
        /// cb3660RfWaveform is checked, also starts the RF waveform. Each result is logged
        /// separately.
        /// </summary>
        private void bnStartTxWaveform_Click(object sender, System.EventArgs e)
        {
            String resultsPayLoad = String.Empty;
            TargetFactory.Target.AccessPoint.GEN6_GEN_RF_CW(Convert.ToInt32(cboCwToneNum.Text), 255, ref resultsPayLoad);  
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);

            resultsPayLoad = String.Empty;
            if (cb3660RfWaveform.IsChecked == true)
            {
                TargetFactory.Target.AccessPoint.GEN6_START_RF_WAVEFORM(ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
        }

        /// <summary>
        /// Stops in reverse order: the RF waveform first, when its checkbox is checked, and then
        /// the general waveform.
        /// </summary>
        private void bnStopTxWaveform_Click(object sender, System.EventArgs e)
        {
            String resultsPayLoad = String.Empty;
            if (cb3660RfWaveform.IsChecked == true)
            {
                TargetFactory.Target.AccessPoint.GEN6_STOP_RF_WAVEFORM(ref resultsPayLoad);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
            }
            resultsPayLoad = String.Empty;
            TargetFactory.Target.AccessPoint.GEN6_STOP_WAVEFORM(ref resultsPayLoad);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);
        }

        /// <summary>
        /// Checking the box starts the timer and blanks the status until the first tick writes ON
        /// or OFF. Unchecking stops it, shows OFF and clears the accumulated totals.
        /// </summary>
        private void cbTxStatus_CheckedChanged(object sender, System.EventArgs e)
        {
            this.timerWlanTxMonitor.Enabled = (((System.Windows.Controls.CheckBox)sender).IsChecked == true);
            if (timerWlanTxMonitor.Enabled)
                lbl36x0WlanPktGenStatus.Content = "";
            else
            {
                lbl36x0WlanPktGenStatus.Content = "OFF";
                txMon11bShort36x0Acc = txMon11bLong36x0Acc = txMon11ac36x0Acc = txMon20GfSiso36x0Acc = 0;
                txMon40GfSiso36x0Acc = txMon20MixedSiso36x0Acc = txMon40MixedSiso36x0Acc = 0;
                txMonLegacy36x0Acc = txMonTotal36x0Acc = 0;
            }
        }

        /// <summary>
        /// The tick runs once a second.
        /// </summary>
        private void InitializeTimer()
        {
            // run tx monitor in backgorund with fixed timer  via this delegate
            timerWlanTxMonitor.Interval = 1000;
            timerWlanTxMonitor.Tick += new EventHandler(this.timerWlanTxMonitor_Tick);
        }
        /// <summary>
        /// Each tick queries the target once and adds the counts it reports to the running totals,
        /// so the boxes show sums since the last stop or monitor reset, not per-second values.
        /// </summary>
        private void timerWlanTxMonitor_Tick(object sender, System.EventArgs e)
        {
            // Any guard failing, whether the timer stopped, the monitor box unchecked or the
            // generator not started, shows OFF without querying the target.
            if (!timerWlanTxMonitor.Enabled || (cbTxStatus.IsChecked == false) || (!FTMStarted))  // if we are no longer scanning (should not get this far)
            {
                lbl36x0WlanPktGenStatus.Content = "OFF";
                return;
            }

            byte pktGenStaus = 0;
            UInt16 pdRawAdc = 0;
            UInt32 legacy = 0, b11_short = 0, b11_long = 0, b11ac = 0, gsi_20 = 0, gsi_40 = 0, mms_20 = 0, mms_40 = 0, total = 0;
            String resultsPayLoad;

            resultsPayLoad = String.Empty;
            EnableRawAdcDisplay();
            // Returns the generator status, the raw detector ADC value and per-format packet
            // counts in one call; the payload is logged every tick.
            TargetFactory.Target.AccessPoint.GEN6_QUERY_TX_STATUS(out pktGenStaus, out pdRawAdc, out legacy, out b11_short, out b11_long, out gsi_20,
                out gsi_40, out mms_20, out mms_40, out b11ac, out total, ref resultsPayLoad);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", resultsPayLoad);

            byte statusRisingEdge = 1;
            // Only a status of 1 counts as running. Any other value shows OFF and skips
            // accumulation, so the totals hold their last values.
            if (pktGenStaus != statusRisingEdge)
            {
                lbl36x0WlanPktGenStatus.Content = "OFF";
                return;
            }
            else
            {
                lbl36x0WlanPktGenStatus.Content = "ON";
            }
            txMonTotal36x0Acc += total;
            txMon11bShort36x0Acc += b11_short;
            txMon11bLong36x0Acc += b11_long;
            txMon11ac36x0Acc += b11ac;
            txMon20GfSiso36x0Acc += gsi_20;
            txMon40GfSiso36x0Acc += gsi_40;
            txMon20MixedSiso36x0Acc += mms_20;
            txMon40MixedSiso36x0Acc += mms_40;
            txMonLegacy36x0Acc += legacy;
            txtPdRawAdc.Text = pdRawAdc.ToString();
            txt36x0TxMon11bShort.Text = txMon11bShort36x0Acc.ToString();
            txt36x0TxMon11bLong.Text = txMon11bLong36x0Acc.ToString();
            txt36x0TxMon11acSiso.Text = txMon11ac36x0Acc.ToString();
            txt36x0TxMon20GfSimo.Text = txMon20GfSiso36x0Acc.ToString();
            txt36x0TxMon40GfSiso.Text = txMon40GfSiso36x0Acc.ToString();
            txt36x0TxMon20MixedSiso.Text = txMon20MixedSiso36x0Acc.ToString();
            txt36x0TxMon40MixedSiso.Text = txMon40MixedSiso36x0Acc.ToString();
            txt36x0TxMonLegacy.Text = txMonLegacy36x0Acc.ToString();
            txt36x0TxMonTotalPkts.Text = txMonTotal36x0Acc.ToString();
        }
        #endregion

        /// <summary>
        /// Creates each code-built combo from a new view model, wires its PropertyChanged to the
        /// matching handler, and places it in a grid cell. The chain and tone combos get no
        /// PropertyChanged handler here.
        /// </summary>
        private void AddTxControlProperties()
        {
            int selRow = 0;
            int selColumn = 1;
            txControlProperties.Channel = new QComboBoxViewModel();
            this.cboChannel = ControlFactory.GetQComboBox(txControlProperties.Channel);
            txControlProperties.Channel.PropertyChanged += cboChannel_SelectedIndexChanged;
            // The post-increment places channel in row 0 and bonding in row 1 of grdSetCHannel.
            ControlFactory.AddControlInGrid(this.cboChannel, grdSetCHannel, selRow++, selColumn);

            txControlProperties.Channel_Bonding = new QComboBoxViewModel();
            cboChannelBonding = ControlFactory.GetQComboBox(txControlProperties.Channel_Bonding);
            txControlProperties.Channel_Bonding.PropertyChanged += cboChannelBonding_SelectedIndexChanged;
            ControlFactory.AddControlInGrid(this.cboChannelBonding, grdSetCHannel, selRow, selColumn);

            selRow = 0;
            selColumn = 0;
            txControlProperties.ChainSelect = new QComboBoxViewModel();
            this.cboChainSelect = ControlFactory.GetQComboBox(txControlProperties.ChainSelect);
            ControlFactory.AddControlInGrid(this.cboChainSelect, grdChainSelect, selRow, selColumn);

            selRow = 0;
            selColumn = 2;
            txControlProperties.TxMode = new QComboBoxViewModel();
            txControlProperties.TxMode.PropertyChanged += cboTxMode_SelectedIndexChanged;
            this.cboTxMode = ControlFactory.GetQComboBox(txControlProperties.TxMode);
            ControlFactory.AddControlInGrid(this.cboTxMode, grdTxPktGen, selRow, selColumn);

            selRow = 1;
            selColumn = 2;
            txControlProperties.DataRate = new QComboBoxViewModel();
            txControlProperties.DataRate.PropertyChanged += cboRate_SelectedIndexChanged;
            this.cboRate = ControlFactory.GetQComboBox(txControlProperties.DataRate);
            ControlFactory.AddControlInGrid(this.cboRate, grdTxPktGen, selRow, selColumn);

            selRow = 0;
            selColumn = 6;
            txControlProperties.TxPowerControl = new QComboBoxViewModel();
            txControlProperties.TxPowerControl.PropertyChanged += cboTxPowerControlMode_SelectedIndexChanged;
            this.cboTxPowerControlMode = ControlFactory.GetQComboBox(txControlProperties.TxPowerControl);
            ControlFactory.AddControlInGrid(this.cboTxPowerControlMode, grdTxPktGen, selRow, selColumn);

            selRow = 0;
            selColumn = 0;
            txControlProperties.Tone = new QComboBoxViewModel();
            this.cboCwToneNum = ControlFactory.GetQComboBox(txControlProperties.Tone);
            ControlFactory.AddControlInGrid(this.cboCwToneNum, grdTxCWTone, selRow, selColumn);

        }

        /// <summary>
        /// DynamicInvoke spreads the three-element array as the delegate's arguments, so the
        /// delegate must accept (ControlArea, string, object) or compatible types. Exceptions
        /// thrown by it arrive wrapped in TargetInvocationException.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] messageDataArray = new object[3];
            messageDataArray[0] = controlArea;
            messageDataArray[1] = messageType;
            messageDataArray[2] = suppliedData;
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(messageDataArray);
        }

        /// <summary>
        /// Builds the rate table in combo order. 1312 and 1314 values are 0 to 6 (11b), 9 to 16
        /// (11a/g) and 17 to 32 (20 MHz 11n); 3660 and 3680 values are 0 to 14 and 23 to 54. 11ac
        /// rows exist only for 3680: 63 to 120 for Riva and 63 to 122 for Pronto.
        /// </summary>
        private void configRateList()
        {
            rateTable = new ArrayList();
            {   rateTable.Add(new RateEnumEntry("11b", 0, 0, 0, 20, BaseBandSupportedType.Both, rate11bLong1mbps));
                rateTable.Add(new RateEnumEntry("11b", 1, 1, 1, 20, BaseBandSupportedType.Both, rate11bLong2mbps));
                rateTable.Add(new RateEnumEntry("11b", 2, 2, 2, 20, BaseBandSupportedType.Both, rate11bLong5_5mbps));
                rateTable.Add(new RateEnumEntry("11b", 3, 3, 3, 20, BaseBandSupportedType.Both, rate11bLong11mbps));
                rateTable.Add(new RateEnumEntry("11b", 4, 4, 4, 20, BaseBandSupportedType.Both, rate11bShort2mbps));
                rateTable.Add(new RateEnumEntry("11b", 5, 5, 5, 20, BaseBandSupportedType.Both, rate11bShort5_5mbps));
                rateTable.Add(new RateEnumEntry("11b", 6, 6, 6, 20, BaseBandSupportedType.Both, rate11bShort11mbps));
            }
            {   rateTable.Add(new RateEnumEntry("11a/g", 9, 7, 7, 20, BaseBandSupportedType.Both, rate11g6mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 10, 8, 8, 20, BaseBandSupportedType.Both, rate11g9mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 11, 9, 9, 20, BaseBandSupportedType.Both, rate11g12mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 12, 10, 10, 20, BaseBandSupportedType.Both, rate11g18mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 13, 11, 11, 20, BaseBandSupportedType.Both, rate11g24mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 14, 12, 12, 20, BaseBandSupportedType.Both, rate11g36mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 15, 13, 13, 20, BaseBandSupportedType.Both, rate11g48mbps));
                rateTable.Add(new RateEnumEntry("11a/g", 16, 14, 14, 20, BaseBandSupportedType.Both, rate11g54mbps));
            }
            {   rateTable.Add(new RateEnumEntry("11n", 17, 23, 23, 20, BaseBandSupportedType.Both, rate11n6_5mbps));
                rateTable.Add(new RateEnumEntry("11n", 18, 24, 24, 20, BaseBandSupportedType.Both, rate11n13mbps));
                rateTable.Add(new RateEnumEntry("11n", 19, 25, 25, 20, BaseBandSupportedType.Both, rate11n19_5mbps));
                rateTable.Add(new RateEnumEntry("11n", 20, 26, 26, 20, BaseBandSupportedType.Both, rate11n26mbps));
                rateTable.Add(new RateEnumEntry("11n", 21, 27, 27, 20, BaseBandSupportedType.Both, rate11n39mbps));
                rateTable.Add(new RateEnumEntry("11n", 22, 28, 28, 20, BaseBandSupportedType.Both, rate11n52mbps));
                rateTable.Add(new RateEnumEntry("11n", 23, 29, 29, 20, BaseBandSupportedType.Both, rate11n58_5mbps));
                rateTable.Add(new RateEnumEntry("11n", 24, 30, 30, 20, BaseBandSupportedType.Both, rate11n65mbps));
                rateTable.Add(new RateEnumEntry("11n", 25, 31, 31, 20, BaseBandSupportedType.Both, rate11nMM7_2mbps));
                rateTable.Add(new RateEnumEntry("11n", 26, 32, 32, 20, BaseBandSupportedType.Both, rate11nMM14_4mbps));
                rateTable.Add(new RateEnumEntry("11n", 27, 33, 33, 20, BaseBandSupportedType.Both, rate11nMM21_7mbps));
                rateTable.Add(new RateEnumEntry("11n", 28, 34, 34, 20, BaseBandSupportedType.Both, rate11nMM28_9mbps));
                rateTable.Add(new RateEnumEntry("11n", 29, 35, 35, 20, BaseBandSupportedType.Both, rate11nMM43_3mbps));
                rateTable.Add(new RateEnumEntry("11n", 30, 36, 36, 20, BaseBandSupportedType.Both, rate11nMM57_8mbps));
                rateTable.Add(new RateEnumEntry("11n", 31, 37, 37, 20, BaseBandSupportedType.Both, rate11nMM65mbps));
                rateTable.Add(new RateEnumEntry("11n", 32, 38, 38, 20, BaseBandSupportedType.Both, rate11nMM72_2mbps));
                rateTable.Add(new RateEnumEntry("11n", -1, 39, 39, 40, BaseBandSupportedType.Both, rate11n13_5mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 40, 40, 40, BaseBandSupportedType.Both, rate11n27mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 41, 41, 40, BaseBandSupportedType.Both, rate11n40_5_5mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 42, 42, 40, BaseBandSupportedType.Both, rate11n54mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 43, 43, 40, BaseBandSupportedType.Both, rate11n81mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 44, 44, 40, BaseBandSupportedType.Both, rate11n108mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 45, 45, 40, BaseBandSupportedType.Both, rate11n121_5_5mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 46, 46, 40, BaseBandSupportedType.Both, rate11n135mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 47, 47, 40, BaseBandSupportedType.Both, rate11nMM15mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 48, 48, 40, BaseBandSupportedType.Both, rate11nMM30mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 49, 49, 40, BaseBandSupportedType.Both, rate11nMM45mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 50, 50, 40, BaseBandSupportedType.Both, rate11nMM60mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 51, 51, 40, BaseBandSupportedType.Both, rate11nMM90mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 52, 52, 40, BaseBandSupportedType.Both, rate11nMM120mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 53, 53, 40, BaseBandSupportedType.Both, rate11nMM135mbps_40));
                rateTable.Add(new RateEnumEntry("11n", -1, 54, 54, 40, BaseBandSupportedType.Both, rate11nMM150mbps_40));
            }

            {
                // Riva 11ac rows: 18 at 20 MHz without MCS9, 20 at 40 MHz and 20 at 80 MHz,
                // numbered 63 to 120. setRateComboBoxContents shows them only when baseBandType is
                // Riva.
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 63, 20, BaseBandSupportedType.Riva, rate11acMcs0Ngi6_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 64, 20, BaseBandSupportedType.Riva, rate11acMcs1Ngi13mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 65, 20, BaseBandSupportedType.Riva, rate11acMcs2Ngi19_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 66, 20, BaseBandSupportedType.Riva, rate11acMcs3Ngi26mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 67, 20, BaseBandSupportedType.Riva, rate11acMcs4Ngi39mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 68, 20, BaseBandSupportedType.Riva, rate11acMcs5Ngi52mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 69, 20, BaseBandSupportedType.Riva, rate11acMcs6Ngi58_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 70, 20, BaseBandSupportedType.Riva, rate11acMcs7Ngi65mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 71, 20, BaseBandSupportedType.Riva, rate11acMcs8Ngi78mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 72, 20, BaseBandSupportedType.Riva, rate11acMcs0Sgi7_2mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 73, 20, BaseBandSupportedType.Riva, rate11acMcs1Sgi14_4mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 74, 20, BaseBandSupportedType.Riva, rate11acMcs2Sgi21_6mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 75, 20, BaseBandSupportedType.Riva, rate11acMcs3Sgi28_8mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 76, 20, BaseBandSupportedType.Riva, rate11acMcs4Sgi43_3mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 77, 20, BaseBandSupportedType.Riva, rate11acMcs5Sgi57_7mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 78, 20, BaseBandSupportedType.Riva, rate11acMcs6Sgi65mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 79, 20, BaseBandSupportedType.Riva, rate11acMcs7Sgi72_2mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 80, 20, BaseBandSupportedType.Riva, rate11acMcs8Sgi86_6mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 81, 40, BaseBandSupportedType.Riva, rate11acMcsNgi13_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 82, 40, BaseBandSupportedType.Riva, rate11acMcsNgi27mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 83, 40, BaseBandSupportedType.Riva, rate11acMcsNgi40_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 84, 40, BaseBandSupportedType.Riva, rate11acMcsNgi54mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 85, 40, BaseBandSupportedType.Riva, rate11acMcsNgi81mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 86, 40, BaseBandSupportedType.Riva, rate11acMcsNgi108mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 87, 40, BaseBandSupportedType.Riva, rate11acMcsNgi121_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 88, 40, BaseBandSupportedType.Riva, rate11acMcsNgi135mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 89, 40, BaseBandSupportedType.Riva, rate11acMcsNgi162mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 90, 40, BaseBandSupportedType.Riva, rate11acMcsNgi180mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 91, 40, BaseBandSupportedType.Riva, rate11acMcsSgi15mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 92, 40, BaseBandSupportedType.Riva, rate11acMcsSgi30mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 93, 40, BaseBandSupportedType.Riva, rate11acMcsSgi45mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 94, 40, BaseBandSupportedType.Riva, rate11acMcsSgi60mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 95, 40, BaseBandSupportedType.Riva, rate11acMcsSgi90mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 96, 40, BaseBandSupportedType.Riva, rate11acMcsSgi120mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 97, 40, BaseBandSupportedType.Riva, rate11acMcsSgi135mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 98, 40, BaseBandSupportedType.Riva, rate11acMcsSgi150mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 99, 40, BaseBandSupportedType.Riva, rate11acMcsSgi180mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 100, 40, BaseBandSupportedType.Riva, rate11acMcsSgi200mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 101, 80, BaseBandSupportedType.Riva, rate11acMcsNgi29_35mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 102, 80, BaseBandSupportedType.Riva, rate11acMcsNgi58_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 103, 80, BaseBandSupportedType.Riva, rate11acMcsNgi87_8_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 104, 80, BaseBandSupportedType.Riva, rate11acMcsNgi117mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 105, 80, BaseBandSupportedType.Riva, rate11acMcsNgi175_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 106, 80, BaseBandSupportedType.Riva, rate11acMcsNgi234mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 107, 80, BaseBandSupportedType.Riva, rate11acMcsNgi263_3mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 108, 80, BaseBandSupportedType.Riva, rate11acMcsNgi292_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 109, 80, BaseBandSupportedType.Riva, rate11acMcsNgi351mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 110, 80, BaseBandSupportedType.Riva, rate11acMcsNgi390mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 111, 80, BaseBandSupportedType.Riva, rate11acMcsSgi32_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 112, 80, BaseBandSupportedType.Riva, rate11acMcsSgi65mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 113, 80, BaseBandSupportedType.Riva, rate11acMcsSgi97_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 114, 80, BaseBandSupportedType.Riva, rate11acMcsSgi130mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 115, 80, BaseBandSupportedType.Riva, rate11acMcsSgi195mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 116, 80, BaseBandSupportedType.Riva, rate11acMcsSgi260mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 117, 80, BaseBandSupportedType.Riva, rate11acMcsSgi292_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 118, 80, BaseBandSupportedType.Riva, rate11acMcsSgi325mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 119, 80, BaseBandSupportedType.Riva, rate11acMcsSgi390mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 120, 80, BaseBandSupportedType.Riva, rate11acMcsSgi433_3mbps_80));
            }

            {
                // Pronto 11ac rows add MCS9 at 20 MHz, so values run 63 to 122, and the same rate
                // string maps to a higher number than in the Riva block. For example, MCS0 SGI at
                // 20 MHz is 72 for Riva and 73 for Pronto.
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 63, 20, BaseBandSupportedType.Pronto, rate11acMcs0Ngi6_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 64, 20, BaseBandSupportedType.Pronto, rate11acMcs1Ngi13mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 65, 20, BaseBandSupportedType.Pronto, rate11acMcs2Ngi19_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 66, 20, BaseBandSupportedType.Pronto, rate11acMcs3Ngi26mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 67, 20, BaseBandSupportedType.Pronto, rate11acMcs4Ngi39mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 68, 20, BaseBandSupportedType.Pronto, rate11acMcs5Ngi52mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 69, 20, BaseBandSupportedType.Pronto, rate11acMcs6Ngi58_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 70, 20, BaseBandSupportedType.Pronto, rate11acMcs7Ngi65mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 71, 20, BaseBandSupportedType.Pronto, rate11acMcs8Ngi78mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 72, 20, BaseBandSupportedType.Pronto, rate11acMcs9Ngi86_5mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 73, 20, BaseBandSupportedType.Pronto, rate11acMcs0Sgi7_2mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 74, 20, BaseBandSupportedType.Pronto, rate11acMcs1Sgi14_4mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 75, 20, BaseBandSupportedType.Pronto, rate11acMcs2Sgi21_6mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 76, 20, BaseBandSupportedType.Pronto, rate11acMcs3Sgi28_8mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 77, 20, BaseBandSupportedType.Pronto, rate11acMcs4Sgi43_3mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 78, 20, BaseBandSupportedType.Pronto, rate11acMcs5Sgi57_7mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 79, 20, BaseBandSupportedType.Pronto, rate11acMcs6Sgi65mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 80, 20, BaseBandSupportedType.Pronto, rate11acMcs7Sgi72_2mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 81, 20, BaseBandSupportedType.Pronto, rate11acMcs8Sgi86_6mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 82, 20, BaseBandSupportedType.Pronto, rate11acMcs9Sgi96_1mbps_20));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 83, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi13_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 84, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi27mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 85, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi40_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 86, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi54mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 87, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi81mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 88, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi108mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 89, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi121_5mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 90, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi135mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 91, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi162mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 92, 40, BaseBandSupportedType.Pronto, rate11acMcsNgi180mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 93, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi15mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 94, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi30mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 95, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi45mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 96, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi60mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 97, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi90mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 98, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi120mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 99, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi135mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 100, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi150mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 101, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi180mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 102, 40, BaseBandSupportedType.Pronto, rate11acMcsSgi200mbps_40));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 103, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi29_35mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 104, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi58_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 105, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi87_8_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 106, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi117mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 107, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi175_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 108, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi234mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 109, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi263_3mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 110, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi292_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 111, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi351mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 112, 80, BaseBandSupportedType.Pronto, rate11acMcsNgi390mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 113, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi32_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 114, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi65mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 115, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi97_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 116, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi130mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 117, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi195mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 118, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi260mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 119, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi292_5mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 120, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi325mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 121, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi390mbps_80));
                rateTable.Add(new RateEnumEntry("11ac", -1, -1, 122, 80, BaseBandSupportedType.Pronto, rate11acMcsSgi433_3mbps_80));
            }
        }

        // for drop downs and register string setting information
        public class CFtmDataPair
        {
            /// <summary>
            /// displayValue is what the combos show and match on; realValue is the number converted
            /// and sent to the target.
            /// </summary>
            private string displayValue;
            private object realValue;
            public CFtmDataPair()
            {
                // The parameterless form holds empty strings for both parts.
                displayValue = "";
                realValue = "";
            }
            public CFtmDataPair(string display, object real)
            {
                displayValue = display;
                realValue = real;
            }
            public string displayMember { get { return displayValue; } }
            public object valueMember { get { return realValue; } }
            /// <summary>
            /// Produces "display - value", for example "RF_CHAN_36(5180) - 36".
            /// cboChannel_SelectedIndexChanged searches this text for "(24" and "(5" to detect band
            /// changes.
            /// </summary>
            public override string ToString()
            {
                return displayValue + " - " + realValue;
            }
        }

    } // end of class
}
