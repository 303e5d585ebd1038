/*
 * Routes debug text, logging markers, TPL2-window commands, HTML-window navigation and plugin
 * messages from test code to whatever handlers have subscribed to a set of static events. Every
 * public method follows one pattern. It checks that its event has at least one subscriber, then
 * raises it with the arguments, sometimes after packing them into a request object or choosing a
 * command value. With no subscriber each call returns without doing anything, so messages sent
 * before anything subscribes are dropped, not queued. Because the events are static, every
 * subscriber sees messages from every caller in the application domain.
 */
using System;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface 
{
	#region Delegates
	public delegate void DotNetTextOutEventHandler(string debugWindowName, string debugText, System.Diagnostics.TraceLevel traceLevel);
	/// <summary>
	/// Values is a params array, so callers can list strings one by one and handlers receive them
	/// as a single array.
	/// </summary>
	public delegate void DotNetPrintDebugEventHandler(string debugWindowName, PrintMsgOptions IsHeader, params string[] Values);
	public delegate void DotNetClearEventHandler(string debugWindowName);
	public delegate void DotNetSaveEventHandler(string debugWindowName, bool appendText);
	public delegate void DotNetClearAllEventHandler();
    public delegate void DotNetSaveAllEventHandler(bool appendText);
    public delegate void DotNetHTMLWindowEventHandler(string htmlWindowName, HTMLCommand command, string textStr);
    public delegate void DotNetGenericMessageEventHandler(string messageType, GenericTestData data, byte pluginTypes, string pluginNames);
    public delegate void DotNetGenericParamMessageEventHandler(string messageType, string id, string name, string value, string units,
        string lowerLimit, string upperLimit, byte pluginTypes, string pluginNames);
    public delegate void DotNetCustomMessageEventHandler(object messageData, byte pluginTypes, string pluginNames);
	#endregion Delegates

	/// <summary>
	/// Holds no state of its own. All members are static, and the only link between sender and
	/// receiver is the event subscriptions.
	/// </summary>
	public class DebugMessage 
	{
		#region Events
		/// <summary>
		/// Each event is raised only by the methods below. A subscriber attached with += receives
		/// every message of that kind from every caller.
		/// </summary>
		public static event DotNetTextOutEventHandler OnTextOut;
		public static event DotNetPrintDebugEventHandler OnPrintDebug;
		public static event DotNetClearEventHandler OnClearDebugMsg;
		public static event DotNetSaveEventHandler OnSaveDebugMsg;
  		public static event DotNetClearAllEventHandler OnClearAllDebugMsg;
        public static event DotNetSaveAllEventHandler OnSaveAllDebugMsg;
        /// <summary>
        /// One event carries all TPL2 operations, and the Tpl2Command argument tells the handler
        /// which fields of the Tpl2Info are filled.
        /// </summary>
        public static event DotNetTpl2WindowEventHandler OnTpl2WindowMsg;
        public static event DotNetHTMLWindowEventHandler OnHTMLWindowMsg;
        public static event DotNetGenericMessageEventHandler OnGenericMsg;
        public static event DotNetGenericParamMessageEventHandler OnGenericParamMsg;
        public static event DotNetCustomMessageEventHandler OnCustomMsg;
		#endregion Events

		#region Public Functions
		public static void Write(string debugWindowName, string debugText)
		{
			// Plain writes default to TraceLevel.Verbose, the most detailed level, so handlers
			// that filter by level can drop them first.
			Write(debugWindowName, debugText, System.Diagnostics.TraceLevel.Verbose);
		}
		public static void Write(string debugWindowName, string debugText, System.Diagnostics.TraceLevel traceLevel)
		{
			// Without a subscriber the text is discarded; nothing is buffered for a handler that
			// attaches later.
			if (OnTextOut != null)
			{
				OnTextOut(debugWindowName, debugText, traceLevel);
			}
		}
		public static void Clear(string debugWindowName)
		{
			if (OnClearDebugMsg != null)
			{
				OnClearDebugMsg(debugWindowName);
			}
		}
		public static void ClearAll()
		{
			if (OnClearAllDebugMsg != null)
			{
				OnClearAllDebugMsg();
			}
		}
		public static void EndLogging()
		{
            // Logging start and end are not separate events. They travel over the generic channel
            // as the message types "OnEndLog" and "OnStartLog", with null data, plugin types 7 and
            // an empty plugin-name string, so handlers must switch on the type string.
            SendGenericMessage("OnEndLog");
		}
		public static void StartLogging()
		{
            SendGenericMessage("OnStartLog");
  		}
		public static void Save(string debugWindowName, bool appendText)
		{
			if (OnSaveDebugMsg != null)
			{
				OnSaveDebugMsg(debugWindowName, appendText);
			}
		}
		public static void SaveAll(bool appendText)
		{
			if (OnSaveAllDebugMsg != null)
			{
				OnSaveAllDebugMsg(appendText);
			}
		}
		public static void PrintMessage(string debugWindowName, bool IsHeader, params string[] Values)
		{
			if (OnPrintDebug != null)
			{
				// The flag picks HeaderInfo or RowInfo; the values are forwarded unchanged.
				if (IsHeader)
				{
					OnPrintDebug(debugWindowName, PrintMsgOptions.HeaderInfo, Values);
				}
				else
				{
					OnPrintDebug(debugWindowName, PrintMsgOptions.RowInfo, Values);
				}
			}
		}
        public static void SetFilterForPrintMessage(string debugWindowName, string ColumnHeaderName)
        {
            if (OnPrintDebug != null)
            {
                // Filtering reuses the print event: the column header travels as the only element
                // of Values, tagged FilterColInfo.
                OnPrintDebug(debugWindowName, PrintMsgOptions.FilterColInfo, ColumnHeaderName);
            }
        }
                
        /// <summary>
        /// The Tpl2Info holds a reference to the caller's list, not a copy, so later changes to
        /// that list are visible through it.
        /// </summary>
        public static void TPLSetFilters(string debugWindowName, System.Collections.Generic.List<string> filterList)
        {
            if (OnTpl2WindowMsg != null)
            {
                // Each TPL method builds a new Tpl2Info and fills only the fields its command
                // uses; the rest keep their default values.
                Tpl2Info info = new Tpl2Info();
                info.FilterList = filterList;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.SetFilters, info);
            }
        }
        public static void TPLPrintMessage(string debugWindowName, string filter, string message)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.FilterValue = filter;
                info.Message = message;
                // The timestamp is the local DateTime.Now at the moment of the call, not when the
                // handler runs. Print, start and stop commands are stamped this way, while
                // filters, save and clear carry no time.
                info.SystemTime = System.DateTime.Now;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.PrintMessage, info);
            }
        }
        public static void TPLSaveToFile(string debugWindowName, string fileName)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.SaveFileName = fileName;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.SaveToTPL2, info);
            }
        }
        public static void TPLStartTest(string debugWindowName, string testName)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.TestName = testName;
                info.SystemTime = System.DateTime.Now;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.StartTest, info);
            }
        }
        /// <summary>
        /// TPLStopContext and TPLStopTest send only a timestamp, so the name and type given here
        /// are the only place the context is identified.
        /// </summary>
        public static void TPLStartContext(string debugWindowName, string contextName, string contextType)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.ContextName = contextName;
                info.ContextType = contextType;
                info.SystemTime = System.DateTime.Now;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.StartContext, info);
            }
        }
        public static void TPLStopContext(string debugWindowName)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.SystemTime = System.DateTime.Now;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.StopContext, info);
            }
        }
        public static void TPLStopTest(string debugWindowName)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                info.SystemTime = System.DateTime.Now;
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.StopTest, info);
            }
        }
        public static void TPLClear(string debugWindowName)
        {
            if (OnTpl2WindowMsg != null)
            {
                Tpl2Info info = new Tpl2Info();
                OnTpl2WindowMsg(debugWindowName, Tpl2Command.Clear, info);
            }
        }
        public static void HTMLWindowNavigate(string URL)
        {
            if (OnHTMLWindowMsg != null)
            {
                // The window name is fixed to "HTML", and the URL goes in the text argument with
                // HTML_NAVIGATE, unchecked.
                OnHTMLWindowMsg("HTML", HTMLCommand.HTML_NAVIGATE, URL);
            }
        }
        /// <summary>
        /// A call with only a message type sends null data, plugin types 7 and an empty plugin-name
        /// string. These values reach the handler unchanged.
        /// </summary>
        public static void SendGenericMessage(string messageType, GenericTestData data = null, byte pluginTypes = 7, string pluginNames = "")
        {
            if (OnGenericMsg != null)
            {
                OnGenericMsg(messageType, data, pluginTypes, pluginNames);
            }
        }
        /// <summary>
        /// Every field is a string that defaults to empty, so the caller must format numbers and
        /// limits itself. For example, name: "Vout", value: "3.3", units: "V" leaves id and both
        /// limits empty.
        /// </summary>
        public static void SendGenericParamMessage(string messageType, string id = "", string name = "", string value = "", string units = "",
            string lowerLimit = "", string upperLimit = "", byte pluginTypes = 7, string pluginNames = "")
        {
            if (OnGenericParamMsg != null)
            {
                OnGenericParamMsg(messageType, id, name, value, units, lowerLimit, upperLimit, pluginTypes, pluginNames);
            }
        }
        /// <summary>
        /// messageData goes out as a plain object with no type check; the receiving handler decides
        /// how to interpret it.
        /// </summary>
        public static void SendCustomMessage(object messageData, byte pluginTypes = 7, string pluginNames = "")
        {
            if (OnCustomMsg != null)
            {
                OnCustomMsg(messageData, pluginTypes, pluginNames);
            }
        }
        #endregion Public Functions
    }
}
