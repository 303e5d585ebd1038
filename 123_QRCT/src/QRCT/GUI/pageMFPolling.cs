using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Page that polls signal strength, gain state, DVGA and synth lock for the live chart.
	/// </summary>
	public class pageMFPolling : statusLogApi
	{
		private System.ComponentModel.IContainer components;

		public pageMFPolling()
		{
			InitializeComponent();

			// Setup Log List #3
			// X: show period	Y: scale		Z: scale table display			W: Initial value for some position
			ftmLogChartAxis chartX = new ftmLogChartAxis(0, 0, 1, 40, 100);
			// X and Y share the same settings; only Z sets a scale table and W holds only zeros.
			ftmLogChartAxis chartY = new ftmLogChartAxis(0, 0, 1, 40, 100);
			ftmLogChartAxis chartZ = new ftmLogChartAxis(0, 4, 1, 0, 40);
			ftmLogChartAxis chartW = new ftmLogChartAxis(0, 0, 0, 0, 0);
			// assemble log list #3
			statusLogList mfLogList = new statusLogList("MediaFlo", chartX, chartY, chartZ, chartW);
			statusLogListItem item;

			// Item 1:
			item = new statusLogListItem();
			// Item order sets the order of calls in each poll cycle.
			item.testApiName = "QLIB_FTM_MF_GET_RX_RSSI";
			ftmChartData mfRSSIData = new ftmChartData(FTMDATASIZE.FTM_SHORT,"RSSI",FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, false);
			item.addOutput(mfRSSIData);
			mfLogList.addPollItem(item);

			// Item 2: AGC
			item = new statusLogListItem();
			item.testApiName = "QLIB_FTM_MF_GET_AGC_STATE";
			// Gain state and DVGA come from one call, so outputs must be added in the order the
			// call returns them.
			ftmChartData mfGainStateData = new ftmChartData(FTMDATASIZE.FTM_USHORT,"GainState",FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true);
			// DVGA is read as a 15-bit signed value, not a plain short.
			ftmChartData mfDVGAData = new ftmChartData(FTMDATASIZE.FTM_15BITSIGNED,"DVGA",FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false);
			item.addOutput(mfGainStateData);
			item.addOutput(mfDVGAData);
			mfLogList.addPollItem(item);

			// Item 3:
			item = new statusLogListItem();
			item.testApiName = "QLIB_FTM_MF_SYNTH_LOCK";
			// Synth state is a single unsigned byte here, unlike the string form on the sync-state
			// page.
			ftmChartData mfSynthState = new ftmChartData(FTMDATASIZE.FTM_UCHAR,"SynthState",FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true);
			item.addOutput(mfSynthState);
			mfLogList.addPollItem(item);

			initStatusLog(mfLogList);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			// 
			// pageMFPolling
			// 
			this.Name = "pageMFPolling";

		}
		#endregion
	}
}
