/*
 * Serves as the shared remoting endpoint between QSPR and the automation side. Every public method
 * forwards to a delegate field that the hosting code must assign beforehand. When a delegate is
 * missing, most methods report it through AppendToLog and return a fixed fallback instead of
 * throwing: null, false, an empty string or -99. AppendToLog and HandleTestMessageReceived do
 * nothing when their own handler is missing, so without a log handler every fallback message is
 * dropped.
 */
using System;
using System.Runtime.Remoting;

namespace RALNOZA.QSPRAutomation.Internal
{
	/// <summary>
	/// Deriving from MarshalByRefObject means remote callers get a proxy, so every call runs on the
	/// server-side instance and sees the delegates assigned there.
	/// </summary>
	public class RemoteableObject:MarshalByRefObject
	{
		//delegates
		public ClearLogDelegate clearLogDelegate;
		/// <summary>
		/// Every other method reports a missing handler through this delegate, so it is best
		/// assigned first.
		/// </summary>
		public AppendToLogDelegate appendToLogDelegate;
		public SendMenuMessageToQSPRDelegate sendMenuMessageToQSPRDelegate;
		public SendSpecialMessageToQSPRDelegate sendSpecialMessageToQSPRDelegate;
		public SetGlobalVariableDelegate setGlobalVariableDelegate;
		public GetGlobalVariableDelegate getGlobalVariableDelegate;
		public GetTestTreeStatusDelegate getTestTreeStatusDelegate;
		public SetConfigInfoDelegate setConfigInfoDelegate;
        public PingDelegate pingDelegate;
        public SendMessageFromQSPRDelegate sendMessageFromQSPRDelegate;
        public SendDebugMessageFromQSRPDelegate sendDebugMessageFromQSPRDelegate;
        public GlobalVaiablesModifiedDelegate globalVariableModifiedDelegate;
        /// <summary>
        /// Unlike the fields, this is a property, and its absence is never logged.
        /// </summary>
        public TestMessageReceivedDelegate TestMessageReceived { get; set; }


		public void ClearLog()
        {
			if(this.clearLogDelegate != null)
            {
				this.clearLogDelegate();
			}
            else
            {
				this.AppendToLog("clearLogDelegate is null");
			}
		}

        public string Ping(string message)
        {
			if(this.pingDelegate != null)
            {
				return this.pingDelegate(message);
			}
			// A caller cannot tell a missing ping handler from a handler that returned null.
			return null;
		}

		public void AppendToLog(string logMessage)
        {
			if(this.appendToLogDelegate != null)
            {
				this.appendToLogDelegate(logMessage);
			}
		}

        public void SendMenuMessageToQSPR(string message)
        {
			if(this.sendMenuMessageToQSPRDelegate != null)
            {
				this.sendMenuMessageToQSPRDelegate(message);
			}
            else
            {
				this.AppendToLog("sendMenuMessageToQSPRDelegate is null");
			}
		}

        public object SendSpecialMessageToQSPR(string message, string additionalInformation)
        {
			object returnVal = null;
			if(this.sendSpecialMessageToQSPRDelegate != null)
            {
				// Only the exact, case-sensitive string "Exit" takes this path, and the method
				// returns null at once.
				if(message == "Exit")// QSPR Exit is asynchronous since we won't get a response.
                {
					this.sendSpecialMessageToQSPRDelegate.BeginInvoke(message, additionalInformation, null, null);
				}
                else
                {
					// Any other message blocks until the handler returns and passes the handler's
					// result back to the remote caller.
					returnVal = this.sendSpecialMessageToQSPRDelegate(message, additionalInformation);
				}
			}
            else
            {
				this.AppendToLog("sendSpecialMessageToQSPRDelegate is null");
			}
			return returnVal;
		}

		public bool SetGlobalVariable(string variableName, string value)
        {
			if(this.setGlobalVariableDelegate != null)
            {
				return this.setGlobalVariableDelegate(variableName, value);
			}
            else
            {
				this.AppendToLog("setGlobalVariableDelegate is null");
				// The same false comes back when the handler itself returns false, so callers
				// cannot tell the two cases apart.
				return false;
			}
		}

        public string GetGlobalVariable(string variableName)
        {
            if(this.getGlobalVariableDelegate != null)
            {
                return this.getGlobalVariableDelegate(variableName);
            }
            else
            {
                this.AppendToLog("getGlobalVariableDelegate is null");
                // A missing handler yields an empty string, not null.
                return "";
            }
        }

		public int GetTestTreeStatus()
        {
			if(this.getTestTreeStatusDelegate != null)
            {
				return this.getTestTreeStatusDelegate();
			}
            else
            {
				this.AppendToLog("getTestTreeStatusDelegate is null");
				// -99 stands in for a status when no handler is attached.
				return -99;
			}
		}

		public void SetConfigInfo(bool clearPrevious, string variableName, string value, bool includeInTestResults)
        {
			if(this.setConfigInfoDelegate != null)
            {
				this.setConfigInfoDelegate(clearPrevious, variableName, value, includeInTestResults);
			}
            else
            {
				this.AppendToLog("setConfigInfoDelegate is null");
			}
        }

        public void SendDebugMessageFromQSPR(string windowName, string text, int traceLevel)
        {
            if(this.sendDebugMessageFromQSPRDelegate != null)
            {
                this.sendDebugMessageFromQSPRDelegate(windowName, text, traceLevel);
            }
            else
            {
                this.AppendToLog("sendDebugMessageFromQSPRDelegate is null");
            }
        }

        public void GlobalVariableModified(string gvName, string gvValue)
        {
            if(this.globalVariableModifiedDelegate != null)
            {
                this.globalVariableModifiedDelegate(gvName, gvValue);
            }
            else
            {
                this.AppendToLog("globalVaiablesModifiedDelegate is null");
            }
        }

        public void HandleTestMessageReceived(object message)
        {
            if (this.TestMessageReceived != null)
            {
                this.TestMessageReceived(message);
            }
        }

        public void SendMessageFromQSPR(string serializedMessage)
        {
            if (this.sendMessageFromQSPRDelegate != null)
            {
                this.sendMessageFromQSPRDelegate(serializedMessage);
            }
            else
            {
                this.AppendToLog("sendMessageFromQSPRDelegate is null");
            }
        }

		// Override methods
		public override object InitializeLifetimeService()
        {
			// A null lease makes the singleton live for the process's lifetime instead of expiring
			// after remoting's idle timeout, so the delegates attached to it are kept.
			return null;
		}
	}
}
