/*
 * Declares the callback signatures that RemoteableObject stores in its fields and invokes. Through
 * them it forwards logging, global variables, configuration, tree status, pings, debug text and
 * test messages.
 */
namespace RALNOZA.QSPRAutomation.Internal
{
	public delegate void AppendToLogDelegate(string logMessage);
	public delegate void ClearLogDelegate();
	public delegate string GetGlobalVariableDelegate(string variableName);
	/// <summary>
	/// RemoteableObject.GetTestTreeStatus returns -99 in place of this value when no handler of
	/// this type is attached.
	/// </summary>
	public delegate int GetTestTreeStatusDelegate();
	public delegate string PingDelegate(string message);
	public delegate void SendMenuMessageToQSPRDelegate(string message);
	/// <summary>
	/// Besides the getters, this is the only callback that returns a value. RemoteableObject starts
	/// it asynchronously for the message "Exit" and never reads that result.
	/// </summary>
	public delegate object SendSpecialMessageToQSPRDelegate(string message, string additionalInformation);
	public delegate void SetConfigInfoDelegate(bool clearPrevious, string variableName, string value, bool includeInTestResults);
	public delegate bool SetGlobalVariableDelegate(string variableName, string value);
    public delegate void SendDebugMessageFromQSRPDelegate(string windowName, string text, int traceLevel);
    public delegate void GlobalVaiablesModifiedDelegate(string gvName, string gvValue);
    public delegate void TestMessageReceivedDelegate(object message);
    public delegate void SendMessageFromQSPRDelegate(string serializedMessage);
}
