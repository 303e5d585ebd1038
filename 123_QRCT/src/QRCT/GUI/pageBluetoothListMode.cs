/*
 * Provides a Windows Forms page for Bluetooth list-mode production tests. The constructor builds
 * the controls, fills the two combo boxes, registers the setting controls by name, and binds the
 * Start TX, Start RX and Stop buttons to ftmAction objects. Each action names an API test and
 * reads the setting controls as typed inputs. Get Rx Stats calls a status API and reads 34
 * unsigned integers in a fixed sequence into five statistics structs. It then shows each counter
 * and a per-type error rate in the statistics group boxes. Stop and every stats refresh first zero
 * the structs, so the labels never mix values from two reads.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Relies on its base class for ctrlTable, ComboDataBind, Actions2Button and testApiTitle,
	/// which the configuration methods below use after the controls exist.
	/// </summary>
	public class pageBluetoothListMode: genericTestApi
	{
        /// <summary>
        /// Setting controls placed by InitializeComponent; the configuration methods read them as
        /// action inputs.
        /// </summary>
        private GroupBox ListModegroupBox;
		private GroupBox BDAddressgroupBox;
		private GroupBox BREDRgroupBox;
		private TextBox txtBDAddress;
		private Label labelBDAddress;
		private Label labelListMode;
		private ComboBox comboBoxSelectListMode;
		private TextBox txtLTAddress;
		private Label labelLTAddress;
		private Label labelChannel;
		private TextBox txtChannel;
		private Label labelPower;
		private ComboBox cboPower;
		private CheckBox checkBoxNullPacket;
        private Button bnRxStat;
        private Button bnStop;
        private Button bnListModeRx;
        private Button bnListModeTx;

        /// <summary>
        /// Counters for one BR/EDR packet type, filled from the status response in declaration
        /// order. totalBitError is the numerator of that type's bit error rate.
        /// </summary>
        public struct BREDRStats
        {
            public uint totalReceivePackets;
            public uint totalAccessOKPackets;
            public uint totalHECOKPackets;
            public uint totalTypeOKPackets;
            public uint totalCrcOKPackets;
            public uint totalPayloadOKPackets;
            public uint totalBitError;
        }

        /// <summary>
        /// Same counters as BREDRStats but without a bit error count; the LE error rate is derived
        /// from the smallest counter instead.
        /// </summary>
        public struct LEStats
        {
            public uint totalReceivePackets;
            public uint totalAccessOKPackets;
            public uint totalHECOKPackets;
            public uint totalTypeOKPackets;
            public uint totalCrcOKPackets;
            public uint totalPayloadOKPackets;
        }

        /// <summary>
        /// One struct per displayed packet type. These are value-type fields, so ResetTestStats and
        /// bnRxStat_Click change them in place, and each Update method works on a copy.
        /// </summary>
        private BREDRStats paraDH1 = new BREDRStats();
        private BREDRStats paraDH5 = new BREDRStats();
        private BREDRStats para2DH5 = new BREDRStats();
        private BREDRStats para3DH5 = new BREDRStats();
        private LEStats paraLE = new LEStats();

        /// <summary>
        /// Statistics labels grouped per packet type; only the *Value labels are rewritten at run
        /// time, the *Title labels keep their designer text.
        /// </summary>
        private GroupBox gpBTTestTotalStats;
        private GroupBox groupBoxListModeTX;
        private Label labelListMode3;
        private Label labelListMode2;
        private Label labelListMode1;
        private GroupBox groupBoxDH5;
        private GroupBox groupBoxDH1;
        private Label lblDH1BERPercentValue;
        private Label lblDH1BERPercentTitle;
        private Label lblDH1TotalPayloadOKValue;
        private Label lblDH1TotalPacketTypeOKValue;
        private Label lblDH1TotalCRCOKValue;
        private Label lblDH1TotalHECOKValue;
        private Label lblDH1TotalPayloadOKTitle;
        private Label lblDH1TotalPacketTypeOKTitle;
        private Label lblDH1TotalCRCOKTitle;
        private Label lblDH1TotalHECOKTitle;
        private Label label9;
        private Label lblTotalPacketAccessOKValue;
        private Label label4;
        private Label label3;
        private Label lblTotalPacketAccessOKTitle;
        private Label label2;
        private Label lblTotalPacketsReceivedTitle;
        private Label lblTotalPacketsReceivedValue;
        private GroupBox groupBox3DH5;
        private GroupBox groupBox2DH5;
        private Label lbl3DH5TotalAccessCodeOKValue;
        private Label lbl3DH5TotaPacketsReceivedTitle;
        private Label lbl3DH5TotalAccessCodeOKTitle;
        private Label lbl3DH5TotalHECOKTitle;
        private Label lbl3DH5TotalPacketsReceivedValue;
        private Label lbl3DH5TotalCRCOKTitle;
        private Label lbl3DH5TotalPacketTypeOKTitle;
        private Label lbl3DH5BERPercentValue;
        private Label lbl3DH5TotalPayloadOKTitle;
        private Label lbl3DH5BERPercentTitle;
        private Label lbl3DH5TotalHECOKValue;
        private Label lbl3DH5TotalPayloadOKValue;
        private Label lbl3DH5TotalCRCOKValue;
        private Label lbl3DH5TotalPacketTypeOKValue;
        private Label lbl2DH5TotalAccessCodeOKValue;
        private Label lbl2DH5TotaPacketsReceivedTitle;
        private Label lbl2DH5TotalAccessCodeOKTitle;
        private Label lbl2DH5TotalHECOKTitle;
        private Label lbl2DH5TotalPacketsReceivedValue;
        private Label lbl2DH5TotalCRCOKTitle;
        private Label lbl2DH5TotalPacketTypeOKTitle;
        private Label lbl2DH5BERPercentValue;
        private Label lbl2DH5TotalPayloadOKTitle;
        private Label lbl2DH5BERPercentTitle;
        private Label lbl2DH5TotalHECOKValue;
        private Label lbl2DH5TotalPayloadOKValue;
        private Label lbl2DH5TotalCRCOKValue;
        private Label lbl2DH5TotalPacketTypeOKValue;
        private Label lblDH5TotalAccessCodeOKValue;
        private Label lblDH5TotaPacketsReceivedTitle;
        private Label lblDH5TotalAccessCodeOKTitle;
        private Label lblDH5TotalHECOKTitle;
        private Label lblDH5TotalPacketsReceivedValue;
        private Label lblDH5TotalCRCOKTitle;
        private Label lblDH5TotalPacketTypeOKTitle;
        private Label lblDH5BERPercentValue;
        private Label lblDH5TotalPayloadOKTitle;
        private Label lblDH5BERPercentTitle;
        private Label lblDH5TotalHECOKValue;
        private Label lblDH5TotalPayloadOKValue;
        private Label lblDH5TotalCRCOKValue;
        private Label lblDH5TotalPacketTypeOKValue;
        private Label lblDH1TotalAccessCodeOKValue;
        private Label lblDH1TotalAccessCodeOKTitle;
        private Label lblDH1TotalPacketsReceivedValue;
        private Label lblDH1TotaPacketsReceivedTitle;
		/// <summary>
		/// Designer component container, disposed together with the page when disposing is true.
		/// </summary>
		private IContainer components;
        private GroupBox groupBoxTXOnly;
        private GroupBox groupBoxCommon;
        private GroupBox groupBoxRXOnly;
        private Label labelRotationNumber;
        private TextBox txtNumOfRotation;
        private Label labelPacketsNumber;
        private TextBox txtNumOfPacket;
        private GroupBox groupBoxLE;
        private Label lblLETotalAccessCodeOKValue;
        private Label lblLETotaPacketsReceivedTitle;
        private Label lblLETotalAccessCodeOKTitle;
        private Label lblLETotalHECOKTitle;
        private Label lblLETotalPacketsReceivedValue;
        private Label lblLETotalCRCOKTitle;
        private Label lblLETotalPacketTypeOKTitle;
        private Label lblLEPERPercentValue;
        private Label lblLETotalPayloadOKTitle;
        private Label lblLEPERPercentTitle;
        private Label lblLETotalHECOKValue;
        private Label lblLETotalPayloadOKValue;
        private Label lblLETotalCRCOKValue;
        private Label lblLETotalPacketTypeOKValue;

		/// <summary>
		/// InitializeComponent must run first because every later step dereferences the controls it
		/// creates. The combo boxes are filled before the actions that read them are built.
		/// configTestStats runs last and draws the all-zero structs.
		/// </summary>
		public pageBluetoothListMode()
		{
            InitializeComponent();
            testApiTitle = "Bluetooth ListMode";
            configureComboBoxValue();

            addCommonControls();
            configListModeTx();
            configListModeRx();
            configStop();

            configTestStats();
		}

		/// <summary>
		/// Releases the designer container only on an explicit dispose, not from the finalizer
		/// path, then lets the base class release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.gpBTTestTotalStats = new System.Windows.Forms.GroupBox();
            this.groupBox3DH5 = new System.Windows.Forms.GroupBox();
            this.lbl3DH5TotalAccessCodeOKValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotaPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lbl3DH5TotalAccessCodeOKTitle = new System.Windows.Forms.Label();
            this.lbl3DH5TotalHECOKTitle = new System.Windows.Forms.Label();
            this.lbl3DH5TotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotalCRCOKTitle = new System.Windows.Forms.Label();
            this.lbl3DH5TotalPacketTypeOKTitle = new System.Windows.Forms.Label();
            this.lbl3DH5BERPercentValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotalPayloadOKTitle = new System.Windows.Forms.Label();
            this.lbl3DH5BERPercentTitle = new System.Windows.Forms.Label();
            this.lbl3DH5TotalHECOKValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotalPayloadOKValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotalCRCOKValue = new System.Windows.Forms.Label();
            this.lbl3DH5TotalPacketTypeOKValue = new System.Windows.Forms.Label();
            this.groupBox2DH5 = new System.Windows.Forms.GroupBox();
            this.lbl2DH5TotalAccessCodeOKValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotaPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lbl2DH5TotalAccessCodeOKTitle = new System.Windows.Forms.Label();
            this.lbl2DH5TotalHECOKTitle = new System.Windows.Forms.Label();
            this.lbl2DH5TotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotalCRCOKTitle = new System.Windows.Forms.Label();
            this.lbl2DH5TotalPacketTypeOKTitle = new System.Windows.Forms.Label();
            this.lbl2DH5BERPercentValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotalPayloadOKTitle = new System.Windows.Forms.Label();
            this.lbl2DH5BERPercentTitle = new System.Windows.Forms.Label();
            this.lbl2DH5TotalHECOKValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotalPayloadOKValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotalCRCOKValue = new System.Windows.Forms.Label();
            this.lbl2DH5TotalPacketTypeOKValue = new System.Windows.Forms.Label();
            this.groupBoxDH5 = new System.Windows.Forms.GroupBox();
            this.lblDH5TotalAccessCodeOKValue = new System.Windows.Forms.Label();
            this.lblDH5TotaPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lblDH5TotalAccessCodeOKTitle = new System.Windows.Forms.Label();
            this.lblDH5TotalHECOKTitle = new System.Windows.Forms.Label();
            this.lblDH5TotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.lblDH5TotalCRCOKTitle = new System.Windows.Forms.Label();
            this.lblDH5TotalPacketTypeOKTitle = new System.Windows.Forms.Label();
            this.lblDH5BERPercentValue = new System.Windows.Forms.Label();
            this.lblDH5TotalPayloadOKTitle = new System.Windows.Forms.Label();
            this.lblDH5BERPercentTitle = new System.Windows.Forms.Label();
            this.lblDH5TotalHECOKValue = new System.Windows.Forms.Label();
            this.lblDH5TotalPayloadOKValue = new System.Windows.Forms.Label();
            this.lblDH5TotalCRCOKValue = new System.Windows.Forms.Label();
            this.lblDH5TotalPacketTypeOKValue = new System.Windows.Forms.Label();
            this.groupBoxDH1 = new System.Windows.Forms.GroupBox();
            this.lblDH1TotalAccessCodeOKValue = new System.Windows.Forms.Label();
            this.lblDH1TotalAccessCodeOKTitle = new System.Windows.Forms.Label();
            this.lblDH1TotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.lblDH1TotaPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lblDH1BERPercentValue = new System.Windows.Forms.Label();
            this.lblDH1BERPercentTitle = new System.Windows.Forms.Label();
            this.lblDH1TotalPayloadOKValue = new System.Windows.Forms.Label();
            this.lblDH1TotalPacketTypeOKValue = new System.Windows.Forms.Label();
            this.lblDH1TotalCRCOKValue = new System.Windows.Forms.Label();
            this.lblDH1TotalHECOKValue = new System.Windows.Forms.Label();
            this.lblDH1TotalPayloadOKTitle = new System.Windows.Forms.Label();
            this.lblDH1TotalPacketTypeOKTitle = new System.Windows.Forms.Label();
            this.lblDH1TotalCRCOKTitle = new System.Windows.Forms.Label();
            this.lblDH1TotalHECOKTitle = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTotalPacketAccessOKValue = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotalPacketAccessOKTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lblTotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.ListModegroupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxRXOnly = new System.Windows.Forms.GroupBox();
            this.labelRotationNumber = new System.Windows.Forms.Label();
            this.txtNumOfRotation = new System.Windows.Forms.TextBox();
            this.groupBoxTXOnly = new System.Windows.Forms.GroupBox();
            this.labelPacketsNumber = new System.Windows.Forms.Label();
            this.txtNumOfPacket = new System.Windows.Forms.TextBox();
            this.comboBoxSelectListMode = new System.Windows.Forms.ComboBox();
            this.labelListMode = new System.Windows.Forms.Label();
            this.cboPower = new System.Windows.Forms.ComboBox();
            this.labelPower = new System.Windows.Forms.Label();
            this.checkBoxNullPacket = new System.Windows.Forms.CheckBox();
            this.groupBoxCommon = new System.Windows.Forms.GroupBox();
            this.BREDRgroupBox = new System.Windows.Forms.GroupBox();
            this.BDAddressgroupBox = new System.Windows.Forms.GroupBox();
            this.labelBDAddress = new System.Windows.Forms.Label();
            this.txtBDAddress = new System.Windows.Forms.TextBox();
            this.labelLTAddress = new System.Windows.Forms.Label();
            this.txtLTAddress = new System.Windows.Forms.TextBox();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.labelChannel = new System.Windows.Forms.Label();
            this.groupBoxListModeTX = new System.Windows.Forms.GroupBox();
            this.labelListMode3 = new System.Windows.Forms.Label();
            this.labelListMode2 = new System.Windows.Forms.Label();
            this.labelListMode1 = new System.Windows.Forms.Label();
            this.bnRxStat = new System.Windows.Forms.Button();
            this.bnStop = new System.Windows.Forms.Button();
            this.bnListModeRx = new System.Windows.Forms.Button();
            this.bnListModeTx = new System.Windows.Forms.Button();
            this.groupBoxLE = new System.Windows.Forms.GroupBox();
            this.lblLETotalAccessCodeOKValue = new System.Windows.Forms.Label();
            this.lblLETotaPacketsReceivedTitle = new System.Windows.Forms.Label();
            this.lblLETotalAccessCodeOKTitle = new System.Windows.Forms.Label();
            this.lblLETotalHECOKTitle = new System.Windows.Forms.Label();
            this.lblLETotalPacketsReceivedValue = new System.Windows.Forms.Label();
            this.lblLETotalCRCOKTitle = new System.Windows.Forms.Label();
            this.lblLETotalPacketTypeOKTitle = new System.Windows.Forms.Label();
            this.lblLEPERPercentValue = new System.Windows.Forms.Label();
            this.lblLETotalPayloadOKTitle = new System.Windows.Forms.Label();
            this.lblLEPERPercentTitle = new System.Windows.Forms.Label();
            this.lblLETotalHECOKValue = new System.Windows.Forms.Label();
            this.lblLETotalPayloadOKValue = new System.Windows.Forms.Label();
            this.lblLETotalCRCOKValue = new System.Windows.Forms.Label();
            this.lblLETotalPacketTypeOKValue = new System.Windows.Forms.Label();
            this.gpBTTestTotalStats.SuspendLayout();
            this.groupBox3DH5.SuspendLayout();
            this.groupBox2DH5.SuspendLayout();
            this.groupBoxDH5.SuspendLayout();
            this.groupBoxDH1.SuspendLayout();
            this.ListModegroupBox.SuspendLayout();
            this.groupBoxRXOnly.SuspendLayout();
            this.groupBoxTXOnly.SuspendLayout();
            this.groupBoxCommon.SuspendLayout();
            this.BREDRgroupBox.SuspendLayout();
            this.BDAddressgroupBox.SuspendLayout();
            this.groupBoxListModeTX.SuspendLayout();
            this.groupBoxLE.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpBTTestTotalStats
            // 
            this.gpBTTestTotalStats.Controls.Add(this.groupBoxLE);
            this.gpBTTestTotalStats.Controls.Add(this.groupBox3DH5);
            this.gpBTTestTotalStats.Controls.Add(this.groupBox2DH5);
            this.gpBTTestTotalStats.Controls.Add(this.groupBoxDH5);
            this.gpBTTestTotalStats.Controls.Add(this.groupBoxDH1);
            this.gpBTTestTotalStats.Controls.Add(this.label9);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketAccessOKValue);
            this.gpBTTestTotalStats.Controls.Add(this.label4);
            this.gpBTTestTotalStats.Controls.Add(this.label3);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketAccessOKTitle);
            this.gpBTTestTotalStats.Controls.Add(this.label2);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketsReceivedTitle);
            this.gpBTTestTotalStats.Controls.Add(this.lblTotalPacketsReceivedValue);
            this.gpBTTestTotalStats.Enabled = false;
            this.gpBTTestTotalStats.Location = new System.Drawing.Point(74, 506);
            this.gpBTTestTotalStats.Name = "gpBTTestTotalStats";
            this.gpBTTestTotalStats.Size = new System.Drawing.Size(598, 585);
            this.gpBTTestTotalStats.TabIndex = 21;
            this.gpBTTestTotalStats.TabStop = false;
            this.gpBTTestTotalStats.Text = "BT Receiver Test Statistics";
            // 
            // groupBox3DH5
            // 
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalAccessCodeOKValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotaPacketsReceivedTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalAccessCodeOKTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalHECOKTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalPacketsReceivedValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalCRCOKTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalPacketTypeOKTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5BERPercentValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalPayloadOKTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5BERPercentTitle);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalHECOKValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalPayloadOKValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalCRCOKValue);
            this.groupBox3DH5.Controls.Add(this.lbl3DH5TotalPacketTypeOKValue);
            this.groupBox3DH5.Location = new System.Drawing.Point(6, 358);
            this.groupBox3DH5.Name = "groupBox3DH5";
            this.groupBox3DH5.Size = new System.Drawing.Size(586, 107);
            this.groupBox3DH5.TabIndex = 57;
            this.groupBox3DH5.TabStop = false;
            this.groupBox3DH5.Text = "3DH5";
            // 
            // lbl3DH5TotalAccessCodeOKValue
            // 
            this.lbl3DH5TotalAccessCodeOKValue.Location = new System.Drawing.Point(478, 16);
            this.lbl3DH5TotalAccessCodeOKValue.Name = "lbl3DH5TotalAccessCodeOKValue";
            this.lbl3DH5TotalAccessCodeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalAccessCodeOKValue.TabIndex = 101;
            this.lbl3DH5TotalAccessCodeOKValue.Text = "0000000";
            this.lbl3DH5TotalAccessCodeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotaPacketsReceivedTitle
            // 
            this.lbl3DH5TotaPacketsReceivedTitle.Location = new System.Drawing.Point(28, 16);
            this.lbl3DH5TotaPacketsReceivedTitle.Name = "lbl3DH5TotaPacketsReceivedTitle";
            this.lbl3DH5TotaPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotaPacketsReceivedTitle.TabIndex = 98;
            this.lbl3DH5TotaPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lbl3DH5TotalAccessCodeOKTitle
            // 
            this.lbl3DH5TotalAccessCodeOKTitle.Location = new System.Drawing.Point(328, 18);
            this.lbl3DH5TotalAccessCodeOKTitle.Name = "lbl3DH5TotalAccessCodeOKTitle";
            this.lbl3DH5TotalAccessCodeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotalAccessCodeOKTitle.TabIndex = 100;
            this.lbl3DH5TotalAccessCodeOKTitle.Text = "Total Access Code OK:";
            // 
            // lbl3DH5TotalHECOKTitle
            // 
            this.lbl3DH5TotalHECOKTitle.Location = new System.Drawing.Point(28, 38);
            this.lbl3DH5TotalHECOKTitle.Name = "lbl3DH5TotalHECOKTitle";
            this.lbl3DH5TotalHECOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotalHECOKTitle.TabIndex = 88;
            this.lbl3DH5TotalHECOKTitle.Text = "Total HEC OK:";
            // 
            // lbl3DH5TotalPacketsReceivedValue
            // 
            this.lbl3DH5TotalPacketsReceivedValue.Location = new System.Drawing.Point(180, 16);
            this.lbl3DH5TotalPacketsReceivedValue.Name = "lbl3DH5TotalPacketsReceivedValue";
            this.lbl3DH5TotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalPacketsReceivedValue.TabIndex = 99;
            this.lbl3DH5TotalPacketsReceivedValue.Text = "0000000";
            this.lbl3DH5TotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotalCRCOKTitle
            // 
            this.lbl3DH5TotalCRCOKTitle.Location = new System.Drawing.Point(28, 61);
            this.lbl3DH5TotalCRCOKTitle.Name = "lbl3DH5TotalCRCOKTitle";
            this.lbl3DH5TotalCRCOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotalCRCOKTitle.TabIndex = 89;
            this.lbl3DH5TotalCRCOKTitle.Text = "Total CRC OK:";
            // 
            // lbl3DH5TotalPacketTypeOKTitle
            // 
            this.lbl3DH5TotalPacketTypeOKTitle.Location = new System.Drawing.Point(328, 38);
            this.lbl3DH5TotalPacketTypeOKTitle.Name = "lbl3DH5TotalPacketTypeOKTitle";
            this.lbl3DH5TotalPacketTypeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotalPacketTypeOKTitle.TabIndex = 90;
            this.lbl3DH5TotalPacketTypeOKTitle.Text = "Total Packet Type OK:";
            // 
            // lbl3DH5BERPercentValue
            // 
            this.lbl3DH5BERPercentValue.Location = new System.Drawing.Point(180, 82);
            this.lbl3DH5BERPercentValue.Name = "lbl3DH5BERPercentValue";
            this.lbl3DH5BERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5BERPercentValue.TabIndex = 97;
            this.lbl3DH5BERPercentValue.Text = "0000000";
            this.lbl3DH5BERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotalPayloadOKTitle
            // 
            this.lbl3DH5TotalPayloadOKTitle.Location = new System.Drawing.Point(328, 59);
            this.lbl3DH5TotalPayloadOKTitle.Name = "lbl3DH5TotalPayloadOKTitle";
            this.lbl3DH5TotalPayloadOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5TotalPayloadOKTitle.TabIndex = 91;
            this.lbl3DH5TotalPayloadOKTitle.Text = "Total Payload OK:";
            // 
            // lbl3DH5BERPercentTitle
            // 
            this.lbl3DH5BERPercentTitle.Location = new System.Drawing.Point(28, 82);
            this.lbl3DH5BERPercentTitle.Name = "lbl3DH5BERPercentTitle";
            this.lbl3DH5BERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl3DH5BERPercentTitle.TabIndex = 96;
            this.lbl3DH5BERPercentTitle.Text = "Bit Error Rate  (BER%):";
            // 
            // lbl3DH5TotalHECOKValue
            // 
            this.lbl3DH5TotalHECOKValue.Location = new System.Drawing.Point(180, 38);
            this.lbl3DH5TotalHECOKValue.Name = "lbl3DH5TotalHECOKValue";
            this.lbl3DH5TotalHECOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalHECOKValue.TabIndex = 92;
            this.lbl3DH5TotalHECOKValue.Text = "0000000";
            this.lbl3DH5TotalHECOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotalPayloadOKValue
            // 
            this.lbl3DH5TotalPayloadOKValue.Location = new System.Drawing.Point(480, 59);
            this.lbl3DH5TotalPayloadOKValue.Name = "lbl3DH5TotalPayloadOKValue";
            this.lbl3DH5TotalPayloadOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalPayloadOKValue.TabIndex = 95;
            this.lbl3DH5TotalPayloadOKValue.Text = "0000000";
            this.lbl3DH5TotalPayloadOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotalCRCOKValue
            // 
            this.lbl3DH5TotalCRCOKValue.Location = new System.Drawing.Point(180, 61);
            this.lbl3DH5TotalCRCOKValue.Name = "lbl3DH5TotalCRCOKValue";
            this.lbl3DH5TotalCRCOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalCRCOKValue.TabIndex = 93;
            this.lbl3DH5TotalCRCOKValue.Text = "0000000";
            this.lbl3DH5TotalCRCOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3DH5TotalPacketTypeOKValue
            // 
            this.lbl3DH5TotalPacketTypeOKValue.Location = new System.Drawing.Point(478, 36);
            this.lbl3DH5TotalPacketTypeOKValue.Name = "lbl3DH5TotalPacketTypeOKValue";
            this.lbl3DH5TotalPacketTypeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl3DH5TotalPacketTypeOKValue.TabIndex = 94;
            this.lbl3DH5TotalPacketTypeOKValue.Text = "0000000";
            this.lbl3DH5TotalPacketTypeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2DH5
            // 
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalAccessCodeOKValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotaPacketsReceivedTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalAccessCodeOKTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalHECOKTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalPacketsReceivedValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalCRCOKTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalPacketTypeOKTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5BERPercentValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalPayloadOKTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5BERPercentTitle);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalHECOKValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalPayloadOKValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalCRCOKValue);
            this.groupBox2DH5.Controls.Add(this.lbl2DH5TotalPacketTypeOKValue);
            this.groupBox2DH5.Location = new System.Drawing.Point(6, 245);
            this.groupBox2DH5.Name = "groupBox2DH5";
            this.groupBox2DH5.Size = new System.Drawing.Size(586, 107);
            this.groupBox2DH5.TabIndex = 57;
            this.groupBox2DH5.TabStop = false;
            this.groupBox2DH5.Text = "2DH5";
            // 
            // lbl2DH5TotalAccessCodeOKValue
            // 
            this.lbl2DH5TotalAccessCodeOKValue.Location = new System.Drawing.Point(478, 16);
            this.lbl2DH5TotalAccessCodeOKValue.Name = "lbl2DH5TotalAccessCodeOKValue";
            this.lbl2DH5TotalAccessCodeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalAccessCodeOKValue.TabIndex = 87;
            this.lbl2DH5TotalAccessCodeOKValue.Text = "0000000";
            this.lbl2DH5TotalAccessCodeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotaPacketsReceivedTitle
            // 
            this.lbl2DH5TotaPacketsReceivedTitle.Location = new System.Drawing.Point(28, 16);
            this.lbl2DH5TotaPacketsReceivedTitle.Name = "lbl2DH5TotaPacketsReceivedTitle";
            this.lbl2DH5TotaPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotaPacketsReceivedTitle.TabIndex = 84;
            this.lbl2DH5TotaPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lbl2DH5TotalAccessCodeOKTitle
            // 
            this.lbl2DH5TotalAccessCodeOKTitle.Location = new System.Drawing.Point(328, 18);
            this.lbl2DH5TotalAccessCodeOKTitle.Name = "lbl2DH5TotalAccessCodeOKTitle";
            this.lbl2DH5TotalAccessCodeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotalAccessCodeOKTitle.TabIndex = 86;
            this.lbl2DH5TotalAccessCodeOKTitle.Text = "Total Access Code OK:";
            // 
            // lbl2DH5TotalHECOKTitle
            // 
            this.lbl2DH5TotalHECOKTitle.Location = new System.Drawing.Point(28, 38);
            this.lbl2DH5TotalHECOKTitle.Name = "lbl2DH5TotalHECOKTitle";
            this.lbl2DH5TotalHECOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotalHECOKTitle.TabIndex = 74;
            this.lbl2DH5TotalHECOKTitle.Text = "Total HEC OK:";
            // 
            // lbl2DH5TotalPacketsReceivedValue
            // 
            this.lbl2DH5TotalPacketsReceivedValue.Location = new System.Drawing.Point(180, 16);
            this.lbl2DH5TotalPacketsReceivedValue.Name = "lbl2DH5TotalPacketsReceivedValue";
            this.lbl2DH5TotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalPacketsReceivedValue.TabIndex = 85;
            this.lbl2DH5TotalPacketsReceivedValue.Text = "0000000";
            this.lbl2DH5TotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotalCRCOKTitle
            // 
            this.lbl2DH5TotalCRCOKTitle.Location = new System.Drawing.Point(28, 61);
            this.lbl2DH5TotalCRCOKTitle.Name = "lbl2DH5TotalCRCOKTitle";
            this.lbl2DH5TotalCRCOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotalCRCOKTitle.TabIndex = 75;
            this.lbl2DH5TotalCRCOKTitle.Text = "Total CRC OK:";
            // 
            // lbl2DH5TotalPacketTypeOKTitle
            // 
            this.lbl2DH5TotalPacketTypeOKTitle.Location = new System.Drawing.Point(328, 38);
            this.lbl2DH5TotalPacketTypeOKTitle.Name = "lbl2DH5TotalPacketTypeOKTitle";
            this.lbl2DH5TotalPacketTypeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotalPacketTypeOKTitle.TabIndex = 76;
            this.lbl2DH5TotalPacketTypeOKTitle.Text = "Total Packet Type OK:";
            // 
            // lbl2DH5BERPercentValue
            // 
            this.lbl2DH5BERPercentValue.Location = new System.Drawing.Point(180, 82);
            this.lbl2DH5BERPercentValue.Name = "lbl2DH5BERPercentValue";
            this.lbl2DH5BERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5BERPercentValue.TabIndex = 83;
            this.lbl2DH5BERPercentValue.Text = "0000000";
            this.lbl2DH5BERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotalPayloadOKTitle
            // 
            this.lbl2DH5TotalPayloadOKTitle.Location = new System.Drawing.Point(328, 59);
            this.lbl2DH5TotalPayloadOKTitle.Name = "lbl2DH5TotalPayloadOKTitle";
            this.lbl2DH5TotalPayloadOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5TotalPayloadOKTitle.TabIndex = 77;
            this.lbl2DH5TotalPayloadOKTitle.Text = "Total Payload OK:";
            // 
            // lbl2DH5BERPercentTitle
            // 
            this.lbl2DH5BERPercentTitle.Location = new System.Drawing.Point(28, 82);
            this.lbl2DH5BERPercentTitle.Name = "lbl2DH5BERPercentTitle";
            this.lbl2DH5BERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lbl2DH5BERPercentTitle.TabIndex = 82;
            this.lbl2DH5BERPercentTitle.Text = "Bit Error Rate  (BER%):";
            // 
            // lbl2DH5TotalHECOKValue
            // 
            this.lbl2DH5TotalHECOKValue.Location = new System.Drawing.Point(180, 38);
            this.lbl2DH5TotalHECOKValue.Name = "lbl2DH5TotalHECOKValue";
            this.lbl2DH5TotalHECOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalHECOKValue.TabIndex = 78;
            this.lbl2DH5TotalHECOKValue.Text = "0000000";
            this.lbl2DH5TotalHECOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotalPayloadOKValue
            // 
            this.lbl2DH5TotalPayloadOKValue.Location = new System.Drawing.Point(480, 59);
            this.lbl2DH5TotalPayloadOKValue.Name = "lbl2DH5TotalPayloadOKValue";
            this.lbl2DH5TotalPayloadOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalPayloadOKValue.TabIndex = 81;
            this.lbl2DH5TotalPayloadOKValue.Text = "0000000";
            this.lbl2DH5TotalPayloadOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotalCRCOKValue
            // 
            this.lbl2DH5TotalCRCOKValue.Location = new System.Drawing.Point(180, 61);
            this.lbl2DH5TotalCRCOKValue.Name = "lbl2DH5TotalCRCOKValue";
            this.lbl2DH5TotalCRCOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalCRCOKValue.TabIndex = 79;
            this.lbl2DH5TotalCRCOKValue.Text = "0000000";
            this.lbl2DH5TotalCRCOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2DH5TotalPacketTypeOKValue
            // 
            this.lbl2DH5TotalPacketTypeOKValue.Location = new System.Drawing.Point(478, 36);
            this.lbl2DH5TotalPacketTypeOKValue.Name = "lbl2DH5TotalPacketTypeOKValue";
            this.lbl2DH5TotalPacketTypeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lbl2DH5TotalPacketTypeOKValue.TabIndex = 80;
            this.lbl2DH5TotalPacketTypeOKValue.Text = "0000000";
            this.lbl2DH5TotalPacketTypeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxDH5
            // 
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalAccessCodeOKValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotaPacketsReceivedTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalAccessCodeOKTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalHECOKTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalPacketsReceivedValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalCRCOKTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalPacketTypeOKTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5BERPercentValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalPayloadOKTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5BERPercentTitle);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalHECOKValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalPayloadOKValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalCRCOKValue);
            this.groupBoxDH5.Controls.Add(this.lblDH5TotalPacketTypeOKValue);
            this.groupBoxDH5.Location = new System.Drawing.Point(6, 132);
            this.groupBoxDH5.Name = "groupBoxDH5";
            this.groupBoxDH5.Size = new System.Drawing.Size(586, 107);
            this.groupBoxDH5.TabIndex = 56;
            this.groupBoxDH5.TabStop = false;
            this.groupBoxDH5.Text = "DH5";
            // 
            // lblDH5TotalAccessCodeOKValue
            // 
            this.lblDH5TotalAccessCodeOKValue.Location = new System.Drawing.Point(478, 16);
            this.lblDH5TotalAccessCodeOKValue.Name = "lblDH5TotalAccessCodeOKValue";
            this.lblDH5TotalAccessCodeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalAccessCodeOKValue.TabIndex = 73;
            this.lblDH5TotalAccessCodeOKValue.Text = "0000000";
            this.lblDH5TotalAccessCodeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotaPacketsReceivedTitle
            // 
            this.lblDH5TotaPacketsReceivedTitle.Location = new System.Drawing.Point(28, 16);
            this.lblDH5TotaPacketsReceivedTitle.Name = "lblDH5TotaPacketsReceivedTitle";
            this.lblDH5TotaPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotaPacketsReceivedTitle.TabIndex = 70;
            this.lblDH5TotaPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lblDH5TotalAccessCodeOKTitle
            // 
            this.lblDH5TotalAccessCodeOKTitle.Location = new System.Drawing.Point(328, 18);
            this.lblDH5TotalAccessCodeOKTitle.Name = "lblDH5TotalAccessCodeOKTitle";
            this.lblDH5TotalAccessCodeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotalAccessCodeOKTitle.TabIndex = 72;
            this.lblDH5TotalAccessCodeOKTitle.Text = "Total Access Code OK:";
            // 
            // lblDH5TotalHECOKTitle
            // 
            this.lblDH5TotalHECOKTitle.Location = new System.Drawing.Point(28, 38);
            this.lblDH5TotalHECOKTitle.Name = "lblDH5TotalHECOKTitle";
            this.lblDH5TotalHECOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotalHECOKTitle.TabIndex = 60;
            this.lblDH5TotalHECOKTitle.Text = "Total HEC OK:";
            // 
            // lblDH5TotalPacketsReceivedValue
            // 
            this.lblDH5TotalPacketsReceivedValue.Location = new System.Drawing.Point(180, 16);
            this.lblDH5TotalPacketsReceivedValue.Name = "lblDH5TotalPacketsReceivedValue";
            this.lblDH5TotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalPacketsReceivedValue.TabIndex = 71;
            this.lblDH5TotalPacketsReceivedValue.Text = "0000000";
            this.lblDH5TotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotalCRCOKTitle
            // 
            this.lblDH5TotalCRCOKTitle.Location = new System.Drawing.Point(28, 61);
            this.lblDH5TotalCRCOKTitle.Name = "lblDH5TotalCRCOKTitle";
            this.lblDH5TotalCRCOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotalCRCOKTitle.TabIndex = 61;
            this.lblDH5TotalCRCOKTitle.Text = "Total CRC OK:";
            // 
            // lblDH5TotalPacketTypeOKTitle
            // 
            this.lblDH5TotalPacketTypeOKTitle.Location = new System.Drawing.Point(328, 38);
            this.lblDH5TotalPacketTypeOKTitle.Name = "lblDH5TotalPacketTypeOKTitle";
            this.lblDH5TotalPacketTypeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotalPacketTypeOKTitle.TabIndex = 62;
            this.lblDH5TotalPacketTypeOKTitle.Text = "Total Packet Type OK:";
            // 
            // lblDH5BERPercentValue
            // 
            this.lblDH5BERPercentValue.Location = new System.Drawing.Point(180, 82);
            this.lblDH5BERPercentValue.Name = "lblDH5BERPercentValue";
            this.lblDH5BERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5BERPercentValue.TabIndex = 69;
            this.lblDH5BERPercentValue.Text = "0000000";
            this.lblDH5BERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotalPayloadOKTitle
            // 
            this.lblDH5TotalPayloadOKTitle.Location = new System.Drawing.Point(328, 59);
            this.lblDH5TotalPayloadOKTitle.Name = "lblDH5TotalPayloadOKTitle";
            this.lblDH5TotalPayloadOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5TotalPayloadOKTitle.TabIndex = 63;
            this.lblDH5TotalPayloadOKTitle.Text = "Total Payload OK:";
            // 
            // lblDH5BERPercentTitle
            // 
            this.lblDH5BERPercentTitle.Location = new System.Drawing.Point(28, 82);
            this.lblDH5BERPercentTitle.Name = "lblDH5BERPercentTitle";
            this.lblDH5BERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH5BERPercentTitle.TabIndex = 68;
            this.lblDH5BERPercentTitle.Text = "Bit Error Rate  (BER%):";
            // 
            // lblDH5TotalHECOKValue
            // 
            this.lblDH5TotalHECOKValue.Location = new System.Drawing.Point(180, 38);
            this.lblDH5TotalHECOKValue.Name = "lblDH5TotalHECOKValue";
            this.lblDH5TotalHECOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalHECOKValue.TabIndex = 64;
            this.lblDH5TotalHECOKValue.Text = "0000000";
            this.lblDH5TotalHECOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotalPayloadOKValue
            // 
            this.lblDH5TotalPayloadOKValue.Location = new System.Drawing.Point(480, 59);
            this.lblDH5TotalPayloadOKValue.Name = "lblDH5TotalPayloadOKValue";
            this.lblDH5TotalPayloadOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalPayloadOKValue.TabIndex = 67;
            this.lblDH5TotalPayloadOKValue.Text = "0000000";
            this.lblDH5TotalPayloadOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotalCRCOKValue
            // 
            this.lblDH5TotalCRCOKValue.Location = new System.Drawing.Point(180, 61);
            this.lblDH5TotalCRCOKValue.Name = "lblDH5TotalCRCOKValue";
            this.lblDH5TotalCRCOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalCRCOKValue.TabIndex = 65;
            this.lblDH5TotalCRCOKValue.Text = "0000000";
            this.lblDH5TotalCRCOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH5TotalPacketTypeOKValue
            // 
            this.lblDH5TotalPacketTypeOKValue.Location = new System.Drawing.Point(478, 36);
            this.lblDH5TotalPacketTypeOKValue.Name = "lblDH5TotalPacketTypeOKValue";
            this.lblDH5TotalPacketTypeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH5TotalPacketTypeOKValue.TabIndex = 66;
            this.lblDH5TotalPacketTypeOKValue.Text = "0000000";
            this.lblDH5TotalPacketTypeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxDH1
            // 
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalAccessCodeOKValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalAccessCodeOKTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalPacketsReceivedValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotaPacketsReceivedTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1BERPercentValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1BERPercentTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalPayloadOKValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalPacketTypeOKValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalCRCOKValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalHECOKValue);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalPayloadOKTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalPacketTypeOKTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalCRCOKTitle);
            this.groupBoxDH1.Controls.Add(this.lblDH1TotalHECOKTitle);
            this.groupBoxDH1.Location = new System.Drawing.Point(6, 19);
            this.groupBoxDH1.Name = "groupBoxDH1";
            this.groupBoxDH1.Size = new System.Drawing.Size(586, 107);
            this.groupBoxDH1.TabIndex = 46;
            this.groupBoxDH1.TabStop = false;
            this.groupBoxDH1.Text = "DH1";
            // 
            // lblDH1TotalAccessCodeOKValue
            // 
            this.lblDH1TotalAccessCodeOKValue.Location = new System.Drawing.Point(478, 16);
            this.lblDH1TotalAccessCodeOKValue.Name = "lblDH1TotalAccessCodeOKValue";
            this.lblDH1TotalAccessCodeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalAccessCodeOKValue.TabIndex = 59;
            this.lblDH1TotalAccessCodeOKValue.Text = "0000000";
            this.lblDH1TotalAccessCodeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotalAccessCodeOKTitle
            // 
            this.lblDH1TotalAccessCodeOKTitle.Location = new System.Drawing.Point(328, 18);
            this.lblDH1TotalAccessCodeOKTitle.Name = "lblDH1TotalAccessCodeOKTitle";
            this.lblDH1TotalAccessCodeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotalAccessCodeOKTitle.TabIndex = 58;
            this.lblDH1TotalAccessCodeOKTitle.Text = "Total Access Code OK:";
            // 
            // lblDH1TotalPacketsReceivedValue
            // 
            this.lblDH1TotalPacketsReceivedValue.Location = new System.Drawing.Point(180, 16);
            this.lblDH1TotalPacketsReceivedValue.Name = "lblDH1TotalPacketsReceivedValue";
            this.lblDH1TotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalPacketsReceivedValue.TabIndex = 57;
            this.lblDH1TotalPacketsReceivedValue.Text = "0000000";
            this.lblDH1TotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotaPacketsReceivedTitle
            // 
            this.lblDH1TotaPacketsReceivedTitle.Location = new System.Drawing.Point(28, 16);
            this.lblDH1TotaPacketsReceivedTitle.Name = "lblDH1TotaPacketsReceivedTitle";
            this.lblDH1TotaPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotaPacketsReceivedTitle.TabIndex = 56;
            this.lblDH1TotaPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lblDH1BERPercentValue
            // 
            this.lblDH1BERPercentValue.Location = new System.Drawing.Point(180, 82);
            this.lblDH1BERPercentValue.Name = "lblDH1BERPercentValue";
            this.lblDH1BERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1BERPercentValue.TabIndex = 55;
            this.lblDH1BERPercentValue.Text = "0000000";
            this.lblDH1BERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1BERPercentTitle
            // 
            this.lblDH1BERPercentTitle.Location = new System.Drawing.Point(28, 82);
            this.lblDH1BERPercentTitle.Name = "lblDH1BERPercentTitle";
            this.lblDH1BERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1BERPercentTitle.TabIndex = 54;
            this.lblDH1BERPercentTitle.Text = "Bit Error Rate  (BER%):";
            // 
            // lblDH1TotalPayloadOKValue
            // 
            this.lblDH1TotalPayloadOKValue.Location = new System.Drawing.Point(480, 59);
            this.lblDH1TotalPayloadOKValue.Name = "lblDH1TotalPayloadOKValue";
            this.lblDH1TotalPayloadOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalPayloadOKValue.TabIndex = 53;
            this.lblDH1TotalPayloadOKValue.Text = "0000000";
            this.lblDH1TotalPayloadOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotalPacketTypeOKValue
            // 
            this.lblDH1TotalPacketTypeOKValue.Location = new System.Drawing.Point(478, 36);
            this.lblDH1TotalPacketTypeOKValue.Name = "lblDH1TotalPacketTypeOKValue";
            this.lblDH1TotalPacketTypeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalPacketTypeOKValue.TabIndex = 52;
            this.lblDH1TotalPacketTypeOKValue.Text = "0000000";
            this.lblDH1TotalPacketTypeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotalCRCOKValue
            // 
            this.lblDH1TotalCRCOKValue.Location = new System.Drawing.Point(180, 61);
            this.lblDH1TotalCRCOKValue.Name = "lblDH1TotalCRCOKValue";
            this.lblDH1TotalCRCOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalCRCOKValue.TabIndex = 51;
            this.lblDH1TotalCRCOKValue.Text = "0000000";
            this.lblDH1TotalCRCOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotalHECOKValue
            // 
            this.lblDH1TotalHECOKValue.Location = new System.Drawing.Point(180, 38);
            this.lblDH1TotalHECOKValue.Name = "lblDH1TotalHECOKValue";
            this.lblDH1TotalHECOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblDH1TotalHECOKValue.TabIndex = 50;
            this.lblDH1TotalHECOKValue.Text = "0000000";
            this.lblDH1TotalHECOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDH1TotalPayloadOKTitle
            // 
            this.lblDH1TotalPayloadOKTitle.Location = new System.Drawing.Point(328, 59);
            this.lblDH1TotalPayloadOKTitle.Name = "lblDH1TotalPayloadOKTitle";
            this.lblDH1TotalPayloadOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotalPayloadOKTitle.TabIndex = 49;
            this.lblDH1TotalPayloadOKTitle.Text = "Total Payload OK:";
            // 
            // lblDH1TotalPacketTypeOKTitle
            // 
            this.lblDH1TotalPacketTypeOKTitle.Location = new System.Drawing.Point(328, 38);
            this.lblDH1TotalPacketTypeOKTitle.Name = "lblDH1TotalPacketTypeOKTitle";
            this.lblDH1TotalPacketTypeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotalPacketTypeOKTitle.TabIndex = 48;
            this.lblDH1TotalPacketTypeOKTitle.Text = "Total Packet Type OK:";
            // 
            // lblDH1TotalCRCOKTitle
            // 
            this.lblDH1TotalCRCOKTitle.Location = new System.Drawing.Point(28, 61);
            this.lblDH1TotalCRCOKTitle.Name = "lblDH1TotalCRCOKTitle";
            this.lblDH1TotalCRCOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotalCRCOKTitle.TabIndex = 47;
            this.lblDH1TotalCRCOKTitle.Text = "Total CRC OK:";
            // 
            // lblDH1TotalHECOKTitle
            // 
            this.lblDH1TotalHECOKTitle.Location = new System.Drawing.Point(28, 38);
            this.lblDH1TotalHECOKTitle.Name = "lblDH1TotalHECOKTitle";
            this.lblDH1TotalHECOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblDH1TotalHECOKTitle.TabIndex = 46;
            this.lblDH1TotalHECOKTitle.Text = "Total HEC OK:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(484, -22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 39;
            this.label9.Text = "0000000";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPacketAccessOKValue
            // 
            this.lblTotalPacketAccessOKValue.Location = new System.Drawing.Point(484, -22);
            this.lblTotalPacketAccessOKValue.Name = "lblTotalPacketAccessOKValue";
            this.lblTotalPacketAccessOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketAccessOKValue.TabIndex = 39;
            this.lblTotalPacketAccessOKValue.Text = "0000000";
            this.lblTotalPacketAccessOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(332, -22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 16);
            this.label4.TabIndex = 33;
            this.label4.Text = "Total Packet Access OK:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(34, -22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 32;
            this.label3.Text = "Total Packets Received:";
            // 
            // lblTotalPacketAccessOKTitle
            // 
            this.lblTotalPacketAccessOKTitle.Location = new System.Drawing.Point(332, -22);
            this.lblTotalPacketAccessOKTitle.Name = "lblTotalPacketAccessOKTitle";
            this.lblTotalPacketAccessOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketAccessOKTitle.TabIndex = 33;
            this.lblTotalPacketAccessOKTitle.Text = "Total Packet Access OK:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(186, -22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "0000000";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPacketsReceivedTitle
            // 
            this.lblTotalPacketsReceivedTitle.Location = new System.Drawing.Point(34, -22);
            this.lblTotalPacketsReceivedTitle.Name = "lblTotalPacketsReceivedTitle";
            this.lblTotalPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTotalPacketsReceivedTitle.TabIndex = 32;
            this.lblTotalPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lblTotalPacketsReceivedValue
            // 
            this.lblTotalPacketsReceivedValue.Location = new System.Drawing.Point(186, -22);
            this.lblTotalPacketsReceivedValue.Name = "lblTotalPacketsReceivedValue";
            this.lblTotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lblTotalPacketsReceivedValue.TabIndex = 38;
            this.lblTotalPacketsReceivedValue.Text = "0000000";
            this.lblTotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ListModegroupBox
            // 
            this.ListModegroupBox.Controls.Add(this.groupBoxRXOnly);
            this.ListModegroupBox.Controls.Add(this.groupBoxTXOnly);
            this.ListModegroupBox.Controls.Add(this.groupBoxCommon);
            this.ListModegroupBox.Controls.Add(this.groupBoxListModeTX);
            this.ListModegroupBox.Controls.Add(this.bnRxStat);
            this.ListModegroupBox.Controls.Add(this.bnStop);
            this.ListModegroupBox.Controls.Add(this.bnListModeRx);
            this.ListModegroupBox.Controls.Add(this.bnListModeTx);
            this.ListModegroupBox.Location = new System.Drawing.Point(74, 11);
            this.ListModegroupBox.Name = "ListModegroupBox";
            this.ListModegroupBox.Size = new System.Drawing.Size(598, 489);
            this.ListModegroupBox.TabIndex = 0;
            this.ListModegroupBox.TabStop = false;
            this.ListModegroupBox.Text = "List Mode Settings";
            // 
            // groupBoxRXOnly
            // 
            this.groupBoxRXOnly.Controls.Add(this.labelRotationNumber);
            this.groupBoxRXOnly.Controls.Add(this.txtNumOfRotation);
            this.groupBoxRXOnly.Location = new System.Drawing.Point(299, 344);
            this.groupBoxRXOnly.Name = "groupBoxRXOnly";
            this.groupBoxRXOnly.Size = new System.Drawing.Size(276, 62);
            this.groupBoxRXOnly.TabIndex = 47;
            this.groupBoxRXOnly.TabStop = false;
            this.groupBoxRXOnly.Text = "RX Only Settings";
            // 
            // labelRotationNumber
            // 
            this.labelRotationNumber.Location = new System.Drawing.Point(6, 25);
            this.labelRotationNumber.Name = "labelRotationNumber";
            this.labelRotationNumber.Size = new System.Drawing.Size(141, 19);
            this.labelRotationNumber.TabIndex = 40;
            this.labelRotationNumber.Text = "Number of rotation for RX";
            // 
            // txtNumOfRotation
            // 
            this.txtNumOfRotation.Location = new System.Drawing.Point(153, 25);
            this.txtNumOfRotation.Name = "txtNumOfRotation";
            this.txtNumOfRotation.Size = new System.Drawing.Size(100, 20);
            this.txtNumOfRotation.TabIndex = 39;
            this.txtNumOfRotation.Text = "100";
            // 
            // groupBoxTXOnly
            // 
            this.groupBoxTXOnly.Controls.Add(this.labelPacketsNumber);
            this.groupBoxTXOnly.Controls.Add(this.txtNumOfPacket);
            this.groupBoxTXOnly.Controls.Add(this.comboBoxSelectListMode);
            this.groupBoxTXOnly.Controls.Add(this.labelListMode);
            this.groupBoxTXOnly.Controls.Add(this.cboPower);
            this.groupBoxTXOnly.Controls.Add(this.labelPower);
            this.groupBoxTXOnly.Controls.Add(this.checkBoxNullPacket);
            this.groupBoxTXOnly.Location = new System.Drawing.Point(298, 157);
            this.groupBoxTXOnly.Name = "groupBoxTXOnly";
            this.groupBoxTXOnly.Size = new System.Drawing.Size(277, 171);
            this.groupBoxTXOnly.TabIndex = 46;
            this.groupBoxTXOnly.TabStop = false;
            this.groupBoxTXOnly.Text = "TX Only Settings";
            // 
            // labelPacketsNumber
            // 
            this.labelPacketsNumber.Location = new System.Drawing.Point(10, 136);
            this.labelPacketsNumber.Name = "labelPacketsNumber";
            this.labelPacketsNumber.Size = new System.Drawing.Size(118, 32);
            this.labelPacketsNumber.TabIndex = 40;
            this.labelPacketsNumber.Text = "Packets number of each modulaton for TX";
            // 
            // txtNumOfPacket
            // 
            this.txtNumOfPacket.Location = new System.Drawing.Point(154, 136);
            this.txtNumOfPacket.Name = "txtNumOfPacket";
            this.txtNumOfPacket.Size = new System.Drawing.Size(100, 20);
            this.txtNumOfPacket.TabIndex = 39;
            this.txtNumOfPacket.Text = "1";
            // 
            // comboBoxSelectListMode
            // 
            this.comboBoxSelectListMode.AutoCompleteCustomSource.AddRange(new string[] {
            "QCA6174/WCN2243/36xx",
            "AR3002"});
            this.comboBoxSelectListMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectListMode.FormattingEnabled = true;
            this.comboBoxSelectListMode.Location = new System.Drawing.Point(154, 28);
            this.comboBoxSelectListMode.Name = "comboBoxSelectListMode";
            this.comboBoxSelectListMode.Size = new System.Drawing.Size(117, 21);
            this.comboBoxSelectListMode.TabIndex = 26;
            // 
            // labelListMode
            // 
            this.labelListMode.AutoSize = true;
            this.labelListMode.Location = new System.Drawing.Point(10, 31);
            this.labelListMode.Name = "labelListMode";
            this.labelListMode.Size = new System.Drawing.Size(100, 13);
            this.labelListMode.TabIndex = 2;
            this.labelListMode.Text = "Mode Option for TX";
            // 
            // cboPower
            // 
            this.cboPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPower.Location = new System.Drawing.Point(154, 77);
            this.cboPower.Name = "cboPower";
            this.cboPower.Size = new System.Drawing.Size(104, 21);
            this.cboPower.TabIndex = 36;
            // 
            // labelPower
            // 
            this.labelPower.Location = new System.Drawing.Point(10, 80);
            this.labelPower.Name = "labelPower";
            this.labelPower.Size = new System.Drawing.Size(88, 23);
            this.labelPower.TabIndex = 35;
            this.labelPower.Text = "Power";
            // 
            // checkBoxNullPacket
            // 
            this.checkBoxNullPacket.AutoSize = true;
            this.checkBoxNullPacket.Location = new System.Drawing.Point(13, 111);
            this.checkBoxNullPacket.Name = "checkBoxNullPacket";
            this.checkBoxNullPacket.Size = new System.Drawing.Size(117, 17);
            this.checkBoxNullPacket.TabIndex = 27;
            this.checkBoxNullPacket.Text = "Enable Null Packet";
            this.checkBoxNullPacket.UseVisualStyleBackColor = true;
            // 
            // groupBoxCommon
            // 
            this.groupBoxCommon.Controls.Add(this.BREDRgroupBox);
            this.groupBoxCommon.Controls.Add(this.txtChannel);
            this.groupBoxCommon.Controls.Add(this.labelChannel);
            this.groupBoxCommon.Location = new System.Drawing.Point(35, 157);
            this.groupBoxCommon.Name = "groupBoxCommon";
            this.groupBoxCommon.Size = new System.Drawing.Size(257, 249);
            this.groupBoxCommon.TabIndex = 45;
            this.groupBoxCommon.TabStop = false;
            this.groupBoxCommon.Text = "Common Settings";
            // 
            // BREDRgroupBox
            // 
            this.BREDRgroupBox.Controls.Add(this.BDAddressgroupBox);
            this.BREDRgroupBox.Location = new System.Drawing.Point(9, 19);
            this.BREDRgroupBox.Name = "BREDRgroupBox";
            this.BREDRgroupBox.Size = new System.Drawing.Size(238, 162);
            this.BREDRgroupBox.TabIndex = 1;
            this.BREDRgroupBox.TabStop = false;
            this.BREDRgroupBox.Text = "BR/EDR Settings";
            // 
            // BDAddressgroupBox
            // 
            this.BDAddressgroupBox.Controls.Add(this.labelBDAddress);
            this.BDAddressgroupBox.Controls.Add(this.txtBDAddress);
            this.BDAddressgroupBox.Controls.Add(this.labelLTAddress);
            this.BDAddressgroupBox.Controls.Add(this.txtLTAddress);
            this.BDAddressgroupBox.Location = new System.Drawing.Point(6, 19);
            this.BDAddressgroupBox.Name = "BDAddressgroupBox";
            this.BDAddressgroupBox.Size = new System.Drawing.Size(208, 115);
            this.BDAddressgroupBox.TabIndex = 0;
            this.BDAddressgroupBox.TabStop = false;
            this.BDAddressgroupBox.Text = "Test BD Address (Hex: MSB->LSB)";
            // 
            // labelBDAddress
            // 
            this.labelBDAddress.Location = new System.Drawing.Point(6, 42);
            this.labelBDAddress.Name = "labelBDAddress";
            this.labelBDAddress.Size = new System.Drawing.Size(176, 23);
            this.labelBDAddress.TabIndex = 11;
            this.labelBDAddress.Text = "6 Space separated values";
            // 
            // txtBDAddress
            // 
            this.txtBDAddress.Location = new System.Drawing.Point(6, 19);
            this.txtBDAddress.Name = "txtBDAddress";
            this.txtBDAddress.Size = new System.Drawing.Size(168, 20);
            this.txtBDAddress.TabIndex = 7;
            this.txtBDAddress.Text = "bd 35 9c bd 35 9c";
            // 
            // labelLTAddress
            // 
            this.labelLTAddress.Location = new System.Drawing.Point(120, 79);
            this.labelLTAddress.Name = "labelLTAddress";
            this.labelLTAddress.Size = new System.Drawing.Size(62, 20);
            this.labelLTAddress.TabIndex = 28;
            this.labelLTAddress.Text = "LT Address";
            // 
            // txtLTAddress
            // 
            this.txtLTAddress.Location = new System.Drawing.Point(6, 79);
            this.txtLTAddress.Name = "txtLTAddress";
            this.txtLTAddress.Size = new System.Drawing.Size(100, 20);
            this.txtLTAddress.TabIndex = 27;
            this.txtLTAddress.Text = "0";
            // 
            // txtChannel
            // 
            this.txtChannel.Location = new System.Drawing.Point(9, 212);
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.Size = new System.Drawing.Size(100, 20);
            this.txtChannel.TabIndex = 34;
            this.txtChannel.Text = "0";
            // 
            // labelChannel
            // 
            this.labelChannel.Location = new System.Drawing.Point(120, 212);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(111, 26);
            this.labelChannel.TabIndex = 37;
            this.labelChannel.Text = "Channel Number";
            // 
            // groupBoxListModeTX
            // 
            this.groupBoxListModeTX.Controls.Add(this.labelListMode3);
            this.groupBoxListModeTX.Controls.Add(this.labelListMode2);
            this.groupBoxListModeTX.Controls.Add(this.labelListMode1);
            this.groupBoxListModeTX.Location = new System.Drawing.Point(6, 19);
            this.groupBoxListModeTX.Name = "groupBoxListModeTX";
            this.groupBoxListModeTX.Size = new System.Drawing.Size(586, 131);
            this.groupBoxListModeTX.TabIndex = 44;
            this.groupBoxListModeTX.TabStop = false;
            this.groupBoxListModeTX.Text = "TX Mode Options";
            // 
            // labelListMode3
            // 
            this.labelListMode3.Location = new System.Drawing.Point(18, 102);
            this.labelListMode3.Name = "labelListMode3";
            this.labelListMode3.Size = new System.Drawing.Size(551, 27);
            this.labelListMode3.TabIndex = 8;
            this.labelListMode3.Text = "Mode3 Sequence Details: [LE] Null packet (optional)->LE (PN9)->LE (11110000) ->LE" +
                " (10101010)";
            // 
            // labelListMode2
            // 
            this.labelListMode2.Location = new System.Drawing.Point(18, 63);
            this.labelListMode2.Name = "labelListMode2";
            this.labelListMode2.Size = new System.Drawing.Size(551, 33);
            this.labelListMode2.TabIndex = 7;
            this.labelListMode2.Text = "Mode2 Sequence Details: [GFSK + EDR] Null packet (optional)->DH1 (PRBS9)->DH5 (PR" +
                "BS9)->DH5 (11110000)->DH5 (10101010)->2DH5 (PRBS9)->3DH5 (PRBS9)";
            // 
            // labelListMode1
            // 
            this.labelListMode1.Location = new System.Drawing.Point(18, 18);
            this.labelListMode1.Name = "labelListMode1";
            this.labelListMode1.Size = new System.Drawing.Size(551, 33);
            this.labelListMode1.TabIndex = 6;
            this.labelListMode1.Text = "Mode1 Sequence Details: [GFSK + EDR + LE] Null packet (optional)->DH1 (PRBS9)->DH" +
                "5 (PRBS9)->DH5 (11110000)->DH5 (10101010)->2DH5 (PRBS9)->3DH5 (PRBS9)->LE (PN9)-" +
                ">LE (11110000) ->LE (10101010)";
            // 
            // bnRxStat
            // 
            this.bnRxStat.Location = new System.Drawing.Point(442, 443);
            this.bnRxStat.Name = "bnRxStat";
            this.bnRxStat.Size = new System.Drawing.Size(107, 23);
            this.bnRxStat.TabIndex = 43;
            this.bnRxStat.Text = "Get Rx Stats";
            // 
            // bnStop
            // 
            this.bnStop.Location = new System.Drawing.Point(311, 443);
            this.bnStop.Name = "bnStop";
            this.bnStop.Size = new System.Drawing.Size(90, 23);
            this.bnStop.TabIndex = 42;
            this.bnStop.Text = "Stop";
            // 
            // bnListModeRx
            // 
            this.bnListModeRx.Location = new System.Drawing.Point(177, 443);
            this.bnListModeRx.Name = "bnListModeRx";
            this.bnListModeRx.Size = new System.Drawing.Size(90, 23);
            this.bnListModeRx.TabIndex = 41;
            this.bnListModeRx.Text = "Start RX";
            // 
            // bnListModeTx
            // 
            this.bnListModeTx.Location = new System.Drawing.Point(44, 443);
            this.bnListModeTx.Name = "bnListModeTx";
            this.bnListModeTx.Size = new System.Drawing.Size(90, 23);
            this.bnListModeTx.TabIndex = 40;
            this.bnListModeTx.Text = "Start TX";
            // 
            // groupBoxLE
            // 
            this.groupBoxLE.Controls.Add(this.lblLETotalAccessCodeOKValue);
            this.groupBoxLE.Controls.Add(this.lblLETotaPacketsReceivedTitle);
            this.groupBoxLE.Controls.Add(this.lblLETotalAccessCodeOKTitle);
            this.groupBoxLE.Controls.Add(this.lblLETotalHECOKTitle);
            this.groupBoxLE.Controls.Add(this.lblLETotalPacketsReceivedValue);
            this.groupBoxLE.Controls.Add(this.lblLETotalCRCOKTitle);
            this.groupBoxLE.Controls.Add(this.lblLETotalPacketTypeOKTitle);
            this.groupBoxLE.Controls.Add(this.lblLEPERPercentValue);
            this.groupBoxLE.Controls.Add(this.lblLETotalPayloadOKTitle);
            this.groupBoxLE.Controls.Add(this.lblLEPERPercentTitle);
            this.groupBoxLE.Controls.Add(this.lblLETotalHECOKValue);
            this.groupBoxLE.Controls.Add(this.lblLETotalPayloadOKValue);
            this.groupBoxLE.Controls.Add(this.lblLETotalCRCOKValue);
            this.groupBoxLE.Controls.Add(this.lblLETotalPacketTypeOKValue);
            this.groupBoxLE.Location = new System.Drawing.Point(6, 471);
            this.groupBoxLE.Name = "groupBoxLE";
            this.groupBoxLE.Size = new System.Drawing.Size(586, 104);
            this.groupBoxLE.TabIndex = 102;
            this.groupBoxLE.TabStop = false;
            this.groupBoxLE.Text = "LE";
            // 
            // lblLETotalAccessCodeOKValue
            // 
            this.lblLETotalAccessCodeOKValue.Location = new System.Drawing.Point(478, 16);
            this.lblLETotalAccessCodeOKValue.Name = "lblLETotalAccessCodeOKValue";
            this.lblLETotalAccessCodeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalAccessCodeOKValue.TabIndex = 101;
            this.lblLETotalAccessCodeOKValue.Text = "0000000";
            this.lblLETotalAccessCodeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotaPacketsReceivedTitle
            // 
            this.lblLETotaPacketsReceivedTitle.Location = new System.Drawing.Point(28, 16);
            this.lblLETotaPacketsReceivedTitle.Name = "lblLETotaPacketsReceivedTitle";
            this.lblLETotaPacketsReceivedTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotaPacketsReceivedTitle.TabIndex = 98;
            this.lblLETotaPacketsReceivedTitle.Text = "Total Packets Received:";
            // 
            // lblLETotalAccessCodeOKTitle
            // 
            this.lblLETotalAccessCodeOKTitle.Location = new System.Drawing.Point(328, 18);
            this.lblLETotalAccessCodeOKTitle.Name = "lblLETotalAccessCodeOKTitle";
            this.lblLETotalAccessCodeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotalAccessCodeOKTitle.TabIndex = 100;
            this.lblLETotalAccessCodeOKTitle.Text = "Total Access Code OK:";
            // 
            // lblLETotalHECOKTitle
            // 
            this.lblLETotalHECOKTitle.Location = new System.Drawing.Point(28, 38);
            this.lblLETotalHECOKTitle.Name = "lblLETotalHECOKTitle";
            this.lblLETotalHECOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotalHECOKTitle.TabIndex = 88;
            this.lblLETotalHECOKTitle.Text = "Total HEC OK:";
            // 
            // lblLETotalPacketsReceivedValue
            // 
            this.lblLETotalPacketsReceivedValue.Location = new System.Drawing.Point(180, 16);
            this.lblLETotalPacketsReceivedValue.Name = "lblLETotalPacketsReceivedValue";
            this.lblLETotalPacketsReceivedValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalPacketsReceivedValue.TabIndex = 99;
            this.lblLETotalPacketsReceivedValue.Text = "0000000";
            this.lblLETotalPacketsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotalCRCOKTitle
            // 
            this.lblLETotalCRCOKTitle.Location = new System.Drawing.Point(28, 61);
            this.lblLETotalCRCOKTitle.Name = "lblLETotalCRCOKTitle";
            this.lblLETotalCRCOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotalCRCOKTitle.TabIndex = 89;
            this.lblLETotalCRCOKTitle.Text = "Total CRC OK:";
            // 
            // lblLETotalPacketTypeOKTitle
            // 
            this.lblLETotalPacketTypeOKTitle.Location = new System.Drawing.Point(328, 38);
            this.lblLETotalPacketTypeOKTitle.Name = "lblLETotalPacketTypeOKTitle";
            this.lblLETotalPacketTypeOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotalPacketTypeOKTitle.TabIndex = 90;
            this.lblLETotalPacketTypeOKTitle.Text = "Total Packet Type OK:";
            // 
            // lblLEPERPercentValue
            // 
            this.lblLEPERPercentValue.Location = new System.Drawing.Point(180, 82);
            this.lblLEPERPercentValue.Name = "lblLEPERPercentValue";
            this.lblLEPERPercentValue.Size = new System.Drawing.Size(80, 16);
            this.lblLEPERPercentValue.TabIndex = 97;
            this.lblLEPERPercentValue.Text = "0000000";
            this.lblLEPERPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotalPayloadOKTitle
            // 
            this.lblLETotalPayloadOKTitle.Location = new System.Drawing.Point(328, 59);
            this.lblLETotalPayloadOKTitle.Name = "lblLETotalPayloadOKTitle";
            this.lblLETotalPayloadOKTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLETotalPayloadOKTitle.TabIndex = 91;
            this.lblLETotalPayloadOKTitle.Text = "Total Payload OK:";
            // 
            // lblLEPERPercentTitle
            // 
            this.lblLEPERPercentTitle.Location = new System.Drawing.Point(28, 82);
            this.lblLEPERPercentTitle.Name = "lblLEPERPercentTitle";
            this.lblLEPERPercentTitle.Size = new System.Drawing.Size(144, 16);
            this.lblLEPERPercentTitle.TabIndex = 96;
            this.lblLEPERPercentTitle.Text = "Packet Error Rate  (PER%):";
            // 
            // lblLETotalHECOKValue
            // 
            this.lblLETotalHECOKValue.Location = new System.Drawing.Point(180, 38);
            this.lblLETotalHECOKValue.Name = "lblLETotalHECOKValue";
            this.lblLETotalHECOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalHECOKValue.TabIndex = 92;
            this.lblLETotalHECOKValue.Text = "0000000";
            this.lblLETotalHECOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotalPayloadOKValue
            // 
            this.lblLETotalPayloadOKValue.Location = new System.Drawing.Point(480, 59);
            this.lblLETotalPayloadOKValue.Name = "lblLETotalPayloadOKValue";
            this.lblLETotalPayloadOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalPayloadOKValue.TabIndex = 95;
            this.lblLETotalPayloadOKValue.Text = "0000000";
            this.lblLETotalPayloadOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotalCRCOKValue
            // 
            this.lblLETotalCRCOKValue.Location = new System.Drawing.Point(180, 61);
            this.lblLETotalCRCOKValue.Name = "lblLETotalCRCOKValue";
            this.lblLETotalCRCOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalCRCOKValue.TabIndex = 93;
            this.lblLETotalCRCOKValue.Text = "0000000";
            this.lblLETotalCRCOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLETotalPacketTypeOKValue
            // 
            this.lblLETotalPacketTypeOKValue.Location = new System.Drawing.Point(478, 36);
            this.lblLETotalPacketTypeOKValue.Name = "lblLETotalPacketTypeOKValue";
            this.lblLETotalPacketTypeOKValue.Size = new System.Drawing.Size(80, 16);
            this.lblLETotalPacketTypeOKValue.TabIndex = 94;
            this.lblLETotalPacketTypeOKValue.Text = "0000000";
            this.lblLETotalPacketTypeOKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pageBluetoothListMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpBTTestTotalStats);
            this.Controls.Add(this.ListModegroupBox);
            this.Name = "pageBluetoothListMode";
            this.Size = new System.Drawing.Size(778, 1070);
            this.gpBTTestTotalStats.ResumeLayout(false);
            this.groupBox3DH5.ResumeLayout(false);
            this.groupBox2DH5.ResumeLayout(false);
            this.groupBoxDH5.ResumeLayout(false);
            this.groupBoxDH1.ResumeLayout(false);
            this.ListModegroupBox.ResumeLayout(false);
            this.groupBoxRXOnly.ResumeLayout(false);
            this.groupBoxRXOnly.PerformLayout();
            this.groupBoxTXOnly.ResumeLayout(false);
            this.groupBoxTXOnly.PerformLayout();
            this.groupBoxCommon.ResumeLayout(false);
            this.groupBoxCommon.PerformLayout();
            this.BREDRgroupBox.ResumeLayout(false);
            this.BDAddressgroupBox.ResumeLayout(false);
            this.BDAddressgroupBox.PerformLayout();
            this.groupBoxListModeTX.ResumeLayout(false);
            this.groupBoxLE.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Binds display text to values through CFtmDataPair pairs. The list mode combo gets Mode
        /// 1..3 with values 0..2, and the power combo gets 0..9 with values equal to their text.
        /// </summary>
        private void configureComboBoxValue()
        {
            ArrayList arrayList1 = new ArrayList();
            arrayList1.Add(new CFtmDataPair("Mode 1", (object)0));
            arrayList1.Add(new CFtmDataPair("Mode 2", (object)1));
            arrayList1.Add(new CFtmDataPair("Mode 3", (object)2));

            this.ComboDataBind(this.comboBoxSelectListMode, arrayList1);
            // Setting Text on a DropDownList combo selects the item with matching text, so Mode 1
            // (value 0) is the default.
            this.comboBoxSelectListMode.Text = "Mode 1";

            ArrayList arrayList2 = new ArrayList();
            arrayList2.Add(new CFtmDataPair("0", (object)0));
            arrayList2.Add(new CFtmDataPair("1", (object)1));
            arrayList2.Add(new CFtmDataPair("2", (object)2));
            arrayList2.Add(new CFtmDataPair("3", (object)3));
            arrayList2.Add(new CFtmDataPair("4", (object)4));
            arrayList2.Add(new CFtmDataPair("5", (object)5));
            arrayList2.Add(new CFtmDataPair("6", (object)6));
            arrayList2.Add(new CFtmDataPair("7", (object)7));
            arrayList2.Add(new CFtmDataPair("8", (object)8));
            arrayList2.Add(new CFtmDataPair("9", (object)9));
            this.ComboDataBind(this.cboPower, arrayList2);
            // Power defaults to the item "9", whose bound value is 9.
            this.cboPower.Text = "9";

        }

        /// <summary>
        /// Registers seven setting controls in ctrlTable keyed by each control's designer Name, so
        /// renaming a control in the designer changes its key.
        /// </summary>
        private void addCommonControls()
        {
            ctrlTable.Add(txtChannel.Name, txtChannel);
            ctrlTable.Add(txtNumOfPacket.Name, txtNumOfPacket);
            ctrlTable.Add(txtNumOfRotation.Name, txtNumOfRotation);
            ctrlTable.Add(checkBoxNullPacket.Name, checkBoxNullPacket);
            ctrlTable.Add(cboPower.Name, cboPower);

            ctrlTable.Add(txtBDAddress.Name, txtBDAddress);
            ctrlTable.Add(txtLTAddress.Name, txtLTAddress);
        }

        /// <summary>
        /// Builds the single action behind Start TX. The seven inputs are added in this sequence,
        /// each wrapping a control with the width it is converted to. Mode, channel, LT address,
        /// power and the null packet box become unsigned bytes, the packet count an unsigned short,
        /// and the BD address a string.
        /// </summary>
        private void configListModeTx()
        {
            ftmAction action = new ftmAction(this);
            ftmCtrlData force1 = new ftmCtrlData(comboBoxSelectListMode, FTMDATASIZE.FTM_UCHAR);
            // Despite its name, numOfRotation wraps the channel text box; the rotation box is not
            // a TX input.
            ftmCtrlData numOfRotation = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData txtBdAddr = new ftmCtrlData(txtBDAddress, FTMDATASIZE.FTM_STRING);
            ftmCtrlData txtLtAddr = new ftmCtrlData(txtLTAddress, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData cbPower = new ftmCtrlData(cboPower, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData numOfPacket = new ftmCtrlData(txtNumOfPacket, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData enableNullPacket = new ftmCtrlData(checkBoxNullPacket, FTMDATASIZE.FTM_UCHAR);
            action.addInput(force1);
            action.addInput(numOfRotation);
            action.addInput(txtBdAddr);
            action.addInput(txtLtAddr);
            action.addInput(cbPower);
            action.addInput(numOfPacket);
            action.addInput(enableNullPacket);
            action.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX";
            action.testBriefDesp = "List Mode Tx";
            ArrayList arrayList = new ArrayList();
            arrayList.Add(action);
            this.Actions2Button(arrayList, this.bnListModeTx);
        }

        /// <summary>
        /// Builds the Start RX action from four inputs: channel, BD address, LT address and the
        /// rotation count. The rotation count is read as an unsigned short through the variable
        /// m_numOfPacketCtrl.
        /// </summary>
        private void configListModeRx()
        {
            ftmAction action1 = new ftmAction(this);
            ftmCtrlData numOfRotation = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData txtBdAddr = new ftmCtrlData(txtBDAddress, FTMDATASIZE.FTM_STRING);
            ftmCtrlData txtLtAddr = new ftmCtrlData(txtLTAddress, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData m_numOfPacketCtrl = new ftmCtrlData(txtNumOfRotation, FTMDATASIZE.FTM_USHORT);

            action1.addInput(numOfRotation);
            action1.addInput(txtBdAddr);
            action1.addInput(txtLtAddr);
            action1.addInput(m_numOfPacketCtrl);
            action1.apiTestName = "QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX";
            action1.testBriefDesp = "Set device under test in Rx list mode";

            ArrayList arrayList = new ArrayList();
            arrayList.Add(action1);
            this.Actions2Button(arrayList, this.bnListModeRx);

        }

        /// <summary>
        /// Stop has two effects: the bound HCI reset action, and an extra Click handler that zeroes
        /// and redraws the statistics.
        /// </summary>
        private void configStop()
        {
            ftmAction action1 = new ftmAction(this);
            action1.apiTestName = "QMCC_FTM_BT_HCI_Reset";
            action1.testBriefDesp = "Calls HCI User Cmd with the following string: 0x1,0x3,0xC,0x0";
            ArrayList arrayList = new ArrayList();
            arrayList.Add(action1);
            this.Actions2Button(arrayList, this.bnStop);
            this.bnStop.Click += new EventHandler(this.bnStop_Click);
        }

        /// <summary>
        /// Hooks the stats button and fills every value label from the zero-initialised structs,
        /// replacing the designer placeholder text.
        /// </summary>
        private void configTestStats()
        {
            this.bnRxStat.Click += new EventHandler(this.bnRxStat_Click);
            UpdateListModeRXStats(paraDH1, paraDH5, para2DH5, para3DH5, paraLE);

        }

        private void bnStop_Click(object sender, EventArgs e)
        {
            ResetTestStats();
        }

        /// <summary>
        /// Fetches the receiver statistics, logs the raw parameter string, and then decodes the
        /// numeric results.
        /// </summary>
        private void bnRxStat_Click(object sender, EventArgs e)
        {
          
            byte result;

            // A new command-center object is created on each click; nothing from a previous call
            // is kept.
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QMSLAPI = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            result = QMSLAPI.APICall("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS");
            // A nonzero result counts as success here. On zero, only an error is logged, and the
            // labels keep whatever they showed before.
            if (result != (byte)0)
            {
                string resultStr = QMSLAPI.GetParamString();
                frameMain.ftmDebugMsg.GUILog("BT Receiver Test Statistics\n");
                frameMain.ftmDebugMsg.GUILog("----------------------------\n");
                frameMain.ftmDebugMsg.GUILog(resultStr);

                // Zeroes the structs and labels before decoding, so a partial read cannot leave
                // old numbers beside new ones.
                ResetTestStats();

                // GetParamUnsignedInt takes no index, so this assignment sequence fixes which
                // value lands in which field. DH1, DH5, 2DH5 and 3DH5 each take seven values
                // ending in the bit error count, then LE takes six, 34 in total. Reordering lines
                // shifts every later field.
                paraDH1.totalReceivePackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalAccessOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalHECOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalTypeOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalCrcOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalPayloadOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH1.totalBitError = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalReceivePackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalAccessOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalHECOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalTypeOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalCrcOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalPayloadOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraDH5.totalBitError = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalReceivePackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalAccessOKPackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalHECOKPackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalTypeOKPackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalCrcOKPackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalPayloadOKPackets = QMSLAPI.GetParamUnsignedInt();
                para2DH5.totalBitError = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalReceivePackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalAccessOKPackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalHECOKPackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalTypeOKPackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalCrcOKPackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalPayloadOKPackets = QMSLAPI.GetParamUnsignedInt();
                para3DH5.totalBitError = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalReceivePackets = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalAccessOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalHECOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalTypeOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalCrcOKPackets = QMSLAPI.GetParamUnsignedInt();
                paraLE.totalPayloadOKPackets = QMSLAPI.GetParamUnsignedInt();
                // Passes copies of the updated structs to redraw all five groups.
                UpdateListModeRXStats(paraDH1, paraDH5, para2DH5, para3DH5, paraLE);
            }
            else
            {
                frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS failed");
            }
        }

        /// <summary>
        /// Clears every counter of the five structs; LE has no bit error field to clear. It then
        /// redraws, so error-rate labels show the result of 0/0.
        /// </summary>
        private void ResetTestStats()
        {
            paraDH1.totalAccessOKPackets = 0;
            paraDH1.totalBitError = 0;
            paraDH1.totalCrcOKPackets = 0;
            paraDH1.totalHECOKPackets = 0;
            paraDH1.totalPayloadOKPackets = 0;
            paraDH1.totalReceivePackets = 0;
            paraDH1.totalTypeOKPackets = 0;

            paraDH5.totalAccessOKPackets = 0;
            paraDH5.totalBitError = 0;
            paraDH5.totalCrcOKPackets = 0;
            paraDH5.totalHECOKPackets = 0;
            paraDH5.totalPayloadOKPackets = 0;
            paraDH5.totalReceivePackets = 0;
            paraDH5.totalTypeOKPackets = 0;

            para2DH5.totalAccessOKPackets = 0;
            para2DH5.totalBitError = 0;
            para2DH5.totalCrcOKPackets = 0;
            para2DH5.totalHECOKPackets = 0;
            para2DH5.totalPayloadOKPackets = 0;
            para2DH5.totalReceivePackets = 0;
            para2DH5.totalTypeOKPackets = 0;

            para3DH5.totalAccessOKPackets = 0;
            para3DH5.totalBitError = 0;
            para3DH5.totalCrcOKPackets = 0;
            para3DH5.totalHECOKPackets = 0;
            para3DH5.totalPayloadOKPackets = 0;
            para3DH5.totalReceivePackets = 0;
            para3DH5.totalTypeOKPackets = 0;

            paraLE.totalAccessOKPackets = 0;
            paraLE.totalCrcOKPackets = 0;
            paraLE.totalHECOKPackets = 0;
            paraLE.totalPayloadOKPackets = 0;
            paraLE.totalReceivePackets = 0;
            paraLE.totalTypeOKPackets = 0;

            UpdateListModeRXStats(paraDH1, paraDH5, para2DH5, para3DH5, paraLE);
        }

        /// <summary>
        /// Fans out to one renderer per packet type; the structs are passed by value, so nothing
        /// here can change the stored counts.
        /// </summary>
        private void UpdateListModeRXStats(BREDRStats Dh1, BREDRStats Dh5, BREDRStats twoDh5, BREDRStats threeDh5, LEStats le)
        {
            UpdateListModeDH1Stats(Dh1);
            UpdateListModeDH5Stats(Dh5);
            UpdateListMode2DH5Stats(twoDh5);
            UpdateListMode3DH5Stats(threeDh5);
            UpdateListModeLEStats(le);
        }

        /// <summary>
        /// Shows the six DH1 counters and a bit error rate over 27 bytes per received packet.
        /// </summary>
        private void UpdateListModeDH1Stats(BREDRStats Dh1)
        {
            lblDH1TotalPacketsReceivedValue.Text = Dh1.totalReceivePackets.ToString();
            lblDH1TotalAccessCodeOKValue.Text = Dh1.totalAccessOKPackets.ToString();
            lblDH1TotalHECOKValue.Text = Dh1.totalHECOKPackets.ToString();
            lblDH1TotalPacketTypeOKValue.Text = Dh1.totalTypeOKPackets.ToString();
            lblDH1TotalCRCOKValue.Text = Dh1.totalCrcOKPackets.ToString();
            lblDH1TotalPayloadOKValue.Text = Dh1.totalPayloadOKPackets.ToString();

            // The uint packet count is multiplied by a double, so the product cannot wrap.
            // Example: 1000 packets and 216 bit errors give 216 / (1000 × 27 × 8) = 0.001. With
            // zero packets the division is 0/0 and yields NaN.
            double p = (double)Dh1.totalBitError / (Dh1.totalReceivePackets * 27d * 8d);

            // The P4 format multiplies by 100 and keeps four decimals, so 0.001 is shown as 0.1000
            // %.
            lblDH1BERPercentValue.Text = p.ToString("P4");
        }

        private void UpdateListModeDH5Stats(BREDRStats Dh5)
        {
            lblDH5TotalPacketsReceivedValue.Text = Dh5.totalReceivePackets.ToString();
            lblDH5TotalAccessCodeOKValue.Text = Dh5.totalAccessOKPackets.ToString();
            lblDH5TotalHECOKValue.Text = Dh5.totalHECOKPackets.ToString();
            lblDH5TotalPacketTypeOKValue.Text = Dh5.totalTypeOKPackets.ToString();
            lblDH5TotalCRCOKValue.Text = Dh5.totalCrcOKPackets.ToString();
            lblDH5TotalPayloadOKValue.Text = Dh5.totalPayloadOKPackets.ToString();

            // Same method as DH1 with 339 bytes per packet. Example: 500 packets and 1356 bit
            // errors give 1356 / (500 × 339 × 8) = 0.001, shown as 0.1000 %.
            double p = (double)Dh5.totalBitError / (Dh5.totalReceivePackets * 339d * 8d);

            lblDH5BERPercentValue.Text = p.ToString("P4");
        }

        private void UpdateListMode2DH5Stats(BREDRStats twoDh5)
        {


            lbl2DH5TotalPacketsReceivedValue.Text = twoDh5.totalReceivePackets.ToString();
            lbl2DH5TotalAccessCodeOKValue.Text = twoDh5.totalAccessOKPackets.ToString();
            lbl2DH5TotalHECOKValue.Text = twoDh5.totalHECOKPackets.ToString();
            lbl2DH5TotalPacketTypeOKValue.Text = twoDh5.totalTypeOKPackets.ToString();
            lbl2DH5TotalCRCOKValue.Text = twoDh5.totalCrcOKPackets.ToString();
            lbl2DH5TotalPayloadOKValue.Text = twoDh5.totalPayloadOKPackets.ToString();

            // Uses 679 bytes per packet. Example: 100 packets and 5432 bit errors give 5432 /
            // 543200 = 0.01, shown as 1.0000 %.
            double p = (double)twoDh5.totalBitError / (twoDh5.totalReceivePackets * 679d * 8d);

            lbl2DH5BERPercentValue.Text = p.ToString("P4");
        }

        private void UpdateListMode3DH5Stats(BREDRStats threeDh5)
        {


            lbl3DH5TotalPacketsReceivedValue.Text = threeDh5.totalReceivePackets.ToString();
            lbl3DH5TotalAccessCodeOKValue.Text = threeDh5.totalAccessOKPackets.ToString();
            lbl3DH5TotalHECOKValue.Text = threeDh5.totalHECOKPackets.ToString();
            lbl3DH5TotalPacketTypeOKValue.Text = threeDh5.totalTypeOKPackets.ToString();
            lbl3DH5TotalCRCOKValue.Text = threeDh5.totalCrcOKPackets.ToString();
            lbl3DH5TotalPayloadOKValue.Text = threeDh5.totalPayloadOKPackets.ToString();

            // Uses 1021 bytes per packet. Example: 10 packets and 816.8 would not be integral, so
            // take 8168 bit errors: 8168 / (10 × 1021 × 8) = 0.1, shown as 10.0000 %.
            double p = (double)threeDh5.totalBitError / (threeDh5.totalReceivePackets * 1021d * 8d);

            lbl3DH5BERPercentValue.Text = p.ToString("P4");
        }

        /// <summary>
        /// Shows the six LE counters. Because LE has no bit error count, it derives a packet error
        /// rate from the rotation count typed in the RX settings.
        /// </summary>
        private void UpdateListModeLEStats(LEStats Le)
        {

            lblLETotalPacketsReceivedValue.Text = Le.totalReceivePackets.ToString();
            lblLETotalAccessCodeOKValue.Text = Le.totalAccessOKPackets.ToString();
            lblLETotalHECOKValue.Text = Le.totalHECOKPackets.ToString();
            lblLETotalPacketTypeOKValue.Text = Le.totalTypeOKPackets.ToString();
            lblLETotalCRCOKValue.Text = Le.totalCrcOKPackets.ToString();
            lblLETotalPayloadOKValue.Text = Le.totalPayloadOKPackets.ToString();
            // The smallest of the six counters is taken as the number of packets that passed every
            // stage. Example: counters 100, 99, 98, 98, 97, 96 give 96.
            uint temp = GetMinimalNumber(Le.totalReceivePackets, Le.totalAccessOKPackets, Le.totalHECOKPackets,
                Le.totalTypeOKPackets, Le.totalCrcOKPackets, Le.totalPayloadOKPackets);
            double totalPackets = 0;
            // Stays -999 if the rotation text cannot be parsed, and is then displayed in percent
            // form as a large negative value.
            double per = -999;
            if (double.TryParse(txtNumOfRotation.Text, out totalPackets))
            {
                // The rotation count is the expected total. Example: rotation 100 and minimum 96
                // give (100 - 96) / 100 = 0.04, shown as 4.0000 %. The subtraction is done in
                // double, so a minimum above the rotation count gives a negative rate instead of
                // wrapping.
                per = (double)(totalPackets - temp) / totalPackets;
            }
            else
            {
                frameMain.ftmDebugMsg.GUIError("Can't parse rotation number.");
            }
            lblLEPERPercentValue.Text = per.ToString("P4");
        }

        /// <summary>
        /// Returns the smallest argument. With no arguments it returns uint.MaxValue, because the
        /// loop never runs.
        /// </summary>
        private uint GetMinimalNumber(params uint[] numbers)
        {
            // Starting at the largest uint lets the first element always replace it.
            uint min = uint.MaxValue;
            foreach (uint i in numbers)
            {
                if (i < min) min = i;
            }
            return min;
        }
	}
}
