/*
 * Sends a TDSCDMA TPC control command built from two combo boxes and shows the returned status in
 * a read-only text box. AddAction fills both combos with label/value pairs. It then makes them
 * inputs, and the status box the output, of one action tied to the Set button through
 * Actions2Button. The Click handler wired in InitializeComponent is empty, so the button's
 * behaviour comes from what AddAction sets up.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT;



namespace QRCT.GUI
{
	public class pageTDSCDMA_TPC : QRCT.GUI.genericTestApi
	{
		#region WinForm Designe Code
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboOverride;
		private System.Windows.Forms.Button bnSetTPC;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.ComboBox cboTPCPattern;

		private System.ComponentModel.Container components = null;
		#endregion

		public pageTDSCDMA_TPC()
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
			this.cboOverride = new System.Windows.Forms.ComboBox();
			this.bnSetTPC = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.cboTPCPattern = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboOverride
			// 
			this.cboOverride.Location = new System.Drawing.Point(8, 16);
			this.cboOverride.Name = "cboOverride";
			this.cboOverride.Size = new System.Drawing.Size(112, 21);
			this.cboOverride.TabIndex = 1;
			this.cboOverride.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// bnSetTPC
			// 
			this.bnSetTPC.Location = new System.Drawing.Point(8, 64);
			this.bnSetTPC.Name = "bnSetTPC";
			this.bnSetTPC.Size = new System.Drawing.Size(72, 23);
			this.bnSetTPC.TabIndex = 2;
			this.bnSetTPC.Text = "Set";
			this.bnSetTPC.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtStatus);
			this.groupBox1.Controls.Add(this.cboTPCPattern);
			this.groupBox1.Controls.Add(this.bnSetTPC);
			this.groupBox1.Controls.Add(this.cboOverride);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 136);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TPC control";
			// 
			// txtStatus
			// 
			this.txtStatus.Location = new System.Drawing.Point(8, 96);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.TabIndex = 4;
			this.txtStatus.Text = "";
			// 
			// cboTPCPattern
			// 
			this.cboTPCPattern.Location = new System.Drawing.Point(8, 40);
			this.cboTPCPattern.Name = "cboTPCPattern";
			this.cboTPCPattern.Size = new System.Drawing.Size(112, 21);
			this.cboTPCPattern.TabIndex = 3;
			// 
			// pageTDSCDMA_TPC
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageTDSCDMA_TPC";
			this.Size = new System.Drawing.Size(128, 224);
			this.Load += new System.EventHandler(this.pageTDSCDMAULPwr_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Virtual so a derived page can change the command; AddAction reads it when it builds the
		/// action.
		/// </summary>
		protected virtual string berCommand => "QLIB_FTM_TDSCDMA_BER_TPC_CONTROL";
		#region GUI Mapping
		public void AddAction()
		{

			ArrayList override_controlSet = new ArrayList();
			// Ignore maps to 0 and Override to 1, and the chosen value is sent as an FTM_USHORT.
			override_controlSet.Add(new CFtmDataPair("Ignore TPC Pattern", 0));
			override_controlSet.Add(new CFtmDataPair("Override TPC Pattern", 1));
			ComboDataBind(cboOverride, override_controlSet);

			ArrayList tpc_controlSet = new ArrayList();
			// Up is listed first and maps to 1, Down maps to 0, and this value is sent as an
			// FTM_ULONG, unlike the override flag's FTM_USHORT.
			tpc_controlSet.Add(new CFtmDataPair("Up", 1));
			tpc_controlSet.Add(new CFtmDataPair("Down", 0));
			ComboDataBind(cboTPCPattern, tpc_controlSet);
	
			ftmCtrlData inputTxt_override =  new ftmCtrlData(cboOverride, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData inputTxt_TPC = new ftmCtrlData(cboTPCPattern, FTMDATASIZE.FTM_ULONG);
			// The status comes back as an FTM_USHORT into txtStatus, which is read-only so the
			// user cannot edit the result.
			ftmCtrlData  outputStatus = new ftmCtrlData(txtStatus, FTMDATASIZE.FTM_USHORT);

			ftmAction AGCTPCAction = new ftmAction(this);
			AGCTPCAction.addInput(inputTxt_override);
			AGCTPCAction.addInput(inputTxt_TPC);
			AGCTPCAction.apiTestName = berCommand;
			AGCTPCAction.addOutput(outputStatus);
			ArrayList AList = new ArrayList();
			AList.Add(AGCTPCAction);
			Actions2Button(AList, bnSetTPC);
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
