using System.Windows.Forms;

namespace SELSATRO.Framework
{
	/// <summary>
	/// Base of the user controls a gooier shows as tabs: the tab's name and the configuration the control keeps.
	/// </summary>
	public class UserControlBase : UserControl
	{
		protected Configuration configuration = new Configuration();

		public UserControlBase() : this(string.Empty) { }

		public UserControlBase(string tabName)
		{
			TabName = tabName;
		}

		public string TabName { get; private set; }

		private readonly GenericNotifier<LogMessage> logMessageNotifier = new GenericNotifier<LogMessage>();

		public void RegisterLogMessageObserver(IObserver<LogMessage> observer)
		{
			logMessageNotifier.RegisterObserver(observer);
		}

		protected void NotifyLogMessageObservers(LogMessage logMessage)
		{
			logMessageNotifier.NotifyObservers(logMessage);
		}
	}
}
