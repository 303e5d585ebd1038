using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	/// <summary>
	/// Page with one button that puts the phone into MediaFLO test mode.
	/// </summary>
	public class pageMFInitial : genericTestApi
	{
		private System.Windows.Forms.Button bnSetMode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFInitial()
		{
			InitializeComponent();
			testApiTitle = "Initialize MediaFLO";
			ftmAction actInitRBR = new ftmAction(this);
			// A fixed value, not a control, so the mode is always the same; sent as a signed
			// 16-bit value.
			ftmValueData phoneMode = new ftmValueData(FTM_PHONE_MODE_ENUM.PHONE_MODE_MF_700,FTMDATASIZE.FTM_SHORT);
			actInitRBR.addInput(phoneMode);
			actInitRBR.apiTestName = "QLIB_FTM_SET_MODE";
			actInitRBR.testBriefDesp = "Initialize the mobile into MediaFlo mode";
			ArrayList actions = new ArrayList();
			actions.Add(actInitRBR);
			Actions2Button(actions, bnSetMode);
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
			this.bnSetMode = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnSetMode
			// 
			this.bnSetMode.Location = new System.Drawing.Point(8, 8);
			this.bnSetMode.Name = "bnSetMode";
			this.bnSetMode.Size = new System.Drawing.Size(110, 20);
			this.bnSetMode.TabIndex = 0;
			this.bnSetMode.Text = "Init MediaFLO";
			// 
			// pageMFInitial
			// 
			this.Controls.Add(this.bnSetMode);
			this.Name = "pageMFInitial";
			this.Size = new System.Drawing.Size(128, 32);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
