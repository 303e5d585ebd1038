/*
 * Builds a WCDMA receive page for LNA offsets: a Set row with an index and an offset, a Get row
 * with an index that reads an offset back, and an AGC box with a dBm->AGC button. The constructor
 * lays out the controls, and AddActions must be called once afterwards to attach key handlers and
 * a tooltip, register the text boxes in ctrlTable and hand each button its action list. One
 * mode-ID action object heads both the Set and Get lists, and the AGC box serves both as the Get
 * request's input and as the conversion's input and output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELVIRIO;
using WELVIRIO.Exceptions;

namespace QRCT.GUI
{
	public class pageWCDMARxLNAOffset : genericTestApi
	{
		private System.Windows.Forms.TextBox txtAGCValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnGetLNAOffset;
		private System.Windows.Forms.TextBox txtGetOffset;
		private System.Windows.Forms.Button bnSetLNAOffset;
		private System.Windows.Forms.TextBox txtSetOffset;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtGetIndex;
		private System.Windows.Forms.TextBox txtSetIndex;
		private System.Windows.Forms.Button bnConvert;
        private System.ComponentModel.IContainer components;


		public pageWCDMARxLNAOffset()
		{
			InitializeComponent();
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "LNA Offset";

			// Only the two Set boxes get the base class KeyPress handler; the Get index box and
			// the AGC box are left without it.
			txtSetIndex.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
			txtSetOffset.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
			apiToolTip.SetToolTip(txtSetOffset, "LNA offset value in 1/12 dB resolution for the index ID");

			// The AGC box is registered under the key "AGC Value" while the other boxes keep their
			// designer names as keys, so this rename must come before the Add calls below.
			txtAGCValue.Name = "AGC Value";
			// add to control table
			ctrlTable.Add(txtSetOffset.Name, txtSetOffset);
			ctrlTable.Add(txtSetIndex.Name, txtSetIndex);
			ctrlTable.Add(txtGetOffset.Name, txtGetOffset);
			ctrlTable.Add(txtGetIndex.Name, txtGetIndex);
			ctrlTable.Add(txtAGCValue.Name, txtAGCValue);
			// Define Framework Test SDK Actions
			// Set mode first everytime
			ftmValueData setModeID = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction actModeID = new ftmAction(this);
			actModeID.addInput(setModeID);
			actModeID.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// Set LNA Offset
			ftmAction actSetOffset = new ftmAction(this);
			actSetOffset.apiTestName = "QLIB_FTM_SET_LNA_OFFSET";
			// Inputs are added index first, then offset, and both are sent as unsigned shorts; by
			// the tooltip's 1/12 dB step, an offset of 24 stands for 2 dB.
			ftmCtrlData setIndex = new ftmCtrlData(txtSetIndex, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData setOffset = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_USHORT);
			actSetOffset.addInput(setIndex);
			actSetOffset.addInput(setOffset);
			actSetOffset.testBriefDesp = "Set LNA offset";
			// group actions
			ArrayList actGrpSetOffset = new ArrayList();
			actGrpSetOffset.Add(actModeID);
			actGrpSetOffset.Add(actSetOffset);
			Actions2Button(actGrpSetOffset, bnSetLNAOffset);

			// Get LNA Offset
			ftmAction actGetOffset = new ftmAction(this);
			actGetOffset.apiTestName = "QLIB_FTM_GET_LNA_OFFSET";
			// Inputs go as index (unsigned short) and then AGC value (signed short), and the
			// offset comes back as a signed short into the read-only txtGetOffset.
			actGetOffset.testBriefDesp = "Get LNA offset. Note: Certain sequence has to be followed.";
			ftmCtrlData getIndex = new ftmCtrlData(txtGetIndex, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData setAGCValue = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_SHORT);
			ftmCtrlData getOffsetValue = new ftmCtrlData(txtGetOffset, FTMDATASIZE.FTM_SHORT);
			actGetOffset.addInput(getIndex);
      actGetOffset.addInput(setAGCValue);
			actGetOffset.addOutput(getOffsetValue);
			
			// group actions
			ArrayList actGrpGetOffset = new ArrayList();
			// actModeID is the same object already placed in the Set list, so both buttons share
			// one mode-ID action.
			actGrpGetOffset.Add(actModeID);
			actGrpGetOffset.Add(actGetOffset);
			Actions2Button(actGrpGetOffset, bnGetLNAOffset);

			// convert dBm to AGC
			ftmAction actConvert = new ftmAction(this);
			actConvert.apiTestName = "Helper_ConvertDbmToAgc";
			actConvert.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";
			ftmValueData setMode = new ftmValueData(FTM_DBM_2_AGC_MODE.WCDMA, FTMDATASIZE.FTM_USHORT);
      ftmCtrlData getPower = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_DOUBLE);
      // As on the DVGA page, txtAGCValue is both the dBm input and the AGC output, so a click
      // overwrites the power that was typed.
      ftmCtrlData setAGC = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_INT);
			actConvert.addInput(setMode);
			actConvert.addInput(getPower);
			actConvert.addOutput(setAGC);
			ArrayList listConvert = new ArrayList();
			listConvert.Add(actConvert);
			Actions2Button(listConvert, bnConvert);

		} // end AddActions
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in InitializeComponent, so without this check
				// Dispose would dereference null.
				if( components != null )
					components.Dispose();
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
            this.txtAGCValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bnGetLNAOffset = new System.Windows.Forms.Button();
            this.txtGetOffset = new System.Windows.Forms.TextBox();
            this.bnSetLNAOffset = new System.Windows.Forms.Button();
            this.txtSetOffset = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGetIndex = new System.Windows.Forms.TextBox();
            this.txtSetIndex = new System.Windows.Forms.TextBox();
            this.bnConvert = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAGCValue
            // 
            this.txtAGCValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAGCValue.Location = new System.Drawing.Point(176, 64);
            this.txtAGCValue.Name = "txtAGCValue";
            this.txtAGCValue.Size = new System.Drawing.Size(50, 20);
            this.txtAGCValue.TabIndex = 6;
            this.txtAGCValue.Text = "";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(184, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "AGC";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(128, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 32);
            this.label1.TabIndex = 20;
            this.label1.Text = "LNA Offset";
            // 
            // bnGetLNAOffset
            // 
            this.bnGetLNAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetLNAOffset.Location = new System.Drawing.Point(8, 64);
            this.bnGetLNAOffset.Name = "bnGetLNAOffset";
            this.bnGetLNAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnGetLNAOffset.TabIndex = 3;
            this.bnGetLNAOffset.Text = "Get";
            // 
            // txtGetOffset
            // 
            this.txtGetOffset.BackColor = System.Drawing.SystemColors.Info;
            this.txtGetOffset.Enabled = false;
            this.txtGetOffset.Location = new System.Drawing.Point(120, 64);
            this.txtGetOffset.Name = "txtGetOffset";
            this.txtGetOffset.ReadOnly = true;
            this.txtGetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtGetOffset.TabIndex = 5;
            this.txtGetOffset.TabStop = false;
            this.txtGetOffset.Text = "";
            // 
            // bnSetLNAOffset
            // 
            this.bnSetLNAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetLNAOffset.Location = new System.Drawing.Point(8, 40);
            this.bnSetLNAOffset.Name = "bnSetLNAOffset";
            this.bnSetLNAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnSetLNAOffset.TabIndex = 0;
            this.bnSetLNAOffset.Text = "Set";
            // 
            // txtSetOffset
            // 
            this.txtSetOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtSetOffset.Location = new System.Drawing.Point(120, 40);
            this.txtSetOffset.Name = "txtSetOffset";
            this.txtSetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtSetOffset.TabIndex = 2;
            this.txtSetOffset.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(72, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "Index";
            // 
            // txtGetIndex
            // 
            this.txtGetIndex.BackColor = System.Drawing.SystemColors.Window;
            this.txtGetIndex.Location = new System.Drawing.Point(64, 64);
            this.txtGetIndex.Name = "txtGetIndex";
            this.txtGetIndex.Size = new System.Drawing.Size(50, 20);
            this.txtGetIndex.TabIndex = 4;
            this.txtGetIndex.Text = "";
            // 
            // txtSetIndex
            // 
            this.txtSetIndex.BackColor = System.Drawing.SystemColors.Window;
            this.txtSetIndex.Location = new System.Drawing.Point(64, 40);
            this.txtSetIndex.Name = "txtSetIndex";
            this.txtSetIndex.Size = new System.Drawing.Size(50, 20);
            this.txtSetIndex.TabIndex = 1;
            this.txtSetIndex.Text = "";
            // 
            // bnConvert
            // 
            this.bnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConvert.Location = new System.Drawing.Point(232, 64);
            this.bnConvert.Name = "bnConvert";
            this.bnConvert.Size = new System.Drawing.Size(110, 20);
            this.bnConvert.TabIndex = 7;
            this.bnConvert.Text = "dBm->AGC";
            // 
            // pageWCDMARxLNAOffset
            // 
            this.Controls.Add(this.bnConvert);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtGetIndex);
            this.Controls.Add(this.txtSetIndex);
            this.Controls.Add(this.txtAGCValue);
            this.Controls.Add(this.txtGetOffset);
            this.Controls.Add(this.txtSetOffset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnGetLNAOffset);
            this.Controls.Add(this.bnSetLNAOffset);
            this.Name = "pageWCDMARxLNAOffset";
            this.Size = new System.Drawing.Size(344, 96);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#endregion
