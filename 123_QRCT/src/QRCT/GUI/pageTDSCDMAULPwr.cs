/*
 * Lets the user set a TDSCDMA uplink power override. A combo box picks ON or OFF and a text box
 * holds the power level, and both become inputs of one action tied to the Set button. AddAction
 * fills the combo and builds that action, while InitializeComponent only lays out the controls.
 * The Set button's own wired Click handler is empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT;



namespace QRCT.GUI
{
	public class pageTDSCDMAULPwr : QRCT.GUI.genericTestApi
	{
		#region WinForm Designe Code
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnSetPwr;
		private System.Windows.Forms.TextBox txtULPwr;
		private System.Windows.Forms.ComboBox cboOnOff;
		protected System.Windows.Forms.GroupBox groupBox1;
	
		private System.ComponentModel.Container components = null;
		#endregion

		public pageTDSCDMAULPwr()
		{
			InitializeComponent();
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
			this.txtULPwr = new System.Windows.Forms.TextBox();
			this.cboOnOff = new System.Windows.Forms.ComboBox();
			this.bnSetPwr = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtULPwr
			// 
			this.txtULPwr.Location = new System.Drawing.Point(96, 24);
			this.txtULPwr.Name = "txtULPwr";
			this.txtULPwr.Size = new System.Drawing.Size(48, 20);
			this.txtULPwr.TabIndex = 0;
			this.txtULPwr.Text = "";
			this.txtULPwr.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// cboOnOff
			// 
			this.cboOnOff.Location = new System.Drawing.Point(8, 24);
			this.cboOnOff.Name = "cboOnOff";
			this.cboOnOff.Size = new System.Drawing.Size(80, 21);
			this.cboOnOff.TabIndex = 1;
			this.cboOnOff.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// bnSetPwr
			// 
			this.bnSetPwr.Location = new System.Drawing.Point(216, 24);
			this.bnSetPwr.Name = "bnSetPwr";
			this.bnSetPwr.Size = new System.Drawing.Size(64, 23);
			this.bnSetPwr.TabIndex = 2;
			this.bnSetPwr.Text = "Set";
			this.bnSetPwr.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(152, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "dBm*10";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bnSetPwr);
			this.groupBox1.Controls.Add(this.cboOnOff);
			this.groupBox1.Controls.Add(this.txtULPwr);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 64);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TDSCDMA (TxAGC) Power Override";
			// 
			// pageTDSCDMAULPwr
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageTDSCDMAULPwr";
			this.Size = new System.Drawing.Size(296, 64);
			this.Load += new System.EventHandler(this.pageTDSCDMAULPwr_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Virtual so a subclass can substitute its command name; AddAction reads it when it builds
		/// the action.
		/// </summary>
		protected virtual string berCommand => "QLIB_FTM_TDSCDMA_BER_SET_UL_POWER";
		#region GUI Mapping
		public void AddAction()
		{

			ArrayList onoff_controlSet = new ArrayList();
			// ON is listed first and maps to 1, OFF maps to 0, and the chosen value goes out as an
			// FTM_UCHAR.
			onoff_controlSet.Add(new CFtmDataPair("ON", 1));
			onoff_controlSet.Add(new CFtmDataPair("OFF", 0));
			ComboDataBind(cboOnOff, onoff_controlSet);		
			ftmCtrlData inputTxt_onoffControl =  new ftmCtrlData(cboOnOff, FTMDATASIZE.FTM_UCHAR);
			// Power is read as an FTM_SHORT in the units shown on label1, dBm*10, so typing -105
			// stands for -10.5 dBm.
			ftmCtrlData inputTxt_ULPwr = new ftmCtrlData(txtULPwr, FTMDATASIZE.FTM_SHORT);

			ftmAction AGCULPdmAction = new ftmAction(this);
			// The on/off flag is added as the first input, ahead of the power value.
			AGCULPdmAction.addInput(inputTxt_onoffControl);
			AGCULPdmAction.addInput(inputTxt_ULPwr);
			AGCULPdmAction.apiTestName = berCommand;
			ArrayList AList = new ArrayList();
			AList.Add(AGCULPdmAction);
			Actions2Button(AList, bnSetPwr);
		}
		#endregion

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}

		private void pageTDSCDMAULPwr_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
