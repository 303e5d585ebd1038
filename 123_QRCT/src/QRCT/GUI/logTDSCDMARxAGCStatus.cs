/*
 * Sets up the TD-SCDMA Rx AGC status log view. The constructor builds chart axes and creates an
 * ftmLogPacket with command code 4476 and subcommand 4384. It registers the packet's fields with
 * their sizes and names, then passes the finished packet to initLogPacket. Fields cover frame
 * timing, frequency values and two per-carrier groups of received power, LNA state and DVGA gain.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for logTDSCDMARxAGCStatus.
	/// </summary>
	public class logTDSCDMARxAGCStatus : ftmLogApi 
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public logTDSCDMARxAGCStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//						               LeftBound,     RightBound,  ScaleMajor,   ScaleMinor, Resolution
			ftmLogChartAxis timeAxis = new ftmLogChartAxis(-512,          511,        100,            40,       100);
			// Both horizontal axes span -512 to 511, 1024 values around zero.
			ftmLogChartAxis indexAxis = new ftmLogChartAxis(-512,          511,        100,            40,       100);
			// y1 runs 0 to 8, while y2 below is all zeros.
			ftmLogChartAxis y1Axis  = new ftmLogChartAxis(0,              8,          1,              0,        35);
			ftmLogChartAxis y2Axis  = new ftmLogChartAxis(0,              0,          0,              0,        0);  

			//                                   Comamnd Code,   Subcommand Code,  LogName,                Left, Right, Scale, Scale,Resolution
			logPacket = new ftmLogPacket(4476, 4384, "TD-SCDMA Rx AGC Status Log", timeAxis, indexAxis, y1Axis, y2Axis); 

			logPacket.addFieldMember(new ftmLogData(14,   FTMDATASIZE.FTM_UCHAR,   "Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// SFN and Slot are two-byte FTM_USHORT fields, so the first argument steps by two: 15,
			// 17, then 19.
			logPacket.addFieldMember(new ftmLogData(15,   FTMDATASIZE.FTM_USHORT,  "SFN",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(17,   FTMDATASIZE.FTM_USHORT,  "Slot",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(19,   FTMDATASIZE.FTM_UCHAR,   "Antel",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// OptFreq is a four-byte FTM_UINT at 20, which is why FreqErr starts at 24.
			logPacket.addFieldMember(new ftmLogData(20,   FTMDATASIZE.FTM_UINT,    "OptFreq",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			
			logPacket.addFieldMember(new ftmLogData(24,   FTMDATASIZE.FTM_INT,     "FreqErr",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			
			// RotatorVal and the two RxPwr fields are the only ones here passing true as the last
			// argument; every other field passes false.
			logPacket.addFieldMember(new ftmLogData(28,   FTMDATASIZE.FTM_INT,     "RotatorVal",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  true ) );

			//CARRIER 0
			logPacket.addFieldMember(new ftmLogData(32,   FTMDATASIZE.FTM_INT,     "RxPwr_dbmx10_C0",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  true ) );
			// LNA state follows the four-byte power at 36, and the two-byte DVGA gain at 37 ends
			// the carrier group at 38.
			logPacket.addFieldMember(new ftmLogData(36,   FTMDATASIZE.FTM_UCHAR,   "LNA_State_C0",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(37,   FTMDATASIZE.FTM_SHORT,   "RxDvgaGain_C0",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			//CARRIER 1
			logPacket.addFieldMember(new ftmLogData(49,   FTMDATASIZE.FTM_INT,     "RxPwr_dbmx10_C1",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  true ) );
			// Carrier 1 repeats carrier 0's layout 17 further on (32→49, 36→53, 37→54); no field
			// covers bytes 39–48.
			logPacket.addFieldMember(new ftmLogData(53,   FTMDATASIZE.FTM_UCHAR,   "LNA_State_C1",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(54,   FTMDATASIZE.FTM_SHORT,   "RxDvgaGain_C1",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			// initLogPacket receives the packet once all eleven fields are registered.
			initLogPacket(logPacket);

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
			// logTDSCDMARxAGCStatus
			// 
			this.Name = "logTDSCDMAAGCStatus";
			this.Size = new System.Drawing.Size(815, 560);
		}
		#endregion
	}
	
}
