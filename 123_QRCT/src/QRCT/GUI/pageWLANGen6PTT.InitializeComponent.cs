/*
 * Creates the page's controls, nests them in group boxes, sets positions and defaults, and
 * attaches their event handlers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Timers;

using CommandCenter;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Layout stays suspended until all children are added, so the page lays out once, with
        /// several groups initially hidden.
        /// </summary>
        private void InitializeComponent()
        {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageWLANGen6PTT));
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.cboWlanID = new System.Windows.Forms.ComboBox();
		this.bnFTMStop = new System.Windows.Forms.Button();
		this.bnFTMStart = new System.Windows.Forms.Button();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.lblChannelBonding = new System.Windows.Forms.Label();
		this.cboChannelBonding = new System.Windows.Forms.ComboBox();
		this.pbCb0 = new System.Windows.Forms.PictureBox();
		this.label1 = new System.Windows.Forms.Label();
		this.cboChannel = new System.Windows.Forms.ComboBox();
		this.rbPacketGenSel = new System.Windows.Forms.RadioButton();
		this.rbWaveformGeneratorSel = new System.Windows.Forms.RadioButton();
		this.gbTxSettings = new System.Windows.Forms.GroupBox();
		this.gboxTxPktGen = new System.Windows.Forms.GroupBox();
		this.cbLdpcRateEnable = new System.Windows.Forms.CheckBox();
		this.label13 = new System.Windows.Forms.Label();
		this.cboPayloadType = new System.Windows.Forms.ComboBox();
		this.label28 = new System.Windows.Forms.Label();
		this.LblTxPayloadRange = new System.Windows.Forms.Label();
		this.label25 = new System.Windows.Forms.Label();
		this.label10 = new System.Windows.Forms.Label();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.bnTxStart = new System.Windows.Forms.Button();
		this.bnTxStop = new System.Windows.Forms.Button();
		this.gbTxClosedLoopPower = new System.Windows.Forms.GroupBox();
		this.bnSetTxPower = new System.Windows.Forms.Button();
		this.txtTxPower = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.label12 = new System.Windows.Forms.Label();
		this.txtPayloadSize = new System.Windows.Forms.TextBox();
		this.bnSetTxFrame = new System.Windows.Forms.Button();
		this.chkFCSCalculated = new System.Windows.Forms.CheckBox();
		this.cboRate = new System.Windows.Forms.ComboBox();
		this.label5 = new System.Windows.Forms.Label();
		this.cboPreamble = new System.Windows.Forms.ComboBox();
		this.label6 = new System.Windows.Forms.Label();
		this.txtNoOfFrames = new System.Windows.Forms.TextBox();
		this.txtSpacing = new System.Windows.Forms.TextBox();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.cboTxMode = new System.Windows.Forms.ComboBox();
		this.cbTxClosedLoop = new System.Windows.Forms.CheckBox();
		this.rbTxPwrFixed = new System.Windows.Forms.RadioButton();
		this.rbTxPwrRegulatory = new System.Windows.Forms.RadioButton();
		this.label15 = new System.Windows.Forms.Label();
		this.gboxTxCwGen = new System.Windows.Forms.GroupBox();
		this.lblWaveformGainDigital = new System.Windows.Forms.Label();
		this.txtCwDigitalGain = new System.Windows.Forms.TextBox();
		this.label19 = new System.Windows.Forms.Label();
		this.bnTxCwSetAmplitude = new System.Windows.Forms.Button();
		this.groupBox12 = new System.Windows.Forms.GroupBox();
		this.bnStartTxWaveform = new System.Windows.Forms.Button();
		this.bnStopTxWaveform = new System.Windows.Forms.Button();
		this.cboCwToneNum = new System.Windows.Forms.ComboBox();
		this.lblWaveformGainRF_or_Both = new System.Windows.Forms.Label();
		this.txtCwRFGain = new System.Windows.Forms.TextBox();
		this.txtCwAmplitude = new System.Windows.Forms.TextBox();
		this.label11 = new System.Windows.Forms.Label();
		this.gboxRxSettings = new System.Windows.Forms.GroupBox();
		this.rbRssiCfgCW = new System.Windows.Forms.RadioButton();
		this.rbRssiCfgMacFiltered = new System.Windows.Forms.RadioButton();
		this.rbRssiCfgNormal = new System.Windows.Forms.RadioButton();
		this.groupBox9 = new System.Windows.Forms.GroupBox();
		this.label17 = new System.Windows.Forms.Label();
		this.label16 = new System.Windows.Forms.Label();
		this.txtMACErrPktCounts = new System.Windows.Forms.TextBox();
		this.txtMACPktCounts = new System.Windows.Forms.TextBox();
		this.bnGetPktCounts = new System.Windows.Forms.Button();
		this.txtPktCounts = new System.Windows.Forms.TextBox();
		this.label9 = new System.Windows.Forms.Label();
		this.bnResetPktCounter = new System.Windows.Forms.Button();
		this.groupBox8 = new System.Windows.Forms.GroupBox();
		this.bnGetRSSI = new System.Windows.Forms.Button();
		this.txtRSSI1 = new System.Windows.Forms.TextBox();
		this.lblRSSI1 = new System.Windows.Forms.Label();
		this.txtRSSI0 = new System.Windows.Forms.TextBox();
		this.label7 = new System.Windows.Forms.Label();
		this.groupBox7 = new System.Windows.Forms.GroupBox();
		this.chk11n40Frames = new System.Windows.Forms.CheckBox();
		this.chk11ac80Frames = new System.Windows.Forms.CheckBox();
		this.label29 = new System.Windows.Forms.Label();
		this.chk11bFrames = new System.Windows.Forms.CheckBox();
		this.chk11gnFrames = new System.Windows.Forms.CheckBox();
		this.cboChainSelect = new System.Windows.Forms.ComboBox();
		this.timerWlanTxMonitor = new System.Windows.Forms.Timer(this.components);
		this.gboxTxMonStatus = new System.Windows.Forms.GroupBox();
		this.label24 = new System.Windows.Forms.Label();
		this.txtTxMonTotalPkts = new System.Windows.Forms.TextBox();
		this.txtTxMonMixedSimo = new System.Windows.Forms.TextBox();
		this.txtTxMonGfSimo = new System.Windows.Forms.TextBox();
		this.txtTxMon11bLong = new System.Windows.Forms.TextBox();
		this.txtTxMon11bShort = new System.Windows.Forms.TextBox();
		this.txtTxMonLegacy = new System.Windows.Forms.TextBox();
		this.label27 = new System.Windows.Forms.Label();
		this.label22 = new System.Windows.Forms.Label();
		this.label23 = new System.Windows.Forms.Label();
		this.label20 = new System.Windows.Forms.Label();
		this.label21 = new System.Windows.Forms.Label();
		this.lblWlanPktGenStatus = new System.Windows.Forms.Label();
		this.label14 = new System.Windows.Forms.Label();
		this.cbTxStatus = new System.Windows.Forms.CheckBox();
		this.txtPdRawAdc = new System.Windows.Forms.TextBox();
		this.txtWlanPktGenStatus = new System.Windows.Forms.TextBox();
		this.groupBox14 = new System.Windows.Forms.GroupBox();
		this.lblNV3MACselect = new System.Windows.Forms.Label();
		this.cboNV3MACselect = new System.Windows.Forms.ComboBox();
		this.label30 = new System.Windows.Forms.Label();
		this.tbMAC5read = new System.Windows.Forms.TextBox();
		this.tbMAC4read = new System.Windows.Forms.TextBox();
		this.tbMAC3read = new System.Windows.Forms.TextBox();
		this.tbMAC2read = new System.Windows.Forms.TextBox();
		this.tbMAC1read = new System.Windows.Forms.TextBox();
		this.tbMAC0read = new System.Windows.Forms.TextBox();
		this.tbMAC5 = new System.Windows.Forms.TextBox();
		this.tbMAC4 = new System.Windows.Forms.TextBox();
		this.tbMAC3 = new System.Windows.Forms.TextBox();
		this.tbMAC2 = new System.Windows.Forms.TextBox();
		this.tbMAC1 = new System.Windows.Forms.TextBox();
		this.labelMAC = new System.Windows.Forms.Label();
		this.tbMAC0 = new System.Windows.Forms.TextBox();
		this.bnGetMACaddr = new System.Windows.Forms.Button();
		this.bnSetMACaddr = new System.Windows.Forms.Button();
		this.groupBox16 = new System.Windows.Forms.GroupBox();
		this.rbAntenna1 = new System.Windows.Forms.RadioButton();
		this.rbAntenna0 = new System.Windows.Forms.RadioButton();
		this.gboxWCN1314CLPCFileLoad = new System.Windows.Forms.GroupBox();
		this.label31 = new System.Windows.Forms.Label();
		this.tbCLPCFileName = new System.Windows.Forms.TextBox();
		this.bnCLPCFileLoad = new System.Windows.Forms.Button();
		this.bnBrowseCLPCfile = new System.Windows.Forms.Button();
		this.gboxWCN1314UpdateTxLUT = new System.Windows.Forms.GroupBox();
		this.cboUpdateTxPowerLUT = new System.Windows.Forms.ComboBox();
		this.groupBox5 = new System.Windows.Forms.GroupBox();
		this.bnGetVersionInfo = new System.Windows.Forms.Button();
		this.lblPttApiVersion = new System.Windows.Forms.Label();
		this.lblDriverVer = new System.Windows.Forms.Label();
		this.lblFwVers = new System.Windows.Forms.Label();
		this.gbTxPacketGain = new System.Windows.Forms.GroupBox();
		this.cboPktGenDigGain = new System.Windows.Forms.ComboBox();
		this.cboPktGenRfGain = new System.Windows.Forms.ComboBox();
		this.label32 = new System.Windows.Forms.Label();
		this.label33 = new System.Windows.Forms.Label();
		this.bnSetForcedPktGain = new System.Windows.Forms.Button();
		this.gboxWcn3660NvFileControl = new System.Windows.Forms.GroupBox();
		this.label45 = new System.Windows.Forms.Label();
		this.bnSaveNvToXML = new System.Windows.Forms.Button();
		this.label8 = new System.Windows.Forms.Label();
		this.tbXmlFileName = new System.Windows.Forms.TextBox();
		this.bnLoadNvFromXML = new System.Windows.Forms.Button();
		this.bnBrowseCLPCfile2 = new System.Windows.Forms.Button();
		this.gbDPD = new System.Windows.Forms.GroupBox();
		this.bnDisableDPD = new System.Windows.Forms.Button();
		this.bnEnableDPD = new System.Windows.Forms.Button();
		this.cboTxPowerControlMode = new System.Windows.Forms.ComboBox();
		this.pbCb1 = new System.Windows.Forms.PictureBox();
		this.pbCb9 = new System.Windows.Forms.PictureBox();
		this.pbCb8 = new System.Windows.Forms.PictureBox();
		this.pbCb7 = new System.Windows.Forms.PictureBox();
		this.pbCb6 = new System.Windows.Forms.PictureBox();
		this.pbCb4 = new System.Windows.Forms.PictureBox();
		this.pbCb5 = new System.Windows.Forms.PictureBox();
		this.pbCb3 = new System.Windows.Forms.PictureBox();
		this.pbCb2 = new System.Windows.Forms.PictureBox();
		this.pbCb10 = new System.Windows.Forms.PictureBox();
		this.gbox36x0TxMonStatus = new System.Windows.Forms.GroupBox();
		this.lblPdRawAdc = new System.Windows.Forms.Label();
		this.lbl11acTxMon = new System.Windows.Forms.Label();
		this.label42 = new System.Windows.Forms.Label();
		this.label40 = new System.Windows.Forms.Label();
		this.txt36x0TxMon40GfSiso = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon40MixedSiso = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon11acSiso = new System.Windows.Forms.TextBox();
		this.label34 = new System.Windows.Forms.Label();
		this.txt36x0TxMonTotalPkts = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon20MixedSiso = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon20GfSimo = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon11bLong = new System.Windows.Forms.TextBox();
		this.txt36x0TxMon11bShort = new System.Windows.Forms.TextBox();
		this.txt36x0TxMonLegacy = new System.Windows.Forms.TextBox();
		this.label35 = new System.Windows.Forms.Label();
		this.label36 = new System.Windows.Forms.Label();
		this.label37 = new System.Windows.Forms.Label();
		this.label38 = new System.Windows.Forms.Label();
		this.label39 = new System.Windows.Forms.Label();
		this.lbl36x0WlanPktGenStatus = new System.Windows.Forms.Label();
		this.label41 = new System.Windows.Forms.Label();
		this.cb36x0TxStatus = new System.Windows.Forms.CheckBox();
		this.gboxWcn3660NvV3StandAloneFileControl = new System.Windows.Forms.GroupBox();
		this.label46 = new System.Windows.Forms.Label();
		this.tbV3DictFileName = new System.Windows.Forms.TextBox();
		this.bnBrowseV3DICT = new System.Windows.Forms.Button();
		this.tbV3BinFileName = new System.Windows.Forms.TextBox();
		this.bnBrowseV3NVBIN = new System.Windows.Forms.Button();
		this.bnV3NVBINtoXML = new System.Windows.Forms.Button();
		this.label43 = new System.Windows.Forms.Label();
		this.tbV3XmlFileName = new System.Windows.Forms.TextBox();
		this.bnV3XMLtoNVBIN = new System.Windows.Forms.Button();
		this.bnBrowseV3XML = new System.Windows.Forms.Button();
		this.cbNVV3OfflineModeEnabled = new System.Windows.Forms.CheckBox();
		this.gboxNvV3GetSetFiles = new System.Windows.Forms.GroupBox();
		this.bnV3NvBinToFile = new System.Windows.Forms.Button();
		this.label47 = new System.Windows.Forms.Label();
		this.tbV3DictFileGetName = new System.Windows.Forms.TextBox();
		this.bnBrowseV3GETDICT = new System.Windows.Forms.Button();
		this.tbV3BinFileGetSetName = new System.Windows.Forms.TextBox();
		this.bnBrowseV3NVGETSETBIN = new System.Windows.Forms.Button();
		this.bnV3DictToFile = new System.Windows.Forms.Button();
		this.label44 = new System.Windows.Forms.Label();
		this.bnV3NvBinFromFile = new System.Windows.Forms.Button();
		this.lblPdRawAdcNA = new System.Windows.Forms.Label();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbCb0)).BeginInit();
		this.gbTxSettings.SuspendLayout();
		this.gboxTxPktGen.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.gbTxClosedLoopPower.SuspendLayout();
		this.gboxTxCwGen.SuspendLayout();
		this.groupBox12.SuspendLayout();
		this.gboxRxSettings.SuspendLayout();
		this.groupBox9.SuspendLayout();
		this.groupBox8.SuspendLayout();
		this.groupBox7.SuspendLayout();
		this.gboxTxMonStatus.SuspendLayout();
		this.groupBox14.SuspendLayout();
		this.groupBox16.SuspendLayout();
		this.gboxWCN1314CLPCFileLoad.SuspendLayout();
		this.gboxWCN1314UpdateTxLUT.SuspendLayout();
		this.groupBox5.SuspendLayout();
		this.gbTxPacketGain.SuspendLayout();
		this.gboxWcn3660NvFileControl.SuspendLayout();
		this.gbDPD.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbCb1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb9)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb8)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb7)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb6)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb4)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb5)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb10)).BeginInit();
		this.gbox36x0TxMonStatus.SuspendLayout();
		this.gboxWcn3660NvV3StandAloneFileControl.SuspendLayout();
		this.gboxNvV3GetSetFiles.SuspendLayout();
		this.SuspendLayout();
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.cboWlanID);
		this.groupBox1.Controls.Add(this.bnFTMStop);
		this.groupBox1.Controls.Add(this.bnFTMStart);
		this.groupBox1.Location = new System.Drawing.Point(16, 1);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(344, 52);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "FTM Start/Stop";
		// 
		// cboWlanID
		// 
		this.cboWlanID.Items.AddRange(new object[] {
            strWcn1312,
            strWcn1314});
		this.cboWlanID.Location = new System.Drawing.Point(20, 20);
		this.cboWlanID.Name = "cboWlanID";
		this.cboWlanID.Size = new System.Drawing.Size(113, 21);
		this.cboWlanID.TabIndex = 0;
		this.cboWlanID.Text = strWcn1312;
		this.cboWlanID.SelectedIndexChanged += new System.EventHandler(this.cboWlanID_SelectedIndexChanged);
		// 
		// bnFTMStop
		// 
		this.bnFTMStop.Location = new System.Drawing.Point(242, 19);
		this.bnFTMStop.Name = "bnFTMStop";
		this.bnFTMStop.Size = new System.Drawing.Size(92, 23);
		this.bnFTMStop.TabIndex = 2;
		this.bnFTMStop.Text = "FTM Stop";
		// 
		// bnFTMStart
		// 
		this.bnFTMStart.Location = new System.Drawing.Point(141, 19);
		this.bnFTMStart.Name = "bnFTMStart";
		this.bnFTMStart.Size = new System.Drawing.Size(92, 23);
		this.bnFTMStart.TabIndex = 1;
		this.bnFTMStart.Text = "FTM Start";
		this.bnFTMStart.Click += new System.EventHandler(this.bnFTMStart_Click);
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.lblChannelBonding);
		this.groupBox2.Controls.Add(this.cboChannelBonding);
		this.groupBox2.Controls.Add(this.pbCb0);
		this.groupBox2.Controls.Add(this.label1);
		this.groupBox2.Controls.Add(this.cboChannel);
		this.groupBox2.Location = new System.Drawing.Point(368, 1);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(392, 117);
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Set Channel";
		// 
		// lblChannelBonding
		// 
		this.lblChannelBonding.AutoSize = true;
		this.lblChannelBonding.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.lblChannelBonding.Location = new System.Drawing.Point(13, 59);
		this.lblChannelBonding.Name = "lblChannelBonding";
		this.lblChannelBonding.Size = new System.Drawing.Size(90, 13);
		this.lblChannelBonding.TabIndex = 43;
		this.lblChannelBonding.Text = "Channel bonding:";
		this.lblChannelBonding.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// cboChannelBonding
		// 
		this.cboChannelBonding.Location = new System.Drawing.Point(12, 77);
		this.cboChannelBonding.Name = "cboChannelBonding";
		this.cboChannelBonding.Size = new System.Drawing.Size(368, 21);
		this.cboChannelBonding.TabIndex = 5;
		this.cboChannelBonding.SelectedIndexChanged += new System.EventHandler(this.cboChannelBonding_SelectedIndexChanged);
		// 
		// pbCb0
		// 
		this.pbCb0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb0.BackgroundImage")));
		this.pbCb0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb0.Location = new System.Drawing.Point(240, 24);
		this.pbCb0.Name = "pbCb0";
		this.pbCb0.Size = new System.Drawing.Size(140, 31);
		this.pbCb0.TabIndex = 42;
		this.pbCb0.TabStop = false;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.label1.Location = new System.Drawing.Point(12, 31);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(66, 13);
		this.label1.TabIndex = 3;
		this.label1.Text = "RF Channel:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// cboChannel
		// 
		this.cboChannel.Location = new System.Drawing.Point(85, 28);
		this.cboChannel.Name = "cboChannel";
		this.cboChannel.Size = new System.Drawing.Size(128, 21);
		this.cboChannel.TabIndex = 6;
		this.cboChannel.SelectedIndexChanged += new System.EventHandler(this.cboChannel_SelectedIndexChanged);
		// 
		// rbPacketGenSel
		// 
		this.rbPacketGenSel.BackColor = System.Drawing.Color.Transparent;
		this.rbPacketGenSel.Checked = true;
		this.rbPacketGenSel.Location = new System.Drawing.Point(211, 8);
		this.rbPacketGenSel.Name = "rbPacketGenSel";
		this.rbPacketGenSel.Size = new System.Drawing.Size(112, 24);
		this.rbPacketGenSel.TabIndex = 18;
		this.rbPacketGenSel.TabStop = true;
		this.rbPacketGenSel.Text = "Packet Generator";
		this.rbPacketGenSel.UseVisualStyleBackColor = false;
		this.rbPacketGenSel.CheckedChanged += new System.EventHandler(this.rbTxGen_CheckedChanged);
		// 
		// rbWaveformGeneratorSel
		// 
		this.rbWaveformGeneratorSel.BackColor = System.Drawing.Color.Transparent;
		this.rbWaveformGeneratorSel.Location = new System.Drawing.Point(549, 6);
		this.rbWaveformGeneratorSel.Name = "rbWaveformGeneratorSel";
		this.rbWaveformGeneratorSel.Size = new System.Drawing.Size(157, 24);
		this.rbWaveformGeneratorSel.TabIndex = 19;
		this.rbWaveformGeneratorSel.Text = "Waveform Generator (CW)";
		this.rbWaveformGeneratorSel.UseVisualStyleBackColor = false;
		this.rbWaveformGeneratorSel.CheckedChanged += new System.EventHandler(this.rbTxGen_CheckedChanged);
		// 
		// gbTxSettings
		// 
		this.gbTxSettings.Controls.Add(this.gboxTxPktGen);
		this.gbTxSettings.Controls.Add(this.gboxTxCwGen);
		this.gbTxSettings.Controls.Add(this.rbPacketGenSel);
		this.gbTxSettings.Controls.Add(this.rbWaveformGeneratorSel);
		this.gbTxSettings.Location = new System.Drawing.Point(16, 120);
		this.gbTxSettings.Name = "gbTxSettings";
		this.gbTxSettings.Size = new System.Drawing.Size(744, 296);
		this.gbTxSettings.TabIndex = 2;
		this.gbTxSettings.TabStop = false;
		this.gbTxSettings.Text = "Transmitt Settings";
		// 
		// gboxTxPktGen
		// 
		this.gboxTxPktGen.Controls.Add(this.cbLdpcRateEnable);
		this.gboxTxPktGen.Controls.Add(this.label13);
		this.gboxTxPktGen.Controls.Add(this.cboPayloadType);
		this.gboxTxPktGen.Controls.Add(this.label28);
		this.gboxTxPktGen.Controls.Add(this.LblTxPayloadRange);
		this.gboxTxPktGen.Controls.Add(this.label25);
		this.gboxTxPktGen.Controls.Add(this.label10);
		this.gboxTxPktGen.Controls.Add(this.groupBox4);
		this.gboxTxPktGen.Controls.Add(this.gbTxClosedLoopPower);
		this.gboxTxPktGen.Controls.Add(this.label12);
		this.gboxTxPktGen.Controls.Add(this.txtPayloadSize);
		this.gboxTxPktGen.Controls.Add(this.bnSetTxFrame);
		this.gboxTxPktGen.Controls.Add(this.chkFCSCalculated);
		this.gboxTxPktGen.Controls.Add(this.cboRate);
		this.gboxTxPktGen.Controls.Add(this.label5);
		this.gboxTxPktGen.Controls.Add(this.cboPreamble);
		this.gboxTxPktGen.Controls.Add(this.label6);
		this.gboxTxPktGen.Controls.Add(this.txtNoOfFrames);
		this.gboxTxPktGen.Controls.Add(this.txtSpacing);
		this.gboxTxPktGen.Controls.Add(this.label3);
		this.gboxTxPktGen.Controls.Add(this.label4);
		this.gboxTxPktGen.Controls.Add(this.cboTxMode);
		this.gboxTxPktGen.Controls.Add(this.cbTxClosedLoop);
		this.gboxTxPktGen.Controls.Add(this.rbTxPwrFixed);
		this.gboxTxPktGen.Controls.Add(this.rbTxPwrRegulatory);
		this.gboxTxPktGen.Controls.Add(this.label15);
		this.gboxTxPktGen.Location = new System.Drawing.Point(8, 28);
		this.gboxTxPktGen.Name = "gboxTxPktGen";
		this.gboxTxPktGen.Size = new System.Drawing.Size(476, 261);
		this.gboxTxPktGen.TabIndex = 16;
		this.gboxTxPktGen.TabStop = false;
		this.gboxTxPktGen.Text = "Tx Parameters - Packet Generator";
		// 
		// cbLdpcRateEnable
		// 
		this.cbLdpcRateEnable.AutoSize = true;
		this.cbLdpcRateEnable.Location = new System.Drawing.Point(154, 21);
		this.cbLdpcRateEnable.Name = "cbLdpcRateEnable";
		this.cbLdpcRateEnable.Size = new System.Drawing.Size(116, 17);
		this.cbLdpcRateEnable.TabIndex = 32;
		this.cbLdpcRateEnable.Text = "LDPC Rate Enable";
		this.cbLdpcRateEnable.UseVisualStyleBackColor = true;
		this.cbLdpcRateEnable.Visible = false;
		// 
		// label13
		// 
		this.label13.AutoSize = true;
		this.label13.Location = new System.Drawing.Point(94, 171);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(72, 13);
		this.label13.TabIndex = 30;
		this.label13.Text = "Payload Type";
		// 
		// cboPayloadType
		// 
		this.cboPayloadType.ItemHeight = 13;
		this.cboPayloadType.Items.AddRange(new object[] {
            "NONE",
            "FILL_BYTE",
            "RANDOM",
            "RAMP"});
		this.cboPayloadType.Location = new System.Drawing.Point(8, 166);
		this.cboPayloadType.Name = "cboPayloadType";
		this.cboPayloadType.Size = new System.Drawing.Size(80, 21);
		this.cboPayloadType.TabIndex = 29;
		this.cboPayloadType.Text = "RANDOM";
		// 
		// label28
		// 
		this.label28.AutoSize = true;
		this.label28.Location = new System.Drawing.Point(94, 207);
		this.label28.Name = "label28";
		this.label28.Size = new System.Drawing.Size(114, 13);
		this.label28.TabIndex = 26;
		this.label28.Text = "(Range: 10 to 209715)";
		this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// LblTxPayloadRange
		// 
		this.LblTxPayloadRange.AutoSize = true;
		this.LblTxPayloadRange.Location = new System.Drawing.Point(94, 147);
		this.LblTxPayloadRange.Name = "LblTxPayloadRange";
		this.LblTxPayloadRange.Size = new System.Drawing.Size(96, 13);
		this.LblTxPayloadRange.TabIndex = 25;
		this.LblTxPayloadRange.Text = "(Range: 1 to 4096)";
		this.LblTxPayloadRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label25
		// 
		this.label25.AutoSize = true;
		this.label25.Location = new System.Drawing.Point(94, 115);
		this.label25.Name = "label25";
		this.label25.Size = new System.Drawing.Size(102, 13);
		this.label25.TabIndex = 24;
		this.label25.Text = "(Range: 0 to 65535)";
		this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label10
		// 
		this.label10.AutoSize = true;
		this.label10.Location = new System.Drawing.Point(72, 20);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(34, 13);
		this.label10.TabIndex = 23;
		this.label10.Text = "Mode";
		this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// groupBox4
		// 
		this.groupBox4.Controls.Add(this.bnTxStart);
		this.groupBox4.Controls.Add(this.bnTxStop);
		this.groupBox4.Location = new System.Drawing.Point(280, 195);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(186, 56);
		this.groupBox4.TabIndex = 20;
		this.groupBox4.TabStop = false;
		// 
		// bnTxStart
		// 
		this.bnTxStart.Location = new System.Drawing.Point(9, 19);
		this.bnTxStart.Name = "bnTxStart";
		this.bnTxStart.Size = new System.Drawing.Size(78, 23);
		this.bnTxStart.TabIndex = 14;
		this.bnTxStart.Text = "Tx Start";
		this.bnTxStart.Click += new System.EventHandler(this.bnTxStart_Click);
		// 
		// bnTxStop
		// 
		this.bnTxStop.Location = new System.Drawing.Point(98, 19);
		this.bnTxStop.Name = "bnTxStop";
		this.bnTxStop.Size = new System.Drawing.Size(78, 23);
		this.bnTxStop.TabIndex = 14;
		this.bnTxStop.Text = "Tx Stop";
		this.bnTxStop.Click += new System.EventHandler(this.bnTxStop_Click);
		// 
		// gbTxClosedLoopPower
		// 
		this.gbTxClosedLoopPower.Controls.Add(this.bnSetTxPower);
		this.gbTxClosedLoopPower.Controls.Add(this.txtTxPower);
		this.gbTxClosedLoopPower.Controls.Add(this.label2);
		this.gbTxClosedLoopPower.Location = new System.Drawing.Point(280, 16);
		this.gbTxClosedLoopPower.Name = "gbTxClosedLoopPower";
		this.gbTxClosedLoopPower.Size = new System.Drawing.Size(186, 120);
		this.gbTxClosedLoopPower.TabIndex = 19;
		this.gbTxClosedLoopPower.TabStop = false;
		this.gbTxClosedLoopPower.Text = "Tx Power";
		// 
		// bnSetTxPower
		// 
		this.bnSetTxPower.Location = new System.Drawing.Point(36, 76);
		this.bnSetTxPower.Name = "bnSetTxPower";
		this.bnSetTxPower.Size = new System.Drawing.Size(112, 23);
		this.bnSetTxPower.TabIndex = 18;
		this.bnSetTxPower.Text = "Set Tx Power";
		this.bnSetTxPower.Click += new System.EventHandler(this.bnSetTxPower_Click);
		// 
		// txtTxPower
		// 
		this.txtTxPower.Location = new System.Drawing.Point(36, 32);
		this.txtTxPower.Name = "txtTxPower";
		this.txtTxPower.Size = new System.Drawing.Size(112, 20);
		this.txtTxPower.TabIndex = 17;
		this.txtTxPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(138, 79);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(0, 13);
		this.label2.TabIndex = 12;
		// 
		// label12
		// 
		this.label12.AutoSize = true;
		this.label12.Location = new System.Drawing.Point(94, 134);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(102, 13);
		this.label12.TabIndex = 18;
		this.label12.Text = "Payload Size (bytes)";
		this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtPayloadSize
		// 
		this.txtPayloadSize.Location = new System.Drawing.Point(8, 137);
		this.txtPayloadSize.Name = "txtPayloadSize";
		this.txtPayloadSize.Size = new System.Drawing.Size(80, 20);
		this.txtPayloadSize.TabIndex = 11;
		this.txtPayloadSize.Text = "1000";
		this.txtPayloadSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// bnSetTxFrame
		// 
		this.bnSetTxFrame.Location = new System.Drawing.Point(8, 230);
		this.bnSetTxFrame.Name = "bnSetTxFrame";
		this.bnSetTxFrame.Size = new System.Drawing.Size(88, 23);
		this.bnSetTxFrame.TabIndex = 15;
		this.bnSetTxFrame.Text = "Set Tx Frame";
		this.bnSetTxFrame.Click += new System.EventHandler(this.bnSetTxFrame_Click);
		// 
		// chkFCSCalculated
		// 
		this.chkFCSCalculated.Checked = true;
		this.chkFCSCalculated.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkFCSCalculated.Location = new System.Drawing.Point(120, 230);
		this.chkFCSCalculated.Name = "chkFCSCalculated";
		this.chkFCSCalculated.Size = new System.Drawing.Size(104, 24);
		this.chkFCSCalculated.TabIndex = 14;
		this.chkFCSCalculated.Text = "FCS Calculated";
		// 
		// cboRate
		// 
		this.cboRate.Location = new System.Drawing.Point(8, 48);
		this.cboRate.Name = "cboRate";
		this.cboRate.Size = new System.Drawing.Size(216, 21);
		this.cboRate.TabIndex = 8;
		this.cboRate.SelectedIndexChanged += new System.EventHandler(this.cboRate_SelectedIndexChanged);
		// 
		// label5
		// 
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(224, 49);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(30, 13);
		this.label5.TabIndex = 12;
		this.label5.Text = "Rate";
		// 
		// cboPreamble
		// 
		this.cboPreamble.Location = new System.Drawing.Point(8, 78);
		this.cboPreamble.Name = "cboPreamble";
		this.cboPreamble.Size = new System.Drawing.Size(216, 21);
		this.cboPreamble.TabIndex = 9;
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(224, 81);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(51, 13);
		this.label6.TabIndex = 14;
		this.label6.Text = "Preamble";
		// 
		// txtNoOfFrames
		// 
		this.txtNoOfFrames.Location = new System.Drawing.Point(8, 108);
		this.txtNoOfFrames.Name = "txtNoOfFrames";
		this.txtNoOfFrames.Size = new System.Drawing.Size(80, 20);
		this.txtNoOfFrames.TabIndex = 10;
		this.txtNoOfFrames.Text = "0";
		this.txtNoOfFrames.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// txtSpacing
		// 
		this.txtSpacing.Location = new System.Drawing.Point(8, 196);
		this.txtSpacing.Name = "txtSpacing";
		this.txtSpacing.Size = new System.Drawing.Size(80, 20);
		this.txtSpacing.TabIndex = 13;
		this.txtSpacing.Text = "200";
		this.txtSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(94, 102);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(143, 13);
		this.label3.TabIndex = 8;
		this.label3.Text = "# of Frames (0 = Continuous)";
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(94, 193);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(120, 13);
		this.label4.TabIndex = 9;
		this.label4.Text = "Spacing (microseconds)";
		this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// cboTxMode
		// 
		this.cboTxMode.Items.AddRange(new object[] {
            "11b",
            "11g",
            "11n"});
		this.cboTxMode.Location = new System.Drawing.Point(8, 18);
		this.cboTxMode.Name = "cboTxMode";
		this.cboTxMode.Size = new System.Drawing.Size(56, 21);
		this.cboTxMode.TabIndex = 7;
		this.cboTxMode.Text = "11b";
		this.cboTxMode.SelectedIndexChanged += new System.EventHandler(this.cboTxMode_SelectedIndexChanged);
		// 
		// cbTxClosedLoop
		// 
		this.cbTxClosedLoop.Checked = true;
		this.cbTxClosedLoop.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbTxClosedLoop.Location = new System.Drawing.Point(280, 168);
		this.cbTxClosedLoop.Name = "cbTxClosedLoop";
		this.cbTxClosedLoop.Size = new System.Drawing.Size(87, 24);
		this.cbTxClosedLoop.TabIndex = 27;
		this.cbTxClosedLoop.Text = "Closed Loop";
		this.cbTxClosedLoop.CheckedChanged += new System.EventHandler(this.cbTxClosedLoop_CheckedChanged);
		// 
		// rbTxPwrFixed
		// 
		this.rbTxPwrFixed.Checked = true;
		this.rbTxPwrFixed.Location = new System.Drawing.Point(390, 168);
		this.rbTxPwrFixed.Name = "rbTxPwrFixed";
		this.rbTxPwrFixed.Size = new System.Drawing.Size(62, 24);
		this.rbTxPwrFixed.TabIndex = 28;
		this.rbTxPwrFixed.TabStop = true;
		this.rbTxPwrFixed.Text = "Fixed";
		this.rbTxPwrFixed.Visible = false;
		this.rbTxPwrFixed.CheckedChanged += new System.EventHandler(this.rbTxPwr_CheckedChanged);
		// 
		// rbTxPwrRegulatory
		// 
		this.rbTxPwrRegulatory.Location = new System.Drawing.Point(390, 144);
		this.rbTxPwrRegulatory.Name = "rbTxPwrRegulatory";
		this.rbTxPwrRegulatory.Size = new System.Drawing.Size(77, 24);
		this.rbTxPwrRegulatory.TabIndex = 15;
		this.rbTxPwrRegulatory.Text = "Regulatory";
		this.rbTxPwrRegulatory.Visible = false;
		this.rbTxPwrRegulatory.CheckedChanged += new System.EventHandler(this.rbTxPwr_CheckedChanged);
		// 
		// label15
		// 
		this.label15.Location = new System.Drawing.Point(280, 147);
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size(82, 19);
		this.label15.TabIndex = 31;
		this.label15.Text = "Pwr Cntl Mode:";
		// 
		// gboxTxCwGen
		// 
		this.gboxTxCwGen.Controls.Add(this.lblWaveformGainDigital);
		this.gboxTxCwGen.Controls.Add(this.txtCwDigitalGain);
		this.gboxTxCwGen.Controls.Add(this.label19);
		this.gboxTxCwGen.Controls.Add(this.bnTxCwSetAmplitude);
		this.gboxTxCwGen.Controls.Add(this.groupBox12);
		this.gboxTxCwGen.Controls.Add(this.lblWaveformGainRF_or_Both);
		this.gboxTxCwGen.Controls.Add(this.txtCwRFGain);
		this.gboxTxCwGen.Controls.Add(this.txtCwAmplitude);
		this.gboxTxCwGen.Enabled = false;
		this.gboxTxCwGen.Location = new System.Drawing.Point(491, 28);
		this.gboxTxCwGen.Name = "gboxTxCwGen";
		this.gboxTxCwGen.Size = new System.Drawing.Size(244, 261);
		this.gboxTxCwGen.TabIndex = 17;
		this.gboxTxCwGen.TabStop = false;
		this.gboxTxCwGen.Text = "Tx Parameters - CW Generator";
		// 
		// lblWaveformGainDigital
		// 
		this.lblWaveformGainDigital.AutoSize = true;
		this.lblWaveformGainDigital.Location = new System.Drawing.Point(123, 32);
		this.lblWaveformGainDigital.Name = "lblWaveformGainDigital";
		this.lblWaveformGainDigital.Size = new System.Drawing.Size(112, 13);
		this.lblWaveformGainDigital.TabIndex = 27;
		this.lblWaveformGainDigital.Text = "Digital Gain (-39 to 24)";
		this.lblWaveformGainDigital.Visible = false;
		// 
		// txtCwDigitalGain
		// 
		this.txtCwDigitalGain.Location = new System.Drawing.Point(19, 29);
		this.txtCwDigitalGain.Name = "txtCwDigitalGain";
		this.txtCwDigitalGain.Size = new System.Drawing.Size(96, 20);
		this.txtCwDigitalGain.TabIndex = 26;
		this.txtCwDigitalGain.Text = "23";
		this.txtCwDigitalGain.Visible = false;
		// 
		// label19
		// 
		this.label19.AutoSize = true;
		this.label19.Location = new System.Drawing.Point(131, 127);
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size(72, 13);
		this.label19.TabIndex = 24;
		this.label19.Text = "Tone Number";
		// 
		// bnTxCwSetAmplitude
		// 
		this.bnTxCwSetAmplitude.Location = new System.Drawing.Point(19, 82);
		this.bnTxCwSetAmplitude.Name = "bnTxCwSetAmplitude";
		this.bnTxCwSetAmplitude.Size = new System.Drawing.Size(96, 23);
		this.bnTxCwSetAmplitude.TabIndex = 20;
		this.bnTxCwSetAmplitude.Text = "Set Gain";
		this.bnTxCwSetAmplitude.Click += new System.EventHandler(this.bnTxCwSetAmplitude_Click);
		// 
		// groupBox12
		// 
		this.groupBox12.Controls.Add(this.bnStartTxWaveform);
		this.groupBox12.Controls.Add(this.bnStopTxWaveform);
		this.groupBox12.Controls.Add(this.cboCwToneNum);
		this.groupBox12.Location = new System.Drawing.Point(11, 111);
		this.groupBox12.Name = "groupBox12";
		this.groupBox12.Size = new System.Drawing.Size(114, 112);
		this.groupBox12.TabIndex = 4;
		this.groupBox12.TabStop = false;
		// 
		// bnStartTxWaveform
		// 
		this.bnStartTxWaveform.Location = new System.Drawing.Point(9, 50);
		this.bnStartTxWaveform.Name = "bnStartTxWaveform";
		this.bnStartTxWaveform.Size = new System.Drawing.Size(96, 23);
		this.bnStartTxWaveform.TabIndex = 21;
		this.bnStartTxWaveform.Text = "Start Waveform";
		this.bnStartTxWaveform.Click += new System.EventHandler(this.bnStartTxWaveform_Click);
		// 
		// bnStopTxWaveform
		// 
		this.bnStopTxWaveform.Location = new System.Drawing.Point(9, 80);
		this.bnStopTxWaveform.Name = "bnStopTxWaveform";
		this.bnStopTxWaveform.Size = new System.Drawing.Size(96, 23);
		this.bnStopTxWaveform.TabIndex = 22;
		this.bnStopTxWaveform.Text = "Stop Waveform";
		this.bnStopTxWaveform.Click += new System.EventHandler(this.bnStopTxWaveform_Click);
		// 
		// cboCwToneNum
		// 
		this.cboCwToneNum.Items.AddRange(new object[] {
            "FCC",
            "Japan",
            "Others"});
		this.cboCwToneNum.Location = new System.Drawing.Point(8, 18);
		this.cboCwToneNum.Name = "cboCwToneNum";
		this.cboCwToneNum.Size = new System.Drawing.Size(96, 21);
		this.cboCwToneNum.TabIndex = 23;
		this.cboCwToneNum.Text = "0";
		// 
		// lblWaveformGainRF_or_Both
		// 
		this.lblWaveformGainRF_or_Both.AutoSize = true;
		this.lblWaveformGainRF_or_Both.Location = new System.Drawing.Point(123, 53);
		this.lblWaveformGainRF_or_Both.Name = "lblWaveformGainRF_or_Both";
		this.lblWaveformGainRF_or_Both.Size = new System.Drawing.Size(104, 13);
		this.lblWaveformGainRF_or_Both.TabIndex = 19;
		this.lblWaveformGainRF_or_Both.Text = "CW Gain (31 to 255)";
		// 
		// txtCwRFGain
		// 
		this.txtCwRFGain.Location = new System.Drawing.Point(131, 88);
		this.txtCwRFGain.Name = "txtCwRFGain";
		this.txtCwRFGain.Size = new System.Drawing.Size(96, 20);
		this.txtCwRFGain.TabIndex = 28;
		this.txtCwRFGain.Text = "31";
		this.txtCwRFGain.Visible = false;
		// 
		// txtCwAmplitude
		// 
		this.txtCwAmplitude.Location = new System.Drawing.Point(19, 53);
		this.txtCwAmplitude.Name = "txtCwAmplitude";
		this.txtCwAmplitude.Size = new System.Drawing.Size(96, 20);
		this.txtCwAmplitude.TabIndex = 18;
		this.txtCwAmplitude.Text = "200";
		// 
		// label11
		// 
		this.label11.Location = new System.Drawing.Point(0, 0);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(100, 23);
		this.label11.TabIndex = 0;
		// 
		// gboxRxSettings
		// 
		this.gboxRxSettings.Controls.Add(this.rbRssiCfgCW);
		this.gboxRxSettings.Controls.Add(this.rbRssiCfgMacFiltered);
		this.gboxRxSettings.Controls.Add(this.rbRssiCfgNormal);
		this.gboxRxSettings.Controls.Add(this.groupBox9);
		this.gboxRxSettings.Controls.Add(this.groupBox8);
		this.gboxRxSettings.Controls.Add(this.groupBox7);
		this.gboxRxSettings.Location = new System.Drawing.Point(16, 566);
		this.gboxRxSettings.Name = "gboxRxSettings";
		this.gboxRxSettings.Size = new System.Drawing.Size(744, 176);
		this.gboxRxSettings.TabIndex = 3;
		this.gboxRxSettings.TabStop = false;
		this.gboxRxSettings.Text = "Receive Settings";
		// 
		// rbRssiCfgCW
		// 
		this.rbRssiCfgCW.Location = new System.Drawing.Point(504, 8);
		this.rbRssiCfgCW.Name = "rbRssiCfgCW";
		this.rbRssiCfgCW.Size = new System.Drawing.Size(104, 24);
		this.rbRssiCfgCW.TabIndex = 7;
		this.rbRssiCfgCW.Text = "Enabled CW";
		this.rbRssiCfgCW.CheckedChanged += new System.EventHandler(this.rbRssiCfg_CheckedChanged);
		// 
		// rbRssiCfgMacFiltered
		// 
		this.rbRssiCfgMacFiltered.Location = new System.Drawing.Point(368, 8);
		this.rbRssiCfgMacFiltered.Name = "rbRssiCfgMacFiltered";
		this.rbRssiCfgMacFiltered.Size = new System.Drawing.Size(136, 24);
		this.rbRssiCfgMacFiltered.TabIndex = 6;
		this.rbRssiCfgMacFiltered.Text = "Enable MAC Filtering";
		this.rbRssiCfgMacFiltered.CheckedChanged += new System.EventHandler(this.rbRssiCfg_CheckedChanged);
		// 
		// rbRssiCfgNormal
		// 
		this.rbRssiCfgNormal.Checked = true;
		this.rbRssiCfgNormal.Location = new System.Drawing.Point(288, 8);
		this.rbRssiCfgNormal.Name = "rbRssiCfgNormal";
		this.rbRssiCfgNormal.Size = new System.Drawing.Size(104, 24);
		this.rbRssiCfgNormal.TabIndex = 5;
		this.rbRssiCfgNormal.TabStop = true;
		this.rbRssiCfgNormal.Text = "Normal";
		this.rbRssiCfgNormal.CheckedChanged += new System.EventHandler(this.rbRssiCfg_CheckedChanged);
		// 
		// groupBox9
		// 
		this.groupBox9.Controls.Add(this.label17);
		this.groupBox9.Controls.Add(this.label16);
		this.groupBox9.Controls.Add(this.txtMACErrPktCounts);
		this.groupBox9.Controls.Add(this.txtMACPktCounts);
		this.groupBox9.Controls.Add(this.bnGetPktCounts);
		this.groupBox9.Controls.Add(this.txtPktCounts);
		this.groupBox9.Controls.Add(this.label9);
		this.groupBox9.Controls.Add(this.bnResetPktCounter);
		this.groupBox9.Location = new System.Drawing.Point(406, 32);
		this.groupBox9.Name = "groupBox9";
		this.groupBox9.Size = new System.Drawing.Size(328, 129);
		this.groupBox9.TabIndex = 3;
		this.groupBox9.TabStop = false;
		// 
		// label17
		// 
		this.label17.AutoSize = true;
		this.label17.Location = new System.Drawing.Point(128, 72);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(146, 13);
		this.label17.TabIndex = 13;
		this.label17.Text = "MAC Error Packets Received";
		// 
		// label16
		// 
		this.label16.AutoSize = true;
		this.label16.Location = new System.Drawing.Point(128, 46);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(121, 13);
		this.label16.TabIndex = 12;
		this.label16.Text = "MAC Packets Received";
		// 
		// txtMACErrPktCounts
		// 
		this.txtMACErrPktCounts.Location = new System.Drawing.Point(20, 68);
		this.txtMACErrPktCounts.Name = "txtMACErrPktCounts";
		this.txtMACErrPktCounts.ReadOnly = true;
		this.txtMACErrPktCounts.Size = new System.Drawing.Size(100, 20);
		this.txtMACErrPktCounts.TabIndex = 11;
		// 
		// txtMACPktCounts
		// 
		this.txtMACPktCounts.Location = new System.Drawing.Point(20, 42);
		this.txtMACPktCounts.Name = "txtMACPktCounts";
		this.txtMACPktCounts.ReadOnly = true;
		this.txtMACPktCounts.Size = new System.Drawing.Size(100, 20);
		this.txtMACPktCounts.TabIndex = 10;
		// 
		// bnGetPktCounts
		// 
		this.bnGetPktCounts.Location = new System.Drawing.Point(20, 96);
		this.bnGetPktCounts.Name = "bnGetPktCounts";
		this.bnGetPktCounts.Size = new System.Drawing.Size(128, 24);
		this.bnGetPktCounts.TabIndex = 28;
		this.bnGetPktCounts.Text = "Get Packet Counter";
		// 
		// txtPktCounts
		// 
		this.txtPktCounts.Location = new System.Drawing.Point(20, 16);
		this.txtPktCounts.Name = "txtPktCounts";
		this.txtPktCounts.ReadOnly = true;
		this.txtPktCounts.Size = new System.Drawing.Size(100, 20);
		this.txtPktCounts.TabIndex = 7;
		// 
		// label9
		// 
		this.label9.AutoSize = true;
		this.label9.Location = new System.Drawing.Point(128, 20);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(122, 13);
		this.label9.TabIndex = 6;
		this.label9.Text = "Total Packets Received";
		// 
		// bnResetPktCounter
		// 
		this.bnResetPktCounter.Location = new System.Drawing.Point(176, 96);
		this.bnResetPktCounter.Name = "bnResetPktCounter";
		this.bnResetPktCounter.Size = new System.Drawing.Size(128, 24);
		this.bnResetPktCounter.TabIndex = 27;
		this.bnResetPktCounter.Text = "Reset Packet Counter";
		this.bnResetPktCounter.Click += new System.EventHandler(this.bnResetPktCounter_Click);
		// 
		// groupBox8
		// 
		this.groupBox8.Controls.Add(this.bnGetRSSI);
		this.groupBox8.Controls.Add(this.txtRSSI1);
		this.groupBox8.Controls.Add(this.lblRSSI1);
		this.groupBox8.Controls.Add(this.txtRSSI0);
		this.groupBox8.Controls.Add(this.label7);
		this.groupBox8.Location = new System.Drawing.Point(160, 32);
		this.groupBox8.Name = "groupBox8";
		this.groupBox8.Size = new System.Drawing.Size(238, 128);
		this.groupBox8.TabIndex = 2;
		this.groupBox8.TabStop = false;
		// 
		// bnGetRSSI
		// 
		this.bnGetRSSI.Location = new System.Drawing.Point(16, 88);
		this.bnGetRSSI.Name = "bnGetRSSI";
		this.bnGetRSSI.Size = new System.Drawing.Size(112, 24);
		this.bnGetRSSI.TabIndex = 26;
		this.bnGetRSSI.Text = "Get RSSI ";
		this.bnGetRSSI.Click += new System.EventHandler(this.bnGetRSSI_Click);
		// 
		// txtRSSI1
		// 
		this.txtRSSI1.Location = new System.Drawing.Point(16, 56);
		this.txtRSSI1.Name = "txtRSSI1";
		this.txtRSSI1.ReadOnly = true;
		this.txtRSSI1.Size = new System.Drawing.Size(100, 20);
		this.txtRSSI1.TabIndex = 4;
		// 
		// lblRSSI1
		// 
		this.lblRSSI1.Location = new System.Drawing.Point(128, 51);
		this.lblRSSI1.Name = "lblRSSI1";
		this.lblRSSI1.Size = new System.Drawing.Size(88, 32);
		this.lblRSSI1.TabIndex = 3;
		this.lblRSSI1.Text = "RSSI1 (dBm) (WCN1312 only)";
		// 
		// txtRSSI0
		// 
		this.txtRSSI0.Location = new System.Drawing.Point(16, 24);
		this.txtRSSI0.Name = "txtRSSI0";
		this.txtRSSI0.ReadOnly = true;
		this.txtRSSI0.Size = new System.Drawing.Size(100, 20);
		this.txtRSSI0.TabIndex = 2;
		// 
		// label7
		// 
		this.label7.AutoSize = true;
		this.label7.Location = new System.Drawing.Point(128, 24);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(68, 13);
		this.label7.TabIndex = 1;
		this.label7.Text = "RSSI0 (dBm)";
		// 
		// groupBox7
		// 
		this.groupBox7.Controls.Add(this.chk11n40Frames);
		this.groupBox7.Controls.Add(this.chk11ac80Frames);
		this.groupBox7.Controls.Add(this.label29);
		this.groupBox7.Controls.Add(this.chk11bFrames);
		this.groupBox7.Controls.Add(this.chk11gnFrames);
		this.groupBox7.Location = new System.Drawing.Point(8, 32);
		this.groupBox7.Name = "groupBox7";
		this.groupBox7.Size = new System.Drawing.Size(144, 128);
		this.groupBox7.TabIndex = 0;
		this.groupBox7.TabStop = false;
		// 
		// chk11n40Frames
		// 
		this.chk11n40Frames.Checked = true;
		this.chk11n40Frames.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chk11n40Frames.Location = new System.Drawing.Point(6, 78);
		this.chk11n40Frames.Name = "chk11n40Frames";
		this.chk11n40Frames.Size = new System.Drawing.Size(134, 24);
		this.chk11n40Frames.TabIndex = 26;
		this.chk11n40Frames.Text = "11n HT40 Frames";
		this.chk11n40Frames.CheckedChanged += new System.EventHandler(this.chkEnablePktTypes_CheckedChanged);
		// 
		// chk11ac80Frames
		// 
		this.chk11ac80Frames.Checked = true;
		this.chk11ac80Frames.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chk11ac80Frames.Location = new System.Drawing.Point(6, 100);
		this.chk11ac80Frames.Name = "chk11ac80Frames";
		this.chk11ac80Frames.Size = new System.Drawing.Size(134, 24);
		this.chk11ac80Frames.TabIndex = 25;
		this.chk11ac80Frames.Text = "11ac VHT80 Frames";
		this.chk11ac80Frames.Visible = false;
		this.chk11ac80Frames.CheckedChanged += new System.EventHandler(this.chkEnablePktTypes_CheckedChanged);
		// 
		// label29
		// 
		this.label29.AutoSize = true;
		this.label29.Location = new System.Drawing.Point(8, 17);
		this.label29.Name = "label29";
		this.label29.Size = new System.Drawing.Size(125, 13);
		this.label29.TabIndex = 10;
		this.label29.Text = "Enable Rx Packet Types";
		// 
		// chk11bFrames
		// 
		this.chk11bFrames.Checked = true;
		this.chk11bFrames.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chk11bFrames.Location = new System.Drawing.Point(6, 34);
		this.chk11bFrames.Name = "chk11bFrames";
		this.chk11bFrames.Size = new System.Drawing.Size(119, 24);
		this.chk11bFrames.TabIndex = 24;
		this.chk11bFrames.Text = "11b Frames";
		this.chk11bFrames.CheckedChanged += new System.EventHandler(this.chkEnablePktTypes_CheckedChanged);
		// 
		// chk11gnFrames
		// 
		this.chk11gnFrames.Checked = true;
		this.chk11gnFrames.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chk11gnFrames.Location = new System.Drawing.Point(6, 56);
		this.chk11gnFrames.Name = "chk11gnFrames";
		this.chk11gnFrames.Size = new System.Drawing.Size(114, 24);
		this.chk11gnFrames.TabIndex = 23;
		this.chk11gnFrames.Text = "11g/n Frames";
		this.chk11gnFrames.CheckedChanged += new System.EventHandler(this.chkEnablePktTypes_CheckedChanged);
		// 
		// cboChainSelect
		// 
		this.cboChainSelect.Location = new System.Drawing.Point(20, 21);
		this.cboChainSelect.Name = "cboChainSelect";
		this.cboChainSelect.Size = new System.Drawing.Size(212, 21);
		this.cboChainSelect.TabIndex = 3;
		this.cboChainSelect.SelectedIndexChanged += new System.EventHandler(this.cboChainSelect_SelectedIndexChanged);
		// 
		// timerWlanTxMonitor
		// 
		this.timerWlanTxMonitor.Interval = 1000;
		this.timerWlanTxMonitor.Tick += new System.EventHandler(this.timerWlanTxMonitor_Tick);
		// 
		// gboxTxMonStatus
		// 
		this.gboxTxMonStatus.Controls.Add(this.label24);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMonTotalPkts);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMonMixedSimo);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMonGfSimo);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMon11bLong);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMon11bShort);
		this.gboxTxMonStatus.Controls.Add(this.txtTxMonLegacy);
		this.gboxTxMonStatus.Controls.Add(this.label27);
		this.gboxTxMonStatus.Controls.Add(this.label22);
		this.gboxTxMonStatus.Controls.Add(this.label23);
		this.gboxTxMonStatus.Controls.Add(this.label20);
		this.gboxTxMonStatus.Controls.Add(this.label21);
		this.gboxTxMonStatus.Controls.Add(this.lblWlanPktGenStatus);
		this.gboxTxMonStatus.Controls.Add(this.label14);
		this.gboxTxMonStatus.Controls.Add(this.cbTxStatus);
		this.gboxTxMonStatus.Location = new System.Drawing.Point(16, 422);
		this.gboxTxMonStatus.Name = "gboxTxMonStatus";
		this.gboxTxMonStatus.Size = new System.Drawing.Size(483, 142);
		this.gboxTxMonStatus.TabIndex = 4;
		this.gboxTxMonStatus.TabStop = false;
		this.gboxTxMonStatus.Text = "Transmitter Status";
		// 
		// label24
		// 
		this.label24.AutoSize = true;
		this.label24.Location = new System.Drawing.Point(40, 48);
		this.label24.Name = "label24";
		this.label24.Size = new System.Drawing.Size(91, 13);
		this.label24.TabIndex = 21;
		this.label24.Text = "Total Tx Packets:";
		// 
		// txtTxMonTotalPkts
		// 
		this.txtTxMonTotalPkts.Location = new System.Drawing.Point(133, 46);
		this.txtTxMonTotalPkts.Name = "txtTxMonTotalPkts";
		this.txtTxMonTotalPkts.ReadOnly = true;
		this.txtTxMonTotalPkts.Size = new System.Drawing.Size(79, 20);
		this.txtTxMonTotalPkts.TabIndex = 20;
		// 
		// txtTxMonMixedSimo
		// 
		this.txtTxMonMixedSimo.Location = new System.Drawing.Point(379, 80);
		this.txtTxMonMixedSimo.Name = "txtTxMonMixedSimo";
		this.txtTxMonMixedSimo.ReadOnly = true;
		this.txtTxMonMixedSimo.Size = new System.Drawing.Size(79, 20);
		this.txtTxMonMixedSimo.TabIndex = 19;
		// 
		// txtTxMonGfSimo
		// 
		this.txtTxMonGfSimo.Location = new System.Drawing.Point(379, 114);
		this.txtTxMonGfSimo.Name = "txtTxMonGfSimo";
		this.txtTxMonGfSimo.ReadOnly = true;
		this.txtTxMonGfSimo.Size = new System.Drawing.Size(79, 20);
		this.txtTxMonGfSimo.TabIndex = 18;
		// 
		// txtTxMon11bLong
		// 
		this.txtTxMon11bLong.Location = new System.Drawing.Point(134, 114);
		this.txtTxMon11bLong.Name = "txtTxMon11bLong";
		this.txtTxMon11bLong.ReadOnly = true;
		this.txtTxMon11bLong.Size = new System.Drawing.Size(79, 20);
		this.txtTxMon11bLong.TabIndex = 17;
		// 
		// txtTxMon11bShort
		// 
		this.txtTxMon11bShort.Location = new System.Drawing.Point(134, 80);
		this.txtTxMon11bShort.Name = "txtTxMon11bShort";
		this.txtTxMon11bShort.ReadOnly = true;
		this.txtTxMon11bShort.Size = new System.Drawing.Size(79, 20);
		this.txtTxMon11bShort.TabIndex = 16;
		// 
		// txtTxMonLegacy
		// 
		this.txtTxMonLegacy.Location = new System.Drawing.Point(379, 46);
		this.txtTxMonLegacy.Name = "txtTxMonLegacy";
		this.txtTxMonLegacy.ReadOnly = true;
		this.txtTxMonLegacy.Size = new System.Drawing.Size(79, 20);
		this.txtTxMonLegacy.TabIndex = 15;
		// 
		// label27
		// 
		this.label27.AutoSize = true;
		this.label27.Location = new System.Drawing.Point(258, 82);
		this.label27.Name = "label27";
		this.label27.Size = new System.Drawing.Size(116, 13);
		this.label27.TabIndex = 11;
		this.label27.Text = "11n Mixed Tx Packets:";
		// 
		// label22
		// 
		this.label22.AutoSize = true;
		this.label22.Location = new System.Drawing.Point(235, 116);
		this.label22.Name = "label22";
		this.label22.Size = new System.Drawing.Size(136, 13);
		this.label22.TabIndex = 10;
		this.label22.Text = "11n Greenfield Tx Packets:";
		// 
		// label23
		// 
		this.label23.AutoSize = true;
		this.label23.Location = new System.Drawing.Point(18, 116);
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size(112, 13);
		this.label23.TabIndex = 9;
		this.label23.Text = "11b Long Tx Packets:";
		// 
		// label20
		// 
		this.label20.AutoSize = true;
		this.label20.Location = new System.Drawing.Point(16, 82);
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size(113, 13);
		this.label20.TabIndex = 8;
		this.label20.Text = "11b Short Tx Packets:";
		// 
		// label21
		// 
		this.label21.AutoSize = true;
		this.label21.Location = new System.Drawing.Point(291, 48);
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size(85, 13);
		this.label21.TabIndex = 7;
		this.label21.Text = "11g Tx Packets:";
		// 
		// lblWlanPktGenStatus
		// 
		this.lblWlanPktGenStatus.AutoSize = true;
		this.lblWlanPktGenStatus.Location = new System.Drawing.Point(229, 17);
		this.lblWlanPktGenStatus.Name = "lblWlanPktGenStatus";
		this.lblWlanPktGenStatus.Size = new System.Drawing.Size(27, 13);
		this.lblWlanPktGenStatus.TabIndex = 3;
		this.lblWlanPktGenStatus.Text = "OFF";
		// 
		// label14
		// 
		this.label14.AutoSize = true;
		this.label14.Location = new System.Drawing.Point(165, 17);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(67, 13);
		this.label14.TabIndex = 1;
		this.label14.Text = "Packet Gen:";
		// 
		// cbTxStatus
		// 
		this.cbTxStatus.Location = new System.Drawing.Point(21, 13);
		this.cbTxStatus.Name = "cbTxStatus";
		this.cbTxStatus.Size = new System.Drawing.Size(114, 24);
		this.cbTxStatus.TabIndex = 20;
		this.cbTxStatus.Text = "Monitor TX Status";
		this.cbTxStatus.CheckedChanged += new System.EventHandler(this.cbTxStatus_CheckedChanged);
		// 
		// txtPdRawAdc
		// 
		this.txtPdRawAdc.Location = new System.Drawing.Point(132, 34);
		this.txtPdRawAdc.Name = "txtPdRawAdc";
		this.txtPdRawAdc.ReadOnly = true;
		this.txtPdRawAdc.Size = new System.Drawing.Size(79, 20);
		this.txtPdRawAdc.TabIndex = 6;
		this.txtPdRawAdc.Visible = false;
		// 
		// txtWlanPktGenStatus
		// 
		this.txtWlanPktGenStatus.Location = new System.Drawing.Point(966, 304);
		this.txtWlanPktGenStatus.Name = "txtWlanPktGenStatus";
		this.txtWlanPktGenStatus.Size = new System.Drawing.Size(46, 20);
		this.txtWlanPktGenStatus.TabIndex = 5;
		this.txtWlanPktGenStatus.Text = "textBox1";
		this.txtWlanPktGenStatus.Visible = false;
		// 
		// groupBox14
		// 
		this.groupBox14.Controls.Add(this.lblNV3MACselect);
		this.groupBox14.Controls.Add(this.cboNV3MACselect);
		this.groupBox14.Controls.Add(this.label30);
		this.groupBox14.Controls.Add(this.tbMAC5read);
		this.groupBox14.Controls.Add(this.tbMAC4read);
		this.groupBox14.Controls.Add(this.tbMAC3read);
		this.groupBox14.Controls.Add(this.tbMAC2read);
		this.groupBox14.Controls.Add(this.tbMAC1read);
		this.groupBox14.Controls.Add(this.tbMAC0read);
		this.groupBox14.Controls.Add(this.tbMAC5);
		this.groupBox14.Controls.Add(this.tbMAC4);
		this.groupBox14.Controls.Add(this.tbMAC3);
		this.groupBox14.Controls.Add(this.tbMAC2);
		this.groupBox14.Controls.Add(this.tbMAC1);
		this.groupBox14.Controls.Add(this.labelMAC);
		this.groupBox14.Controls.Add(this.tbMAC0);
		this.groupBox14.Controls.Add(this.bnGetMACaddr);
		this.groupBox14.Controls.Add(this.bnSetMACaddr);
		this.groupBox14.Location = new System.Drawing.Point(507, 422);
		this.groupBox14.Name = "groupBox14";
		this.groupBox14.Size = new System.Drawing.Size(253, 142);
		this.groupBox14.TabIndex = 5;
		this.groupBox14.TabStop = false;
		this.groupBox14.Text = "MAC Address";
		// 
		// lblNV3MACselect
		// 
		this.lblNV3MACselect.AutoSize = true;
		this.lblNV3MACselect.Location = new System.Drawing.Point(16, 16);
		this.lblNV3MACselect.Name = "lblNV3MACselect";
		this.lblNV3MACselect.Size = new System.Drawing.Size(67, 13);
		this.lblNV3MACselect.TabIndex = 34;
		this.lblNV3MACselect.Text = "Which MAC:";
		this.lblNV3MACselect.Visible = false;
		// 
		// cboNV3MACselect
		// 
		this.cboNV3MACselect.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
		this.cboNV3MACselect.Location = new System.Drawing.Point(89, 12);
		this.cboNV3MACselect.Name = "cboNV3MACselect";
		this.cboNV3MACselect.Size = new System.Drawing.Size(31, 21);
		this.cboNV3MACselect.TabIndex = 33;
		this.cboNV3MACselect.Text = "0";
		this.cboNV3MACselect.Visible = false;
		// 
		// label30
		// 
		this.label30.AutoSize = true;
		this.label30.Location = new System.Drawing.Point(134, 11);
		this.label30.Name = "label30";
		this.label30.Size = new System.Drawing.Size(111, 13);
		this.label30.TabIndex = 15;
		this.label30.Text = "(Not for use with EVK)";
		// 
		// tbMAC5read
		// 
		this.tbMAC5read.Location = new System.Drawing.Point(211, 113);
		this.tbMAC5read.Name = "tbMAC5read";
		this.tbMAC5read.ReadOnly = true;
		this.tbMAC5read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC5read.TabIndex = 14;
		// 
		// tbMAC4read
		// 
		this.tbMAC4read.Location = new System.Drawing.Point(171, 113);
		this.tbMAC4read.Name = "tbMAC4read";
		this.tbMAC4read.ReadOnly = true;
		this.tbMAC4read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC4read.TabIndex = 13;
		// 
		// tbMAC3read
		// 
		this.tbMAC3read.Location = new System.Drawing.Point(131, 113);
		this.tbMAC3read.Name = "tbMAC3read";
		this.tbMAC3read.ReadOnly = true;
		this.tbMAC3read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC3read.TabIndex = 12;
		// 
		// tbMAC2read
		// 
		this.tbMAC2read.Location = new System.Drawing.Point(91, 113);
		this.tbMAC2read.Name = "tbMAC2read";
		this.tbMAC2read.ReadOnly = true;
		this.tbMAC2read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC2read.TabIndex = 11;
		// 
		// tbMAC1read
		// 
		this.tbMAC1read.Location = new System.Drawing.Point(51, 113);
		this.tbMAC1read.Name = "tbMAC1read";
		this.tbMAC1read.ReadOnly = true;
		this.tbMAC1read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC1read.TabIndex = 10;
		// 
		// tbMAC0read
		// 
		this.tbMAC0read.Location = new System.Drawing.Point(11, 113);
		this.tbMAC0read.Name = "tbMAC0read";
		this.tbMAC0read.ReadOnly = true;
		this.tbMAC0read.Size = new System.Drawing.Size(32, 20);
		this.tbMAC0read.TabIndex = 9;
		// 
		// tbMAC5
		// 
		this.tbMAC5.Location = new System.Drawing.Point(211, 64);
		this.tbMAC5.Name = "tbMAC5";
		this.tbMAC5.Size = new System.Drawing.Size(32, 20);
		this.tbMAC5.TabIndex = 8;
		// 
		// tbMAC4
		// 
		this.tbMAC4.Location = new System.Drawing.Point(171, 64);
		this.tbMAC4.Name = "tbMAC4";
		this.tbMAC4.Size = new System.Drawing.Size(32, 20);
		this.tbMAC4.TabIndex = 7;
		// 
		// tbMAC3
		// 
		this.tbMAC3.Location = new System.Drawing.Point(131, 64);
		this.tbMAC3.Name = "tbMAC3";
		this.tbMAC3.Size = new System.Drawing.Size(32, 20);
		this.tbMAC3.TabIndex = 6;
		// 
		// tbMAC2
		// 
		this.tbMAC2.Location = new System.Drawing.Point(91, 64);
		this.tbMAC2.Name = "tbMAC2";
		this.tbMAC2.Size = new System.Drawing.Size(32, 20);
		this.tbMAC2.TabIndex = 5;
		// 
		// tbMAC1
		// 
		this.tbMAC1.Location = new System.Drawing.Point(51, 64);
		this.tbMAC1.Name = "tbMAC1";
		this.tbMAC1.Size = new System.Drawing.Size(32, 20);
		this.tbMAC1.TabIndex = 4;
		// 
		// labelMAC
		// 
		this.labelMAC.AutoSize = true;
		this.labelMAC.Location = new System.Drawing.Point(147, 39);
		this.labelMAC.Name = "labelMAC";
		this.labelMAC.Size = new System.Drawing.Size(91, 13);
		this.labelMAC.TabIndex = 3;
		this.labelMAC.Text = "Input 6  hex bytes";
		// 
		// tbMAC0
		// 
		this.tbMAC0.Location = new System.Drawing.Point(11, 64);
		this.tbMAC0.Name = "tbMAC0";
		this.tbMAC0.Size = new System.Drawing.Size(32, 20);
		this.tbMAC0.TabIndex = 2;
		// 
		// bnGetMACaddr
		// 
		this.bnGetMACaddr.Location = new System.Drawing.Point(11, 87);
		this.bnGetMACaddr.Name = "bnGetMACaddr";
		this.bnGetMACaddr.Size = new System.Drawing.Size(112, 24);
		this.bnGetMACaddr.TabIndex = 22;
		this.bnGetMACaddr.Text = "Get MAC Address";
		this.bnGetMACaddr.Click += new System.EventHandler(this.bnGetMACaddr_Click);
		// 
		// bnSetMACaddr
		// 
		this.bnSetMACaddr.Location = new System.Drawing.Point(11, 35);
		this.bnSetMACaddr.Name = "bnSetMACaddr";
		this.bnSetMACaddr.Size = new System.Drawing.Size(112, 24);
		this.bnSetMACaddr.TabIndex = 21;
		this.bnSetMACaddr.Text = "Set MAC Address";
		this.bnSetMACaddr.Click += new System.EventHandler(this.bnSetMACaddr_Click);
		// 
		// groupBox16
		// 
		this.groupBox16.Controls.Add(this.rbAntenna1);
		this.groupBox16.Controls.Add(this.rbAntenna0);
		this.groupBox16.Controls.Add(this.cboChainSelect);
		this.groupBox16.Location = new System.Drawing.Point(16, 57);
		this.groupBox16.Name = "groupBox16";
		this.groupBox16.Size = new System.Drawing.Size(344, 61);
		this.groupBox16.TabIndex = 6;
		this.groupBox16.TabStop = false;
		this.groupBox16.Text = "Chain Select";
		// 
		// rbAntenna1
		// 
		this.rbAntenna1.AutoSize = true;
		this.rbAntenna1.Location = new System.Drawing.Point(256, 33);
		this.rbAntenna1.Name = "rbAntenna1";
		this.rbAntenna1.Size = new System.Drawing.Size(74, 17);
		this.rbAntenna1.TabIndex = 5;
		this.rbAntenna1.Tag = "1";
		this.rbAntenna1.Text = "Antenna 1";
		this.rbAntenna1.UseVisualStyleBackColor = true;
		this.rbAntenna1.CheckedChanged += new System.EventHandler(this.rbAntenna_CheckedChanged);
		// 
		// rbAntenna0
		// 
		this.rbAntenna0.AutoSize = true;
		this.rbAntenna0.Checked = true;
		this.rbAntenna0.Location = new System.Drawing.Point(256, 12);
		this.rbAntenna0.Name = "rbAntenna0";
		this.rbAntenna0.Size = new System.Drawing.Size(74, 17);
		this.rbAntenna0.TabIndex = 4;
		this.rbAntenna0.TabStop = true;
		this.rbAntenna0.Tag = "0";
		this.rbAntenna0.Text = "Antenna 0";
		this.rbAntenna0.UseVisualStyleBackColor = true;
		this.rbAntenna0.CheckedChanged += new System.EventHandler(this.rbAntenna_CheckedChanged);
		// 
		// gboxWCN1314CLPCFileLoad
		// 
		this.gboxWCN1314CLPCFileLoad.Controls.Add(this.label31);
		this.gboxWCN1314CLPCFileLoad.Controls.Add(this.tbCLPCFileName);
		this.gboxWCN1314CLPCFileLoad.Controls.Add(this.bnCLPCFileLoad);
		this.gboxWCN1314CLPCFileLoad.Controls.Add(this.bnBrowseCLPCfile);
		this.gboxWCN1314CLPCFileLoad.Location = new System.Drawing.Point(16, 804);
		this.gboxWCN1314CLPCFileLoad.Name = "gboxWCN1314CLPCFileLoad";
		this.gboxWCN1314CLPCFileLoad.Size = new System.Drawing.Size(400, 110);
		this.gboxWCN1314CLPCFileLoad.TabIndex = 7;
		this.gboxWCN1314CLPCFileLoad.TabStop = false;
		this.gboxWCN1314CLPCFileLoad.Text = "WCN1314 CLPC File Load";
		this.gboxWCN1314CLPCFileLoad.Visible = false;
		// 
		// label31
		// 
		this.label31.AutoSize = true;
		this.label31.Location = new System.Drawing.Point(144, 31);
		this.label31.Name = "label31";
		this.label31.Size = new System.Drawing.Size(128, 13);
		this.label31.TabIndex = 25;
		this.label31.Text = "Full Path CLPC File Name";
		// 
		// tbCLPCFileName
		// 
		this.tbCLPCFileName.Location = new System.Drawing.Point(92, 53);
		this.tbCLPCFileName.Name = "tbCLPCFileName";
		this.tbCLPCFileName.Size = new System.Drawing.Size(224, 20);
		this.tbCLPCFileName.TabIndex = 2;
		// 
		// bnCLPCFileLoad
		// 
		this.bnCLPCFileLoad.Location = new System.Drawing.Point(325, 51);
		this.bnCLPCFileLoad.Name = "bnCLPCFileLoad";
		this.bnCLPCFileLoad.Size = new System.Drawing.Size(64, 24);
		this.bnCLPCFileLoad.TabIndex = 1;
		this.bnCLPCFileLoad.Text = "Load";
		this.bnCLPCFileLoad.Click += new System.EventHandler(this.bnCLPCFileLoad_Click);
		// 
		// bnBrowseCLPCfile
		// 
		this.bnBrowseCLPCfile.Location = new System.Drawing.Point(11, 51);
		this.bnBrowseCLPCfile.Name = "bnBrowseCLPCfile";
		this.bnBrowseCLPCfile.Size = new System.Drawing.Size(64, 24);
		this.bnBrowseCLPCfile.TabIndex = 0;
		this.bnBrowseCLPCfile.Text = "Browse";
		this.bnBrowseCLPCfile.Click += new System.EventHandler(this.bnBrowseCLPCfile_Click);
		// 
		// gboxWCN1314UpdateTxLUT
		// 
		this.gboxWCN1314UpdateTxLUT.Controls.Add(this.cboUpdateTxPowerLUT);
		this.gboxWCN1314UpdateTxLUT.Location = new System.Drawing.Point(423, 804);
		this.gboxWCN1314UpdateTxLUT.Name = "gboxWCN1314UpdateTxLUT";
		this.gboxWCN1314UpdateTxLUT.Size = new System.Drawing.Size(169, 110);
		this.gboxWCN1314UpdateTxLUT.TabIndex = 27;
		this.gboxWCN1314UpdateTxLUT.TabStop = false;
		this.gboxWCN1314UpdateTxLUT.Text = "WCN1314 Tx LUT Update";
		this.gboxWCN1314UpdateTxLUT.Visible = false;
		// 
		// cboUpdateTxPowerLUT
		// 
		this.cboUpdateTxPowerLUT.Location = new System.Drawing.Point(8, 53);
		this.cboUpdateTxPowerLUT.Name = "cboUpdateTxPowerLUT";
		this.cboUpdateTxPowerLUT.Size = new System.Drawing.Size(152, 21);
		this.cboUpdateTxPowerLUT.TabIndex = 23;
		this.cboUpdateTxPowerLUT.SelectedIndexChanged += new System.EventHandler(this.cboUpdateTxPowerLUT_SelectedIndexChanged);
		// 
		// groupBox5
		// 
		this.groupBox5.Controls.Add(this.bnGetVersionInfo);
		this.groupBox5.Controls.Add(this.lblPttApiVersion);
		this.groupBox5.Controls.Add(this.lblDriverVer);
		this.groupBox5.Controls.Add(this.lblFwVers);
		this.groupBox5.Location = new System.Drawing.Point(16, 742);
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new System.Drawing.Size(744, 56);
		this.groupBox5.TabIndex = 28;
		this.groupBox5.TabStop = false;
		this.groupBox5.Text = "Version Information";
		// 
		// bnGetVersionInfo
		// 
		this.bnGetVersionInfo.Location = new System.Drawing.Point(8, 19);
		this.bnGetVersionInfo.Name = "bnGetVersionInfo";
		this.bnGetVersionInfo.Size = new System.Drawing.Size(96, 23);
		this.bnGetVersionInfo.TabIndex = 3;
		this.bnGetVersionInfo.Text = "Get Version Info";
		this.bnGetVersionInfo.Click += new System.EventHandler(this.bnGetVersionInfo_Click);
		// 
		// lblPttApiVersion
		// 
		this.lblPttApiVersion.AutoSize = true;
		this.lblPttApiVersion.Location = new System.Drawing.Point(322, 22);
		this.lblPttApiVersion.Name = "lblPttApiVersion";
		this.lblPttApiVersion.Size = new System.Drawing.Size(38, 13);
		this.lblPttApiVersion.TabIndex = 2;
		this.lblPttApiVersion.Text = "PttApi:";
		// 
		// lblDriverVer
		// 
		this.lblDriverVer.AutoSize = true;
		this.lblDriverVer.Location = new System.Drawing.Point(125, 22);
		this.lblDriverVer.Name = "lblDriverVer";
		this.lblDriverVer.Size = new System.Drawing.Size(38, 13);
		this.lblDriverVer.TabIndex = 1;
		this.lblDriverVer.Text = "Driver:";
		// 
		// lblFwVers
		// 
		this.lblFwVers.AutoSize = true;
		this.lblFwVers.Location = new System.Drawing.Point(519, 22);
		this.lblFwVers.Name = "lblFwVers";
		this.lblFwVers.Size = new System.Drawing.Size(55, 13);
		this.lblFwVers.TabIndex = 0;
		this.lblFwVers.Text = "Firmware: ";
		// 
		// gbTxPacketGain
		// 
		this.gbTxPacketGain.Controls.Add(this.cboPktGenDigGain);
		this.gbTxPacketGain.Controls.Add(this.cboPktGenRfGain);
		this.gbTxPacketGain.Controls.Add(this.label32);
		this.gbTxPacketGain.Controls.Add(this.label33);
		this.gbTxPacketGain.Controls.Add(this.bnSetForcedPktGain);
		this.gbTxPacketGain.Location = new System.Drawing.Point(824, 158);
		this.gbTxPacketGain.Name = "gbTxPacketGain";
		this.gbTxPacketGain.Size = new System.Drawing.Size(176, 120);
		this.gbTxPacketGain.TabIndex = 29;
		this.gbTxPacketGain.TabStop = false;
		this.gbTxPacketGain.Text = "Tx Open Loop Gain";
		this.gbTxPacketGain.Visible = false;
		// 
		// cboPktGenDigGain
		// 
		this.cboPktGenDigGain.Location = new System.Drawing.Point(16, 49);
		this.cboPktGenDigGain.Name = "cboPktGenDigGain";
		this.cboPktGenDigGain.Size = new System.Drawing.Size(64, 21);
		this.cboPktGenDigGain.TabIndex = 18;
		// 
		// cboPktGenRfGain
		// 
		this.cboPktGenRfGain.Location = new System.Drawing.Point(16, 22);
		this.cboPktGenRfGain.Name = "cboPktGenRfGain";
		this.cboPktGenRfGain.Size = new System.Drawing.Size(64, 21);
		this.cboPktGenRfGain.TabIndex = 17;
		// 
		// label32
		// 
		this.label32.AutoSize = true;
		this.label32.Location = new System.Drawing.Point(96, 51);
		this.label32.Name = "label32";
		this.label32.Size = new System.Drawing.Size(61, 13);
		this.label32.TabIndex = 31;
		this.label32.Text = "Digital Gain";
		// 
		// label33
		// 
		this.label33.AutoSize = true;
		this.label33.Location = new System.Drawing.Point(96, 24);
		this.label33.Name = "label33";
		this.label33.Size = new System.Drawing.Size(46, 13);
		this.label33.TabIndex = 29;
		this.label33.Text = "RF Gain";
		// 
		// bnSetForcedPktGain
		// 
		this.bnSetForcedPktGain.Location = new System.Drawing.Point(16, 82);
		this.bnSetForcedPktGain.Name = "bnSetForcedPktGain";
		this.bnSetForcedPktGain.Size = new System.Drawing.Size(112, 23);
		this.bnSetForcedPktGain.TabIndex = 19;
		this.bnSetForcedPktGain.Text = "Set Packet Gain";
		this.bnSetForcedPktGain.Click += new System.EventHandler(this.bnSetForcedPktGain_Click);
		// 
		// gboxWcn3660NvFileControl
		// 
		this.gboxWcn3660NvFileControl.Controls.Add(this.label45);
		this.gboxWcn3660NvFileControl.Controls.Add(this.bnSaveNvToXML);
		this.gboxWcn3660NvFileControl.Controls.Add(this.label8);
		this.gboxWcn3660NvFileControl.Controls.Add(this.tbXmlFileName);
		this.gboxWcn3660NvFileControl.Controls.Add(this.bnLoadNvFromXML);
		this.gboxWcn3660NvFileControl.Controls.Add(this.bnBrowseCLPCfile2);
		this.gboxWcn3660NvFileControl.Location = new System.Drawing.Point(816, 344);
		this.gboxWcn3660NvFileControl.Name = "gboxWcn3660NvFileControl";
		this.gboxWcn3660NvFileControl.Size = new System.Drawing.Size(400, 110);
		this.gboxWcn3660NvFileControl.TabIndex = 30;
		this.gboxWcn3660NvFileControl.TabStop = false;
		this.gboxWcn3660NvFileControl.Text = "WCN36x0 NV File Load/Save";
		this.gboxWcn3660NvFileControl.Visible = false;
		// 
		// label45
		// 
		this.label45.AutoSize = true;
		this.label45.Location = new System.Drawing.Point(83, 29);
		this.label45.Name = "label45";
		this.label45.Size = new System.Drawing.Size(98, 13);
		this.label45.TabIndex = 33;
		this.label45.Text = "Full Path File Name";
		// 
		// bnSaveNvToXML
		// 
		this.bnSaveNvToXML.Location = new System.Drawing.Point(262, 66);
		this.bnSaveNvToXML.Name = "bnSaveNvToXML";
		this.bnSaveNvToXML.Size = new System.Drawing.Size(131, 24);
		this.bnSaveNvToXML.TabIndex = 32;
		this.bnSaveNvToXML.Text = "Pull device NV to XML";
		// 
		// label8
		// 
		this.label8.AutoSize = true;
		this.label8.Location = new System.Drawing.Point(117, 16);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(0, 13);
		this.label8.TabIndex = 25;
		// 
		// tbXmlFileName
		// 
		this.tbXmlFileName.Location = new System.Drawing.Point(61, 55);
		this.tbXmlFileName.Name = "tbXmlFileName";
		this.tbXmlFileName.Size = new System.Drawing.Size(196, 20);
		this.tbXmlFileName.TabIndex = 2;
		// 
		// bnLoadNvFromXML
		// 
		this.bnLoadNvFromXML.Location = new System.Drawing.Point(262, 34);
		this.bnLoadNvFromXML.Name = "bnLoadNvFromXML";
		this.bnLoadNvFromXML.Size = new System.Drawing.Size(131, 24);
		this.bnLoadNvFromXML.TabIndex = 31;
		this.bnLoadNvFromXML.Text = "Push XML NV to device";
		// 
		// bnBrowseCLPCfile2
		// 
		this.bnBrowseCLPCfile2.Location = new System.Drawing.Point(8, 53);
		this.bnBrowseCLPCfile2.Name = "bnBrowseCLPCfile2";
		this.bnBrowseCLPCfile2.Size = new System.Drawing.Size(50, 24);
		this.bnBrowseCLPCfile2.TabIndex = 30;
		this.bnBrowseCLPCfile2.Tag = "V2NV";
		this.bnBrowseCLPCfile2.Text = "Browse";
		this.bnBrowseCLPCfile2.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// gbDPD
		// 
		this.gbDPD.Controls.Add(this.bnDisableDPD);
		this.gbDPD.Controls.Add(this.bnEnableDPD);
		this.gbDPD.Location = new System.Drawing.Point(768, 0);
		this.gbDPD.Name = "gbDPD";
		this.gbDPD.Size = new System.Drawing.Size(152, 80);
		this.gbDPD.TabIndex = 28;
		this.gbDPD.TabStop = false;
		this.gbDPD.Text = "DPD";
		this.gbDPD.Visible = false;
		// 
		// bnDisableDPD
		// 
		this.bnDisableDPD.Location = new System.Drawing.Point(32, 48);
		this.bnDisableDPD.Name = "bnDisableDPD";
		this.bnDisableDPD.Size = new System.Drawing.Size(88, 23);
		this.bnDisableDPD.TabIndex = 12;
		this.bnDisableDPD.Text = "Disable DPD";
		this.bnDisableDPD.Click += new System.EventHandler(this.bnDisableDPD_Click);
		// 
		// bnEnableDPD
		// 
		this.bnEnableDPD.Location = new System.Drawing.Point(32, 16);
		this.bnEnableDPD.Name = "bnEnableDPD";
		this.bnEnableDPD.Size = new System.Drawing.Size(88, 23);
		this.bnEnableDPD.TabIndex = 11;
		this.bnEnableDPD.Text = "Enable DPD";
		this.bnEnableDPD.Click += new System.EventHandler(this.bnEnableDPD_Click);
		// 
		// cboTxPowerControlMode
		// 
		this.cboTxPowerControlMode.Items.AddRange(new object[] {
            "OPEN LOOP",
            "SCPC",
            "CLPC"});
		this.cboTxPowerControlMode.Location = new System.Drawing.Point(824, 295);
		this.cboTxPowerControlMode.Name = "cboTxPowerControlMode";
		this.cboTxPowerControlMode.Size = new System.Drawing.Size(96, 21);
		this.cboTxPowerControlMode.TabIndex = 16;
		this.cboTxPowerControlMode.Text = "OPEN LOOP";
		this.cboTxPowerControlMode.Visible = false;
		this.cboTxPowerControlMode.SelectedIndexChanged += new System.EventHandler(this.cboTxPowerControlMode_SelectedIndexChanged);
		// 
		// pbCb1
		// 
		this.pbCb1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb1.BackgroundImage")));
		this.pbCb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb1.Location = new System.Drawing.Point(1080, 16);
		this.pbCb1.Name = "pbCb1";
		this.pbCb1.Size = new System.Drawing.Size(140, 31);
		this.pbCb1.TabIndex = 34;
		this.pbCb1.TabStop = false;
		this.pbCb1.Visible = false;
		// 
		// pbCb9
		// 
		this.pbCb9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb9.BackgroundImage")));
		this.pbCb9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb9.Location = new System.Drawing.Point(1080, 272);
		this.pbCb9.Name = "pbCb9";
		this.pbCb9.Size = new System.Drawing.Size(140, 31);
		this.pbCb9.TabIndex = 49;
		this.pbCb9.TabStop = false;
		this.pbCb9.Visible = false;
		// 
		// pbCb8
		// 
		this.pbCb8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb8.BackgroundImage")));
		this.pbCb8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb8.Location = new System.Drawing.Point(1080, 240);
		this.pbCb8.Name = "pbCb8";
		this.pbCb8.Size = new System.Drawing.Size(140, 31);
		this.pbCb8.TabIndex = 48;
		this.pbCb8.TabStop = false;
		this.pbCb8.Visible = false;
		// 
		// pbCb7
		// 
		this.pbCb7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb7.BackgroundImage")));
		this.pbCb7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb7.Location = new System.Drawing.Point(1080, 208);
		this.pbCb7.Name = "pbCb7";
		this.pbCb7.Size = new System.Drawing.Size(140, 31);
		this.pbCb7.TabIndex = 47;
		this.pbCb7.TabStop = false;
		this.pbCb7.Visible = false;
		// 
		// pbCb6
		// 
		this.pbCb6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb6.BackgroundImage")));
		this.pbCb6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb6.Location = new System.Drawing.Point(1080, 176);
		this.pbCb6.Name = "pbCb6";
		this.pbCb6.Size = new System.Drawing.Size(140, 31);
		this.pbCb6.TabIndex = 46;
		this.pbCb6.TabStop = false;
		this.pbCb6.Visible = false;
		// 
		// pbCb4
		// 
		this.pbCb4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb4.BackgroundImage")));
		this.pbCb4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb4.Location = new System.Drawing.Point(1080, 112);
		this.pbCb4.Name = "pbCb4";
		this.pbCb4.Size = new System.Drawing.Size(140, 31);
		this.pbCb4.TabIndex = 45;
		this.pbCb4.TabStop = false;
		this.pbCb4.Visible = false;
		// 
		// pbCb5
		// 
		this.pbCb5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb5.BackgroundImage")));
		this.pbCb5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb5.Location = new System.Drawing.Point(1080, 144);
		this.pbCb5.Name = "pbCb5";
		this.pbCb5.Size = new System.Drawing.Size(140, 31);
		this.pbCb5.TabIndex = 44;
		this.pbCb5.TabStop = false;
		this.pbCb5.Visible = false;
		// 
		// pbCb3
		// 
		this.pbCb3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb3.BackgroundImage")));
		this.pbCb3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb3.Location = new System.Drawing.Point(1080, 80);
		this.pbCb3.Name = "pbCb3";
		this.pbCb3.Size = new System.Drawing.Size(140, 31);
		this.pbCb3.TabIndex = 43;
		this.pbCb3.TabStop = false;
		this.pbCb3.Visible = false;
		// 
		// pbCb2
		// 
		this.pbCb2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb2.BackgroundImage")));
		this.pbCb2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb2.Location = new System.Drawing.Point(1080, 48);
		this.pbCb2.Name = "pbCb2";
		this.pbCb2.Size = new System.Drawing.Size(140, 31);
		this.pbCb2.TabIndex = 42;
		this.pbCb2.TabStop = false;
		this.pbCb2.Visible = false;
		// 
		// pbCb10
		// 
		this.pbCb10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCb10.BackgroundImage")));
		this.pbCb10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbCb10.Location = new System.Drawing.Point(1080, 304);
		this.pbCb10.Name = "pbCb10";
		this.pbCb10.Size = new System.Drawing.Size(140, 31);
		this.pbCb10.TabIndex = 41;
		this.pbCb10.TabStop = false;
		this.pbCb10.Visible = false;
		// 
		// gbox36x0TxMonStatus
		// 
		this.gbox36x0TxMonStatus.Controls.Add(this.lblPdRawAdcNA);
		this.gbox36x0TxMonStatus.Controls.Add(this.lblPdRawAdc);
		this.gbox36x0TxMonStatus.Controls.Add(this.lbl11acTxMon);
		this.gbox36x0TxMonStatus.Controls.Add(this.label42);
		this.gbox36x0TxMonStatus.Controls.Add(this.label40);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon40GfSiso);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon40MixedSiso);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon11acSiso);
		this.gbox36x0TxMonStatus.Controls.Add(this.label34);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMonTotalPkts);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon20MixedSiso);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon20GfSimo);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon11bLong);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMon11bShort);
		this.gbox36x0TxMonStatus.Controls.Add(this.txt36x0TxMonLegacy);
		this.gbox36x0TxMonStatus.Controls.Add(this.label35);
		this.gbox36x0TxMonStatus.Controls.Add(this.txtPdRawAdc);
		this.gbox36x0TxMonStatus.Controls.Add(this.label36);
		this.gbox36x0TxMonStatus.Controls.Add(this.label37);
		this.gbox36x0TxMonStatus.Controls.Add(this.label38);
		this.gbox36x0TxMonStatus.Controls.Add(this.label39);
		this.gbox36x0TxMonStatus.Controls.Add(this.lbl36x0WlanPktGenStatus);
		this.gbox36x0TxMonStatus.Controls.Add(this.label41);
		this.gbox36x0TxMonStatus.Controls.Add(this.cb36x0TxStatus);
		this.gbox36x0TxMonStatus.Location = new System.Drawing.Point(816, 622);
		this.gbox36x0TxMonStatus.Name = "gbox36x0TxMonStatus";
		this.gbox36x0TxMonStatus.Size = new System.Drawing.Size(483, 142);
		this.gbox36x0TxMonStatus.TabIndex = 50;
		this.gbox36x0TxMonStatus.TabStop = false;
		this.gbox36x0TxMonStatus.Text = "Transmitter Status";
		this.gbox36x0TxMonStatus.Visible = false;
		// 
		// lblPdRawAdc
		// 
		this.lblPdRawAdc.AutoSize = true;
		this.lblPdRawAdc.Location = new System.Drawing.Point(36, 37);
		this.lblPdRawAdc.Name = "lblPdRawAdc";
		this.lblPdRawAdc.Size = new System.Drawing.Size(75, 13);
		this.lblPdRawAdc.TabIndex = 28;
		this.lblPdRawAdc.Text = "PD Raw ADC:";
		this.lblPdRawAdc.Visible = false;
		// 
		// lbl11acTxMon
		// 
		this.lbl11acTxMon.AutoSize = true;
		this.lbl11acTxMon.Location = new System.Drawing.Point(233, 35);
		this.lbl11acTxMon.Name = "lbl11acTxMon";
		this.lbl11acTxMon.Size = new System.Drawing.Size(140, 13);
		this.lbl11acTxMon.TabIndex = 27;
		this.lbl11acTxMon.Text = "11ac 20/40/80 Tx Packets:";
		// 
		// label42
		// 
		this.label42.AutoSize = true;
		this.label42.Location = new System.Drawing.Point(222, 118);
		this.label42.Name = "label42";
		this.label42.Size = new System.Drawing.Size(151, 13);
		this.label42.TabIndex = 26;
		this.label42.Text = "11n 40 Greenfield Tx Packets:";
		// 
		// label40
		// 
		this.label40.AutoSize = true;
		this.label40.Location = new System.Drawing.Point(242, 97);
		this.label40.Name = "label40";
		this.label40.Size = new System.Drawing.Size(131, 13);
		this.label40.TabIndex = 25;
		this.label40.Text = "11n 40 Mixed Tx Packets:";
		// 
		// txt36x0TxMon40GfSiso
		// 
		this.txt36x0TxMon40GfSiso.Location = new System.Drawing.Point(379, 114);
		this.txt36x0TxMon40GfSiso.Name = "txt36x0TxMon40GfSiso";
		this.txt36x0TxMon40GfSiso.ReadOnly = true;
		this.txt36x0TxMon40GfSiso.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon40GfSiso.TabIndex = 23;
		// 
		// txt36x0TxMon40MixedSiso
		// 
		this.txt36x0TxMon40MixedSiso.Location = new System.Drawing.Point(379, 94);
		this.txt36x0TxMon40MixedSiso.Name = "txt36x0TxMon40MixedSiso";
		this.txt36x0TxMon40MixedSiso.ReadOnly = true;
		this.txt36x0TxMon40MixedSiso.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon40MixedSiso.TabIndex = 22;
		// 
		// txt36x0TxMon11acSiso
		// 
		this.txt36x0TxMon11acSiso.Location = new System.Drawing.Point(379, 34);
		this.txt36x0TxMon11acSiso.Name = "txt36x0TxMon11acSiso";
		this.txt36x0TxMon11acSiso.ReadOnly = true;
		this.txt36x0TxMon11acSiso.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon11acSiso.TabIndex = 24;
		// 
		// label34
		// 
		this.label34.AutoSize = true;
		this.label34.Location = new System.Drawing.Point(36, 57);
		this.label34.Name = "label34";
		this.label34.Size = new System.Drawing.Size(91, 13);
		this.label34.TabIndex = 21;
		this.label34.Text = "Total Tx Packets:";
		// 
		// txt36x0TxMonTotalPkts
		// 
		this.txt36x0TxMonTotalPkts.Location = new System.Drawing.Point(132, 54);
		this.txt36x0TxMonTotalPkts.Name = "txt36x0TxMonTotalPkts";
		this.txt36x0TxMonTotalPkts.ReadOnly = true;
		this.txt36x0TxMonTotalPkts.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMonTotalPkts.TabIndex = 20;
		// 
		// txt36x0TxMon20MixedSiso
		// 
		this.txt36x0TxMon20MixedSiso.Location = new System.Drawing.Point(379, 54);
		this.txt36x0TxMon20MixedSiso.Name = "txt36x0TxMon20MixedSiso";
		this.txt36x0TxMon20MixedSiso.ReadOnly = true;
		this.txt36x0TxMon20MixedSiso.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon20MixedSiso.TabIndex = 19;
		// 
		// txt36x0TxMon20GfSimo
		// 
		this.txt36x0TxMon20GfSimo.Location = new System.Drawing.Point(379, 74);
		this.txt36x0TxMon20GfSimo.Name = "txt36x0TxMon20GfSimo";
		this.txt36x0TxMon20GfSimo.ReadOnly = true;
		this.txt36x0TxMon20GfSimo.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon20GfSimo.TabIndex = 18;
		// 
		// txt36x0TxMon11bLong
		// 
		this.txt36x0TxMon11bLong.Location = new System.Drawing.Point(132, 94);
		this.txt36x0TxMon11bLong.Name = "txt36x0TxMon11bLong";
		this.txt36x0TxMon11bLong.ReadOnly = true;
		this.txt36x0TxMon11bLong.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon11bLong.TabIndex = 17;
		// 
		// txt36x0TxMon11bShort
		// 
		this.txt36x0TxMon11bShort.Location = new System.Drawing.Point(132, 74);
		this.txt36x0TxMon11bShort.Name = "txt36x0TxMon11bShort";
		this.txt36x0TxMon11bShort.ReadOnly = true;
		this.txt36x0TxMon11bShort.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMon11bShort.TabIndex = 16;
		// 
		// txt36x0TxMonLegacy
		// 
		this.txt36x0TxMonLegacy.Location = new System.Drawing.Point(132, 114);
		this.txt36x0TxMonLegacy.Name = "txt36x0TxMonLegacy";
		this.txt36x0TxMonLegacy.ReadOnly = true;
		this.txt36x0TxMonLegacy.Size = new System.Drawing.Size(79, 20);
		this.txt36x0TxMonLegacy.TabIndex = 15;
		// 
		// label35
		// 
		this.label35.AutoSize = true;
		this.label35.Location = new System.Drawing.Point(242, 57);
		this.label35.Name = "label35";
		this.label35.Size = new System.Drawing.Size(131, 13);
		this.label35.TabIndex = 11;
		this.label35.Text = "11n 20 Mixed Tx Packets:";
		// 
		// label36
		// 
		this.label36.AutoSize = true;
		this.label36.Location = new System.Drawing.Point(222, 76);
		this.label36.Name = "label36";
		this.label36.Size = new System.Drawing.Size(151, 13);
		this.label36.TabIndex = 10;
		this.label36.Text = "11n 20 Greenfield Tx Packets:";
		// 
		// label37
		// 
		this.label37.AutoSize = true;
		this.label37.Location = new System.Drawing.Point(15, 97);
		this.label37.Name = "label37";
		this.label37.Size = new System.Drawing.Size(112, 13);
		this.label37.TabIndex = 9;
		this.label37.Text = "11b Long Tx Packets:";
		// 
		// label38
		// 
		this.label38.AutoSize = true;
		this.label38.Location = new System.Drawing.Point(14, 77);
		this.label38.Name = "label38";
		this.label38.Size = new System.Drawing.Size(113, 13);
		this.label38.TabIndex = 8;
		this.label38.Text = "11b Short Tx Packets:";
		// 
		// label39
		// 
		this.label39.AutoSize = true;
		this.label39.Location = new System.Drawing.Point(42, 118);
		this.label39.Name = "label39";
		this.label39.Size = new System.Drawing.Size(85, 13);
		this.label39.TabIndex = 7;
		this.label39.Text = "11g Tx Packets:";
		// 
		// lbl36x0WlanPktGenStatus
		// 
		this.lbl36x0WlanPktGenStatus.AutoSize = true;
		this.lbl36x0WlanPktGenStatus.Location = new System.Drawing.Point(193, 15);
		this.lbl36x0WlanPktGenStatus.Name = "lbl36x0WlanPktGenStatus";
		this.lbl36x0WlanPktGenStatus.Size = new System.Drawing.Size(27, 13);
		this.lbl36x0WlanPktGenStatus.TabIndex = 3;
		this.lbl36x0WlanPktGenStatus.Text = "OFF";
		// 
		// label41
		// 
		this.label41.AutoSize = true;
		this.label41.Location = new System.Drawing.Point(129, 15);
		this.label41.Name = "label41";
		this.label41.Size = new System.Drawing.Size(67, 13);
		this.label41.TabIndex = 1;
		this.label41.Text = "Packet Gen:";
		// 
		// cb36x0TxStatus
		// 
		this.cb36x0TxStatus.Location = new System.Drawing.Point(13, 11);
		this.cb36x0TxStatus.Name = "cb36x0TxStatus";
		this.cb36x0TxStatus.Size = new System.Drawing.Size(114, 24);
		this.cb36x0TxStatus.TabIndex = 20;
		this.cb36x0TxStatus.Text = "Monitor TX Status";
		this.cb36x0TxStatus.CheckedChanged += new System.EventHandler(this.cbTxStatus_CheckedChanged);
		// 
		// gboxWcn3660NvV3StandAloneFileControl
		// 
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.label46);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.tbV3DictFileName);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.bnBrowseV3DICT);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.tbV3BinFileName);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.bnBrowseV3NVBIN);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.bnV3NVBINtoXML);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.label43);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.tbV3XmlFileName);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.bnV3XMLtoNVBIN);
		this.gboxWcn3660NvV3StandAloneFileControl.Controls.Add(this.bnBrowseV3XML);
		this.gboxWcn3660NvV3StandAloneFileControl.Location = new System.Drawing.Point(816, 480);
		this.gboxWcn3660NvV3StandAloneFileControl.Name = "gboxWcn3660NvV3StandAloneFileControl";
		this.gboxWcn3660NvV3StandAloneFileControl.Size = new System.Drawing.Size(400, 110);
		this.gboxWcn3660NvV3StandAloneFileControl.TabIndex = 33;
		this.gboxWcn3660NvV3StandAloneFileControl.TabStop = false;
		this.gboxWcn3660NvV3StandAloneFileControl.Text = "WCN36x0 NV Version 3 Stand Alone";
		this.gboxWcn3660NvV3StandAloneFileControl.Visible = false;
		// 
		// label46
		// 
		this.label46.AutoSize = true;
		this.label46.Location = new System.Drawing.Point(122, 16);
		this.label46.Name = "label46";
		this.label46.Size = new System.Drawing.Size(103, 13);
		this.label46.TabIndex = 37;
		this.label46.Text = "Full Path File Names";
		// 
		// tbV3DictFileName
		// 
		this.tbV3DictFileName.Location = new System.Drawing.Point(84, 82);
		this.tbV3DictFileName.Name = "tbV3DictFileName";
		this.tbV3DictFileName.Size = new System.Drawing.Size(196, 20);
		this.tbV3DictFileName.TabIndex = 35;
		// 
		// bnBrowseV3DICT
		// 
		this.bnBrowseV3DICT.Location = new System.Drawing.Point(4, 81);
		this.bnBrowseV3DICT.Name = "bnBrowseV3DICT";
		this.bnBrowseV3DICT.Size = new System.Drawing.Size(74, 22);
		this.bnBrowseV3DICT.TabIndex = 36;
		this.bnBrowseV3DICT.Tag = "NV3DICT";
		this.bnBrowseV3DICT.Text = "Browse dict";
		this.bnBrowseV3DICT.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// tbV3BinFileName
		// 
		this.tbV3BinFileName.Location = new System.Drawing.Point(84, 58);
		this.tbV3BinFileName.Name = "tbV3BinFileName";
		this.tbV3BinFileName.Size = new System.Drawing.Size(196, 20);
		this.tbV3BinFileName.TabIndex = 33;
		// 
		// bnBrowseV3NVBIN
		// 
		this.bnBrowseV3NVBIN.Location = new System.Drawing.Point(4, 57);
		this.bnBrowseV3NVBIN.Name = "bnBrowseV3NVBIN";
		this.bnBrowseV3NVBIN.Size = new System.Drawing.Size(74, 22);
		this.bnBrowseV3NVBIN.TabIndex = 34;
		this.bnBrowseV3NVBIN.Tag = "NV3BIN";
		this.bnBrowseV3NVBIN.Text = "Browse bin";
		this.bnBrowseV3NVBIN.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// bnV3NVBINtoXML
		// 
		this.bnV3NVBINtoXML.Location = new System.Drawing.Point(286, 69);
		this.bnV3NVBINtoXML.Name = "bnV3NVBINtoXML";
		this.bnV3NVBINtoXML.Size = new System.Drawing.Size(107, 24);
		this.bnV3NVBINtoXML.TabIndex = 32;
		this.bnV3NVBINtoXML.Text = "NV BIN to XML";
		// 
		// label43
		// 
		this.label43.AutoSize = true;
		this.label43.Location = new System.Drawing.Point(117, 16);
		this.label43.Name = "label43";
		this.label43.Size = new System.Drawing.Size(0, 13);
		this.label43.TabIndex = 25;
		// 
		// tbV3XmlFileName
		// 
		this.tbV3XmlFileName.Location = new System.Drawing.Point(84, 34);
		this.tbV3XmlFileName.Name = "tbV3XmlFileName";
		this.tbV3XmlFileName.Size = new System.Drawing.Size(196, 20);
		this.tbV3XmlFileName.TabIndex = 2;
		// 
		// bnV3XMLtoNVBIN
		// 
		this.bnV3XMLtoNVBIN.Location = new System.Drawing.Point(286, 37);
		this.bnV3XMLtoNVBIN.Name = "bnV3XMLtoNVBIN";
		this.bnV3XMLtoNVBIN.Size = new System.Drawing.Size(107, 24);
		this.bnV3XMLtoNVBIN.TabIndex = 31;
		this.bnV3XMLtoNVBIN.Text = "XML NV to NV BIN";
		// 
		// bnBrowseV3XML
		// 
		this.bnBrowseV3XML.Location = new System.Drawing.Point(4, 33);
		this.bnBrowseV3XML.Name = "bnBrowseV3XML";
		this.bnBrowseV3XML.Size = new System.Drawing.Size(74, 22);
		this.bnBrowseV3XML.TabIndex = 30;
		this.bnBrowseV3XML.Tag = "NV3XML";
		this.bnBrowseV3XML.Text = "Browse xml";
		this.bnBrowseV3XML.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// cbNVV3OfflineModeEnabled
		// 
		this.cbNVV3OfflineModeEnabled.AutoSize = true;
		this.cbNVV3OfflineModeEnabled.Location = new System.Drawing.Point(17, 914);
		this.cbNVV3OfflineModeEnabled.Name = "cbNVV3OfflineModeEnabled";
		this.cbNVV3OfflineModeEnabled.Size = new System.Drawing.Size(151, 17);
		this.cbNVV3OfflineModeEnabled.TabIndex = 51;
		this.cbNVV3OfflineModeEnabled.Text = "NV Version 3 Offline Mode";
		this.cbNVV3OfflineModeEnabled.UseVisualStyleBackColor = true;
		this.cbNVV3OfflineModeEnabled.Visible = false;
		this.cbNVV3OfflineModeEnabled.CheckedChanged += new System.EventHandler(this.NVV3OfflineModeEnabled_CheckedChanged);
		// 
		// gboxNvV3GetSetFiles
		// 
		this.gboxNvV3GetSetFiles.Controls.Add(this.bnV3NvBinToFile);
		this.gboxNvV3GetSetFiles.Controls.Add(this.label47);
		this.gboxNvV3GetSetFiles.Controls.Add(this.tbV3DictFileGetName);
		this.gboxNvV3GetSetFiles.Controls.Add(this.bnBrowseV3GETDICT);
		this.gboxNvV3GetSetFiles.Controls.Add(this.tbV3BinFileGetSetName);
		this.gboxNvV3GetSetFiles.Controls.Add(this.bnBrowseV3NVGETSETBIN);
		this.gboxNvV3GetSetFiles.Controls.Add(this.bnV3DictToFile);
		this.gboxNvV3GetSetFiles.Controls.Add(this.label44);
		this.gboxNvV3GetSetFiles.Controls.Add(this.bnV3NvBinFromFile);
		this.gboxNvV3GetSetFiles.Location = new System.Drawing.Point(816, 804);
		this.gboxNvV3GetSetFiles.Name = "gboxNvV3GetSetFiles";
		this.gboxNvV3GetSetFiles.Size = new System.Drawing.Size(400, 110);
		this.gboxNvV3GetSetFiles.TabIndex = 37;
		this.gboxNvV3GetSetFiles.TabStop = false;
		this.gboxNvV3GetSetFiles.Text = "WCN36x0 NV Version 3 Get/Set files From/To Device";
		this.gboxNvV3GetSetFiles.Visible = false;
		// 
		// bnV3NvBinToFile
		// 
		this.bnV3NvBinToFile.Location = new System.Drawing.Point(264, 28);
		this.bnV3NvBinToFile.Name = "bnV3NvBinToFile";
		this.bnV3NvBinToFile.Size = new System.Drawing.Size(129, 22);
		this.bnV3NvBinToFile.TabIndex = 39;
		this.bnV3NvBinToFile.Text = "Get NV Bin to File";
		// 
		// label47
		// 
		this.label47.AutoSize = true;
		this.label47.Location = new System.Drawing.Point(129, 24);
		this.label47.Name = "label47";
		this.label47.Size = new System.Drawing.Size(103, 13);
		this.label47.TabIndex = 38;
		this.label47.Text = "Full Path File Names";
		// 
		// tbV3DictFileGetName
		// 
		this.tbV3DictFileGetName.Location = new System.Drawing.Point(84, 77);
		this.tbV3DictFileGetName.Name = "tbV3DictFileGetName";
		this.tbV3DictFileGetName.Size = new System.Drawing.Size(174, 20);
		this.tbV3DictFileGetName.TabIndex = 35;
		// 
		// bnBrowseV3GETDICT
		// 
		this.bnBrowseV3GETDICT.Location = new System.Drawing.Point(4, 76);
		this.bnBrowseV3GETDICT.Name = "bnBrowseV3GETDICT";
		this.bnBrowseV3GETDICT.Size = new System.Drawing.Size(74, 22);
		this.bnBrowseV3GETDICT.TabIndex = 36;
		this.bnBrowseV3GETDICT.Tag = "NV3GETDICT";
		this.bnBrowseV3GETDICT.Text = "Browse dict";
		this.bnBrowseV3GETDICT.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// tbV3BinFileGetSetName
		// 
		this.tbV3BinFileGetSetName.Location = new System.Drawing.Point(84, 41);
		this.tbV3BinFileGetSetName.Name = "tbV3BinFileGetSetName";
		this.tbV3BinFileGetSetName.Size = new System.Drawing.Size(174, 20);
		this.tbV3BinFileGetSetName.TabIndex = 33;
		// 
		// bnBrowseV3NVGETSETBIN
		// 
		this.bnBrowseV3NVGETSETBIN.Location = new System.Drawing.Point(4, 40);
		this.bnBrowseV3NVGETSETBIN.Name = "bnBrowseV3NVGETSETBIN";
		this.bnBrowseV3NVGETSETBIN.Size = new System.Drawing.Size(74, 22);
		this.bnBrowseV3NVGETSETBIN.TabIndex = 34;
		this.bnBrowseV3NVGETSETBIN.Tag = "NV3GETSETBIN";
		this.bnBrowseV3NVGETSETBIN.Text = "Browse bin";
		this.bnBrowseV3NVGETSETBIN.Click += new System.EventHandler(this.bnBrowseCLPCfile2_Click);
		// 
		// bnV3DictToFile
		// 
		this.bnV3DictToFile.Location = new System.Drawing.Point(264, 76);
		this.bnV3DictToFile.Name = "bnV3DictToFile";
		this.bnV3DictToFile.Size = new System.Drawing.Size(129, 22);
		this.bnV3DictToFile.TabIndex = 32;
		this.bnV3DictToFile.Text = "Get Dictionary To File";
		// 
		// label44
		// 
		this.label44.AutoSize = true;
		this.label44.Location = new System.Drawing.Point(117, 16);
		this.label44.Name = "label44";
		this.label44.Size = new System.Drawing.Size(0, 13);
		this.label44.TabIndex = 25;
		// 
		// bnV3NvBinFromFile
		// 
		this.bnV3NvBinFromFile.Location = new System.Drawing.Point(264, 52);
		this.bnV3NvBinFromFile.Name = "bnV3NvBinFromFile";
		this.bnV3NvBinFromFile.Size = new System.Drawing.Size(129, 22);
		this.bnV3NvBinFromFile.TabIndex = 31;
		this.bnV3NvBinFromFile.Text = "Set Nv Bin From File";
		// 
		// lblPdRawAdcNA
		// 
		this.lblPdRawAdcNA.AutoSize = true;
		this.lblPdRawAdcNA.Location = new System.Drawing.Point(136, 37);
		this.lblPdRawAdcNA.Name = "lblPdRawAdcNA";
		this.lblPdRawAdcNA.Size = new System.Drawing.Size(27, 13);
		this.lblPdRawAdcNA.TabIndex = 29;
		this.lblPdRawAdcNA.Text = "N/A";
		this.lblPdRawAdcNA.Visible = false;
		// 
		// pageWLANGen6PTT
		// 
		this.Controls.Add(this.gboxNvV3GetSetFiles);
		this.Controls.Add(this.cbNVV3OfflineModeEnabled);
		this.Controls.Add(this.gboxWcn3660NvV3StandAloneFileControl);
		this.Controls.Add(this.gbox36x0TxMonStatus);
		this.Controls.Add(this.pbCb9);
		this.Controls.Add(this.pbCb8);
		this.Controls.Add(this.pbCb7);
		this.Controls.Add(this.pbCb6);
		this.Controls.Add(this.pbCb4);
		this.Controls.Add(this.pbCb5);
		this.Controls.Add(this.pbCb3);
		this.Controls.Add(this.pbCb2);
		this.Controls.Add(this.pbCb10);
		this.Controls.Add(this.pbCb1);
		this.Controls.Add(this.gboxWcn3660NvFileControl);
		this.Controls.Add(this.gbTxPacketGain);
		this.Controls.Add(this.groupBox5);
		this.Controls.Add(this.gboxWCN1314UpdateTxLUT);
		this.Controls.Add(this.gboxWCN1314CLPCFileLoad);
		this.Controls.Add(this.txtWlanPktGenStatus);
		this.Controls.Add(this.groupBox16);
		this.Controls.Add(this.groupBox14);
		this.Controls.Add(this.gboxTxMonStatus);
		this.Controls.Add(this.gboxRxSettings);
		this.Controls.Add(this.gbTxSettings);
		this.Controls.Add(this.groupBox2);
		this.Controls.Add(this.groupBox1);
		this.Controls.Add(this.gbDPD);
		this.Controls.Add(this.cboTxPowerControlMode);
		this.Name = "pageWLANGen6PTT";
		this.Size = new System.Drawing.Size(1416, 1124);
		this.groupBox1.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbCb0)).EndInit();
		this.gbTxSettings.ResumeLayout(false);
		this.gboxTxPktGen.ResumeLayout(false);
		this.gboxTxPktGen.PerformLayout();
		this.groupBox4.ResumeLayout(false);
		this.gbTxClosedLoopPower.ResumeLayout(false);
		this.gbTxClosedLoopPower.PerformLayout();
		this.gboxTxCwGen.ResumeLayout(false);
		this.gboxTxCwGen.PerformLayout();
		this.groupBox12.ResumeLayout(false);
		this.gboxRxSettings.ResumeLayout(false);
		this.groupBox9.ResumeLayout(false);
		this.groupBox9.PerformLayout();
		this.groupBox8.ResumeLayout(false);
		this.groupBox8.PerformLayout();
		this.groupBox7.ResumeLayout(false);
		this.groupBox7.PerformLayout();
		this.gboxTxMonStatus.ResumeLayout(false);
		this.gboxTxMonStatus.PerformLayout();
		this.groupBox14.ResumeLayout(false);
		this.groupBox14.PerformLayout();
		this.groupBox16.ResumeLayout(false);
		this.groupBox16.PerformLayout();
		this.gboxWCN1314CLPCFileLoad.ResumeLayout(false);
		this.gboxWCN1314CLPCFileLoad.PerformLayout();
		this.gboxWCN1314UpdateTxLUT.ResumeLayout(false);
		this.groupBox5.ResumeLayout(false);
		this.groupBox5.PerformLayout();
		this.gbTxPacketGain.ResumeLayout(false);
		this.gbTxPacketGain.PerformLayout();
		this.gboxWcn3660NvFileControl.ResumeLayout(false);
		this.gboxWcn3660NvFileControl.PerformLayout();
		this.gbDPD.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pbCb1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb9)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb8)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb7)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb6)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb4)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb5)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbCb10)).EndInit();
		this.gbox36x0TxMonStatus.ResumeLayout(false);
		this.gbox36x0TxMonStatus.PerformLayout();
		this.gboxWcn3660NvV3StandAloneFileControl.ResumeLayout(false);
		this.gboxWcn3660NvV3StandAloneFileControl.PerformLayout();
		this.gboxNvV3GetSetFiles.ResumeLayout(false);
		this.gboxNvV3GetSetFiles.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

		}
#endregion
    }
}
