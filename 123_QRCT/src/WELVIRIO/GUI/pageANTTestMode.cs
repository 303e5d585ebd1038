/*
 * Builds a Windows Forms test page for ANT transmit and receive tests, and turns each button click
 * into a single ftmAction that is handed to the inherited executeActions. The designer code lays
 * out three group boxes: receive at the top, transmit below it, and a General box with a reset
 * button. The two start methods bind editable text boxes and the power combo box as inputs, each
 * tagged with an FTMDATASIZE type. The two status methods bind read-only text boxes as outputs,
 * and the reset action has neither inputs nor outputs. The constructor runs InitializeComponent
 * before addComboBoxValues because the latter fills cboTxPower, which exists only after the
 * designer code has created it.
 */
using System; 
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Test page for the ANT transmitter and receiver tests.
	/// </summary>
    public class pageANTTestMode : genericTestApi
    {
        /// <summary>
        /// Outer transmit group; it holds gpTransmitTest for the start parameters on the left and
        /// gpTxTestStatus for the status readout on the right.
        /// </summary>
        private System.Windows.Forms.GroupBox gpANTTxTest;
        private System.Windows.Forms.Button bnANTTxTest;
        private System.Windows.Forms.GroupBox gpGeneral;
        private System.Windows.Forms.GroupBox gpANTRxTest;
        private System.Windows.Forms.Button bnANTRxTest;
        /// <summary>
        /// Frequency offset entry for the transmit test; StartANTTransmitTest sends it as an
        /// FTM_UCHAR, so it is meant to hold a single byte value.
        /// </summary>
        private System.Windows.Forms.TextBox txtTxFreqOffset;
        private System.Windows.Forms.Label lblTxFreqOffset;
        private System.Windows.Forms.Label lblTxPktRate;
        private System.Windows.Forms.TextBox txtTxPacketRate;
        private System.Windows.Forms.Label lblTxNoPackets;
        private System.Windows.Forms.TextBox txtTxNoOfPackets;
        private System.Windows.Forms.Label lblTxChannelID;
        private System.Windows.Forms.Label lblTxPayload;
        private System.Windows.Forms.Label lblTxPayloadIndex;
        /// <summary>
        /// Receive-side inputs mirror the transmit ones except that the receive test has no power
        /// selection.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxNoOfPackets;
        private System.Windows.Forms.TextBox txtRxPktRate;
        private System.Windows.Forms.Label lblRxFrequencyOffset;
        private System.Windows.Forms.TextBox txtRxFreqOffset;
        /// <summary>
        /// Eight payload byte boxes, indices 0 through 7 to match lblTxPayloadIndex; each is bound
        /// as FTM_UCHAR_HEX and limited to two characters, enough for one hex byte up to FF.
        /// </summary>
        private System.Windows.Forms.TextBox txtTxData0;
        private System.Windows.Forms.TextBox txtTxData1;
        private System.Windows.Forms.TextBox txtTxData2;
        private System.Windows.Forms.TextBox txtTxData3;
        private System.Windows.Forms.TextBox txtTxData4;
        private System.Windows.Forms.TextBox txtTxData5;
        private System.Windows.Forms.TextBox txtTxData6;
        private System.Windows.Forms.TextBox txtTxData7;
        /// <summary>
        /// Receive payload boxes follow the same eight-byte, two-hex-digit layout as the transmit
        /// ones, with txtRxData0 as the leftmost box at x = 112.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxData0;
        private System.Windows.Forms.Label lblRxChannelID;
        private System.Windows.Forms.Label lblRxNoOfPackets;
        private System.Windows.Forms.Label lblRxPacketRate;
        private System.Windows.Forms.Label lblRxDataPayload;
        private System.Windows.Forms.TextBox txtRxData1;
        private System.Windows.Forms.TextBox txtRxData2;
        private System.Windows.Forms.TextBox txtRxData3;
        private System.Windows.Forms.TextBox txtRxData4;
        private System.Windows.Forms.TextBox txtRxData5;
        private System.Windows.Forms.TextBox txtRxData6;
        private System.Windows.Forms.TextBox txtRxData7;
        private System.Windows.Forms.Button btnANTResetTest;
        private System.Windows.Forms.Button btnRxTestStatus;
        private System.Windows.Forms.Label lblRxPayloadIndex;
        private System.Windows.Forms.Label lblPacketErrorRate;
        /// <summary>
        /// The rate boxes here are output-only and read-only; GetANTReceiveResultStatus binds them
        /// as FTM_STRING rather than as numbers.
        /// </summary>
        private System.Windows.Forms.TextBox txtPacketErrorRate;
        private System.Windows.Forms.Label lblBitErrorRate;
        private System.Windows.Forms.TextBox txtBitErrorRate;
        private System.Windows.Forms.Label lblLostPacketRate;
        private System.Windows.Forms.TextBox txtLostPacketRate;
        private System.Windows.Forms.Label lblPktsReceived;
        private System.Windows.Forms.TextBox txtPacketsReceived;
        private System.Windows.Forms.Label lblNoSyncLosses;
        private System.Windows.Forms.TextBox txtNoSyncLosses;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblTxStatus;
        /// <summary>
        /// Read-only transmit status text, filled as an FTM_STRING output by
        /// GetANTTransmitResultStatus.
        /// </summary>
        private System.Windows.Forms.TextBox txtTxStatus;
        private System.Windows.Forms.Label lblPacketsTransmitted;
        private System.Windows.Forms.TextBox txtPacketsTransmitted;
        private System.Windows.Forms.Button btnTxTestStatus;
        private System.Windows.Forms.GroupBox gpStartRxTest;
        private System.Windows.Forms.GroupBox gpRxTestStatus;
        private System.Windows.Forms.GroupBox gpTxTestStatus;
        private System.Windows.Forms.GroupBox gpTransmitTest;
        private System.Windows.Forms.TextBox txtRxStatus;
        private System.Windows.Forms.TextBox txtTxTransmissionType;
        private System.Windows.Forms.TextBox txtTxDeviceType;
        private System.Windows.Forms.TextBox txtTxDeviceNumber;
        private System.Windows.Forms.TextBox txtRxTransmissionType;
        private System.Windows.Forms.TextBox txtRxDeviceType;
        private System.Windows.Forms.TextBox txtRxDeviceNumber;
        private System.Windows.Forms.Label lblCRCErrorRate;
        private System.Windows.Forms.TextBox txtCRCErrorRate;
        /// <summary>
        /// Transmit power selector; its items come from addComboBoxValues, not from the designer,
        /// so it is empty until the constructor has finished.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTxPower;
        private System.Windows.Forms.Label lblTxPower;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;     
        /*-----------------------------------------------------------------------*/
		// Constructor
		/*-----------------------------------------------------------------------*/              
		public pageANTTestMode()
		{

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Specify items in Tx Power combo box 
            this.addComboBoxValues();
           
         }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            // Only the designer container is released here; the controls on the page are disposed
            // through the base class call below.
            if (disposing && (components != null)) 
            {
                // Releases components registered with the designer container.
                components.Dispose();
            }
            // Called on every path, including when disposing is false, so the base control always
            // performs its own cleanup.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout. The receive group sits at y = 8, the transmit group at y =
        /// 275 and the General group at y = 513, all inside a 784 x 592 page. The five Click
        /// handlers and the tooltips on apiToolTip are wired here, so a renamed handler method must
        /// also be renamed in this method. Channel ID fields allow 5 characters for the device
        /// number (65535 has five digits) and 3 for device and transmission type (255 has three),
        /// matching their USHORT and UCHAR bindings.
        /// </summary>
        private void InitializeComponent() {
            this.gpANTTxTest = new System.Windows.Forms.GroupBox();
            this.gpTransmitTest = new System.Windows.Forms.GroupBox();
            this.cboTxPower = new System.Windows.Forms.ComboBox();
            this.lblTxPower = new System.Windows.Forms.Label();
            this.txtTxTransmissionType = new System.Windows.Forms.TextBox();
            this.txtTxDeviceType = new System.Windows.Forms.TextBox();
            this.txtTxDeviceNumber = new System.Windows.Forms.TextBox();
            this.lblTxChannelID = new System.Windows.Forms.Label();
            this.lblTxNoPackets = new System.Windows.Forms.Label();
            this.txtTxNoOfPackets = new System.Windows.Forms.TextBox();
            this.lblTxPktRate = new System.Windows.Forms.Label();
            this.txtTxData2 = new System.Windows.Forms.TextBox();
            this.lblTxPayload = new System.Windows.Forms.Label();
            this.lblTxFreqOffset = new System.Windows.Forms.Label();
            this.txtTxFreqOffset = new System.Windows.Forms.TextBox();
            this.txtTxData1 = new System.Windows.Forms.TextBox();
            this.txtTxPacketRate = new System.Windows.Forms.TextBox();
            this.txtTxData3 = new System.Windows.Forms.TextBox();
            this.bnANTTxTest = new System.Windows.Forms.Button();
            this.txtTxData4 = new System.Windows.Forms.TextBox();
            this.txtTxData6 = new System.Windows.Forms.TextBox();
            this.txtTxData7 = new System.Windows.Forms.TextBox();
            this.lblTxPayloadIndex = new System.Windows.Forms.Label();
            this.txtTxData0 = new System.Windows.Forms.TextBox();
            this.txtTxData5 = new System.Windows.Forms.TextBox();
            this.gpTxTestStatus = new System.Windows.Forms.GroupBox();
            this.lblTxStatus = new System.Windows.Forms.Label();
            this.txtTxStatus = new System.Windows.Forms.TextBox();
            this.lblPacketsTransmitted = new System.Windows.Forms.Label();
            this.txtPacketsTransmitted = new System.Windows.Forms.TextBox();
            this.btnTxTestStatus = new System.Windows.Forms.Button();
            this.gpGeneral = new System.Windows.Forms.GroupBox();
            this.btnANTResetTest = new System.Windows.Forms.Button();
            this.gpANTRxTest = new System.Windows.Forms.GroupBox();
            this.gpStartRxTest = new System.Windows.Forms.GroupBox();
            this.txtRxTransmissionType = new System.Windows.Forms.TextBox();
            this.txtRxDeviceType = new System.Windows.Forms.TextBox();
            this.txtRxDeviceNumber = new System.Windows.Forms.TextBox();
            this.txtRxData1 = new System.Windows.Forms.TextBox();
            this.lblRxChannelID = new System.Windows.Forms.Label();
            this.txtRxData2 = new System.Windows.Forms.TextBox();
            this.txtRxData3 = new System.Windows.Forms.TextBox();
            this.txtRxData4 = new System.Windows.Forms.TextBox();
            this.txtRxData5 = new System.Windows.Forms.TextBox();
            this.txtRxData6 = new System.Windows.Forms.TextBox();
            this.txtRxFreqOffset = new System.Windows.Forms.TextBox();
            this.lblRxDataPayload = new System.Windows.Forms.Label();
            this.lblRxPacketRate = new System.Windows.Forms.Label();
            this.bnANTRxTest = new System.Windows.Forms.Button();
            this.lblRxPayloadIndex = new System.Windows.Forms.Label();
            this.lblRxNoOfPackets = new System.Windows.Forms.Label();
            this.txtRxPktRate = new System.Windows.Forms.TextBox();
            this.lblRxFrequencyOffset = new System.Windows.Forms.Label();
            this.txtRxNoOfPackets = new System.Windows.Forms.TextBox();
            this.txtRxData7 = new System.Windows.Forms.TextBox();
            this.txtRxData0 = new System.Windows.Forms.TextBox();
            this.gpRxTestStatus = new System.Windows.Forms.GroupBox();
            this.lblBitErrorRate = new System.Windows.Forms.Label();
            this.txtLostPacketRate = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblLostPacketRate = new System.Windows.Forms.Label();
            this.txtBitErrorRate = new System.Windows.Forms.TextBox();
            this.txtRxStatus = new System.Windows.Forms.TextBox();
            this.lblNoSyncLosses = new System.Windows.Forms.Label();
            this.lblPktsReceived = new System.Windows.Forms.Label();
            this.txtPacketsReceived = new System.Windows.Forms.TextBox();
            this.txtNoSyncLosses = new System.Windows.Forms.TextBox();
            this.lblCRCErrorRate = new System.Windows.Forms.Label();
            this.lblPacketErrorRate = new System.Windows.Forms.Label();
            this.txtCRCErrorRate = new System.Windows.Forms.TextBox();
            this.txtPacketErrorRate = new System.Windows.Forms.TextBox();
            this.btnRxTestStatus = new System.Windows.Forms.Button();
            this.gpANTTxTest.SuspendLayout();
            this.gpTransmitTest.SuspendLayout();
            this.gpTxTestStatus.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            this.gpANTRxTest.SuspendLayout();
            this.gpStartRxTest.SuspendLayout();
            this.gpRxTestStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpANTTxTest
            // 
            this.gpANTTxTest.Controls.Add(this.gpTransmitTest);
            this.gpANTTxTest.Controls.Add(this.gpTxTestStatus);
            this.gpANTTxTest.Location = new System.Drawing.Point(24, 275);
            this.gpANTTxTest.Name = "gpANTTxTest";
            this.gpANTTxTest.Size = new System.Drawing.Size(600, 232);
            this.gpANTTxTest.TabIndex = 1;
            this.gpANTTxTest.TabStop = false;
            this.gpANTTxTest.Text = "ANT Transmit Test";
            // 
            // gpTransmitTest
            // 
            this.gpTransmitTest.Controls.Add(this.cboTxPower);
            this.gpTransmitTest.Controls.Add(this.lblTxPower);
            this.gpTransmitTest.Controls.Add(this.txtTxTransmissionType);
            this.gpTransmitTest.Controls.Add(this.txtTxDeviceType);
            this.gpTransmitTest.Controls.Add(this.txtTxDeviceNumber);
            this.gpTransmitTest.Controls.Add(this.lblTxChannelID);
            this.gpTransmitTest.Controls.Add(this.lblTxNoPackets);
            this.gpTransmitTest.Controls.Add(this.txtTxNoOfPackets);
            this.gpTransmitTest.Controls.Add(this.lblTxPktRate);
            this.gpTransmitTest.Controls.Add(this.txtTxData2);
            this.gpTransmitTest.Controls.Add(this.lblTxPayload);
            this.gpTransmitTest.Controls.Add(this.lblTxFreqOffset);
            this.gpTransmitTest.Controls.Add(this.txtTxFreqOffset);
            this.gpTransmitTest.Controls.Add(this.txtTxData1);
            this.gpTransmitTest.Controls.Add(this.txtTxPacketRate);
            this.gpTransmitTest.Controls.Add(this.txtTxData3);
            this.gpTransmitTest.Controls.Add(this.bnANTTxTest);
            this.gpTransmitTest.Controls.Add(this.txtTxData4);
            this.gpTransmitTest.Controls.Add(this.txtTxData6);
            this.gpTransmitTest.Controls.Add(this.txtTxData7);
            this.gpTransmitTest.Controls.Add(this.lblTxPayloadIndex);
            this.gpTransmitTest.Controls.Add(this.txtTxData0);
            this.gpTransmitTest.Controls.Add(this.txtTxData5);
            this.gpTransmitTest.Location = new System.Drawing.Point(8, 16);
            this.gpTransmitTest.Name = "gpTransmitTest";
            this.gpTransmitTest.Size = new System.Drawing.Size(320, 210);
            this.gpTransmitTest.TabIndex = 37;
            this.gpTransmitTest.TabStop = false;
            // 
            // cboTxPower
            // 
            this.cboTxPower.FormattingEnabled = true;
            this.cboTxPower.Location = new System.Drawing.Point(112, 37);
            this.cboTxPower.Name = "cboTxPower";
            this.cboTxPower.Size = new System.Drawing.Size(96, 21);
            this.cboTxPower.TabIndex = 14;
            // 
            // lblTxPower
            // 
            this.lblTxPower.Location = new System.Drawing.Point(8, 36);
            this.lblTxPower.Name = "lblTxPower";
            this.lblTxPower.Size = new System.Drawing.Size(104, 23);
            this.lblTxPower.TabIndex = 13;
            this.lblTxPower.Text = "Transmit Power";
            // 
            // txtTxTransmissionType
            // 
            this.txtTxTransmissionType.Location = new System.Drawing.Point(184, 112);
            this.txtTxTransmissionType.MaxLength = 3;
            this.txtTxTransmissionType.Name = "txtTxTransmissionType";
            this.txtTxTransmissionType.Size = new System.Drawing.Size(24, 20);
            this.txtTxTransmissionType.TabIndex = 12;
            // 
            // txtTxDeviceType
            // 
            this.txtTxDeviceType.Location = new System.Drawing.Point(160, 112);
            this.txtTxDeviceType.MaxLength = 3;
            this.txtTxDeviceType.Name = "txtTxDeviceType";
            this.txtTxDeviceType.Size = new System.Drawing.Size(24, 20);
            this.txtTxDeviceType.TabIndex = 11;
            // 
            // txtTxDeviceNumber
            // 
            this.txtTxDeviceNumber.Location = new System.Drawing.Point(112, 112);
            this.txtTxDeviceNumber.MaxLength = 5;
            this.txtTxDeviceNumber.Name = "txtTxDeviceNumber";
            this.txtTxDeviceNumber.Size = new System.Drawing.Size(48, 20);
            this.txtTxDeviceNumber.TabIndex = 10;
            // 
            // lblTxChannelID
            // 
            this.lblTxChannelID.Location = new System.Drawing.Point(8, 112);
            this.lblTxChannelID.Name = "lblTxChannelID";
            this.lblTxChannelID.Size = new System.Drawing.Size(104, 23);
            this.lblTxChannelID.TabIndex = 8;
            this.lblTxChannelID.Text = "Channel ID";
            // 
            // lblTxNoPackets
            // 
            this.lblTxNoPackets.Location = new System.Drawing.Point(8, 88);
            this.lblTxNoPackets.Name = "lblTxNoPackets";
            this.lblTxNoPackets.Size = new System.Drawing.Size(104, 23);
            this.lblTxNoPackets.TabIndex = 6;
            this.lblTxNoPackets.Text = "No Of Packets";
            // 
            // txtTxNoOfPackets
            // 
            this.txtTxNoOfPackets.Location = new System.Drawing.Point(112, 88);
            this.txtTxNoOfPackets.Name = "txtTxNoOfPackets";
            this.txtTxNoOfPackets.Size = new System.Drawing.Size(96, 20);
            this.txtTxNoOfPackets.TabIndex = 5;
            // 
            // lblTxPktRate
            // 
            this.lblTxPktRate.Location = new System.Drawing.Point(8, 64);
            this.lblTxPktRate.Name = "lblTxPktRate";
            this.lblTxPktRate.Size = new System.Drawing.Size(104, 23);
            this.lblTxPktRate.TabIndex = 4;
            this.lblTxPktRate.Text = "Packet Rate";
            // 
            // txtTxData2
            // 
            this.txtTxData2.Location = new System.Drawing.Point(160, 136);
            this.txtTxData2.MaxLength = 2;
            this.txtTxData2.Name = "txtTxData2";
            this.txtTxData2.Size = new System.Drawing.Size(24, 20);
            this.txtTxData2.TabIndex = 9;
            // 
            // lblTxPayload
            // 
            this.lblTxPayload.Location = new System.Drawing.Point(8, 136);
            this.lblTxPayload.Name = "lblTxPayload";
            this.lblTxPayload.Size = new System.Drawing.Size(104, 23);
            this.lblTxPayload.TabIndex = 8;
            this.lblTxPayload.Text = "Data Payload (hex)";
            // 
            // lblTxFreqOffset
            // 
            this.lblTxFreqOffset.Location = new System.Drawing.Point(8, 12);
            this.lblTxFreqOffset.Name = "lblTxFreqOffset";
            this.lblTxFreqOffset.Size = new System.Drawing.Size(104, 23);
            this.lblTxFreqOffset.TabIndex = 2;
            this.lblTxFreqOffset.Text = "Frequency Offset";
            // 
            // txtTxFreqOffset
            // 
            this.txtTxFreqOffset.Location = new System.Drawing.Point(112, 11);
            this.txtTxFreqOffset.Name = "txtTxFreqOffset";
            this.txtTxFreqOffset.Size = new System.Drawing.Size(96, 20);
            this.txtTxFreqOffset.TabIndex = 1;
            // 
            // txtTxData1
            // 
            this.txtTxData1.Location = new System.Drawing.Point(136, 136);
            this.txtTxData1.MaxLength = 2;
            this.txtTxData1.Name = "txtTxData1";
            this.txtTxData1.Size = new System.Drawing.Size(24, 20);
            this.txtTxData1.TabIndex = 9;
            // 
            // txtTxPacketRate
            // 
            this.txtTxPacketRate.Location = new System.Drawing.Point(112, 64);
            this.txtTxPacketRate.Name = "txtTxPacketRate";
            this.txtTxPacketRate.Size = new System.Drawing.Size(96, 20);
            this.txtTxPacketRate.TabIndex = 3;
            // 
            // txtTxData3
            // 
            this.txtTxData3.Location = new System.Drawing.Point(184, 136);
            this.txtTxData3.MaxLength = 2;
            this.txtTxData3.Name = "txtTxData3";
            this.txtTxData3.Size = new System.Drawing.Size(24, 20);
            this.txtTxData3.TabIndex = 9;
            // 
            // bnANTTxTest
            // 
            this.bnANTTxTest.Location = new System.Drawing.Point(8, 180);
            this.bnANTTxTest.Name = "bnANTTxTest";
            this.bnANTTxTest.Size = new System.Drawing.Size(120, 23);
            this.bnANTTxTest.TabIndex = 0;
            this.bnANTTxTest.Text = "Start Transmit Test";
            this.apiToolTip.SetToolTip(this.bnANTTxTest, "Starts ANT transmit with specified params");
            this.bnANTTxTest.Click += new System.EventHandler(this.bnANTTxTest_Click);
            // 
            // txtTxData4
            // 
            this.txtTxData4.Location = new System.Drawing.Point(208, 136);
            this.txtTxData4.MaxLength = 2;
            this.txtTxData4.Name = "txtTxData4";
            this.txtTxData4.Size = new System.Drawing.Size(24, 20);
            this.txtTxData4.TabIndex = 9;
            // 
            // txtTxData6
            // 
            this.txtTxData6.Location = new System.Drawing.Point(256, 136);
            this.txtTxData6.MaxLength = 2;
            this.txtTxData6.Name = "txtTxData6";
            this.txtTxData6.Size = new System.Drawing.Size(24, 20);
            this.txtTxData6.TabIndex = 9;
            // 
            // txtTxData7
            // 
            this.txtTxData7.Location = new System.Drawing.Point(280, 136);
            this.txtTxData7.MaxLength = 2;
            this.txtTxData7.Name = "txtTxData7";
            this.txtTxData7.Size = new System.Drawing.Size(24, 20);
            this.txtTxData7.TabIndex = 9;
            // 
            // lblTxPayloadIndex
            // 
            this.lblTxPayloadIndex.Location = new System.Drawing.Point(104, 160);
            this.lblTxPayloadIndex.Name = "lblTxPayloadIndex";
            this.lblTxPayloadIndex.Size = new System.Drawing.Size(208, 16);
            this.lblTxPayloadIndex.TabIndex = 8;
            this.lblTxPayloadIndex.Text = "0      1      2      3      4       5      6      7";
            this.lblTxPayloadIndex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtTxData0
            // 
            this.txtTxData0.Location = new System.Drawing.Point(112, 136);
            this.txtTxData0.MaxLength = 2;
            this.txtTxData0.Name = "txtTxData0";
            this.txtTxData0.Size = new System.Drawing.Size(24, 20);
            this.txtTxData0.TabIndex = 9;
            // 
            // txtTxData5
            // 
            this.txtTxData5.Location = new System.Drawing.Point(232, 136);
            this.txtTxData5.MaxLength = 2;
            this.txtTxData5.Name = "txtTxData5";
            this.txtTxData5.Size = new System.Drawing.Size(24, 20);
            this.txtTxData5.TabIndex = 9;
            // 
            // gpTxTestStatus
            // 
            this.gpTxTestStatus.Controls.Add(this.lblTxStatus);
            this.gpTxTestStatus.Controls.Add(this.txtTxStatus);
            this.gpTxTestStatus.Controls.Add(this.lblPacketsTransmitted);
            this.gpTxTestStatus.Controls.Add(this.txtPacketsTransmitted);
            this.gpTxTestStatus.Controls.Add(this.btnTxTestStatus);
            this.gpTxTestStatus.Location = new System.Drawing.Point(344, 16);
            this.gpTxTestStatus.Name = "gpTxTestStatus";
            this.gpTxTestStatus.Size = new System.Drawing.Size(232, 210);
            this.gpTxTestStatus.TabIndex = 36;
            this.gpTxTestStatus.TabStop = false;
            // 
            // lblTxStatus
            // 
            this.lblTxStatus.Location = new System.Drawing.Point(8, 48);
            this.lblTxStatus.Name = "lblTxStatus";
            this.lblTxStatus.Size = new System.Drawing.Size(104, 23);
            this.lblTxStatus.TabIndex = 35;
            this.lblTxStatus.Text = "Status";
            // 
            // txtTxStatus
            // 
            this.txtTxStatus.Location = new System.Drawing.Point(120, 48);
            this.txtTxStatus.Name = "txtTxStatus";
            this.txtTxStatus.ReadOnly = true;
            this.txtTxStatus.Size = new System.Drawing.Size(96, 20);
            this.txtTxStatus.TabIndex = 34;
            // 
            // lblPacketsTransmitted
            // 
            this.lblPacketsTransmitted.Location = new System.Drawing.Point(8, 24);
            this.lblPacketsTransmitted.Name = "lblPacketsTransmitted";
            this.lblPacketsTransmitted.Size = new System.Drawing.Size(112, 23);
            this.lblPacketsTransmitted.TabIndex = 33;
            this.lblPacketsTransmitted.Text = "Packets Transmitted";
            // 
            // txtPacketsTransmitted
            // 
            this.txtPacketsTransmitted.Location = new System.Drawing.Point(120, 24);
            this.txtPacketsTransmitted.Name = "txtPacketsTransmitted";
            this.txtPacketsTransmitted.ReadOnly = true;
            this.txtPacketsTransmitted.Size = new System.Drawing.Size(96, 20);
            this.txtPacketsTransmitted.TabIndex = 32;
            // 
            // btnTxTestStatus
            // 
            this.btnTxTestStatus.Location = new System.Drawing.Point(55, 99);
            this.btnTxTestStatus.Name = "btnTxTestStatus";
            this.btnTxTestStatus.Size = new System.Drawing.Size(120, 23);
            this.btnTxTestStatus.TabIndex = 0;
            this.btnTxTestStatus.Text = "Transmit Test Status";
            this.apiToolTip.SetToolTip(this.btnTxTestStatus, "Queries tx test status");
            this.btnTxTestStatus.Click += new System.EventHandler(this.btnTxTestStatus_Click);
            // 
            // gpGeneral
            // 
            this.gpGeneral.Controls.Add(this.btnANTResetTest);
            this.gpGeneral.Location = new System.Drawing.Point(368, 513);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(256, 72);
            this.gpGeneral.TabIndex = 2;
            this.gpGeneral.TabStop = false;
            this.gpGeneral.Text = "General";
            // 
            // btnANTResetTest
            // 
            this.btnANTResetTest.Location = new System.Drawing.Point(63, 32);
            this.btnANTResetTest.Name = "btnANTResetTest";
            this.btnANTResetTest.Size = new System.Drawing.Size(112, 23);
            this.btnANTResetTest.TabIndex = 1;
            this.btnANTResetTest.Text = "ANT Reset Test";
            this.apiToolTip.SetToolTip(this.btnANTResetTest, "Stops ANT transmit or receive test");
            this.btnANTResetTest.Click += new System.EventHandler(this.btnANTResetTest_Click);
            // 
            // gpANTRxTest
            // 
            this.gpANTRxTest.Controls.Add(this.gpStartRxTest);
            this.gpANTRxTest.Controls.Add(this.gpRxTestStatus);
            this.gpANTRxTest.Location = new System.Drawing.Point(24, 8);
            this.gpANTRxTest.Name = "gpANTRxTest";
            this.gpANTRxTest.Size = new System.Drawing.Size(600, 261);
            this.gpANTRxTest.TabIndex = 3;
            this.gpANTRxTest.TabStop = false;
            this.gpANTRxTest.Text = "ANT Receive Test";
            // 
            // gpStartRxTest
            // 
            this.gpStartRxTest.Controls.Add(this.txtRxTransmissionType);
            this.gpStartRxTest.Controls.Add(this.txtRxDeviceType);
            this.gpStartRxTest.Controls.Add(this.txtRxDeviceNumber);
            this.gpStartRxTest.Controls.Add(this.txtRxData1);
            this.gpStartRxTest.Controls.Add(this.lblRxChannelID);
            this.gpStartRxTest.Controls.Add(this.txtRxData2);
            this.gpStartRxTest.Controls.Add(this.txtRxData3);
            this.gpStartRxTest.Controls.Add(this.txtRxData4);
            this.gpStartRxTest.Controls.Add(this.txtRxData5);
            this.gpStartRxTest.Controls.Add(this.txtRxData6);
            this.gpStartRxTest.Controls.Add(this.txtRxFreqOffset);
            this.gpStartRxTest.Controls.Add(this.lblRxDataPayload);
            this.gpStartRxTest.Controls.Add(this.lblRxPacketRate);
            this.gpStartRxTest.Controls.Add(this.bnANTRxTest);
            this.gpStartRxTest.Controls.Add(this.lblRxPayloadIndex);
            this.gpStartRxTest.Controls.Add(this.lblRxNoOfPackets);
            this.gpStartRxTest.Controls.Add(this.txtRxPktRate);
            this.gpStartRxTest.Controls.Add(this.lblRxFrequencyOffset);
            this.gpStartRxTest.Controls.Add(this.txtRxNoOfPackets);
            this.gpStartRxTest.Controls.Add(this.txtRxData7);
            this.gpStartRxTest.Controls.Add(this.txtRxData0);
            this.gpStartRxTest.Location = new System.Drawing.Point(8, 16);
            this.gpStartRxTest.Name = "gpStartRxTest";
            this.gpStartRxTest.Size = new System.Drawing.Size(320, 239);
            this.gpStartRxTest.TabIndex = 40;
            this.gpStartRxTest.TabStop = false;
            // 
            // txtRxTransmissionType
            // 
            this.txtRxTransmissionType.Location = new System.Drawing.Point(184, 112);
            this.txtRxTransmissionType.MaxLength = 3;
            this.txtRxTransmissionType.Name = "txtRxTransmissionType";
            this.txtRxTransmissionType.Size = new System.Drawing.Size(24, 20);
            this.txtRxTransmissionType.TabIndex = 30;
            // 
            // txtRxDeviceType
            // 
            this.txtRxDeviceType.Location = new System.Drawing.Point(160, 112);
            this.txtRxDeviceType.MaxLength = 3;
            this.txtRxDeviceType.Name = "txtRxDeviceType";
            this.txtRxDeviceType.Size = new System.Drawing.Size(24, 20);
            this.txtRxDeviceType.TabIndex = 29;
            // 
            // txtRxDeviceNumber
            // 
            this.txtRxDeviceNumber.Location = new System.Drawing.Point(112, 112);
            this.txtRxDeviceNumber.MaxLength = 5;
            this.txtRxDeviceNumber.Name = "txtRxDeviceNumber";
            this.txtRxDeviceNumber.Size = new System.Drawing.Size(48, 20);
            this.txtRxDeviceNumber.TabIndex = 28;
            // 
            // txtRxData1
            // 
            this.txtRxData1.Location = new System.Drawing.Point(136, 136);
            this.txtRxData1.MaxLength = 2;
            this.txtRxData1.Name = "txtRxData1";
            this.txtRxData1.Size = new System.Drawing.Size(24, 20);
            this.txtRxData1.TabIndex = 24;
            // 
            // lblRxChannelID
            // 
            this.lblRxChannelID.Location = new System.Drawing.Point(8, 112);
            this.lblRxChannelID.Name = "lblRxChannelID";
            this.lblRxChannelID.Size = new System.Drawing.Size(88, 23);
            this.lblRxChannelID.TabIndex = 19;
            this.lblRxChannelID.Text = "Channel ID";
            // 
            // txtRxData2
            // 
            this.txtRxData2.Location = new System.Drawing.Point(160, 136);
            this.txtRxData2.MaxLength = 2;
            this.txtRxData2.Name = "txtRxData2";
            this.txtRxData2.Size = new System.Drawing.Size(24, 20);
            this.txtRxData2.TabIndex = 27;
            // 
            // txtRxData3
            // 
            this.txtRxData3.Location = new System.Drawing.Point(184, 136);
            this.txtRxData3.MaxLength = 2;
            this.txtRxData3.Name = "txtRxData3";
            this.txtRxData3.Size = new System.Drawing.Size(24, 20);
            this.txtRxData3.TabIndex = 26;
            // 
            // txtRxData4
            // 
            this.txtRxData4.Location = new System.Drawing.Point(208, 136);
            this.txtRxData4.MaxLength = 2;
            this.txtRxData4.Name = "txtRxData4";
            this.txtRxData4.Size = new System.Drawing.Size(24, 20);
            this.txtRxData4.TabIndex = 23;
            // 
            // txtRxData5
            // 
            this.txtRxData5.Location = new System.Drawing.Point(232, 136);
            this.txtRxData5.MaxLength = 2;
            this.txtRxData5.Name = "txtRxData5";
            this.txtRxData5.Size = new System.Drawing.Size(24, 20);
            this.txtRxData5.TabIndex = 20;
            // 
            // txtRxData6
            // 
            this.txtRxData6.Location = new System.Drawing.Point(256, 136);
            this.txtRxData6.MaxLength = 2;
            this.txtRxData6.Name = "txtRxData6";
            this.txtRxData6.Size = new System.Drawing.Size(24, 20);
            this.txtRxData6.TabIndex = 21;
            // 
            // txtRxFreqOffset
            // 
            this.txtRxFreqOffset.Location = new System.Drawing.Point(112, 40);
            this.txtRxFreqOffset.Name = "txtRxFreqOffset";
            this.txtRxFreqOffset.Size = new System.Drawing.Size(96, 20);
            this.txtRxFreqOffset.TabIndex = 10;
            // 
            // lblRxDataPayload
            // 
            this.lblRxDataPayload.Location = new System.Drawing.Point(8, 136);
            this.lblRxDataPayload.Name = "lblRxDataPayload";
            this.lblRxDataPayload.Size = new System.Drawing.Size(104, 23);
            this.lblRxDataPayload.TabIndex = 17;
            this.lblRxDataPayload.Text = "Data Payload (hex)";
            // 
            // lblRxPacketRate
            // 
            this.lblRxPacketRate.Location = new System.Drawing.Point(8, 64);
            this.lblRxPacketRate.Name = "lblRxPacketRate";
            this.lblRxPacketRate.Size = new System.Drawing.Size(88, 23);
            this.lblRxPacketRate.TabIndex = 13;
            this.lblRxPacketRate.Text = "Packet Rate";
            // 
            // bnANTRxTest
            // 
            this.bnANTRxTest.Location = new System.Drawing.Point(8, 192);
            this.bnANTRxTest.Name = "bnANTRxTest";
            this.bnANTRxTest.Size = new System.Drawing.Size(120, 23);
            this.bnANTRxTest.TabIndex = 0;
            this.bnANTRxTest.Text = "Start Receive Test";
            this.apiToolTip.SetToolTip(this.bnANTRxTest, "Start Receive Test with specified params");
            this.bnANTRxTest.Click += new System.EventHandler(this.bnANTRxTest_Click);
            // 
            // lblRxPayloadIndex
            // 
            this.lblRxPayloadIndex.Location = new System.Drawing.Point(104, 160);
            this.lblRxPayloadIndex.Name = "lblRxPayloadIndex";
            this.lblRxPayloadIndex.Size = new System.Drawing.Size(208, 16);
            this.lblRxPayloadIndex.TabIndex = 18;
            this.lblRxPayloadIndex.Text = "0      1      2      3      4       5      6      7";
            this.lblRxPayloadIndex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRxNoOfPackets
            // 
            this.lblRxNoOfPackets.Location = new System.Drawing.Point(8, 88);
            this.lblRxNoOfPackets.Name = "lblRxNoOfPackets";
            this.lblRxNoOfPackets.Size = new System.Drawing.Size(88, 23);
            this.lblRxNoOfPackets.TabIndex = 15;
            this.lblRxNoOfPackets.Text = "No Of Packets";
            // 
            // txtRxPktRate
            // 
            this.txtRxPktRate.Location = new System.Drawing.Point(112, 64);
            this.txtRxPktRate.Name = "txtRxPktRate";
            this.txtRxPktRate.Size = new System.Drawing.Size(96, 20);
            this.txtRxPktRate.TabIndex = 12;
            // 
            // lblRxFrequencyOffset
            // 
            this.lblRxFrequencyOffset.Location = new System.Drawing.Point(8, 40);
            this.lblRxFrequencyOffset.Name = "lblRxFrequencyOffset";
            this.lblRxFrequencyOffset.Size = new System.Drawing.Size(104, 23);
            this.lblRxFrequencyOffset.TabIndex = 11;
            this.lblRxFrequencyOffset.Text = "Frequency Offset";
            // 
            // txtRxNoOfPackets
            // 
            this.txtRxNoOfPackets.Location = new System.Drawing.Point(112, 88);
            this.txtRxNoOfPackets.Name = "txtRxNoOfPackets";
            this.txtRxNoOfPackets.Size = new System.Drawing.Size(96, 20);
            this.txtRxNoOfPackets.TabIndex = 14;
            // 
            // txtRxData7
            // 
            this.txtRxData7.Location = new System.Drawing.Point(280, 136);
            this.txtRxData7.MaxLength = 2;
            this.txtRxData7.Name = "txtRxData7";
            this.txtRxData7.Size = new System.Drawing.Size(24, 20);
            this.txtRxData7.TabIndex = 22;
            // 
            // txtRxData0
            // 
            this.txtRxData0.Location = new System.Drawing.Point(112, 136);
            this.txtRxData0.MaxLength = 2;
            this.txtRxData0.Name = "txtRxData0";
            this.txtRxData0.Size = new System.Drawing.Size(24, 20);
            this.txtRxData0.TabIndex = 25;
            // 
            // gpRxTestStatus
            // 
            this.gpRxTestStatus.Controls.Add(this.lblBitErrorRate);
            this.gpRxTestStatus.Controls.Add(this.txtLostPacketRate);
            this.gpRxTestStatus.Controls.Add(this.lblStatus);
            this.gpRxTestStatus.Controls.Add(this.lblLostPacketRate);
            this.gpRxTestStatus.Controls.Add(this.txtBitErrorRate);
            this.gpRxTestStatus.Controls.Add(this.txtRxStatus);
            this.gpRxTestStatus.Controls.Add(this.lblNoSyncLosses);
            this.gpRxTestStatus.Controls.Add(this.lblPktsReceived);
            this.gpRxTestStatus.Controls.Add(this.txtPacketsReceived);
            this.gpRxTestStatus.Controls.Add(this.txtNoSyncLosses);
            this.gpRxTestStatus.Controls.Add(this.lblCRCErrorRate);
            this.gpRxTestStatus.Controls.Add(this.lblPacketErrorRate);
            this.gpRxTestStatus.Controls.Add(this.txtCRCErrorRate);
            this.gpRxTestStatus.Controls.Add(this.txtPacketErrorRate);
            this.gpRxTestStatus.Controls.Add(this.btnRxTestStatus);
            this.gpRxTestStatus.Location = new System.Drawing.Point(344, 16);
            this.gpRxTestStatus.Name = "gpRxTestStatus";
            this.gpRxTestStatus.Size = new System.Drawing.Size(232, 239);
            this.gpRxTestStatus.TabIndex = 41;
            this.gpRxTestStatus.TabStop = false;
            // 
            // lblBitErrorRate
            // 
            this.lblBitErrorRate.Location = new System.Drawing.Point(8, 113);
            this.lblBitErrorRate.Name = "lblBitErrorRate";
            this.lblBitErrorRate.Size = new System.Drawing.Size(104, 23);
            this.lblBitErrorRate.TabIndex = 35;
            this.lblBitErrorRate.Text = "Bit Error Rate";
            // 
            // txtLostPacketRate
            // 
            this.txtLostPacketRate.Location = new System.Drawing.Point(112, 40);
            this.txtLostPacketRate.Name = "txtLostPacketRate";
            this.txtLostPacketRate.ReadOnly = true;
            this.txtLostPacketRate.Size = new System.Drawing.Size(96, 20);
            this.txtLostPacketRate.TabIndex = 30;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(8, 161);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(104, 23);
            this.lblStatus.TabIndex = 39;
            this.lblStatus.Text = "Status";
            // 
            // lblLostPacketRate
            // 
            this.lblLostPacketRate.Location = new System.Drawing.Point(8, 40);
            this.lblLostPacketRate.Name = "lblLostPacketRate";
            this.lblLostPacketRate.Size = new System.Drawing.Size(104, 23);
            this.lblLostPacketRate.TabIndex = 31;
            this.lblLostPacketRate.Text = "Lost Packet Rate";
            // 
            // txtBitErrorRate
            // 
            this.txtBitErrorRate.Location = new System.Drawing.Point(113, 113);
            this.txtBitErrorRate.Name = "txtBitErrorRate";
            this.txtBitErrorRate.ReadOnly = true;
            this.txtBitErrorRate.Size = new System.Drawing.Size(96, 20);
            this.txtBitErrorRate.TabIndex = 34;
            // 
            // txtRxStatus
            // 
            this.txtRxStatus.Location = new System.Drawing.Point(113, 161);
            this.txtRxStatus.Name = "txtRxStatus";
            this.txtRxStatus.ReadOnly = true;
            this.txtRxStatus.Size = new System.Drawing.Size(96, 20);
            this.txtRxStatus.TabIndex = 38;
            // 
            // lblNoSyncLosses
            // 
            this.lblNoSyncLosses.Location = new System.Drawing.Point(8, 137);
            this.lblNoSyncLosses.Name = "lblNoSyncLosses";
            this.lblNoSyncLosses.Size = new System.Drawing.Size(104, 23);
            this.lblNoSyncLosses.TabIndex = 37;
            this.lblNoSyncLosses.Text = "No Sync Losses";
            // 
            // lblPktsReceived
            // 
            this.lblPktsReceived.Location = new System.Drawing.Point(8, 16);
            this.lblPktsReceived.Name = "lblPktsReceived";
            this.lblPktsReceived.Size = new System.Drawing.Size(104, 23);
            this.lblPktsReceived.TabIndex = 29;
            this.lblPktsReceived.Text = "Packets Received";
            // 
            // txtPacketsReceived
            // 
            this.txtPacketsReceived.Location = new System.Drawing.Point(112, 16);
            this.txtPacketsReceived.Name = "txtPacketsReceived";
            this.txtPacketsReceived.ReadOnly = true;
            this.txtPacketsReceived.Size = new System.Drawing.Size(96, 20);
            this.txtPacketsReceived.TabIndex = 28;
            // 
            // txtNoSyncLosses
            // 
            this.txtNoSyncLosses.Location = new System.Drawing.Point(113, 137);
            this.txtNoSyncLosses.Name = "txtNoSyncLosses";
            this.txtNoSyncLosses.ReadOnly = true;
            this.txtNoSyncLosses.Size = new System.Drawing.Size(96, 20);
            this.txtNoSyncLosses.TabIndex = 36;
            // 
            // lblCRCErrorRate
            // 
            this.lblCRCErrorRate.Location = new System.Drawing.Point(8, 88);
            this.lblCRCErrorRate.Name = "lblCRCErrorRate";
            this.lblCRCErrorRate.Size = new System.Drawing.Size(104, 23);
            this.lblCRCErrorRate.TabIndex = 33;
            this.lblCRCErrorRate.Text = "CRC Error Rate";
            // 
            // lblPacketErrorRate
            // 
            this.lblPacketErrorRate.Location = new System.Drawing.Point(8, 64);
            this.lblPacketErrorRate.Name = "lblPacketErrorRate";
            this.lblPacketErrorRate.Size = new System.Drawing.Size(104, 23);
            this.lblPacketErrorRate.TabIndex = 33;
            this.lblPacketErrorRate.Text = "Packet Error Rate";
            // 
            // txtCRCErrorRate
            // 
            this.txtCRCErrorRate.Location = new System.Drawing.Point(112, 88);
            this.txtCRCErrorRate.Name = "txtCRCErrorRate";
            this.txtCRCErrorRate.ReadOnly = true;
            this.txtCRCErrorRate.Size = new System.Drawing.Size(96, 20);
            this.txtCRCErrorRate.TabIndex = 32;
            // 
            // txtPacketErrorRate
            // 
            this.txtPacketErrorRate.Location = new System.Drawing.Point(112, 64);
            this.txtPacketErrorRate.Name = "txtPacketErrorRate";
            this.txtPacketErrorRate.ReadOnly = true;
            this.txtPacketErrorRate.Size = new System.Drawing.Size(96, 20);
            this.txtPacketErrorRate.TabIndex = 32;
            // 
            // btnRxTestStatus
            // 
            this.btnRxTestStatus.Location = new System.Drawing.Point(55, 192);
            this.btnRxTestStatus.Name = "btnRxTestStatus";
            this.btnRxTestStatus.Size = new System.Drawing.Size(120, 23);
            this.btnRxTestStatus.TabIndex = 0;
            this.btnRxTestStatus.Text = "Receive Test Status";
            this.apiToolTip.SetToolTip(this.btnRxTestStatus, "Queries Rx Test status");
            this.btnRxTestStatus.Click += new System.EventHandler(this.btnRxTestStatus_Click);
            // 
            // pageANTTestMode
            // 
            this.Controls.Add(this.gpANTRxTest);
            this.Controls.Add(this.gpGeneral);
            this.Controls.Add(this.gpANTTxTest);
            this.Name = "pageANTTestMode";
            this.Size = new System.Drawing.Size(784, 592);
            this.gpANTTxTest.ResumeLayout(false);
            this.gpTransmitTest.ResumeLayout(false);
            this.gpTransmitTest.PerformLayout();
            this.gpTxTestStatus.ResumeLayout(false);
            this.gpTxTestStatus.PerformLayout();
            this.gpGeneral.ResumeLayout(false);
            this.gpANTRxTest.ResumeLayout(false);
            this.gpStartRxTest.ResumeLayout(false);
            this.gpStartRxTest.PerformLayout();
            this.gpRxTestStatus.ResumeLayout(false);
            this.gpRxTestStatus.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /*---------------------------------------------------------------------*/
        /* Populate combo box items 
        /*---------------------------------------------------------------------*/
        private void addComboBoxValues()
        {
            // Initialize collections
            System.Collections.ArrayList txPower = new System.Collections.ArrayList();
            
            // Each pair carries display text and the integer 0 to 3; the dBm figure appears only
            // in the text. For example, picking "2 = -5dBm" leaves the value 2 in the pair.
            txPower.Add(new CFtmDataPair("0 = -20dBm", 0));
            txPower.Add(new CFtmDataPair("1 = -10dBm", 1));
            txPower.Add(new CFtmDataPair("2 = -5dBm", 2));
            txPower.Add(new CFtmDataPair("3 = 0dBm", 3));

            // Add data bindings
            this.ComboDataBind(this.cboTxPower, txPower);

        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void btnANTResetTest_Click(object sender, System.EventArgs e)
        {
            // Sends the reset action; according to its tooltip, it stops whichever ANT test,
            // transmit or receive, is running.
            this.SendANTResetTest();
        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void bnANTTxTest_Click(object sender, System.EventArgs e)
        {
            // Reads the transmit parameter boxes at click time, so edits made after a test starts
            // do not affect that running test.
            this.StartANTTransmitTest();	
        }
        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void bnANTRxTest_Click(object sender, System.EventArgs e)
        {
            // Reads the receive parameter boxes at click time and starts the receive test with
            // them.
            this.StartANTReceiveTest();
        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void btnTxTestStatus_Click(object sender, System.EventArgs e)
        {
            // Fills txtPacketsTransmitted and txtTxStatus from the transmit status query.
            this.GetANTTransmitResultStatus();
        }
        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void btnRxTestStatus_Click(object sender, System.EventArgs e)
        {
            // Fills the seven receive status boxes from the receive status query.
            this.GetANTReceiveResultStatus();
        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void StartANTTransmitTest()
        {
            /*-----------------------------------------------------------------*/
            // Instantiate objects for start transmit test
            /*-----------------------------------------------------------------*/
            ftmAction antTxTestAction = new ftmAction(this);   
            // The apiTestName string is the only setting that separates this action from the
            // receive test apart from its inputs; it names a variant that includes power control,
            // which explains why cboTxPower is bound here.
            antTxTestAction.apiTestName = "QLIB_FTM_ANT_Transmitter_Test_With_Power_Control";
            antTxTestAction.testBriefDesp = "Start ANT transmit test";
            
            // Create control data objects for each input parameter
            ftmCtrlData txFrequencyOffset = new ftmCtrlData(txtTxFreqOffset, FTMDATASIZE.FTM_UCHAR);
            // The combo box is bound like the text boxes but as an FTM_UCHAR, so its selected item
            // supplies a byte-sized power value.
            ftmCtrlData txPower = new ftmCtrlData(cboTxPower, FTMDATASIZE.FTM_UCHAR);
            // Packet rate is the one double-typed input; all the others are byte or unsigned short
            // sized.
            ftmCtrlData txPacketRate = new ftmCtrlData(txtTxPacketRate, FTMDATASIZE.FTM_DOUBLE);
            // The packet count is an FTM_USHORT, so it fits in the range 0 to 65535.
            ftmCtrlData txNoOfPackets = new ftmCtrlData(txtTxNoOfPackets, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData txDeviceNumber = new ftmCtrlData(txtTxDeviceNumber, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData txDeviceType = new ftmCtrlData(txtTxDeviceType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData txTransmissionType = new ftmCtrlData(txtTxTransmissionType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData txData0 = new ftmCtrlData(txtTxData0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData1 = new ftmCtrlData(txtTxData1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData2 = new ftmCtrlData(txtTxData2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData3 = new ftmCtrlData(txtTxData3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData4 = new ftmCtrlData(txtTxData4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData5 = new ftmCtrlData(txtTxData5, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData6 = new ftmCtrlData(txtTxData6, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData txData7 = new ftmCtrlData(txtTxData7, FTMDATASIZE.FTM_UCHAR_HEX);

            // Add control data objects as ftmInput collection
            antTxTestAction.addInput(txFrequencyOffset);
            // Power is added second, between frequency offset and packet rate; apart from this
            // entry the transmit input sequence matches the receive sequence entry for entry.
            antTxTestAction.addInput(txPower);
            antTxTestAction.addInput(txPacketRate);
            antTxTestAction.addInput(txNoOfPackets);
            antTxTestAction.addInput(txDeviceNumber);
            antTxTestAction.addInput(txDeviceType);
            antTxTestAction.addInput(txTransmissionType);
            // Payload bytes are added in index order 0 to 7, matching the on-screen positions from
            // left to right.
            antTxTestAction.addInput(txData0);
            antTxTestAction.addInput(txData1);
            antTxTestAction.addInput(txData2);
            antTxTestAction.addInput(txData3);
            antTxTestAction.addInput(txData4);
            antTxTestAction.addInput(txData5);
            antTxTestAction.addInput(txData6);
            antTxTestAction.addInput(txData7);

            /*-----------------------------------------------------------------*/
            // Instantiate collection of actions
            /*-----------------------------------------------------------------*/ 
            // Add ftmAction to collection and run actions
            ArrayList actions = new ArrayList();
            // The list holds a single action; executeActions receives a list, so further actions
            // could be queued in the same call.
            actions.Add(antTxTestAction);

            // Control returns to the base page, which carries out the queued action.
            this.executeActions(actions);
        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void StartANTReceiveTest()
        {
            /*-----------------------------------------------------------------*/
            // Instantiate objects for start receive test
            /*-----------------------------------------------------------------*/
            ftmAction antRxTestAction = new ftmAction(this);   
            // Same input layout as the transmit start, minus the power entry, under the receiver
            // test name.
            antRxTestAction.apiTestName = "QLIB_FTM_ANT_Receiver_Test";
            antRxTestAction.testBriefDesp = "Start ANT receive test";
            
            // Create control data objects for each input parameter
            ftmCtrlData rxFrequencyOffset = new ftmCtrlData(txtRxFreqOffset, FTMDATASIZE.FTM_UCHAR);
            // Packet rate is bound as a double here as well, matching the transmit side.
            ftmCtrlData rxPacketRate = new ftmCtrlData(txtRxPktRate, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData rxNoOfPackets = new ftmCtrlData(txtRxNoOfPackets, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData rxDeviceNumber = new ftmCtrlData(txtRxDeviceNumber, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData rxDeviceType = new ftmCtrlData(txtRxDeviceType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rxTransmissionType = new ftmCtrlData(txtRxTransmissionType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rxData0 = new ftmCtrlData(txtRxData0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData1 = new ftmCtrlData(txtRxData1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData2 = new ftmCtrlData(txtRxData2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData3 = new ftmCtrlData(txtRxData3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData4 = new ftmCtrlData(txtRxData4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData5 = new ftmCtrlData(txtRxData5, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData6 = new ftmCtrlData(txtRxData6, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData rxData7 = new ftmCtrlData(txtRxData7, FTMDATASIZE.FTM_UCHAR_HEX);

          
            // Add control data objects as ftmInput collection
            antRxTestAction.addInput(rxFrequencyOffset);
            antRxTestAction.addInput(rxPacketRate);
            antRxTestAction.addInput(rxNoOfPackets);
            antRxTestAction.addInput(rxDeviceNumber);
            antRxTestAction.addInput(rxDeviceType);
            antRxTestAction.addInput(rxTransmissionType);
            antRxTestAction.addInput(rxData0);
            antRxTestAction.addInput(rxData1);
            antRxTestAction.addInput(rxData2);
            antRxTestAction.addInput(rxData3);
            antRxTestAction.addInput(rxData4);
            antRxTestAction.addInput(rxData5);
            antRxTestAction.addInput(rxData6);
            antRxTestAction.addInput(rxData7);
            

            /*-----------------------------------------------------------------*/
            // Instantiate collection of actions
            /*-----------------------------------------------------------------*/ 
            // Add ftmAction to collection and run actions
            ArrayList actions = new ArrayList();
            actions.Add(antRxTestAction);

            this.executeActions(actions);
        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void SendANTResetTest()
        {
            /*-----------------------------------------------------------------*/
            // Instantiate objects for stop test fn
            /*-----------------------------------------------------------------*/
            ftmAction stopTestAction = new ftmAction(this);   
            // The reset action has no inputs or outputs, so only its name and description are set
            // before it is queued.
            stopTestAction.apiTestName = "QLIB_FTM_ANT_Reset_Test";
            stopTestAction.testBriefDesp = "Stop ANT Tx or Rx test";

            /*-----------------------------------------------------------------*/
            // Instantiate collection of actions
            /*-----------------------------------------------------------------*/ 
            // Add ftmAction to collection and run actions
            ArrayList actions = new ArrayList();
            actions.Add(stopTestAction);

            // Runs the reset through the same executeActions path as the tests.
            this.executeActions(actions);
        }


        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void GetANTTransmitResultStatus()
        {
            /*-----------------------------------------------------------------*/
            // Instantiate objects for get ANT  Transmit result status
            /*-----------------------------------------------------------------*/
            ftmAction antTxStatusAction = new ftmAction(this);   
            // Status query for the transmit test; it uses outputs instead of inputs, so the bound
            // boxes are written to rather than read.
            antTxStatusAction.apiTestName = "QLIB_FTM_ANT_Transmitter_Test_Result_Status";
            antTxStatusAction.testBriefDesp = "Transmit test status";
            
            // Create control data objects for each output parameter
            ftmCtrlData txStatusPktTx = new ftmCtrlData(txtPacketsTransmitted, FTMDATASIZE.FTM_USHORT);
            // The status is bound as a string rather than as a number, so txtTxStatus shows
            // whatever text the output yields.
            ftmCtrlData txTestStatus = new ftmCtrlData(txtTxStatus, FTMDATASIZE.FTM_STRING);
                   
            // Add control data objects as output collection
            antTxStatusAction.addOutput(txStatusPktTx);
            // Outputs are added as packet count first and status second, the same pairing the
            // transmit status group shows from top to bottom.
            antTxStatusAction.addOutput(txTestStatus);

            /*-----------------------------------------------------------------*/
            // Instantiate collection of actions
            /*-----------------------------------------------------------------*/ 
            // Add ftmAction to collection and run actions
            ArrayList actions = new ArrayList();
            actions.Add(antTxStatusAction);

            // After this call, the two read-only transmit boxes hold whatever values the action
            // wrote into them.
            this.executeActions(actions);

        }

        /*---------------------------------------------------------------------*/
        /*---------------------------------------------------------------------*/
        private void GetANTReceiveResultStatus()
        {

            /*-----------------------------------------------------------------*/
            // Instantiate objects for get ANT Receive result status
            /*-----------------------------------------------------------------*/
            ftmAction antRxStatusAction = new ftmAction(this);   
            // Receive status query with seven outputs, each written into one read-only box in
            // gpRxTestStatus.
            antRxStatusAction.apiTestName = "QLIB_FTM_ANT_Receiver_Test_Result_Status";
            antRxStatusAction.testBriefDesp = "Receive test status";
            
            // Create control data objects for each output parameter
            ftmCtrlData rxStatusPktRx = new ftmCtrlData(txtPacketsReceived, FTMDATASIZE.FTM_USHORT);
            // The lost-packet, packet-error, CRC-error and bit-error rates are all bound as
            // FTM_STRING, while the two counts use FTM_USHORT.
            ftmCtrlData rxStatusPktLossRate = new ftmCtrlData(txtLostPacketRate, FTMDATASIZE.FTM_STRING);
            ftmCtrlData rxStatusPktErr = new ftmCtrlData(txtPacketErrorRate, FTMDATASIZE.FTM_STRING);
            ftmCtrlData rxStatusCRCErr = new ftmCtrlData(txtCRCErrorRate, FTMDATASIZE.FTM_STRING);       
            ftmCtrlData rxStatusBitErr = new ftmCtrlData(txtBitErrorRate, FTMDATASIZE.FTM_STRING);
            // Sync losses is a count like packets received, so it uses the same unsigned short
            // binding.
            ftmCtrlData rxStatusSyncLoss = new ftmCtrlData(txtNoSyncLosses, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData rxTestStatus = new ftmCtrlData(txtRxStatus, FTMDATASIZE.FTM_STRING);
       
            // Add control data objects as output collection
            antRxStatusAction.addOutput(rxStatusPktRx);
            antRxStatusAction.addOutput(rxStatusPktLossRate);
            antRxStatusAction.addOutput(rxStatusPktErr);
            antRxStatusAction.addOutput(rxStatusCRCErr);
            antRxStatusAction.addOutput(rxStatusBitErr);
            antRxStatusAction.addOutput(rxStatusSyncLoss);
            antRxStatusAction.addOutput(rxTestStatus);

            /*-----------------------------------------------------------------*/
            // Instantiate collection of actions
            /*-----------------------------------------------------------------*/ 
            // Add ftmAction to collection and run actions
            ArrayList actions = new ArrayList();
            actions.Add(antRxStatusAction);

            // Runs the single status action; the seven boxes keep their previous text until it
            // writes new values.
            this.executeActions(actions);

        }



	}
}
