/*
 * Keeps two separate 64-bit readings, PRxRssi and DRxRssi, and each raises its own PropertyChanged
 * event when its setter stores a different value. There is no reset method, so both start at zero.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
	internal class PrxDrxRSSIOut : INotifyPropertyChanged
	{
		private ulong pRxRssi;
		private ulong dRxRssi;

		#region Properties

		[Order(1)]
		public ulong PRxRssi
		{
			get { return this.pRxRssi; }
			set
			{
				// Setting one reading never raises an event for the other.
				if (this.pRxRssi != value)
				{
					this.pRxRssi = value;
					NotifyPropertyChanged("PRxRssi");
				}
			}
		}

		[Order(2)]
		public ulong DRxRssi
		{
			get { return this.dRxRssi; }
			set
			{
				if (this.dRxRssi != value)
				{
					this.dRxRssi = value;
					NotifyPropertyChanged("DRxRssi");
				}
			}
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers the call does nothing.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
