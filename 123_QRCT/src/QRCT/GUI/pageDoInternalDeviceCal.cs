/*
 * Builds a small page that maps its Calibrate button to the FTM action
 * QLIB_FTM_DO_INTERNAL_DEVICE_CAL, all set up in the constructor.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageDoInternalDeviceCal.
	/// </summary>
	public partial class pageDoInternalDeviceCal : QRCT.GUI.genericTestApi
	{
		public pageDoInternalDeviceCal()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			testApiTitle					= "Internal Device Cal";
			ftmAction action				= new ftmAction(this);
			action.apiTestName				= "QLIB_FTM_DO_INTERNAL_DEVICE_CAL";
			action.testBriefDesp			= "Performs internal calibrations, which are normally done the first time a phone is powered.."; 
			ArrayList actionList			= new ArrayList();
			actionList.Add(action);
			// The action gets no input or output controls, so txtCalStatus is not attached to it,
			// and only bnCalibrate is passed to Actions2Button.
			Actions2Button(actionList,bnCalibrate);
		}
	}
}
