namespace QRCT.GUI
{
    using System.Collections;
    using System.Windows.Forms;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of Two Tone Offset.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMTwoToneOffset : genericTestApi
    {
        /// <summary>
        /// Constructor. The constructor creates and initializes the task that
        /// calls FTM/QLIB to set the two-tone frequency offset.
        /// </summary>
        public pageGSMTwoToneOffset()
        {
            // controls initialization
            this.InitializeComponent();

            // convinient variable
            this.testApiTitle = "Set Two-tone Freq Offset";

            // add controls to the controls collection
            ctrlTable.Add(this.txtTwoToneOffset.Name, this.txtTwoToneOffset);

            /* create task for ftm set two-tone freq offset */
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_SET_TWOTONE_FREQ_OFFSET";
            // The offset is an unsigned 16-bit field in kHz, so the range is 0 to 65535 kHz and
            // negative offsets cannot be entered.
            ftmCtrlData uint16Data = new ftmCtrlData(this.txtTwoToneOffset, FTMDATASIZE.FTM_USHORT);
            actQlibCmd.addInput(uint16Data);
            // The unit in this description, kHz, is the unit the user must type into the box.
            actQlibCmd.testBriefDesp = "Set the freqency offset of the second tone specified in kHz";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            // A single action is bound to the button, so each click sends the offset once.
            this.Actions2Button(actQlibCmdGroup, this.bnTwoToneOffset);
        }
    }
    #endregion
}
