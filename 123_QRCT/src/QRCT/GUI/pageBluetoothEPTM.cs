/*
 * A WinForms test page that builds production-test commands for a Bluetooth chip and runs them
 * from buttons, then shows receiver statistics. Most buttons are wired in the constructor: each
 * config method pairs controls with data sizes in an ftmAction and attaches it to a button through
 * Actions2Button. The chip selector has to succeed before the test groups are enabled. A selection
 * with value 3002 swaps in its own statistics, Tx-continuous and packet-type layouts in place of
 * the default ones. Receiver statistics are summed in the total fields, shown by UpdateBTTestStats
 * and cleared by ResetTestStats; the Stop burst button and each statistics read both clear them.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using QRCT;
    using ELBERIA.QMSL_CommandCenter;

	/// <summary>
	/// Derives from genericTestApi, which supplies the ctrlTable, ComboDataBind, Actions2Button,
	/// executeActions and apiToolTip members used below.
	/// </summary>
	public class pageBluetoothEPTM : genericTestApi
	{


        private GroupBox gpSettings;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label labelLTAddress;
        private Label label4;
        private Label labelTransmitPattern;
        private GroupBox groupBoxTxCont;
        private Button bnTxOnlyBurst;
        private ComboBox cboPacketType;
        private Button bnRxOnlyBurst;
        private Button bnTxContinuous;
        private ComboBox cboTransmitPattern;
        private CheckBox cbWhiteningEnabled;
        private CheckBox cbEnableHopping;
        private ComboBox cboPower;
        private TextBox txtLTAddress;
        private TextBox txtPayloadLength;
        private TextBox txtBDAddress;
        private TextBox txtHopChannel;
        private Label labelRxHighGain;
        private TextBox txtReceiverHighGain;
        private GroupBox groupBoxNonSignaling;
        private Label label7;
        private ComboBox cboPowerTxC;
        private Label label8;
        private Label label9;
        private ComboBox cboTestType;
        private TextBox txtPatternLength;
        private Label label10;
        private TextBox txtPattern;
        private Label label11;
        private TextBox txtContTransmitCh;
        private GroupBox groupBox4;
        private Button bnPoke32;
        private TextBox txtMemAddress;
        private Label label12;
        private TextBox txtDataLength;
        private Label label13;
        private TextBox txtData;
        private Label label14;
        private Label label15;
        private Label lblPayloadLength;
        private Button bnStopBurst;
        private Button bnStopContinuous;
        private Label lblHopping;
        private Label label2;
        private Label label16;
        private Button bnTestStats;
        private GroupBox gpBTTestTotalStats;
        private Label lblTotalPacketsReceivedTitle;
        private Label lblTotalPacketAccessErrorsTitle;
        private Label lblTotalHECErrorsTitle;
        private Label lblTotalCRCErrorsTitle;
        private Label lblTotalPacketBitErrorsTitle;
        private Label lblTotalFirstHalfBitErrorsTitle;
        private Label lblTotalLastHalfBitErrorsTitle;
        private Label lblTotalRSSIReadingTitle;
        private Label lblTotalPacketsReceivedValue;
        private Label lblTotalPacketAccessErrorsValue;
        private Label lblTotalHECErrorsValue;
        private Label lblTotalCRCErrorsValue;
        private Label lblTotalPacketBitErrorsValue;
        private Label lblTotalFirstHalfBitErrorsValue;
        private Label lblTotalLastHalfBitErrorsValue;
        private Label lblTotalRSSIReadingValue;

        private System.ComponentModel.Container components;
		
		/// <summary>
		/// Receiver statistics totals, filled from the five readings taken per statistics click and
		/// cleared by ResetTestStats; UpdateBTTestStats copies them into the value labels.
		/// </summary>
		private uint totalPacketsReceived;
		private uint totalPacketAccessErrors;
		private uint totalHecErrors;
		private uint totalCrcErrors;
		private uint totalPacketBitErrors;
		private uint totalFirstHalfBitErrors;
		private uint totalLastHalfBitErrors;
        private Label lblBERPercentValue;
        private Label lblBERPercentTitle;
        private Label labelSelectBluetoothChip;
        private ComboBox comboBoxSelectBTID;
        private GroupBox groupBoxAR3002PER;
        private Label lblTotalPacketsReceivedCRCValueAR3002;
        private Label lblTotalPacketsReceivedCRCTitleAR3002;
        private Label lblTotalPacketsReceivedTitleAR3002;
        private Label lblTotalPacketsReceivedValueAR3002;
        /// <summary>
        /// Signed, unlike the other totals, because it is read with GetParamInt and then divided
        /// down to the average of five readings.
        /// </summary>
        private int totalRSSIReading;
        /// <summary>
        /// False until comboBoxSelectBTID_SelectedIndexChanged has run once; that first call only
        /// sets it, so the selector starts sending chip-ID commands from the second selection
        /// change on.
        /// </summary>
        private bool bluetoothChipIDInit;
        private Button bnTestPERStats;
        private GroupBox groupBoxAR3002TXContinuous;
        private Button buttonAR3002StopTxContinuous;
        private TextBox txtContTransmitChAR3002;
        private Label label20;
        private Button buttonAR3002TxContinuous;
        private CheckBox checkBoxDisableLegacyLogs;
        private Label labelPowerLevelAR3002;
        private ComboBox comboBoxTxCAR3002;
        private Label labelRXPacketsNum;
        private TextBox txtRXPacketsNum;
        private Button bnPacketsNum;
        private GroupBox groupBox3;
        //----------------------------------------------------------
		public pageBluetoothEPTM()
		{
			// Must run first, because every config call below reads or rewires controls that this
			// creates.
			InitializeComponent();

			// Binds the chip selector before anything else, so its first SelectedIndexChanged only
			// sets bluetoothChipIDInit and sends no command.
			configureBTID();
			// Fills the combo boxes before configTxContinuous sets SelectedValue and SelectedIndex
			// on cboPowerTxC and cboTestType; on empty lists those assignments would have no item
			// to pick.
			addComboboxValues();
			addCommonControls();
			// Select Transmit Only 
			configTxBurst();

			// Select Receive Only 
			configRxBurst();
			// Each config method builds a separate ftmAction and binds it to its own button, so
			// their order among themselves does not matter.
			configTxContinuous();
			configPoke32();
			configStop();
			configTestStats();
			configRxPacketsNum();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed component container is released on an explicit dispose;
			// base.Dispose always runs so the base page can clean up its own members.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBoxAR3002TXContinuous = new System.Windows.Forms.GroupBox();
            this.labelPowerLevelAR3002 = new System.Windows.Forms.Label();
            this.comboBoxTxCAR3002 = new System.Windows.Forms.ComboBox();
            this.buttonAR3002StopTxContinuous = new System.Windows.Forms.Button();
            this.txtContTransmitChAR3002 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonAR3002TxContinuous = new System.Windows.Forms.Button();
            this.bnTestPERStats = new System.Windows.Forms.Button();
            this.groupBoxAR3002PER = new System.Windows.Forms.GroupBox();
            this.lblTotalPacketsReceivedCRCValueAR3002 = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedCRCTitleAR3002 = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedTitleAR3002 = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedValueAR3002 = new System.Windows.Forms.Label();
            this.gpSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxDisableLegacyLogs = new System.Windows.Forms.CheckBox();
            this.labelSelectBluetoothChip = new System.Windows.Forms.Label();
            this.gpBTTestTotalStats = new System.Windows.Forms.GroupBox();
            this.lblBERPercentValue = new System.Windows.Forms.Label();
            this.lblBERPercentTitle = new System.Windows.Forms.Label();
            this.lblTotalRSSIReadingValue = new System.Windows.Forms.Label();
            this.lblTotalLastHalfBitErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalFirstHalfBitErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalPacketBitErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalCRCErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalHECErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalPacketAccessErrorsValue = new System.Windows.Forms.Label();
            this.lblTotalRSSIReadingTitle = new System.Windows.Forms.Label();
            this.lblTotalLastHalfBitErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalFirstHalfBitErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalPacketBitErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalCRCErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalHECErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalPacketAccessErrorsTitle = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.comboBoxSelectBTID = new System.Windows.Forms.ComboBox();
            this.groupBoxNonSignaling = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtRXPacketsNum = new System.Windows.Forms.TextBox();
            this.bnPacketsNum = new System.Windows.Forms.Button();
            this.labelRXPacketsNum = new System.Windows.Forms.Label();
            this.bnStopBurst = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboPacketType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblHopping = new System.Windows.Forms.Label();
            this.txtHopChannel = new System.Windows.Forms.TextBox();
            this.cbEnableHopping = new System.Windows.Forms.CheckBox();
            this.labelRxHighGain = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPayloadLength = new System.Windows.Forms.TextBox();
            this.lblPayloadLength = new System.Windows.Forms.Label();
            this.txtLTAddress = new System.Windows.Forms.TextBox();
            this.labelLTAddress = new System.Windows.Forms.Label();
            this.txtReceiverHighGain = new System.Windows.Forms.TextBox();
            this.cboPower = new System.Windows.Forms.ComboBox();
            this.cbWhiteningEnabled = new System.Windows.Forms.CheckBox();
            this.cboTransmitPattern = new System.Windows.Forms.ComboBox();
            this.labelTransmitPattern = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBDAddress = new System.Windows.Forms.TextBox();
            this.bnTxOnlyBurst = new System.Windows.Forms.Button();
            this.bnRxOnlyBurst = new System.Windows.Forms.Button();
            this.bnTestStats = new System.Windows.Forms.Button();
            this.groupBoxTxCont = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.bnStopContinuous = new System.Windows.Forms.Button();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPatternLength = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cboTestType = new System.Windows.Forms.ComboBox();
            this.txtContTransmitCh = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cboPowerTxC = new System.Windows.Forms.ComboBox();
            this.bnTxContinuous = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtDataLength = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMemAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.bnPoke32 = new System.Windows.Forms.Button();
            this.groupBoxAR3002TXContinuous.SuspendLayout();
            this.groupBoxAR3002PER.SuspendLayout();
            this.gpSettings.SuspendLayout();
            this.gpBTTestTotalStats.SuspendLayout();
            this.groupBoxNonSignaling.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxTxCont.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAR3002TXContinuous
            // 
            this.groupBoxAR3002TXContinuous.Controls.Add(this.labelPowerLevelAR3002);
            this.groupBoxAR3002TXContinuous.Controls.Add(this.comboBoxTxCAR3002);
            this.groupBoxAR3002TXContinuous.Controls.Add(this.buttonAR3002StopTxContinuous);
            this.groupBoxAR3002TXContinuous.Controls.Add(this.txtContTransmitChAR3002);
            this.groupBoxAR3002TXContinuous.Controls.Add(this.label20);
            this.groupBoxAR3002TXContinuous.Controls.Add(this.buttonAR3002TxContinuous);
            this.groupBoxAR3002TXContinuous.Enabled = false;
            this.groupBoxAR3002TXContinuous.Location = new System.Drawing.Point(704, 488);
            this.groupBoxAR3002TXContinuous.Name = "groupBoxAR3002TXContinuous";
            this.groupBoxAR3002TXContinuous.Size = new System.Drawing.Size(320, 136);
            this.groupBoxAR3002TXContinuous.TabIndex = 29;
            this.groupBoxAR3002TXContinuous.TabStop = false;
            this.groupBoxAR3002TXContinuous.Text = "Tx Continuous";
            this.groupBoxAR3002TXContinuous.Visible = false;
            // 
            // labelPowerLevelAR3002
            // 
            this.labelPowerLevelAR3002.Location = new System.Drawing.Point(136, 64);
            this.labelPowerLevelAR3002.Name = "labelPowerLevelAR3002";
            this.labelPowerLevelAR3002.Size = new System.Drawing.Size(72, 16);
            this.labelPowerLevelAR3002.TabIndex = 28;
            this.labelPowerLevelAR3002.Text = "Power Level";
            // 
            // comboBoxTxCAR3002
            // 
            this.comboBoxTxCAR3002.AutoCompleteCustomSource.AddRange(new string[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.comboBoxTxCAR3002.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTxCAR3002.Location = new System.Drawing.Point(16, 64);
            this.comboBoxTxCAR3002.Name = "comboBoxTxCAR3002";
            this.comboBoxTxCAR3002.Size = new System.Drawing.Size(100, 21);
            this.comboBoxTxCAR3002.TabIndex = 29;
            // 
            // buttonAR3002StopTxContinuous
            // 
            this.buttonAR3002StopTxContinuous.Location = new System.Drawing.Point(160, 99);
            this.buttonAR3002StopTxContinuous.Name = "buttonAR3002StopTxContinuous";
            this.buttonAR3002StopTxContinuous.Size = new System.Drawing.Size(128, 23);
            this.buttonAR3002StopTxContinuous.TabIndex = 27;
            this.buttonAR3002StopTxContinuous.Text = "Stop ";
            this.buttonAR3002StopTxContinuous.Click += new System.EventHandler(this.buttonAR3002StopTxContinuous_Click);
            // 
            // txtContTransmitChAR3002
            // 
            this.txtContTransmitChAR3002.Location = new System.Drawing.Point(16, 31);
            this.txtContTransmitChAR3002.Name = "txtContTransmitChAR3002";
            this.txtContTransmitChAR3002.Size = new System.Drawing.Size(100, 20);
            this.txtContTransmitChAR3002.TabIndex = 19;
            this.txtContTransmitChAR3002.Text = "39";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(136, 39);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 16);
            this.label20.TabIndex = 20;
            this.label20.Text = "Continuous Transmit Channel";
            // 
            // buttonAR3002TxContinuous
            // 
            this.buttonAR3002TxContinuous.Location = new System.Drawing.Point(16, 99);
            this.buttonAR3002TxContinuous.Name = "buttonAR3002TxContinuous";
            this.buttonAR3002TxContinuous.Size = new System.Drawing.Size(128, 23);
            this.buttonAR3002TxContinuous.TabIndex = 16;
            this.buttonAR3002TxContinuous.Text = "Tx Continuous";
            this.buttonAR3002TxContinuous.Click += new System.EventHandler(this.buttonAR3002TxContinuous_Click);
            // 
            // bnTestPERStats
            // 
            this.bnTestPERStats.BackColor = System.Drawing.SystemColors.Control;
            this.bnTestPERStats.Location = new System.Drawing.Point(704, 274);
            this.bnTestPERStats.Name = "bnTestPERStats";
            this.bnTestPERStats.Size = new System.Drawing.Size(112, 23);
            this.bnTestPERStats.TabIndex = 21;
            this.bnTestPERStats.Text = "Rx Test Stats";
            this.bnTestPERStats.UseVisualStyleBackColor = false;
            this.bnTestPERStats.Visible = false;
            this.bnTestPERStats.Click += new System.EventHandler(this.bnTestPERStats_Click);
            // 
            // groupBoxAR3002PER
            // 
            this.groupBoxAR3002PER.Controls.Add(this.lblTotalPacketsReceivedCRCValueAR3002);
            this.groupBoxAR3002PER.Controls.Add(this.lblTotalPacketsReceivedCRCTitleAR3002);
            this.groupBoxAR3002PER.Controls.Add(this.lblTotalPacketsReceivedTitleAR3002);
            this.groupBoxAR3002PER.Controls.Add(this.lblTotalPacketsReceivedValueAR3002);
            this.groupBoxAR3002PER.Enabled = false;
            this.groupBoxAR3002PER.Location = new System.Drawing.Point(704, 336);
            this.groupBoxAR3002PER.Name = "groupBoxAR3002PER";
            this.groupBoxAR3002PER.Size = new System.Drawing.Size(256, 136);
            this.groupBoxAR3002PER.TabIndex = 22;
            this.groupBoxAR3002PER.TabStop = false;
            this.groupBoxAR3002PER.Text = "BT Receiver Test Statistics";
            this.groupBoxAR3002PER.Visible = false;
            // 
            // lblTotalPacketsReceivedCRCValueAR3002
            // 
            this.lblTotalPacketsReceivedCRCValueAR3002.Location = new System.Drawing.Point(165, 56);
            this.lblTotalPacketsReceivedCRCValueAR3002.Name = "lblTotalPacketsReceivedCRCValueAR3002";
            this.lblTotalPacketsReceivedCRCValueAR3002.Size = new System.Drawing.Size(81, 16);
            this.lblTotalPacketsReceivedCRCValueAR3002.TabIndex = 22;
            this.lblTotalPacketsReceivedCRCValueAR3002.Text = "0";
            this.lblTotalPacketsReceivedCRCValueAR3002.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPacketsReceivedCRCTitleAR3002
            // 
            this.lblTotalPacketsReceivedCRCTitleAR3002.Location = new System.Drawing.Point(8, 56);
            this.lblTotalPacketsReceivedCRCTitleAR3002.Name = "lblTotalPacketsReceivedCRCTitleAR3002";
            this.lblTotalPacketsReceivedCRCTitleAR3002.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketsReceivedCRCTitleAR3002.TabIndex = 1;
            this.lblTotalPacketsReceivedCRCTitleAR3002.Text = "Total CRC Packets:";
            // 
            // lblTotalPacketsReceivedTitleAR3002
            // 
            this.lblTotalPacketsReceivedTitleAR3002.Location = new System.Drawing.Point(8, 32);
            this.lblTotalPacketsReceivedTitleAR3002.Name = "lblTotalPacketsReceivedTitleAR3002";
            this.lblTotalPacketsReceivedTitleAR3002.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketsReceivedTitleAR3002.TabIndex = 0;
            this.lblTotalPacketsReceivedTitleAR3002.Text = "Total Packets Received:";
            // 
            // lblTotalPacketsReceivedValueAR3002
            // 
            this.lblTotalPacketsReceivedValueAR3002.Location = new System.Drawing.Point(166, 32);
            this.lblTotalPacketsReceivedValueAR3002.Name = "lblTotalPacketsReceivedValueAR3002";
            this.lblTotalPacketsReceivedValueAR3002.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketsReceivedValueAR3002.TabIndex = 21;
            this.lblTotalPacketsReceivedValueAR3002.Text = "0";
            this.lblTotalPacketsReceivedValueAR3002.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpSettings
            // 
            this.gpSettings.Controls.Add(this.checkBoxDisableLegacyLogs);
            this.gpSettings.Controls.Add(this.labelSelectBluetoothChip);
            this.gpSettings.Controls.Add(this.gpBTTestTotalStats);
            this.gpSettings.Controls.Add(this.comboBoxSelectBTID);
            this.gpSettings.Controls.Add(this.groupBoxNonSignaling);
            this.gpSettings.Controls.Add(this.groupBoxTxCont);
            this.gpSettings.Location = new System.Drawing.Point(0, 0);
            this.gpSettings.Name = "gpSettings";
            this.gpSettings.Size = new System.Drawing.Size(676, 640);
            this.gpSettings.TabIndex = 0;
            this.gpSettings.TabStop = false;
            this.gpSettings.Text = "Settings";
            // 
            // checkBoxDisableLegacyLogs
            // 
            this.checkBoxDisableLegacyLogs.AutoSize = true;
            this.checkBoxDisableLegacyLogs.Location = new System.Drawing.Point(359, 32);
            this.checkBoxDisableLegacyLogs.Name = "checkBoxDisableLegacyLogs";
            this.checkBoxDisableLegacyLogs.Size = new System.Drawing.Size(139, 17);
            this.checkBoxDisableLegacyLogs.TabIndex = 27;
            this.checkBoxDisableLegacyLogs.Text = "Disable Legacy Support";
            this.checkBoxDisableLegacyLogs.UseVisualStyleBackColor = true;
            this.checkBoxDisableLegacyLogs.CheckedChanged += new System.EventHandler(this.checkBoxDisableLegacyLogs_CheckedChanged);
            // 
            // labelSelectBluetoothChip
            // 
            this.labelSelectBluetoothChip.AutoSize = true;
            this.labelSelectBluetoothChip.Location = new System.Drawing.Point(27, 37);
            this.labelSelectBluetoothChip.Name = "labelSelectBluetoothChip";
            this.labelSelectBluetoothChip.Size = new System.Drawing.Size(109, 13);
            this.labelSelectBluetoothChip.TabIndex = 26;
            this.labelSelectBluetoothChip.Text = "Select Bluetooth Chip";
            // 
            // gpBTTestTotalStats
            // 
            this.gpBTTestTotalStats.Controls.Add(this.lblBERPercentValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblBERPercentTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalRSSIReadingValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalLastHalfBitErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalFirstHalfBitErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketBitErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalCRCErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalHECErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketAccessErrorsValue);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalRSSIReadingTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalLastHalfBitErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalFirstHalfBitErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketBitErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalCRCErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalHECErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketAccessErrorsTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketsReceivedTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketsReceivedValue);
            this.gpBTTestTotalStats.Enabled = false;
            this.gpBTTestTotalStats.Location = new System.Drawing.Point(352, 384);
            this.gpBTTestTotalStats.Name = "gpBTTestTotalStats";
            this.gpBTTestTotalStats.Size = new System.Drawing.Size(256, 248);
            this.gpBTTestTotalStats.TabIndex = 20;
            this.gpBTTestTotalStats.TabStop = false;
            this.gpBTTestTotalStats.Text = "BT Receiver Test Statistics";
            // 
            // lblBERPercentValue
            // 
            this.lblBERPercentValue.Location = new System.Drawing.Point(160, 224);
            this.lblBERPercentValue.Name = "lblBERPercentValue";
            this.lblBERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lblBERPercentValue.TabIndex = 30;
            this.lblBERPercentValue.Text = "0000000";
            this.lblBERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBERPercentTitle
            // 
            this.lblBERPercentTitle.Location = new System.Drawing.Point(8, 224);
            this.lblBERPercentTitle.Name = "lblBERPercentTitle";
            this.lblBERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lblBERPercentTitle.TabIndex = 29;
            this.lblBERPercentTitle.Text = "Bit Error Rate  (BER%):";
            // 
            // lblTotalRSSIReadingValue
            // 
            this.lblTotalRSSIReadingValue.Location = new System.Drawing.Point(160, 200);
            this.lblTotalRSSIReadingValue.Name = "lblTotalRSSIReadingValue";
            this.lblTotalRSSIReadingValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalRSSIReadingValue.TabIndex = 28;
            this.lblTotalRSSIReadingValue.Text = "0000000";
            this.lblTotalRSSIReadingValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalLastHalfBitErrorsValue
            // 
            this.lblTotalLastHalfBitErrorsValue.Location = new System.Drawing.Point(160, 176);
            this.lblTotalLastHalfBitErrorsValue.Name = "lblTotalLastHalfBitErrorsValue";
            this.lblTotalLastHalfBitErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalLastHalfBitErrorsValue.TabIndex = 27;
            this.lblTotalLastHalfBitErrorsValue.Text = "0000000";
            this.lblTotalLastHalfBitErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalFirstHalfBitErrorsValue
            // 
            this.lblTotalFirstHalfBitErrorsValue.Location = new System.Drawing.Point(160, 152);
            this.lblTotalFirstHalfBitErrorsValue.Name = "lblTotalFirstHalfBitErrorsValue";
            this.lblTotalFirstHalfBitErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalFirstHalfBitErrorsValue.TabIndex = 26;
            this.lblTotalFirstHalfBitErrorsValue.Text = "0000000";
            this.lblTotalFirstHalfBitErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPacketBitErrorsValue
            // 
            this.lblTotalPacketBitErrorsValue.Location = new System.Drawing.Point(160, 128);
            this.lblTotalPacketBitErrorsValue.Name = "lblTotalPacketBitErrorsValue";
            this.lblTotalPacketBitErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketBitErrorsValue.TabIndex = 25;
            this.lblTotalPacketBitErrorsValue.Text = "0000000";
            this.lblTotalPacketBitErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalCRCErrorsValue
            // 
            this.lblTotalCRCErrorsValue.Location = new System.Drawing.Point(160, 104);
            this.lblTotalCRCErrorsValue.Name = "lblTotalCRCErrorsValue";
            this.lblTotalCRCErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalCRCErrorsValue.TabIndex = 24;
            this.lblTotalCRCErrorsValue.Text = "0000000";
            this.lblTotalCRCErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalHECErrorsValue
            // 
            this.lblTotalHECErrorsValue.Location = new System.Drawing.Point(160, 80);
            this.lblTotalHECErrorsValue.Name = "lblTotalHECErrorsValue";
            this.lblTotalHECErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalHECErrorsValue.TabIndex = 23;
            this.lblTotalHECErrorsValue.Text = "0000000";
            this.lblTotalHECErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPacketAccessErrorsValue
            // 
            this.lblTotalPacketAccessErrorsValue.Location = new System.Drawing.Point(160, 56);
            this.lblTotalPacketAccessErrorsValue.Name = "lblTotalPacketAccessErrorsValue";
            this.lblTotalPacketAccessErrorsValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketAccessErrorsValue.TabIndex = 22;
            this.lblTotalPacketAccessErrorsValue.Text = "0000000";
            this.lblTotalPacketAccessErrorsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalRSSIReadingTitle
            // 
            this.lblTotalRSSIReadingTitle.Location = new System.Drawing.Point(8, 200);
            this.lblTotalRSSIReadingTitle.Name = "lblTotalRSSIReadingTitle";
            this.lblTotalRSSIReadingTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalRSSIReadingTitle.TabIndex = 7;
            this.lblTotalRSSIReadingTitle.Text = "Avg. RSSI Reading:";
            // 
            // lblTotalLastHalfBitErrorsTitle
            // 
            this.lblTotalLastHalfBitErrorsTitle.Location = new System.Drawing.Point(8, 176);
            this.lblTotalLastHalfBitErrorsTitle.Name = "lblTotalLastHalfBitErrorsTitle";
            this.lblTotalLastHalfBitErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalLastHalfBitErrorsTitle.TabIndex = 6;
            this.lblTotalLastHalfBitErrorsTitle.Text = "Total Last Half Bit Errors:";
            // 
            // lblTotalFirstHalfBitErrorsTitle
            // 
            this.lblTotalFirstHalfBitErrorsTitle.Location = new System.Drawing.Point(8, 152);
            this.lblTotalFirstHalfBitErrorsTitle.Name = "lblTotalFirstHalfBitErrorsTitle";
            this.lblTotalFirstHalfBitErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalFirstHalfBitErrorsTitle.TabIndex = 5;
            this.lblTotalFirstHalfBitErrorsTitle.Text = "Total First Half Bit Errors:";
            // 
            // lblTotalPacketBitErrorsTitle
            // 
            this.lblTotalPacketBitErrorsTitle.Location = new System.Drawing.Point(8, 128);
            this.lblTotalPacketBitErrorsTitle.Name = "lblTotalPacketBitErrorsTitle";
            this.lblTotalPacketBitErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketBitErrorsTitle.TabIndex = 4;
            this.lblTotalPacketBitErrorsTitle.Text = "Total Packet Bit Errors:";
            // 
            // lblTotalCRCErrorsTitle
            // 
            this.lblTotalCRCErrorsTitle.Location = new System.Drawing.Point(8, 104);
            this.lblTotalCRCErrorsTitle.Name = "lblTotalCRCErrorsTitle";
            this.lblTotalCRCErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalCRCErrorsTitle.TabIndex = 3;
            this.lblTotalCRCErrorsTitle.Text = "Total CRC Errors:";
            // 
            // lblTotalHECErrorsTitle
            // 
            this.lblTotalHECErrorsTitle.Location = new System.Drawing.Point(8, 80);
            this.lblTotalHECErrorsTitle.Name = "lblTotalHECErrorsTitle";
            this.lblTotalHECErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalHECErrorsTitle.TabIndex = 2;
            this.lblTotalHECErrorsTitle.Text = "Total HEC Errors:";
            // 
            // lblTotalPacketAccessErrorsTitle
            // 
            this.lblTotalPacketAccessErrorsTitle.Location = new System.Drawing.Point(8, 56);
            this.lblTotalPacketAccessErrorsTitle.Name = "lblTotalPacketAccessErrorsTitle";
            this.lblTotalPacketAccessErrorsTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketAccessErrorsTitle.TabIndex = 1;
            this.lblTotalPacketAccessErrorsTitle.Text = "Total Packet Access Errors:";
            // 
            // lblTotalPacketsReceivedTitle
            // 
            this.lblTotalPacketsReceivedTitle.Location = new System.Drawing.Point(8, 32);
            this.lblTotalPacketsReceivedTitle.Name = "lblTotalPacketsReceivedTitle";
            this.lblTotalPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketsReceivedTitle.TabIndex = 0;
            this.lblTotalPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lblTotalPacketsReceivedValue
            // 
            this.lblTotalPacketsReceivedValue.Location = new System.Drawing.Point(160, 32);
            this.lblTotalPacketsReceivedValue.Name = "lblTotalPacketsReceivedValue";
            this.lblTotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketsReceivedValue.TabIndex = 21;
            this.lblTotalPacketsReceivedValue.Text = "0000000";
            this.lblTotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxSelectBTID
            // 
            this.comboBoxSelectBTID.AutoCompleteCustomSource.AddRange(new string[] {
            "QCA6174/WCN2243/36xx",
            "AR3002"});
            this.comboBoxSelectBTID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectBTID.FormattingEnabled = true;
            this.comboBoxSelectBTID.Location = new System.Drawing.Point(163, 29);
            this.comboBoxSelectBTID.Name = "comboBoxSelectBTID";
            this.comboBoxSelectBTID.Size = new System.Drawing.Size(181, 21);
            this.comboBoxSelectBTID.TabIndex = 25;
            this.apiToolTip.SetToolTip(this.comboBoxSelectBTID, "Select Bluetooth Chip ID");
            this.comboBoxSelectBTID.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectBTID_SelectedIndexChanged);
            // 
            // groupBoxNonSignaling
            // 
            this.groupBoxNonSignaling.Controls.Add(this.groupBox3);
            this.groupBoxNonSignaling.Controls.Add(this.bnStopBurst);
            this.groupBoxNonSignaling.Controls.Add(this.label4);
            this.groupBoxNonSignaling.Controls.Add(this.cboPacketType);
            this.groupBoxNonSignaling.Controls.Add(this.groupBox2);
            this.groupBoxNonSignaling.Controls.Add(this.labelRxHighGain);
            this.groupBoxNonSignaling.Controls.Add(this.label1);
            this.groupBoxNonSignaling.Controls.Add(this.txtPayloadLength);
            this.groupBoxNonSignaling.Controls.Add(this.lblPayloadLength);
            this.groupBoxNonSignaling.Controls.Add(this.txtLTAddress);
            this.groupBoxNonSignaling.Controls.Add(this.labelLTAddress);
            this.groupBoxNonSignaling.Controls.Add(this.txtReceiverHighGain);
            this.groupBoxNonSignaling.Controls.Add(this.cboPower);
            this.groupBoxNonSignaling.Controls.Add(this.cbWhiteningEnabled);
            this.groupBoxNonSignaling.Controls.Add(this.cboTransmitPattern);
            this.groupBoxNonSignaling.Controls.Add(this.labelTransmitPattern);
            this.groupBoxNonSignaling.Controls.Add(this.groupBox1);
            this.groupBoxNonSignaling.Controls.Add(this.bnTxOnlyBurst);
            this.groupBoxNonSignaling.Controls.Add(this.bnRxOnlyBurst);
            this.groupBoxNonSignaling.Controls.Add(this.bnTestStats);
            this.groupBoxNonSignaling.Enabled = false;
            this.groupBoxNonSignaling.Location = new System.Drawing.Point(24, 53);
            this.groupBoxNonSignaling.Name = "groupBoxNonSignaling";
            this.groupBoxNonSignaling.Size = new System.Drawing.Size(640, 329);
            this.groupBoxNonSignaling.TabIndex = 19;
            this.groupBoxNonSignaling.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtRXPacketsNum);
            this.groupBox3.Controls.Add(this.bnPacketsNum);
            this.groupBox3.Controls.Add(this.labelRXPacketsNum);
            this.groupBox3.Location = new System.Drawing.Point(261, 184);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(341, 79);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Rx Burst Config (Rx Packet Number)";
            // 
            // txtRXPacketsNum
            // 
            this.txtRXPacketsNum.Location = new System.Drawing.Point(6, 33);
            this.txtRXPacketsNum.Name = "txtRXPacketsNum";
            this.txtRXPacketsNum.Size = new System.Drawing.Size(75, 20);
            this.txtRXPacketsNum.TabIndex = 21;
            this.txtRXPacketsNum.Text = "0";
            // 
            // bnPacketsNum
            // 
            this.bnPacketsNum.BackColor = System.Drawing.SystemColors.Control;
            this.bnPacketsNum.Location = new System.Drawing.Point(225, 30);
            this.bnPacketsNum.Name = "bnPacketsNum";
            this.bnPacketsNum.Size = new System.Drawing.Size(98, 23);
            this.bnPacketsNum.TabIndex = 23;
            this.bnPacketsNum.Text = "Rx Burst Config";
            this.bnPacketsNum.UseVisualStyleBackColor = false;
            this.bnPacketsNum.Click += new System.EventHandler(this.ControlColors);
            // 
            // labelRXPacketsNum
            // 
            this.labelRXPacketsNum.Location = new System.Drawing.Point(96, 30);
            this.labelRXPacketsNum.Name = "labelRXPacketsNum";
            this.labelRXPacketsNum.Size = new System.Drawing.Size(105, 32);
            this.labelRXPacketsNum.TabIndex = 22;
            this.labelRXPacketsNum.Text = "RX Packet Number 0 = Continuous";
            // 
            // bnStopBurst
            // 
            this.bnStopBurst.BackColor = System.Drawing.SystemColors.Control;
            this.bnStopBurst.Location = new System.Drawing.Point(512, 298);
            this.bnStopBurst.Name = "bnStopBurst";
            this.bnStopBurst.Size = new System.Drawing.Size(90, 23);
            this.bnStopBurst.TabIndex = 19;
            this.bnStopBurst.Text = "Stop ";
            this.bnStopBurst.UseVisualStyleBackColor = false;
            this.bnStopBurst.Click += new System.EventHandler(this.ControlColors);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(376, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 23);
            this.label4.TabIndex = 9;
            this.label4.Text = "Power";
            // 
            // cboPacketType
            // 
            this.cboPacketType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPacketType.Location = new System.Drawing.Point(258, 26);
            this.cboPacketType.Name = "cboPacketType";
            this.cboPacketType.Size = new System.Drawing.Size(104, 21);
            this.cboPacketType.TabIndex = 2;
            this.cboPacketType.SelectedIndexChanged += new System.EventHandler(this.cboPacketType_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblHopping);
            this.groupBox2.Controls.Add(this.txtHopChannel);
            this.groupBox2.Controls.Add(this.cbEnableHopping);
            this.groupBox2.Location = new System.Drawing.Point(16, 130);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 144);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hopping Mode (Channels in Decimal)";
            // 
            // lblHopping
            // 
            this.lblHopping.Location = new System.Drawing.Point(16, 72);
            this.lblHopping.Name = "lblHopping";
            this.lblHopping.Size = new System.Drawing.Size(176, 42);
            this.lblHopping.TabIndex = 11;
            this.lblHopping.Text = "5 Space separated values";
            // 
            // txtHopChannel
            // 
            this.txtHopChannel.Location = new System.Drawing.Point(16, 48);
            this.txtHopChannel.Name = "txtHopChannel";
            this.txtHopChannel.Size = new System.Drawing.Size(168, 20);
            this.txtHopChannel.TabIndex = 7;
            this.txtHopChannel.Text = "39 39 39 39 39";
            // 
            // cbEnableHopping
            // 
            this.cbEnableHopping.Location = new System.Drawing.Point(16, 24);
            this.cbEnableHopping.Name = "cbEnableHopping";
            this.cbEnableHopping.Size = new System.Drawing.Size(104, 24);
            this.cbEnableHopping.TabIndex = 5;
            this.cbEnableHopping.Text = "Enable Hopping";
            this.cbEnableHopping.CheckedChanged += new System.EventHandler(this.cbEnableHopping_CheckedChanged);
            // 
            // labelRxHighGain
            // 
            this.labelRxHighGain.Location = new System.Drawing.Point(330, 142);
            this.labelRxHighGain.Name = "labelRxHighGain";
            this.labelRxHighGain.Size = new System.Drawing.Size(144, 23);
            this.labelRxHighGain.TabIndex = 18;
            this.labelRxHighGain.Text = "Receiver HighGain Enable";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(376, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Packet Type";
            // 
            // txtPayloadLength
            // 
            this.txtPayloadLength.Location = new System.Drawing.Point(457, 26);
            this.txtPayloadLength.Name = "txtPayloadLength";
            this.txtPayloadLength.Size = new System.Drawing.Size(79, 20);
            this.txtPayloadLength.TabIndex = 4;
            this.txtPayloadLength.Text = "1";
            // 
            // lblPayloadLength
            // 
            this.lblPayloadLength.Location = new System.Drawing.Point(542, 26);
            this.lblPayloadLength.Name = "lblPayloadLength";
            this.lblPayloadLength.Size = new System.Drawing.Size(90, 36);
            this.lblPayloadLength.TabIndex = 5;
            this.lblPayloadLength.Text = "Payload Length";
            // 
            // txtLTAddress
            // 
            this.txtLTAddress.Location = new System.Drawing.Point(261, 64);
            this.txtLTAddress.Name = "txtLTAddress";
            this.txtLTAddress.Size = new System.Drawing.Size(100, 20);
            this.txtLTAddress.TabIndex = 6;
            this.txtLTAddress.Text = "0";
            // 
            // labelLTAddress
            // 
            this.labelLTAddress.Location = new System.Drawing.Point(376, 64);
            this.labelLTAddress.Name = "labelLTAddress";
            this.labelLTAddress.Size = new System.Drawing.Size(62, 20);
            this.labelLTAddress.TabIndex = 7;
            this.labelLTAddress.Text = "LT Address";
            // 
            // txtReceiverHighGain
            // 
            this.txtReceiverHighGain.Location = new System.Drawing.Point(261, 142);
            this.txtReceiverHighGain.Name = "txtReceiverHighGain";
            this.txtReceiverHighGain.ReadOnly = true;
            this.txtReceiverHighGain.Size = new System.Drawing.Size(48, 20);
            this.txtReceiverHighGain.TabIndex = 17;
            this.txtReceiverHighGain.Text = "1";
            // 
            // cboPower
            // 
            this.cboPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPower.Location = new System.Drawing.Point(258, 101);
            this.cboPower.Name = "cboPower";
            this.cboPower.Size = new System.Drawing.Size(104, 21);
            this.cboPower.TabIndex = 10;
            // 
            // cbWhiteningEnabled
            // 
            this.cbWhiteningEnabled.Location = new System.Drawing.Point(457, 104);
            this.cbWhiteningEnabled.Name = "cbWhiteningEnabled";
            this.cbWhiteningEnabled.Size = new System.Drawing.Size(120, 24);
            this.cbWhiteningEnabled.TabIndex = 11;
            this.cbWhiteningEnabled.Text = "Whitening Enabled";
            // 
            // cboTransmitPattern
            // 
            this.cboTransmitPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransmitPattern.Location = new System.Drawing.Point(457, 64);
            this.cboTransmitPattern.Name = "cboTransmitPattern";
            this.cboTransmitPattern.Size = new System.Drawing.Size(127, 21);
            this.cboTransmitPattern.TabIndex = 12;
            // 
            // labelTransmitPattern
            // 
            this.labelTransmitPattern.Location = new System.Drawing.Point(583, 64);
            this.labelTransmitPattern.Name = "labelTransmitPattern";
            this.labelTransmitPattern.Size = new System.Drawing.Size(51, 33);
            this.labelTransmitPattern.TabIndex = 13;
            this.labelTransmitPattern.Text = "Transmit Pattern";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtBDAddress);
            this.groupBox1.Location = new System.Drawing.Point(16, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 104);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Test BD Address (Hex: MSB->LSB)";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(16, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(176, 23);
            this.label15.TabIndex = 10;
            this.label15.Text = "6 Space separated values";
            // 
            // txtBDAddress
            // 
            this.txtBDAddress.Location = new System.Drawing.Point(16, 24);
            this.txtBDAddress.Name = "txtBDAddress";
            this.txtBDAddress.Size = new System.Drawing.Size(168, 20);
            this.txtBDAddress.TabIndex = 6;
            this.txtBDAddress.Text = "bd 35 9c bd 35 9c";
            // 
            // bnTxOnlyBurst
            // 
            this.bnTxOnlyBurst.Location = new System.Drawing.Point(35, 298);
            this.bnTxOnlyBurst.Name = "bnTxOnlyBurst";
            this.bnTxOnlyBurst.Size = new System.Drawing.Size(90, 23);
            this.bnTxOnlyBurst.TabIndex = 14;
            this.bnTxOnlyBurst.Text = "Tx Only Burst";
            this.bnTxOnlyBurst.Click += new System.EventHandler(this.ControlColors);
            // 
            // bnRxOnlyBurst
            // 
            this.bnRxOnlyBurst.Location = new System.Drawing.Point(195, 298);
            this.bnRxOnlyBurst.Name = "bnRxOnlyBurst";
            this.bnRxOnlyBurst.Size = new System.Drawing.Size(90, 23);
            this.bnRxOnlyBurst.TabIndex = 15;
            this.bnRxOnlyBurst.Text = "Rx Only Burst";
            this.bnRxOnlyBurst.Click += new System.EventHandler(this.ControlColors);
            // 
            // bnTestStats
            // 
            this.bnTestStats.BackColor = System.Drawing.SystemColors.Control;
            this.bnTestStats.Location = new System.Drawing.Point(361, 298);
            this.bnTestStats.Name = "bnTestStats";
            this.bnTestStats.Size = new System.Drawing.Size(90, 23);
            this.bnTestStats.TabIndex = 20;
            this.bnTestStats.Text = "Rx Test Stats";
            this.bnTestStats.UseVisualStyleBackColor = false;
            this.bnTestStats.Click += new System.EventHandler(this.ControlColors);
            // 
            // groupBoxTxCont
            // 
            this.groupBoxTxCont.Controls.Add(this.label16);
            this.groupBoxTxCont.Controls.Add(this.bnStopContinuous);
            this.groupBoxTxCont.Controls.Add(this.txtPattern);
            this.groupBoxTxCont.Controls.Add(this.label11);
            this.groupBoxTxCont.Controls.Add(this.txtPatternLength);
            this.groupBoxTxCont.Controls.Add(this.label10);
            this.groupBoxTxCont.Controls.Add(this.label9);
            this.groupBoxTxCont.Controls.Add(this.cboTestType);
            this.groupBoxTxCont.Controls.Add(this.txtContTransmitCh);
            this.groupBoxTxCont.Controls.Add(this.label8);
            this.groupBoxTxCont.Controls.Add(this.label7);
            this.groupBoxTxCont.Controls.Add(this.cboPowerTxC);
            this.groupBoxTxCont.Controls.Add(this.bnTxContinuous);
            this.groupBoxTxCont.Enabled = false;
            this.groupBoxTxCont.Location = new System.Drawing.Point(24, 384);
            this.groupBoxTxCont.Name = "groupBoxTxCont";
            this.groupBoxTxCont.Size = new System.Drawing.Size(320, 248);
            this.groupBoxTxCont.TabIndex = 15;
            this.groupBoxTxCont.TabStop = false;
            this.groupBoxTxCont.Text = "Tx Continuous";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(192, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(96, 24);
            this.label16.TabIndex = 28;
            this.label16.Text = "(<= 7 for 4020/21)";
            this.label16.Visible = false;
            // 
            // bnStopContinuous
            // 
            this.bnStopContinuous.Location = new System.Drawing.Point(184, 200);
            this.bnStopContinuous.Name = "bnStopContinuous";
            this.bnStopContinuous.Size = new System.Drawing.Size(128, 23);
            this.bnStopContinuous.TabIndex = 27;
            this.bnStopContinuous.Text = "Stop ";
            this.bnStopContinuous.Click += new System.EventHandler(this.ControlColors);
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(16, 168);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(100, 20);
            this.txtPattern.TabIndex = 25;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(136, 168);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 16);
            this.label11.TabIndex = 26;
            this.label11.Text = "Pattern (Hex UINT32)";
            // 
            // txtPatternLength
            // 
            this.txtPatternLength.Location = new System.Drawing.Point(16, 128);
            this.txtPatternLength.Name = "txtPatternLength";
            this.txtPatternLength.Size = new System.Drawing.Size(100, 20);
            this.txtPatternLength.TabIndex = 23;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(136, 128);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 16);
            this.label10.TabIndex = 24;
            this.label10.Text = "Pattern Length (1-32)";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(136, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 16);
            this.label9.TabIndex = 21;
            this.label9.Text = "Test Type";
            // 
            // cboTestType
            // 
            this.cboTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTestType.Location = new System.Drawing.Point(16, 96);
            this.cboTestType.Name = "cboTestType";
            this.cboTestType.Size = new System.Drawing.Size(110, 21);
            this.cboTestType.TabIndex = 22;
            this.cboTestType.SelectedIndexChanged += new System.EventHandler(this.cboTestType_SelectedIndexChanged);
            // 
            // txtContTransmitCh
            // 
            this.txtContTransmitCh.Location = new System.Drawing.Point(16, 56);
            this.txtContTransmitCh.Name = "txtContTransmitCh";
            this.txtContTransmitCh.Size = new System.Drawing.Size(100, 20);
            this.txtContTransmitCh.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(136, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 16);
            this.label8.TabIndex = 20;
            this.label8.Text = "Continuous Transmit Channel";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(136, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "Power";
            // 
            // cboPowerTxC
            // 
            this.cboPowerTxC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPowerTxC.Location = new System.Drawing.Point(16, 24);
            this.cboPowerTxC.Name = "cboPowerTxC";
            this.cboPowerTxC.Size = new System.Drawing.Size(110, 21);
            this.cboPowerTxC.TabIndex = 18;
            // 
            // bnTxContinuous
            // 
            this.bnTxContinuous.Location = new System.Drawing.Point(40, 200);
            this.bnTxContinuous.Name = "bnTxContinuous";
            this.bnTxContinuous.Size = new System.Drawing.Size(128, 23);
            this.bnTxContinuous.TabIndex = 16;
            this.bnTxContinuous.Text = "Tx Continuous";
            this.bnTxContinuous.Click += new System.EventHandler(this.ControlColors);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.txtData);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtDataLength);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtMemAddress);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.bnPoke32);
            this.groupBox4.Location = new System.Drawing.Point(704, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(240, 232);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "(For 0x12345678 Enter  78 56 34 12)";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(8, 102);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(100, 20);
            this.txtData.TabIndex = 25;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(128, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 16);
            this.label14.TabIndex = 26;
            this.label14.Text = "Data";
            // 
            // txtDataLength
            // 
            this.txtDataLength.Location = new System.Drawing.Point(8, 64);
            this.txtDataLength.Name = "txtDataLength";
            this.txtDataLength.Size = new System.Drawing.Size(100, 20);
            this.txtDataLength.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(128, 64);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 24;
            this.label13.Text = "Data Length";
            // 
            // txtMemAddress
            // 
            this.txtMemAddress.Location = new System.Drawing.Point(8, 32);
            this.txtMemAddress.Name = "txtMemAddress";
            this.txtMemAddress.Size = new System.Drawing.Size(100, 20);
            this.txtMemAddress.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(128, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(96, 16);
            this.label12.TabIndex = 22;
            this.label12.Text = "Memory Address";
            // 
            // bnPoke32
            // 
            this.bnPoke32.Location = new System.Drawing.Point(56, 184);
            this.bnPoke32.Name = "bnPoke32";
            this.bnPoke32.Size = new System.Drawing.Size(128, 23);
            this.bnPoke32.TabIndex = 17;
            this.bnPoke32.Text = "Poke 32 Req";
            this.bnPoke32.Click += new System.EventHandler(this.ControlColors);
            // 
            // pageBluetoothEPTM
            // 
            this.Controls.Add(this.groupBoxAR3002TXContinuous);
            this.Controls.Add(this.bnTestPERStats);
            this.Controls.Add(this.groupBoxAR3002PER);
            this.Controls.Add(this.gpSettings);
            this.Controls.Add(this.groupBox4);
            this.Name = "pageBluetoothEPTM";
            this.Size = new System.Drawing.Size(465, 443);
            this.Load += new System.EventHandler(this.pageBluetoothEPTM_Load);
            this.groupBoxAR3002TXContinuous.ResumeLayout(false);
            this.groupBoxAR3002TXContinuous.PerformLayout();
            this.groupBoxAR3002PER.ResumeLayout(false);
            this.gpSettings.ResumeLayout(false);
            this.gpSettings.PerformLayout();
            this.gpBTTestTotalStats.ResumeLayout(false);
            this.groupBoxNonSignaling.ResumeLayout(false);
            this.groupBoxNonSignaling.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxTxCont.ResumeLayout(false);
            this.groupBoxTxCont.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		// Fills the combo boxes with their default values
		void addComboboxValues()
		{
			// Data Fill
			ArrayList AL_TP = new ArrayList();
			// Default-chip transmit patterns; a chip selection rebinds this combo through
			// PopulateTransmitPatternComboBox or its 3002 variant.
			AL_TP.Add(new CFtmDataPair("ALL_ZEROES", 0));
			AL_TP.Add(new CFtmDataPair("ALL_ONES", 1));
			AL_TP.Add(new CFtmDataPair("ALTERNATING_BIT", 2));
			AL_TP.Add(new CFtmDataPair("ALTERNATING_NIBBLE", 3));
			AL_TP.Add(new CFtmDataPair("PSEUDO_RANDOM", 4));
			ComboDataBind(this.cboTransmitPattern, AL_TP);

			// The packet-type and burst power lists are filled by the same helpers the chip
			// selector calls, so the page starts with the default chip's lists.
			PopulatePacketTypeComboBox();
			PopulateTransmitPowerLevelsComboBox();

			// Power levels 0 to 9 for the default Tx-continuous group; configTxContinuous then
			// selects 7.
			ArrayList AL_TPWC = new ArrayList();
			AL_TPWC.Add(new CFtmDataPair("0", 0));
			AL_TPWC.Add(new CFtmDataPair("1", 1));
			AL_TPWC.Add(new CFtmDataPair("2", 2));
			AL_TPWC.Add(new CFtmDataPair("3", 3));
			AL_TPWC.Add(new CFtmDataPair("4", 4));
			AL_TPWC.Add(new CFtmDataPair("5", 5));
			AL_TPWC.Add(new CFtmDataPair("6", 6));
			AL_TPWC.Add(new CFtmDataPair("7", 7));
			AL_TPWC.Add(new CFtmDataPair("8", 8));
			AL_TPWC.Add(new CFtmDataPair("9", 9));
			ComboDataBind(this.cboPowerTxC, AL_TPWC);

			// Test-type values start at 4, not 0. Each name ending in "Pattern" (values 7, 10 and
			// 13) makes cboTestType_SelectedIndexChanged clear the pattern fields so that a value
			// has to be entered.
			ArrayList AL_TT = new ArrayList();
			AL_TT.Add(new CFtmDataPair("Carrier", 4));
			AL_TT.Add(new CFtmDataPair("1-PRBS9", 5));
			AL_TT.Add(new CFtmDataPair("1-PRBS15", 6));
			AL_TT.Add(new CFtmDataPair("1-Pattern", 7));
			AL_TT.Add(new CFtmDataPair("2-PRBS9", 8));
			AL_TT.Add(new CFtmDataPair("2-PRBS15", 9));
			AL_TT.Add(new CFtmDataPair("2-Pattern", 10));
			AL_TT.Add(new CFtmDataPair("3-PRBS9", 11));
			AL_TT.Add(new CFtmDataPair("3-PRBS15", 12));
			AL_TT.Add(new CFtmDataPair("3-Pattern", 13));
			ComboDataBind(this.cboTestType, AL_TT);
		}

		// Registers the controls shared by the burst tests
		void addCommonControls()
		{
			// Registers the burst-test inputs in the base class table, keyed by each control's
			// Name.
			ctrlTable.Add(this.txtHopChannel.Name, txtHopChannel);
			ctrlTable.Add(this.cboTransmitPattern.Name, cboTransmitPattern);
			ctrlTable.Add(this.cboPacketType.Name, cboPacketType);
			ctrlTable.Add(this.cbWhiteningEnabled.Name, cbWhiteningEnabled);
			ctrlTable.Add(this.cboPower.Name, cboPower);
			ctrlTable.Add(this.txtBDAddress.Name, txtBDAddress);
			ctrlTable.Add(this.cbEnableHopping.Name, cbEnableHopping);
			ctrlTable.Add(this.txtLTAddress.Name, txtLTAddress);
			ctrlTable.Add(this.txtPayloadLength.Name, txtPayloadLength);
		}

		// Configure operator controller target
		void configTxBurst()
		{
			// The Tx burst action reads ten controls at click time, each sent with the data size
			// named beside it.
			ftmAction action = new ftmAction(this);
			// The hop channel list and the BD address go as strings, because each box holds
			// several space-separated values.
			ftmCtrlData hopch = new ftmCtrlData(this.txtHopChannel, FTMDATASIZE.FTM_STRING);
			ftmCtrlData transmitpattern = new ftmCtrlData(this.cboTransmitPattern, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData packettype = new ftmCtrlData(this.cboPacketType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData whiten = new ftmCtrlData(this.cbWhiteningEnabled, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData power = new ftmCtrlData(this.cboPower, FTMDATASIZE.FTM_UCHAR);
			// txtReceiverHighGain is read-only in the designer, so this input always sends its
			// fixed text "1".
			ftmCtrlData rxhighgain = new ftmCtrlData(this.txtReceiverHighGain, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData bdaddr = new ftmCtrlData(this.txtBDAddress, FTMDATASIZE.FTM_STRING);
			ftmCtrlData hopingenabled = new ftmCtrlData(this.cbEnableHopping, FTMDATASIZE.FTM_UCHAR);
			// Payload length is an unsigned short; the largest limit set in
			// cboPacketType_SelectedIndexChanged, 1021, fits in that size.
			ftmCtrlData payloadlen = new ftmCtrlData(this.txtPayloadLength, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ltaddr = new ftmCtrlData(this.txtLTAddress, FTMDATASIZE.FTM_UCHAR);

			// Input Data Association
			//
			// Add inputs here

			action.addInput(hopch);
			// Inputs are attached in a fixed sequence; configRxBurst uses the same controls in the
			// same sequence, so any change here has to be copied there.
			action.addInput(transmitpattern);
			action.addInput(packettype);
			action.addInput(whiten);
			action.addInput(power);
			action.addInput(rxhighgain);
			action.addInput(bdaddr);
			action.addInput(hopingenabled);
			action.addInput(payloadlen);
			action.addInput(ltaddr);
			

			// The API name is the command the action runs; testBriefDesp is its short description.
			action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX";
			action.testBriefDesp = "Tx Burst";


			ArrayList actions = new ArrayList();
			actions.Add(action);
			// Actions2Button takes a list, so a button can hold more than one action; here it
			// holds one.
			Actions2Button(actions, this.bnTxOnlyBurst);
		}

		// Configure operator controller target
		void configRxBurst()
		{
			// Same inputs as configTxBurst, but for receive-only mode, so the receiver is set to
			// the same packet type, address and hopping as the transmitter.
			ftmAction action = new ftmAction(this);
			ftmCtrlData hopch = new ftmCtrlData(this.txtHopChannel, FTMDATASIZE.FTM_STRING);
			ftmCtrlData transmitpattern = new ftmCtrlData(this.cboTransmitPattern, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData packettype = new ftmCtrlData(this.cboPacketType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData whiten = new ftmCtrlData(this.cbWhiteningEnabled, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData power = new ftmCtrlData(this.cboPower, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData rxhighgain = new ftmCtrlData(this.txtReceiverHighGain, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData bdaddr = new ftmCtrlData(this.txtBDAddress, FTMDATASIZE.FTM_STRING);
			ftmCtrlData hopingenabled = new ftmCtrlData(this.cbEnableHopping, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData payloadlen = new ftmCtrlData(this.txtPayloadLength, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ltaddr = new ftmCtrlData(this.txtLTAddress, FTMDATASIZE.FTM_UCHAR);

			// Input Data Association
			//
			// Add inputs here

			action.addInput(hopch);
			action.addInput(transmitpattern);
			action.addInput(packettype);
			action.addInput(whiten);
			action.addInput(power);
			action.addInput(rxhighgain);
			action.addInput(bdaddr);
			action.addInput(hopingenabled);
			action.addInput(payloadlen);
			action.addInput(ltaddr);

			// Only the API name and description differ from the Tx burst action.
			action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY";
			action.testBriefDesp = "Set device under test in Rx mode";


			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, this.bnRxOnlyBurst);
		}

		/// <summary>
		/// Binds the receive burst packet count to bnPacketsNum. The label says 0 means continuous
		/// reception.
		/// </summary>
		void configRxPacketsNum()
		{
			ftmAction action = new ftmAction(this);
			// Sent as an unsigned short, so the count is limited to that type's range.
			ftmCtrlData rxpacketsnum = new ftmCtrlData(this.txtRXPacketsNum, FTMDATASIZE.FTM_USHORT);
			
			// Input Data Association
			//
			// Add inputs here
			action.addInput(rxpacketsnum);		

			// Stands alone; it configures the count and does not start reception, which
			// bnRxOnlyBurst does.
			action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG";
			action.testBriefDesp = "Set Rx packets number to receive";


			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, this.bnPacketsNum);
		}
		// Operator Continuous
		void configTxContinuous()
		{
			// Adds the Tx-continuous controls to the base class table before their defaults are
			// set.
			ctrlTable.Add(cboPowerTxC.Name, cboPowerTxC);
			// This entry's key is the control itself, where the other entries use the control's
			// Name.
			ctrlTable.Add(this.cboTestType, cboTestType);
			ctrlTable.Add(this.txtContTransmitCh.Name, txtContTransmitCh);
			ctrlTable.Add(this.txtPatternLength.Name, txtPatternLength);
			ctrlTable.Add(this.txtPattern.Name, txtPattern);

			//Default values
			this.cboPowerTxC.SelectedValue = 7;
			// Index 0 is "Carrier". Selecting it runs cboTestType_SelectedIndexChanged, which
			// writes pattern 0 and length 1; the two lines after repeat those values.
			this.cboTestType.SelectedIndex = 0;
			// Default channel 39, the same value the designer puts in the hop channel list and in
			// the 3002 Tx-continuous channel box.
			this.txtContTransmitCh.Text = "39";
			this.txtPatternLength.Text = "1";
			this.txtPattern.Text = "0";

			ftmAction action = new ftmAction(this);
			ftmCtrlData contTxCh = new ftmCtrlData(this.txtContTransmitCh, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txpowercont = new ftmCtrlData(this.cboPowerTxC, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData testtype = new ftmCtrlData(this.cboTestType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData patlen = new ftmCtrlData(this.txtPatternLength, FTMDATASIZE.FTM_UCHAR);
			// The pattern is read as a hexadecimal 32-bit value, matching the "Pattern (Hex
			// UINT32)" label; the length, 1 to 32 per its label, goes as one byte.
			ftmCtrlData pattern = new ftmCtrlData(this.txtPattern, FTMDATASIZE.FTM_ULONG_HEX);

			// Input Data Association
			//
			// Add inputs here

			action.addInput(contTxCh);
			action.addInput(txpowercont);
			action.addInput(testtype);
			action.addInput(patlen);
			action.addInput(pattern);

			// One command carries channel, power, test type, pattern length and pattern, in that
			// input order.
			action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY";
			action.testBriefDesp = " Tx Continuous";


			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, this.bnTxContinuous);

		}

		/// <summary>
		/// Binds a memory write request to bnPoke32. Its group box is hidden in the designer, so it
		/// is never shown.
		/// </summary>
		void configPoke32()
		{
			ctrlTable.Add(this.txtMemAddress.Name, txtMemAddress);
			ctrlTable.Add(this.txtDataLength.Name, txtDataLength);
			ctrlTable.Add(this.txtData.Name, txtData);

			ftmAction action = new ftmAction(this);
			// The address is parsed as hex; the data goes as a string of bytes in the order typed,
			// which is why the hint label asks for 0x12345678 to be entered as 78 56 34 12.
			ftmCtrlData memAddress = new ftmCtrlData(this.txtMemAddress, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData datalength = new ftmCtrlData(this.txtDataLength, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data = new ftmCtrlData(this.txtData, FTMDATASIZE.FTM_STRING);			

			// Input Data Association
			//
			// Add inputs here
			action.addInput(memAddress);
			action.addInput(datalength);
			action.addInput(data);

			action.apiTestName = "QLIB_FTM_BT_EDL_POKE32_REQ";
			action.testBriefDesp = " Poke 32 Req";


			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, this.bnPoke32);

		}
		/// <summary>
		/// Builds one reset action and shares the same action list across all three Stop buttons,
		/// so each of them sends the same command.
		/// </summary>
		void configStop()
		{
		
			ftmAction action = new ftmAction(this);

			action.apiTestName = "QMCC_FTM_BT_HCI_Reset";
			action.testBriefDesp = "Calls HCI User Cmd with the following string: 0x1,0x3,0xC,0x0";

			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, this.bnStopBurst);
			Actions2Button(actions, this.bnStopContinuous);
            Actions2Button(actions, this.buttonAR3002StopTxContinuous);
			// Adds a second click handler after the action binding; for bnStopBurst it also clears
			// the receiver totals.
			this.bnStopBurst.Click += new System.EventHandler(this.bnStopBurst_Click);
			this.bnStopContinuous.Click += new System.EventHandler(this.bnStopContinuous_Click);
            this.buttonAR3002StopTxContinuous.Click += new EventHandler(this.buttonAR3002StopTxContinuous_Click);
		}
		/// <summary>
		/// Hooks the statistics button to a direct command call rather than an ftmAction, because
		/// its reply has to be parsed into the totals.
		/// </summary>
		void configTestStats()
		{
			this.bnTestStats.Click += new System.EventHandler(this.bnTestStats_Click);

			// Runs from the constructor and replaces the designer's placeholder texts with the
			// zeroed totals. With no packets, or a payload length that does not parse, the BER is
			// NaN and shown blank.
			this.UpdateBTTestStats();
		}

		// Sets the maximum payload length for the selected packet type
		private void cboPacketType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The label is rebuilt from its prefix on every selection, so the limit suffix does
			// not pile up across changes.
			lblPayloadLength.Text = "Payload Length < ";
			// Kept, spaces included, only when the selected name matches no case below.
			string plen = " 1 ";
			// Matching uses the display name, not the bound value, so the same table works for
			// both chip lists, which share names but hold different subsets.
			CFtmDataPair cfdp = (CFtmDataPair)this.cboPacketType.SelectedItem;
			string element = cfdp.displayMember;

			// Example: choosing BT_DH5, the default in both packet lists, writes 339 into the
			// payload box and sets the label to "Payload Length < 339".
			switch (element)
			{
				case ("BT_NULL"):
					plen = "1";
					break;
				
				case ("BT_POLL"):
					plen = "1";
					break;

				case ("BT_FHS"):
					plen = "1";
					break;
				
				case ("BT_DM1"):
					plen = "17";
					break;
				
				case ("BT_DH1"):
					plen = "27";
					break;
				
				case ("BT_AUX1"):
					plen = "29";
					break;
				
				case ("BT_DM3"):
					plen = "121";
					break;
				
				case ("BT_DH3"):
					plen = "183";
					break;
				
				case ("BT_DM5"):
					plen = "224";
					break;
				
				case ("BT_DH5"):
					plen = "339";
					break;

				case ("BT2_DH1"):
					plen = "54";
					break;

				case ("BT2_DH3"):
					plen = "367";
					break;

				case ("BT2_DH5"):
					plen = "679";
					break;

				case ("BT3_DH1"):
					plen = "83";
					break;

				case ("BT3_DH3"):
					plen = "552";
					break;

				case ("BT3_DH5"):
					plen = "1021";
					break;

				case ("BT_HV1"):
					plen = "10";
					break;
				
				case ("BT_HV2"):
					plen = "20";
					break;
				
				case ("BT_HV3"):
					plen = "30";
					break;
				
				case ("BT_HDV"):
					plen = "19";
					break;
				
				case ("BT_EV3"):
					plen = "30";
					break;
				
				case ("BT_EV4"):
					plen = "120";
					break;
				
				case ("BT_EV5"):
					plen = "180";
					break;

				case ("BT2_EV3"):
					plen = "60";
					break;

				case ("BT2_EV5"):
					plen = "360";
					break;

				case ("BT3_EV3"):
					plen = "90";
					break;

				case ("BT3_EV5"):
					plen = "540";
					break;
			}
			// Overwrites any payload length typed earlier, and UpdateBTTestStats uses this box for
			// the BER denominator, so changing the packet type changes the BER shown.
			this.txtPayloadLength.Text = plen;
			lblPayloadLength.Text += plen;
		}

		private void pageBluetoothEPTM_Load(object sender, System.EventArgs e)
		{
		
		}

		private void cbEnableHopping_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked means a single channel value is expected in the box; unchecked asks for five
			// space-separated channels.
			if (this.cbEnableHopping.Checked)
				lblHopping.Text = "One Channel Value";
			else
				lblHopping.Text = "5 Space separated Ch values";
		}

		private void cboTestType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The cast assumes every item in cboTestType is a CFtmDataPair, which holds for the
			// list bound in addComboboxValues.
			CFtmDataPair cfdp = (CFtmDataPair)this.cboTestType.SelectedItem;
			string element = cfdp.displayMember;

			// Non-pattern types (carrier and PRBS) get fixed filler values pattern 0 and length 1,
			// so those fields still parse as hex and byte.
			this.txtPattern.Text = "0";
			this.txtPatternLength.Text = "1";

			// "1-Pattern", "2-Pattern" and "3-Pattern" clear both boxes so the user has to enter a
			// pattern and its length.
			if (element.EndsWith("Pattern"))
			{
				this.txtPattern.Text = "";
				this.txtPatternLength.Text = "";
			}
		}

		//Triggered when test types are clicked/used
		private void ControlColors(object sender, System.EventArgs e)
		{
			//Disables the colored button from the previous use
			this.bnRxOnlyBurst.BackColor = System.Drawing.SystemColors.Control;
			// All eight buttons wired to this handler are reset first, so at most one is
			// highlighted at a time.
			this.bnTxContinuous.BackColor = System.Drawing.SystemColors.Control;
			this.bnTxOnlyBurst.BackColor = System.Drawing.SystemColors.Control;
			this.bnStopBurst.BackColor = System.Drawing.SystemColors.Control;
			this.bnStopContinuous.BackColor = System.Drawing.SystemColors.Control;
			this.bnPoke32.BackColor = System.Drawing.SystemColors.Control;
			this.bnTestStats.BackColor = System.Drawing.SystemColors.Control;
			this.bnPacketsNum.BackColor = System.Drawing.SystemColors.Control;

			//Changes color of the button used most recently
			Button clickedButton = (Button) sender;
			// The cast relies on every sender wired to this handler being a Button, which holds
			// for each subscription in InitializeComponent.
			clickedButton.BackColor = System.Drawing.SystemColors.Highlight;
		}

		private void bnTestStats_Click(object sender, System.EventArgs e)
		{
			byte ret;

			// A new command-center object is made per click; the parameters read below come from
			// this call's reply.
			QMSL_CommandCenter qmsl = new QMSL_CommandCenter();
			// A nonzero return is treated as success here.
			ret = qmsl.APICall("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS");

			if (ret != 0)
			{
				// The raw reply is logged before it is parsed, so the log shows the readings even
				// if the totals look wrong.
				string paramString = qmsl.GetParamString();
				frameMain.ftmDebugMsg.GUILog("BT Receiver Test Statistics\n");
				frameMain.ftmDebugMsg.GUILog("----------------------------\n");
				frameMain.ftmDebugMsg.GUILog(paramString);

                //resets all displayed values to default
				ResetTestStats();

                // Each pass takes eight values in a fixed order: RSSI as int, then last-half,
                // first-half and packet bit errors, CRC, HEC, access errors and packets received.
                // Reordering these reads would put values into the wrong counters.
                for (int i = 0; i < 5; i++) //Takes 5 reads from the chip
				{
					// The totals were cleared by ResetTestStats just above, so each click shows
					// the sum of its own five readings, not a running total across clicks.
					totalRSSIReading += qmsl.GetParamInt();
					totalLastHalfBitErrors += qmsl.GetParamUnsignedInt();
					totalFirstHalfBitErrors += qmsl.GetParamUnsignedInt();
					totalPacketBitErrors += qmsl.GetParamUnsignedInt();
					totalCrcErrors += qmsl.GetParamUnsignedInt();
					totalHecErrors += qmsl.GetParamUnsignedInt();
					totalPacketAccessErrors += qmsl.GetParamUnsignedInt();
					totalPacketsReceived += qmsl.GetParamUnsignedInt();
				}
				// Integer division truncates toward zero: readings summing to -307 give -61, not
				// -61.4.
				totalRSSIReading = (int)(totalRSSIReading / 5); //The value of RSSI is averaged over the reads
			
				UpdateBTTestStats();
			}
			else
			{
				// On failure the totals and labels keep their previous values.
				frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS failed");
				return;
			}
		}

        //Updates all values in rx test bt stats. Used whenever data is recieved about these parameters (on reset, on test_stats, and on intial load.)
		private void UpdateBTTestStats()
		{
			// Each label shows the raw total; the designer's "0000000" placeholders are replaced
			// on the first update.
			lblTotalPacketsReceivedValue.Text = totalPacketsReceived.ToString();
			lblTotalPacketAccessErrorsValue.Text = totalPacketAccessErrors.ToString();
			lblTotalHECErrorsValue.Text = totalHecErrors.ToString();
			lblTotalCRCErrorsValue.Text = totalCrcErrors.ToString();
			lblTotalPacketBitErrorsValue.Text = totalPacketBitErrors.ToString();
			lblTotalFirstHalfBitErrorsValue.Text = totalFirstHalfBitErrors.ToString();
			lblTotalLastHalfBitErrorsValue.Text = totalLastHalfBitErrors.ToString();
			lblTotalRSSIReadingValue.Text = totalRSSIReading.ToString();

			//Bit Error Rate (BER) = (total packet bit errors) / (total packets received * payload length * 8)  <Max bits per byte>
			double payloadLength;
			// The payload length comes from the current text of the payload box, parsed with the
			// current culture, not from the value used when the test ran.
			if (!double.TryParse(this.txtPayloadLength.Text, out payloadLength))
			{
				payloadLength = double.NaN;
			}
			// Example: 10 bit errors over 100 packets of 339 bytes gives 10 / (100 × 339 × 8) = 10
			// / 271200 ≈ 0.0000369, shown with P4 as about 0.0037 %. Zero packets and zero errors
			// give 0/0, which is NaN.
			double ber = (double)this.totalPacketBitErrors / ((double)this.totalPacketsReceived * payloadLength * 8);
			// P4 multiplies by 100 and keeps four decimals, so the label is already a percentage.
			lblBERPercentValue.Text = ber.ToString("P4");

            //Eliminates issues with no data Packets receieved (Output "NaN" Otherwise)
            if (lblBERPercentValue.Text == "NaN")
            {
                lblBERPercentValue.Text = "";
            }
		}

        //Stop Burst button 
		private void bnStopBurst_Click(object sender, System.EventArgs e)
		{
			// Clears only the on-screen totals; the reset command bound in configStop is sent by
			// the same click.
			ResetTestStats();
		}

        //Sets all totalling variables to 0 (allows for recount)
		private void ResetTestStats()
		{
			// RSSI is cleared together with the counters, so the next statistics click starts its
			// average from zero.
			totalRSSIReading = 0;
			totalLastHalfBitErrors = 0;
			totalFirstHalfBitErrors = 0;
			totalPacketBitErrors = 0;
			totalCrcErrors = 0;
			totalHecErrors = 0;
			totalPacketAccessErrors = 0;
			totalPacketsReceived = 0;

			// Refreshing at once keeps the labels from showing values the fields no longer hold.
			UpdateBTTestStats();

		}
        
        //Stop continuous button
		private void bnStopContinuous_Click(object sender, System.EventArgs e)
		{

		}

        //Fills the combobox for selecting the Bluetooth chip ID
        private void configureBTID()
        {
            // The selector's values are matched as strings in
            // comboBoxSelectBTID_SelectedIndexChanged, so changing them here means changing the
            // "0" and "3002" checks there too.
            ArrayList AL_BTITC = new ArrayList();

            // The -1 placeholder falls into the branch that disables every test group.
            AL_BTITC.Add(new CFtmDataPair("Select", -1));
            AL_BTITC.Add(new CFtmDataPair("QCA6174/WCN2243/36xx", 0));
            AL_BTITC.Add(new CFtmDataPair("AR3002", 3002));
            ComboDataBind(this.comboBoxSelectBTID, AL_BTITC);
        }

        //Used for controling the AR3002 mode if the AR3002 bluetooth ID is selected. Makes controls invisible and turns some tabels into other tabels
        private void comboBoxSelectBTID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The flag swallows exactly one call, so any selection change made before it is set is
            // ignored.
            if (this.bluetoothChipIDInit) //Skipped on the first call, which happens when the combobox is filled
            {
                // Created before the branch but only used when a chip value is chosen; the
                // placeholder path never runs it.
                ftmAction action = new ftmAction(this);
                // Both chip values share the command send and the enable/disable handling below;
                // only the layout work differs.
                if ((comboBoxSelectBTID.SelectedValue.ToString() == "0") || (comboBoxSelectBTID.SelectedValue.ToString() == "3002")) //if a chip ID is selected
                {
                    if (comboBoxSelectBTID.SelectedValue.ToString() == "3002")
                    {
                        this.lblHopping.Text = "5 space separated values(only first one is used)";
                        // Adding a control to another Controls collection moves it to that parent,
                        // so the 3002 statistics group now sits inside gpSettings and its Top/Left
                        // are taken from the group it replaces.
                        this.gpSettings.Controls.Add(groupBoxAR3002PER); //Places the AR3002 PER groupbox where the statistics groupbox is
                        this.groupBoxAR3002PER.Top = this.gpBTTestTotalStats.Top;
                        this.groupBoxAR3002PER.Left = this.gpBTTestTotalStats.Left;
                        this.groupBoxTxCont.Visible = false;
                        this.gpSettings.Controls.Add(groupBoxAR3002TXContinuous); //Places the AR3002 Tx continuous groupbox where the Tx continuous groupbox is
                        this.groupBoxAR3002TXContinuous.Top = this.groupBoxTxCont.Top;
                        this.groupBoxAR3002TXContinuous.Left = this.groupBoxTxCont.Left;
                        this.groupBoxAR3002TXContinuous.Visible = true;
                        this.bnTestStats.Visible = false;
                        // The 3002 statistics button moves into the burst group, where the
                        // coordinates of bnTestStats are valid.
                        this.groupBoxNonSignaling.Controls.Add(this.bnTestPERStats); //Places the AR3002 stats button where the stats button is
                        this.bnTestPERStats.Top = this.bnTestStats.Top;
                        this.bnTestPERStats.Left = this.bnTestStats.Left;
                        this.gpBTTestTotalStats.Visible = false;
                        // Enabled here before the command is sent; the result of executeActions
                        // below sets the final Enabled state.
                        this.groupBoxAR3002PER.Enabled = true;
                        this.groupBoxAR3002PER.Visible = true;
                        this.groupBoxAR3002TXContinuous.Enabled = true;
                        this.cbWhiteningEnabled.Enabled = false;
                        this.labelLTAddress.Enabled = false;
                        this.txtLTAddress.Enabled = false;
                        this.labelRxHighGain.Enabled = false;
                        this.txtReceiverHighGain.Visible = false;
                        this.txtReceiverHighGain.Enabled = false;
                        this.labelRxHighGain.Visible = false;
                        this.groupBoxTxCont.Visible = false;
                        this.cboTransmitPattern.Visible = false;
                        this.bnTestPERStats.Visible = true;
                        // Rebinding swaps the combos to the 3002 value sets. The pattern names
                        // stay the same, but some map to other numbers, so the value sent depends
                        // on the selected chip.
                        this.PopulateTransmitPatternComboBoxAR3002();
                        PopulateTransmitPowerLevelsComboBoxAR3002();
                        PopulatePacketTypeComboBoxAR3002();
                        this.cboTransmitPattern.Visible = true;
                    }
                    else if (comboBoxSelectBTID.SelectedValue.ToString() == "0")
                    {
                        // Undoes the 3002 layout: shows the default statistics and Tx-continuous
                        // groups, restores the burst controls and rebinds the default lists. The
                        // 3002 groups stay inside gpSettings but hidden.
                        this.lblHopping.Text = "5 Space separated values";
                        this.gpBTTestTotalStats.Visible = true; //if using qca, make corresponding controls and groups visible
                        this.groupBoxAR3002PER.Visible = false;
                        this.groupBoxAR3002TXContinuous.Visible = false;
                        groupBoxTxCont.Visible = true;
                        this.bnTestStats.Visible = true;
                        this.bnTestPERStats.Visible = false;
                        this.cbWhiteningEnabled.Enabled = true;
                        this.txtLTAddress.Enabled = true;
                        this.labelRxHighGain.Enabled = true;
                        this.labelLTAddress.Enabled = true;
                        this.txtReceiverHighGain.Visible = true;
                        this.txtReceiverHighGain.Enabled = true;
                        this.labelRxHighGain.Visible = true;
                        this.labelLTAddress.Visible = true;
                        this.groupBoxTxCont.Visible = true;
                        this.cboTransmitPattern.Visible = true;
                        this.labelTransmitPattern.Visible = true;
                        this.PopulateTransmitPatternComboBox();
                        PopulateTransmitPowerLevelsComboBox();
                        PopulatePacketTypeComboBox();
                    }
                    // The combobox's bound value, 0 or 3002, is sent as an int chip ID.
                    ftmCtrlData cboBTID = new ftmCtrlData(this.comboBoxSelectBTID, FTMDATASIZE.FTM_INT);
                    action.apiTestName = "QLIB_FTM_BT_SET_CHIP_ID";
                    action.testBriefDesp = "Selects Bluetooth Chip ID ";
                    action.addInput(cboBTID);

                    ArrayList actions = new ArrayList();
                    actions.Add(action);

                    // Both chips' groups are enabled or disabled together; which of them the user
                    // sees is decided by the visibility set above.
                    if (executeActions(actions)) //gets enabled if execution was successful
                    {
                        this.groupBoxNonSignaling.Enabled = true;
                        this.groupBoxTxCont.Enabled = true;
                        this.gpBTTestTotalStats.Enabled = true;
                        this.groupBoxAR3002PER.Enabled = true;
                        this.groupBoxAR3002TXContinuous.Enabled = true;
                    }
                    else
                    {
                        // On failure every test group is disabled, so only the chip selector and
                        // the legacy checkbox stay usable until a selection succeeds.
                        this.groupBoxNonSignaling.Enabled = false;
                        this.groupBoxAR3002PER.Enabled = false;
                        this.groupBoxTxCont.Enabled = false;
                        this.gpBTTestTotalStats.Enabled = false;
                        this.groupBoxAR3002TXContinuous.Enabled = false;
                    }
                }
                else //if no option is selected disables everything
                {
                    // Picking the placeholder again disables the tests and sends no command; the
                    // layout stays as it was for the last chip.
                    this.groupBoxNonSignaling.Enabled = false;
                    this.groupBoxTxCont.Enabled = false;
                    this.groupBoxAR3002PER.Enabled = false;
                    this.gpBTTestTotalStats.Enabled = false;
                    this.groupBoxAR3002TXContinuous.Enabled = false;
                    this.groupBoxAR3002PER.Enabled = false;
                }
            }
            else
            {
                this.bluetoothChipIDInit = true;
            }
        }

        private void PopulateTransmitPatternComboBox()
        {
            // Data Fill

            ArrayList AL_TP = new ArrayList();


            // Same names and values as the list bound in addComboboxValues, with PSEUDO_RANDOM
            // selected by its display text.
            AL_TP.Add(new CFtmDataPair("ALL_ZEROES", 0));
            AL_TP.Add(new CFtmDataPair("ALL_ONES", 1));
            AL_TP.Add(new CFtmDataPair("ALTERNATING_BIT", 2));
            AL_TP.Add(new CFtmDataPair("ALTERNATING_NIBBLE", 3));
            AL_TP.Add(new CFtmDataPair("PSEUDO_RANDOM", 4));

            ComboDataBind(this.cboTransmitPattern, AL_TP);
            this.cboTransmitPattern.Text = "PSEUDO_RANDOM";

        }

        private void PopulateTransmitPatternComboBoxAR3002()
        {
            // Data Fill

            ArrayList AL_TP = new ArrayList();


            // Same display names as the default list with different bound values, so the value
            // sent for a pattern changes once the 3002 chip is selected.
            AL_TP.Add(new CFtmDataPair("ALL_ZEROES", 1));
            AL_TP.Add(new CFtmDataPair("ALL_ONES", 2));
            AL_TP.Add(new CFtmDataPair("ALTERNATING_BIT", 3));
            AL_TP.Add(new CFtmDataPair("ALTERNATING_NIBBLE", 9));
            AL_TP.Add(new CFtmDataPair("PSEUDO_RANDOM", 4));

            ComboDataBind(this.cboTransmitPattern, AL_TP);
            this.cboTransmitPattern.Text = "PSEUDO_RANDOM";

        }

        private void PopulateTransmitPowerLevelsComboBox()
        {
            // Data Fill
            ArrayList AL_TPW = new ArrayList();
            // Ten levels, 0 to 9, with 9 as the default for the default chip's burst tests.
            AL_TPW.Add(new CFtmDataPair("0", 0));
            AL_TPW.Add(new CFtmDataPair("1", 1));
            AL_TPW.Add(new CFtmDataPair("2", 2));
            AL_TPW.Add(new CFtmDataPair("3", 3));
            AL_TPW.Add(new CFtmDataPair("4", 4));
            AL_TPW.Add(new CFtmDataPair("5", 5));
            AL_TPW.Add(new CFtmDataPair("6", 6));
            AL_TPW.Add(new CFtmDataPair("7", 7));
            AL_TPW.Add(new CFtmDataPair("8", 8));
            AL_TPW.Add(new CFtmDataPair("9", 9));
            ComboDataBind(this.cboPower, AL_TPW);
            this.cboPower.Text = "9"; //Sets Default Value
        }

        private void PopulateTransmitPowerLevelsComboBoxAR3002()
        {
            // Data Fill
            ArrayList AL_TPW = new ArrayList();
            // Eight levels, 0 to 7. The same list is bound to the burst power combo and the 3002
            // Tx-continuous power combo, and both default to 7.
            AL_TPW.Add(new CFtmDataPair("0", 0));
            AL_TPW.Add(new CFtmDataPair("1", 1));
            AL_TPW.Add(new CFtmDataPair("2", 2));
            AL_TPW.Add(new CFtmDataPair("3", 3));
            AL_TPW.Add(new CFtmDataPair("4", 4));
            AL_TPW.Add(new CFtmDataPair("5", 5));
            AL_TPW.Add(new CFtmDataPair("6", 6));
            AL_TPW.Add(new CFtmDataPair("7", 7));
            ComboDataBind(this.cboPower, AL_TPW);
            // comboBoxTxCAR3002 gets items only here, so it stays empty until the 3002 chip has
            // been selected once.
            ComboDataBind(this.comboBoxTxCAR3002, AL_TPW);
            this.comboBoxTxCAR3002.Text = "7";
            this.cboPower.Text = "7"; //Sets Default Value
        }

        private void PopulatePacketTypeComboBox()
        {
            // Data Fill
            ArrayList AL_PTRPT = new ArrayList();
            // Bound values are not contiguous and not in list order (for example BT3_DH1 is 40,
            // listed after BT2_DH5 at 46), so a packet type has to be found by name, not by
            // position.
            AL_PTRPT.Add(new CFtmDataPair("BT_NULL", 0));
            AL_PTRPT.Add(new CFtmDataPair("BT_POLL", 1));
            AL_PTRPT.Add(new CFtmDataPair("BT_FHS", 2));
            AL_PTRPT.Add(new CFtmDataPair("BT_DM1", 3));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH1", 4));
            AL_PTRPT.Add(new CFtmDataPair("BT_HV1", 5));
            AL_PTRPT.Add(new CFtmDataPair("BT_HV2", 6));
            AL_PTRPT.Add(new CFtmDataPair("BT_HV3", 7));
            AL_PTRPT.Add(new CFtmDataPair("BT_HDV", 8));
            AL_PTRPT.Add(new CFtmDataPair("BT_AUX1", 9));
            AL_PTRPT.Add(new CFtmDataPair("BT_DM3", 10));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH3", 11));
            AL_PTRPT.Add(new CFtmDataPair("BT_DM5", 14));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH5", 15));
            AL_PTRPT.Add(new CFtmDataPair("BT_EV3", 23));
            AL_PTRPT.Add(new CFtmDataPair("BT_EV4", 28));
            AL_PTRPT.Add(new CFtmDataPair("BT_EV5", 29));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH1", 36));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH3", 42));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH5", 46));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH1", 40));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH3", 43));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH5", 47));
            AL_PTRPT.Add(new CFtmDataPair("BT2_EV3", 54));
            AL_PTRPT.Add(new CFtmDataPair("BT2_EV5", 60));
            AL_PTRPT.Add(new CFtmDataPair("BT3_EV3", 55));
            AL_PTRPT.Add(new CFtmDataPair("BT3_EV5", 61));

            ComboDataBind(this.cboPacketType, AL_PTRPT);
            // Setting the text selects BT_DH5, and cboPacketType_SelectedIndexChanged then fills
            // in its 339-byte payload limit.
            this.cboPacketType.Text = "BT_DH5"; //Sets Default Value
            
            
            
        }

        private void PopulatePacketTypeComboBoxAR3002()
        {
            // Data Fill
            ArrayList AL_PTRPT = new ArrayList();
            // A subset of the default list with the same bound values: only the twelve DM/DH
            // types, each of which has an entry in bnTestPERStats_Click.
            AL_PTRPT.Add(new CFtmDataPair("BT_DM1", 3));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH1", 4));
            AL_PTRPT.Add(new CFtmDataPair("BT_DM3", 10));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH3", 11));
            AL_PTRPT.Add(new CFtmDataPair("BT_DM5", 14));
            AL_PTRPT.Add(new CFtmDataPair("BT_DH5", 15));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH1", 36));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH3", 42));
            AL_PTRPT.Add(new CFtmDataPair("BT2_DH5", 46));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH1", 40));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH3", 43));
            AL_PTRPT.Add(new CFtmDataPair("BT3_DH5", 47));

            ComboDataBind(this.cboPacketType, AL_PTRPT);
            this.cboPacketType.Text = "BT_DH5"; //Sets Default Value
        }

        private void bnTestPERStats_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Stays 0 for any packet-type name not listed below.
                byte packetTypeValue = 0;
                // Matches the display text and sends its own codes, not the combo's bound values;
                // for example BT_DH5 is bound to 15 but sent as 0x07.
                switch (cboPacketType.Text)
                {
                    case "BT_DM1":
                        packetTypeValue = 0x02;
                        break;
                    case "BT_DM3":
                        packetTypeValue = 0x03;
                        break;
                    case "BT_DM5":
                        packetTypeValue = 0x04;
                        break;
                    case "BT_DH1":
                        packetTypeValue = 0x05;
                        break;
                    case "BT_DH3":
                        packetTypeValue = 0x06;
                        break;
                    case "BT_DH5":
                        packetTypeValue = 0x07;
                        break;
                    case "BT2_DH1":
                        packetTypeValue = 0x08;
                        break;
                    case "BT2_DH3":
                        packetTypeValue = 0x09;
                        break;
                    case "BT2_DH5":
                        packetTypeValue = 0x0A;
                        break;
                    case "BT3_DH1":
                        packetTypeValue = 0x0B;
                        break;
                    case "BT3_DH3":
                        packetTypeValue = 0x0C;
                        break;
                    case "BT3_DH5":
                        packetTypeValue = 0x0D;
                        break;
                }

                // The packet code is a fixed value, not a control, so it is sent as value data.
                ftmValueData cboPacket = new ftmValueData(packetTypeValue, FTMDATASIZE.FTM_UCHAR);
                // Two controls that are never shown act as output targets; their Name labels the
                // output and their Text holds the result once the action has run.
                System.Windows.Forms.Control totalRecvPkt = new Control();
                totalRecvPkt.Name = "Total Packets Received";
                ftmCtrlData txtTotalRecvPkt = new ftmCtrlData(totalRecvPkt, FTMDATASIZE.FTM_ULONG);
                Control totalRecvCrcPkt = new Control();
                totalRecvCrcPkt.Name = "Total Packets Received with CRC Errors";
                ftmCtrlData txtTotalRecvCrcPkt = new ftmCtrlData(totalRecvCrcPkt, FTMDATASIZE.FTM_ULONG);
                ftmAction action = new ftmAction(this);
                action.apiTestName = "QLIB_FTM_BT_PROD_TEST_HCI_GET_PER_AR3002";
                action.testBriefDesp = "Get RX packet information ";
                action.addInput(cboPacket);
                action.addOutput(txtTotalRecvPkt);
                action.addOutput(txtTotalRecvCrcPkt);
                //execute the API
                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_PROD_TEST_HCI_GET_PER_AR3002");
                ArrayList actions = new ArrayList();
                actions.Add(action);
                // The return value is not checked; the labels below are filled with whatever text
                // the helper controls hold afterwards.
                executeActions(actions);
                this.lblTotalPacketsReceivedValueAR3002.Text = totalRecvPkt.Text;
                this.lblTotalPacketsReceivedCRCValueAR3002.Text = totalRecvCrcPkt.Text;
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(
                    String.Format("QLIB_FTM_BT_PROD_TEST_HCI_GET_PER_AR3002 failed: {0}",
                                  ex.Message));
            }

        }

        private void buttonAR3002StopTxContinuous_Click(object sender, EventArgs e)
        {
        }

        private void buttonAR3002TxContinuous_Click(object sender, EventArgs e)
        {
            try
            {
                // Logged before the call, so the log records the attempt even if building or
                // running the action fails.
                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002");

                ftmAction action = new ftmAction(this);
                // Channel and power go as single chars. The channel box starts at 39 from the
                // designer, and the power combo gets its items only after the 3002 chip has been
                // selected.
                ftmCtrlData contTxCh = new ftmCtrlData(this.txtContTransmitChAR3002, FTMDATASIZE.FTM_CHAR);
                ftmCtrlData txpowercont = new ftmCtrlData(this.comboBoxTxCAR3002, FTMDATASIZE.FTM_CHAR);
                action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002";
                action.testBriefDesp = "Starts Tx continuous";

                action.addInput(contTxCh);
                action.addInput(txpowercont);

                ArrayList actions = new ArrayList();
                actions.Add(action);

                // Failure is only logged; no control state changes here.
                if (!executeActions(actions))
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002 failed");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(
                    String.Format("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002 failed: {0}",
                                  ex.Message));
            }
        }

        //Used to set legacy support for AR3002
        private void checkBoxDisableLegacyLogs_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int disable = 0;
                // Checked sends 0 and unchecked sends 1, per the comments on the two branches
                // below.
                if (this.checkBoxDisableLegacyLogs.Checked)
                {
                    disable = 0; //Legacy logs 8mhz support
                }
                else
                {
                    disable = 1; //disable Legacy logging
                }

                ftmAction action = new ftmAction(this);
                // The value goes as an int constant rather than from a control, because it is
                // derived from the checkbox state.
                ftmValueData disableLogs = new ftmValueData(disable, FTMDATASIZE.FTM_INT);
                action.apiTestName = "QLIB_FTM_BT_SET_LegacyLoggingMode";
                action.testBriefDesp = "Disable Legacy FTM log code 0x117C and enable BT log code 0x1366,(required for APQ based targets) ";
                action.addInput(disableLogs);

                ArrayList actions = new ArrayList();
                actions.Add(action);

                // The checkbox keeps its new state when the command fails; only an error is
                // logged.
                if (!executeActions(actions))
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_SET_LegacyLoggingMode failed");
                }
            }

            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(
                    String.Format("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_QCA failed: {0}",
                                  ex.Message));
            }
        }
    }

}
