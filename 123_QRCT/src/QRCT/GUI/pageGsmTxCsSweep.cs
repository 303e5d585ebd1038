namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    // Notepad
    using System.Diagnostics;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of GSM Tx CS Sweep.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMTxCSSweep : genericTestApi
    {
        /// <summary>
        /// Constructor. The constructor creates and initializes the task that
        /// calls FTM/QLIB to perform the GSM Tx CS sweep.
        /// </summary>
        public pageGSMTxCSSweep()
        {
            // controls initialization
            InitializeComponent();

            // convinient variable
            testApiTitle = "GSM Tx CS Sweep";

            // add controls to the controls collection
            ctrlTable.Add(txtFileName.Name, txtFileName);

            // create task for GSM Tx CS sweep
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_TX_CS_SWEEP";
            // The file name is sent as a string field; the sweep reads its settings from that
            // file.
            ftmCtrlData uint8CtrlData1 = new ftmCtrlData(this.txtFileName, FTMDATASIZE.FTM_STRING);
            actQlibCmd.addInput(uint8CtrlData1);
            actQlibCmd.testBriefDesp = "Perform GSM Tx CS Sweep";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            // This one action is the only thing the Execute Sweep button runs.
            Actions2Button(actQlibCmdGroup, bnTxCsSweep);
 

            OPEN_EXIST_FILE_STRUCT temp;
            temp = new OPEN_EXIST_FILE_STRUCT();
            // Only an existing file can be chosen, since the sweep needs to read it.
            temp.checkFileExists = true;
            temp.txtBox = this.txtFileName;
            temp.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            // This is a relative folder, resolved from the directory the tool runs in.
            temp.path = "..\\Databases\\QRCTSampleFiles";
            // The Tag stores the settings read by the shared OpenExistFile_OnClick handler: the
            // target box, the filter and the start folder.
            bnFileOpen.Tag = temp;
            this.bnFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);
        }
        private void bnEditFile_Click(object sender, System.EventArgs e)
        {
            // Quoting the path keeps a file name that contains spaces as a single notepad
            // argument.
            Process.Start("notepad", "\"" + txtFileName.Text + "\"");
        }
    }
    #endregion
}
