/*
 * Builds a WCDMA ICI calibration page by filling selection lists, then defining a chain of seven
 * FTM actions whose inputs and outputs are bound to the page's controls. Mode, band, channel,
 * secondary chain and LNA settings feed the setup actions, and the calibration action writes an
 * SNR value and a message back into read-only controls. Some control bindings are shared between
 * actions, so one selection drives several calls. The ordered action list is handed to base-class
 * helpers together with the ICI Cal button.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageWCDMAICICal : genericTestApi
	{
		public pageWCDMAICICal()
		{
			InitializeComponent();

			testApiTitle = "ICI Calibration";

			// Registers controls in the inherited table keyed by each control's Name; the
			// multi-carrier combo and carrier ID box are not registered here.
			ctrlTable.Add(cboRfMode.Name, cboRfMode);
			ctrlTable.Add(txtChannel.Name, txtChannel);
			ctrlTable.Add(cboSecMode.Name, cboSecMode);
			ctrlTable.Add(cboLnaRange.Name, cboLnaRange);
			ctrlTable.Add(txtSNR.Name, txtSNR);

			// RF Mode
			ArrayList cbodata = new ArrayList();
			// A blank first entry gives each of these lists an unselected choice at index 0.
			cbodata.Add(new CFtmDataPair("", ""));
			cbodata.Add(new CFtmDataPair("Band I", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_IMT));
			cbodata.Add(new CFtmDataPair("Band II Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900B));
			cbodata.Add(new CFtmDataPair("Band II Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900A));
			cbodata.Add(new CFtmDataPair("Band III", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1800));
			cbodata.Add(new CFtmDataPair("Band IV", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC4));
			cbodata.Add(new CFtmDataPair("Band V Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800));
			cbodata.Add(new CFtmDataPair("Band V Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800A));
			cbodata.Add(new CFtmDataPair("Band VIII", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC8));
			cbodata.Add(new CFtmDataPair("Band IX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC9));
			cbodata.Add(new CFtmDataPair("Band XIX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC19));
			ComboDataBind(cboRfMode, cbodata);

			// LNA Range
			ArrayList cbodataLnaRange = new ArrayList();
			cbodataLnaRange.Add(new CFtmDataPair("", ""));
			cbodataLnaRange.Add(new CFtmDataPair("0", "0"));
			cbodataLnaRange.Add(new CFtmDataPair("1", "1"));
			cbodataLnaRange.Add(new CFtmDataPair("2", "2"));
			cbodataLnaRange.Add(new CFtmDataPair("3", "3"));
			cbodataLnaRange.Add(new CFtmDataPair("4", "4"));
			ComboDataBind(cboLnaRange, cbodataLnaRange);

			// XCVR Second Chain
			ArrayList cbodataSec = new ArrayList();
			cbodataSec.Add(new CFtmDataPair("", ""));
			cbodataSec.Add(new CFtmDataPair("Enable", FTM_STATE.FTM_ON));
			cbodataSec.Add(new CFtmDataPair("Disable", FTM_STATE.FTM_OFF));
			ComboDataBind(cboSecMode, cbodataSec);

			// Multi Carrier Enabled
			ArrayList cbodataMultiEnabled = new ArrayList();
			// Unlike the other lists this one has no blank entry, and its values are the integers
			// 1 and 0 rather than enums or strings.
			cbodataMultiEnabled.Add(new CFtmDataPair("Enabled", 1));
			cbodataMultiEnabled.Add(new CFtmDataPair("Disabled", 0));
			ComboDataBind(comboMultiCarrierEnabled, cbodataMultiEnabled);
			
			ftmAction actFTMmode = new ftmAction(this);
			actFTMmode.apiTestName = "QLIB_FTM_SET_MODE_ID";
			// The mode ID is a fixed value, not read from any control.
			ftmValueData dataFTMmode = new ftmValueData(QMSL_FTM_MODE_ID.WCDMA_RF, FTMDATASIZE.FTM_UINT);
			actFTMmode.addInput(dataFTMmode);

			ftmAction actRFmode = new ftmAction(this);
			actRFmode.apiTestName = "QLIB_FTM_SET_MODE";
			// This same binding object is added again as the first input of the calibration action
			// below.
			ftmCtrlData dataRFmode = new ftmCtrlData(cboRfMode, FTMDATASIZE.FTM_USHORT);
			actRFmode.addInput(dataRFmode);

			ftmAction actValidUlCh = new ftmAction(this);
			actValidUlCh.apiTestName = "Helper_IsValidULChannel";
			// The band combo is bound a second time, as an int, for the channel validation helper.
			ftmCtrlData dataRFmode2 = new ftmCtrlData(cboRfMode, FTMDATASIZE.FTM_INT);
			ftmCtrlData dataCh = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);
			actValidUlCh.addInput(dataRFmode2);
			actValidUlCh.addInput(dataCh);

			ftmAction actSetCh = new ftmAction(this);
			actSetCh.apiTestName = "QLIB_FTM_SET_CHAN";			
			// The channel box is read as a long for validation but sent as an unsigned short when
			// the channel is set.
			ftmCtrlData dataSetCh = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_USHORT);
			actSetCh.addInput(dataSetCh);
			
			ftmAction actSecChain = new ftmAction(this);
			actSecChain.apiTestName = "QLIB_FTM_SET_SECONDARY_CHAIN";
			// Reused as the calibration action's second input, so the Sec Chain choice reaches two
			// calls.
			ftmCtrlData dataSecChain = new ftmCtrlData(cboSecMode, FTMDATASIZE.FTM_USHORT);
			actSecChain.addInput(dataSecChain);

			ftmAction actLNA = new ftmAction(this);
			actLNA.apiTestName = "QLIB_FTM_SET_LNA_RANGE";
			ftmCtrlData dataLnaCal = new ftmCtrlData(cboLnaRange, FTMDATASIZE.FTM_UCHAR);
			actLNA.addInput(dataLnaCal);

			ftmAction actICI = new ftmAction(this);
			actICI.apiTestName = "QMCC_RFCAL_Rx_ICI_Calibration_Sequence";
			actICI.testBriefDesp = "";
			// Both outputs target read-only controls: the SNR box and the message box only display
			// results.
			ftmCtrlData dataICI = new ftmCtrlData(txtSNR, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData dataExceptionMsg = new ftmCtrlData(rtbCalMsg, FTMDATASIZE.FTM_STRING);
			ftmCtrlData dataMulti = new ftmCtrlData(comboMultiCarrierEnabled, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData dataCarrierID = new ftmCtrlData(textCarrierID, FTMDATASIZE.FTM_UCHAR);
			// Channel and LNA range are not passed to the calibration call; they reach the device
			// only through the earlier set actions.
			actICI.addInput(dataRFmode);
			actICI.addInput(dataSecChain);
			actICI.addInput(dataMulti);
			actICI.addInput(dataCarrierID);
			actICI.addOutput(dataICI);
			actICI.addOutput(dataExceptionMsg);

			// Actions are listed in setup order, with the calibration sequence last.
			ArrayList actTable = new ArrayList();
			actTable.Add(actFTMmode);
			actTable.Add(actRFmode);
			actTable.Add(actValidUlCh);
			actTable.Add(actSetCh);
			actTable.Add(actSecChain);
			actTable.Add(actLNA);
			actTable.Add(actICI);

			// Binds the whole list both to the button and to control enter handling, using the
			// same button.
			this.Actions2Button(actTable, bnIciCal);
			this.Actions2Control_OnEnter(actTable, bnIciCal);
		}

		#region Visual Designer
		/// <summary>
		/// Releases designer components only on an explicit dispose, then lets the base class
		/// finish.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtChannel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboSecMode;
		private System.Windows.Forms.ComboBox cboRfMode;
		private System.Windows.Forms.ComboBox cboLnaRange;
		private System.Windows.Forms.TextBox txtSNR;
		private System.Windows.Forms.Button bnIciCal;
		//Required by the Visual Designer
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Visual Designer
		//It can be modified using the Visual Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.RichTextBox rtbCalMsg;
		private System.Windows.Forms.ComboBox comboMultiCarrierEnabled;
		private System.Windows.Forms.TextBox textCarrierID;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Controls sit in one group box with each input at x=8 and its label to the right at
		/// x=112.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboSecMode = new System.Windows.Forms.ComboBox();
			this.txtChannel = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboRfMode = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboLnaRange = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSNR = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.bnIciCal = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.rtbCalMsg = new System.Windows.Forms.RichTextBox();
			this.comboMultiCarrierEnabled = new System.Windows.Forms.ComboBox();
			this.textCarrierID = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Sec Chain";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboSecMode
			// 
			this.cboSecMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecMode.ItemHeight = 13;
			this.cboSecMode.Location = new System.Drawing.Point(8, 128);
			this.cboSecMode.Name = "cboSecMode";
			this.cboSecMode.Size = new System.Drawing.Size(100, 21);
			this.cboSecMode.TabIndex = 6;
			// 
			// txtChannel
			// 
			this.txtChannel.Location = new System.Drawing.Point(8, 48);
			this.txtChannel.Name = "txtChannel";
			this.txtChannel.TabIndex = 9;
			this.txtChannel.Text = "";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "RF Mode";
			// 
			// cboRfMode
			// 
			this.cboRfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRfMode.Location = new System.Drawing.Point(8, 24);
			this.cboRfMode.Name = "cboRfMode";
			this.cboRfMode.Size = new System.Drawing.Size(100, 21);
			this.cboRfMode.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 13;
			this.label3.Text = "LNA Range";
			// 
			// cboLnaRange
			// 
			this.cboLnaRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLnaRange.Location = new System.Drawing.Point(8, 152);
			this.cboLnaRange.Name = "cboLnaRange";
			this.cboLnaRange.Size = new System.Drawing.Size(100, 21);
			this.cboLnaRange.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 14;
			this.label4.Text = "Channel";
			// 
			// txtSNR
			// 
			this.txtSNR.BackColor = System.Drawing.SystemColors.Info;
			this.txtSNR.Location = new System.Drawing.Point(8, 176);
			this.txtSNR.Name = "txtSNR";
			this.txtSNR.ReadOnly = true;
			this.txtSNR.TabIndex = 15;
			this.txtSNR.TabStop = false;
			this.txtSNR.Text = "";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "SNR";
			// 
			// bnIciCal
			// 
			this.bnIciCal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnIciCal.Location = new System.Drawing.Point(8, 296);
			this.bnIciCal.Name = "bnIciCal";
			this.bnIciCal.Size = new System.Drawing.Size(110, 20);
			this.bnIciCal.TabIndex = 17;
			this.bnIciCal.Text = "ICI Cal";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.textCarrierID);
			this.groupBox1.Controls.Add(this.comboMultiCarrierEnabled);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.rtbCalMsg);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cboRfMode);
			this.groupBox1.Controls.Add(this.cboSecMode);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.bnIciCal);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtChannel);
			this.groupBox1.Controls.Add(this.txtSNR);
			this.groupBox1.Controls.Add(this.cboLnaRange);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 360);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ICI Calibration";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 208);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 19;
			this.label9.Text = "Cal Message";
			// 
			// rtbCalMsg
			// 
			this.rtbCalMsg.BackColor = System.Drawing.SystemColors.Control;
			this.rtbCalMsg.Location = new System.Drawing.Point(8, 224);
			this.rtbCalMsg.Name = "rtbCalMsg";
			this.rtbCalMsg.ReadOnly = true;
			this.rtbCalMsg.Size = new System.Drawing.Size(416, 56);
			this.rtbCalMsg.TabIndex = 18;
			this.rtbCalMsg.Text = "";
			// 
			// comboMultiCarrierEnabled
			// 
			this.comboMultiCarrierEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMultiCarrierEnabled.Location = new System.Drawing.Point(8, 72);
			this.comboMultiCarrierEnabled.Name = "comboMultiCarrierEnabled";
			this.comboMultiCarrierEnabled.Size = new System.Drawing.Size(100, 21);
			this.comboMultiCarrierEnabled.TabIndex = 20;
			// 
			// textCarrierID
			// 
			this.textCarrierID.Location = new System.Drawing.Point(8, 96);
			this.textCarrierID.Name = "textCarrierID";
			this.textCarrierID.TabIndex = 21;
			this.textCarrierID.Text = "";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(112, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 16);
			this.label6.TabIndex = 22;
			this.label6.Text = "Multi Carrier Enabled";
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(112, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 23;
			this.label7.Text = "Carrier ID";
			// 
			// pageWCDMAICICal
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageWCDMAICICal";
			this.Size = new System.Drawing.Size(431, 271);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
