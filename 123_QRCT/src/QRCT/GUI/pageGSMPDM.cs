using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageGSMPDM.
	/// </summary>
	public class pageGSMPDM : genericTestApi
	{
		private System.Windows.Forms.TextBox txtVCTCXO;
		private System.Windows.Forms.Button bnSetPDM;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pageGSMPDM()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			testApiTitle = "Set PDM";

			// The control is registered under its designer Name, so renaming the text box in the
			// designer changes the key the test table uses.
			ctrlTable.Add(this.txtVCTCXO.Name,this.txtVCTCXO);

			// api1
			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_SET_PDM_signed";
			// The first input is the fixed PDM selector for GSM VCTCXO adjust; the typed value
			// follows it, so the order of these two inputs matters.
			ftmValueData apiData = new ftmValueData(FTM_PDM_TYPE.PDM_GSM_VCTCXO_ADJ , FTMDATASIZE.FTM_USHORT);
			// The typed value is sent as a signed short while the selector is an unsigned short.
			ftmCtrlData apiCtrlData = new ftmCtrlData(txtVCTCXO,FTMDATASIZE.FTM_SHORT);
			a.addInput(apiData);
			a.addInput(apiCtrlData);      
			a.testBriefDesp = "Set the value of VCT XCO Adjust PDM";
		
			ArrayList apiList = new ArrayList();
			apiList.Add(a);

			// Binds the action list to the button, so pressing it runs the set PDM call.
			Actions2Button(apiList,bnSetPDM);   
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.bnSetPDM = new System.Windows.Forms.Button();
			this.txtVCTCXO = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bnSetPDM
			// 
			this.bnSetPDM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetPDM.Location = new System.Drawing.Point(112, 6);
			this.bnSetPDM.Name = "bnSetPDM";
			this.bnSetPDM.Size = new System.Drawing.Size(110, 20);
			this.bnSetPDM.TabIndex = 1;
			this.bnSetPDM.Text = "TCXO Adj PDM";
			// 
			// txtVCTCXO
			// 
			this.txtVCTCXO.Location = new System.Drawing.Point(8, 6);
			this.txtVCTCXO.Name = "txtVCTCXO";
			this.txtVCTCXO.Size = new System.Drawing.Size(103, 20);
			this.txtVCTCXO.TabIndex = 0;
			this.txtVCTCXO.Text = "";
			// 
			// pageGSMPDM
			// 
			this.Controls.Add(this.bnSetPDM);
			this.Controls.Add(this.txtVCTCXO);
			this.Name = "pageGSMPDM";
			this.Size = new System.Drawing.Size(232, 32);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
