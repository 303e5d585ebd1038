/*
 * Defines the same status log packet as the channel 0 view, with two extra fields that give a
 * second channel's RX AGC and LNA state. After construction, a caller invokes InitLogPacket with a
 * log code and a title. That method picks the axes, creates a new ftmLogPacket in the inherited
 * logPacket field, registers each field's offset, size, label and chart placement, and then passes
 * the packet to the inherited initLogPacket. The log code decides how gain values are decoded:
 * 10-bit signed values for codes 4 and 6, and shorts for codes 5 and 7. This applies to the four
 * leading gain fields and to Rx_AGC_Ch1.
 */
using System.ComponentModel;
using System.Drawing;

namespace QRCT.GUI
{
	/// <summary>
	/// A log view control whose packet layout exists only after InitLogPacket has been called.
	/// </summary>
	public class logCDMAAGCStatusCh1 : ftmLogApi
	{
		/// <summary>
		/// Disposed in Dispose when non-null.
		/// </summary>
		private IContainer components;

		public logCDMAAGCStatusCh1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each call overwrites logPacket with a fresh packet, so repeated calls do not build up
		/// duplicate fields.
		/// </summary>
		public void InitLogPacket(ushort logCode, string title)
		{
			// The x axis shares the y axis settings unless the log code is 5 or 7. For those codes
			// it is widened to -33280 through 32640 to suit the 16-bit gain fields.
			ftmLogChartAxis x_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			ftmLogChartAxis y_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			if (logCode == 4 || logCode == 6)
			{
				x_Chart_Axis = new ftmLogChartAxis(-512.0, 511.0, 150.0, 40, 100);
			}
			if (logCode == 5 || logCode == 7)
			{
				x_Chart_Axis = new ftmLogChartAxis(-33280.0, 32640.0, 9580.0, 2550, 6388);
			}
			// The r and w axes do not depend on the log code.
			ftmLogChartAxis r_Chart_Axis = new ftmLogChartAxis(0.0, 8.0, 1.0, 0, 35);
			ftmLogChartAxis w_Chart_Axis = new ftmLogChartAxis(0.0, 2.0, 1.0, 0, 35);
			logPacket = new ftmLogPacket(4476, logCode, title, x_Chart_Axis, y_Chart_Axis, r_Chart_Axis, w_Chart_Axis);
			// Gain fields at offsets 14 to 20 are registered only for codes 4 to 7. Any other code
			// leaves those offsets, and offset 33, without a field.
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
			// Offsets 22 through 32 match the channel 0 layout exactly.
			logPacket.addFieldMember(new ftmLogData(22u, FTMDATASIZE.FTM_USHORT, "TX_AGC_ADJ", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(24u, FTMDATASIZE.FTM_UCHAR, "PA_ratchet", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(25u, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(26u, FTMDATASIZE.FTM_UCHAR, "PA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(27u, FTMDATASIZE.FTM_UCHAR, "HDET", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(28u, FTMDATASIZE.FTM_USHORT, "Therm_raw", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(30u, FTMDATASIZE.FTM_UCHAR, "Therm_scaled", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(31u, FTMDATASIZE.FTM_UCHAR, "Temp_Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(32u, FTMDATASIZE.FTM_UCHAR, "Temp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			// Rx_AGC_Ch1 takes two bytes at offset 33, where channel 0 places Intelliceiver. Its
			// decoding follows the same log code rule as RX AGC.
			if (logCode == 4 || logCode == 6)
			{
				logPacket.addFieldMember(new ftmLogData(33u, FTMDATASIZE.FTM_10BITSIGNED, "Rx_AGC_Ch1", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, CanBeSigned: false));
			}
			if (logCode == 5 || logCode == 7)
			{
				logPacket.addFieldMember(new ftmLogData(33u, FTMDATASIZE.FTM_SHORT, "Rx_AGC_Ch1", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, CanBeSigned: false));
			}
			// LNA_State_Ch1 at 35 pushes every later field three bytes past its channel 0 offset.
			// For example, Intelliceiver moves from 33 to 36 and ICQ Current from 55 to 58.
			logPacket.addFieldMember(new ftmLogData(35u, FTMDATASIZE.FTM_UCHAR, "LNA_State_Ch1", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(36u, FTMDATASIZE.FTM_UCHAR, "Intelliceiver", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_RIGHT_AXIS, CanBeSigned: true));
			logPacket.addFieldMember(new ftmLogData(37u, FTMDATASIZE.FTM_USHORT, "HDET_V2", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(39u, FTMDATASIZE.FTM_USHORT, "SMPS PDM", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			// Beta Scaling occupies bytes 41 and 42. XPT Mode starts at 45, so bytes 43 and 44 are
			// not decoded.
			logPacket.addFieldMember(new ftmLogData(41u, FTMDATASIZE.FTM_SHORT, "Beta Scaling", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(45u, FTMDATASIZE.FTM_UCHAR, "XPT Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(46u, FTMDATASIZE.FTM_SHORT, "PIN Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(48u, FTMDATASIZE.FTM_SHORT, "POUT Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(50u, FTMDATASIZE.FTM_SHORT, "ENV Scale Backoff", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(52u, FTMDATASIZE.FTM_SHORT, "IQ Gain Backoff", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(54u, FTMDATASIZE.FTM_SHORT, "Delay", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(56u, FTMDATASIZE.FTM_USHORT, "DPD Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			logPacket.addFieldMember(new ftmLogData(58u, FTMDATASIZE.FTM_USHORT, "ICQ Current", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, CanBeSigned: false));
			// Called only after the last field is registered, so the packet it receives is
			// complete.
			initLogPacket(logPacket);
		}

		/// <summary>
		/// Releases components only on an explicit dispose, then always defers to the base class.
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
		/// Sets the control's name and a size of 764 by 560, which is narrower than the channel 0
		/// view.
		/// </summary>
		private void InitializeComponent()
		{
			Name = "logCDMAAGCStatusCh1";
			base.Size = new Size(764, 560);
		}
	}
}
