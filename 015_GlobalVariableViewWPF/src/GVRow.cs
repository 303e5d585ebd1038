/*
 * Holds one global variable's name and value for grid binding; each setter raises PropertyChanged
 * only when the new string differs, so assigning the same value again sends no notification.
 */
namespace GlobalVariableViewWPF
{
	using System.ComponentModel;

	public class GVRow : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private string gvName;
		public string GVName
		{
			get { return this.gvName; }
			set
			{
				if (value != this.gvName)
				{
					this.gvName = value;
					this.OnPropertyChanged("GVName");
				}
			}
		}

		private string gvValue;
		public string GVValue 
		{
			get { return this.gvValue; }
			set
			{
				if (value != this.gvValue)
				{
					this.gvValue = value;
					this.OnPropertyChanged("GVValue");
				}
			}
		}

		protected virtual void OnPropertyChanged(string name)
		{
			// The handler is copied first so it cannot become null between the check and the call.
			PropertyChangedEventHandler handler = this.PropertyChanged;

			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
