/*
 * Builds a GSM receive page with two buttons, each bound to a short chain of FTM actions. The
 * first chain sends the expected downlink power and the burst count from the two editable boxes.
 * The second chain fills the two read-only boxes with measured values. Both chains begin with the
 * same mode-setting action, built once from the modeID passed to AddActions. AddActions
 * dereferences the control fields, so it has to follow the constructor.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using QRCT.GUI;
 
    public partial class pageGSMGetRxdBm : genericTestApi
    {
        private System.Windows.Forms.TextBox txtExpDLdBm16;
        private System.Windows.Forms.Button bnConfigureLNAState;
        private System.Windows.Forms.Label labelExpDLdB16;
        private System.Windows.Forms.GroupBox groupBoxGSMrxdBm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxMeasRSSI;
        private System.Windows.Forms.Button bnGetRSSI;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDLPwrdB16;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumRxBurst;

        public pageGSMGetRxdBm()
        {
            InitializeComponent();
        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = "Get Rx Lvl dBm";
            // Need to set mode first
            ftmValueData modeData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction setModeAction = new ftmAction(this);
            setModeAction.addInput(modeData);
            setModeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            // Configure LNA state
            ftmAction LNAAction = new ftmAction(this);
            LNAAction.apiTestName = "QLIB_FTM_GSM_SETUP_RX_BURST_FOR_EXPECTED_PWR";
            // Each ftmCtrlData wraps the text box itself rather than a fixed value, and both are
            // sized as shorts, so each value has to fit a signed 16-bit field.
            ftmCtrlData txtExpDLdBm16Data = new ftmCtrlData(this.txtExpDLdBm16, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData txtNumRxBurstData = new ftmCtrlData(this.txtNumRxBurst, FTMDATASIZE.FTM_SHORT);

            LNAAction.addInput(txtExpDLdBm16Data);
            LNAAction.addInput(txtNumRxBurstData);
            LNAAction.testBriefDesp = "Set LNA State based on Exp. DL Level";

            // The single setModeAction instance is placed first in this list and again in the RSSI
            // list, so both buttons put the mode ahead of their own request.
            ArrayList actions = new ArrayList();
            actions.Add(setModeAction);
            actions.Add(LNAAction);
            this.Actions2Button(actions, this.bnConfigureLNAState);

            // Get RSSI Action
            ftmAction RSSIAction = new ftmAction(this);
            RSSIAction.apiTestName = "QLIB_FTM_GSM_GET_MEAS_PWR";
            RSSIAction.testBriefDesp = "Get RSSI";
            // These are outputs rather than inputs, so the results go into the read-only boxes.
            // Power is sized as a short and RSSI as an unsigned long.
            ftmCtrlData DLPwrdB16Data = new ftmCtrlData(this.textBoxDLPwrdB16, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData measRSSIData = new ftmCtrlData(this.textBoxMeasRSSI, FTMDATASIZE.FTM_ULONG);
            RSSIAction.addOutput(DLPwrdB16Data);
            RSSIAction.addOutput(measRSSIData);
            // A new list keeps the RSSI chain separate from the ArrayList already handed over with
            // bnConfigureLNAState.
            actions = new ArrayList();
            actions.Add(setModeAction);
            actions.Add(RSSIAction);
            this.Actions2Button(actions, this.bnGetRSSI);
        }
    }
}
