/*
 * Holds ten TX report measurements as strings and raises PropertyChanged when a property setter
 * receives a different value, so listeners can update. Each property carries Order and
 * PropertyType attributes: Order runs from 1 to 10 and PropertyType from 0 to 9, with PACFG placed
 * before PDADC1 and PDADC2 even though its field is declared after them. ClearMeasVal resets every
 * measurement to "---" without going through the setters.
 */
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX_REPORT
{
	/// <remarks>
	/// This class contains the RF properties for the TX report
	/// </remarks>
	internal class TxReportProperties : INotifyPropertyChanged
	{
		#region Private Member Variables
		/// <summary>
		/// All fields start as null until a setter or ClearMeasVal assigns them.
		/// </summary>
		private string goodPackets;
		private string thermCal1;
		private string thermCal2;
		private string rssi;
		private string throughput;
		private string gainIndex;
		private string dacGain;
		private string pdadc1;
		private string pdadc2;
		private string pacfg;
		#endregion

		#region Public Properties

		[Order(1), PropertyType(0UL)]
		public string GoodPackets
		{
			get { return goodPackets; }
			set
			{
				// String inequality compares content, so assigning an equal string raises no
				// event, while going from null to "---" does count as a change.
				if (goodPackets != value)
				{
					goodPackets = value;
					NotifyPropertyChanged("GoodPackets");
				}
			}
		}

		[Order(2), PropertyType(1UL)]
		public string ThermCal1
		{
			get { return thermCal1; }
			set
			{
				if (thermCal1 != value)
				{
					thermCal1 = value;
					NotifyPropertyChanged("ThermCal1");
				}
			}
		}

		[Order(3), PropertyType(2UL)]
		public string ThermCal2
		{
			get { return thermCal2; }
			set
			{
				if (thermCal2 != value)
				{
					thermCal2 = value;
					NotifyPropertyChanged("ThermCal2");
				}
			}
		}

		[Order(4), PropertyType(3UL)]
		public string RSSI
		{
			get { return rssi; }
			set
			{
				if (rssi != value)
				{
					rssi = value;
					NotifyPropertyChanged("RSSI");
				}
			}
		}

		[Order(5), PropertyType(4UL)]
		public string Throughput
		{
			get { return throughput; }
			set
			{
				if (throughput != value)
				{
					throughput = value;
					NotifyPropertyChanged("Throughput");
				}
			}
		}

		[Order(6), PropertyType(5UL)]
		public string GainIndex
		{
			get { return gainIndex; }
			set
			{
				if (gainIndex != value)
				{
					gainIndex = value;
					NotifyPropertyChanged("GainIndex");
				}
			}
		}

		[Order(7), PropertyType(6UL)]
		public string DacGain
		{
			get { return dacGain; }
			set
			{
				if (dacGain != value)
				{
					dacGain = value;
					NotifyPropertyChanged("DacGain");
				}
			}
		}

		[Order(8), PropertyType(7UL)]
		public string PACFG
		{
			get { return pacfg; }
			set
			{
				if (pacfg != value)
				{
					pacfg = value;
					NotifyPropertyChanged("PACFG");
				}
			}
		}

		[Order(9), PropertyType(8UL)]
		public string PDADC1
		{
			get { return pdadc1; }
			set
			{
				if (pdadc1 != value)
				{
					pdadc1 = value;
					NotifyPropertyChanged("PDADC1");
				}
			}
		}

		[Order(10), PropertyType(9UL)]
		public string PDADC2
		{
			get { return pdadc2; }
			set
			{
				if (pdadc2 != value)
				{
					pdadc2 = value;
					NotifyPropertyChanged("PDADC2");
				}
			}
		}
		#endregion

		#region Public Member Methods

		/// <summary>
		/// Writes the backing fields directly, so no PropertyChanged event fires and bound
		/// listeners keep the old values until they read again. Afterwards, a setter that assigns
		/// "---" also raises nothing, because the value is unchanged.
		/// </summary>
		public void ClearMeasVal()
		{
			goodPackets = "---";
			thermCal1 = "---";
			thermCal2 = "---";
			rssi = "---";
			throughput = "---";
			gainIndex = "---";
			dacGain = "---";
			pdadc1 = "---";
			pdadc2 = "---";
			pacfg = "---";
		}
		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string propertyName)
		{
			// The event is null while no handler is subscribed, and invoking it then would throw.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
