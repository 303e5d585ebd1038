/*
 * Defines which fields of a status log packet (RX AGC, TX gain, PA, thermal and related readings)
 * are decoded and where each is charted. After construction, a caller invokes InitLogPacket with a
 * log code and a title. That method picks the chart axes, creates a new ftmLogPacket in the
 * inherited logPacket field, and registers each field's byte offset, size, label and chart
 * placement. Only then does it pass the finished packet to the inherited initLogPacket. Log codes
 * 4 and 6 decode the first four gain fields as 10-bit signed values, and codes 5 and 7 decode them
 * as shorts labelled in 1/640 units.
 */
using System.ComponentModel;
using System.Drawing;

namespace QRCT.GUI
{
	/// <summary>
	/// A log view control whose packet layout exists only after InitLogPacket has been called.
	/// </summary>
	public class logCDMAAGCStatusCh0 : ftmLogApi
	{
		/// <summary>
		/// Disposed in Dispose when non-null.
		/// </summary>
		private IContainer components;

		public logCDMAAGCStatusCh0()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each call replaces logPacket, so calling it again rebuilds the layout from scratch
		/// instead of adding to the old one.
		/// </summary>
		public void InitLogPacket(ushort logCode, string title)
		{
			// The x and y axes start with the same settings. The x axis keeps them for any log
			// code except 5 and 7.
			ftmLogChartAxis x_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			ftmLogChartAxis y_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			if (logCode == 4 || logCode == 6)
			{
				x_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			}
			// Codes 5 and 7 get a much wider x axis, from -33280 to 32640, in place of -512 to
			// 511. This matches the shift from 10-bit to 16-bit gain fields below.
			if (logCode == 5 || logCode == 7)
			{
				x_Chart_Axis = new ftmLogChartAxis(-33280.0, 32640.0, 9580.0, 2550, 6388);
			}
			// The r and w axes are the same for every log code.
			ftmLogChartAxis r_Chart_Axis = new ftmLogChartAxis(0.0, 8.0, 1.0, 0, 35);
			ftmLogChartAxis w_Chart_Axis = new ftmLogChartAxis(0.0, 2.0, 1.0, 0, 35);
			logPacket = new ftmLogPacket(4476, logCode, title, x_Chart_Axis, y_Chart_Axis, r_Chart_Axis, w_Chart_Axis);
			// The four gain fields at offsets 14, 16, 18 and 20 sit two bytes apart. For a code
			// outside 4 to 7, neither block runs, and no field is registered at those offsets.
			if (logCode == 4 || logCode == 6)
			{
				logPacket.addFieldMember(new ftmLogData(14u, FTMDATASIZE.FTM_10BITSIGNED, "RX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(16u, FTMDATASIZE.FTM_10BITSIGNED, "Tx_Gain_CTL", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(18u, FTMDATASIZE.FTM_10BITSIGNED, "TX_Gain_ADJ", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(20u, FTMDATASIZE.FTM_10BITSIGNED, "TX_Open_Loop", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			}
			if (logCode == 5 || logCode == 7)
			{
				logPacket.addFieldMember(new ftmLogData(14u, FTMDATASIZE.FTM_SHORT, "RX AGC(1/640)", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(16u, FTMDATASIZE.FTM_SHORT, "Tx_Gain_CTL(1/640)", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(18u, FTMDATASIZE.FTM_SHORT, "TX_Gain_ADJ(1/640)", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
				logPacket.addFieldMember(new ftmLogData(20u, FTMDATASIZE.FTM_SHORT, "TX_Open_Loop(1/640)", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			}
			// The fields from here on are added for every log code. Single-byte UCHAR fields
			// advance the offset by 1 and USHORT or SHORT fields by 2, for example 24, 25, 26, 27,
			// then 28 for a two-byte field, then 30.
			logPacket.addFieldMember(new ftmLogData(22u, FTMDATASIZE.FTM_USHORT, "TX_AGC_ADJ", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(24u, FTMDATASIZE.FTM_UCHAR, "PA_ratchet", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(25u, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(26u, FTMDATASIZE.FTM_UCHAR, "PA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(27u, FTMDATASIZE.FTM_UCHAR, "HDET", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(28u, FTMDATASIZE.FTM_USHORT, "Therm_raw", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(30u, FTMDATASIZE.FTM_UCHAR, "Therm_scaled", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(31u, FTMDATASIZE.FTM_UCHAR, "Temp_Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(32u, FTMDATASIZE.FTM_UCHAR, "Temp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(33u, FTMDATASIZE.FTM_UCHAR, "Intelliceiver", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_RIGHT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(34u, FTMDATASIZE.FTM_USHORT, "HDET_V2", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(36u, FTMDATASIZE.FTM_USHORT, "SMPS PDM", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			// Beta Scaling takes bytes 38 and 39. The next registered field starts at 42, so bytes
			// 40 and 41 are not decoded.
			logPacket.addFieldMember(new ftmLogData(38u, FTMDATASIZE.FTM_SHORT, "Beta Scaling", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(42u, FTMDATASIZE.FTM_UCHAR, "XPT Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(43u, FTMDATASIZE.FTM_SHORT, "PIN Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(45u, FTMDATASIZE.FTM_SHORT, "POUT Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(47u, FTMDATASIZE.FTM_SHORT, "ENV Scale Backoff", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(49u, FTMDATASIZE.FTM_SHORT, "IQ Gain Backoff", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(51u, FTMDATASIZE.FTM_SHORT, "Delay", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(53u, FTMDATASIZE.FTM_USHORT, "DPD Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(55u, FTMDATASIZE.FTM_USHORT, "ICQ Current", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			// Called last, with every field already registered in logPacket.
			initLogPacket(logPacket);
		}

		/// <summary>
		/// Releases components only on an explicit dispose. Base disposal runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the control's name and its 781 by 560 size.
		/// </summary>
		private void InitializeComponent()
		{
			Name = "logCDMAAGCStatusCh0";
			base.Size = new Size(781, 560);
		}
	}
}
