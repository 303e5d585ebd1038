/*
 * Defines the TD-SCDMA Tx AGC status log view the same way as its Rx counterpart: axes, an
 * ftmLogPacket with command code 4476 and subcommand 4385, a run of field registrations, then
 * initLogPacket. The fields describe transmit power and its limits, per-code-channel beta values,
 * detector and thermistor readings and a bias value. All fields are DATAGRID_ONLY with the last
 * flag false. The 0x1121 in the log name is 4385 in hexadecimal, the same number passed as the
 * subcommand code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for logTDSCDMATxAGCStatus.
	/// </summary>
	public class logTDSCDMATxAGCStatus : ftmLogApi 
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public logTDSCDMATxAGCStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//						               LeftBound,     RightBound,  ScaleMajor,   ScaleMinor, Resolution
			ftmLogChartAxis timeAxis = new ftmLogChartAxis(-512,          511,        150,            40,       100);
			// The horizontal axes keep the Rx log's -512 to 511 span but use a major scale of 150
			// instead of 100.
			ftmLogChartAxis indexAxis = new ftmLogChartAxis(-512,          511,        150,            40,       100);
			ftmLogChartAxis y1Axis  = new ftmLogChartAxis(0,              8,          1,              0,        35);
			// y2 is all zeros; only y1 carries a range (0 to 8).
			ftmLogChartAxis y2Axis  = new ftmLogChartAxis(0,              0,          0,              0,        0);  

			//                                   Comamnd Code,   Subcommand Code,  LogName,                Left, Right, Scale, Scale,Resolution
			logPacket = new ftmLogPacket(4476, 4385, "TD-SCDMA Tx AGC Status (0x1121) Log", timeAxis, indexAxis, y1Axis, y2Axis); 

			// Version, SFN and Slot sit at 14, 15 and 17 as in the Rx log; the layouts diverge at
			// 19, where Freq takes four bytes.
			logPacket.addFieldMember(new ftmLogData(14,   FTMDATASIZE.FTM_UCHAR,   "Version",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(15,   FTMDATASIZE.FTM_USHORT,  "SFN",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(17,   FTMDATASIZE.FTM_USHORT,  "Slot",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			
			logPacket.addFieldMember(new ftmLogData(19,   FTMDATASIZE.FTM_UINT,    "Freq",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// PathLoss, also four bytes, follows Freq at 23, so TxOutPwr starts at 27 and opens a
			// run of two-byte fields.
			logPacket.addFieldMember(new ftmLogData(23,   FTMDATASIZE.FTM_UINT,    "PathLoss",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(27,   FTMDATASIZE.FTM_SHORT,   "TxOutPwr",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			logPacket.addFieldMember(new ftmLogData(29,   FTMDATASIZE.FTM_SHORT,   "MPR",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(31,   FTMDATASIZE.FTM_SHORT,   "Analog_Pwr",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(33,   FTMDATASIZE.FTM_SHORT,   "dacBackoff",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(35,   FTMDATASIZE.FTM_SHORT,   "txFreqPwrComp",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// The two-byte fields continue at 37, 39 and 41, followed by three one-byte flags at
			// 43, 44 and 45.
			logPacket.addFieldMember(new ftmLogData(37,   FTMDATASIZE.FTM_USHORT,  "MTPL",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(39,   FTMDATASIZE.FTM_USHORT,  "rfaGainUTIndex",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(41,   FTMDATASIZE.FTM_USHORT,  "paGainState",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(43,   FTMDATASIZE.FTM_UCHAR,   "minPwrLimited",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(44,   FTMDATASIZE.FTM_UCHAR,   "maxPwrLimited",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(45,   FTMDATASIZE.FTM_UCHAR,   "txPwrOverrideFlag",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// txPwrOverrideValue is two bytes at 46, so rotatorVal begins at 48 and the four-byte
			// timingAdv at 52.
			logPacket.addFieldMember(new ftmLogData(46,   FTMDATASIZE.FTM_SHORT,   "txPwrOverrideValue",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(48,   FTMDATASIZE.FTM_INT,     "rotatorVal",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(52,   FTMDATASIZE.FTM_INT,     "timingAdv",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// No field covers bytes 56–61 between the end of timingAdv and BetaD_CodeCh0 at 62.
			logPacket.addFieldMember(new ftmLogData(62,   FTMDATASIZE.FTM_SHORT,   "BetaD_CodeCh0",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(64,   FTMDATASIZE.FTM_SHORT,   "BetaMid_CodeCh0",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// Code channel 1 repeats channel 0's pair 22 further on: 62→84 and 64→86.
			logPacket.addFieldMember(new ftmLogData(84,   FTMDATASIZE.FTM_SHORT,   "BetaD_CodeCh1",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(86,   FTMDATASIZE.FTM_SHORT,   "BetaMid_CodeCh1",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );

			// Detector and thermistor values use two-byte fields at 100, 102 and 104, then
			// one-byte fields at 106–108.
			logPacket.addFieldMember(new ftmLogData(100,  FTMDATASIZE.FTM_USHORT,  "Hdet_raw",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(102,  FTMDATASIZE.FTM_SHORT,   "Hdet",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(104,  FTMDATASIZE.FTM_USHORT,  "Therm_raw",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(106,  FTMDATASIZE.FTM_UCHAR,   "Therm_scaled",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(107,  FTMDATASIZE.FTM_UCHAR,   "Temp_comp_index",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			logPacket.addFieldMember(new ftmLogData(108,  FTMDATASIZE.FTM_UCHAR,   "Temp_comp_rem",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );
			// SMPS_Bias is the last field, two bytes at 109–110, the highest bytes this packet
			// maps.
			logPacket.addFieldMember(new ftmLogData(109,  FTMDATASIZE.FTM_SHORT,   "SMPS_Bias",     FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY,  false ) );


			// The packet is complete before initLogPacket receives it; no field is added
			// afterwards.
			initLogPacket(logPacket);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the disposing path touches the component container; the false path skips to the
			// base call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class is disposed on both paths, after the local container.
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
			// logTDSCDMATxAGCStatus
			// 
			this.Name = "logTDSCDMAAGCStatus";
			this.Size = new System.Drawing.Size(815, 560);
		}
		#endregion
	}
	
}
