/*
 * Small data holders passed through the generic publish-subscribe notifier between protocols. Each
 * one offers DeepCopy, which builds a new instance from the same field values.
 */
namespace SELSATRO.Framework
{
	// Publisher-Subscriber Data Classes... For use with my generic pub sub mechanism between protocols
	public class ScriptStartedInfo : IDeepCopyable<ScriptStartedInfo>
	{
		public string filename;

		public ScriptStartedInfo(string filename)
		{
			this.filename = filename;
		}

		/// <summary>
		/// Strings are immutable in .NET, so sharing the filename reference still gives an
		/// independent copy.
		/// </summary>
		public ScriptStartedInfo DeepCopy()
		{
			return new ScriptStartedInfo(this.filename);
		}
	}
	public class ScriptFinishedInfo : IDeepCopyable<ScriptFinishedInfo>
	{
		public JallanorResult result;
		public string errorInfo;
		public ScriptFinishedInfo(JallanorResult result, string errorInfo)
		{
			this.result = result;
			this.errorInfo = errorInfo;
		}
		public ScriptFinishedInfo DeepCopy()
		{
			return new ScriptFinishedInfo(this.result, this.errorInfo);
		}
	}
	public class AteDelayInfo : IDeepCopyable<AteDelayInfo>
	{
		/// <summary>
		/// Units are microseconds, not milliseconds. The message defaults to an empty string, but
		/// the constructor overwrites it with whatever is passed, including null.
		/// </summary>
		public int delayMicroseconds;
		public string message = "";

		public AteDelayInfo(int delayMicroseconds, string message)
		{
			this.delayMicroseconds = delayMicroseconds;
			this.message = message;
		}
		public AteDelayInfo DeepCopy()
		{
			return new AteDelayInfo(this.delayMicroseconds, this.message);
		}
	}
}
