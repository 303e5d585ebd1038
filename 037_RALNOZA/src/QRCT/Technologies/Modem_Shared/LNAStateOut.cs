/*
 * Holds one byte value, Range, and raises PropertyChanged whenever a setter call changes it; Init
 * sets it back to zero.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
	internal class LNAStateOut : INotifyPropertyChanged
	{
		private byte range;

		#region Properties

		[Order(1)]
		public byte Range
		{
			get { return this.range; }
			set
			{
				if (this.range != value)
				{
					this.range = value;
					NotifyPropertyChanged("Range");
				}
			}
		}
		#endregion

		#region Functions

		public void Init()
		{
			// This goes through the setter, so an event fires only if Range was nonzero; on a new
			// object it raises nothing.
			this.Range = 0;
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
