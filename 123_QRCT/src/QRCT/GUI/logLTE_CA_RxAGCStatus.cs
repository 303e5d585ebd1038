/*
 * Defines a log view for the carrier-aggregation LTE Rx AGC status log. The constructor builds
 * four chart axes and creates an ftmLogPacket under command code 4476 and subcommand 4373. It then
 * registers 41 ftmLogData fields and passes the finished packet to initLogPacket. The fields
 * follow a repeating layout of blocks nine apart, one block per receive path, each holding a
 * version, chain, LNA state and two-byte AGC value. Every field is DATAGRID_ONLY with the last
 * flag false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for logLTE_CA_RxAGCStatus.
	/// </summary>
	public class logLTE_CA_RxAGCStatus : ftmLogApi 
	{
		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent runs first, so the control's Name and Size are set before the packet
		/// and its fields are built.
		/// </summary>
		public logLTE_CA_RxAGCStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//						               LeftBound,     RightBound,  ScaleMajor,   ScaleMinor, Resolution
			ftmLogChartAxis timeAxis = new ftmLogChartAxis(0,           1023,        100,            40,       100);
			// The index axis repeats the time axis exactly: bounds 0 to 1023 (1024 values), major
			// 100, minor 40, resolution 100.
			ftmLogChartAxis indexAxis = new ftmLogChartAxis(0,           1023,        100,            40,       100);
			// Both vertical axes share the bounds -1200 to -100.
			ftmLogChartAxis y1Axis  = new ftmLogChartAxis(-1200,         -100,        1,              0,        100);
			// y2 keeps y1's bounds but passes zero for ScaleMajor, ScaleMinor and Resolution.
			ftmLogChartAxis y2Axis  = new ftmLogChartAxis(-1200,         -100,        0,              0,        0);  

			//                                   Comamnd Code,   Subcommand Code,  LogName,                Left, Right, Scale, Scale,Resolution
			logPacket = new ftmLogPacket(4476, 4373, "CA Enabled LTE Rx AGC Status Log", timeAxis, indexAxis, y1Axis, y2Axis); 

			// The first argument advances by each field's width: two one-byte FTM_UCHAR fields at
			// 14 and 15, then the PCell PRx fields from 16.
			logPacket.addFieldMember(new ftmLogData(14,   FTMDATASIZE.FTM_UCHAR,   "Num Rx Paths",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// 15 is nine below 24, where the PCell DRx version sits, so this byte falls where the
			// PCell PRx block would keep its version.
			logPacket.addFieldMember(new ftmLogData(15,   FTMDATASIZE.FTM_UCHAR,   "Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// Each path is chain (1 byte), LNA state (1 byte) and AGC (FTM_SHORT, 2 bytes); here
			// 16, 17 and 18, so the AGC covers 18–19.
			logPacket.addFieldMember(new ftmLogData(16,   FTMDATASIZE.FTM_UCHAR,   "PCell PRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(17,   FTMDATASIZE.FTM_UCHAR,   "PCell PRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(18,   FTMDATASIZE.FTM_SHORT,   "PCell PRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// No field is registered for bytes 20–23 after the PRx AGC; the next block starts at
			// 24.
			logPacket.addFieldMember(new ftmLogData(24,   FTMDATASIZE.FTM_UCHAR,   "PCell DRx Version",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(25,   FTMDATASIZE.FTM_UCHAR,   "PCell DRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(26,   FTMDATASIZE.FTM_UCHAR,   "PCell DRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(27,   FTMDATASIZE.FTM_SHORT,   "PCell DRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// From here blocks start nine apart: 24, 33, 42, 51, 60, 69, 78, 87, 96, with chain,
			// LNA state and AGC one, two and three past each start.
			logPacket.addFieldMember(new ftmLogData(33,   FTMDATASIZE.FTM_UCHAR,   "SCell1 PRX Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(34,   FTMDATASIZE.FTM_UCHAR,   "SCell1 PRx Chain",   FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(35,   FTMDATASIZE.FTM_UCHAR,   "SCell1 PRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// Worked case: the SCell1 PRx block starts at 33, giving chain 34, LNA state 35 and
			// AGC 36–37.
			logPacket.addFieldMember(new ftmLogData(36,   FTMDATASIZE.FTM_SHORT,   "SCell1 PRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(42,   FTMDATASIZE.FTM_UCHAR,   "SCell1 DRx Version", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(43,   FTMDATASIZE.FTM_UCHAR,   "SCell1 DRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(44,   FTMDATASIZE.FTM_UCHAR,   "SCell1 DRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(45,   FTMDATASIZE.FTM_SHORT,   "SCell1 DRx AGC",   FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// Another cell would continue the nine-step pattern, keeping the version, chain, LNA,
			// AGC order.
			logPacket.addFieldMember(new ftmLogData(51,   FTMDATASIZE.FTM_UCHAR,   "SCell2 PRX Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(52,   FTMDATASIZE.FTM_UCHAR,   "SCell2 PRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(53,   FTMDATASIZE.FTM_UCHAR,   "SCell2 PRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(54,   FTMDATASIZE.FTM_SHORT,   "SCell2 PRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(60,   FTMDATASIZE.FTM_UCHAR,   "SCell2 DRx Version",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(61,   FTMDATASIZE.FTM_UCHAR,   "SCell2 DRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(62,   FTMDATASIZE.FTM_UCHAR,   "SCell2 DRx LNA State", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// SCell2 DRx starts at 60 = 24 + 4 × 9, the fifth block after PCell DRx counting from
			// zero.
			logPacket.addFieldMember(new ftmLogData(63,   FTMDATASIZE.FTM_SHORT,   "SCell2 DRx AGC",   FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			logPacket.addFieldMember(new ftmLogData(69,   FTMDATASIZE.FTM_UCHAR,   "SCell3 PRX Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(70,   FTMDATASIZE.FTM_UCHAR,   "SCell3 PRx Chain",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(71,   FTMDATASIZE.FTM_UCHAR,   "SCell3 PRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(72,   FTMDATASIZE.FTM_SHORT,   "SCell3 PRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			logPacket.addFieldMember(new ftmLogData(78,   FTMDATASIZE.FTM_UCHAR,   "SCell3 DRx Version",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(79,   FTMDATASIZE.FTM_UCHAR,   "SCell3 DRx Chain",   FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(80,   FTMDATASIZE.FTM_UCHAR,   "SCell3 DRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(81,   FTMDATASIZE.FTM_SHORT,   "SCell3 DRx AGC",    FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			logPacket.addFieldMember(new ftmLogData(87,   FTMDATASIZE.FTM_UCHAR,   "SCell4 PRX Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(88,   FTMDATASIZE.FTM_UCHAR,   "SCell4 PRx Chain",   FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(89,   FTMDATASIZE.FTM_UCHAR,   "SCell4 PRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(90,   FTMDATASIZE.FTM_SHORT,   "SCell4 PRx AGC",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			logPacket.addFieldMember(new ftmLogData(96,   FTMDATASIZE.FTM_UCHAR,   "SCell4 DRx Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(97,   FTMDATASIZE.FTM_UCHAR,   "SCell4 DRx Chain",    FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(98,   FTMDATASIZE.FTM_UCHAR,   "SCell4 DRx LNA State",  FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// The last AGC at 99 is the highest first argument used; with its two bytes the mapped
			// range ends at 100.
			logPacket.addFieldMember(new ftmLogData(99,   FTMDATASIZE.FTM_SHORT,   "SCell4 DRx AGC", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// The packet reaches initLogPacket only after all 41 fields have been added.
			initLogPacket(logPacket);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only when disposing is true; the false path goes
			// straight to the base call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// base.Dispose runs on both paths, after the local container.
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
			// logLTE_CA_RxAGCStatus
			// 
			this.Name = "logLTE_CA_RxAGCStatus";
			this.Size = new System.Drawing.Size(815, 560);
		}
		#endregion
	}
	
}
