/*
 * Builds a small panel with two buttons, Set Tx On and Set Tx Off. AddActions binds each button to
 * a two-step action list: a mode-ID action first, then the transmit on or off command. The buttons
 * exist after construction, but they have no actions until AddActions is called.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;



namespace QRCT.GUI
{	
    /// <summary>
	/// Summary description for PageGSMTxOnOff
	/// </summary>
    public class pageGSMTxOnOff : genericTestApi
    {
        private System.Windows.Forms.Button bnSetTxOn;
        private System.Windows.Forms.Button bnSetTxOff;

        public pageGSMTxOnOff()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.bnSetTxOn = new System.Windows.Forms.Button();
            this.bnSetTxOff = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // bnSetTxOn
            this.bnSetTxOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTxOn.Location = new System.Drawing.Point(8, 8);
            this.bnSetTxOn.Name = "bnSetTxOn";
            this.bnSetTxOn.Size = new System.Drawing.Size(110, 20);
            this.bnSetTxOn.TabIndex = 0;
            this.bnSetTxOn.Text = "Set Tx On";
            // bnSetTxOff
            this.bnSetTxOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTxOff.Location = new System.Drawing.Point(8, 32);
            this.bnSetTxOff.Name = "bnSetTxOff";
            this.bnSetTxOff.Size = new System.Drawing.Size(110, 20);
            this.bnSetTxOff.TabIndex = 1;
            this.bnSetTxOff.Text = "Set Tx Off";

            this.Controls.Add(this.bnSetTxOff);
            this.Controls.Add(this.bnSetTxOn);
            this.Name = "pageGSMTxOnOff";
            this.Size = new System.Drawing.Size(128, 64);
            this.ResumeLayout(false);

        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            ftmValueData data_ftmMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction inAction;
            
            // One mode-ID action object, built from modeID as an unsigned int, heads both button
            // lists, so the two buttons share the same instance.
            inAction = new ftmAction(this);
            inAction.addInput(data_ftmMode);
            inAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            testApiTitle = "Tx On/Off";
            ftmAction actionTxOn = new ftmAction(this);
            actionTxOn.apiTestName = "QLIB_FTM_SET_TX_ON";
            actionTxOn.testBriefDesp = "Turn on Phone's Transmit Chain(including PA)";
            ArrayList alActions = new ArrayList();
            alActions.Add(inAction);
            alActions.Add(actionTxOn);
            Actions2Button(alActions, bnSetTxOn);
            
            ftmAction actionTxOff= new ftmAction(this);
            actionTxOff.apiTestName = "QLIB_FTM_SET_TX_OFF";
            actionTxOff.testBriefDesp = "Turn off Phone's Transmit Chain";
            ArrayList alActionsTxOff = new ArrayList();
            alActionsTxOff.Add(inAction);
            alActionsTxOff.Add(actionTxOff);
            Actions2Button(alActionsTxOff, bnSetTxOff);
        }
	}
}
