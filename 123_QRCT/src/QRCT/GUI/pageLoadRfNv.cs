/*
 * Sets up a page that runs QLIB_FTM_LOAD_RF_NV from its Load button and names the read-only status
 * box as the action's one output, a string.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageLoadRfNv.
	/// </summary>
	public partial class pageLoadRfNv : genericTestApi
	{


		#region Form Method
		public pageLoadRfNv()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			testApiTitle					= "Load RF NV";
            // txtStatus is stored in ctrlTable under its Name and is also wrapped as FTM_STRING
            // output data, so it can be reached both by name and through the action.
            ctrlTable.Add(this.txtStatus.Name, this.txtStatus);
			ftmAction action				= new ftmAction(this);
            ftmCtrlData ctrl_status = new ftmCtrlData(txtStatus, FTMDATASIZE.FTM_STRING);
            action.addOutput(ctrl_status);
			action.apiTestName				= "QLIB_FTM_LOAD_RF_NV";
			action.testBriefDesp			= "Loads RF NV from NV and into the RF Driver immediately."; 
			ArrayList actionList			= new ArrayList();
			actionList.Add(action);
			Actions2Button(actionList,bnLoadRfNV);
		}

		#endregion
	}
}
