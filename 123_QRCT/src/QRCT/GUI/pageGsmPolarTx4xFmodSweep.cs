namespace QRCT.GUI
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of GSM Tx 4x FMOD Sweep.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMPolarTx4xFmodSweep : genericTestApi
    {
        #region Windows.Forms Designer Components

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bnExecute;
        private System.Windows.Forms.TextBox txtNumSymPerStep;
        private System.Windows.Forms.TextBox txtTriggerDacLvl;

        #endregion

        /// <summary>
        /// Constructor. The constructor creates and initializes the task that
        /// calls FTM/QLIB to perform the GSM Tx 4x FMOD sweep.
        /// </summary>
        public pageGSMPolarTx4xFmodSweep()
        {
            // controls initialization
            this.InitializeComponent();

            // convinient variable
            this.testApiTitle = "Tx Detector Cal";

            // add controls to the controls collection
            ctrlTable.Add(this.txtNumSymPerStep.Name, this.txtNumSymPerStep);
            // Each control is registered under its designer Name, so every control on this page
            // needs a distinct Name.
            ctrlTable.Add(this.txtTriggerDacLvl.Name, this.txtTriggerDacLvl);

            /* create task for ftm tx 4x fmod sweep */
            ftmAction actQlibCmd = new ftmAction(this);
            // The order of the addInput calls sets the order of the inputs: symbols per step
            // first, then the trigger DAC level.
            actQlibCmd.apiTestName = "QLIB_FTM_GSM_TX_4X_FMOD_SWEEP";
            // Both values are sent as unsigned 16-bit fields, so each text box must hold a whole
            // number from 0 to 65535.
            ftmCtrlData uint16CtrlData1 = new ftmCtrlData(this.txtNumSymPerStep, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData uint16CtrlData2 = new ftmCtrlData(this.txtTriggerDacLvl, FTMDATASIZE.FTM_USHORT);
            actQlibCmd.addInput(uint16CtrlData1);
            actQlibCmd.addInput(uint16CtrlData2);
            actQlibCmd.testBriefDesp = "";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            // The group holds one action, so one button press runs exactly one
            // QLIB_FTM_GSM_TX_4X_FMOD_SWEEP call.
            this.Actions2Button(actQlibCmdGroup, this.bnExecute);
        }
    }
    
    #endregion
}
