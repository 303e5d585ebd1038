/*
 * A Windows Forms test page that links three buttons to lists of FTM actions whose inputs and
 * outputs are its text boxes. AddActions must run after the constructor, because the controls it
 * wires up are created in InitializeComponent. The Set and Get buttons each run the same
 * mode-select action first, then a set or get of the dual-carrier DVGA offset. The AGC text box is
 * both the Get action's input and the dBm-to-AGC converter's input and output, so a converted
 * value can feed the next Get.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageDCWCDMARxDVGAOffset : genericTestApi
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
		private System.ComponentModel.IContainer components = null;

		public pageDCWCDMARxDVGAOffset()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// modeID is sent as a short by the shared mode-select action, and title is the prefix of
		/// testApiTitle.
		/// </summary>
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "DVGA Offset";

			// The names are reassigned before registration so ctrlTable is keyed by these strings;
			// txtSetOffset keeps its designer name.
			txtGetOffset.Name = "DVGAOffset";
			txtAGCValue.Name = "AGCValue";

			ctrlTable.Add(txtAGCValue.Name, txtAGCValue);
			ctrlTable.Add(txtGetOffset.Name, txtGetOffset);
			ctrlTable.Add(txtSetOffset.Name, txtSetOffset);
			
			//SetModeID Action
			ftmValueData modeSet = new ftmValueData(modeID, FTMDATASIZE.FTM_SHORT);
			ftmAction actionSetMode = new ftmAction(this);
			actionSetMode.addInput(modeSet);
			actionSetMode.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction actionSetDVGA = new ftmAction(this);
			ftmCtrlData txtCtrlInput = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_SHORT);
			actionSetDVGA.addInput(txtCtrlInput);
            actionSetDVGA.apiTestName = "QLIB_FTM_SET_DUAL_CARRIER_DVGA_OFFSET";
			actionSetDVGA.testBriefDesp = "Set DC DVGA offset";

			// Order matters: the mode-select action comes before the DVGA action in each list.
			ArrayList actionlist = new ArrayList();
			actionlist.Add(actionSetMode);
			actionlist.Add(actionSetDVGA);
			Actions2Button(actionlist, bnSetDVGAOffset);


			ftmAction actionGetDVGA = new ftmAction(this);
			actionGetDVGA.apiTestName = "QLIB_FTM_GET_DUAL_CARRIER_DVGA_OFFSET";
			ftmCtrlData txtCtrlOutput = new ftmCtrlData(txtGetOffset, FTMDATASIZE.FTM_SHORT);
			actionGetDVGA.addOutput(txtCtrlOutput);
			ftmCtrlData txtAgcInput = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_SHORT);
			actionGetDVGA.addInput(txtAgcInput);
			actionGetDVGA.testBriefDesp = "Get DVGA offset of the current channel in 1/120th dB";


			ArrayList actionlist1 = new ArrayList();
			actionlist1.Add(actionSetMode);
			actionlist1.Add(actionGetDVGA);
			Actions2Button(actionlist1, bnGetDVGAOffset);

			//Input dbm, output AGC//

			ftmAction actionConvDbmtoAGC = new ftmAction(this);
			actionConvDbmtoAGC.apiTestName = "Helper_ConvertDbmToAgc";
			actionConvDbmtoAGC.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";
			ftmValueData modevalue = new ftmValueData(FTM_DBM_2_AGC_MODE.WCDMA, FTMDATASIZE.FTM_USHORT);
			// One text box is read as a double and written back as an int, so the dBm entered is
			// replaced by the AGC result.
			ftmCtrlData txtPowerIn = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData txtAGCOut = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_INT);
			actionConvDbmtoAGC.addInput(modevalue);
			actionConvDbmtoAGC.addInput(txtPowerIn);
			actionConvDbmtoAGC.addOutput(txtAGCOut);

			ArrayList actionlist2 = new ArrayList();
			actionlist2.Add(actionConvDbmtoAGC);
			Actions2Button(actionlist2, bnConvert);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and the null check
			// skips it.
			if( disposing )
			{
				if(components != null)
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
			// pageDCWCDMARxDVGAOffset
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
