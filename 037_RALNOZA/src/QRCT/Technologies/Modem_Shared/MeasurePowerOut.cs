/*
 * Holds three values, MeasuredPower, RssiValue and ErrorCode, and raises PropertyChanged only for
 * a property whose setter receives a different value. There is no reset method, so all three start
 * at zero as field defaults.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
	internal class MeasurePowerOut : INotifyPropertyChanged
	{
		private ushort measuredPower;
		private ulong rssiValue;
		private ushort errorcode;

		#region Properties

		[Order(1)]
		public ushort MeasuredPower
		{
			get { return this.measuredPower; }
			set
			{
				// Equal values are ignored, so assigning the same number twice raises at most one
				// event.
				if (this.measuredPower != value)
				{
					this.measuredPower = value;
					// This string must match the property name exactly, or listeners will not see
					// the change for that property.
					NotifyPropertyChanged("MeasuredPower");
				}
			}
		}

		[Order(2)]
		public ulong RssiValue
		{
			get { return this.rssiValue; }
			set
			{
				if (this.rssiValue != value)
				{
					this.rssiValue = value;
					NotifyPropertyChanged("RssiValue");
				}
			}
		}
		[Order(3)]
		public ushort ErrorCode
		{
			get { return this.errorcode; }
			set
			{
				if (this.errorcode != value)
				{
					this.errorcode = value;
					NotifyPropertyChanged("ErrorCode");
				}
			}
		}
		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Nothing happens when no handler is attached; otherwise the sender is this instance and
		/// the args carry the property's name.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
