/*
 * Builds a WCDMA receive page with a Set offset box, a read-only Get offset box and an AGC box
 * with a dBm->AGC button. The constructor lays out the controls, and AddActions must then be
 * called once to register the text boxes in ctrlTable and hand each button its list of actions.
 * The single mode-ID action object heads both the Set list and the Get list.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELVIRIO;
using WELVIRIO.Exceptions;

namespace QRCT.GUI
{
	public class pageWCDMARxDVGAOffset : genericTestApi
	{
		private System.Windows.Forms.Button bnSetDVGAOffset;
		private System.Windows.Forms.TextBox txtSetOffset;
		private System.Windows.Forms.Button bnGetDVGAOffset;
		private System.Windows.Forms.TextBox txtGetOffset;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAGCValue;
		private System.Windows.Forms.Button bnConvert;
        private System.ComponentModel.IContainer components;

		public pageWCDMARxDVGAOffset()
		{
			// AddActions reads these controls, so it can only be called after this constructor has
			// run.
			InitializeComponent();
		}

    public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "DVGA Offset";
			// ctrlTable keys are read from Name at the moment of Add, so these renames must come
			// before the Add calls; txtSetOffset keeps its designer name as its key.
			txtGetOffset.Name = "DVGAOffset";
			txtAGCValue.Name = "AGCValue";
			// add to control table
			ctrlTable.Add(txtAGCValue.Name, txtAGCValue);
			ctrlTable.Add(txtGetOffset.Name, txtGetOffset);
			ctrlTable.Add(txtSetOffset.Name, txtSetOffset);
			// Define Framework Test SDK Actions
			// Set mode first everytime
			ftmValueData setModeID = new ftmValueData(modeID, FTMDATASIZE.FTM_SHORT);
			ftmAction actModeID = new ftmAction(this);
			actModeID.addInput(setModeID);
			actModeID.apiTestName = "QLIB_FTM_SET_MODE_ID";
			// Set DVGA Offset
			ftmAction actSetOffset = new ftmAction(this);
			ftmCtrlData setOffsetValue = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_SHORT);
			actSetOffset.addInput(setOffsetValue);
			actSetOffset.apiTestName = "QLIB_FTM_SET_DVGA_OFFSET";
			// Going by this description, entering 120 in txtSetOffset asks for a 1 dB offset,
			// which is sent as a signed short.
			actSetOffset.testBriefDesp = "Set DVGA offset (in 1/120ths dB)";
			// group actions
			ArrayList actGrpSetOffset = new ArrayList();
			actGrpSetOffset.Add(actModeID);
			actGrpSetOffset.Add(actSetOffset);
			Actions2Button(actGrpSetOffset, bnSetDVGAOffset);
			// Get DVGA Offset
			ftmAction actGetOffset = new ftmAction(this);
			actGetOffset.apiTestName = "QLIB_FTM_GET_DVGA_OFFSET";
			ftmCtrlData getOffsetValue = new ftmCtrlData(txtGetOffset, FTMDATASIZE.FTM_SHORT);
			actGetOffset.addOutput(getOffsetValue);
			// The Get request takes the AGC box as its input and writes its result only into
			// txtGetOffset, which the designer leaves disabled and read-only.
			ftmCtrlData setAGCValue = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_SHORT);
			actGetOffset.addInput(setAGCValue);
			actGetOffset.testBriefDesp = "Get DVGA offset of the current channel in 1/120th dB";
			// group actions
			ArrayList actGrpGetOffset = new ArrayList();
			actGrpGetOffset.Add(actModeID);
			actGrpGetOffset.Add(actGetOffset);
			Actions2Button(actGrpGetOffset, bnGetDVGAOffset);
			// convert dBm to AGC
			ftmAction actConvert = new ftmAction(this);
			actConvert.apiTestName = "Helper_ConvertDbmToAgc";
			actConvert.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";
			ftmValueData setMode = new ftmValueData(FTM_DBM_2_AGC_MODE.WCDMA, FTMDATASIZE.FTM_USHORT);
      // The same AGC box is read as a double dBm value and then written back as an integer AGC
      // value, so its text is replaced by the conversion result.
      ftmCtrlData getPower = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_DOUBLE);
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
				// components is never assigned in InitializeComponent, so this null check keeps
				// Dispose from failing.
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
            this.bnSetDVGAOffset.Location = new System.Drawing.Point(8, 24);
            this.bnSetDVGAOffset.Name = "bnSetDVGAOffset";
            this.bnSetDVGAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnSetDVGAOffset.TabIndex = 0;
            this.bnSetDVGAOffset.Text = "Set";
            // 
            // txtSetOffset
            // 
            this.txtSetOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtSetOffset.Location = new System.Drawing.Point(64, 24);
            this.txtSetOffset.Name = "txtSetOffset";
            this.txtSetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtSetOffset.TabIndex = 1;
            this.txtSetOffset.Text = "";
            // 
            // bnGetDVGAOffset
            // 
            this.bnGetDVGAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetDVGAOffset.Location = new System.Drawing.Point(8, 48);
            this.bnGetDVGAOffset.Name = "bnGetDVGAOffset";
            this.bnGetDVGAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnGetDVGAOffset.TabIndex = 2;
            this.bnGetDVGAOffset.Text = "Get";
            // 
            // txtGetOffset
            // 
            this.txtGetOffset.BackColor = System.Drawing.SystemColors.Info;
            this.txtGetOffset.Enabled = false;
            this.txtGetOffset.Location = new System.Drawing.Point(64, 48);
            this.txtGetOffset.Name = "txtGetOffset";
            this.txtGetOffset.ReadOnly = true;
            this.txtGetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtGetOffset.TabIndex = 3;
            this.txtGetOffset.TabStop = false;
            this.txtGetOffset.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(64, -2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 24);
            this.label1.TabIndex = 13;
            this.label1.Text = "DVGA Offset";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(128, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "AGC";
            // 
            // txtAGCValue
            // 
            this.txtAGCValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAGCValue.Location = new System.Drawing.Point(120, 48);
            this.txtAGCValue.Name = "txtAGCValue";
            this.txtAGCValue.Size = new System.Drawing.Size(50, 20);
            this.txtAGCValue.TabIndex = 4;
            this.txtAGCValue.Text = "";
            // 
            // bnConvert
            // 
            this.bnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConvert.Location = new System.Drawing.Point(176, 48);
            this.bnConvert.Name = "bnConvert";
            this.bnConvert.Size = new System.Drawing.Size(110, 20);
            this.bnConvert.TabIndex = 5;
            this.bnConvert.Text = "dBm->AGC";
            // 
            // pageWCDMARxDVGAOffset
            // 
            this.Controls.Add(this.bnConvert);
            this.Controls.Add(this.txtAGCValue);
            this.Controls.Add(this.txtGetOffset);
            this.Controls.Add(this.txtSetOffset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnGetDVGAOffset);
            this.Controls.Add(this.bnSetDVGAOffset);
            this.Name = "pageWCDMARxDVGAOffset";
            this.Size = new System.Drawing.Size(288, 72);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#endregion
