/*
 * Builds a page that sets the GSM LNA range from a drop-down list. Choosing an entry runs the
 * mode-setting action and then the LNA-range action, which sends the chosen value as one unsigned
 * byte. The combo box is also registered in ctrlTable under its control name.
 */
namespace QRCT.GUI
{
    using System;
    using System.Windows.Forms;
    using System.Collections;

    public partial class pageGSMRxLNARange : genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBoxRange;

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            ftmValueData modeData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction setModeAction = new ftmAction(this);
            setModeAction.addInput(modeData);
            setModeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            testApiTitle = "Rx LNA Range";
            ArrayList rangeList = new ArrayList();
            // The blank pair comes ahead of ranges 0 to 4. When the list is bound, the blank entry
            // is the first one selected, so no range shows as picked until the user chooses one.
            rangeList.Add(new CFtmDataPair("", ""));
            rangeList.Add(new CFtmDataPair("0", "0"));
            rangeList.Add(new CFtmDataPair("1", "1"));
            rangeList.Add(new CFtmDataPair("2", "2"));
            rangeList.Add(new CFtmDataPair("3", "3"));
            rangeList.Add(new CFtmDataPair("4", "4"));
            // These strings must name members of CFtmDataPair, because the binding uses them to
            // find each item's value and its display text.
            cboBoxRange.ValueMember = "valueMember";
            cboBoxRange.DisplayMember = "displayMember";
            cboBoxRange.DataSource = rangeList;
            this.ctrlTable.Add(this.cboBoxRange.Name, this.cboBoxRange);

            ftmAction LNAAction = new ftmAction(this);
            LNAAction.apiTestName = "QLIB_FTM_SET_LNA_RANGE";
            ftmCtrlData LNAData = new ftmCtrlData(this.cboBoxRange, FTMDATASIZE.FTM_UCHAR);
            LNAAction.addInput(LNAData);
            LNAAction.testBriefDesp = "Set LNA range";

            ArrayList actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(LNAAction);
            // Actions2ComboBox attaches the chain to the combo box instead of to a button.
            this.Actions2ComboBox(actionList, this.cboBoxRange);
        }

        public pageGSMRxLNARange()
        {
            InitializeComponent();
        }
    }
}
