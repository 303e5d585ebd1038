namespace QRCT.GUI
{
    using System.Collections;
    using System.Windows.Forms;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of GSM Set OPLL Bandwidth.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMSetOPLLBW : genericTestApi
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public pageGSMSetOPLLBW()
        {
            // The combo box is a DropDownList, so the user cannot type a value outside the list
            // above.
            InitializeComponent();

            // convinient variable
            testApiTitle = "Set OPLL BandWidth";

            // set the content of the cboOPLLBW
            ArrayList dataList = new ArrayList();
            // Values 1 to 9 are the only bandwidth settings offered, and each display text equals
            // its value.
            dataList.Add(new CFtmDataPair("1", 1));
            dataList.Add(new CFtmDataPair("2", 2));
            dataList.Add(new CFtmDataPair("3", 3));
            dataList.Add(new CFtmDataPair("4", 4));
            dataList.Add(new CFtmDataPair("5", 5));
            dataList.Add(new CFtmDataPair("6", 6));
            dataList.Add(new CFtmDataPair("7", 7));
            dataList.Add(new CFtmDataPair("8", 8));
            dataList.Add(new CFtmDataPair("9", 9));
            // These member names must match the CFtmDataPair property names, or the combo box
            // shows and returns the wrong data.
            this.cboOPLLBW.ValueMember = "valueMember";
            this.cboOPLLBW.DisplayMember = "displayMember";
            // DataSource is set after ValueMember and DisplayMember so the list binds with both
            // already in place.
            this.cboOPLLBW.DataSource = dataList;

            // add controls to the controls collection
            ctrlTable.Add(cboOPLLBW.Name, cboOPLLBW);

            // create task for ftm set opll bandwidth
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_SET_OPLL_BW";
            // The selected value goes out as one unsigned byte; 1 to 9 fits easily.
            ftmCtrlData uint8CtrlData1 = new ftmCtrlData(cboOPLLBW, FTMDATASIZE.FTM_UCHAR);
            actQlibCmd.addInput(uint8CtrlData1);
            actQlibCmd.testBriefDesp = "Adjust the OPLL bandwidth";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            Actions2Button(actQlibCmdGroup, bnOPLLBW);
        }
    }
    #endregion
}
