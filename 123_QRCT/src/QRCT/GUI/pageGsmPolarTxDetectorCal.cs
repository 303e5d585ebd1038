/*
 * Builds the GSM Tx detector calibration page: the constructor creates the controls, registers
 * each data control in ctrlTable under its designer Name, and wraps them in one
 * QLIB_FTM_GSM_DO_TX_DETECTOR_CAL action. The detector value, tolerance and store-result check box
 * go in as unsigned-byte inputs. The VGA and detector output (unsigned bytes) and the status
 * (unsigned short) are outputs. Actions2Button then binds that single action to the Execute Cal
 * button.
 */
namespace QRCT.GUI
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    #region Public method and properties

    /// <summary>
    /// <para>
    /// This class defines the user interface and definition of GSM Tx Detector Calibration.
    /// </para>
    /// </summary>
    /// 
    public partial class pageGSMPolarTxDetectorCal : genericTestApi
    {
        #region Windows.Forms Designer Components

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The designer makes this box read-only and leaves it out of the tab order, as it does
        /// txtDetectorOutput and txtStatus; all three are added below as outputs of the action.
        /// </summary>
        private System.Windows.Forms.TextBox txtVga;
        private System.Windows.Forms.TextBox txtTolerance;
        private System.Windows.Forms.TextBox txtDetValue;
        /// <summary>
        /// A check box rather than a text box, yet it is wrapped as an unsigned-byte input just
        /// like the two text fields.
        /// </summary>
        private System.Windows.Forms.CheckBox chkStoreResult;
        private System.Windows.Forms.TextBox txtDetectorOutput;
        private System.Windows.Forms.Button bnExecute;
        private System.Windows.Forms.TextBox txtStatus;

        #endregion

        /// <summary>
        /// Constructor. The constructor creates and initializes the task that
        /// calls FTM/QLIB to perform the GSM Tx detector calibration.
        /// </summary>
        public pageGSMPolarTxDetectorCal()
        {
            // controls initialization
            InitializeComponent();

            // convinient variable
            testApiTitle = "Tx Detector Cal";

            // add controls to the controls collection
            ctrlTable.Add(txtDetValue.Name, txtDetValue);
            // Each entry is keyed by the control's Name, which InitializeComponent sets; that call
            // creates the controls, so it must run before these lines or the fields would still be
            // null.
            ctrlTable.Add(txtTolerance.Name, txtTolerance);
            ctrlTable.Add(chkStoreResult.Name, chkStoreResult);
            ctrlTable.Add(txtVga.Name, txtVga);
            ctrlTable.Add(txtDetectorOutput.Name, txtDetectorOutput);
            ctrlTable.Add(txtStatus.Name, txtStatus);

            // create task for ftm tx detector cal
            ftmAction actQlibCmd = new ftmAction(this);
            actQlibCmd.apiTestName = "QLIB_FTM_GSM_DO_TX_DETECTOR_CAL";
            // Each wrapper pairs a control with the size of its value in the command: FTM_UCHAR
            // for the five byte fields and FTM_USHORT for the status.
            ftmCtrlData uint8CtrlData1 = new ftmCtrlData(txtDetValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData uint8CtrlData2 = new ftmCtrlData(txtTolerance, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData uint8CtrlData3 = new ftmCtrlData(chkStoreResult, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData uint8CtrlData4 = new ftmCtrlData(txtVga, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData uint8CtrlData5 = new ftmCtrlData(txtDetectorOutput, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData uint16CtrlData = new ftmCtrlData(txtStatus, FTMDATASIZE.FTM_USHORT);
            // Three inputs and then three outputs are added, in the same order as the wrappers
            // above.
            actQlibCmd.addInput(uint8CtrlData1);
            actQlibCmd.addInput(uint8CtrlData2);
            actQlibCmd.addInput(uint8CtrlData3);
            actQlibCmd.addOutput(uint8CtrlData4);
            actQlibCmd.addOutput(uint8CtrlData5);
            actQlibCmd.addOutput(uint16CtrlData);
            actQlibCmd.testBriefDesp = "";

            // create excute button
            ArrayList actQlibCmdGroup = new ArrayList();
            actQlibCmdGroup.Add(actQlibCmd);
            // The group holds only this one action, so it is the only action bound to bnExecute.
            Actions2Button(actQlibCmdGroup, bnExecute);
        }
    }
    
    #endregion
}
