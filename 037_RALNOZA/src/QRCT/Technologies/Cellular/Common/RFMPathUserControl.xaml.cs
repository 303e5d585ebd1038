/*
 * A WPF panel that builds a grid of per-carrier radio configuration inputs and shows Rx and Tx
 * RF-path tables in list views. Each carrier is one grid column of sixteen input rows under a
 * "Carrier" header. The add and remove buttons append or drop the last column, and
 * ToggleAddRemoveButton keeps their visibility within the column limits. The Rx and Tx load
 * buttons fill the lists with entries set in code and log progress through the host's
 * InitiateMessageSend delegate. OrderAttribute, declared alongside, tags properties with a field
 * number, as on the BER input classes.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
	public partial class RFMPathUserControl : UserControl
	{
		public string DisplayName
		{
			get { return "RF FTM Verify"; }
		}
		public string Technology
		{
			get { return "Common"; }
		}
		public ApplicationConstants.ControlType ControlType
		{
			get { return ApplicationConstants.ControlType.QWB; }
		}
		/// <summary>
		/// Kept as fields so each load clears and refills the same list rather than creating a new
		/// one.
		/// </summary>
		private List<RxRFM> RxRFMData { get; set; }
		private List<TxRFM> TxRFMData { get; set; }
        public RFMPathUserControl()
		{
			// The first carrier column is already added here, during InitializeClassMembers.
			InitializeClassMembers();
			RxRFMData = new List<RxRFM>();
			TxRFMData = new List<TxRFM>();
        }
		/// <summary>
		/// Called without a null check, so the host must set it before either load button is
		/// clicked.
		/// </summary>
		public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
		public bool OnMessageRecieved(string messageType, object suppliedData)
		{
			// Handles no message type and reports every message as not handled.
			bool status = false;
			return status;
		}
		private void InitializeClassMembers()
		{
			InitializeComponent();
			InitializeRfConfig();
		}
		private void InitializeRfConfig()
		{
			AddRadioConfigProperties();
		}
		private void get_Rx_RFM_Clicked(object sender, RoutedEventArgs e)
		{
			LoadRxRFM();
		}
		private void get_Tx_RFM_Clicked(object sender, RoutedEventArgs e)
		{
			LoadTxRFM();
		}
		#region Custom logic
		private void AddRadioConfigProperties()
		{
			grdRadioConfigProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
			// The new column is always the last one, so its index is the count minus one.
			int colIndex = grdRadioConfigProperties.ColumnDefinitions.Count - 1;
			ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Carrier", ControlFactory.ControlColor.Light), grdRadioConfigProperties, 0, colIndex);
			// Rows 1 to 16 get: text boxes in rows 1–6, 9 and 11–14; a 1–4 choice in rows 7 and
			// 15; a bandwidth choice in rows 8 and 16; row 10 stays empty.
			for (int i = 1; i < 17; ++i)
				switch (i)
				{
					case 01:
					case 02:
					case 03:
					case 04:
					case 05:
					case 06:
					case 09:
					case 11:
					case 12:
					case 13:
					case 14:
						ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty), grdRadioConfigProperties, i, colIndex);
						break;
					case 7:
					case 15:
						ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(new List<object>(new string[] { "1", "2", "3", "4" })), grdRadioConfigProperties, i, colIndex);
						break;
					case 8:
					case 16:
						ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(new List<object>(new string[] { "1.4 MHz", "3 MHz", "5 MHz", "10 MHz", "15 MHz", "20 MHz", "40 MHz", "20 + 20 MHz (ULCA)" })), grdRadioConfigProperties, i, colIndex);
						break;
					case 10:
						break;
				}
			ToggleAddRemoveButton();
		}
		private void RemoveRadioConfigProperties()
		{
			// The start and end index are both the last column, so exactly one column is removed
			// each time.
			ControlFactory.RemoveColumnsInGrid(grdRadioConfigProperties, grdRadioConfigProperties.ColumnDefinitions.Count - 1, grdRadioConfigProperties.ColumnDefinitions.Count - 1);
			ToggleAddRemoveButton();
		}
        private void ToggleAddRemoveButton()
        {
            int carrierCount = grdRadioConfigProperties.ColumnDefinitions.Count;
            // Example: with 10 columns both buttons show; at 11 Add hides; at 2 Remove hides, so
            // the remove button cannot take the grid below two columns.
            btnAddRadioConfigProperties.Visibility = carrierCount < 11 ? Visibility.Visible : Visibility.Collapsed;
            btnRemoveRadioConfigProperties.Visibility = carrierCount > 2 ? Visibility.Visible : Visibility.Collapsed;
        }
		private void radio_Config_Add_Properties(object sender, RoutedEventArgs e)
		{
			AddRadioConfigProperties();
		}
		private void radio_Config_Remove_Properties(object sender, RoutedEventArgs e)
		{
			RemoveRadioConfigProperties();
		}
		private void LoadRxRFM()
		{
			InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Loading Rx RFM Data...");
			// Cleared first so repeated clicks do not stack duplicate rows.
			RxRFMData.Clear();
			// Four fixed Prx/Drx device and signal-path pairs, set here in code rather than read
			// from the target.
			RxRFMData.Add(new RxRFM() { PrxRFMDevice = 2, PrxSigPath = 0, DrxRFMDevice = 3, DrxSigPath = 1 });
			RxRFMData.Add(new RxRFM() { PrxRFMDevice = 6, PrxSigPath = 0, DrxRFMDevice = 7, DrxSigPath = 1 });
			RxRFMData.Add(new RxRFM() { PrxRFMDevice = 0, PrxSigPath = 2, DrxRFMDevice = 1, DrxSigPath = 3 });
			RxRFMData.Add(new RxRFM() { PrxRFMDevice = 4, PrxSigPath = 2, DrxRFMDevice = 5, DrxSigPath = 3 });
			lvRxRFM.ItemsSource = RxRFMData;
			InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Rx RFM Data Loaded Successfully");
		}
		private void LoadTxRFM()
		{
			InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Loading Tx RFM Data...");
			TxRFMData.Clear();
			// A single fixed Tx device and signal-path entry.
			TxRFMData.Add(new TxRFM() { TxRFMDevice = 9, TxSigPath = 0 });
			lvTxRFM.ItemsSource = TxRFMData;
			InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Tx RFM Data Loaded Successfully");
		}
		#endregion Custom logic
    }
	// helper classes
    public class RxRFM
    {
		public int PrxRFMDevice { get; set; }
		public int PrxSigPath { get; set; }
		public int DrxRFMDevice { get; set; }
		public int DrxSigPath { get; set; }
    }
    public class TxRFM
    {
		public int TxRFMDevice { get; set; }
		public int TxSigPath { get; set; }
    }
	/// <summary>
	/// Only one is allowed per property; FieldOrder keeps the number passed in, so [Order(2)] gives
	/// 2.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class OrderAttribute : Attribute
	{
		public int FieldOrder { get; private set; }
		public OrderAttribute(int fieldOrder)
		{
			FieldOrder = fieldOrder;
		}
	}
}
