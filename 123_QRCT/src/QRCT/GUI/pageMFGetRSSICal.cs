/*
 * Builds a page that reads an RSSI calibration point. The user picks a gain state and types an
 * input power, and one action sends both as inputs and writes its single 16-bit result into a
 * read-only box. Each control is registered in ctrlTable by name and wrapped as ftmCtrlData with
 * its data size, and the one-action list is attached to the button.
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFGetRSSICal : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtInputPwr;
		private System.Windows.Forms.ComboBox cboGainState;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnGetRSSICalPoint;
		private System.Windows.Forms.TextBox txtRSSICalPoint;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFGetRSSICal()
		{
			InitializeComponent();
			testApiTitle = "Get RSSI Cal Point";
			// The rename has to come before the ctrlTable.Add below, because Add reads Name when
			// it is called. The result box is therefore keyed "RSSICalPoint", while the two inputs
			// keep their designer names "txtInputPwr" and "cboGainState".
			txtRSSICalPoint.Name = "RSSICalPoint";
			ctrlTable.Add(txtRSSICalPoint.Name,txtRSSICalPoint);
			ctrlTable.Add(txtInputPwr.Name,txtInputPwr);			
			ctrlTable.Add(cboGainState.Name,cboGainState);

			// set Tool Tips
			apiToolTip.SetToolTip(this.txtInputPwr,"The receiver input power, 1 dB resolution");
			apiToolTip.SetToolTip(this.txtRSSICalPoint,"The RSSI cal point for the requested gain state, 1/256 dB");			
			// event handler
			txtInputPwr.KeyPress += new KeyPressEventHandler(integerOnly_KeyPress);			
			// This list has no blank first entry, unlike the set-gain-state page, so the drop-down
			// offers only the four numbered states 0 to 3.
			ArrayList stateList = new ArrayList();
			stateList.Add(new CFtmDataPair("0 - highest",0));
			stateList.Add(new CFtmDataPair("1",1));
			stateList.Add(new CFtmDataPair("2",2));
			stateList.Add(new CFtmDataPair("3 - lowest",3));
			ComboDataBind(cboGainState,stateList);

			ftmAction actGetRSSICalPoint = new ftmAction(this);
			ftmCtrlData gainStateData = new ftmCtrlData(cboGainState,FTMDATASIZE.FTM_USHORT);
			ftmCtrlData inputPwrData = new ftmCtrlData(txtInputPwr,FTMDATASIZE.FTM_SHORT);
			// The output is FTM_SHORT, a signed 16-bit value. In the tooltip's 1/256 dB units, a
			// value of 512 reads as 2 dB and -256 as -1 dB.
			ftmCtrlData RSSICalPointData = new ftmCtrlData(txtRSSICalPoint,FTMDATASIZE.FTM_SHORT);
			actGetRSSICalPoint.addInput(gainStateData);
			actGetRSSICalPoint.addInput(inputPwrData);
			actGetRSSICalPoint.addOutput(RSSICalPointData);
			actGetRSSICalPoint.apiTestName = "QLIB_FTM_MF_GET_RSSI_CAL_POINT";
			actGetRSSICalPoint.testBriefDesp = "Get a 16-bit signed RSSI cal point for the requested gain state";

			ArrayList actions = new ArrayList();
			actions.Add(actGetRSSICalPoint);
			Actions2Button(actions, bnGetRSSICalPoint);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.txtInputPwr = new System.Windows.Forms.TextBox();
			this.bnGetRSSICalPoint = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboGainState = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtRSSICalPoint = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtInputPwr
			// 
			this.txtInputPwr.BackColor = System.Drawing.SystemColors.Window;
			this.txtInputPwr.Location = new System.Drawing.Point(8, 32);
			this.txtInputPwr.Name = "txtInputPwr";
			this.txtInputPwr.TabIndex = 1;
			this.txtInputPwr.Text = "";
			// 
			// bnGetRSSICalPoint
			// 
			this.bnGetRSSICalPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetRSSICalPoint.Location = new System.Drawing.Point(8, 80);
			this.bnGetRSSICalPoint.Name = "bnGetRSSICalPoint";
			this.bnGetRSSICalPoint.Size = new System.Drawing.Size(110, 20);
			this.bnGetRSSICalPoint.TabIndex = 3;
			this.bnGetRSSICalPoint.Text = "Get RSSI Cal Point";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Gain State";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Input Power (dBm)";
			// 
			// cboGainState
			// 
			this.cboGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGainState.Location = new System.Drawing.Point(8, 8);
			this.cboGainState.Name = "cboGainState";
			this.cboGainState.Size = new System.Drawing.Size(100, 21);
			this.cboGainState.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "RSSI Cal Point";
			// 
			// txtRSSICalPoint
			// 
			this.txtRSSICalPoint.Location = new System.Drawing.Point(8, 56);
			this.txtRSSICalPoint.Name = "txtRSSICalPoint";
			this.txtRSSICalPoint.ReadOnly = true;
			this.txtRSSICalPoint.TabIndex = 2;
			this.txtRSSICalPoint.Text = "";
			// 
			// pageMFGetRSSICal
			// 
			this.Controls.Add(this.txtRSSICalPoint);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboGainState);
			this.Controls.Add(this.txtInputPwr);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bnGetRSSICalPoint);
			this.Name = "pageMFGetRSSICal";
			this.Size = new System.Drawing.Size(208, 104);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
