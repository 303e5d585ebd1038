using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Test page with a single button that runs the PMIC hard-reset command; it takes no inputs and
	/// shows no outputs.
	/// </summary>
	public class pagePmicCommon : QRCT.GUI.genericTestApi
	{

		/// <remarks>
		/// Required designer variable.
		/// </remarks>
		private System.ComponentModel.IContainer components;

		public pagePmicCommon() : base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			testApiTitle = "PMIC Hard Reset";

			// Runs after InitializeComponent because it binds the action to bnReset, which is
			// still null before that call.
			configPmicHardReset();
		}
		
			
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		/// <remarks>
		/// Clean up any resources being used.
		/// </remarks>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.bnReset = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			//groupBox2
			//
			this.groupBox2.Controls.Add(this.bnReset);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(192, 56);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Hard Reset";
			//
			//bnReset
			//
			this.bnReset.Location = new System.Drawing.Point(8, 24);
			this.bnReset.Name = "bnReset";
			this.bnReset.Size = new System.Drawing.Size(110, 20);
			this.bnReset.TabIndex = 1;
			this.bnReset.Text = "Reset";
			//
			//pagePmicCommon
			//
			this.Controls.Add(this.groupBox2);
			this.Name = "pagePmicCommon";
			this.Size = new System.Drawing.Size(208, 72);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button bnReset;
		//End of pagePmicCommon

		private void configPmicHardReset()
		{
	
			ftmAction action = new ftmAction(this);
			
			action.apiTestName = "QLIB_FTM_PMIC_TEST_HARD_RESET";
			action.testBriefDesp = "Resets all of the PMIC hardware blocks, excluding the RTC";
			
			ArrayList actionList = new ArrayList();
			actionList.Add(action);
			
			// The same one-action list is bound to both the Enter key and the button click, so
			// either one sends the reset command once.
			this.Actions2Control_OnEnter(actionList, bnReset);	//click ENTER
			this.Actions2Button(actionList, bnReset);	//click button
			
		}	//configPmicHardReset
		
	}	//end of class pagePmicCommon
	
}	//end of namespace QRCT.GUI
