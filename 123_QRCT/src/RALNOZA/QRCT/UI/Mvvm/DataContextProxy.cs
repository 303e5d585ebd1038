/*
 * Freezable that stores a single object in a registered DataContext dependency property, so XAML
 * can bind to it and hand that value on to other elements.
 */
using System.Windows;

namespace RALNOZA.QRCT.UI.Mvvm
{
	public class DataContextProxy : Freezable
	{
		public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(object), typeof(DataContextProxy));

		/// <summary>
		/// Freezable requires this factory; WPF calls it when it clones the proxy.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new DataContextProxy();
		}

		public object DataContext
		{
			get { return this.GetValue(DataContextProperty);}
			set	{this.SetValue(DataContextProperty, value);}
		}
	}
}
