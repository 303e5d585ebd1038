/*
 * Builds the GSM Rx gain range calibration page: eight enable check boxes, each beside a read-only
 * RSSI box, plus a measurement averages box and a Toggle Rx check box. AddActions registers every
 * one of these controls in ctrlTable and builds one calibration action. That action takes the
 * eight enables, the averages count and the toggle flag as unsigned chars, and it returns the
 * eight RSSI boxes as unsigned longs. The Calibrate button runs the set-mode-id action first and
 * then the calibration. The controls come from InitializeComponent, so AddActions must follow
 * construction.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QRCT.ExternalDevice;
using QRCT;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageGSMRxGainRangeCal.
	/// </summary>
	public class pageGSMRxGainRangeCal : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox chkGainRng0;
		private System.Windows.Forms.CheckBox chkToggleRx;
		private System.Windows.Forms.TextBox txtMeasAvgs;
		private System.Windows.Forms.CheckBox chkGainRng2;
		private System.Windows.Forms.CheckBox chkGainRng1;
		private System.Windows.Forms.TextBox txtRssi0;
		private System.Windows.Forms.Button bnCalibrate;
		private System.Windows.Forms.CheckBox chkGainRng7;
		private System.Windows.Forms.TextBox txtRssi7;
		private System.Windows.Forms.CheckBox chkGainRng6;
		private System.Windows.Forms.TextBox txtRssi6;
		private System.Windows.Forms.CheckBox chkGainRng5;
		private System.Windows.Forms.TextBox txtRssi5;
		private System.Windows.Forms.CheckBox chkGainRng4;
		private System.Windows.Forms.TextBox txtRssi4;
		private System.Windows.Forms.CheckBox chkGainRng3;
		private System.Windows.Forms.TextBox txtRssi3;
		private System.Windows.Forms.TextBox txtRssi1;
		private System.Windows.Forms.TextBox txtRssi2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Add on Action List API
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			// The mode id comes from the caller and is sent as an unsigned int; this action goes
			// first in the button's list.
			ftmValueData ftmModeId = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction ftmLib_SetModeId = new ftmAction(this);
			ftmLib_SetModeId.addInput(ftmModeId);
			ftmLib_SetModeId.apiTestName = "QLIB_FTM_SET_MODE_ID";

			testApiTitle = "GSM Rx Gain Range Calibration";

			// No Name is overridden on this page, so the keys are the designer names, from
			// chkToggleRx through txtRssi7.
			ctrlTable.Add(chkToggleRx.Name, chkToggleRx);
			ctrlTable.Add(txtMeasAvgs.Name, txtMeasAvgs);
			ctrlTable.Add(chkGainRng0.Name, chkGainRng0);
			ctrlTable.Add(chkGainRng1.Name, chkGainRng1);
			ctrlTable.Add(chkGainRng2.Name, chkGainRng2);
			ctrlTable.Add(chkGainRng3.Name, chkGainRng3);
			ctrlTable.Add(chkGainRng4.Name, chkGainRng4);
			ctrlTable.Add(chkGainRng5.Name, chkGainRng5);
			ctrlTable.Add(chkGainRng6.Name, chkGainRng6);
			ctrlTable.Add(chkGainRng7.Name, chkGainRng7);
			ctrlTable.Add(txtRssi0.Name, txtRssi0);
			ctrlTable.Add(txtRssi1.Name, txtRssi1);
			ctrlTable.Add(txtRssi2.Name, txtRssi2);
			ctrlTable.Add(txtRssi3.Name, txtRssi3);
			ctrlTable.Add(txtRssi4.Name, txtRssi4);
			ctrlTable.Add(txtRssi5.Name, txtRssi5);
			ctrlTable.Add(txtRssi6.Name, txtRssi6);
			ctrlTable.Add(txtRssi7.Name, txtRssi7);

			ftmAction ftmLib_GsmRxGainRangeCal = new ftmAction(this);
			// Each enable check box is read as a single unsigned char.
			ftmCtrlData gainRng0 = new ftmCtrlData(chkGainRng0, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng1 = new ftmCtrlData(chkGainRng1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng2 = new ftmCtrlData(chkGainRng2, FTMDATASIZE.FTM_UCHAR);				
			ftmCtrlData gainRng3 = new ftmCtrlData(chkGainRng3, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng4 = new ftmCtrlData(chkGainRng4, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng5 = new ftmCtrlData(chkGainRng5, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng6 = new ftmCtrlData(chkGainRng6, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainRng7 = new ftmCtrlData(chkGainRng7, FTMDATASIZE.FTM_UCHAR);					
			// The averages count is also read as an unsigned char, and no digit-only key handler
			// is attached to this box here.
			ftmCtrlData measAvgs = new ftmCtrlData(txtMeasAvgs, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData toggleRx = new ftmCtrlData(chkToggleRx, FTMDATASIZE.FTM_UCHAR);

			// The RSSI results are read back as unsigned longs, wider than any of the inputs.
			ftmCtrlData rssi0 = new ftmCtrlData(txtRssi0, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi1 = new ftmCtrlData(txtRssi1, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi2 = new ftmCtrlData(txtRssi2, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi3 = new ftmCtrlData(txtRssi3, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi4 = new ftmCtrlData(txtRssi4, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi5 = new ftmCtrlData(txtRssi5, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi6 = new ftmCtrlData(txtRssi6, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rssi7 = new ftmCtrlData(txtRssi7, FTMDATASIZE.FTM_ULONG);

			ftmLib_GsmRxGainRangeCal.apiTestName = "QLIB_FTM_RX_GAIN_RANGE_CAL";

			// Inputs are added as gain range 0 to 7, then measurement averages, then Toggle Rx,
			// even though Toggle Rx sits at the top of the page.
			ftmLib_GsmRxGainRangeCal.addInput(gainRng0);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng1);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng2);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng3);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng4);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng5);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng6);
			ftmLib_GsmRxGainRangeCal.addInput(gainRng7);
			ftmLib_GsmRxGainRangeCal.addInput(measAvgs);
			ftmLib_GsmRxGainRangeCal.addInput(toggleRx);

			// Outputs go rssi0 to rssi7, and each RSSI box sits on the same row as the gain range
			// check box with the same number.
			ftmLib_GsmRxGainRangeCal.addOutput(rssi0);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi1);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi2);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi3);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi4);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi5);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi6);
			ftmLib_GsmRxGainRangeCal.addOutput(rssi7);			
			ftmLib_GsmRxGainRangeCal.testBriefDesp = "Performs GSM Rx gain range calibration";

			// The mode id is set before the calibration runs on the same button press.
			ArrayList modeActionList = new ArrayList();  // Stores action lists for each individual buttons.
			modeActionList.Add(ftmLib_SetModeId);
			modeActionList.Add(ftmLib_GsmRxGainRangeCal);
			Actions2Button(modeActionList, bnCalibrate);

		}
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// The constructor only builds the controls; no actions exist until AddActions is called.
		/// </summary>
		public pageGSMRxGainRangeCal()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtRssi0 = new System.Windows.Forms.TextBox();
			this.bnCalibrate = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.chkGainRng0 = new System.Windows.Forms.CheckBox();
			this.chkToggleRx = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.txtMeasAvgs = new System.Windows.Forms.TextBox();
			this.chkGainRng7 = new System.Windows.Forms.CheckBox();
			this.txtRssi7 = new System.Windows.Forms.TextBox();
			this.chkGainRng6 = new System.Windows.Forms.CheckBox();
			this.txtRssi6 = new System.Windows.Forms.TextBox();
			this.chkGainRng5 = new System.Windows.Forms.CheckBox();
			this.txtRssi5 = new System.Windows.Forms.TextBox();
			this.chkGainRng4 = new System.Windows.Forms.CheckBox();
			this.txtRssi4 = new System.Windows.Forms.TextBox();
			this.chkGainRng3 = new System.Windows.Forms.CheckBox();
			this.txtRssi3 = new System.Windows.Forms.TextBox();
			this.chkGainRng2 = new System.Windows.Forms.CheckBox();
			this.chkGainRng1 = new System.Windows.Forms.CheckBox();
			this.txtRssi1 = new System.Windows.Forms.TextBox();
			this.txtRssi2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtRssi0
			// 
			this.txtRssi0.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi0.Location = new System.Drawing.Point(128, 104);
			this.txtRssi0.Name = "txtRssi0";
			this.txtRssi0.ReadOnly = true;
			this.txtRssi0.TabIndex = 2;
			this.txtRssi0.TabStop = false;
			this.txtRssi0.Text = "";
			// 
			// bnCalibrate
			// 
			this.bnCalibrate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnCalibrate.Location = new System.Drawing.Point(8, 304);
			this.bnCalibrate.Name = "bnCalibrate";
			this.bnCalibrate.Size = new System.Drawing.Size(110, 20);
			this.bnCalibrate.TabIndex = 10;
			this.bnCalibrate.Text = "Calibrate";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(120, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Measurement Averages";
			// 
			// chkGainRng0
			// 
			this.chkGainRng0.Location = new System.Drawing.Point(8, 104);
			this.chkGainRng0.Name = "chkGainRng0";
			this.chkGainRng0.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng0.TabIndex = 2;
			this.chkGainRng0.Text = "Gain Range 0";
			// 
			// chkToggleRx
			// 
			this.chkToggleRx.Location = new System.Drawing.Point(8, 8);
			this.chkToggleRx.Name = "chkToggleRx";
			this.chkToggleRx.Size = new System.Drawing.Size(131, 24);
			this.chkToggleRx.TabIndex = 0;
			this.chkToggleRx.Text = "Toggle Rx";
			// 
			// label13
			// 
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label13.Location = new System.Drawing.Point(8, 80);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(34, 20);
			this.label13.TabIndex = 20;
			this.label13.Text = "Enable";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Location = new System.Drawing.Point(128, 80);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 20);
			this.label14.TabIndex = 46;
			this.label14.Text = "RSSI Measurement";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMeasAvgs
			// 
			this.txtMeasAvgs.BackColor = System.Drawing.SystemColors.Window;
			this.txtMeasAvgs.Location = new System.Drawing.Point(8, 32);
			this.txtMeasAvgs.Name = "txtMeasAvgs";
			this.txtMeasAvgs.TabIndex = 1;
			this.txtMeasAvgs.Text = "";
			// 
			// chkGainRng7
			// 
			this.chkGainRng7.Location = new System.Drawing.Point(8, 272);
			this.chkGainRng7.Name = "chkGainRng7";
			this.chkGainRng7.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng7.TabIndex = 9;
			this.chkGainRng7.Text = "Gain Range 7";
			// 
			// txtRssi7
			// 
			this.txtRssi7.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi7.Location = new System.Drawing.Point(128, 272);
			this.txtRssi7.Name = "txtRssi7";
			this.txtRssi7.ReadOnly = true;
			this.txtRssi7.TabIndex = 49;
			this.txtRssi7.TabStop = false;
			this.txtRssi7.Text = "";
			// 
			// chkGainRng6
			// 
			this.chkGainRng6.Location = new System.Drawing.Point(8, 248);
			this.chkGainRng6.Name = "chkGainRng6";
			this.chkGainRng6.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng6.TabIndex = 8;
			this.chkGainRng6.Text = "Gain Range 6";
			// 
			// txtRssi6
			// 
			this.txtRssi6.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi6.Location = new System.Drawing.Point(128, 248);
			this.txtRssi6.Name = "txtRssi6";
			this.txtRssi6.ReadOnly = true;
			this.txtRssi6.TabIndex = 51;
			this.txtRssi6.TabStop = false;
			this.txtRssi6.Text = "";
			// 
			// chkGainRng5
			// 
			this.chkGainRng5.Location = new System.Drawing.Point(8, 224);
			this.chkGainRng5.Name = "chkGainRng5";
			this.chkGainRng5.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng5.TabIndex = 7;
			this.chkGainRng5.Text = "Gain Range 5";
			// 
			// txtRssi5
			// 
			this.txtRssi5.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi5.Location = new System.Drawing.Point(128, 224);
			this.txtRssi5.Name = "txtRssi5";
			this.txtRssi5.ReadOnly = true;
			this.txtRssi5.TabIndex = 53;
			this.txtRssi5.TabStop = false;
			this.txtRssi5.Text = "";
			// 
			// chkGainRng4
			// 
			this.chkGainRng4.Location = new System.Drawing.Point(8, 200);
			this.chkGainRng4.Name = "chkGainRng4";
			this.chkGainRng4.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng4.TabIndex = 6;
			this.chkGainRng4.Text = "Gain Range 4";
			// 
			// txtRssi4
			// 
			this.txtRssi4.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi4.Location = new System.Drawing.Point(128, 200);
			this.txtRssi4.Name = "txtRssi4";
			this.txtRssi4.ReadOnly = true;
			this.txtRssi4.TabIndex = 55;
			this.txtRssi4.TabStop = false;
			this.txtRssi4.Text = "";
			// 
			// chkGainRng3
			// 
			this.chkGainRng3.Location = new System.Drawing.Point(8, 176);
			this.chkGainRng3.Name = "chkGainRng3";
			this.chkGainRng3.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng3.TabIndex = 5;
			this.chkGainRng3.Text = "Gain Range 3";
			// 
			// txtRssi3
			// 
			this.txtRssi3.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi3.Location = new System.Drawing.Point(128, 176);
			this.txtRssi3.Name = "txtRssi3";
			this.txtRssi3.ReadOnly = true;
			this.txtRssi3.TabIndex = 57;
			this.txtRssi3.TabStop = false;
			this.txtRssi3.Text = "";
			// 
			// chkGainRng2
			// 
			this.chkGainRng2.Location = new System.Drawing.Point(8, 152);
			this.chkGainRng2.Name = "chkGainRng2";
			this.chkGainRng2.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng2.TabIndex = 4;
			this.chkGainRng2.Text = "Gain Range 2";
			// 
			// chkGainRng1
			// 
			this.chkGainRng1.Location = new System.Drawing.Point(8, 128);
			this.chkGainRng1.Name = "chkGainRng1";
			this.chkGainRng1.Size = new System.Drawing.Size(93, 20);
			this.chkGainRng1.TabIndex = 3;
			this.chkGainRng1.Text = "Gain Range 1";
			// 
			// txtRssi1
			// 
			this.txtRssi1.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi1.Location = new System.Drawing.Point(128, 128);
			this.txtRssi1.Name = "txtRssi1";
			this.txtRssi1.ReadOnly = true;
			this.txtRssi1.TabIndex = 58;
			this.txtRssi1.TabStop = false;
			this.txtRssi1.Text = "";
			// 
			// txtRssi2
			// 
			this.txtRssi2.BackColor = System.Drawing.SystemColors.Info;
			this.txtRssi2.Location = new System.Drawing.Point(128, 152);
			this.txtRssi2.Name = "txtRssi2";
			this.txtRssi2.ReadOnly = true;
			this.txtRssi2.TabIndex = 59;
			this.txtRssi2.TabStop = false;
			this.txtRssi2.Text = "";
			// 
			// pageGSMRxGainRangeCal
			// 
			this.Controls.Add(this.txtRssi2);
			this.Controls.Add(this.txtRssi1);
			this.Controls.Add(this.chkGainRng1);
			this.Controls.Add(this.chkGainRng2);
			this.Controls.Add(this.chkGainRng3);
			this.Controls.Add(this.txtRssi3);
			this.Controls.Add(this.chkGainRng4);
			this.Controls.Add(this.txtRssi4);
			this.Controls.Add(this.chkGainRng5);
			this.Controls.Add(this.txtRssi5);
			this.Controls.Add(this.chkGainRng6);
			this.Controls.Add(this.txtRssi6);
			this.Controls.Add(this.chkGainRng7);
			this.Controls.Add(this.txtRssi7);
			this.Controls.Add(this.txtMeasAvgs);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.chkToggleRx);
			this.Controls.Add(this.chkGainRng0);
			this.Controls.Add(this.txtRssi0);
			this.Controls.Add(this.bnCalibrate);
			this.Controls.Add(this.label1);
			this.Name = "pageGSMRxGainRangeCal";
			this.Size = new System.Drawing.Size(240, 336);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
