/*
 * Sends an NS value typed into a text box when the "Set NS" button is pressed. AddActions builds a
 * two-step list: the FTM mode set from modeID, then QLIB_FTM_LTE_SET_NET_SIG_VALUE with the box's
 * content as one FTM_UCHAR input. The list is handed to Actions2Button with the button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI.pages.RF.commonPage
{
	public class pageSetNS : genericTestApi
	{
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtSetNSValue;
		private System.Windows.Forms.Button bnSetNS;
		private System.ComponentModel.IContainer components;

		public pageSetNS()
		{
			InitializeComponent();
		}
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "Set Tx Power";

			ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(modeFTMData);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";
				
			ftmAction setNS = new ftmAction(this);
			setNS.apiTestName = "QLIB_FTM_LTE_SET_NET_SIG_VALUE";
			// The NS value is the only input of this step and is sent as a single FTM_UCHAR.
			ftmCtrlData nsValue = new ftmCtrlData(this.txtSetNSValue, FTMDATASIZE.FTM_UCHAR);
			setNS.addInput(nsValue);
			setNS.testBriefDesp = "Set NS Value";

			ArrayList testsToPerform = new ArrayList();
			testsToPerform.Add(modeAction);
			testsToPerform.Add(setNS);

			Actions2Button(testsToPerform, this.bnSetNS);

		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose; the base call runs
			// in both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label13 = new System.Windows.Forms.Label();
			this.txtSetNSValue = new System.Windows.Forms.TextBox();
			this.bnSetNS = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(56, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(52, 24);
			this.label13.TabIndex = 40;
			this.label13.Text = "NS Value";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSetNSValue
			// 
			this.txtSetNSValue.Location = new System.Drawing.Point(8, 16);
			this.txtSetNSValue.Name = "txtSetNSValue";
			this.txtSetNSValue.Size = new System.Drawing.Size(40, 20);
			this.txtSetNSValue.TabIndex = 41;
			this.txtSetNSValue.Text = "";
			// 
			// bnSetNS
			// 
			this.bnSetNS.Location = new System.Drawing.Point(120, 16);
			this.bnSetNS.Name = "bnSetNS";
			this.bnSetNS.Size = new System.Drawing.Size(50, 20);
			this.bnSetNS.TabIndex = 42;
			this.bnSetNS.Text = "Set NS";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtSetNSValue);
			this.groupBox1.Controls.Add(this.bnSetNS);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(176, 48);
			this.groupBox1.TabIndex = 43;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set NS Value";
			// 
			// pageSetNS
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageSetNS";
			this.Size = new System.Drawing.Size(184, 56);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
