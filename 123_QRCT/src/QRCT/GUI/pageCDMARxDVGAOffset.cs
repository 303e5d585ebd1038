/*
 * Builds a CDMA page for writing and reading the Rx DVGA offset and for turning a dBm level into
 * an AGC value. AddActions registers three text boxes in ctrlTable and binds three action lists to
 * buttons. Set sends mode ID then the offset. Get sends mode ID, then reads the offset using the
 * AGC box as input. dBm->AGC runs a helper with no mode-ID step. The AGC box is shared, so a
 * converted value becomes the next Get input.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCDMARxDVGAOffset.
	/// </summary>
	public class pageCDMARxDVGAOffset : genericTestApi
	{
		private System.Windows.Forms.Button bnSetDVGAOffset;
		private System.Windows.Forms.TextBox txtSetOffset;
		private System.Windows.Forms.Button bnGetDVGAOffset;
		private System.Windows.Forms.TextBox txtGetOffset;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAGCValue;
		private System.Windows.Forms.Button bnConvert;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		public pageCDMARxDVGAOffset():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
		{
			testApiTitle = title + "DVGA Offset";
			// Renamed before the ctrlTable adds, so the keys are "DVGAOffset" and "AGCValue"; the
			// set box stays under "txtSetOffset".
			txtGetOffset.Name = "DVGAOffset";
			txtAGCValue.Name = "AGCValue";
			ctrlTable.Add(txtAGCValue.Name, txtAGCValue);
			ctrlTable.Add(txtGetOffset.Name, txtGetOffset);
			ctrlTable.Add(txtSetOffset.Name, txtSetOffset);


			ftmValueData modeFid = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeFidAction = new ftmAction(this);
			modeFidAction.addInput(modeFid);
			modeFidAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			//DVGA Offset
			ftmAction dvgaSet = new ftmAction(this);
			// The offset text is sent as a signed short.
			ftmCtrlData offset = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_SHORT);
			dvgaSet.addInput(offset);
			dvgaSet.apiTestName = "QLIB_FTM_SET_DVGA_OFFSET";
			dvgaSet.testBriefDesp = "Set DVGA offset (in 1/120ths dB)";
			
			ArrayList actionsSet = new ArrayList();
			actionsSet.Add(modeFidAction);
			actionsSet.Add(dvgaSet);
			Actions2Button(actionsSet, bnSetDVGAOffset);

			ftmAction dvgaGet = new ftmAction(this);
			dvgaGet.apiTestName = "QLIB_FTM_GET_DVGA_OFFSET";
			// The read result lands in txtGetOffset, which the designer makes disabled and
			// read-only.
			ftmCtrlData getOffset = new ftmCtrlData(txtGetOffset, FTMDATASIZE.FTM_SHORT);
			dvgaGet.addOutput(getOffset);
			ftmCtrlData agc = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_SHORT);
			dvgaGet.addInput(agc);
			dvgaGet.testBriefDesp = "Get DVGA offset of the current channel in 1/120th dB";

			ArrayList actionGet = new ArrayList();
			actionGet.Add(modeFidAction);
			actionGet.Add(dvgaGet);
			Actions2Button(actionGet, bnGetDVGAOffset);

			//Add for convert AGC from dbm
			ftmAction agcConvAction = new ftmAction(this);
			agcConvAction.apiTestName = "Helper_ConvertDbmToAgc";
			agcConvAction.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";
			
			// The converter mode is fixed to CDMA and passed as an unsigned short.
			ftmValueData modeVal = new ftmValueData(FTM_DBM_2_AGC_MODE.CDMA, FTMDATASIZE.FTM_USHORT);
			// The same box is read as a double dBm level and written back as an int AGC value, so
			// typing -60 and clicking dBm->AGC replaces the -60 with the helper's integer.
			ftmCtrlData dbmVal = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData agcVal = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_INT);
			agcConvAction.addInput(modeVal);
			agcConvAction.addInput(dbmVal);
			agcConvAction.addOutput(agcVal);

			ArrayList actions = new ArrayList();
			actions.Add(agcConvAction);
			Actions2Button(actions, bnConvert);

		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on explicit disposal; base.Dispose runs either way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnSetDVGAOffset = new System.Windows.Forms.Button();
			this.txtSetOffset = new System.Windows.Forms.TextBox();
			this.bnGetDVGAOffset = new System.Windows.Forms.Button();
			this.txtGetOffset = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAGCValue = new System.Windows.Forms.TextBox();
			this.bnConvert = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnSetDVGAOffset
			// 
			this.bnSetDVGAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetDVGAOffset.Location = new System.Drawing.Point(4, 16);
			this.bnSetDVGAOffset.Name = "bnSetDVGAOffset";
			this.bnSetDVGAOffset.Size = new System.Drawing.Size(50, 20);
			this.bnSetDVGAOffset.TabIndex = 0;
			this.bnSetDVGAOffset.Text = "Set";
			// 
			// txtSetOffset
			// 
			this.txtSetOffset.BackColor = System.Drawing.SystemColors.Window;
			this.txtSetOffset.Location = new System.Drawing.Point(60, 16);
			this.txtSetOffset.Name = "txtSetOffset";
			this.txtSetOffset.Size = new System.Drawing.Size(50, 20);
			this.txtSetOffset.TabIndex = 1;
			this.txtSetOffset.Text = "";
			// 
			// bnGetDVGAOffset
			// 
			this.bnGetDVGAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetDVGAOffset.Location = new System.Drawing.Point(4, 40);
			this.bnGetDVGAOffset.Name = "bnGetDVGAOffset";
			this.bnGetDVGAOffset.Size = new System.Drawing.Size(50, 20);
			this.bnGetDVGAOffset.TabIndex = 2;
			this.bnGetDVGAOffset.Text = "Get";
			// 
			// txtGetOffset
			// 
			this.txtGetOffset.BackColor = System.Drawing.SystemColors.Info;
			this.txtGetOffset.Enabled = false;
			this.txtGetOffset.Location = new System.Drawing.Point(60, 40);
			this.txtGetOffset.Name = "txtGetOffset";
			this.txtGetOffset.ReadOnly = true;
			this.txtGetOffset.Size = new System.Drawing.Size(50, 20);
			this.txtGetOffset.TabIndex = 5;
			this.txtGetOffset.TabStop = false;
			this.txtGetOffset.Text = "";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(60, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "DVGA Offset";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(124, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "AGC";
			// 
			// txtAGCValue
			// 
			this.txtAGCValue.BackColor = System.Drawing.SystemColors.Window;
			this.txtAGCValue.Location = new System.Drawing.Point(116, 40);
			this.txtAGCValue.Name = "txtAGCValue";
			this.txtAGCValue.Size = new System.Drawing.Size(50, 20);
			this.txtAGCValue.TabIndex = 3;
			this.txtAGCValue.Text = "";
			// 
			// bnConvert
			// 
			this.bnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnConvert.Location = new System.Drawing.Point(172, 40);
			this.bnConvert.Name = "bnConvert";
			this.bnConvert.Size = new System.Drawing.Size(110, 20);
			this.bnConvert.TabIndex = 4;
			this.bnConvert.Text = "dBm->AGC";
			// 
			// pageCDMARxDVGAOffset
			// 
			this.Controls.Add(this.bnConvert);
			this.Controls.Add(this.txtAGCValue);
			this.Controls.Add(this.txtGetOffset);
			this.Controls.Add(this.txtSetOffset);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bnGetDVGAOffset);
			this.Controls.Add(this.bnSetDVGAOffset);
			this.Name = "pageCDMARxDVGAOffset";
			this.Size = new System.Drawing.Size(284, 63);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
