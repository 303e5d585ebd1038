#define _SaveAndRestoreExtendedState

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFGetRSSI.
	/// </summary>
	public class pageMFGetRSSI : genericTestApi
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnGetRxRSSI;
		private System.Windows.Forms.TextBox txtRxRSSI;
		private System.ComponentModel.IContainer components = null;

		#region constructor

		/// <summary>
		/// Get Rx RSSI Api page constructor.
		/// </summary>
		public pageMFGetRSSI()
		{
			InitializeComponent();

            testApiTitle = "Get RX RSSI";

            // The name is set before registration so the table key is RxRSSI.
            txtRxRSSI.Name = "RxRSSI";

            ctrlTable.Add(txtRxRSSI.Name, txtRxRSSI);
			{
				// Builds a single output-only action. It sends no inputs and fills one read-only
				// box with the value returned.
				ftmAction action0=new ftmAction(this);
                // The result box is declared with size FTM_SHORT, the 16-bit signed RSSI; this size
                // decides how the returned value is read into the box.
                ftmCtrlData outputData0 = new ftmCtrlData(txtRxRSSI, FTMDATASIZE.FTM_SHORT);
                action0.addOutput(outputData0);

                action0.apiTestName = "QLIB_FTM_MF_GET_RX_RSSI";
                action0.testBriefDesp = "Get a 16-bit signed receiver signal strength indicator (RSSI) value";
				ArrayList actions=new ArrayList();
				actions.Add(action0);
				Actions2Button(actions, this.bnGetRxRSSI);
			}
		}
		#endregion constructor

		#region dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion dispose

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bnGetRxRSSI = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRxRSSI = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnGetRxRSSI
            // 
            this.bnGetRxRSSI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRxRSSI.Location = new System.Drawing.Point(8, 32);
            this.bnGetRxRSSI.Name = "bnGetRxRSSI";
            this.bnGetRxRSSI.Size = new System.Drawing.Size(110, 20);
            this.bnGetRxRSSI.TabIndex = 1;
            this.bnGetRxRSSI.Text = "Get Rx RSSI";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(113, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Rx RSSI";
            // 
            // txtRxRSSI
            // 
            this.txtRxRSSI.Location = new System.Drawing.Point(8, 8);
            this.txtRxRSSI.Name = "txtRxRSSI";
            this.txtRxRSSI.ReadOnly = true;
            this.txtRxRSSI.TabIndex = 0;
            this.txtRxRSSI.Text = "";
            // 
            // pageMFGetRSSI
            // 
            this.Controls.Add(this.txtRxRSSI);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bnGetRxRSSI);
            this.Name = "pageMFGetRSSI";
            this.Size = new System.Drawing.Size(168, 56);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
