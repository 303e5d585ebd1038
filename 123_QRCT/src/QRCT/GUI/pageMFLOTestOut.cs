/*
 * Binds a checkbox and a button to one call that sets the LO test output pin. The constructor
 * registers the checkbox in ctrlTable. It then builds an action whose only input is that checkbox,
 * sent as one unsigned byte. The action has no outputs, so there is no result box.
 */
#define _SaveAndRestoreExtendedState

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFLOTestOut.
	/// </summary>
	public class pageMFLOTestOut : genericTestApi
	{
		private System.Windows.Forms.Button bnSetTestOut;
        private System.Windows.Forms.CheckBox chkTestOutOff;
		private System.ComponentModel.IContainer components = null;

		#region constructor

		/// <summary>
		/// set LO output signal page contructor.
		/// </summary>
		public pageMFLOTestOut()
		{
			InitializeComponent();

			testApiTitle="LO Test Output";
            // Unlike on the other pages, the name is not reassigned here. The key is the designer
            // name "chkTestOutOff" that InitializeComponent set.
            ctrlTable.Add(chkTestOutOff.Name, chkTestOutOff);

			{
				ftmAction action0=new ftmAction(this);
				ftmCtrlData inputData0 = new ftmCtrlData(chkTestOutOff, FTMDATASIZE.FTM_UCHAR);
				action0.addInput(inputData0);

				action0.apiTestName="QMCC_HWTC_MF_LO_TEST_OUT";
                action0.testBriefDesp = "Turn the LO test output pin on or off";
				ArrayList actions=new ArrayList();
				actions.Add(action0);
				Actions2Button(actions, this.bnSetTestOut);
			}
		}
		#endregion constructor




		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finalizer; base.Dispose runs in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnSetTestOut = new System.Windows.Forms.Button();
            this.chkTestOutOff = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// bnSetTestOut
			// 
			this.bnSetTestOut.Location = new System.Drawing.Point(168, 8);
			this.bnSetTestOut.Name = "bnSetTestOut";
			this.bnSetTestOut.Size = new System.Drawing.Size(110, 20);
			this.bnSetTestOut.TabIndex = 1;
			this.bnSetTestOut.Text = "Set LO Test Output";
			// 
			// chkTestOutOff
			// 
			this.chkTestOutOff.Location = new System.Drawing.Point(8, 8);
			this.chkTestOutOff.Name = "chkTestOutOff";
			this.chkTestOutOff.Size = new System.Drawing.Size(160, 24);
			this.chkTestOutOff.TabIndex = 0;
			this.chkTestOutOff.Text = "LO Test Output Pin Off";
			// 
			// pageMFLOTestOut
			// 
            this.Controls.Add(this.chkTestOutOff);
			this.Controls.Add(this.bnSetTestOut);
			this.Name = "pageMFLOTestOut";
			this.Size = new System.Drawing.Size(280, 32);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
