/*
 * Builds a panel that sends a mode-ID command followed by a set-Tx-power command when its button
 * is pressed. The enable check box is passed as an unsigned-char input and the power text box as a
 * signed-short input. The group box caption shows the power unit as dBm*10, so typing 155 requests
 * 15.5 dBm and a negative entry such as -50 requests -5.0 dBm. AddActions must be called after
 * construction to register the check box, set its tooltip and attach the two-step list to the
 * button.
 */
using System.Collections;
namespace QRCT.GUI.pages.RF.commonPage
{
	/// <summary>
	/// Summary description for pageSetTxPower.
	/// </summary>
    public class pageSetTxPower : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtSetTxPowerValue;
		private System.Windows.Forms.Button bnSetTxPower;
        private System.Windows.Forms.CheckBox ckBoxSetTxPowerEnable;
        private System.ComponentModel.IContainer components;
		
		public pageSetTxPower()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}		
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{			
			testApiTitle  = title + "Set Tx Power";
			//
			// change the mapping for ckBoxSetTxPowerEnable
			//
			ctrlTable.Remove(ckBoxSetTxPowerEnable.Name);
			ctrlTable.Add(ckBoxSetTxPowerEnable.Name, ckBoxSetTxPowerEnable);

			// setup tooltips
			apiToolTip.SetToolTip(ckBoxSetTxPowerEnable, "Check:Enable Set Tx Power, Uncheck:Disable Set Tx Power");

			//
			//  set mode ID
		    //
			ftmValueData dataMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction action1 = new ftmAction(this);
            action1.addInput(dataMode);
			action1.apiTestName = "QLIB_FTM_SET_MODE_ID";
			       
			//
			//  set tx power
			//
			ftmAction action2 = new ftmAction(this);    
			action2.apiTestName = "QLIB_FTM_SET_TX_POWER_DBM";
			ftmCtrlData dataTxPowerEnable = new ftmCtrlData(ckBoxSetTxPowerEnable, FTMDATASIZE.FTM_UCHAR);
			// A signed short is used so that negative dBm*10 values can be carried. The text box
			// itself has no key filter.
			ftmCtrlData dataTxPowerValue = new ftmCtrlData(txtSetTxPowerValue, FTMDATASIZE.FTM_SHORT);
            action2.addInput(dataTxPowerEnable);
			action2.addInput(dataTxPowerValue);
			action2.testBriefDesp = "Set Tx Power";

			// The list holds the mode-ID action ahead of the power action.
			ArrayList actions = new ArrayList();
			actions.Add(action1);
			actions.Add(action2);
			
			//
			// event handler
			//
			Actions2Button(actions, bnSetTxPower);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true. The base dispose
			// always runs.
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
			this.label13 = new System.Windows.Forms.Label();
			this.txtSetTxPowerValue = new System.Windows.Forms.TextBox();
			this.bnSetTxPower = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckBoxSetTxPowerEnable = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(160, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(57, 24);
			this.label13.TabIndex = 40;
			this.label13.Text = "Tx Power";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSetTxPowerValue
			// 
			this.txtSetTxPowerValue.Location = new System.Drawing.Point(80, 16);
			this.txtSetTxPowerValue.Name = "txtSetTxPowerValue";
			this.txtSetTxPowerValue.Size = new System.Drawing.Size(72, 20);
			this.txtSetTxPowerValue.TabIndex = 41;
			this.txtSetTxPowerValue.Text = "";
			// 
			// bnSetTxPower
			// 
			this.bnSetTxPower.Location = new System.Drawing.Point(240, 16);
			this.bnSetTxPower.Name = "bnSetTxPower";
			this.bnSetTxPower.Size = new System.Drawing.Size(80, 20);
			this.bnSetTxPower.TabIndex = 42;
			this.bnSetTxPower.Text = "Set Tx Power";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckBoxSetTxPowerEnable);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtSetTxPowerValue);
			this.groupBox1.Controls.Add(this.bnSetTxPower);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 48);
			this.groupBox1.TabIndex = 43;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set Tx Power (dBm*10)";
			// 
			// ckBoxSetTxPowerEnable
			// 
			this.ckBoxSetTxPowerEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxSetTxPowerEnable.Location = new System.Drawing.Point(16, 16);
			this.ckBoxSetTxPowerEnable.Name = "ckBoxSetTxPowerEnable";
			this.ckBoxSetTxPowerEnable.Size = new System.Drawing.Size(60, 24);
			this.ckBoxSetTxPowerEnable.TabIndex = 43;
			this.ckBoxSetTxPowerEnable.Text = "Enable";
			// 
			// pageSetTxPower
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageSetTxPower";
			this.Size = new System.Drawing.Size(336, 56);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
