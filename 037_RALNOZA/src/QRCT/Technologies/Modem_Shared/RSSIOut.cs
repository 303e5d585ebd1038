/*
 * Wraps a single 64-bit RssiValue that raises PropertyChanged only when a setter call changes it.
 * It starts at zero, and nothing here resets it.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
	internal class RSSIOut : INotifyPropertyChanged
	{
		private ulong rssiValue;

		#region Properties

		[Order(1)]
		public ulong RssiValue
		{
			get { return this.rssiValue; }
			set
			{
				// The comparison is exact, so any differing value raises an event.
				if (this.rssiValue != value)
				{
					this.rssiValue = value;
					NotifyPropertyChanged("RssiValue");
				}
			}
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
