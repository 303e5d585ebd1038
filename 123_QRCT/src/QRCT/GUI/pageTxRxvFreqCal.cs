/*
 * Builds a page that runs QLIB_FTM_TX_RX_FREQ_CAL_SWEEP, taking a file name from a text box as
 * string input and sending string output to the log record control. The browse button carries its
 * file-picking options in its Tag, the edit button opens the named file in Notepad, and a size
 * handler stretches the log as the page grows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageTxRxvFreqCal.
	/// </summary>
	public partial class pageTxRxvFreqCal : genericTestApi
	{
        /// <summary>
        /// These values drive the log resize: 8 and 152 are subtracted from the page width and
        /// height, and 416 by 200 is the size at or below which the handler leaves the log as it
        /// is.
        /// </summary>
        private int                     origLogX        = 8;
        private int                     origLogY        = 152;
        private int                     origLogW        = 416;
        private int                     origLogH        = 200;

		#region Form Method
        public pageTxRxvFreqCal()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			testApiTitle					= "Tx Rx vs. Freq Sweep Cal";
			ctrlTable.Add(this.txtTxRxFileName.Name,		this.txtTxRxFileName);
			ctrlTable.Add(this.calLogRecord.Name,			this.calLogRecord);
			ftmAction action				= new ftmAction(this);
			action.apiTestName				= "QLIB_FTM_TX_RX_FREQ_CAL_SWEEP";
			ftmCtrlData ctrl_unified_par_file_name	= new ftmCtrlData(txtTxRxFileName, FTMDATASIZE.FTM_STRING);
			action.addInput(ctrl_unified_par_file_name);
			ftmCtrlData ctrl_unified_seq_result	= new ftmCtrlData(calLogRecord, FTMDATASIZE.FTM_STRING);
			action.addOutput(ctrl_unified_seq_result);
			action.testBriefDesp			= "Perform Tx Rx vs. Frequency measurement"; 
			ArrayList actionList			= new ArrayList();
			actionList.Add(action);
			Actions2Button(actionList,bnTxRxFreqCal);
			// The browse options require an existing file, fill txtTxRxFileName, offer text files
			// or all files, and start in a relative sample folder. They ride in the button's Tag
			// for the shared OpenExistFile_OnClick handler.
			genericTestApi.OPEN_EXIST_FILE_STRUCT ofs = new genericTestApi.OPEN_EXIST_FILE_STRUCT();
			ofs.checkFileExists						= true;
			ofs.txtBox								= txtTxRxFileName;
			ofs.filter								= "Text files (*.txt)|*.txt|All files(*.*)|*.*";	// Filter for different filetype.
			ofs.path								= "..\\Databases\\QRCTSampleFiles";
			this.bnTxRxFileOpen.Tag					= ofs;
			this.bnTxRxFileOpen.Click				+= new EventHandler(OpenExistFile_OnClick);
		}
	
        #endregion

        #region GUI
        /// <summary>
        /// Example: a 616 by 496 page gives calW 608 and calH 344, both above the limits, so the
        /// log becomes 608 by 344. Each axis is checked on its own.
        /// </summary>
        private void pageGSMAutoCal_SizeChanged(object sender, EventArgs e)
        {
            // Size
            int calH                        = this.Height - origLogY;
            int calW                        = this.Width  - origLogX;
            if (calH > origLogH)
            {
                this.calLogRecord.Height        = calH;
            }
            if (calW > origLogW)
            {
                this.calLogRecord.Width         = calW;
            }
        }

        private void bnEditFile_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("notepad", this.txtTxRxFileName.Text);	
        }
        #endregion
	}
}
