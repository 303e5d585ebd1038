namespace QRCT.GUI
{
    using System.Collections;
    using System.Windows.Forms;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of GSM Set Path Delay.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMSetPathDelay : genericTestApi
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public pageGSMSetPathDelay()
        {
            // controls initialization
            InitializeComponent();

            // convinient variable
            testApiTitle = "Set Path Delay";

            // add controls to the controls collection
            ctrlTable.Add(txtPathDelay.Name, txtPathDelay);
            // The return box is registered so the command can write its result into it.
            ctrlTable.Add(txtPathDelayReturn.Name, txtPathDelayReturn);

            // create task for ftm set path delay
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_SET_PATH_DELAY";
            // The delay is a signed 16-bit field, so negative values are allowed, within -32768 to
            // 32767.
            ftmCtrlData uint8CtrlData1 = new ftmCtrlData(txtPathDelay, FTMDATASIZE.FTM_SHORT);
            // The returned value uses the same signed 16-bit width and is shown in the read-only
            // box.
            ftmCtrlData outputData1  = new ftmCtrlData(txtPathDelayReturn, FTMDATASIZE.FTM_SHORT);
            actQlibCmd.addInput(uint8CtrlData1);
            // Adding this output is what fills txtPathDelayReturn after the command runs.
            actQlibCmd.addOutput(outputData1);
            actQlibCmd.testBriefDesp = "Add delays into the phase or envelope paths in the MSM";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            Actions2Button(actQlibCmdGroup, bnSetPathDelay);
        }
    }
    #endregion
}
