/*
 * Provides two dBm and AGC conversions on a small panel. The constructor fills the RF mode combo
 * box, registers the panel's input and output controls in ctrlTable by name, then builds two
 * ftmAction objects. One, named Helper_ConvertDbmToAgc, reads the mode and txtAGCPower and writes
 * txtAGCValue; the other, Helper_ConvertAgcToDbm, reads the mode and txtAGCIn and writes
 * txtPowerOut. Each action list is attached to its input text box through Actions2Control_OnEnter.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public partial class pageAGCHelper : genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboModeAGC;
        private System.Windows.Forms.TextBox txtAGCPower;
        private System.Windows.Forms.TextBox txtAGCValue;
        private System.Windows.Forms.TextBox txtPowerOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAGCIn;
        private System.Windows.Forms.Label label4;

        // default constructor
        public pageAGCHelper()
        {
            InitializeComponent();

            testApiTitle = "Power <-> AGC";

            // config RF mode
            ArrayList ArrayListAGCMode = new ArrayList();
            ArrayListAGCMode.Add(new CFtmDataPair("WCDMA", FTM_DBM_2_AGC_MODE.WCDMA));
            ArrayListAGCMode.Add(new CFtmDataPair("CDMA", FTM_DBM_2_AGC_MODE.CDMA));
            ArrayListAGCMode.Add(new CFtmDataPair("TDSCDMA", FTM_DBM_2_AGC_MODE.TDSCDMA));
            // These name the CFtmDataPair properties the combo box reads for its shown text and
            // its SelectedValue; they are set before DataSource so that the first binding already
            // uses them.
            cboModeAGC.ValueMember = "valueMember";
            cboModeAGC.DisplayMember = "displayMember";
            cboModeAGC.DataSource = ArrayListAGCMode;

            // add controls to table
            txtAGCValue.Name = "AGCValue";
            // txtAGCValue was renamed to AGCValue just above, so ctrlTable keys it as AGCValue,
            // while the other four controls keep their Designer names as keys.
            ctrlTable.Add(txtAGCPower.Name, txtAGCPower);
            ctrlTable.Add(txtAGCValue.Name, txtAGCValue);
            ctrlTable.Add(cboModeAGC.Name, cboModeAGC);
            ctrlTable.Add(txtAGCIn.Name, txtAGCIn);
            ctrlTable.Add(txtPowerOut.Name, txtPowerOut);



            // logic 1: From Power to AGC
            ArrayList alTmp = new ArrayList();
            ftmAction tmpactPowerToAGC = new ftmAction(this);
            // The mode is sized as an unsigned short, the power input as a double and the AGC
            // result as an int.
            ftmCtrlData tmpcdRFMode = new ftmCtrlData(cboModeAGC, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData tmpcdPower = new ftmCtrlData(txtAGCPower, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData tmpcdAGC = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_INT);
            tmpactPowerToAGC.addInput(tmpcdRFMode);
            tmpactPowerToAGC.addInput(tmpcdPower);
            tmpactPowerToAGC.addOutput(tmpcdAGC);
            
            tmpactPowerToAGC.apiTestName = "Helper_ConvertDbmToAgc";
            tmpactPowerToAGC.testBriefDesp = "Convert dBm into AGC value";
            alTmp.Add(tmpactPowerToAGC);

            // add to control table
            Actions2Control_OnEnter(alTmp, txtAGCPower);

            // logic 2: From AGC to Power
            ftmAction actAGC2Power = new ftmAction(this);
            ftmCtrlData cdAGC = new ftmCtrlData(txtAGCIn, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData cdPower2 = new ftmCtrlData(txtPowerOut, FTMDATASIZE.FTM_DOUBLE);
            // The same mode control data object feeds both actions, so both conversions use
            // whichever mode is selected in cboModeAGC.
            actAGC2Power.addInput(tmpcdRFMode);      // reuse
            actAGC2Power.addInput(cdAGC);
            actAGC2Power.addOutput(cdPower2);

            actAGC2Power.apiTestName = "Helper_ConvertAgcToDbm";
            actAGC2Power.testBriefDesp = "Convert AGC to dBm";
            ArrayList alTmp2 = new ArrayList();
            alTmp2.Add(actAGC2Power);
            Actions2Control_OnEnter(alTmp2, txtAGCIn);

        }
    }
}
