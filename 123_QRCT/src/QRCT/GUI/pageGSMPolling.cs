using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageGSMPolling.
	/// </summary>
	public class pageGSMPolling : statusLogApi
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pageGSMPolling()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//statusLogList
			ftmLogChartAxis AxisL0 = new ftmLogChartAxis(0.0,0.0,0.0,0,0);
			// All four axes are built with zero settings.
			ftmLogChartAxis AxisR0 = new ftmLogChartAxis(0.0,0.0,0.0,0,0);  
			ftmLogChartAxis AxisL1 = new ftmLogChartAxis(0.0,0.0,0.0,0,0);
			ftmLogChartAxis AxisR1 = new ftmLogChartAxis(0.0,0.0,0.0,0,0);  
			// The title string is passed here together with the left and right axes for two
			// charts.
			statusLogList lister = new statusLogList("GSM RSSI",AxisL0,AxisR0,AxisL1,AxisR1);
          
			//command
			statusLogListItem item1 = new statusLogListItem();
			item1.testApiName = "QLIB_FTM_GET_RSSI";
			// The RSSI is read as an unsigned long and drawn against the standard left axis.
			ftmChartData rssiChart = new ftmChartData(FTMDATASIZE.FTM_ULONG,"RSSI",	FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS,false);
			item1.addOutput(rssiChart);

			// The poll item must be added before the list is handed to initStatusLog.
			lister.addPollItem(item1);        
			initStatusLog(lister);
          
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
