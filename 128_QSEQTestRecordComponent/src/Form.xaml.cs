/*
 * A window that hosts a caller-supplied UserControl and shows a title looked up as a resource key.
 */
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent
{
	public partial class Form : Window
	{

		/// <summary>
		/// The constructor
		/// </summary>
		/// <param name="userControl">The UserControl shown inside this Form</param>
		public Form(UserControl userControl)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates FormGrid.
			FormGrid.Children.Add(userControl);
		}
		#region Events

		/// <summary>
		/// Called when the close button is clicked; closes the window.
		/// </summary>
		private void CloseDialog(object sender, RoutedEventArgs e)
		{
			Close();
		}

		#endregion
		public void SetTitle(string title)
		{
			// A null key leaves the current title unchanged; an unknown key makes GetString return
			// null, blanking it.
			if (title != null)
				titleTextBlock.Text = Properties.Resources.ResourceManager.GetString(title);
		}
	}
}
