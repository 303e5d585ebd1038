/*
 * Sets up a page whose one button is tied to a single FTM action, QLIB_FTM_RF_MODE_EXIT, which has
 * no input or output controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for PageRFModeExit.
	/// </summary>
	public partial class PageRFModeExit : genericTestApi
	{

		#region Form Method
		public PageRFModeExit()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
			testApiTitle					= "RF Mode Exit";
			ftmAction action				= new ftmAction(this);
			action.apiTestName				= "QLIB_FTM_RF_MODE_EXIT";		
			action.testBriefDesp			= "RF Mode Exit"; 
			ArrayList actionList			= new ArrayList();
			actionList.Add(action);
			// InitializeComponent has to run before this call, because bnRFModeExit stays null
			// until InitializeComponent creates the button.
			Actions2Button(actionList,bnRFModeExit);
		}


		#endregion

        private void groupBoxRFModeExit_Enter(object sender, EventArgs e)
        {

        }

        private void bnRFModeExit_Click(object sender, EventArgs e)
        {

        }
	}
}
