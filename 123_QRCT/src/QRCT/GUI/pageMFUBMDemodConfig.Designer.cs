using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMDemodConfig : genericTestApi
	{
		private System.Windows.Forms.Button bnDemodConfig;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cboDMTTMode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboICMode;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboAdaptThresh;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboPPC;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboFFTSize;
		private System.Windows.Forms.ComboBox cboCPLength;
		private System.Windows.Forms.ComboBox cboPilotPattern;
		private System.ComponentModel.IContainer components;

		#region constructor
		public pageMFUBMDemodConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Demod Config";

			//Control Name List
			ctrlTable.Add(this.cboFFTSize.Name, this.cboFFTSize);
			ctrlTable.Add(this.cboCPLength.Name, this.cboCPLength);
			ctrlTable.Add(this.cboPPC.Name, this.cboPPC);
			ctrlTable.Add(this.cboPilotPattern.Name, this.cboPilotPattern);
			ctrlTable.Add(this.cboAdaptThresh.Name, this.cboAdaptThresh);
			ctrlTable.Add(this.cboICMode.Name, this.cboICMode);
			ctrlTable.Add(this.cboDMTTMode.Name, this.cboDMTTMode);

			//Change the tool tip here.
			apiToolTip.SetToolTip(this.cboFFTSize, "The FFT Size");
			apiToolTip.SetToolTip(this.cboCPLength, "The CP Length");
			apiToolTip.SetToolTip(this.cboPPC, "PPC Symbols Present");
			apiToolTip.SetToolTip(this.cboPilotPattern, "The Pilot Pattern");
			apiToolTip.SetToolTip(this.cboAdaptThresh, "Adaptive Thresholding");
			apiToolTip.SetToolTip(this.cboICMode, "Interference Cancellation Method");
			apiToolTip.SetToolTip(this.cboDMTTMode, "DMTT Mode");

			//Initialize combobox variables
			ArrayList al = new ArrayList();
			al.Add(new CFtmDataPair("", ""));
			al.Add(new CFtmDataPair("2K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_2K_FFT));
			al.Add(new CFtmDataPair("4K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_4K_FFT));
			al.Add(new CFtmDataPair("8K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_8K_FFT));
			ComboDataBind(cboFFTSize, al);

			ArrayList al1 = new ArrayList();
			al1.Add(new CFtmDataPair("", ""));
			al1.Add(new CFtmDataPair("1/16", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_16_CP_LENGTH));
			al1.Add(new CFtmDataPair("1/8", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_8_CP_LENGTH));
			al1.Add(new CFtmDataPair("3/16", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_3_16_CP_LENGTH));
			al1.Add(new CFtmDataPair("1/4", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_4_CP_LENGTH));
			ComboDataBind(cboCPLength, al1);

			ArrayList al2 = new ArrayList();
			al2.Add(new CFtmDataPair("", ""));
			al2.Add(new CFtmDataPair("No PPC Symbols", 0));
			al2.Add(new CFtmDataPair("PPC Symbols", 1));
			ComboDataBind(cboPPC, al2);

			ArrayList al3 = new ArrayList();
			al3.Add(new CFtmDataPair("", ""));
			al3.Add(new CFtmDataPair("(2, 6)", FTM_MFLO_PILOT_PATTERN.FTM_MFLO_2_6_PILOT_PATTERN));
			al3.Add(new CFtmDataPair("(0, 3, 6)", FTM_MFLO_PILOT_PATTERN.FTM_MFLO_0_3_6_PILOT_PATTERN));
			ComboDataBind(cboPilotPattern, al3);

			ArrayList al4 = new ArrayList();
			al4.Add(new CFtmDataPair("", ""));
			al4.Add(new CFtmDataPair("Disabled", 0));
			al4.Add(new CFtmDataPair("Enabled", 1));
			ComboDataBind(cboAdaptThresh, al4);

			ArrayList al5 = new ArrayList();
			al5.Add(new CFtmDataPair("", ""));
			al5.Add(new CFtmDataPair("Disabled", 0));
			al5.Add(new CFtmDataPair("Fixed Enabled", 1));
            al5.Add(new CFtmDataPair("Dynamic", 3));
         
			ComboDataBind(cboICMode, al5);

			ArrayList al6 = new ArrayList();
			al6.Add(new CFtmDataPair("", ""));
			al6.Add(new CFtmDataPair("Disabled", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_DISABLED));
			al6.Add(new CFtmDataPair("Legacy", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_LEGACY));
			al6.Add(new CFtmDataPair("TDM2 (rDSP Not Used)", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_NOT_USED));
			al6.Add(new CFtmDataPair("TDM2 (rDSP Used)", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_USED));
			al6.Add(new CFtmDataPair("TPC Based", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_TPC_BASED));
			ComboDataBind(cboDMTTMode, al6);

			//Initialize test api variables
			ftmAction myACtion = new ftmAction(this);

			ftmCtrlData fft_size = new ftmCtrlData(cboFFTSize, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cp = new ftmCtrlData(cboCPLength, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cbo1 = new ftmCtrlData(cboPPC, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cbo2 = new ftmCtrlData(cboPilotPattern, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cbo3 = new ftmCtrlData(cboAdaptThresh, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cbo4 = new ftmCtrlData(cboICMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cbo5 = new ftmCtrlData(cboDMTTMode, FTMDATASIZE.FTM_UCHAR);

			myACtion.addInput(fft_size);
			myACtion.addInput(cp);
			myACtion.addInput(cbo1);
			myACtion.addInput(cbo2);
			myACtion.addInput(cbo3);
			myACtion.addInput(cbo4);
			myACtion.addInput(cbo5);

			myACtion.apiTestName = "QLIB_FTM_UBM_MF_SET_DEMOD_CONFIG";
			myACtion.testBriefDesp = "Demodualation Configuration";

			ArrayList actions = new ArrayList();
			actions.Add(myACtion);

			this.Actions2Button(actions, bnDemodConfig);
		}
		#endregion

		#region dispose function
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region init function
		#region Container, Designer support
		private void InitializeComponent()
		{
			this.bnDemodConfig = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.cboDMTTMode = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboICMode = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboAdaptThresh = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cboPPC = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboFFTSize = new System.Windows.Forms.ComboBox();
			this.cboCPLength = new System.Windows.Forms.ComboBox();
			this.cboPilotPattern = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// bnDemodConfig
			// 
			this.bnDemodConfig.Location = new System.Drawing.Point(8, 176);
			this.bnDemodConfig.Name = "bnDemodConfig";
			this.bnDemodConfig.Size = new System.Drawing.Size(110, 20);
			this.bnDemodConfig.TabIndex = 29;
			this.bnDemodConfig.Text = "Demod Config";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(152, 154);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 28;
			this.label7.Text = "DMTT";
			// 
			// cboDMTTMode
			// 
			this.cboDMTTMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDMTTMode.Location = new System.Drawing.Point(8, 152);
			this.cboDMTTMode.Name = "cboDMTTMode";
			this.cboDMTTMode.Size = new System.Drawing.Size(136, 21);
			this.cboDMTTMode.TabIndex = 27;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 130);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 26;
			this.label6.Text = "IC Mode";
			// 
			// cboICMode
			// 
			this.cboICMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboICMode.Location = new System.Drawing.Point(8, 128);
			this.cboICMode.Name = "cboICMode";
			this.cboICMode.Size = new System.Drawing.Size(100, 21);
			this.cboICMode.TabIndex = 25;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 108);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 24;
			this.label5.Text = "Adapt. Thresh.";
			// 
			// cboAdaptThresh
			// 
			this.cboAdaptThresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdaptThresh.Location = new System.Drawing.Point(8, 104);
			this.cboAdaptThresh.Name = "cboAdaptThresh";
			this.cboAdaptThresh.Size = new System.Drawing.Size(100, 21);
			this.cboAdaptThresh.TabIndex = 23;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 22;
			this.label4.Text = "Pilot Pattern";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 20;
			this.label3.Text = "PPC Symbols";
			// 
			// cboPPC
			// 
			this.cboPPC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPPC.Location = new System.Drawing.Point(8, 56);
			this.cboPPC.Name = "cboPPC";
			this.cboPPC.Size = new System.Drawing.Size(100, 21);
			this.cboPPC.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "CP Length";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 17;
			this.label1.Text = "FFT Size";
			// 
			// cboFFTSize
			// 
			this.cboFFTSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFFTSize.Location = new System.Drawing.Point(8, 8);
			this.cboFFTSize.Name = "cboFFTSize";
			this.cboFFTSize.Size = new System.Drawing.Size(100, 21);
			this.cboFFTSize.TabIndex = 15;
			// 
			// cboCPLength
			// 
			this.cboCPLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCPLength.Location = new System.Drawing.Point(8, 32);
			this.cboCPLength.Name = "cboCPLength";
			this.cboCPLength.Size = new System.Drawing.Size(100, 21);
			this.cboCPLength.TabIndex = 16;
			// 
			// cboPilotPattern
			// 
			this.cboPilotPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPilotPattern.Location = new System.Drawing.Point(8, 80);
			this.cboPilotPattern.Name = "cboPilotPattern";
			this.cboPilotPattern.Size = new System.Drawing.Size(100, 21);
			this.cboPilotPattern.TabIndex = 21;
			// 
			// pageMFUBMDemodConfig
			// 
			this.Controls.Add(this.bnDemodConfig);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cboDMTTMode);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cboICMode);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cboAdaptThresh);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboPPC);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboFFTSize);
			this.Controls.Add(this.cboCPLength);
			this.Controls.Add(this.cboPilotPattern);
			this.Name = "pageMFUBMDemodConfig";
			this.Size = new System.Drawing.Size(208, 200);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
