/*
 * Declares the controls, fixed label texts and counters of a Windows Forms test page for WLAN
 * chips, and wires part of its user interface. The constructor runs the configure steps in a fixed
 * order, then picks a default entry in the WLAN chip selector, moves two controls into the packet
 * generator group box and sets up channel bonding last. The waveform setup builds a list of tone
 * numbers and shows either one gain box or a pair of RF and digital gain boxes, depending on the
 * chip name that cboWlanID shows at that moment. The stop setup packs one named test API call into
 * an action list and binds it to the stop button through the inherited Actions2Button helper. The
 * uint totals are per-frame-type counters held by the page between calls, in two sets whose names
 * match the two transmit monitor group boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QMSL;
using System.Threading;
using System.Collections;

namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
        /// <summary>
        /// Each control field below is null until something assigns it, and the constructor runs
        /// InitializeComponent before any configure step that reads or writes these controls.
        /// </summary>
        private System.Windows.Forms.Label lblPdRawAdcNA;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnFTMStart;
        private System.Windows.Forms.Button bnFTMStop;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnTxStart;
        private System.Windows.Forms.Button bnTxStop;
        private System.Windows.Forms.TextBox txtNoOfFrames;
        private System.Windows.Forms.TextBox txtSpacing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkFCSCalculated;
        private System.Windows.Forms.ComboBox cboRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboPreamble;
        private System.Windows.Forms.Button bnSetTxFrame;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chk11gnFrames;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chk11bFrames;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox txtRSSI0;
        private System.Windows.Forms.TextBox txtRSSI1;
        private System.Windows.Forms.Button bnGetRSSI;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button bnResetPktCounter;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboChainSelect;
        private System.Windows.Forms.Button bnGetPktCounts;
        private System.Windows.Forms.TextBox txtPktCounts;
        private System.Windows.Forms.TextBox txtPayloadSize;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtCwAmplitude;
        private System.Windows.Forms.Button bnStartTxWaveform;
        private System.Windows.Forms.Button bnStopTxWaveform;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button bnTxCwSetAmplitude;
        private System.Windows.Forms.ComboBox cboWlanID;
        private System.Windows.Forms.CheckBox cbTxStatus;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so a Tick handler can touch
        /// the text boxes on this page without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timerWlanTxMonitor;
        private System.Windows.Forms.TextBox txtWlanPktGenStatus;
        private System.Windows.Forms.TextBox txtPdRawAdc;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMACPktCounts;
        private System.Windows.Forms.TextBox txtMACErrPktCounts;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button bnSetMACaddr;
        private System.Windows.Forms.Button bnGetMACaddr;
        private System.Windows.Forms.Label labelMAC;
        /// <summary>
        /// Six boxes, one for each octet of a six-byte MAC address; the tbMAC0read to tbMAC5read
        /// boxes further down are their read-back counterparts, declared in reverse order.
        /// </summary>
        private System.Windows.Forms.TextBox tbMAC0;
        private System.Windows.Forms.TextBox tbMAC1;
        private System.Windows.Forms.TextBox tbMAC2;
        private System.Windows.Forms.TextBox tbMAC3;
        private System.Windows.Forms.TextBox tbMAC4;
        private System.Windows.Forms.TextBox tbMAC5;
        private System.Windows.Forms.RadioButton rbPacketGenSel;
        private System.Windows.Forms.RadioButton rbWaveformGeneratorSel;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.ComboBox cboChannel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cboCwToneNum;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtTxMon11bShort;
        private System.Windows.Forms.TextBox txtTxMonLegacy;
        private System.Windows.Forms.TextBox txtTxMonGfSimo;
        private System.Windows.Forms.TextBox txtTxMon11bLong;
        private System.Windows.Forms.TextBox txtTxMonMixedSimo;
        private System.Windows.Forms.TextBox tbMAC5read;
        private System.Windows.Forms.TextBox tbMAC4read;
        private System.Windows.Forms.TextBox tbMAC3read;
        private System.Windows.Forms.TextBox tbMAC2read;
        private System.Windows.Forms.TextBox tbMAC1read;
        private System.Windows.Forms.TextBox tbMAC0read;
        private System.Windows.Forms.TextBox txtTxMonTotalPkts;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label LblTxPayloadRange;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.GroupBox gboxTxCwGen;
        private System.Windows.Forms.GroupBox gboxTxPktGen;
        private System.Windows.Forms.GroupBox gboxRxSettings;
        private System.Windows.Forms.GroupBox gboxTxMonStatus;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox gboxWCN1314CLPCFileLoad;
        private System.Windows.Forms.Button bnBrowseCLPCfile;
        private System.Windows.Forms.Button bnCLPCFileLoad;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbCLPCFileName;
        private System.Windows.Forms.Label lblRSSI1;
        private System.Windows.Forms.GroupBox gboxWCN1314UpdateTxLUT;
        private System.Windows.Forms.ComboBox cboUpdateTxPowerLUT;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblFwVers;
        private System.Windows.Forms.Label lblDriverVer;
        private System.Windows.Forms.Label lblPttApiVersion;
        private System.Windows.Forms.Label lblWaveformGainRF_or_Both;
        private System.Windows.Forms.TextBox txtCwDigitalGain;
        private System.Windows.Forms.Label lblWaveformGainDigital;
        private System.Windows.Forms.TextBox txtCwRFGain;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button bnSetForcedPktGain;
        private System.Windows.Forms.CheckBox cbTxClosedLoop;
        private System.Windows.Forms.GroupBox gbTxPacketGain;
        private System.Windows.Forms.GroupBox gbTxSettings;
        private System.Windows.Forms.ComboBox cboPktGenDigGain;
        private System.Windows.Forms.ComboBox cboPktGenRfGain;
        private System.Windows.Forms.Button bnGetVersionInfo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblWlanPktGenStatus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button bnLoadNvFromXML;
        private System.Windows.Forms.Button bnBrowseCLPCfile2;
        private System.Windows.Forms.Button bnSaveNvToXML;
        private System.Windows.Forms.GroupBox gboxWcn3660NvFileControl;
        private System.Windows.Forms.TextBox tbXmlFileName;
        private System.Windows.Forms.GroupBox gbDPD;
        private System.Windows.Forms.Button bnDisableDPD;
        private System.Windows.Forms.Button bnEnableDPD;
        private System.Windows.Forms.RadioButton rbRssiCfgNormal;
        private System.Windows.Forms.RadioButton rbRssiCfgMacFiltered;
        private System.Windows.Forms.RadioButton rbRssiCfgCW;
        private System.Windows.Forms.RadioButton rbTxPwrRegulatory;
        private System.Windows.Forms.RadioButton rbTxPwrFixed;
        private System.Windows.Forms.ComboBox cboPayloadType;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox gbTxClosedLoopPower;
        private System.Windows.Forms.Button bnSetTxPower;
        private System.Windows.Forms.TextBox txtTxPower;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboTxPowerControlMode;
        private System.Windows.Forms.ComboBox cboChannelBonding;
        /// <summary>
        /// Eleven picture boxes, suffixed 0 through 10, declared out of numeric order;
        /// channelBondingPics below is a separate ArrayList field.
        /// </summary>
        private System.Windows.Forms.PictureBox pbCb1;
        private System.Windows.Forms.PictureBox pbCb9;
        private System.Windows.Forms.PictureBox pbCb8;
        private System.Windows.Forms.PictureBox pbCb7;
        private System.Windows.Forms.PictureBox pbCb6;
        private System.Windows.Forms.PictureBox pbCb4;
        private System.Windows.Forms.PictureBox pbCb5;
        private System.Windows.Forms.PictureBox pbCb3;
        private System.Windows.Forms.PictureBox pbCb2;
        private System.Windows.Forms.PictureBox pbCb10;
        private System.Windows.Forms.PictureBox pbCb0;
        private System.Windows.Forms.GroupBox gbox36x0TxMonStatus;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txt36x0TxMonTotalPkts;
        private System.Windows.Forms.TextBox txt36x0TxMon20MixedSiso;
        private System.Windows.Forms.TextBox txt36x0TxMon20GfSimo;
        private System.Windows.Forms.TextBox txt36x0TxMon11bLong;
        private System.Windows.Forms.TextBox txt36x0TxMon11bShort;
        private System.Windows.Forms.TextBox txt36x0TxMonLegacy;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lbl36x0WlanPktGenStatus;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.CheckBox cb36x0TxStatus;
        private System.Windows.Forms.Label lbl11acTxMon;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txt36x0TxMon40GfSiso;
        private System.Windows.Forms.TextBox txt36x0TxMon40MixedSiso;
        private System.Windows.Forms.TextBox txt36x0TxMon11acSiso;
        private System.Windows.Forms.Label lblPdRawAdc;
        private System.Windows.Forms.CheckBox cbLdpcRateEnable;
        private System.Windows.Forms.CheckBox chk11ac80Frames;
        private System.Windows.Forms.CheckBox chk11n40Frames;
        private System.Windows.Forms.GroupBox gboxWcn3660NvV3StandAloneFileControl;
        private System.Windows.Forms.TextBox tbV3DictFileName;
        private System.Windows.Forms.Button bnBrowseV3DICT;
        private System.Windows.Forms.TextBox tbV3BinFileName;
        private System.Windows.Forms.Button bnBrowseV3NVBIN;
        private System.Windows.Forms.Button bnV3NVBINtoXML;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox tbV3XmlFileName;
        private System.Windows.Forms.Button bnV3XMLtoNVBIN;
        private System.Windows.Forms.Button bnBrowseV3XML;
        private System.Windows.Forms.CheckBox cbNVV3OfflineModeEnabled;
        private System.Windows.Forms.GroupBox gboxNvV3GetSetFiles;
        private System.Windows.Forms.TextBox tbV3DictFileGetName;
        private System.Windows.Forms.Button bnBrowseV3GETDICT;
        private System.Windows.Forms.TextBox tbV3BinFileGetSetName;
        private System.Windows.Forms.Button bnBrowseV3NVGETSETBIN;
        private System.Windows.Forms.Button bnV3DictToFile;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button bnV3NvBinFromFile;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button bnV3NvBinToFile;
        private System.Windows.Forms.ComboBox cboTxMode;
        private System.Windows.Forms.Label lblNV3MACselect;
        private System.Windows.Forms.ComboBox cboNV3MACselect;
        private System.Windows.Forms.Label lblChannelBonding;
        private System.Windows.Forms.RadioButton rbAntenna1;
        private System.Windows.Forms.RadioButton rbAntenna0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Chip names compared against cboWlanID.Text, for example in configureTxCwGen; the match
        /// is exact and case-sensitive, so the slash-joined names such as "WCN3660/A/B" must be
        /// spelled exactly as the selector shows them.
        /// </summary>
        public const string strWcn1312 = "WCN1312";
        public const string strWcn1314 = "WCN1314";
        public const string strWcn3620 = "WCN3610/20";
        public const string strWcn3660 = "WCN3660/A/B";
        public const string strWcn3680 = "WCN3680/A";
        /// <summary>
        /// Untyped ArrayList, so items read back from it come out as object and must be cast.
        /// </summary>
        ArrayList rateTable;
        BaseBandSupportedType baseBandType;
        /// <summary>
        /// Defaults to false, like okToSetChannel below, since neither field has an initializer.
        /// </summary>
        private bool loopInit;

        /// <summary>
        /// Running totals for the first transmit monitor group; as unsigned 32-bit values they wrap
        /// to 0 after 4294967295 in the default unchecked context instead of throwing.
        /// </summary>
        uint txMon11bShortAcc = 0;
        uint txMon11bLongAcc = 0;
        uint txMon11bSlrAcc = 0;
        uint txMonGfSimoAcc = 0;
        uint txMonGfMimoAcc = 0;
        uint txMonMixedSimoAcc = 0;
        uint txMonMixedMimoAcc = 0;
        uint txMonLegacyAcc = 0;
        uint txMonTotalAcc = 0;
        /// <summary>
        /// Second set of totals, named to match the 36x0 monitor group box and its text boxes such
        /// as txt36x0TxMon11ac Siso; it has 11ac and separate 20 and 40 MHz entries but no MIMO
        /// entries.
        /// </summary>
        uint txMon11bShort36x0Acc = 0;
        uint txMon11bLong36x0Acc = 0;
        uint txMon11ac36x0Acc = 0;
        uint txMon20GfSiso36x0Acc = 0;
        uint txMon40GfSiso36x0Acc = 0;
        uint txMon20MixedSiso36x0Acc = 0;
        uint txMon40MixedSiso36x0Acc = 0;
        uint txMonLegacy36x0Acc = 0;
        uint txMonTotal36x0Acc = 0;
        /// <summary>
        /// Starts at 0 here and is set to 0x00 again as the last step of the constructor.
        /// </summary>
        byte nvVersion = 0;
        private bool okToSetChannel;

        /// <summary>
        /// Exact texts for 802.11b rates with a long preamble; only the long group has 1 Mbps,
        /// because 802.11b does not use a short preamble at 1 Mbps.
        /// </summary>
        private const string rate11bLong1mbps = "11b LONG 1 Mbps";
        private const string rate11bLong2mbps = "11b LONG 2 Mbps";
        private const string rate11bLong5_5mbps = "11b LONG 5.5 Mbps";
        private const string rate11bLong11mbps = "11b LONG 11 Mbps";

        /// <summary>
        /// Short preamble 802.11b rates: 2, 5.5 and 11 Mbps only.
        /// </summary>
        private const string rate11bShort2mbps = "11b SHORT 2 Mbps";
        private const string rate11bShort5_5mbps = "11b SHORT 5.5 Mbps";
        private const string rate11bShort11mbps = "11b SHORT 11 Mbps";

        /// <summary>
        /// The eight OFDM rates from 6 to 54 Mbps with an "11g" prefix; the next group holds the
        /// same eight rates with an "11a/g" prefix, so the two groups differ only in their text.
        /// </summary>
        private const string rate11g6mbps = "11g 6 Mbps";
        private const string rate11g9mbps = "11g 9 Mbps";
        private const string rate11g12mbps = "11g 12 Mbps";
        private const string rate11g18mbps = "11g 18 Mbps";
        private const string rate11g24mbps = "11g 24 Mbps";
        private const string rate11g36mbps = "11g 36 Mbps";
        private const string rate11g48mbps = "11g 48 Mbps";
        private const string rate11g54mbps = "11g 54 Mbps";

        private const string rate11ag6mbps = "11a/g 6 Mbps";
        private const string rate11ag9mbps = "11a/g 9 Mbps";
        private const string rate11ag12mbps = "11a/g 12 Mbps";
        private const string rate11ag18mbps = "11a/g 18 Mbps";
        private const string rate11ag24mbps = "11a/g 24 Mbps";
        private const string rate11ag36mbps = "11a/g 36 Mbps";
        private const string rate11ag48mbps = "11a/g 48 Mbps";
        private const string rate11ag54mbps = "11a/g 54 Mbps";

        /// <summary>
        /// 802.11n single-stream rates for 20 MHz with the normal guard interval; the rate grows
        /// with MCS, from 6.5 Mbps at MCS0 to 65 Mbps at MCS7.
        /// </summary>
        private const string rate11n6_5mbps = "MCS0 6.5 Mbps";
        private const string rate11n13mbps = "MCS1 13 Mbps";
        private const string rate11n19_5mbps = "MCS2 19.5 Mbps";
        private const string rate11n26mbps = "MCS3 26 Mbps";
        private const string rate11n39mbps = "MCS4 39 Mbps";
        private const string rate11n52mbps = "MCS5 52 Mbps";
        private const string rate11n58_5mbps = "MCS6 58.5 Mbps";
        private const string rate11n65mbps = "MCS7 65 Mbps";

        /// <summary>
        /// Same MCS0 to MCS7 at 20 MHz with the short guard interval; the shorter symbol (3.6
        /// instead of 4.0 microseconds) scales each rate by 4.0/3.6, so 65 × 4.0 / 3.6 ≈ 72.2 Mbps
        /// for MCS7.
        /// </summary>
        private const string rate11nMM7_2mbps = "MCS0 MM SG 7.2 Mbps";
        private const string rate11nMM14_4mbps = "MCS1 MM SG 14.4 Mbps";
        private const string rate11nMM21_7mbps = "MCS2 MM SG 21.7 Mbps";
        private const string rate11nMM28_9mbps = "MCS3 MM SG 28.9 Mbps";
        private const string rate11nMM43_3mbps = "MCS4 MM SG 43.3 Mbps";
        private const string rate11nMM57_8mbps = "MCS5 MM SG 57.8 Mbps";
        private const string rate11nMM65mbps = "MCS6 MM SG 65 Mbps";
        private const string rate11nMM72_2mbps = "MCS7 MM SG 72.2 Mbps";

        /// <summary>
        /// 40 MHz versions of the 20 MHz rates; 40 MHz carries 108 data subcarriers against 52, so
        /// MCS0 becomes 6.5 × 108 / 52 = 13.5 Mbps.
        /// </summary>
        private const string rate11n13_5mbps_40 = "MCS0 13.5 Mbps (40MHz)";
        private const string rate11n27mbps_40 = "MCS1 27 Mbps (40MHz)";
        private const string rate11n40_5_5mbps_40 = "MCS2 40.5 Mbps (40MHz)";
        private const string rate11n54mbps_40 = "MCS3 54 Mbps (40MHz)";
        private const string rate11n81mbps_40 = "MCS4 81 Mbps (40MHz)";
        private const string rate11n108mbps_40 = "MCS5 108 Mbps (40MHz)";
        private const string rate11n121_5_5mbps_40 = "MCS6 121.5 Mbps (40MHz)";
        private const string rate11n135mbps_40 = "MCS7 135 Mbps (40MHz)";

        /// <summary>
        /// 40 MHz with the short guard interval: 13.5 × 4.0 / 3.6 = 15 Mbps at MCS0 and 135 × 4.0 /
        /// 3.6 = 150 Mbps at MCS7.
        /// </summary>
        private const string rate11nMM15mbps_40 = "MCS0 MM SG 15 Mbps (40MHz)";
        private const string rate11nMM30mbps_40 = "MCS1 MM SG 30 Mbps (40MHz)";
        private const string rate11nMM45mbps_40 = "MCS2 MM SG 45 Mbps (40MHz)";
        private const string rate11nMM60mbps_40 = "MCS3 MM SG 60 Mbps (40MHz)";
        private const string rate11nMM90mbps_40 = "MCS4 MM SG 90 Mbps (40MHz)";
        private const string rate11nMM120mbps_40 = "MCS5 MM SG 120 Mbps (40MHz)";
        private const string rate11nMM135mbps_40 = "MCS6 MM SG 135 Mbps (40MHz)";
        private const string rate11nMM150mbps_40 = "MCS7 MM SG 150 Mbps (40MHz)";

        /// <summary>
        /// 802.11ac single-stream 20 MHz rates with the normal guard interval; MCS0 to MCS7 match
        /// the 802.11n values, and MCS8 and MCS9 add 78 and 86.5 Mbps.
        /// </summary>
        private const string rate11acMcs0Ngi6_5mbps_20 = "11ac MCS0 NGI 6.5 Mbps (20MHz)";
        private const string rate11acMcs1Ngi13mbps_20 = "11ac MCS1 NGI 13 Mbps (20MHz)";
        private const string rate11acMcs2Ngi19_5mbps_20 = "11ac MCS2 NGI 19.5 Mbps (20MHz)";
        private const string rate11acMcs3Ngi26mbps_20 = "11ac MCS3 NGI 26 Mbps (20MHz)";
        private const string rate11acMcs4Ngi39mbps_20 = "11ac MCS4 NGI 39 Mbps (20MHz)";
        private const string rate11acMcs5Ngi52mbps_20 = "11ac MCS5 NGI 52 Mbps (20MHz)";
        private const string rate11acMcs6Ngi58_5mbps_20 = "11ac MCS6 NGI 58.5 Mbps (20MHz)";
        private const string rate11acMcs7Ngi65mbps_20 = "11ac MCS7 NGI 65 Mbps (20MHz)";
        private const string rate11acMcs8Ngi78mbps_20 = "11ac MCS8 NGI 78 Mbps (20MHz)";
        private const string rate11acMcs9Ngi86_5mbps_20 = "11ac MCS9 NGI 86.5 Mbps (20MHz)";

        /// <summary>
        /// 802.11ac 20 MHz short guard interval rates, each the matching normal value times
        /// 4.0/3.6, for example 78 × 4.0 / 3.6 ≈ 86.6 Mbps at MCS8.
        /// </summary>
        private const string rate11acMcs0Sgi7_2mbps_20 = "11ac MCS 0SGI 7.2 Mbps (20MHz)";
        private const string rate11acMcs1Sgi14_4mbps_20 = "11ac MCS1 SGI 14.4 Mbps (20MHz)";
        private const string rate11acMcs2Sgi21_6mbps_20 = "11ac MCS2 SGI 21.6 Mbps (20MHz)";
        private const string rate11acMcs3Sgi28_8mbps_20 = "11ac MCS3 SGI 28.8 Mbps (20MHz)";
        private const string rate11acMcs4Sgi43_3mbps_20 = "11ac MCS4 SGI 43.3 Mbps (20MHz)";
        private const string rate11acMcs5Sgi57_7mbps_20 = "11ac MCS5 SGI 57.7 Mbps (20MHz)";
        private const string rate11acMcs6Sgi65mbps_20 = "11ac MCS6 SGI 65 Mbps (20MHz)";
        private const string rate11acMcs7Sgi72_2mbps_20 = "11ac MCS7 SGI 72.2 Mbps (20MHz)";
        private const string rate11acMcs8Sgi86_6mbps_20 = "11ac MCS8 SGI 86.6 Mbps (20MHz)";
        private const string rate11acMcs9Sgi96_1mbps_20 = "11ac MCS9 SGI 96.1 Mbps (20MHz)";

        /// <summary>
        /// 802.11ac 40 MHz normal guard interval rates, reaching 180 Mbps at MCS9.
        /// </summary>
        private const string rate11acMcsNgi13_5mbps_40 = "11ac MCS0 NGI 13.5 Mbps (40MHz)";
        private const string rate11acMcsNgi27mbps_40 = "11ac MCS1 NGI 27 Mbps (40MHz)";
        private const string rate11acMcsNgi40_5mbps_40 = "11ac MCS2 NGI 40 Mbps (40MHz)";
        private const string rate11acMcsNgi54mbps_40 = "11ac MCS3 NGI 54 Mbps (40MHz)";
        private const string rate11acMcsNgi81mbps_40 = "11ac MCS4 NGI 81 Mbps (40MHz)";
        private const string rate11acMcsNgi108mbps_40 = "11ac MCS5 NGI 108 Mbps (40MHz)";
        private const string rate11acMcsNgi121_5mbps_40 = "11ac MCS6 NGI 121.5 Mbps (40MHz)";
        private const string rate11acMcsNgi135mbps_40 = "11ac MCS7 NGI 135 Mbps (40MHz)";
        private const string rate11acMcsNgi162mbps_40 = "11ac MCS8 NGI 162 Mbps (40MHz)";
        private const string rate11acMcsNgi180mbps_40 = "11ac MCS9 NGI 180 Mbps (40MHz)";

        /// <summary>
        /// 802.11ac 40 MHz short guard interval rates: 180 × 4.0 / 3.6 = 200 Mbps at MCS9.
        /// </summary>
        private const string rate11acMcsSgi15mbps_40 = "11ac MCS0 SGI 15 Mbps (40MHz)";
        private const string rate11acMcsSgi30mbps_40 = "11ac MCS1 SGI 30 Mbps (40MHz)";
        private const string rate11acMcsSgi45mbps_40 = "11ac MCS2 SGI 45 Mbps (40MHz)";
        private const string rate11acMcsSgi60mbps_40 = "11ac MCS3 SGI 60 Mbps (40MHz)";
        private const string rate11acMcsSgi90mbps_40 = "11ac MCS4 SGI 90 Mbps (40MHz)";
        private const string rate11acMcsSgi120mbps_40 = "11ac MCS5 SGI 120 Mbps (40MHz)";
        private const string rate11acMcsSgi135mbps_40 = "11ac MCS6 SGI 135 Mbps (40MHz)";
        private const string rate11acMcsSgi150mbps_40 = "11ac MCS7 SGI 150 Mbps (40MHz)";
        private const string rate11acMcsSgi180mbps_40 = "11ac MCS8 SGI 180 Mbps (40MHz)";
        private const string rate11acMcsSgi200mbps_40 = "11ac MCS9 SGI 200 Mbps (40MHz)";

        /// <summary>
        /// 802.11ac 80 MHz normal guard interval rates; 80 MHz has 234 data subcarriers, so MCS0 is
        /// 6.5 × 234 / 52 = 29.25, shown as 29.3 Mbps.
        /// </summary>
        private const string rate11acMcsNgi29_35mbps_80 = "11ac MCS0 NGI 29.3 Mbps (80MHz)";
        private const string rate11acMcsNgi58_5mbps_80 = "11ac MCS1 NGI 58.5 Mbps (80MHz)";
        private const string rate11acMcsNgi87_8_5mbps_80 = "11ac MCS2 NGI 87.8 Mbps (80MHz)";
        private const string rate11acMcsNgi117mbps_80 = "11ac MCS3 NGI 117 Mbps (80MHz)";
        private const string rate11acMcsNgi175_5mbps_80 = "11ac MCS4 NGI 175.5 Mbps (80MHz)";
        private const string rate11acMcsNgi234mbps_80 = "11ac MCS5 NGI 234 Mbps (80MHz)";
        private const string rate11acMcsNgi263_3mbps_80 = "11ac MCS6 NGI 263.3 Mbps (80MHz)";
        private const string rate11acMcsNgi292_5mbps_80 = "11ac MCS7 NGI 292.5 Mbps (80MHz)";
        private const string rate11acMcsNgi351mbps_80 = "11ac MCS8 NGI 351 Mbps (80MHz)";
        private const string rate11acMcsNgi390mbps_80 = "11ac MCS9 NGI 390 Mbps (80MHz)";

        /// <summary>
        /// 802.11ac 80 MHz short guard interval rates: 29.25 × 4.0 / 3.6 = 32.5 Mbps at MCS0, up to
        /// 433.3 Mbps at MCS9.
        /// </summary>
        private const string rate11acMcsSgi32_5mbps_80 = "11ac MCS0 SGI 32.5 Mbps (80MHz)";
        private const string rate11acMcsSgi65mbps_80 = "11ac MCS1 SGI 65 Mbps (80MHz)";
        private const string rate11acMcsSgi97_5mbps_80 = "11ac MCS2 SGI 97.5 Mbps (80MHz)";
        private const string rate11acMcsSgi130mbps_80 = "11ac MCS3 SGI 130 Mbps (80MHz)";
        private const string rate11acMcsSgi195mbps_80 = "11ac MCS4 SGI 195 Mbps (80MHz)";
        private const string rate11acMcsSgi260mbps_80 = "11ac MCS5 SGI 260 Mbps (80MHz)";
        private const string rate11acMcsSgi292_5mbps_80 = "11ac MCS6 SGI 292.5 Mbps (80MHz)";
        private const string rate11acMcsSgi325mbps_80 = "11ac MCS7 SGI 325 Mbps (80MHz)";
        private const string rate11acMcsSgi390mbps_80 = "11ac MCS8 SGI 390 Mbps (80MHz)";
        private const string rate11acMcsSgi433_3mbps_80 = "11ac MCS9 SGI 433.3 Mbps (80MHz)";

        /// <summary>
        /// Three status texts, covering receive only, transmit only and neither.
        /// </summary>
        private const string strRxEnabled = "Receive Enabled";
        private const string strTxEnabled = "Transmit Enabled";
        private const string strNoTxOrRxEnabled = "Receive and Transmit Disabled";

        /// <summary>
        /// Texts for the transmit power table update choices; the first three are named modes and
        /// the rest are fixed points.
        /// </summary>
        private const string updateLUT_R2P = "R2P (Default)";
        private const string updateLUT_11b = "11b Range";
        private const string updateLUT_ofdm = "OFDM Range";
        /// <summary>
        /// Fixed points run from 8.5 to 24.0 dBm in 0.5 dB steps, which gives (24.0 − 8.5) / 0.5 +
        /// 1 = 32 entries.
        /// </summary>
        private const string updateLUT_fixed8_5 = "Fixed Point 8.5 dBm";
        private const string updateLUT_fixed9_0 = "Fixed Point 9.0 dBm";
        private const string updateLUT_fixed9_5 = "Fixed Point 9.5 dBm";
        private const string updateLUT_fixed10_0 = "Fixed Point 10.0 dBm";
        private const string updateLUT_fixed10_5 = "Fixed Point 10.5 dBm";
        private const string updateLUT_fixed11_0 = "Fixed Point 11.0 dBm";
        private const string updateLUT_fixed11_5 = "Fixed Point 11.5 dBm";
        private const string updateLUT_fixed12_0 = "Fixed Point 12.0 dBm";
        private const string updateLUT_fixed12_5 = "Fixed Point 12.5 dBm";
        private const string updateLUT_fixed13_0 = "Fixed Point 13.0 dBm";
        private const string updateLUT_fixed13_5 = "Fixed Point 13.5 dBm";
        private const string updateLUT_fixed14_0 = "Fixed Point 14.0 dBm";
        private const string updateLUT_fixed14_5 = "Fixed Point 14.5 dBm";
        private const string updateLUT_fixed15_0 = "Fixed Point 15.0 dBm";
        private const string updateLUT_fixed15_5 = "Fixed Point 15.5 dBm";
        private const string updateLUT_fixed16_0 = "Fixed Point 16.0 dBm";
        private const string updateLUT_fixed16_5 = "Fixed Point 16.5 dBm";
        private const string updateLUT_fixed17_0 = "Fixed Point 17.0 dBm";
        private const string updateLUT_fixed17_5 = "Fixed Point 17.5 dBm";
        private const string updateLUT_fixed18_0 = "Fixed Point 18.0 dBm";
        private const string updateLUT_fixed18_5 = "Fixed Point 18.5 dBm";
        private const string updateLUT_fixed19_0 = "Fixed Point 19.0 dBm";
        private const string updateLUT_fixed19_5 = "Fixed Point 19.5 dBm";
        private const string updateLUT_fixed20_0 = "Fixed Point 20.0 dBm";
        private const string updateLUT_fixed20_5 = "Fixed Point 20.5 dBm";
        private const string updateLUT_fixed21_0 = "Fixed Point 21.0 dBm";
        private const string updateLUT_fixed21_5 = "Fixed Point 21.5 dBm";
        private const string updateLUT_fixed22_0 = "Fixed Point 22.0 dBm";
        private const string updateLUT_fixed22_5 = "Fixed Point 22.5 dBm";
        private const string updateLUT_fixed23_0 = "Fixed Point 23.0 dBm";
        private const string updateLUT_fixed23_5 = "Fixed Point 23.5 dBm";
        private const string updateLUT_fixed24_0 = "Fixed Point 24.0 dBm";

        ArrayList channelBondingPics;

        /// <summary>
        /// Starts true, before any combo box event can fire; the code that reads it decides when a
        /// change of cboUpdateTxPowerLUT gets handled.
        /// </summary>
        private bool ignoreCboUpdateTxPowerLUTevent = true;

        /// <summary>
        /// Builds the page and brings it to its starting state; the order of the calls below
        /// matters, since later steps read controls and selections set by earlier ones.
        /// </summary>
        public pageWLANGen6PTT()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The configure steps run one after another on the controls created by
            // InitializeComponent; each of them sees the cboWlanID selection as it stands before
            // the default below is set.
            configRateList();
            configureWlanID();
            configureFTMStop();
            configureSetChannel();
            configureSetTxPower();
            configureTxFrame();
            ConfigureReceiveSettings();
            // configureTxCwGen branches on cboWlanID.Text, so here the gain boxes follow whatever
            // the selector shows at this point, not the entry chosen two lines later.
            configureTxCwGen();
            configureMACaddressControls();
            configureTxPowerLutUpdate();
            configureXmlButtons();

            // Zero-based, so this picks the fourth entry in cboWlanID; it runs after every
            // configure step above and before channel bonding is set up.
            cboWlanID.SelectedIndex = 3;

            // In Windows Forms a control has one parent, so Controls.Add moves each control out of
            // its old container into gboxTxPktGen rather than adding a second copy.
            gboxTxPktGen.Controls.Add(cboTxPowerControlMode);
            gboxTxPktGen.Controls.Add(gbTxPacketGain);

            // Runs after the chip selection and the moves above, so it sees the final default
            // state of those controls.
            configureChannelBonding();

            nvVersion = 0x00;
        }

        /// <summary>
        /// Fills the tone selector and switches the waveform gain controls between a single gain
        /// box and a separate RF and digital gain pair, based on the current chip name.
        /// </summary>
        private void configureTxCwGen()
        {
            ArrayList tempCombo = new ArrayList();

            // The loop ends before 53, so it covers −52 to 52 inclusive: 105 entries, each a
            // CFtmDataPair of display text and numeric value.
            for (long i = -52; i < 53; i++)
            {
                tempCombo.Add(new CFtmDataPair(i.ToString(), i)); // strings are the value
            }
            ComboDataBind(cboCwToneNum, tempCombo);
            // Entry index equals value + 52, so index 52 selects tone 0; for example, index 0 is
            // tone −52 and index 104 is tone 52.
            cboCwToneNum.SelectedIndex = 52;

            // The three chip names tested here get the RF and digital gain pair; every other name,
            // including the other two chip constants, falls through to the single-box branch.
            if ((cboWlanID.Text == strWcn3660) || (cboWlanID.Text == strWcn3680) || (cboWlanID.Text == strWcn3620))
            {
                // The label names the RF gain range 0 to 31 for these chips, while the else branch
                // uses 31 to 255 for the single CW gain.
                lblWaveformGainRF_or_Both.Text = "RF Gain (0 to 31)";
                lblWaveformGainDigital.Visible = true;
                txtCwAmplitude.Visible = false;
                txtCwDigitalGain.Visible = true;
                txtCwRFGain.Visible = true;
                // The RF gain box is moved to where the hidden amplitude box sits, so it fills
                // that slot in the layout.
                txtCwRFGain.Location = txtCwAmplitude.Location;
            }
            else
            {
                // This branch never shows txtCwRFGain or hides it, so the RF box keeps whatever
                // visibility it had before this call.
                lblWaveformGainRF_or_Both.Text = "CW Gain (31 to 255)";
                txtCwDigitalGain.Visible = false;
                lblWaveformGainDigital.Visible = false;
                txtCwAmplitude.Visible = true;
            }
        }

        /// <summary>
        /// Binds one test API action to the stop button; the action list passed to Actions2Button
        /// holds only this entry.
        /// </summary>
        private void configureFTMStop()
        {
            ArrayList temp = new ArrayList();

            // The action object is created with the page as its argument, and it is named start
            // here although it carries the stop call.
            ftmAction start = new ftmAction(this);
            // apiTestName holds the name of the library call for this action, and testBriefDesp
            // holds its short description text.
            start.apiTestName = "QLIB_FTM_WLAN_GEN6_STOP";
            start.testBriefDesp = "Stop Test Mode ";

            temp = new ArrayList();
            temp.Add(start);
            // Passes the one-item list and bnFTMStop to the inherited Actions2Button helper, which
            // links the action to that button.
            Actions2Button(temp, bnFTMStop);
        }


    }
}
