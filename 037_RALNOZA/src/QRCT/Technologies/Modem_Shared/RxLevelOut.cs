/*
 * Holds two signed 16-bit values, RxAgc and Power, and each raises PropertyChanged when its setter
 * stores a different value. Init returns both to zero.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
	internal class RxLevelOut : INotifyPropertyChanged
	{
		private short rxAgc;
		private short power;

		#region Properties

		[Order(1)]
		public short RxAgc
		{
			get { return this.rxAgc; }
			set
			{
				if (this.rxAgc != value)
				{
					this.rxAgc = value;
					NotifyPropertyChanged("RxAgc");
				}
			}
		}

		[Order(2)]
		public short Power
		{
			get { return this.power; }
			set
			{
				if (this.power != value)
				{
					this.power = value;
					NotifyPropertyChanged("Power");
				}
			}
		}

		#endregion

		#region Functions

		public void Init()
		{
			// Resetting through the properties raises at most two events; for example, with RxAgc
			// at 5 and Power at 0, only RxAgc's event fires.
			this.RxAgc = 0;
			this.Power = 0;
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
