/*
 * Builds a CDMA2000 non-signaling test page as a WinForms control derived from genericTestApi. The
 * constructor lays out the controls and fills the shared combo lists, then calls one setup method
 * per command. Most setup methods register their input controls in ctrlTable under each control's
 * Name and store a default in each control's Tag. Each setup method then wraps one named QLIB
 * command, with its input and output controls and the wire size of each, into an ftmAction and
 * passes a one-element action list to Actions2Button together with the button it is tied to. The
 * page's Load event and the Restore Defaults button share one handler, which is attached only
 * after every Tag has been set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QMSL;

namespace QRCT.GUI
{
    /// <summary>
    /// The page is a genericTestApi, so ctrlTable, testApiTitle, ComboDataBind, Actions2Button,
    /// digitOnly_KeyPress and loadDefaultValues_Load all come from the base class; the only members
    /// declared here are the controls and the setup methods that wire them to commands.
    /// </summary>
    public class  pageCDMA2000 : genericTestApi
    {
        #region variables
        #region control variables
        /// <summary>
        /// Groups the pilot acquisition inputs (band class, channel, acquisition mode) with their
        /// Acquire button; in the layout it sits inside the "Acquire" group together with the
        /// secondary-chain test call box.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Band class for pilot acquisition, sent as FTM_ULONG. It is filled in the constructor
        /// from the same ten-entry band list that also feeds the Goto Fwd Traffic and Hard Handoff
        /// band combos.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxPilotBandClass;
        /// <summary>
        /// Channel number for pilot acquisition, sent as FTM_USHORT, so entries above 65535 cannot
        /// fit the field. Keystrokes pass through digitOnly_KeyPress, and its Tag default is "387".
        /// </summary>
        private System.Windows.Forms.TextBox txtBoxPilotFreq;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Acquisition mode FULL, MINI or MICRO, sent as FTM_ULONG; acquirePilot binds its list
        /// rather than the constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxPilotMode;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_PILOT_ACQ with band class, channel and mode in that order.
        /// </summary>
        private System.Windows.Forms.Button bnAcquirePilot;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_DEMOD_SYNC, which takes no inputs from this page.
        /// </summary>
        private System.Windows.Forms.Button bnAcquireSync;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Forward fundamental channel radio configuration, FWD_RC_1 to FWD_RC_5, sent as
        /// FTM_ULONG; the same constructor list also feeds the Goto Fwd Traffic and SER measurement
        /// radio combos.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxFFCHRadioCfg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Walsh code for the forward fundamental channel, sent as FTM_UCHAR, which allows 0 to
        /// 255; its Tag default is "10".
        /// </summary>
        private System.Windows.Forms.TextBox txtBoxFFCHWalsh;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// QOF mask ID chosen from 0 to 3, sent as FTM_UCHAR; the same four-entry list feeds the
        /// F-SCH and F-DCCH mask combos.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxFFCHMaskID;
        /// <summary>
        /// Long-code bypass flag for the F-FCH, sent as a one-byte FTM_UCHAR; its Tag default is
        /// false.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxFFCHBypassLC;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtBoxFFCHSubchanGain;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtBoxFFCHFrameOffset;
        private System.Windows.Forms.CheckBox chkBoxFFCHFFPCEnable;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// FPC mode for the F-FCH. It is sent as FTM_ULONG, while the setpoint and target FER boxes
        /// beside it are each sent as a single FTM_UCHAR byte.
        /// </summary>
        private System.Windows.Forms.TextBox txtBoxFFCHFPCMode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtBoxFFCHInitSetpt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBoxFFCHTargetFer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtBoxFFCHMinSetpt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtBoxFFCHMaxSetpt;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_DEMOD_FCH with the twelve F-FCH inputs in the order assignFFCH
        /// adds them.
        /// </summary>
        private System.Windows.Forms.Button bnAssignFFCH;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_DEMOD_FSCH with the eleven F-SCH inputs.
        /// </summary>
        private System.Windows.Forms.Button bnAssignFSCH;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtFSCHMaxSetpt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtFSCHMinSetpt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtFSCHTargetFer;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtFSCHInitSetpt;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtFSCHFPCMode;
        private System.Windows.Forms.CheckBox chkFSCHFFPCEnable;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cboFSCHQOFMaskID;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Walsh code for the forward supplemental channel, sent as FTM_UCHAR. Its Tag default is
        /// "3", not the "10" used by the FCH and DCCH Walsh boxes.
        /// </summary>
        private System.Windows.Forms.TextBox txtFSCHWalsh;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboFSCHRadioCfg;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// F-SCH rate from 9.6 to 307.2 kbps, sent as FTM_ULONG. The same six-entry list also feeds
        /// the R-DCCH SCH rate combo.
        /// </summary>
        private System.Windows.Forms.ComboBox cboFSCHRate;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Convolutional or Turbo coding; the same two-entry list feeds the R-SCH coding combo and
        /// the R-DCCH SCH Turbo combo.
        /// </summary>
        private System.Windows.Forms.ComboBox cboFSCHCodingType;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button bnAssignRFCH;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtRFCHTxPattern;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtRFCHNumPreambles;
        /// <summary>
        /// Reverse power control enable for the R-FCH. It is the only checkbox on the page whose
        /// Tag default is true.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRFCHEnableRPC;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Reverse FCH rate (full, half, quarter, eighth), sent as FTM_ULONG; assignRFCH binds its
        /// list.
        /// </summary>
        private System.Windows.Forms.ComboBox cboRFCHRate;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtRFCHFrameOffset;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cboRFCHRadioCfg;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button bnAssignRSCH;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtRSCHTxPattern;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// Reverse SCH rate, with its own eight-entry list from 1.5 to 153.6 kbps. It is separate
        /// from the forward rate list, which starts at 9.6 and reaches 307.2.
        /// </summary>
        private System.Windows.Forms.ComboBox cboRSCHRate;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cboRSCHRadioCfg;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cboRSCHCodingType;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_FCH_LOOPBACK; no inputs are attached.
        /// </summary>
        private System.Windows.Forms.Button bnEnableFCHLoopback;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_SCH_LOOPBACK; no inputs are attached, so matching F-SCH and R-SCH
        /// rates must already have been assigned with their own buttons.
        /// </summary>
        private System.Windows.Forms.Button bnEnableLoopbackSCH;
        /// <summary>
        /// Runs QLIB_FTM_CDMA2000_CMD_RELEASE with no inputs.
        /// </summary>
        private System.Windows.Forms.Button bnDeassignAllTraffic;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button bnGoToFwdTraffic;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Channel for the Goto Fwd Traffic command, sent as FTM_USHORT, filtered by
        /// digitOnly_KeyPress, with Tag default "387".
        /// </summary>
        private System.Windows.Forms.TextBox txtGoToCdmaFreq;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cboGoToBandClass;
        private System.Windows.Forms.CheckBox chkGoToFfpcEnable;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtGoToWalsh;
        /// <summary>
        /// Radio configuration for Goto Fwd Traffic, bound to the five-entry FWD_RC list in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox cboGoToRadioCfg;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button bnAssignFDCCH;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtFDCCHMaxSetpt;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtFDCCHMinSetpt;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtFDCCHTargetFer;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtFDCCHSoSec;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtFDCCHSubChanGain;
        private System.Windows.Forms.CheckBox chkFDCCHBypassLc;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox cboFDCCHMaskId;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtFDCCHWalsh;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox cboFDCCHRadioCfg;
        private System.Windows.Forms.CheckBox chkFDCCHIlpcEnable;
        private System.Windows.Forms.CheckBox chkFDCCHOlpcEnable;
        private System.Windows.Forms.Label label47;
        /// <summary>
        /// Primary service option for the F-DCCH, sent as FTM_USHORT (0 to 65535), as is the
        /// secondary one; most other F-DCCH text inputs are sent as single bytes.
        /// </summary>
        private System.Windows.Forms.TextBox txtFDCCHSoPri;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button bnAssignRDCCH;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtRDCCHTxPattern;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtRDCCHNumPreambles;
        private System.Windows.Forms.CheckBox chkRDCCHSchOn;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cboRDCCHSchRate;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtRDCCHFrameOffset;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cboRDCCHRadioCfg;
        private System.Windows.Forms.Label label54;
        /// <summary>
        /// SCH radio configuration for the R-DCCH command. It is bound to the same two-entry
        /// FWD_RC_3/FWD_RC_4 list as cboRDCCHRadioCfg.
        /// </summary>
        private System.Windows.Forms.ComboBox cboRDCCHSchRc;
        private System.Windows.Forms.Label label55;
        /// <summary>
        /// SCH LTU size for the R-DCCH command, sent as FTM_USHORT with Tag default "0".
        /// </summary>
        private System.Windows.Forms.TextBox txtRDCCHSchLtuSize;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cboRDCCHSchTurbo;
        private System.Windows.Forms.Button bnEnableLoopbackDCCH;
        private System.Windows.Forms.GroupBox groupBox11;
        /// <summary>
        /// Its Click event is handled by loadDefaultValues_Load, the same handler as the page's
        /// Load event, so a click repeats whatever the page does when it loads.
        /// </summary>
        private System.Windows.Forms.Button bnLoadDefault;

        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button bnStopNS;
        private System.Windows.Forms.Button bnStartNS;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        /// <summary>
        /// Dynamic range choice for NS start, sent as FTM_UCHAR. Its Tag is 1, while every other
        /// combo Tag on the page is 0.
        /// </summary>
        private System.Windows.Forms.ComboBox cboStartDRType;
        private System.Windows.Forms.GroupBox groupBox23;
        /// <summary>
        /// Embedded page for the secondary chain test call mode; the constructor gives it actions
        /// for QMSL_FTM_MODE_ID.CDMA_SECONDARY.
        /// </summary>
        private QRCT.GUI.pageCDMAScndTestCallMode pageCDMAScndTestCallMode1;
        private System.Windows.Forms.GroupBox groupBox13;
        /// <summary>
        /// TC choice of -73 or -76, sent as FTM_DOUBLE even though the list holds whole numbers.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTC;

        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox16;
        /// <summary>
        /// Diversity AGC logging flag, the third NS start input, sent as FTM_UCHAR.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEnableDivAgcLog;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cboCfgSERMeasRadioCfg;
        /// <summary>
        /// FCH rate set for SER calculation. It uses the reverse FCH rate enum, with the same four
        /// values as cboRFCHRate but its own list and display text.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCfgSERMeasRateSet;
        private System.Windows.Forms.Button bnCfgSERMeasurement;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button bnHHO;
        /// <summary>
        /// Target channel for the hard handoff, sent as FTM_USHORT, filtered by digitOnly_KeyPress,
        /// with Tag default "387".
        /// </summary>
        private System.Windows.Forms.TextBox txtHHOChannel;
        private System.Windows.Forms.ComboBox cboHHOBand;
        private System.Windows.Forms.CheckBox chkHHO_RPCEnable;
        /// <summary>
        /// ENABLE maps to FTM_1X_TX_POWER_TYPE_RPC_ENABLE and DISABLE to
        /// FTM_1X_TX_POWER_TYPE_AGC_SETPOINT; the choice is sent as FTM_UCHAR.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPowerType;
        /// <summary>
        /// Reverse power value, sent as FTM_LONG. Its label reads dBm*10, so 15.5 dBm is entered as
        /// 155 and -20 dBm as -200.
        /// </summary>
        private System.Windows.Forms.TextBox txtRevPwr;
        private System.Windows.Forms.Button bnSetReversePower;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Button bnCDMA2000ResetFFCHStat;
        /// <summary>
        /// Read-only output filled by the F-FCH statistics command; like the frame-error, symbol
        /// and symbol-error boxes it is declared FTM_ULONG.
        /// </summary>
        private System.Windows.Forms.TextBox txtFFCHNumFrames;
        private System.Windows.Forms.TextBox txtFFCHFrameErrors;
        private System.Windows.Forms.TextBox txtFFCHNumSyms;
        private System.Windows.Forms.TextBox txtFFCHSymErrors;
        private System.Windows.Forms.Button bnGetCDMA2000FFCHStat;
        private System.Windows.Forms.Label label66;
        /// <summary>
        /// Read-only FER result in percent, declared FTM_DOUBLE, so it can show fractions, unlike
        /// the four counter boxes.
        /// </summary>
        private System.Windows.Forms.TextBox txtFER;
        private System.Windows.Forms.Label label67;
        /// <summary>
        /// Read-only SER result in percent, declared FTM_DOUBLE; the SER measurement group sets
        /// which radio configuration and rate set it is computed for.
        /// </summary>
        private System.Windows.Forms.TextBox txtSER;
        /// <summary>
        /// Rx AGC reading for the chosen chain, an FTM_SHORT output.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxLevelAGC;
        /// <summary>
        /// Rx level as an FTM_SHORT. Its label reads dBm*10, so a returned -853 stands for -85.3
        /// dBm.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxLeveldBm;
        private System.Windows.Forms.Button bnGetRxLevel;
        private System.Windows.Forms.GroupBox groupBox21;
        /// <summary>
        /// Chain selector Rx0 or Rx1 (values 0 and 1), sent as FTM_UCHAR. Unlike the other input
        /// combos it is not added to ctrlTable and gets no Tag.
        /// </summary>
        private System.Windows.Forms.ComboBox cboRxLevelChain;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;

        /// <summary>
        /// Designer container that Dispose releases only when it is non-null and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion



        #endregion
        #region constructors
        /// <summary>
        /// Builds the controls, fills the shared combo lists, runs every setup method, and hooks up
        /// default loading last.
        /// </summary>
        public pageCDMA2000()
        {
            // Must run first: it creates every control and sets its Name, and the setup methods
            // below use those Names as ctrlTable keys and attach actions to the buttons it
            // creates.
            InitializeComponent();
            // Heading text held in the inherited testApiTitle field.
            testApiTitle = "CDMA2000 NS APIs";
            ArrayList al;
            al = new ArrayList();
            // Display text and value match here, for example "2" carries 2, so the mask ID sent is
            // the number shown.
            al.Add(new CFtmDataPair("0", 0));
            al.Add(new CFtmDataPair("1", 1));
            al.Add(new CFtmDataPair("2", 2));
            al.Add(new CFtmDataPair("3", 3));
            // One list object is handed to all three QOF mask combos, so they offer the same four
            // choices.
            ComboDataBind(cboBoxFFCHMaskID, al);
            ComboDataBind(cboFSCHQOFMaskID, al);
            ComboDataBind(cboFDCCHMaskId, al);
            al = null;
            // A new list is made before the next group, so the radio configuration entries go into
            // a separate object from the one the mask combos received.
            al = new ArrayList();
            // Five radio configurations, each paired with its CDMA2000_FWD_RC_ENUM value; this
            // list serves the F-FCH, Goto Fwd Traffic and SER combos, while the other channel
            // groups bind narrower lists in their own setup methods.
            al.Add(new CFtmDataPair("FWD_RC_1", CDMA2000_FWD_RC_ENUM.RC_1));
            al.Add(new CFtmDataPair("FWD_RC_2", CDMA2000_FWD_RC_ENUM.RC_2));
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));
            al.Add(new CFtmDataPair("FWD_RC_5", CDMA2000_FWD_RC_ENUM.RC_5));
            ComboDataBind(cboBoxFFCHRadioCfg, al);
            ComboDataBind(cboGoToRadioCfg, al);
            ComboDataBind(cboCfgSERMeasRadioCfg, al);
            al = null;
            al = new ArrayList();
            // Coding type pairs shared by the F-SCH, R-SCH and R-DCCH SCH Turbo combos; each of
            // them is sent as an enum value, not as the display text.
            al.Add(new CFtmDataPair("Convolutional", CDMA2000_SCH_CODING_TYPE.FTM_CODING_CONVOLUTIONAL));
            al.Add(new CFtmDataPair("Turbo", CDMA2000_SCH_CODING_TYPE.FTM_CODING_TURBO));
            ComboDataBind(cboFSCHCodingType, al);
            ComboDataBind(cboRSCHCodingType, al);
            ComboDataBind(cboRDCCHSchTurbo, al);
            al = null;
            al = new ArrayList();
            // Each step doubles the rate and moves to the next multiple: 9.6 kbps is FTM_RATE_1x,
            // 19.2 is 2x, and so on to 307.2 kbps at 32x, since 9.6 x 32 = 307.2.
            al.Add(new CFtmDataPair("9.6kbps", CDMA2000_FSCH_RATE.FTM_RATE_1x));
            al.Add(new CFtmDataPair("19.2kbps", CDMA2000_FSCH_RATE.FTM_RATE_2x));
            al.Add(new CFtmDataPair("38.4kbps", CDMA2000_FSCH_RATE.FTM_RATE_4x));
            al.Add(new CFtmDataPair("76.8kbps", CDMA2000_FSCH_RATE.FTM_RATE_8x));
            al.Add(new CFtmDataPair("153.6kbps", CDMA2000_FSCH_RATE.FTM_RATE_16x));
            al.Add(new CFtmDataPair("307.2kbps", CDMA2000_FSCH_RATE.FTM_RATE_32x));

            // The F-SCH and the R-DCCH SCH rate combos share this six-entry forward rate list.
            ComboDataBind(cboFSCHRate, al);
            ComboDataBind(cboRDCCHSchRate, al);
            al = null;

            al = new ArrayList();
            // Ten band classes, each sent as its CDMA2000_PILOT_BAND_CLASS value. The combos show
            // the "BCn" text, and each Tag of 0 corresponds to BC0 only if it is read as a list
            // position.
            al.Add(new CFtmDataPair("BC0",CDMA2000_PILOT_BAND_CLASS.BC0));
            al.Add(new CFtmDataPair("BC1",CDMA2000_PILOT_BAND_CLASS.BC1));
            al.Add(new CFtmDataPair("BC3",CDMA2000_PILOT_BAND_CLASS.BC3));
            al.Add(new CFtmDataPair("BC4",CDMA2000_PILOT_BAND_CLASS.BC4));
            al.Add(new CFtmDataPair("BC5",CDMA2000_PILOT_BAND_CLASS.BC5));
            al.Add(new CFtmDataPair("BC6",CDMA2000_PILOT_BAND_CLASS.BC6));
            al.Add(new CFtmDataPair("BC10",CDMA2000_PILOT_BAND_CLASS.BC10));
            al.Add(new CFtmDataPair("BC11",CDMA2000_PILOT_BAND_CLASS.BC11));
            al.Add(new CFtmDataPair("BC14",CDMA2000_PILOT_BAND_CLASS.BC14));
            al.Add(new CFtmDataPair("BC15",CDMA2000_PILOT_BAND_CLASS.BC15));
            // Pilot acquisition, Goto Fwd Traffic and Hard Handoff all pick from this one band
            // list.
            ComboDataBind(cboBoxPilotBandClass,al);
            ComboDataBind(cboGoToBandClass,al);
            ComboDataBind(cboHHOBand,al);
            al = null;
            // One setup call per command. Each one runs once, so running one again would register
            // the same control names in ctrlTable again and attach another action to the same
            // button.
            acquirePilot();
            acquireSync();
            // The mask, radio configuration, coding type and rate combos used by assignFFCH and
            // assignFSCH were bound above, so those methods only set their Tags.
            assignFFCH();
            assignFSCH();
            assignRFCH();
            assignRSCH();
            assignFDCCH();
            assignRDCCH();

            enableLoopbackFCH();
            enableLoopbackSCH();
            enableLoopbackDCCH();

            deassignAllTraffic();
            gotoFwdTrafficState();
            fwdHardHandOff();

            configSERMeasurement();

            // Wires both Start NS and Stop NS.
            startStopNS();

            reversepower();

            resetFFCHStat();
            getFFCHStat();

            rxLevel();

            // Gives the embedded secondary-chain page its actions for the CDMA_SECONDARY mode ID,
            // with an empty string as the second argument.
            pageCDMAScndTestCallMode1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");

            // Attached after every setup method has stored its Tag defaults, so the Load handler
            // runs against fully prepared controls.
            this.Load += new EventHandler(this.loadDefaultValues_Load);
            // Restore Defaults reuses the Load handler instead of a separate routine, so both
            // paths always apply the same defaults.
            bnLoadDefault.Click += new EventHandler(this.loadDefaultValues_Load);

        }

        #endregion

        #region functionDefinition
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_SET_REV_PWR with two inputs: the power type byte and the power
        /// value as a long in tenths of a dBm.
        /// </summary>
        private void reversepower()
        {
            ctrlTable.Add(this.cboPowerType.Name, this.cboPowerType);
            ctrlTable.Add(this.txtRevPwr.Name, this.txtRevPwr);
            ArrayList al = new ArrayList();
            al.Add(new CFtmDataPair("ENABLE", CDMA2000_NS_REV_POWER_TYPE.FTM_1X_TX_POWER_TYPE_RPC_ENABLE));
            al.Add(new CFtmDataPair("DISABLE", CDMA2000_NS_REV_POWER_TYPE.FTM_1X_TX_POWER_TYPE_AGC_SETPOINT));
            ComboDataBind(cboPowerType, al);
            al = null;
            // Tag 0 points at ENABLE, the first entry, if the Tag is read as a list position.
            cboPowerType.Tag = 0;
            ftmAction ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_SET_REV_PWR";
            ftma.testBriefDesp = "Set Reverse Link Power";
            // The power type goes out as FTM_UCHAR and the power level as FTM_LONG; c1 is added
            // before c2, so the type precedes the value.
            ftmCtrlData c1 = new ftmCtrlData(cboPowerType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c2 = new ftmCtrlData(txtRevPwr, FTMDATASIZE.FTM_LONG);
            ftma.addInput(c1);
            ftma.addInput(c2);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnSetReversePower);
        }

        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_RESET_FCH_STAT with no inputs or outputs.
        /// </summary>
        private void resetFFCHStat()
        {
            ftmAction ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_RESET_FCH_STAT";
            ftma.testBriefDesp = "Reset F-FCH Statistics";
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnCDMA2000ResetFFCHStat);
        }

        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_GET_FCH_STAT with six outputs and no inputs; the results land
        /// in the read-only statistics boxes.
        /// </summary>
        private void getFFCHStat()
        {
            // Outputs are added in this order: frame count, frame errors, FER, symbol count,
            // symbol errors, SER. Each error rate directly follows the two counters it relates to.
            ftmCtrlData c1 = new ftmCtrlData(txtFFCHNumFrames, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData c2 = new ftmCtrlData(txtFFCHFrameErrors, FTMDATASIZE.FTM_ULONG);
            // FER and SER are declared FTM_DOUBLE, while the four counters are FTM_ULONG, so only
            // the two rates can hold fractions.
            ftmCtrlData c3 = new ftmCtrlData(txtFER, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData c4 = new ftmCtrlData(txtFFCHNumSyms, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData c5 = new ftmCtrlData(txtFFCHSymErrors, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData c6 = new ftmCtrlData(txtSER, FTMDATASIZE.FTM_DOUBLE);

            ftmAction ftma = new ftmAction(this);
            ftma.addOutput(c1);
            ftma.addOutput(c2);
            ftma.addOutput(c3);
            ftma.addOutput(c4);
            ftma.addOutput(c5);
            ftma.addOutput(c6);
            ArrayList aa = new ArrayList();
            ftma.apiTestName = "QLIB_FTM_CDMA2000_GET_FCH_STAT";
            ftma.testBriefDesp = "Reset F-FCH Statistics";
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnGetCDMA2000FFCHStat);
        }

        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_RX_LEVEL_REQ with one input (the chain) and two outputs (AGC
        /// and dBm*10).
        /// </summary>
        private void rxLevel()
        {
            ArrayList al = new ArrayList();
            // Rx0 carries 0 and Rx1 carries 1, so the selected chain is sent as that number.
            al.Add(new CFtmDataPair("Rx0", 0));
            al.Add(new CFtmDataPair("Rx1", 1));
            ComboDataBind(cboRxLevelChain, al);

            // The chain goes out as FTM_UCHAR; both results come back as FTM_SHORT, which is
            // signed, so negative dBm*10 readings fit.
            ftmCtrlData c1 = new ftmCtrlData(this.cboRxLevelChain, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c2 = new ftmCtrlData(this.txtRxLevelAGC, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData c3 = new ftmCtrlData(this.txtRxLeveldBm, FTMDATASIZE.FTM_SHORT);
            ftmAction ftma = new ftmAction(this);
            ftma.addInput(c1);
            ftma.addOutput(c2);
            ftma.addOutput(c3);

            ftma.apiTestName = "QLIB_FTM_CDMA2000_RX_LEVEL_REQ";
            ftma.testBriefDesp = "cdma2000 Get Rx Level";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnGetRxLevel);
        }
        #region Start NS
        /// <summary>
        /// Sets up two buttons: Start NS sends three inputs, and Stop NS sends none.
        /// </summary>
        private void startStopNS()
        {
            ctrlTable.Add(this.cboStartDRType.Name, this.cboStartDRType);
            ctrlTable.Add(this.cboTC.Name, this.cboTC);
            ctrlTable.Add(this.chkEnableDivAgcLog.Name, this.chkEnableDivAgcLog);
            ArrayList al = new ArrayList();
            // The display strings carry a leading space on " 85.3 dB", presumably so both entries
            // line up; each maps to its CDMA2000_NS_DR_TYPE value.
            al.Add(new CFtmDataPair(" 85.3 dB", CDMA2000_NS_DR_TYPE.FTM_CDMA2000_NS_DR_85_3));
            al.Add(new CFtmDataPair("102.4 dB", CDMA2000_NS_DR_TYPE.FTM_CDMA2000_NS_DR_102_4));
            ComboDataBind(cboStartDRType, al);
            al = null;

            al = new ArrayList();
            // The TC entries carry plain integers -73 and -76 as values, while the action declares
            // the field FTM_DOUBLE.
            al.Add(new CFtmDataPair("-73 dB", -73));
            al.Add(new CFtmDataPair("-76 dB", -76));
            ComboDataBind(cboTC, al);
            al = null;

            // The DR Tag of 1 selects the second entry, "102.4 dB", if read as a position. The TC
            // Tag of 0 matches neither -73 nor -76, so it can only serve as a position, which
            // would select -73.
            cboStartDRType.Tag = 1;
            cboTC.Tag = 0;
            chkEnableDivAgcLog.Tag = false;

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_NS_Start";
            ftma.testBriefDesp = "Enable logging for the CDMA2000 non-signaling commands";
            // Inputs are added as dynamic range, TC, then the diversity log flag, and that is the
            // order they are attached to the start action.
            ftmCtrlData drType = new ftmCtrlData(cboStartDRType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData TC = new ftmCtrlData(cboTC, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData div = new ftmCtrlData(chkEnableDivAgcLog, FTMDATASIZE.FTM_UCHAR);

            ftma.addInput(drType);
            ftma.addInput(TC);
            ftma.addInput(div);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnStartNS);

            // The stop action is a separate ftmAction with its own one-element list, so Start and
            // Stop stay on their own buttons.
            ftmAction ftma1;
            ftma1 = new ftmAction(this);
            ftma1.apiTestName = "QLIB_FTM_CDMA2000_NS_Stop";
            ftma1.testBriefDesp = "Disable logging for the CDMA2000 non-signaling commands";

            ArrayList aa1 = new ArrayList();
            aa1.Add(ftma1);
            this.Actions2Button(aa1, this.bnStopNS);
        }
        #endregion

        #region assignRDCCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_MOD_DCCH with nine inputs, sized from one byte (offset, SCH
        /// on, Turbo) to FTM_ULONG (radio configuration, SCH RC, rate, Tx pattern).
        /// </summary>
        private void assignRDCCH()
        {
            ctrlTable.Add(this.chkRDCCHSchOn.Name, this.chkRDCCHSchOn);
            ctrlTable.Add(this.cboRDCCHRadioCfg.Name, this.cboRDCCHRadioCfg);
            ctrlTable.Add(this.cboRDCCHSchRate.Name, this.cboRDCCHSchRate);
            ctrlTable.Add(this.cboRDCCHSchRc.Name, this.cboRDCCHSchRc);
            ctrlTable.Add(this.cboRDCCHSchTurbo.Name, this.cboRDCCHSchTurbo);
            ctrlTable.Add(this.txtRDCCHFrameOffset.Name, this.txtRDCCHFrameOffset);
            ctrlTable.Add(this.txtRDCCHNumPreambles.Name, this.txtRDCCHNumPreambles);
            ctrlTable.Add(this.txtRDCCHSchLtuSize.Name, this.txtRDCCHSchLtuSize);
            ctrlTable.Add(this.txtRDCCHTxPattern.Name, this.txtRDCCHTxPattern);

            // All nine defaults are zero or false. Radio configuration and SCH RC default to the
            // first entry, FWD_RC_3, and SCH rate to 9.6 kbps, if these Tags are read as
            // positions.
            cboRDCCHRadioCfg.Tag = 0;
            txtRDCCHFrameOffset.Tag = "0";
            chkRDCCHSchOn.Tag = false;
            cboRDCCHSchRc.Tag = 0;
            cboRDCCHSchTurbo.Tag = 0;
            txtRDCCHSchLtuSize.Tag = "0";
            cboRDCCHSchRate.Tag = 0;
            txtRDCCHNumPreambles.Tag = "0";
            txtRDCCHTxPattern.Tag = "0";

            // Only RC_3 and RC_4 are offered for the R-DCCH, and the same two-entry list also
            // serves the SCH RC combo.
            ArrayList al = new ArrayList();
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));
            ComboDataBind(cboRDCCHRadioCfg, al);
            ComboDataBind(cboRDCCHSchRc, al);

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_MOD_DCCH";
            ftma.testBriefDesp = "Assign reverse dedicated control channel";
            ftmCtrlData RadioCfg = new ftmCtrlData(cboRDCCHRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData OFFSETRDCCH = new ftmCtrlData(txtRDCCHFrameOffset, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData SCH_RDCCH_ON = new ftmCtrlData(chkRDCCHSchOn, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData SCH_RC_DCCH = new ftmCtrlData(cboRDCCHSchRc, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData SCH_TURBO_DCCH = new ftmCtrlData(cboRDCCHSchTurbo, FTMDATASIZE.FTM_UCHAR);
            // LTU size and preamble count are FTM_USHORT, so each accepts up to 65535.
            ftmCtrlData SCH_LTU_SIZE = new ftmCtrlData(txtRDCCHSchLtuSize, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData SCH_RATE_DCCH = new ftmCtrlData(cboRDCCHSchRate, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData DCCH_PREAMBLE = new ftmCtrlData(txtRDCCHNumPreambles, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData DCCH_NUM_TX_PATTERN = new ftmCtrlData(txtRDCCHTxPattern, FTMDATASIZE.FTM_ULONG);
            // The addInput order below fixes the order the values are attached to the action:
            // radio configuration, frame offset, SCH on, SCH RC, Turbo, LTU size, SCH rate,
            // preambles, Tx pattern.
            ftma.addInput(RadioCfg);
            ftma.addInput(OFFSETRDCCH);
            ftma.addInput(SCH_RDCCH_ON);
            ftma.addInput(SCH_RC_DCCH);
            ftma.addInput(SCH_TURBO_DCCH);
            ftma.addInput(SCH_LTU_SIZE);
            ftma.addInput(SCH_RATE_DCCH);
            ftma.addInput(DCCH_PREAMBLE);
            ftma.addInput(DCCH_NUM_TX_PATTERN);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnAssignRDCCH);
        }
        #endregion
        #region assignFDCCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_DEMOD_DCCH with twelve inputs; the radio configuration list is
        /// limited to RC_3 to RC_5.
        /// </summary>
        private void assignFDCCH()
        {
            ctrlTable.Add(this.chkFDCCHBypassLc.Name, this.chkFDCCHBypassLc);
            ctrlTable.Add(this.chkFDCCHIlpcEnable.Name, this.chkFDCCHIlpcEnable);
            ctrlTable.Add(this.chkFDCCHOlpcEnable.Name, this.chkFDCCHOlpcEnable);
            ctrlTable.Add(this.cboFDCCHMaskId.Name, this.cboFDCCHMaskId);
            ctrlTable.Add(this.cboFDCCHRadioCfg.Name, this.cboFDCCHRadioCfg);
            ctrlTable.Add(this.txtFDCCHMaxSetpt.Name, this.txtFDCCHMaxSetpt);
            ctrlTable.Add(this.txtFDCCHMinSetpt.Name, this.txtFDCCHMinSetpt);
            ctrlTable.Add(this.txtFDCCHSoPri.Name, this.txtFDCCHSoPri);
            ctrlTable.Add(this.txtFDCCHSoSec.Name, this.txtFDCCHSoSec);
            ctrlTable.Add(this.txtFDCCHSubChanGain.Name, this.txtFDCCHSubChanGain);
            ctrlTable.Add(this.txtFDCCHTargetFer.Name, this.txtFDCCHTargetFer);
            ctrlTable.Add(this.txtFDCCHWalsh.Name, this.txtFDCCHWalsh);
            ArrayList al = new ArrayList();
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));
            al.Add(new CFtmDataPair("FWD_RC_5", CDMA2000_FWD_RC_ENUM.RC_5));
            ComboDataBind(this.cboFDCCHRadioCfg, al);

            cboFDCCHRadioCfg.Tag = 0;
            // The Walsh default is "10", the same as the F-FCH and Goto Walsh defaults.
            txtFDCCHWalsh.Tag = "10";
            cboFDCCHMaskId.Tag = 0;
            chkFDCCHBypassLc.Tag = false;
            txtFDCCHSoPri.Tag = "0";
            txtFDCCHSoSec.Tag = "0";
            chkFDCCHIlpcEnable.Tag = false;
            chkFDCCHOlpcEnable.Tag = false;
            txtFDCCHSubChanGain.Tag = "0";
            txtFDCCHTargetFer.Tag = "0";
            txtFDCCHMinSetpt.Tag = "0";
            txtFDCCHMaxSetpt.Tag = "0";

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_DEMOD_DCCH";
            ftma.testBriefDesp = "Assign forward dedicated control channel";
            // Only the radio configuration is FTM_ULONG and only the two service options are
            // FTM_USHORT; the other nine inputs are single bytes, so a setpoint or gain above 255
            // does not fit its field.
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboFDCCHRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData WalshCode = new ftmCtrlData(this.txtFDCCHWalsh, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData QOFMask = new ftmCtrlData(this.cboFDCCHMaskId, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData bypassLC = new ftmCtrlData(this.chkFDCCHBypassLc, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData SO_PRI = new ftmCtrlData(this.txtFDCCHSoPri, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData SO_SEC = new ftmCtrlData(this.txtFDCCHSoSec, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ILPC = new ftmCtrlData(this.chkFDCCHIlpcEnable, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData OLPC = new ftmCtrlData(this.chkFDCCHOlpcEnable, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData SUBCH_GAIN = new ftmCtrlData(this.txtFDCCHSubChanGain, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData TRAFFIC_FER = new ftmCtrlData(this.txtFDCCHTargetFer, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData TRAFFIC_POWER_MIN = new ftmCtrlData(this.txtFDCCHMinSetpt, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData TRAFFIC_POWER_MAX = new ftmCtrlData(this.txtFDCCHMaxSetpt, FTMDATASIZE.FTM_UCHAR);

            // The order here (radio configuration, Walsh, mask, bypass, SO primary, SO secondary,
            // ILPC, OLPC, gain, FER, min, max) is how the inputs are attached and differs from the
            // tab order of the boxes.
            ftma.addInput(RadioCfg);
            ftma.addInput(WalshCode);
            ftma.addInput(QOFMask);
            ftma.addInput(bypassLC);
            ftma.addInput(SO_PRI);
            ftma.addInput(SO_SEC);
            ftma.addInput(ILPC);
            ftma.addInput(OLPC);
            ftma.addInput(SUBCH_GAIN);
            ftma.addInput(TRAFFIC_FER);
            ftma.addInput(TRAFFIC_POWER_MIN);
            ftma.addInput(TRAFFIC_POWER_MAX);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnAssignFDCCH);
        }
        #endregion

        #region gotoFwdTrafficState2()
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_GOTO_FWD_TRAFFIC_STATE, a single command covering pilot
        /// acquisition, sync and F-FCH assignment, with five inputs.
        /// </summary>
        private void gotoFwdTrafficState()
        {
            ctrlTable.Add(this.cboGoToRadioCfg.Name, this.cboGoToRadioCfg);
            ctrlTable.Add(this.cboGoToBandClass.Name, this.cboGoToBandClass);
            ctrlTable.Add(this.txtGoToCdmaFreq.Name, this.txtGoToCdmaFreq);
            ctrlTable.Add(this.txtGoToWalsh.Name, this.txtGoToWalsh);
            ctrlTable.Add(this.chkGoToFfpcEnable.Name, this.chkGoToFfpcEnable);
            // Only the channel box is filtered to digits; the Walsh box next to it accepts any
            // key.
            txtGoToCdmaFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            cboGoToBandClass.Tag = 0;
            cboGoToRadioCfg.Tag = 0;
            // Defaults: channel 387, Walsh 10, FFPC off; the band and radio Tags of 0 mean BC0 and
            // FWD_RC_1 if read as positions.
            txtGoToCdmaFreq.Tag = "387";
            txtGoToWalsh.Tag = "10";
            chkGoToFfpcEnable.Tag = false;

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_GOTO_FWD_TRAFFIC_STATE";
            ftma.testBriefDesp = "Call pilot acquistion, synchronization and forward fundamental assignment in order";
            // Band class and radio configuration go out as FTM_ULONG, the channel as FTM_USHORT,
            // and Walsh and power control as single bytes.
            ftmCtrlData BandClass = new ftmCtrlData(this.cboGoToBandClass, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ChannelNum = new ftmCtrlData(this.txtGoToCdmaFreq, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboGoToRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData WalshCode = new ftmCtrlData(this.txtGoToWalsh, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData PowerControl = new ftmCtrlData(this.chkGoToFfpcEnable, FTMDATASIZE.FTM_UCHAR);

            ftma.addInput(BandClass);
            ftma.addInput(ChannelNum);
            ftma.addInput(RadioCfg);
            ftma.addInput(WalshCode);
            ftma.addInput(PowerControl);

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnGoToFwdTraffic);
        }
        #endregion

        #region fwdHardHandOff
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_FTM_FWD_HHO_SC with band, channel and RPC flag, in that order.
        /// </summary>
        private void fwdHardHandOff()
        {
            ctrlTable.Add(this.cboHHOBand.Name, this.cboHHOBand);
            ctrlTable.Add(this.txtHHOChannel.Name, this.txtHHOChannel);
            ctrlTable.Add(this.chkHHO_RPCEnable.Name, this.chkHHO_RPCEnable);
            // The channel box gets the same digit filter as the pilot and Goto channel boxes.
            txtHHOChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            cboHHOBand.Tag = 0;
            // The channel default "387" matches the pilot and Goto defaults, so with defaults the
            // handoff targets the channel already acquired unless the band differs.
            txtHHOChannel.Tag = "387";
            chkHHO_RPCEnable.Tag = false;

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_FTM_FWD_HHO_SC";
            ftma.testBriefDesp = "command the mobile to a new band class and channel number";
            ftmCtrlData commBand = new ftmCtrlData(this.cboHHOBand, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData commChan = new ftmCtrlData(this.txtHHOChannel, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData commPowCtrl = new ftmCtrlData(this.chkHHO_RPCEnable, FTMDATASIZE.FTM_UCHAR);
            ftma.addInput(commBand);
            ftma.addInput(commChan);
            ftma.addInput(commPowCtrl);

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnHHO);
        }
        #endregion

        #region deassignAllTraffic
        /// <summary>
        /// Sets up the release command with no inputs; it is bound to the "Release" button in the
        /// Deassign All Channels group.
        /// </summary>
        private void deassignAllTraffic()
        {
            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_CMD_RELEASE";
            ftma.testBriefDesp = "Release all traffic channels and leave the phone ready to acquire a pilot";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnDeassignAllTraffic);
        }
        #endregion
        #region enableLoopbackDCCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_DCCH_LOOPBACK with no inputs, bound to the DCCH LB button.
        /// </summary>
        private void enableLoopbackDCCH()
        {
            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_DCCH_LOOPBACK";
            ftma.testBriefDesp = "Enable loopback on the dedicated control channel";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnEnableLoopbackDCCH);
        }
        #endregion
        #region enableLoopbackSCH()
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_SCH_LOOPBACK with no inputs; the rates it depends on come from
        /// earlier F-SCH and R-SCH assignments.
        /// </summary>
        private void enableLoopbackSCH()
        {
            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_SCH_LOOPBACK";
            ftma.testBriefDesp = "Enable the SCH loopback mode. The F-SCH and R-SCH should already be set up to the same rate.";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnEnableLoopbackSCH);
        }
        #endregion
        #region enableLoopbackFCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_FCH_LOOPBACK with no inputs, bound to the FCH LB button.
        /// </summary>
        private void enableLoopbackFCH()
        {
            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_FCH_LOOPBACK";
            // The description contains a tab escape between "copied" and "to", so it shows as a
            // tab wherever the text is displayed.
            ftma.testBriefDesp = "All data received on the forward link is copied\tto the reverse link";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnEnableFCHLoopback);
        }
        #endregion

        #region assignRSCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_MOD_SCH with four inputs, each declared FTM_ULONG.
        /// </summary>
        private void assignRSCH()
        {
            ctrlTable.Add(this.cboRSCHRadioCfg.Name, this.cboRSCHRadioCfg);
            ctrlTable.Add(this.cboRSCHRate.Name, this.cboRSCHRate);
            ctrlTable.Add(this.cboRSCHCodingType.Name, this.cboRSCHCodingType);
            ctrlTable.Add(this.txtRSCHTxPattern.Name, this.txtRSCHTxPattern);
            ArrayList al = new ArrayList();
            // The R-SCH offers only RC_3 and RC_4, from its own list.
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));
            ComboDataBind(this.cboRSCHRadioCfg, al);

            ArrayList al1 = new ArrayList();
            // The rate ladder starts at 1.5 kbps and tops out at 153.6 kbps; each entry maps to a
            // CDMA2000_RSCH_RATE value, not to the number shown.
            al1.Add(new CFtmDataPair("1.5kbps", CDMA2000_RSCH_RATE.FTM_RSCH_1_5_RATE));
            al1.Add(new CFtmDataPair("2.7kbps", CDMA2000_RSCH_RATE.FTM_RSCH_2_7_RATE));
            al1.Add(new CFtmDataPair("4.8kbps", CDMA2000_RSCH_RATE.FTM_RSCH_4_8_RATE));
            al1.Add(new CFtmDataPair("9.6kbps", CDMA2000_RSCH_RATE.FTM_RSCH_9_6_RATE));
            al1.Add(new CFtmDataPair("19.2kbps", CDMA2000_RSCH_RATE.FTM_RSCH_19_2_RATE));
            al1.Add(new CFtmDataPair("38.4kbps", CDMA2000_RSCH_RATE.FTM_RSCH_38_4_RATE));
            al1.Add(new CFtmDataPair("76.8kbps", CDMA2000_RSCH_RATE.FTM_RSCH_76_8_RATE));
            al1.Add(new CFtmDataPair("153.6kbps", CDMA2000_RSCH_RATE.FTM_RSCH_153_6_RATE));
            ComboDataBind(this.cboRSCHRate, al1);

            // The coding type combo was bound in the constructor, so only its Tag is set here.
            cboRSCHRadioCfg.Tag = 0;
            cboRSCHRate.Tag = 0;
            cboRSCHCodingType.Tag = 0;
            txtRSCHTxPattern.Tag = "0";

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_MOD_SCH";
            ftma.testBriefDesp = "Assign reverse supplemental channel";
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboRSCHRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData Rate = new ftmCtrlData(this.cboRSCHRate, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData CodingType = new ftmCtrlData(this.cboRSCHCodingType, FTMDATASIZE.FTM_ULONG);
            // The Tx pattern is FTM_ULONG here, the same width as the R-FCH and R-DCCH Tx pattern
            // fields.
            ftmCtrlData NumTxPattern = new ftmCtrlData(this.txtRSCHTxPattern, FTMDATASIZE.FTM_ULONG);
            ftma.addInput(RadioCfg);
            ftma.addInput(Rate);
            ftma.addInput(CodingType);
            ftma.addInput(NumTxPattern);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnAssignRSCH);
        }
        #endregion
        #region assignRFCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_MOD_FCH with six inputs: radio configuration, frame offset,
        /// rate, RPC flag, preamble count, Tx pattern.
        /// </summary>
        private void assignRFCH()
        {
            ctrlTable.Add(this.chkRFCHEnableRPC.Name, this.chkRFCHEnableRPC);
            ctrlTable.Add(this.cboRFCHRadioCfg.Name, this.cboRFCHRadioCfg);
            ctrlTable.Add(this.cboRFCHRate.Name, this.cboRFCHRate);
            ctrlTable.Add(this.txtRFCHFrameOffset.Name, this.txtRFCHFrameOffset);
            ctrlTable.Add(this.txtRFCHNumPreambles.Name, this.txtRFCHNumPreambles);
            ctrlTable.Add(this.txtRFCHTxPattern.Name, this.txtRFCHTxPattern);
            ArrayList al = new ArrayList();
            // The reverse FCH offers RC_1 to RC_4, one fewer than the forward FCH list, which
            // reaches RC_5.
            al.Add(new CFtmDataPair("FWD_RC_1", CDMA2000_FWD_RC_ENUM.RC_1));
            al.Add(new CFtmDataPair("FWD_RC_2", CDMA2000_FWD_RC_ENUM.RC_2));
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));

            ComboDataBind(this.cboRFCHRadioCfg, al);

            ArrayList al2 = new ArrayList();
            // Full, half, quarter and eighth rate, each mapped to its CDMA2000_RFCH_RATE value.
            al2.Add(new CFtmDataPair("FULL RATE", CDMA2000_RFCH_RATE.FTM_REV_FCH_FULL_RATE));
            al2.Add(new CFtmDataPair("HALF RATE", CDMA2000_RFCH_RATE.FTM_REV_FCH_HALF_RATE));
            al2.Add(new CFtmDataPair("QTR RATE", CDMA2000_RFCH_RATE.FTM_REV_FCH_QTR_RATE));
            al2.Add(new CFtmDataPair("8TH RATE", CDMA2000_RFCH_RATE.FTM_REV_8TH_RATE));

            ComboDataBind(this.cboRFCHRate, al2);

            cboRFCHRadioCfg.Tag = 0;
            txtRFCHFrameOffset.Tag = "0";
            cboRFCHRate.Tag = 0;
            // RPC defaults to checked, the only checkbox default of true on the page.
            chkRFCHEnableRPC.Tag = true;
            txtRFCHNumPreambles.Tag = "0";
            txtRFCHTxPattern.Tag = "0";

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_MOD_FCH";
            ftma.testBriefDesp = "Assign reverse fundamental channel";
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboRFCHRadioCfg, FTMDATASIZE.FTM_ULONG);
            // The frame offset is a single byte, while the preamble count is FTM_USHORT and the Tx
            // pattern FTM_ULONG.
            ftmCtrlData FrameOffset = new ftmCtrlData(this.txtRFCHFrameOffset, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Rate = new ftmCtrlData(this.cboRFCHRate, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData PwrCntlEnb = new ftmCtrlData(this.chkRFCHEnableRPC, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData NumPreambles = new ftmCtrlData(this.txtRFCHNumPreambles, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData TxPattern = new ftmCtrlData(this.txtRFCHTxPattern, FTMDATASIZE.FTM_ULONG);
            ftma.addInput(RadioCfg);
            ftma.addInput(FrameOffset);
            ftma.addInput(Rate);
            ftma.addInput(PwrCntlEnb);
            ftma.addInput(NumPreambles);
            ftma.addInput(TxPattern);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnAssignRFCH);
        }
        #endregion
        #region assignFSCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_DEMOD_FSCH with eleven inputs; the radio configuration list is
        /// limited to RC_3 to RC_5.
        /// </summary>
        private void assignFSCH()
        {
            ctrlTable.Add(this.chkFSCHFFPCEnable.Name, this.chkFSCHFFPCEnable);
            ctrlTable.Add(this.cboFSCHQOFMaskID.Name, this.cboFSCHQOFMaskID);
            ctrlTable.Add(this.cboFSCHCodingType.Name, this.cboFSCHCodingType);
            ctrlTable.Add(this.cboFSCHRadioCfg.Name, this.cboFSCHRadioCfg);
            ctrlTable.Add(this.cboFSCHRate.Name, this.cboFSCHRate);
            ctrlTable.Add(this.txtFSCHFPCMode.Name, this.txtFSCHFPCMode);
            ctrlTable.Add(this.txtFSCHInitSetpt.Name, this.txtFSCHInitSetpt);
            ctrlTable.Add(this.txtFSCHMaxSetpt.Name, this.txtFSCHMaxSetpt);
            ctrlTable.Add(this.txtFSCHMinSetpt.Name, this.txtFSCHMinSetpt);
            ctrlTable.Add(this.txtFSCHTargetFer.Name, this.txtFSCHTargetFer);
            ctrlTable.Add(this.txtFSCHWalsh.Name, this.txtFSCHWalsh);
            ArrayList al = new ArrayList();
            al.Add(new CFtmDataPair("FWD_RC_3", CDMA2000_FWD_RC_ENUM.RC_3));
            al.Add(new CFtmDataPair("FWD_RC_4", CDMA2000_FWD_RC_ENUM.RC_4));
            al.Add(new CFtmDataPair("FWD_RC_5", CDMA2000_FWD_RC_ENUM.RC_5));
            ComboDataBind(this.cboFSCHRadioCfg, al);
            chkFSCHFFPCEnable.Tag = false;
            cboFSCHCodingType.Tag = 0;
            cboFSCHQOFMaskID.Tag = 0;
            cboFSCHRadioCfg.Tag = 0;
            cboFSCHRate.Tag = 0;
            txtFSCHFPCMode.Tag = "0";
            txtFSCHInitSetpt.Tag = "0";
            txtFSCHMaxSetpt.Tag = "0";
            txtFSCHMinSetpt.Tag = "0";
            txtFSCHTargetFer.Tag = "0";
            // Walsh defaults to "3", unlike the "10" used by the F-FCH and F-DCCH.
            txtFSCHWalsh.Tag = "3";

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_DEMOD_FSCH";
            ftma.testBriefDesp = "Assign forward supplemental channel";
            // Radio configuration, rate, coding type and FPC mode go out as FTM_ULONG; Walsh,
            // mask, FFPC flag, setpoints and target FER are single bytes.
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboFSCHRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData WalshCode = new ftmCtrlData(this.txtFSCHWalsh, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData QOFMask = new ftmCtrlData(this.cboFSCHQOFMaskID, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Rate = new ftmCtrlData(this.cboFSCHRate, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData CodingType = new ftmCtrlData(this.cboFSCHCodingType, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData PwrCntlEnb = new ftmCtrlData(this.chkFSCHFFPCEnable, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData FPC_Mode = new ftmCtrlData(this.txtFSCHFPCMode, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData Init_Setpt = new ftmCtrlData(this.txtFSCHInitSetpt, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Target_FER = new ftmCtrlData(this.txtFSCHTargetFer, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Min_Setpt = new ftmCtrlData(this.txtFSCHMinSetpt, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Max_Setpt = new ftmCtrlData(this.txtFSCHMaxSetpt, FTMDATASIZE.FTM_UCHAR);
            // Rate and coding type are attached right after the mask, ahead of the power control
            // fields, which differs from the F-FCH order where bypass and offset come there.
            ftma.addInput(RadioCfg);
            ftma.addInput(WalshCode);
            ftma.addInput(QOFMask);
            ftma.addInput(Rate);
            ftma.addInput(CodingType);
            ftma.addInput(PwrCntlEnb);
            ftma.addInput(FPC_Mode);
            ftma.addInput(Init_Setpt);
            ftma.addInput(Target_FER);
            ftma.addInput(Min_Setpt);
            ftma.addInput(Max_Setpt);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnAssignFSCH);
        }
        #endregion

        #region assignFFCH
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_DEMOD_FCH with twelve inputs; its mask and radio combos were
        /// already bound in the constructor.
        /// </summary>
        private void assignFFCH()
        {
            ctrlTable.Add(this.chkBoxFFCHBypassLC.Name, this.chkBoxFFCHBypassLC);
            ctrlTable.Add(this.chkBoxFFCHFFPCEnable.Name, this.chkBoxFFCHFFPCEnable);
            ctrlTable.Add(this.cboBoxFFCHMaskID.Name, this.cboBoxFFCHMaskID);
            ctrlTable.Add(this.cboBoxFFCHRadioCfg.Name, this.cboBoxFFCHRadioCfg);
            ctrlTable.Add(this.txtBoxFFCHFPCMode.Name, this.txtBoxFFCHFPCMode);
            ctrlTable.Add(this.txtBoxFFCHFrameOffset.Name, this.txtBoxFFCHFrameOffset);
            ctrlTable.Add(this.txtBoxFFCHInitSetpt.Name, this.txtBoxFFCHInitSetpt);
            ctrlTable.Add(this.txtBoxFFCHMaxSetpt.Name, this.txtBoxFFCHMaxSetpt);
            ctrlTable.Add(this.txtBoxFFCHMinSetpt.Name, this.txtBoxFFCHMinSetpt);
            ctrlTable.Add(this.txtBoxFFCHSubchanGain.Name, this.txtBoxFFCHSubchanGain);
            ctrlTable.Add(this.txtBoxFFCHTargetFer.Name, this.txtBoxFFCHTargetFer);
            ctrlTable.Add(this.txtBoxFFCHWalsh.Name, this.txtBoxFFCHWalsh);

            // Defaults are all zero or false except Walsh "10"; the Tags are stored here and the
            // Load handler attached later in the constructor can apply them.
            chkBoxFFCHBypassLC.Tag = false;
            chkBoxFFCHFFPCEnable.Tag = false;
            cboBoxFFCHRadioCfg.Tag = 0;
            cboBoxFFCHMaskID.Tag = 0;
            txtBoxFFCHFPCMode.Tag = "0";
            txtBoxFFCHFrameOffset.Tag = "0";
            txtBoxFFCHInitSetpt.Tag = "0";
            txtBoxFFCHMaxSetpt.Tag = "0";
            txtBoxFFCHMinSetpt.Tag = "0";
            txtBoxFFCHSubchanGain.Tag = "0";
            txtBoxFFCHTargetFer.Tag = "0";
            txtBoxFFCHWalsh.Tag = "10";

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_DEMOD_FCH";
            ftma.testBriefDesp = "Assign forward fundamental channel";
            // Only radio configuration and FPC mode are FTM_ULONG; the other ten inputs are single
            // bytes, so values such as a setpoint of 300 do not fit.
            ftmCtrlData RadioCfg = new ftmCtrlData(this.cboBoxFFCHRadioCfg,FTMDATASIZE.FTM_ULONG);
            ftmCtrlData WalshCode = new ftmCtrlData(this.txtBoxFFCHWalsh,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData QOFMask = new ftmCtrlData(this.cboBoxFFCHMaskID,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData bypassLC = new ftmCtrlData(this.chkBoxFFCHBypassLC,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData FrameOffset = new ftmCtrlData(this.txtBoxFFCHFrameOffset,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData SubChanGain = new ftmCtrlData(this.txtBoxFFCHSubchanGain,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData PwrCntlEnb = new ftmCtrlData(this.chkBoxFFCHFFPCEnable,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData FPC_Mode = new ftmCtrlData(this.txtBoxFFCHFPCMode,FTMDATASIZE.FTM_ULONG);
            ftmCtrlData Init_Setpt = new ftmCtrlData(this.txtBoxFFCHInitSetpt,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Target_FER = new ftmCtrlData(this.txtBoxFFCHTargetFer,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Min_Setpt = new ftmCtrlData(this.txtBoxFFCHMinSetpt,FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData Max_Setpt = new ftmCtrlData(this.txtBoxFFCHMaxSetpt,FTMDATASIZE.FTM_UCHAR);
            // Attachment order: radio configuration, Walsh, mask, bypass, frame offset, subchannel
            // gain, FFPC flag, FPC mode, init, target FER, min, max.
            ftma.addInput(RadioCfg);
            ftma.addInput(WalshCode);
            ftma.addInput(QOFMask);
            ftma.addInput(bypassLC);
            ftma.addInput(FrameOffset);
            ftma.addInput(SubChanGain);
            ftma.addInput(PwrCntlEnb);
            ftma.addInput(FPC_Mode);
            ftma.addInput(Init_Setpt);
            ftma.addInput(Target_FER);
            ftma.addInput(Min_Setpt);
            ftma.addInput(Max_Setpt);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa,this.bnAssignFFCH);
        }

        #endregion

        #region acquire Sync

        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_DEMOD_SYNC with no inputs.
        /// </summary>
        private void acquireSync()
        {

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_DEMOD_SYNC";
            ftma.testBriefDesp = "Acquire Sync Channel";

            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa,this.bnAcquireSync);
        }

        #endregion

        #region acquire Pilot

        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_PILOT_ACQ with band class, channel and acquisition mode.
        /// </summary>
        private void acquirePilot()
        {
            ctrlTable.Add(this.cboBoxPilotBandClass.Name,this.cboBoxPilotBandClass);
            ctrlTable.Add(this.cboBoxPilotMode.Name,this.cboBoxPilotMode);
            ctrlTable.Add(this.txtBoxPilotFreq.Name,this.txtBoxPilotFreq);
            // The digit filter is attached to the channel box only; the two combos use
            // DropDownList style and cannot be typed into.
            txtBoxPilotFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            ArrayList al = new ArrayList();
            // FULL, MINI and MICRO map to CDMA2000_PILOT_ACQ_MODE values; the Tag of 0 means FULL
            // if read as a position.
            al.Add(new CFtmDataPair("FULL",CDMA2000_PILOT_ACQ_MODE.FULL));
            al.Add(new CFtmDataPair("MINI",CDMA2000_PILOT_ACQ_MODE.MINI));
            al.Add(new CFtmDataPair("MICRO",CDMA2000_PILOT_ACQ_MODE.MICRO));
            ComboDataBind(cboBoxPilotMode,al);

            cboBoxPilotBandClass.Tag = 0;
            cboBoxPilotMode.Tag = 0;
            txtBoxPilotFreq.Tag = "387";

            ftmAction ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_PILOT_ACQ";
            ftma.testBriefDesp = "Acquire the pilot";
            // Band class and mode are FTM_ULONG and the channel is FTM_USHORT, added in the order
            // band, channel, mode.
            ftmCtrlData BandClass = new ftmCtrlData(this.cboBoxPilotBandClass,FTMDATASIZE.FTM_ULONG);
            ftmCtrlData Channel = new ftmCtrlData(this.txtBoxPilotFreq,FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ACQMode = new ftmCtrlData(this.cboBoxPilotMode,FTMDATASIZE.FTM_ULONG);
            ftma.addInput(BandClass);
            ftma.addInput(Channel);
            ftma.addInput(ACQMode);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa,this.bnAcquirePilot);

        }

        #endregion
        #region Config SER Measurement
        /// <summary>
        /// Sets up QLIB_FTM_CDMA2000_NS_SetSER_RCandRS with radio configuration and rate set, both
        /// FTM_ULONG; this choice governs how the SER shown in the statistics group is computed.
        /// </summary>
        private void configSERMeasurement()
        {
            ctrlTable.Add(cboCfgSERMeasRadioCfg.Name, cboCfgSERMeasRadioCfg);
            ctrlTable.Add(cboCfgSERMeasRateSet.Name, cboCfgSERMeasRateSet);

            ArrayList al = new ArrayList();
            // The rate set list reuses the reverse FCH rate enum with its own display strings,
            // separate from the R-FCH combo's list.
            al.Add(new CFtmDataPair("Full Rate", CDMA2000_RFCH_RATE.FTM_REV_FCH_FULL_RATE));
            al.Add(new CFtmDataPair("Half Rate", CDMA2000_RFCH_RATE.FTM_REV_FCH_HALF_RATE));
            al.Add(new CFtmDataPair("Qtr Rate", CDMA2000_RFCH_RATE.FTM_REV_FCH_QTR_RATE));
            al.Add(new CFtmDataPair("Eigth Rate", CDMA2000_RFCH_RATE.FTM_REV_8TH_RATE));
            ComboDataBind(this.cboCfgSERMeasRateSet, al);

            // The radio configuration combo was filled in the constructor with FWD_RC_1 to
            // FWD_RC_5, so only its Tag is set here.
            cboCfgSERMeasRadioCfg.Tag = 0;
            cboCfgSERMeasRateSet.Tag = 0;

            ftmAction ftma;
            ftma = new ftmAction(this);
            ftma.apiTestName = "QLIB_FTM_CDMA2000_NS_SetSER_RCandRS";
            ftma.testBriefDesp = "Sets the radio configuratoin and FCH rate set to be used for calculating SER";
            ftmCtrlData RadioConfig = new ftmCtrlData(this.cboCfgSERMeasRadioCfg, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData RateSet = new ftmCtrlData(this.cboCfgSERMeasRateSet, FTMDATASIZE.FTM_ULONG);
            ftma.addInput(RadioConfig);
            ftma.addInput(RateSet);
            ArrayList aa = new ArrayList();
            aa.Add(ftma);
            this.Actions2Button(aa, this.bnCfgSERMeasurement);
        }
        #endregion


        #endregion
        #region dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed resources are released only on an explicit Dispose; on a finalizer path the
            // components container is left alone.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base Dispose runs in both cases, so the inherited control state is always torn
            // down.
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnAcquirePilot = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cboBoxPilotMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBoxPilotFreq = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboBoxPilotBandClass = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bnAcquireSync = new System.Windows.Forms.Button();
            this.bnDeassignAllTraffic = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnAssignFFCH = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBoxFFCHMaxSetpt = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBoxFFCHMinSetpt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBoxFFCHTargetFer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBoxFFCHInitSetpt = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBoxFFCHFPCMode = new System.Windows.Forms.TextBox();
            this.chkBoxFFCHFFPCEnable = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtBoxFFCHFrameOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBoxFFCHSubchanGain = new System.Windows.Forms.TextBox();
            this.chkBoxFFCHBypassLC = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboBoxFFCHMaskID = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoxFFCHWalsh = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboBoxFFCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cboFSCHCodingType = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cboFSCHRate = new System.Windows.Forms.ComboBox();
            this.bnAssignFSCH = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFSCHMaxSetpt = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtFSCHMinSetpt = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtFSCHTargetFer = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtFSCHInitSetpt = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtFSCHFPCMode = new System.Windows.Forms.TextBox();
            this.chkFSCHFFPCEnable = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cboFSCHQOFMaskID = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtFSCHWalsh = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboFSCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.bnAssignRFCH = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.txtRFCHTxPattern = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtRFCHNumPreambles = new System.Windows.Forms.TextBox();
            this.chkRFCHEnableRPC = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cboRFCHRate = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtRFCHFrameOffset = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cboRFCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cboRSCHCodingType = new System.Windows.Forms.ComboBox();
            this.bnAssignRSCH = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.txtRSCHTxPattern = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboRSCHRate = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cboRSCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.bnEnableFCHLoopback = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.bnEnableLoopbackDCCH = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtFDCCHSoPri = new System.Windows.Forms.TextBox();
            this.chkFDCCHOlpcEnable = new System.Windows.Forms.CheckBox();
            this.chkFDCCHIlpcEnable = new System.Windows.Forms.CheckBox();
            this.bnAssignFDCCH = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.txtFDCCHMaxSetpt = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtFDCCHMinSetpt = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtFDCCHTargetFer = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtFDCCHSoSec = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtFDCCHSubChanGain = new System.Windows.Forms.TextBox();
            this.chkFDCCHBypassLc = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cboFDCCHMaskId = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtFDCCHWalsh = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cboFDCCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtRDCCHSchLtuSize = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cboRDCCHSchRc = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cboRDCCHSchTurbo = new System.Windows.Forms.ComboBox();
            this.bnAssignRDCCH = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.txtRDCCHTxPattern = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtRDCCHNumPreambles = new System.Windows.Forms.TextBox();
            this.chkRDCCHSchOn = new System.Windows.Forms.CheckBox();
            this.label50 = new System.Windows.Forms.Label();
            this.cboRDCCHSchRate = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtRDCCHFrameOffset = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cboRDCCHRadioCfg = new System.Windows.Forms.ComboBox();
            this.bnEnableLoopbackSCH = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkGoToFfpcEnable = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtGoToWalsh = new System.Windows.Forms.TextBox();
            this.bnGoToFwdTraffic = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.cboGoToRadioCfg = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtGoToCdmaFreq = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cboGoToBandClass = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.chkEnableDivAgcLog = new System.Windows.Forms.CheckBox();
            this.cboTC = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.cboStartDRType = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.bnStopNS = new System.Windows.Forms.Button();
            this.bnStartNS = new System.Windows.Forms.Button();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.pageCDMAScndTestCallMode1 = new QRCT.GUI.pageCDMAScndTestCallMode();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.bnCfgSERMeasurement = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.cboCfgSERMeasRateSet = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.cboCfgSERMeasRadioCfg = new System.Windows.Forms.ComboBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.bnHHO = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.txtHHOChannel = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.cboHHOBand = new System.Windows.Forms.ComboBox();
            this.chkHHO_RPCEnable = new System.Windows.Forms.CheckBox();
            this.cboPowerType = new System.Windows.Forms.ComboBox();
            this.txtRevPwr = new System.Windows.Forms.TextBox();
            this.bnSetReversePower = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtSER = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.txtFER = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.bnCDMA2000ResetFFCHStat = new System.Windows.Forms.Button();
            this.txtFFCHNumFrames = new System.Windows.Forms.TextBox();
            this.txtFFCHFrameErrors = new System.Windows.Forms.TextBox();
            this.txtFFCHNumSyms = new System.Windows.Forms.TextBox();
            this.txtFFCHSymErrors = new System.Windows.Forms.TextBox();
            this.bnGetCDMA2000FFCHStat = new System.Windows.Forms.Button();
            this.txtRxLevelAGC = new System.Windows.Forms.TextBox();
            this.txtRxLeveldBm = new System.Windows.Forms.TextBox();
            this.bnGetRxLevel = new System.Windows.Forms.Button();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.cboRxLevelChain = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnAcquirePilot);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboBoxPilotMode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBoxPilotFreq);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboBoxPilotBandClass);
            this.groupBox1.Location = new System.Drawing.Point(8, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pilot Channel";
            // 
            // bnAcquirePilot
            // 
            this.bnAcquirePilot.Location = new System.Drawing.Point(8, 88);
            this.bnAcquirePilot.Name = "bnAcquirePilot";
            this.bnAcquirePilot.Size = new System.Drawing.Size(110, 20);
            this.bnAcquirePilot.TabIndex = 3;
            this.bnAcquirePilot.Text = "Acquire";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Acq Mode";
            // 
            // cboBoxPilotMode
            // 
            this.cboBoxPilotMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxPilotMode.Location = new System.Drawing.Point(8, 64);
            this.cboBoxPilotMode.Name = "cboBoxPilotMode";
            this.cboBoxPilotMode.Size = new System.Drawing.Size(100, 21);
            this.cboBoxPilotMode.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Channel";
            // 
            // txtBoxPilotFreq
            // 
            this.txtBoxPilotFreq.Location = new System.Drawing.Point(8, 40);
            this.txtBoxPilotFreq.Name = "txtBoxPilotFreq";
            this.txtBoxPilotFreq.TabIndex = 1;
            this.txtBoxPilotFreq.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Band Class";
            // 
            // cboBoxPilotBandClass
            // 
            this.cboBoxPilotBandClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxPilotBandClass.Location = new System.Drawing.Point(8, 16);
            this.cboBoxPilotBandClass.Name = "cboBoxPilotBandClass";
            this.cboBoxPilotBandClass.Size = new System.Drawing.Size(100, 21);
            this.cboBoxPilotBandClass.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bnAcquireSync);
            this.groupBox2.Location = new System.Drawing.Point(8, 336);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 48);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sync Channel";
            // 
            // bnAcquireSync
            // 
            this.bnAcquireSync.Location = new System.Drawing.Point(8, 16);
            this.bnAcquireSync.Name = "bnAcquireSync";
            this.bnAcquireSync.Size = new System.Drawing.Size(110, 20);
            this.bnAcquireSync.TabIndex = 0;
            this.bnAcquireSync.Text = "Acquire";
            // 
            // bnDeassignAllTraffic
            // 
            this.bnDeassignAllTraffic.Location = new System.Drawing.Point(8, 16);
            this.bnDeassignAllTraffic.Name = "bnDeassignAllTraffic";
            this.bnDeassignAllTraffic.Size = new System.Drawing.Size(110, 20);
            this.bnDeassignAllTraffic.TabIndex = 1;
            this.bnDeassignAllTraffic.Text = "Release";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnAssignFFCH);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtBoxFFCHMaxSetpt);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtBoxFFCHMinSetpt);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtBoxFFCHTargetFer);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtBoxFFCHInitSetpt);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtBoxFFCHFPCMode);
            this.groupBox3.Controls.Add(this.chkBoxFFCHFFPCEnable);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtBoxFFCHFrameOffset);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtBoxFFCHSubchanGain);
            this.groupBox3.Controls.Add(this.chkBoxFFCHBypassLC);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cboBoxFFCHMaskID);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtBoxFFCHWalsh);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.cboBoxFFCHRadioCfg);
            this.groupBox3.Location = new System.Drawing.Point(8, 24);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 336);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "F-FCH Configuration";
            // 
            // bnAssignFFCH
            // 
            this.bnAssignFFCH.Location = new System.Drawing.Point(8, 304);
            this.bnAssignFFCH.Name = "bnAssignFFCH";
            this.bnAssignFFCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignFFCH.TabIndex = 12;
            this.bnAssignFFCH.Text = "Assign F-FCH";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 282);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 22;
            this.label13.Text = "Max Setpt";
            // 
            // txtBoxFFCHMaxSetpt
            // 
            this.txtBoxFFCHMaxSetpt.Location = new System.Drawing.Point(8, 280);
            this.txtBoxFFCHMaxSetpt.Name = "txtBoxFFCHMaxSetpt";
            this.txtBoxFFCHMaxSetpt.TabIndex = 11;
            this.txtBoxFFCHMaxSetpt.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(112, 258);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 16);
            this.label12.TabIndex = 21;
            this.label12.Text = "Min Setpt";
            // 
            // txtBoxFFCHMinSetpt
            // 
            this.txtBoxFFCHMinSetpt.Location = new System.Drawing.Point(8, 256);
            this.txtBoxFFCHMinSetpt.Name = "txtBoxFFCHMinSetpt";
            this.txtBoxFFCHMinSetpt.TabIndex = 10;
            this.txtBoxFFCHMinSetpt.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(112, 234);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 20;
            this.label11.Text = "Target FER";
            // 
            // txtBoxFFCHTargetFer
            // 
            this.txtBoxFFCHTargetFer.Location = new System.Drawing.Point(8, 232);
            this.txtBoxFFCHTargetFer.Name = "txtBoxFFCHTargetFer";
            this.txtBoxFFCHTargetFer.TabIndex = 9;
            this.txtBoxFFCHTargetFer.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(112, 210);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 19;
            this.label10.Text = "Init Setpt";
            // 
            // txtBoxFFCHInitSetpt
            // 
            this.txtBoxFFCHInitSetpt.Location = new System.Drawing.Point(8, 208);
            this.txtBoxFFCHInitSetpt.Name = "txtBoxFFCHInitSetpt";
            this.txtBoxFFCHInitSetpt.TabIndex = 8;
            this.txtBoxFFCHInitSetpt.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 18;
            this.label9.Text = "FPC Mode";
            // 
            // txtBoxFFCHFPCMode
            // 
            this.txtBoxFFCHFPCMode.Location = new System.Drawing.Point(8, 184);
            this.txtBoxFFCHFPCMode.Name = "txtBoxFFCHFPCMode";
            this.txtBoxFFCHFPCMode.TabIndex = 7;
            this.txtBoxFFCHFPCMode.Text = "";
            // 
            // chkBoxFFCHFFPCEnable
            // 
            this.chkBoxFFCHFFPCEnable.Location = new System.Drawing.Point(8, 160);
            this.chkBoxFFCHFFPCEnable.Name = "chkBoxFFCHFFPCEnable";
            this.chkBoxFFCHFFPCEnable.TabIndex = 6;
            this.chkBoxFFCHFFPCEnable.Text = "FFPC Enable";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "Frame Offset";
            // 
            // txtBoxFFCHFrameOffset
            // 
            this.txtBoxFFCHFrameOffset.Location = new System.Drawing.Point(8, 112);
            this.txtBoxFFCHFrameOffset.Name = "txtBoxFFCHFrameOffset";
            this.txtBoxFFCHFrameOffset.TabIndex = 4;
            this.txtBoxFFCHFrameOffset.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "Subchan Gain";
            // 
            // txtBoxFFCHSubchanGain
            // 
            this.txtBoxFFCHSubchanGain.Location = new System.Drawing.Point(8, 136);
            this.txtBoxFFCHSubchanGain.Name = "txtBoxFFCHSubchanGain";
            this.txtBoxFFCHSubchanGain.TabIndex = 5;
            this.txtBoxFFCHSubchanGain.Text = "";
            // 
            // chkBoxFFCHBypassLC
            // 
            this.chkBoxFFCHBypassLC.Location = new System.Drawing.Point(8, 88);
            this.chkBoxFFCHBypassLC.Name = "chkBoxFFCHBypassLC";
            this.chkBoxFFCHBypassLC.TabIndex = 3;
            this.chkBoxFFCHBypassLC.Text = "Bypass LC";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 15;
            this.label6.Text = "QOF Mask ID";
            // 
            // cboBoxFFCHMaskID
            // 
            this.cboBoxFFCHMaskID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxFFCHMaskID.Location = new System.Drawing.Point(8, 64);
            this.cboBoxFFCHMaskID.Name = "cboBoxFFCHMaskID";
            this.cboBoxFFCHMaskID.Size = new System.Drawing.Size(100, 21);
            this.cboBoxFFCHMaskID.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 14;
            this.label5.Text = "Walsh";
            // 
            // txtBoxFFCHWalsh
            // 
            this.txtBoxFFCHWalsh.Location = new System.Drawing.Point(8, 40);
            this.txtBoxFFCHWalsh.Name = "txtBoxFFCHWalsh";
            this.txtBoxFFCHWalsh.TabIndex = 1;
            this.txtBoxFFCHWalsh.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "Radio Cfg";
            // 
            // cboBoxFFCHRadioCfg
            // 
            this.cboBoxFFCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxFFCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboBoxFFCHRadioCfg.Name = "cboBoxFFCHRadioCfg";
            this.cboBoxFFCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboBoxFFCHRadioCfg.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.cboFSCHCodingType);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.cboFSCHRate);
            this.groupBox4.Controls.Add(this.bnAssignFSCH);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtFSCHMaxSetpt);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txtFSCHMinSetpt);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtFSCHTargetFer);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtFSCHInitSetpt);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.txtFSCHFPCMode);
            this.groupBox4.Controls.Add(this.chkFSCHFFPCEnable);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.cboFSCHQOFMaskID);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.txtFSCHWalsh);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.cboFSCHRadioCfg);
            this.groupBox4.Location = new System.Drawing.Point(8, 24);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(208, 336);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "F-SCH Configuration";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 114);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 16);
            this.label19.TabIndex = 16;
            this.label19.Text = "Coding Type";
            // 
            // cboFSCHCodingType
            // 
            this.cboFSCHCodingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFSCHCodingType.Location = new System.Drawing.Point(8, 112);
            this.cboFSCHCodingType.Name = "cboFSCHCodingType";
            this.cboFSCHCodingType.Size = new System.Drawing.Size(100, 21);
            this.cboFSCHCodingType.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(112, 90);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(72, 16);
            this.label24.TabIndex = 15;
            this.label24.Text = "SCH Rate";
            // 
            // cboFSCHRate
            // 
            this.cboFSCHRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFSCHRate.Location = new System.Drawing.Point(8, 88);
            this.cboFSCHRate.Name = "cboFSCHRate";
            this.cboFSCHRate.Size = new System.Drawing.Size(100, 21);
            this.cboFSCHRate.TabIndex = 3;
            // 
            // bnAssignFSCH
            // 
            this.bnAssignFSCH.Location = new System.Drawing.Point(8, 304);
            this.bnAssignFSCH.Name = "bnAssignFSCH";
            this.bnAssignFSCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignFSCH.TabIndex = 11;
            this.bnAssignFSCH.Text = "Assign F-SCH";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(112, 258);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 16);
            this.label14.TabIndex = 21;
            this.label14.Text = "Max Setpt";
            // 
            // txtFSCHMaxSetpt
            // 
            this.txtFSCHMaxSetpt.Location = new System.Drawing.Point(8, 256);
            this.txtFSCHMaxSetpt.Name = "txtFSCHMaxSetpt";
            this.txtFSCHMaxSetpt.TabIndex = 10;
            this.txtFSCHMaxSetpt.Text = "";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 234);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 16);
            this.label15.TabIndex = 20;
            this.label15.Text = "Min Setpt";
            // 
            // txtFSCHMinSetpt
            // 
            this.txtFSCHMinSetpt.Location = new System.Drawing.Point(8, 232);
            this.txtFSCHMinSetpt.Name = "txtFSCHMinSetpt";
            this.txtFSCHMinSetpt.TabIndex = 9;
            this.txtFSCHMinSetpt.Text = "";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(112, 210);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 16);
            this.label16.TabIndex = 19;
            this.label16.Text = "Target FER";
            // 
            // txtFSCHTargetFer
            // 
            this.txtFSCHTargetFer.Location = new System.Drawing.Point(8, 208);
            this.txtFSCHTargetFer.Name = "txtFSCHTargetFer";
            this.txtFSCHTargetFer.TabIndex = 8;
            this.txtFSCHTargetFer.Text = "";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(112, 186);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 16);
            this.label17.TabIndex = 18;
            this.label17.Text = "Init Setpt";
            // 
            // txtFSCHInitSetpt
            // 
            this.txtFSCHInitSetpt.Location = new System.Drawing.Point(8, 184);
            this.txtFSCHInitSetpt.Name = "txtFSCHInitSetpt";
            this.txtFSCHInitSetpt.TabIndex = 7;
            this.txtFSCHInitSetpt.Text = "";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(112, 162);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 16);
            this.label18.TabIndex = 17;
            this.label18.Text = "FPC Mode";
            // 
            // txtFSCHFPCMode
            // 
            this.txtFSCHFPCMode.Location = new System.Drawing.Point(8, 160);
            this.txtFSCHFPCMode.Name = "txtFSCHFPCMode";
            this.txtFSCHFPCMode.TabIndex = 6;
            this.txtFSCHFPCMode.Text = "";
            // 
            // chkFSCHFFPCEnable
            // 
            this.chkFSCHFFPCEnable.Location = new System.Drawing.Point(8, 136);
            this.chkFSCHFFPCEnable.Name = "chkFSCHFFPCEnable";
            this.chkFSCHFFPCEnable.TabIndex = 5;
            this.chkFSCHFFPCEnable.Text = "FFPC Enable";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(112, 66);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 16);
            this.label21.TabIndex = 14;
            this.label21.Text = "QOF Mask ID";
            // 
            // cboFSCHQOFMaskID
            // 
            this.cboFSCHQOFMaskID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFSCHQOFMaskID.Location = new System.Drawing.Point(8, 64);
            this.cboFSCHQOFMaskID.Name = "cboFSCHQOFMaskID";
            this.cboFSCHQOFMaskID.Size = new System.Drawing.Size(100, 21);
            this.cboFSCHQOFMaskID.TabIndex = 2;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(112, 42);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(56, 16);
            this.label22.TabIndex = 13;
            this.label22.Text = "Walsh";
            // 
            // txtFSCHWalsh
            // 
            this.txtFSCHWalsh.Location = new System.Drawing.Point(8, 40);
            this.txtFSCHWalsh.Name = "txtFSCHWalsh";
            this.txtFSCHWalsh.TabIndex = 1;
            this.txtFSCHWalsh.Text = "";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(112, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 16);
            this.label23.TabIndex = 12;
            this.label23.Text = "Radio Cfg";
            // 
            // cboFSCHRadioCfg
            // 
            this.cboFSCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFSCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboFSCHRadioCfg.Name = "cboFSCHRadioCfg";
            this.cboFSCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboFSCHRadioCfg.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.bnAssignRFCH);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.txtRFCHTxPattern);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.txtRFCHNumPreambles);
            this.groupBox5.Controls.Add(this.chkRFCHEnableRPC);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.cboRFCHRate);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.txtRFCHFrameOffset);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.cboRFCHRadioCfg);
            this.groupBox5.Location = new System.Drawing.Point(8, 368);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(208, 208);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "R-FCH Configuration";
            // 
            // bnAssignRFCH
            // 
            this.bnAssignRFCH.Location = new System.Drawing.Point(8, 168);
            this.bnAssignRFCH.Name = "bnAssignRFCH";
            this.bnAssignRFCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignRFCH.TabIndex = 6;
            this.bnAssignRFCH.Text = "Assign R-FCH";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(112, 138);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 16);
            this.label29.TabIndex = 11;
            this.label29.Text = "Tx Pattern";
            // 
            // txtRFCHTxPattern
            // 
            this.txtRFCHTxPattern.Location = new System.Drawing.Point(8, 136);
            this.txtRFCHTxPattern.Name = "txtRFCHTxPattern";
            this.txtRFCHTxPattern.TabIndex = 5;
            this.txtRFCHTxPattern.Text = "";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(112, 112);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(88, 21);
            this.label30.TabIndex = 10;
            this.label30.Text = "Num Pream";
            // 
            // txtRFCHNumPreambles
            // 
            this.txtRFCHNumPreambles.Location = new System.Drawing.Point(8, 112);
            this.txtRFCHNumPreambles.Name = "txtRFCHNumPreambles";
            this.txtRFCHNumPreambles.TabIndex = 4;
            this.txtRFCHNumPreambles.Text = "";
            // 
            // chkRFCHEnableRPC
            // 
            this.chkRFCHEnableRPC.Location = new System.Drawing.Point(8, 88);
            this.chkRFCHEnableRPC.Name = "chkRFCHEnableRPC";
            this.chkRFCHEnableRPC.TabIndex = 3;
            this.chkRFCHEnableRPC.Text = "Enable RPC";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(112, 66);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(72, 16);
            this.label31.TabIndex = 9;
            this.label31.Text = "FCH Rate";
            // 
            // cboRFCHRate
            // 
            this.cboRFCHRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRFCHRate.Location = new System.Drawing.Point(8, 64);
            this.cboRFCHRate.Name = "cboRFCHRate";
            this.cboRFCHRate.Size = new System.Drawing.Size(100, 21);
            this.cboRFCHRate.TabIndex = 2;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(112, 42);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 16);
            this.label32.TabIndex = 8;
            this.label32.Text = "Frame Offset";
            // 
            // txtRFCHFrameOffset
            // 
            this.txtRFCHFrameOffset.Location = new System.Drawing.Point(8, 40);
            this.txtRFCHFrameOffset.Name = "txtRFCHFrameOffset";
            this.txtRFCHFrameOffset.TabIndex = 1;
            this.txtRFCHFrameOffset.Text = "";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(112, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 16);
            this.label33.TabIndex = 7;
            this.label33.Text = "Radio Cfg";
            // 
            // cboRFCHRadioCfg
            // 
            this.cboRFCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRFCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboRFCHRadioCfg.Name = "cboRFCHRadioCfg";
            this.cboRFCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboRFCHRadioCfg.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.cboRSCHCodingType);
            this.groupBox6.Controls.Add(this.bnAssignRSCH);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.txtRSCHTxPattern);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.cboRSCHRate);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.cboRSCHRadioCfg);
            this.groupBox6.Location = new System.Drawing.Point(8, 368);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 256);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "R-SCH Configuration";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(112, 66);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(84, 16);
            this.label27.TabIndex = 7;
            this.label27.Text = "Coding Type";
            // 
            // cboRSCHCodingType
            // 
            this.cboRSCHCodingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRSCHCodingType.Location = new System.Drawing.Point(8, 64);
            this.cboRSCHCodingType.Name = "cboRSCHCodingType";
            this.cboRSCHCodingType.Size = new System.Drawing.Size(100, 21);
            this.cboRSCHCodingType.TabIndex = 2;
            // 
            // bnAssignRSCH
            // 
            this.bnAssignRSCH.Location = new System.Drawing.Point(8, 224);
            this.bnAssignRSCH.Name = "bnAssignRSCH";
            this.bnAssignRSCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignRSCH.TabIndex = 4;
            this.bnAssignRSCH.Text = "Assign R-SCH";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 90);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Tx Pattern";
            // 
            // txtRSCHTxPattern
            // 
            this.txtRSCHTxPattern.Location = new System.Drawing.Point(8, 88);
            this.txtRSCHTxPattern.Name = "txtRSCHTxPattern";
            this.txtRSCHTxPattern.TabIndex = 3;
            this.txtRSCHTxPattern.Text = "";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(112, 42);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(72, 16);
            this.label26.TabIndex = 6;
            this.label26.Text = "SCH Rate";
            // 
            // cboRSCHRate
            // 
            this.cboRSCHRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRSCHRate.Location = new System.Drawing.Point(8, 40);
            this.cboRSCHRate.Name = "cboRSCHRate";
            this.cboRSCHRate.Size = new System.Drawing.Size(100, 21);
            this.cboRSCHRate.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(112, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(64, 16);
            this.label28.TabIndex = 5;
            this.label28.Text = "Radio Cfg";
            // 
            // cboRSCHRadioCfg
            // 
            this.cboRSCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRSCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboRSCHRadioCfg.Name = "cboRSCHRadioCfg";
            this.cboRSCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboRSCHRadioCfg.TabIndex = 0;
            // 
            // bnEnableFCHLoopback
            // 
            this.bnEnableFCHLoopback.Location = new System.Drawing.Point(16, 592);
            this.bnEnableFCHLoopback.Name = "bnEnableFCHLoopback";
            this.bnEnableFCHLoopback.Size = new System.Drawing.Size(110, 20);
            this.bnEnableFCHLoopback.TabIndex = 2;
            this.bnEnableFCHLoopback.Text = "FCH LB";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.bnEnableLoopbackDCCH);
            this.groupBox7.Controls.Add(this.groupBox9);
            this.groupBox7.Controls.Add(this.groupBox10);
            this.groupBox7.Location = new System.Drawing.Point(720, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(224, 680);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "DCCH";
            // 
            // bnEnableLoopbackDCCH
            // 
            this.bnEnableLoopbackDCCH.Location = new System.Drawing.Point(16, 640);
            this.bnEnableLoopbackDCCH.Name = "bnEnableLoopbackDCCH";
            this.bnEnableLoopbackDCCH.Size = new System.Drawing.Size(110, 20);
            this.bnEnableLoopbackDCCH.TabIndex = 2;
            this.bnEnableLoopbackDCCH.Text = "DCCH LB";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label47);
            this.groupBox9.Controls.Add(this.txtFDCCHSoPri);
            this.groupBox9.Controls.Add(this.chkFDCCHOlpcEnable);
            this.groupBox9.Controls.Add(this.chkFDCCHIlpcEnable);
            this.groupBox9.Controls.Add(this.bnAssignFDCCH);
            this.groupBox9.Controls.Add(this.label37);
            this.groupBox9.Controls.Add(this.txtFDCCHMaxSetpt);
            this.groupBox9.Controls.Add(this.label38);
            this.groupBox9.Controls.Add(this.txtFDCCHMinSetpt);
            this.groupBox9.Controls.Add(this.label39);
            this.groupBox9.Controls.Add(this.txtFDCCHTargetFer);
            this.groupBox9.Controls.Add(this.label41);
            this.groupBox9.Controls.Add(this.txtFDCCHSoSec);
            this.groupBox9.Controls.Add(this.label43);
            this.groupBox9.Controls.Add(this.txtFDCCHSubChanGain);
            this.groupBox9.Controls.Add(this.chkFDCCHBypassLc);
            this.groupBox9.Controls.Add(this.label44);
            this.groupBox9.Controls.Add(this.cboFDCCHMaskId);
            this.groupBox9.Controls.Add(this.label45);
            this.groupBox9.Controls.Add(this.txtFDCCHWalsh);
            this.groupBox9.Controls.Add(this.label46);
            this.groupBox9.Controls.Add(this.cboFDCCHRadioCfg);
            this.groupBox9.Location = new System.Drawing.Point(8, 24);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(208, 336);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "F-DCCH Configuration";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(112, 114);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(56, 16);
            this.label47.TabIndex = 18;
            this.label47.Text = "SO Pri";
            // 
            // txtFDCCHSoPri
            // 
            this.txtFDCCHSoPri.Location = new System.Drawing.Point(8, 112);
            this.txtFDCCHSoPri.Name = "txtFDCCHSoPri";
            this.txtFDCCHSoPri.TabIndex = 4;
            this.txtFDCCHSoPri.Text = "";
            // 
            // chkFDCCHOlpcEnable
            // 
            this.chkFDCCHOlpcEnable.Location = new System.Drawing.Point(8, 184);
            this.chkFDCCHOlpcEnable.Name = "chkFDCCHOlpcEnable";
            this.chkFDCCHOlpcEnable.Size = new System.Drawing.Size(112, 16);
            this.chkFDCCHOlpcEnable.TabIndex = 8;
            this.chkFDCCHOlpcEnable.Text = "OLPC Enable";
            // 
            // chkFDCCHIlpcEnable
            // 
            this.chkFDCCHIlpcEnable.Location = new System.Drawing.Point(8, 160);
            this.chkFDCCHIlpcEnable.Name = "chkFDCCHIlpcEnable";
            this.chkFDCCHIlpcEnable.Size = new System.Drawing.Size(104, 16);
            this.chkFDCCHIlpcEnable.TabIndex = 7;
            this.chkFDCCHIlpcEnable.Text = "ILPC Enable";
            // 
            // bnAssignFDCCH
            // 
            this.bnAssignFDCCH.Location = new System.Drawing.Point(8, 304);
            this.bnAssignFDCCH.Name = "bnAssignFDCCH";
            this.bnAssignFDCCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignFDCCH.TabIndex = 14;
            this.bnAssignFDCCH.Text = "Assign F-DCCH";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(112, 274);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 16);
            this.label37.TabIndex = 25;
            this.label37.Text = "Max Setpt";
            // 
            // txtFDCCHMaxSetpt
            // 
            this.txtFDCCHMaxSetpt.Location = new System.Drawing.Point(8, 272);
            this.txtFDCCHMaxSetpt.Name = "txtFDCCHMaxSetpt";
            this.txtFDCCHMaxSetpt.TabIndex = 13;
            this.txtFDCCHMaxSetpt.Text = "";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(112, 250);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(64, 16);
            this.label38.TabIndex = 24;
            this.label38.Text = "Min Setpt";
            // 
            // txtFDCCHMinSetpt
            // 
            this.txtFDCCHMinSetpt.Location = new System.Drawing.Point(8, 248);
            this.txtFDCCHMinSetpt.Name = "txtFDCCHMinSetpt";
            this.txtFDCCHMinSetpt.TabIndex = 12;
            this.txtFDCCHMinSetpt.Text = "";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(113, 226);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(79, 16);
            this.label39.TabIndex = 23;
            this.label39.Text = "Target FER";
            // 
            // txtFDCCHTargetFer
            // 
            this.txtFDCCHTargetFer.Location = new System.Drawing.Point(8, 224);
            this.txtFDCCHTargetFer.Name = "txtFDCCHTargetFer";
            this.txtFDCCHTargetFer.TabIndex = 11;
            this.txtFDCCHTargetFer.Text = "";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(112, 138);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(56, 16);
            this.label41.TabIndex = 19;
            this.label41.Text = "SO Sec";
            // 
            // txtFDCCHSoSec
            // 
            this.txtFDCCHSoSec.Location = new System.Drawing.Point(8, 136);
            this.txtFDCCHSoSec.Name = "txtFDCCHSoSec";
            this.txtFDCCHSoSec.TabIndex = 5;
            this.txtFDCCHSoSec.Text = "";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(112, 202);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(93, 16);
            this.label43.TabIndex = 22;
            this.label43.Text = "SubChan Gain";
            // 
            // txtFDCCHSubChanGain
            // 
            this.txtFDCCHSubChanGain.Location = new System.Drawing.Point(8, 200);
            this.txtFDCCHSubChanGain.Name = "txtFDCCHSubChanGain";
            this.txtFDCCHSubChanGain.TabIndex = 10;
            this.txtFDCCHSubChanGain.Text = "";
            // 
            // chkFDCCHBypassLc
            // 
            this.chkFDCCHBypassLc.Location = new System.Drawing.Point(8, 88);
            this.chkFDCCHBypassLc.Name = "chkFDCCHBypassLc";
            this.chkFDCCHBypassLc.TabIndex = 3;
            this.chkFDCCHBypassLc.Text = "Bypass LC";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(112, 66);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(88, 16);
            this.label44.TabIndex = 17;
            this.label44.Text = "QOF Mask ID";
            // 
            // cboFDCCHMaskId
            // 
            this.cboFDCCHMaskId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFDCCHMaskId.Location = new System.Drawing.Point(8, 64);
            this.cboFDCCHMaskId.Name = "cboFDCCHMaskId";
            this.cboFDCCHMaskId.Size = new System.Drawing.Size(100, 21);
            this.cboFDCCHMaskId.TabIndex = 2;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(112, 42);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(56, 16);
            this.label45.TabIndex = 16;
            this.label45.Text = "Walsh";
            // 
            // txtFDCCHWalsh
            // 
            this.txtFDCCHWalsh.Location = new System.Drawing.Point(8, 40);
            this.txtFDCCHWalsh.Name = "txtFDCCHWalsh";
            this.txtFDCCHWalsh.TabIndex = 1;
            this.txtFDCCHWalsh.Text = "";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(112, 18);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(64, 16);
            this.label46.TabIndex = 15;
            this.label46.Text = "Radio Cfg";
            // 
            // cboFDCCHRadioCfg
            // 
            this.cboFDCCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFDCCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboFDCCHRadioCfg.Name = "cboFDCCHRadioCfg";
            this.cboFDCCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboFDCCHRadioCfg.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label55);
            this.groupBox10.Controls.Add(this.txtRDCCHSchLtuSize);
            this.groupBox10.Controls.Add(this.label54);
            this.groupBox10.Controls.Add(this.cboRDCCHSchRc);
            this.groupBox10.Controls.Add(this.label53);
            this.groupBox10.Controls.Add(this.cboRDCCHSchTurbo);
            this.groupBox10.Controls.Add(this.bnAssignRDCCH);
            this.groupBox10.Controls.Add(this.label48);
            this.groupBox10.Controls.Add(this.txtRDCCHTxPattern);
            this.groupBox10.Controls.Add(this.label49);
            this.groupBox10.Controls.Add(this.txtRDCCHNumPreambles);
            this.groupBox10.Controls.Add(this.chkRDCCHSchOn);
            this.groupBox10.Controls.Add(this.label50);
            this.groupBox10.Controls.Add(this.cboRDCCHSchRate);
            this.groupBox10.Controls.Add(this.label51);
            this.groupBox10.Controls.Add(this.txtRDCCHFrameOffset);
            this.groupBox10.Controls.Add(this.label52);
            this.groupBox10.Controls.Add(this.cboRDCCHRadioCfg);
            this.groupBox10.Location = new System.Drawing.Point(8, 368);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(200, 256);
            this.groupBox10.TabIndex = 1;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "R-DCCH Configuration";
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(112, 130);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(85, 16);
            this.label55.TabIndex = 14;
            this.label55.Text = "SCH Ltu Size";
            // 
            // txtRDCCHSchLtuSize
            // 
            this.txtRDCCHSchLtuSize.Location = new System.Drawing.Point(8, 128);
            this.txtRDCCHSchLtuSize.Name = "txtRDCCHSchLtuSize";
            this.txtRDCCHSchLtuSize.TabIndex = 5;
            this.txtRDCCHSchLtuSize.Text = "";
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(112, 82);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(72, 16);
            this.label54.TabIndex = 12;
            this.label54.Text = "SCH RC";
            // 
            // cboRDCCHSchRc
            // 
            this.cboRDCCHSchRc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRDCCHSchRc.Location = new System.Drawing.Point(8, 80);
            this.cboRDCCHSchRc.Name = "cboRDCCHSchRc";
            this.cboRDCCHSchRc.Size = new System.Drawing.Size(100, 21);
            this.cboRDCCHSchRc.TabIndex = 3;
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(112, 106);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(72, 16);
            this.label53.TabIndex = 13;
            this.label53.Text = "SCH Turbo";
            // 
            // cboRDCCHSchTurbo
            // 
            this.cboRDCCHSchTurbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRDCCHSchTurbo.ItemHeight = 13;
            this.cboRDCCHSchTurbo.Location = new System.Drawing.Point(8, 104);
            this.cboRDCCHSchTurbo.Name = "cboRDCCHSchTurbo";
            this.cboRDCCHSchTurbo.Size = new System.Drawing.Size(100, 21);
            this.cboRDCCHSchTurbo.TabIndex = 4;
            // 
            // bnAssignRDCCH
            // 
            this.bnAssignRDCCH.Location = new System.Drawing.Point(8, 224);
            this.bnAssignRDCCH.Name = "bnAssignRDCCH";
            this.bnAssignRDCCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignRDCCH.TabIndex = 9;
            this.bnAssignRDCCH.Text = "Assign R-DCCH";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(112, 202);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(72, 16);
            this.label48.TabIndex = 17;
            this.label48.Text = "Tx Pattern";
            // 
            // txtRDCCHTxPattern
            // 
            this.txtRDCCHTxPattern.Location = new System.Drawing.Point(8, 200);
            this.txtRDCCHTxPattern.Name = "txtRDCCHTxPattern";
            this.txtRDCCHTxPattern.TabIndex = 8;
            this.txtRDCCHTxPattern.Text = "";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(112, 178);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(80, 16);
            this.label49.TabIndex = 16;
            this.label49.Text = "Num Pream";
            // 
            // txtRDCCHNumPreambles
            // 
            this.txtRDCCHNumPreambles.Location = new System.Drawing.Point(8, 176);
            this.txtRDCCHNumPreambles.Name = "txtRDCCHNumPreambles";
            this.txtRDCCHNumPreambles.TabIndex = 7;
            this.txtRDCCHNumPreambles.Text = "";
            // 
            // chkRDCCHSchOn
            // 
            this.chkRDCCHSchOn.Location = new System.Drawing.Point(8, 64);
            this.chkRDCCHSchOn.Name = "chkRDCCHSchOn";
            this.chkRDCCHSchOn.Size = new System.Drawing.Size(104, 16);
            this.chkRDCCHSchOn.TabIndex = 2;
            this.chkRDCCHSchOn.Text = "SCH On";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(112, 154);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(72, 16);
            this.label50.TabIndex = 15;
            this.label50.Text = "SCH Rate";
            // 
            // cboRDCCHSchRate
            // 
            this.cboRDCCHSchRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRDCCHSchRate.Location = new System.Drawing.Point(8, 152);
            this.cboRDCCHSchRate.Name = "cboRDCCHSchRate";
            this.cboRDCCHSchRate.Size = new System.Drawing.Size(100, 21);
            this.cboRDCCHSchRate.TabIndex = 6;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(112, 42);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(83, 16);
            this.label51.TabIndex = 11;
            this.label51.Text = "Frame Offset";
            // 
            // txtRDCCHFrameOffset
            // 
            this.txtRDCCHFrameOffset.Location = new System.Drawing.Point(8, 40);
            this.txtRDCCHFrameOffset.Name = "txtRDCCHFrameOffset";
            this.txtRDCCHFrameOffset.TabIndex = 1;
            this.txtRDCCHFrameOffset.Text = "";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(112, 18);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(64, 16);
            this.label52.TabIndex = 10;
            this.label52.Text = "Radio Cfg";
            // 
            // cboRDCCHRadioCfg
            // 
            this.cboRDCCHRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRDCCHRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboRDCCHRadioCfg.Name = "cboRDCCHRadioCfg";
            this.cboRDCCHRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboRDCCHRadioCfg.TabIndex = 0;
            // 
            // bnEnableLoopbackSCH
            // 
            this.bnEnableLoopbackSCH.Location = new System.Drawing.Point(16, 640);
            this.bnEnableLoopbackSCH.Name = "bnEnableLoopbackSCH";
            this.bnEnableLoopbackSCH.Size = new System.Drawing.Size(110, 20);
            this.bnEnableLoopbackSCH.TabIndex = 2;
            this.bnEnableLoopbackSCH.Text = "SCH LB";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkGoToFfpcEnable);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Controls.Add(this.txtGoToWalsh);
            this.groupBox8.Controls.Add(this.bnGoToFwdTraffic);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.cboGoToRadioCfg);
            this.groupBox8.Controls.Add(this.label34);
            this.groupBox8.Controls.Add(this.txtGoToCdmaFreq);
            this.groupBox8.Controls.Add(this.label35);
            this.groupBox8.Controls.Add(this.cboGoToBandClass);
            this.groupBox8.Location = new System.Drawing.Point(8, 392);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(240, 168);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Goto Fwd Traffic State";
            // 
            // chkGoToFfpcEnable
            // 
            this.chkGoToFfpcEnable.Location = new System.Drawing.Point(8, 112);
            this.chkGoToFfpcEnable.Name = "chkGoToFfpcEnable";
            this.chkGoToFfpcEnable.TabIndex = 4;
            this.chkGoToFfpcEnable.Text = "FFPC Enable";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(112, 90);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(56, 16);
            this.label36.TabIndex = 9;
            this.label36.Text = "Walsh";
            // 
            // txtGoToWalsh
            // 
            this.txtGoToWalsh.Location = new System.Drawing.Point(8, 88);
            this.txtGoToWalsh.Name = "txtGoToWalsh";
            this.txtGoToWalsh.TabIndex = 3;
            this.txtGoToWalsh.Text = "";
            // 
            // bnGoToFwdTraffic
            // 
            this.bnGoToFwdTraffic.Location = new System.Drawing.Point(8, 136);
            this.bnGoToFwdTraffic.Name = "bnGoToFwdTraffic";
            this.bnGoToFwdTraffic.Size = new System.Drawing.Size(110, 20);
            this.bnGoToFwdTraffic.TabIndex = 5;
            this.bnGoToFwdTraffic.Text = "Execute";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(112, 66);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 16);
            this.label25.TabIndex = 8;
            this.label25.Text = "Radio Cfg";
            // 
            // cboGoToRadioCfg
            // 
            this.cboGoToRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGoToRadioCfg.Location = new System.Drawing.Point(8, 64);
            this.cboGoToRadioCfg.Name = "cboGoToRadioCfg";
            this.cboGoToRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboGoToRadioCfg.TabIndex = 2;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(112, 42);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(72, 16);
            this.label34.TabIndex = 7;
            this.label34.Text = "Channel";
            // 
            // txtGoToCdmaFreq
            // 
            this.txtGoToCdmaFreq.Location = new System.Drawing.Point(8, 40);
            this.txtGoToCdmaFreq.Name = "txtGoToCdmaFreq";
            this.txtGoToCdmaFreq.TabIndex = 1;
            this.txtGoToCdmaFreq.Text = "";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(112, 18);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(76, 16);
            this.label35.TabIndex = 6;
            this.label35.Text = "Band Class";
            // 
            // cboGoToBandClass
            // 
            this.cboGoToBandClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGoToBandClass.Location = new System.Drawing.Point(8, 16);
            this.cboGoToBandClass.Name = "cboGoToBandClass";
            this.cboGoToBandClass.Size = new System.Drawing.Size(100, 21);
            this.cboGoToBandClass.TabIndex = 0;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.bnLoadDefault);
            this.groupBox11.Location = new System.Drawing.Point(8, 856);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(240, 48);
            this.groupBox11.TabIndex = 9;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Restore Default Values";
            // 
            // bnLoadDefault
            // 
            this.bnLoadDefault.Location = new System.Drawing.Point(8, 16);
            this.bnLoadDefault.Name = "bnLoadDefault";
            this.bnLoadDefault.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDefault.TabIndex = 0;
            this.bnLoadDefault.Text = "Restore Defaults";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.chkEnableDivAgcLog);
            this.groupBox12.Controls.Add(this.cboTC);
            this.groupBox12.Controls.Add(this.label57);
            this.groupBox12.Controls.Add(this.cboStartDRType);
            this.groupBox12.Controls.Add(this.label56);
            this.groupBox12.Controls.Add(this.bnStopNS);
            this.groupBox12.Controls.Add(this.bnStartNS);
            this.groupBox12.Location = new System.Drawing.Point(8, 8);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(240, 120);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Set NS";
            // 
            // chkEnableDivAgcLog
            // 
            this.chkEnableDivAgcLog.Location = new System.Drawing.Point(8, 64);
            this.chkEnableDivAgcLog.Name = "chkEnableDivAgcLog";
            this.chkEnableDivAgcLog.Size = new System.Drawing.Size(168, 24);
            this.chkEnableDivAgcLog.TabIndex = 2;
            this.chkEnableDivAgcLog.Text = "Enable Diversity AGC Log";
            // 
            // cboTC
            // 
            this.cboTC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTC.Location = new System.Drawing.Point(8, 44);
            this.cboTC.Name = "cboTC";
            this.cboTC.Size = new System.Drawing.Size(100, 21);
            this.cboTC.TabIndex = 1;
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(112, 18);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(72, 16);
            this.label57.TabIndex = 5;
            this.label57.Text = "Dyn Range";
            // 
            // cboStartDRType
            // 
            this.cboStartDRType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartDRType.Location = new System.Drawing.Point(8, 16);
            this.cboStartDRType.Name = "cboStartDRType";
            this.cboStartDRType.Size = new System.Drawing.Size(100, 21);
            this.cboStartDRType.TabIndex = 0;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(112, 46);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(72, 16);
            this.label56.TabIndex = 6;
            this.label56.Text = "TC";
            // 
            // bnStopNS
            // 
            this.bnStopNS.Location = new System.Drawing.Point(120, 88);
            this.bnStopNS.Name = "bnStopNS";
            this.bnStopNS.Size = new System.Drawing.Size(110, 20);
            this.bnStopNS.TabIndex = 4;
            this.bnStopNS.Text = "Stop NS";
            // 
            // bnStartNS
            // 
            this.bnStartNS.Location = new System.Drawing.Point(8, 88);
            this.bnStartNS.Name = "bnStartNS";
            this.bnStartNS.Size = new System.Drawing.Size(110, 20);
            this.bnStartNS.TabIndex = 3;
            this.bnStartNS.Text = "Start NS";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.pageCDMAScndTestCallMode1);
            this.groupBox23.Location = new System.Drawing.Point(8, 16);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(224, 48);
            this.groupBox23.TabIndex = 0;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Secondary Chain Test Call Mode";
            // 
            // pageCDMAScndTestCallMode1
            // 
            this.pageCDMAScndTestCallMode1.AutoScroll = true;
            this.pageCDMAScndTestCallMode1.Location = new System.Drawing.Point(8, 13);
            this.pageCDMAScndTestCallMode1.Name = "pageCDMAScndTestCallMode1";
            this.pageCDMAScndTestCallMode1.Size = new System.Drawing.Size(208, 29);
            this.pageCDMAScndTestCallMode1.TabIndex = 0;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.groupBox23);
            this.groupBox13.Controls.Add(this.groupBox1);
            this.groupBox13.Location = new System.Drawing.Point(8, 136);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(240, 192);
            this.groupBox13.TabIndex = 1;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Acquire";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.groupBox3);
            this.groupBox14.Controls.Add(this.groupBox5);
            this.groupBox14.Controls.Add(this.bnEnableFCHLoopback);
            this.groupBox14.Location = new System.Drawing.Point(256, 8);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(224, 624);
            this.groupBox14.TabIndex = 3;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "FCH";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.groupBox4);
            this.groupBox15.Controls.Add(this.groupBox6);
            this.groupBox15.Controls.Add(this.bnEnableLoopbackSCH);
            this.groupBox15.Location = new System.Drawing.Point(488, 8);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(224, 680);
            this.groupBox15.TabIndex = 4;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "SCH";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.bnDeassignAllTraffic);
            this.groupBox16.Location = new System.Drawing.Point(8, 800);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(240, 48);
            this.groupBox16.TabIndex = 8;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Deassign All Channels";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.bnCfgSERMeasurement);
            this.groupBox17.Controls.Add(this.label42);
            this.groupBox17.Controls.Add(this.cboCfgSERMeasRateSet);
            this.groupBox17.Controls.Add(this.label59);
            this.groupBox17.Controls.Add(this.cboCfgSERMeasRadioCfg);
            this.groupBox17.Location = new System.Drawing.Point(8, 696);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(240, 96);
            this.groupBox17.TabIndex = 7;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Config SER Measurement";
            // 
            // bnCfgSERMeasurement
            // 
            this.bnCfgSERMeasurement.Location = new System.Drawing.Point(8, 64);
            this.bnCfgSERMeasurement.Name = "bnCfgSERMeasurement";
            this.bnCfgSERMeasurement.Size = new System.Drawing.Size(110, 20);
            this.bnCfgSERMeasurement.TabIndex = 5;
            this.bnCfgSERMeasurement.Text = "Config";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(112, 42);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(64, 16);
            this.label42.TabIndex = 8;
            this.label42.Text = "Rate Set";
            // 
            // cboCfgSERMeasRateSet
            // 
            this.cboCfgSERMeasRateSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCfgSERMeasRateSet.ItemHeight = 13;
            this.cboCfgSERMeasRateSet.Location = new System.Drawing.Point(8, 40);
            this.cboCfgSERMeasRateSet.Name = "cboCfgSERMeasRateSet";
            this.cboCfgSERMeasRateSet.Size = new System.Drawing.Size(100, 21);
            this.cboCfgSERMeasRateSet.TabIndex = 2;
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(112, 18);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(76, 16);
            this.label59.TabIndex = 6;
            this.label59.Text = "Radio Cfg";
            // 
            // cboCfgSERMeasRadioCfg
            // 
            this.cboCfgSERMeasRadioCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCfgSERMeasRadioCfg.Location = new System.Drawing.Point(8, 16);
            this.cboCfgSERMeasRadioCfg.Name = "cboCfgSERMeasRadioCfg";
            this.cboCfgSERMeasRadioCfg.Size = new System.Drawing.Size(100, 21);
            this.cboCfgSERMeasRadioCfg.TabIndex = 0;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.bnHHO);
            this.groupBox18.Controls.Add(this.label60);
            this.groupBox18.Controls.Add(this.txtHHOChannel);
            this.groupBox18.Controls.Add(this.label61);
            this.groupBox18.Controls.Add(this.cboHHOBand);
            this.groupBox18.Controls.Add(this.chkHHO_RPCEnable);
            this.groupBox18.Location = new System.Drawing.Point(8, 568);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(240, 120);
            this.groupBox18.TabIndex = 10;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Hard Handoff";
            // 
            // bnHHO
            // 
            this.bnHHO.Location = new System.Drawing.Point(8, 88);
            this.bnHHO.Name = "bnHHO";
            this.bnHHO.Size = new System.Drawing.Size(110, 20);
            this.bnHHO.TabIndex = 5;
            this.bnHHO.Text = "Execute";
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(112, 42);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(72, 16);
            this.label60.TabIndex = 7;
            this.label60.Text = "Channel";
            // 
            // txtHHOChannel
            // 
            this.txtHHOChannel.Location = new System.Drawing.Point(8, 40);
            this.txtHHOChannel.Name = "txtHHOChannel";
            this.txtHHOChannel.TabIndex = 1;
            this.txtHHOChannel.Text = "";
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(112, 18);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(76, 16);
            this.label61.TabIndex = 6;
            this.label61.Text = "Band Class";
            // 
            // cboHHOBand
            // 
            this.cboHHOBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHHOBand.Location = new System.Drawing.Point(8, 16);
            this.cboHHOBand.Name = "cboHHOBand";
            this.cboHHOBand.Size = new System.Drawing.Size(100, 21);
            this.cboHHOBand.TabIndex = 0;
            // 
            // chkHHO_RPCEnable
            // 
            this.chkHHO_RPCEnable.Location = new System.Drawing.Point(8, 64);
            this.chkHHO_RPCEnable.Name = "chkHHO_RPCEnable";
            this.chkHHO_RPCEnable.TabIndex = 10;
            this.chkHHO_RPCEnable.Text = "RPC Enable";
            // 
            // cboPowerType
            // 
            this.cboPowerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPowerType.Location = new System.Drawing.Point(8, 24);
            this.cboPowerType.Name = "cboPowerType";
            this.cboPowerType.Size = new System.Drawing.Size(100, 21);
            this.cboPowerType.TabIndex = 11;
            // 
            // txtRevPwr
            // 
            this.txtRevPwr.Location = new System.Drawing.Point(8, 48);
            this.txtRevPwr.Name = "txtRevPwr";
            this.txtRevPwr.TabIndex = 12;
            this.txtRevPwr.Text = "";
            // 
            // bnSetReversePower
            // 
            this.bnSetReversePower.Location = new System.Drawing.Point(8, 72);
            this.bnSetReversePower.Name = "bnSetReversePower";
            this.bnSetReversePower.Size = new System.Drawing.Size(110, 20);
            this.bnSetReversePower.TabIndex = 13;
            this.bnSetReversePower.Text = "Set";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(120, 24);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(76, 16);
            this.label40.TabIndex = 14;
            this.label40.Text = "Power Type";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(120, 48);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(76, 16);
            this.label58.TabIndex = 15;
            this.label58.Text = "dBm*10";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.bnSetReversePower);
            this.groupBox19.Controls.Add(this.label40);
            this.groupBox19.Controls.Add(this.label58);
            this.groupBox19.Controls.Add(this.cboPowerType);
            this.groupBox19.Controls.Add(this.txtRevPwr);
            this.groupBox19.Location = new System.Drawing.Point(256, 640);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(224, 104);
            this.groupBox19.TabIndex = 16;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Reverse Power";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.label67);
            this.groupBox20.Controls.Add(this.txtSER);
            this.groupBox20.Controls.Add(this.label66);
            this.groupBox20.Controls.Add(this.txtFER);
            this.groupBox20.Controls.Add(this.label65);
            this.groupBox20.Controls.Add(this.label64);
            this.groupBox20.Controls.Add(this.label63);
            this.groupBox20.Controls.Add(this.label62);
            this.groupBox20.Controls.Add(this.txtFFCHNumSyms);
            this.groupBox20.Controls.Add(this.txtFFCHFrameErrors);
            this.groupBox20.Controls.Add(this.txtFFCHNumFrames);
            this.groupBox20.Controls.Add(this.txtFFCHSymErrors);
            this.groupBox20.Controls.Add(this.bnGetCDMA2000FFCHStat);
            this.groupBox20.Location = new System.Drawing.Point(488, 696);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(224, 216);
            this.groupBox20.TabIndex = 22;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Get F-FCH Statistics";
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(120, 144);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(80, 23);
            this.label67.TabIndex = 29;
            this.label67.Text = "SER (%)";
            // 
            // txtSER
            // 
            this.txtSER.Location = new System.Drawing.Point(16, 144);
            this.txtSER.Name = "txtSER";
            this.txtSER.ReadOnly = true;
            this.txtSER.TabIndex = 28;
            this.txtSER.Text = "";
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(120, 72);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(80, 23);
            this.label66.TabIndex = 27;
            this.label66.Text = "FER (%)";
            // 
            // txtFER
            // 
            this.txtFER.Location = new System.Drawing.Point(16, 72);
            this.txtFER.Name = "txtFER";
            this.txtFER.ReadOnly = true;
            this.txtFER.TabIndex = 26;
            this.txtFER.Text = "";
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(120, 120);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(80, 23);
            this.label65.TabIndex = 25;
            this.label65.Text = "Sym Errors";
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(120, 96);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(80, 23);
            this.label64.TabIndex = 24;
            this.label64.Text = "Num Syms";
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(120, 48);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(72, 23);
            this.label63.TabIndex = 23;
            this.label63.Text = "Frame Errors";
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(120, 24);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(80, 23);
            this.label62.TabIndex = 22;
            this.label62.Text = "Num Frames";
            // 
            // bnCDMA2000ResetFFCHStat
            // 
            this.bnCDMA2000ResetFFCHStat.Location = new System.Drawing.Point(728, 704);
            this.bnCDMA2000ResetFFCHStat.Name = "bnCDMA2000ResetFFCHStat";
            this.bnCDMA2000ResetFFCHStat.Size = new System.Drawing.Size(136, 23);
            this.bnCDMA2000ResetFFCHStat.TabIndex = 17;
            this.bnCDMA2000ResetFFCHStat.Text = "Reset F-FCH  stat";
            // 
            // txtFFCHNumFrames
            // 
            this.txtFFCHNumFrames.Location = new System.Drawing.Point(16, 24);
            this.txtFFCHNumFrames.Name = "txtFFCHNumFrames";
            this.txtFFCHNumFrames.ReadOnly = true;
            this.txtFFCHNumFrames.TabIndex = 18;
            this.txtFFCHNumFrames.Text = "";
            // 
            // txtFFCHFrameErrors
            // 
            this.txtFFCHFrameErrors.Location = new System.Drawing.Point(16, 48);
            this.txtFFCHFrameErrors.Name = "txtFFCHFrameErrors";
            this.txtFFCHFrameErrors.ReadOnly = true;
            this.txtFFCHFrameErrors.TabIndex = 19;
            this.txtFFCHFrameErrors.Text = "";
            // 
            // txtFFCHNumSyms
            // 
            this.txtFFCHNumSyms.Location = new System.Drawing.Point(16, 96);
            this.txtFFCHNumSyms.Name = "txtFFCHNumSyms";
            this.txtFFCHNumSyms.ReadOnly = true;
            this.txtFFCHNumSyms.TabIndex = 20;
            this.txtFFCHNumSyms.Text = "";
            // 
            // txtFFCHSymErrors
            // 
            this.txtFFCHSymErrors.Location = new System.Drawing.Point(16, 120);
            this.txtFFCHSymErrors.Name = "txtFFCHSymErrors";
            this.txtFFCHSymErrors.ReadOnly = true;
            this.txtFFCHSymErrors.TabIndex = 19;
            this.txtFFCHSymErrors.Text = "";
            // 
            // bnGetCDMA2000FFCHStat
            // 
            this.bnGetCDMA2000FFCHStat.Location = new System.Drawing.Point(16, 176);
            this.bnGetCDMA2000FFCHStat.Name = "bnGetCDMA2000FFCHStat";
            this.bnGetCDMA2000FFCHStat.Size = new System.Drawing.Size(112, 23);
            this.bnGetCDMA2000FFCHStat.TabIndex = 21;
            this.bnGetCDMA2000FFCHStat.Text = "Get F-FCH Stat";
            // 
            // txtRxLevelAGC
            // 
            this.txtRxLevelAGC.Location = new System.Drawing.Point(16, 40);
            this.txtRxLevelAGC.Name = "txtRxLevelAGC";
            this.txtRxLevelAGC.ReadOnly = true;
            this.txtRxLevelAGC.Size = new System.Drawing.Size(88, 20);
            this.txtRxLevelAGC.TabIndex = 23;
            this.txtRxLevelAGC.Text = "";
            // 
            // txtRxLeveldBm
            // 
            this.txtRxLeveldBm.Location = new System.Drawing.Point(16, 64);
            this.txtRxLeveldBm.Name = "txtRxLeveldBm";
            this.txtRxLeveldBm.ReadOnly = true;
            this.txtRxLeveldBm.Size = new System.Drawing.Size(88, 20);
            this.txtRxLeveldBm.TabIndex = 24;
            this.txtRxLeveldBm.Text = "";
            // 
            // bnGetRxLevel
            // 
            this.bnGetRxLevel.Location = new System.Drawing.Point(16, 88);
            this.bnGetRxLevel.Name = "bnGetRxLevel";
            this.bnGetRxLevel.Size = new System.Drawing.Size(88, 23);
            this.bnGetRxLevel.TabIndex = 25;
            this.bnGetRxLevel.Text = "Rx Level";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.label70);
            this.groupBox21.Controls.Add(this.label69);
            this.groupBox21.Controls.Add(this.label68);
            this.groupBox21.Controls.Add(this.cboRxLevelChain);
            this.groupBox21.Controls.Add(this.txtRxLevelAGC);
            this.groupBox21.Controls.Add(this.txtRxLeveldBm);
            this.groupBox21.Controls.Add(this.bnGetRxLevel);
            this.groupBox21.Location = new System.Drawing.Point(256, 752);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(224, 120);
            this.groupBox21.TabIndex = 26;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Rx Level";
            // 
            // cboRxLevelChain
            // 
            this.cboRxLevelChain.Location = new System.Drawing.Point(16, 16);
            this.cboRxLevelChain.Name = "cboRxLevelChain";
            this.cboRxLevelChain.Size = new System.Drawing.Size(88, 21);
            this.cboRxLevelChain.TabIndex = 26;
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(112, 24);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(56, 16);
            this.label68.TabIndex = 27;
            this.label68.Text = "Chain";
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(112, 48);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(56, 16);
            this.label69.TabIndex = 28;
            this.label69.Text = "Rx AGC";
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(112, 72);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(56, 16);
            this.label70.TabIndex = 29;
            this.label70.Text = "dBm*10";
            // 
            // pageCDMA2000
            // 
            this.Controls.Add(this.groupBox21);
            this.Controls.Add(this.groupBox20);
            this.Controls.Add(this.bnCDMA2000ResetFFCHStat);
            this.Controls.Add(this.groupBox16);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox17);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.groupBox19);
            this.Name = "pageCDMA2000";
            this.Size = new System.Drawing.Size(952, 920);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
