/*
 * Builds a two-button panel that switches the transmit chain on or off. Each button gets its own
 * two-step action list, and both lists begin with the same mode-ID action object. Only the second
 * step differs: the Tx-on command or the Tx-off command. AddActions must be called after
 * construction to build the actions and bind them to the buttons.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageSetTxOnOff.
	/// </summary>
    public class pageSetTxOnOff : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.Button bnSetOn;
		private System.Windows.Forms.Button bnSetOff;
		
		private void InitializeComponent()
		{
			this.bnSetOn = new System.Windows.Forms.Button();
			this.bnSetOff = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnSetOn
			// 
			this.bnSetOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetOn.Location = new System.Drawing.Point(8, 8);
			this.bnSetOn.Name = "bnSetOn";
			this.bnSetOn.Size = new System.Drawing.Size(110, 20);
			this.bnSetOn.TabIndex = 0;
			this.bnSetOn.Text = "Set Tx On";
			// 
			// bnSetOff
			// 
			this.bnSetOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetOff.Location = new System.Drawing.Point(8, 32);
			this.bnSetOff.Name = "bnSetOff";
			this.bnSetOff.Size = new System.Drawing.Size(110, 20);
			this.bnSetOff.TabIndex = 1;
			this.bnSetOff.Text = "Set Tx Off";
			// 
			// pageSetTxOnOff
			// 
			this.Controls.Add(this.bnSetOff);
			this.Controls.Add(this.bnSetOn);
			this.Name = "pageSetTxOnOff";
			this.Size = new System.Drawing.Size(128, 64);
			this.ResumeLayout(false);
		}
		
		
		public pageSetTxOnOff()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}		
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle  = title + "Tx On/Off";

			//
			// setModeID
			//
			ftmValueData data = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			// This single action instance is shared by both lists below, so any change made to it
			// affects both buttons.
			ftmAction action1 = new ftmAction(this);
			action1.addInput(data);
			action1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			//
			// Do tx on
			//
			ftmAction action2 = new ftmAction(this);
			action2.apiTestName = "QLIB_FTM_SET_TX_ON";
			action2.testBriefDesp = "Turn on Phone's Transmit Chain(including PA)";

			ArrayList actions = new ArrayList();
			actions.Add(action1);
			actions.Add(action2);
			
			//
			// event handler
			//
			Actions2Button(actions, bnSetOn);

			//
			// Do tx off
			//
			ftmAction action3 = new ftmAction(this);
			action3.apiTestName = "QLIB_FTM_SET_TX_OFF";
			action3.testBriefDesp = "Turn off Phone's Transmit Chain";

			// A separate list is needed for the Off button because it pairs the shared mode-ID
			// action with the Tx-off action instead of the Tx-on one.
			ArrayList actions1 = new ArrayList();
			// The same action1 object is added again rather than a copy.
			actions1.Add(action1);
			actions1.Add(action3);
			
			//
			// event handler
			//
			Actions2Button(actions1, bnSetOff);
		}
	}
}
