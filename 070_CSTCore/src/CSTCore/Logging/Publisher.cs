using CSTCore.Utils;

namespace CSTCore.Logging
{
	/// <summary>
	/// This represents the source end of a publisher and subscriber model. The interface behind this object
	/// is designed to facilitate the kind of notification system that occurs in our tool, where 
	/// log messages need to be displayed asynchronously with test execution.
	/// </summary>
	public class Publisher
	{
        public event MessagePublished MessagePublished;
        public event ErrorMessagePublished ErrorMessagePublished;

		protected virtual void NotifySubscriberErrorMessage(string line)
		{
            // Checks for null so nothing is raised when there are no subscribers. The check and
            // the call are not atomic.
            if (ErrorMessagePublished != null)
            {
                ErrorMessagePublished(line);
            }
		}

		protected virtual void NotifySubscriber(string line)
		{
            if (MessagePublished != null)
            {
                MessagePublished(line);
            }
		}		
	}
}
