namespace QRCT.GUI
{
    using System;
    using System.Collections;
    // Notepad
    using System.Diagnostics;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of Polar Tx Sweep Calibration.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMPolarTxSweepCal : genericTestApi
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public pageGSMPolarTxSweepCal()
        {
            InitializeComponent();

            // convinient variable
            testApiTitle = "Polar Tx Sweep Cal";

            // add controls to the controls collection
            ctrlTable.Add(txtExtPolarCalName.Name, txtExtPolarCalName);

            // create task for ftm tx polar cal
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_GSM_POLAR_TX_SWEEP_CAL";

            // The file name is passed as a string, so the sweep reads the path typed into or
            // picked for txtExtPolarCalName.
            ftmCtrlData stringCtrlData1 = new ftmCtrlData(txtExtPolarCalName, FTMDATASIZE.FTM_STRING);
            actQlibCmd.addInput(stringCtrlData1);
            // This text describes the command; the sweep itself is driven entirely by the chosen
            // file.
            actQlibCmd.testBriefDesp = "Allow for AMAM and AMPM calibration of the PA";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            Actions2Button(actQlibCmdGroup, bnPolarTxSweepCal);

            //Register file open button to select the sweep file
            OPEN_EXIST_FILE_STRUCT temp;
            temp = new OPEN_EXIST_FILE_STRUCT();
            // Only an existing file can be picked, because the sweep reads the file rather than
            // creating it.
            temp.checkFileExists = true;
            temp.txtBox = txtExtPolarCalName;
            temp.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            // This is a relative path, so which folder opens depends on the directory the tool
            // runs from.
            temp.path = "..\\Databases\\QRCTSampleFiles";
            // The Tag carries the open-file settings, so the shared OpenExistFile_OnClick handler
            // knows which text box to fill and which filter and folder to use.
            this.bnPolarCalFileOpen.Tag = temp;
            this.bnPolarCalFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);
        }
        private void bnEditFile_Click(object sender, System.EventArgs e)
        {
            // The path is wrapped in quotes so notepad receives a name that contains spaces as one
            // argument.
            Process.Start("notepad", "\"" + txtExtPolarCalName.Text + "\"");
        }
    }
    #endregion
}
