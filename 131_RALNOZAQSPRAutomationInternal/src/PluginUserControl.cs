/*
 * Hosts an automation plug-in inside a test-tree application and bridges it to a .NET Remoting
 * server on the local machine. A 2-second timer polls the AUTOMATION_SERVER_PORT_NUMBER global
 * variable, starts the server on that port, gets a proxy to it and binds local handlers to the
 * proxy's delegates. Remote clients then drive the host through SendSpecialMessageToQSPR and the
 * other bound handlers. Host messages travel the other way: OnMsg queues them and a background
 * worker serializes them to XML for the proxy. Logging goes to an optional file and, when the
 * checkbox is ticked, to the on-screen text box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Threading;
using System.Timers;
using System.ComponentModel;
using System.IO;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QSPRAutomation;
using RALNOZA.QSPRAutomation.Internal;
using RALNOZA.QTMInterface.Interfaces;
using RALNOZA.QTMInterface;

namespace RALNOZA.QSPRAutomation.Internal
{
	/// <summary>
	/// The user control is the plug-in that the host loads. The same instance relays host events
	/// out to remote clients and relays remote commands in to the host through OnTTDPluginHandler.
	/// </summary>
	public class PluginUserControl : TTDPlugIn, IAutomationPlugin
	{
		/// <summary>
		/// This key does not reach the host. It switches sendQsprDebugMessages, which GetDebugMsg
		/// reports and OnDebugMsg checks.
		/// </summary>
		private const string SEND_QSPR_DEBUG_MESSAGES = "SEND_QSPR_DEBUG_MESSAGES";

		/// <summary>
		/// The proxy stays null until timer_Tick connects. GlobalVariableChanged guards against
		/// null. The other users of the proxy catch the resulting exception or are only reached
		/// once the proxy exists.
		/// </summary>
		private RemoteableObject qsprAutomation;
        private string xmlTreeName;
		/// <summary>
		/// The log file writer stays null until InitializeLocalLogStream opens it; AppendToFile
		/// drops messages while it is null.
		/// </summary>
		private System.IO.StreamWriter localLogStream;
		/// <summary>
		/// Holds whole ArrayList batches from OnMsg, not single messages. It is wrapped by
		/// Queue.Synchronized, and both producer and consumer also lock its SyncRoot so the count
		/// check and the event reset happen as one step.
		/// </summary>
		private Queue messageQueue;
		/// <summary>
		/// Drives the retry loop for connecting to the automation server. timer_Tick disables it on
		/// entry and re-enables it on each failure path, so attempts repeat every 2000 ms until one
		/// succeeds.
		/// </summary>
		private System.Timers.Timer timer1;

		/// <summary>
		/// Set only through the SEND_QSPR_DEBUG_MESSAGES special message; false means OnDebugMsg
		/// forwards nothing.
		/// </summary>
		private bool sendQsprDebugMessages = false;
		/// <summary>
		/// A sticky error flag. Any failed host call or caught exception in
		/// SendSpecialMessageToQSPR sets it, and only "Set Errors Exist" with "0" clears it.
		/// </summary>
		private bool errorsExist = false;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxLog;
		private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.CheckBox chkLogAutomation;

        /// <summary>
        /// Holds the TesterConfigurationInfo entries added by SetConfigInfo. It is always accessed
        /// under configInfoLock because remote calls and host calls arrive on different threads.
        /// </summary>
        private ArrayList testerConfigInfoArrayList = new ArrayList();
        /// <summary>
        /// Guards testerConfigInfoArrayList in both GetConfiguration and SetConfigInfo.
        /// </summary>
        private object configInfoLock = new object();
		/// <summary>
		/// Serializes text box updates between AppendToLog and ClearLog once they run on the UI
		/// thread.
		/// </summary>
		private object logLock = new object();
        /// <summary>
        /// Wakes the consumer loop in ProcessQSPRMessages. It starts unsignaled, OnMsg sets it
        /// after each enqueue, and the consumer resets it only when it finds the queue empty.
        /// </summary>
        ManualResetEvent waitForNewMessage = new ManualResetEvent(false);
		private string localLogPath = @"c:\talvavan\qspr\temp\pluginlog";
       
		/// <summary>
		/// Creates a new automation plug-in to add to the test tree.
		/// </summary>
		public PluginUserControl()
		{
			// Builds the message queue and starts its consumer before any host message can arrive.
			// It then starts the connection timer, creates the controls and subscribes to global
			// variable changes.
			Queue messageOriginalQueue = new Queue();
			// The queue must exist before the worker starts, because ProcessQSPRMessages locks its
			// SyncRoot immediately.
			messageQueue = Queue.Synchronized(messageOriginalQueue);
			// The worker never finishes, because ProcessQSPRMessages loops forever. It therefore
			// acts as a long-lived consumer thread rather than a one-shot job.
			BackgroundWorker processMessages = new BackgroundWorker();
			processMessages.DoWork += new DoWorkEventHandler(ProcessQSPRMessages);
			processMessages.RunWorkerAsync();
			// The interval is 2000 ms. The first connection attempt therefore happens about two
			// seconds after construction, and later attempts follow at the same interval.
			timer1 = new System.Timers.Timer(2000);
			timer1.Elapsed += new ElapsedEventHandler(timer_Tick);
			timer1.Enabled = true;
            
			InitializeComponent();
			// Changes to global variables are forwarded to the remote object once it exists; see
			// GlobalVariableChanged.
			GlobalVariable.OnGlobalVariableChange+=new GlobalVariablesChangedDelegate(GlobalVariableChanged);
			// This runs before any log file is opened, so AppendToFile writes nothing unless
			// localLogStream was set first.
			AppendToFile("In automation plugin constructor");
		}

		/// <summary>
		/// Name under which the plug-in is registered in QSPR.
		/// </summary>
		public override string Caption
		{
			get
			{
				// This fixed caption is what the host shows for the plug-in. It does not depend on
				// any state.
				return "Automation";
			}
		}

		/// <summary>
		/// The tree name is stored as given, with no validation. Each assignment is logged.
		/// </summary>
		public override string XmlTreeName
		{
			get
			{
				return xmlTreeName;
			}
			set
			{
				AppendToLog("XmlTreeName set to " + value);
				xmlTreeName = value;
			}
		}
        
		/// <summary>
		/// QSPR generated messages, necessary for plug-ins intrested in receiving messages from QSPR
		/// </summary>
		/// <param name="messages">Arraylist of MsgData structures</param>
		public override void OnMsg(ArrayList messages)
		{
			// Only queues the batch and signals the worker. The host's calling thread therefore
			// never waits on XML serialization or remoting calls.
			try
			{
				// Taking SyncRoot here pairs with the consumer's lock. An enqueue cannot slip
				// between the consumer's empty check and its Reset, so Set always lands after any
				// Reset and no batch is left waiting.
				lock(messageQueue.SyncRoot)
				{
					messageQueue.Enqueue(messages);
					waitForNewMessage.Set();
				}
			}
			catch (Exception ex)
			{
				AppendToLog("Error enqueuing message from QSPR. Exception:"+ ex.ToString());
			}
		}
        
		/// <summary>
		/// Consumer loop for queued host message batches. It dequeues one batch per pass and
		/// forwards each MsgData in order. When the queue is empty it resets the event under the
		/// lock and then waits outside the lock, so OnMsg can still enqueue. Exceptions are logged
		/// and the loop continues, so one bad batch does not stop later ones.
		/// </summary>
		public void ProcessQSPRMessages(object sender, DoWorkEventArgs e)
		{
			while(true)
			{
                try
				{
					ArrayList messages = null;
					lock(messageQueue.SyncRoot)
					{
						if (messageQueue.Count > 0)
						{
							messages = (ArrayList) messageQueue.Dequeue();
						}
						else
						{
							// The reset happens inside the lock. Any later OnMsg therefore sets
							// the event after this point, and the WaitOne below returns at once
							// instead of missing the message.
							waitForNewMessage.Reset();
						}
					}
					if (messages != null)
					{
						// Each element is cast to MsgData. A non-MsgData element throws, the rest
						// of that batch is skipped, and the error is logged by the catch below.
						foreach(MsgData msgData in messages)
						{
							SendMessageFromQSPR(msgData);
						}
					}
					else
					{
						// The wait is outside the lock so the producer can acquire SyncRoot and
						// signal.
						waitForNewMessage.WaitOne();
					}
				}
				catch (Exception ex)
				{
					AppendToLog("Error in processing message from QSPR. Exception:"+ ex.ToString());
				}
			}
		}
        /// <summary>
        /// Implements the return method to send test configuration information to QSPR
        /// </summary>
        /// <returns>array of Configuration ListArray structures</returns>
        public override ArrayList GetConfiguration()
        {
            // Returns a shallow copy taken under the lock. Callers can enumerate it while
            // SetConfigInfo keeps adding or clearing entries. The entries themselves are shared,
            // not copied.
            ArrayList testerConfigInfoArrayListCopy = new ArrayList();
            lock (configInfoLock)
            {
                testerConfigInfoArrayListCopy = (ArrayList)testerConfigInfoArrayList.Clone();
            }
            return testerConfigInfoArrayListCopy;
        }

		/// <summary>
		/// Both arguments are ignored; this overload returns the same snapshot as the parameterless
		/// one.
		/// </summary>
		public override ArrayList GetConfiguration(string testerConfgiFile, bool refresh)
		{
			return GetConfiguration();
		}

		/// <summary>
		/// Specifies whether plug-in is interested in debug messges from QSPR
		/// </summary>
		public override bool GetDebugMsg
		{
			get
			{
				// The host reads this flag to decide whether to deliver debug messages. It starts
				// false and follows the last SEND_QSPR_DEBUG_MESSAGES request.
				return sendQsprDebugMessages;
			}
		}

		/// <summary>
		/// Implement this method if you wish to receive debug messages from QSPR and do something with them
		/// </summary>
		/// <param name="msgType">Type of debug message</param>
		/// <param name="msgInfo">debug information</param>
		public override void OnDebugMsg (DebugMsgType msgType, object msgInfo)
		{ 
			try
			{
				// Only text debug messages are forwarded, and only while the flag is on. All other
				// DebugMsgType values are dropped silently.
				if(msgType==DebugMsgType.OnTextMsg && sendQsprDebugMessages)
				{
					DebugInfo debugInfo = (DebugInfo) msgInfo;

					// The trace level is sent as its integer value. If the proxy is still null,
					// the call throws and the exception is logged below.
					qsprAutomation.SendDebugMessageFromQSPR(debugInfo.strWindowName, debugInfo.strWindowText, ((int) debugInfo.traceLevel));
				}
			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception sending Debug message from QSPR:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
			}
		}

		#region Utility Methods

		/// <summary>
		/// Pushes each global variable change to the remote object by name and value. Changes that
		/// occur before timer_Tick has connected are dropped, not queued.
		/// </summary>
		public void GlobalVariableChanged(object sender, GlobalVariableEventArgs e)
		{
			if(qsprAutomation!=null)
				qsprAutomation.GlobalVariableModified(e.GVName, e.GVValue);
		}

		#endregion

		#region Message Handling From QSPR

		/// <summary>
		/// Forwards one host message as XML. Before serializing, it reduces ParamResult to a unit
		/// count for OnUnitStart, or to null for every other type, and clears TesterConfiguration.
		/// Test result messages are additionally handed over as the object itself. On failure it
		/// logs the exception and the message's main fields instead of rethrowing, so the consumer
		/// loop keeps going.
		/// </summary>
		private void SendMessageFromQSPR(MsgData msgData)
		{
			// The null state is captured before ParamResult is overwritten, so the catch block can
			// report the original state.
			bool resultIsNull = false;
			try
			{
				if (msgData.msgType == TestMsgType.OnUnitEnd)
				{
					AppendToLog("Got " + msgData.msgType.ToString() + " message");
				}

                AppendToLog("Got " + msgData.msgType.ToString() + " message");
				if(msgData.ParamResult==null)
				{
					resultIsNull = true;
				}
				if(msgData.msgType==TestMsgType.OnUnitStart)
				{
                    if(msgData.ParamResult != null)
                    {
						// For unit start messages, the PhoneStart payload is replaced by its count
						// field. Only that integer is serialized, not the whole PhoneStart object.
						int count = (Int32) ((PhoneStart) msgData.ParamResult).count;
						msgData.ParamResult = count;
                    }
				}
				else
				{
					// Every non-unit-start message loses its ParamResult before serialization. Its
					// type is therefore never part of the XML.
					msgData.ParamResult = null;
				}

				// The tester configuration is stripped from every message before it is serialized.
				msgData.TesterConfiguration = null;
                
				// The serializer is built for the declared type MsgData on every call. ParamResult
				// holds only an Int32 or null by this point.
				XmlSerializer serializer = new XmlSerializer(typeof(MsgData));
				StringWriter writer = new StringWriter();
				serializer.Serialize(writer, msgData);
				string xmlString = writer.ToString();
                
				// The XML string is what crosses the remoting boundary for every message type.
				qsprAutomation.SendMessageFromQSPR(xmlString);

				if(msgData.msgType==TestMsgType.OnTestResult)
				{
					// Test result messages take a second path as well. The MsgData object itself,
					// already stripped as above, is passed to HandleTestMessageReceived after the
					// XML send.
					qsprAutomation.HandleTestMessageReceived(msgData);
				}
				

			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception sending message from QSPR:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.ToString());
				// Dumps the identifying fields of the failed message so it can be matched in the
				// log. Result.ToString() here assumes Result is non-null.
				AppendToLog("Message from QSPR was as follows:\r\nLoopDetails = " + msgData.LoopDetails + "\r\nmsgType = " + msgData.msgType.ToString() + "\r\nNodeRID = " + msgData.NodeRID + "\r\nResult = " + msgData.Result.ToString() + "\r\nSerialNumber = " + msgData.SerialNumber + "\r\nTestFullPath = " + msgData.TestFullPath + "\r\nTestIndex = " + msgData.TestIndex + "\r\ntime = " + msgData.time + "\r\nUnitIndex = " + msgData.UnitIndex);
				if (resultIsNull)
				{
					AppendToLog("ParamResult was null");
				}
				else
				{
					AppendToLog("ParamResult was not null");
				}
			}
		}

		#endregion
        
		#region GUI Interaction Methods

		/// <summary>
		/// Clears the on-screen log. A call from a non-UI thread re-enters itself through Invoke on
		/// the control's thread, and the actual Clear runs only there, under logLock.
		/// </summary>
		private void ClearLog()
		{
            // A disposed or disposing text box is skipped. Without this check, both InvokeRequired
            // and Clear would be called on a control that is being torn down.
            if (textBoxLog.IsDisposed || textBoxLog.Disposing) { return; }
			// call this method only when it is safe to do so, otherwise there will be an exception
			if (textBoxLog.InvokeRequired == false)
			{
				lock (logLock)
				{
					textBoxLog.Clear();
				}
			}
			else
			{
				this.Invoke(new ClearLogDelegate(ClearLog));
			}
		}
        
		#endregion

		#region Event Log

		/// <summary>
		/// Opens the per-process log file at most once. It creates the log directory if needed,
		/// then opens a new file named with the process id and a timestamp in
		/// MM_dd_yyyy_HH_mm_ss_ffff form. AutoFlush makes each line reach disk right away. Any
		/// failure is swallowed, which leaves the stream null and file logging off.
		/// </summary>
		private void InitializeLocalLogStream()
		{
			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(localLogPath);

				if (!dirInfo.Exists)
				{
					dirInfo.Create();
				}

				// A second call keeps the existing writer. Each process therefore writes to a
				// single file.
				if (localLogStream == null)
				{
					DateTime dt = DateTime.Now;
					string date = dt.ToString("MM_dd_yyyy_HH_mm_ss_ffff");
					string path = Path.Combine(dirInfo.FullName, Process.GetCurrentProcess().Id+"_QSPRAutomationPluginLog_" + date + ".log");
					localLogStream = new StreamWriter(path, false);
					localLogStream.AutoFlush = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Every message goes to the file first. It is then also shown in the text box when the
		/// "Log automation" checkbox is ticked. A call from a non-UI thread is re-dispatched
		/// through Invoke with the same message, and the file write then happens a second time on
		/// the UI thread.
		/// </summary>
		private void AppendToLog(string logMessage)
		{
			AppendToFile(logMessage);
            // The checkbox state is checked before the dispose test and before marshalling. With
            // it unchecked, messages reach only the file.
            if (this.chkLogAutomation.Checked)
            {                               
                if (textBoxLog.IsDisposed || textBoxLog.Disposing) { return; }
                // call this method only when it is safe to do so, otherwise there will be an exception
                if (textBoxLog.InvokeRequired == false)
                {
                    lock (logLock)
                    {
                        textBoxLog.AppendText(logMessage + "\r\n");
                    }
                }
                else
                {
                    // Invoke blocks this worker or remoting thread until the UI thread has
                    // appended the text.
                    this.Invoke(new AppendToLogDelegate(AppendToLog), new object[] { logMessage });
                }
            }
		}

		private void AppendToFile(string logMessage)
		{
			if (localLogStream != null)
			{
				// Each line is prefixed with the same timestamp format used in the log file name,
				// followed by '>'.
				localLogStream.WriteLine(DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss_ffff") + ">" + logMessage);
			}
		}
        
		#endregion

		#region Messages To QSPR
        
		/// <summary>
		/// Sends a menu command to the host without waiting for its result. The handler's
		/// CallbackResultInfo is discarded, and only exceptions raised while the thread is being
		/// set up are caught here.
		/// </summary>
		private void SendMenuMessageToQSPR(string message)
		{
			try
			{
				AppendToLog("SendMenuMessageToQSPR(" + message + ")");
				TTDPluginEventArgs args = new TTDPluginEventArgs();
				args.Key = message;
				args.MessageCategory = CallbackCategory.MENU_MESSAGE;
				// This must be done in a thread other than the one that calls this method since QSPR will not allow plug-ins to quit
				// within another plugin's thread.
				Thread th = new Thread(new ParameterizedThreadStart(CallOnTTDPluginHandler));
				// As a background thread, it cannot keep the process alive if the host exits while
				// the handler is running.
				th.IsBackground = true;
				th.Start(args);
			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception sending menu message to QSPR:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
			}
		}

		/// <summary>
		/// Main entry point for remote commands. The message names the operation, and
		/// additionalInformation carries its arguments joined by "_$_". The first switch validates
		/// the arguments and builds args; a few keys are answered locally and return early. The
		/// rest call OnTTDPluginHandler synchronously, and the second switch turns the host's reply
		/// into a string, an object or "True"/"False". Any exception is logged, shown in a modal
		/// MessageBox, sets errorsExist and yields null.
		/// </summary>
		private object SendSpecialMessageToQSPR(string message, string additionalInformation)
		{
            object returnVal = null;
			try
			{
				AppendToLog("SendSpecialMessageToQSPR(" + message + "," + additionalInformation + ")");
				// These defaults apply to any key the switch does not override, including unknown
				// keys that fall to the default case. Such keys are sent to the host as-is with no
				// Message.
				TTDPluginEventArgs args = new TTDPluginEventArgs();
				args.Key = message;
				args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
				// Every multi-field argument is split on this literal token with
				// StringSplitOptions.None. Empty fields are kept, so "a_$__$_b" gives three fields
				// and the middle one is empty.
				string[] delimeter = { "_$_" };
				string[] strings = null;
				switch(message)
				{
					case SEND_QSPR_DEBUG_MESSAGES:
					{
						// The comparison is exact against "True", the text of true.ToString().
						// "true" in lower case therefore turns debug forwarding off. The call
						// always answers "True" and never reaches the host.
						if (additionalInformation == true.ToString())
						{
							sendQsprDebugMessages = true;
						}
						else
						{
							sendQsprDebugMessages = false;
						}
						returnVal = true.ToString();
                        return returnVal;
					}
					// Answered locally from the sticky flag as "True" or "False", without a host
					// call.
					case "Errors Exist":
					{
						returnVal = errorsExist.ToString();
						return returnVal;
					}
					case "Set Errors Exist":
					{
						// A null argument breaks out of the switch. The key "Set Errors Exist" is
						// then sent to the host with no Message, and the reply is the host's
						// result as text.
						if(additionalInformation==null)
						{
							break;
						}

						// Only "1" and "0" change the flag and answer "True". Any other text
						// leaves the flag unchanged and answers "False". None of these cases reach
						// the host.
						if (additionalInformation == "1")
						{
							errorsExist = true;
							returnVal = true.ToString();
						}
						else if (additionalInformation == "0")
						{
							errorsExist = false;
							returnVal = true.ToString();
						}
						else
						{
							returnVal = false.ToString();
						}
						return returnVal;
					}
					case "Set Serial Number":
					{
						// Expects "serial_$_index". For example, "SN1_$_2" becomes SerialNumber
						// "SN1" and PhoneIndex 2. Any other field count breaks with no Message
						// attached. A non-numeric index throws from int.Parse.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length!=2)
						{
							break;
						}
						SetSNInfo setSNInfo = new SetSNInfo();
						setSNInfo.SerialNumber = strings[0];
						setSNInfo.PhoneIndex = int.Parse(strings[1]);

						args.Key = "Set Serial Number";
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Message = setSNInfo;
						break;
					}
					case "Synchronize":
					{
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Synchronize";
						// The argument is forwarded unparsed as the Message.
						args.Message = additionalInformation;

						break;
					}
					case "Set User Input":
					{
						// Expects exactly caption, label and value, in that order. Any other count
						// sends the key with no Message.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length!=3)
						{
							break;
						}
						UserInputInfo userInput = new UserInputInfo();
						userInput.Caption = strings[0];//title of input box
						userInput.Label = strings[1];//text to be displayed
						userInput.UserInput = strings[2];//value to be used in test tree					

						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Set User Input";
						args.Message = userInput;

						break;
					}
					case "Run Tree":
					{
						RunTreeInfo runTreeInfo = new RunTreeInfo();
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						
						// The literal "UseLastSN" in the first field reuses the previous serial
						// number. Any other text is taken as the serial number itself. The second
						// field is converted to the phone index, so "UseLastSN_$_1" runs index 1
						// with the last serial number.
						if(strings[0].CompareTo("UseLastSN")==0)
						{
							runTreeInfo.UseLastSN = true;
						}
						else
						{
							runTreeInfo.UUT_SN = strings[0];
						}
						runTreeInfo.PhoneIndex = System.Convert.ToInt32(strings[1]);

						args.Key = "Run Tree";
						args.Message = runTreeInfo;
						break;
					}
					case "Open":
					{
						string testPlanPath = additionalInformation;
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Open";
						args.Message = testPlanPath;
						break;
					}
					case "Open Test Plan":
					{
						string testPlanPath = additionalInformation;
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Open Test Plan";
						args.Message = testPlanPath;
						break;
					}
					case "Select Tests By Index":
					{
						string indices = additionalInformation;
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Select Tests By Index";
						args.Message = indices;
						break;
					}
					case "Select Tests By Name":
					{
						string names = additionalInformation;
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Select Tests By Name";
						args.Message = names;
						break;
					}
					case "New":
					{
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "New";
						break;
					}
					case "Exit":
					{
						// Unlike the surrounding cases, Exit is sent as a menu message, and it is
						// sent synchronously here rather than on a separate thread as in
						// SendMenuMessageToQSPR.
						args.MessageCategory = CallbackCategory.MENU_MESSAGE;
						args.Key = "Exit";
						break;
					}
					case "Set Root Name":
					{
						string rootName = additionalInformation;
						args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
						args.Key = "Set Root Name";
						args.Message = rootName;
						break;
					}
					case "Rename Test":
					{
						TestInfo testInfo = new TestInfo();
						// Splits into current and new name. Fewer than two fields makes strings[1]
						// throw; the exception is handled by the outer catch.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						string currTestName = strings[0];
						string newTestName = strings[1];
						testInfo.CurrTestName = currTestName;
						testInfo.NewTestName = newTestName;
						args.Key = "Rename Test";
						args.Message = testInfo;
						break;
					}
					case "DeleteTest":
					{
						args.Key = "DeleteTest";
						args.Message = additionalInformation;
						break;
					}
					case "Set Test Parameter In All Tests":
					{
						// Requires exactly name and value. Any other count throws, which leads to
						// the MessageBox and null return path.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length!=2)
						{
							throw new Exception("Invalid number of arguments to set parameter in all tests");
						}

						ParamInfo paramInfo = new ParamInfo();
						paramInfo.ParameterName = strings[0];
						paramInfo.ParameterValue = strings[1];

						args.Key = "Set Test Parameter In All Tests";
						args.Message = paramInfo;
						break;
					}
					case "Set Test Parameter":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// At least six fields are required and any extra ones are ignored. The
						// sixth must parse as a boolean, case-insensitive "true" or "false", or
						// Boolean.Parse throws.
						if(strings.Length<6)
						{
							throw new Exception("Invalid number of arguments to set Test parameter");
						}
						string paramName = strings[0];
						string paramValue = strings[1];
						string testName = strings[2];
						string lowerlimit = strings[3];
						string upperlimit = strings[4];
						bool isTestIndex = Boolean.Parse(strings[5]);

						ParamInfo messageObject = new ParamInfo();
						messageObject.ParameterName = paramName;
						messageObject.ParameterValue = paramValue;
						messageObject.TestName = testName;
						messageObject.IsTestIndex = isTestIndex;
						messageObject.LowerLimit = lowerlimit;
						messageObject.UpperLimit = upperlimit;

						args.Key = "Set Test Parameter";
						args.Message = messageObject;
						break;
					}
					// These four keys share one parser: test, parameter name and value, with
					// IsTestIndex forced true. The original key is kept, so the host can tell the
					// variants apart.
					case "Set Test Param GV Get":
					case "Set Test Param GV Set":
					case "Set Test Param GV Get LL":
					case "Set Test Param GV Get UL":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length<3)
						{
							throw new Exception("Invalid number of arguments to Set Test Param GV");
						}
						string testName = strings[0];
						string paramName = strings[1];
						string paramValue = strings[2];

						ParamInfo messageObject = new ParamInfo();
						messageObject.ParameterName = paramName;
						messageObject.ParameterValue = paramValue;
						messageObject.TestName = testName;
						messageObject.IsTestIndex = true;

						args.Key = message;
						args.Message = messageObject;
						break;
					}
					case "Set Test Parameter In Folder":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length<3)
						{
							throw new Exception("Invalid number of arguments to set parameter in folder");
						}

						ParamInfo paramInfo = new ParamInfo();
						paramInfo.ParameterName = strings[0];
						paramInfo.ParameterValue = strings[1];
						paramInfo.FolderName = strings[2];

						args.Key = "Set Test Parameter In Folder";
						args.Message = paramInfo;
						break;
					}
					case "Set Skip Run Sequence":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if(strings.Length<2)
						{
							throw new Exception("Invalid number of argument to set skip run sequence");
						}

						SkipRunSequenceInfo skipRunSequenceInfo = new SkipRunSequenceInfo();
						skipRunSequenceInfo.TestName = strings[0];
						// Matching is case-sensitive. Text that matches none of the six names
						// leaves SkipRunNewValue at its default, and the request is still sent.
						if(strings[1].CompareTo("Always")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.Always;
						}
						else if(strings[1].CompareTo("Never")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.Never;
						}
						else if(strings[1].CompareTo("Locked")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.Locked;
						}
						else if(strings[1].CompareTo("Fail")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.Fail;
						}
						else if(strings[1].CompareTo("Pass")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.Pass;
						}
						else if(strings[1].CompareTo("LinkedToAnotherDocument")==0)
						{
							skipRunSequenceInfo.SkipRunNewValue = SkipRunSequence.LinkedToAnotherDocument;
						}

						args.Key = "Set Skip Run Sequence";
						args.Message = skipRunSequenceInfo;
						break;
					}
					case "Import Tests":
					{
						// Exactly six fields are required: remove-root flag, comma-separated test
						// list, file path, destination, create-folder flag and insert position.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						
						if (strings.Length != 6)
						{
							throw new Exception( "Failed to get the correct number of parameters!, expecting 6.");
						}
						string removeRootFolderFlagValue = strings[0];				// First item is a boolean "true"/"false" indicating whether to remove the root folder.
						string testList = strings[1];
						string fileName = strings[2];
						string destinationName = strings[3];
                        string createTestFolder = strings[4];
						string inserPosition = strings[5];

						AppendToLog("DebugMessage ImportTests: " + testList + " " + destinationName + " " + createTestFolder + " " + inserPosition);

						ImportTestsInfo importTestsInfo = new ImportTestsInfo();
						importTestsInfo.TestList = new List<string>();

						// Empty entries are dropped. "T1,,T2," therefore yields the two tests T1
						// and T2.
						string[] tests = testList.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
						foreach (string test in tests)
						{
							importTestsInfo.TestList.Add(test);
						}
						importTestsInfo.FilePath = fileName;
						importTestsInfo.DestinationName = destinationName;
                        // Only the exact text "False" turns folder creation off. Any other text
                        // creates the folder. Its position is First only for the exact text
                        // "First" and is Last otherwise.
                        if (createTestFolder.CompareTo(bool.FalseString) == 0)
                        {
                            importTestsInfo.InsertInFolder = false;
                        }
                        else
                        {
                            importTestsInfo.InsertInFolder = true;
                            if (inserPosition.CompareTo("First") == 0)  // The user wants to insert the folder at the top of the list
                            {
                                importTestsInfo.InsertPosition = Position.First;
                            }
                            else
                            {
                                importTestsInfo.InsertPosition = Position.Last;
                            }
                        }
						// RemoveRootFolder is set only for exactly "False" or "True". Any other
						// text leaves its default value unchanged.
						if (removeRootFolderFlagValue == bool.FalseString)
						{
							importTestsInfo.RemoveRootFolder = false;
						}
						else if (removeRootFolderFlagValue == bool.TrueString)
						{
							importTestsInfo.RemoveRootFolder = true;
						}

						args.Key = "Import Tests";
						args.Message = importTestsInfo;
						break;
					}
					case "Suppress All Messages":
					{
						args.Key = "Suppress All Messages";
						// Anything other than the exact text "False" enables suppression,
						// including "false" and an empty string. A null argument throws from
						// CompareTo.
						if (additionalInformation.CompareTo(bool.FalseString) == 0)
						{
							args.Message = false;
						}
						else
						{
							args.Message = true;
						}
						break;
					}
					case "Save":
					{
						args.Key = "Save";
						break;
					}
					case "SaveAs":
					{
						args.Key = "SaveAs";
						args.Message = additionalInformation;
						break;
					}
					case "Enable Tracing":
					{
						args.Key = "Enable Tracing";
						// This follows the same rule as message suppression: only "False" disables
						// tracing.
						if (additionalInformation.CompareTo(bool.FalseString) == 0)
						{
							args.Message = false;
						}
						else
						{
							args.Message = true;
						}
						break;
					}
					case "Suppress Results Dialog":
					{
						args.Key = "Suppress Results Dialog";
						// The default is the reverse of the two cases above: only the exact text
						// "True" enables suppression, and anything else disables it.
						if (additionalInformation.CompareTo(bool.TrueString) == 0)
						{
							args.Message = true;
						}
						else
						{
							args.Message = false;
						}
						break;
					}
					case "Suppress SN Dialog":
					{
						args.Key = "Suppress SN Dialog";
						if (additionalInformation.CompareTo(bool.TrueString) == 0)
						{
							args.Message = true;
						}
						else
						{
							args.Message = false;
						}
						break;
					}
					case "Create Folder":
					{
						// Expects four fields; the last two are position and a boolean. Position
						// is compared case-insensitively with "first" and "last", so "FIRST"
						// works, while anything else throws. The key stays "Create Folder" from
						// the defaults set above.
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						CreateFolderInfo createFolderInfo = null;
						if (infoArray.Length == 4)
						{
							bool isTestIndex = Boolean.Parse(infoArray[3]);
							if (infoArray[2].ToLower() == "last")
							{
                                createFolderInfo = new CreateFolderInfo(infoArray[0], infoArray[1], Position.Last);
								createFolderInfo.IsTestIndex = isTestIndex;
							}
							else if (infoArray[2].ToLower() == "first")
							{
								createFolderInfo = new CreateFolderInfo(infoArray[0], infoArray[1], Position.First);
								createFolderInfo.IsTestIndex = isTestIndex;
							}
							else
							{
								throw new Exception("Failed to create folder:- Invalid folder position specified");
							}
						}
						else
						{
							throw new Exception("Failed to create folder:- Invalid arguments");
						}
						args.Message = createFolderInfo;
						break;
					}
					case "Set Loop Type":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// Eight fields are required. The count field goes through Int32.Parse and
						// the test-index field through Boolean.Parse, so bad text in either
						// throws. The loop-type code maps "1" to CountDown, "2" through "4" to
						// Forever and anything else to None. An empty loop name leaves LoopName
						// unset.
						if (infoArray.Length == 8)
						{
							LoopInfo loopInfo = new LoopInfo();
							loopInfo.FolderName = infoArray[0];
							loopInfo.Count = Int32.Parse(infoArray[1]);
							loopInfo.ParameterName = infoArray[2];
							loopInfo.ParameterValue = infoArray[3];
							switch (infoArray[4])
							{
								case "1":
									loopInfo.LoopType = LoopTypes.CountDown;
									break;
								case "2":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								case "3":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								case "4":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								default:
									loopInfo.LoopType = LoopTypes.None;
									break;
							}
							loopInfo.IsTestIndex = Boolean.Parse(infoArray[5]);
							loopInfo.TestName = infoArray[6];
							if(!string.IsNullOrEmpty(infoArray[7]))
							{
								loopInfo.LoopName = infoArray[7];
							}
							args.Message = loopInfo;
						}
						else
						{
							throw new Exception("Failed to set loop type:- Invalid arguments");
						}
						break;
					}
					case "Set Loop Type In Folder":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// This is the folder variant of the loop-type parser. It takes six fields,
						// with the last naming the folder to search instead of the test-index and
						// loop-name fields. The loop-type codes map the same way as above.
						if (infoArray.Length == 6)
						{
							LoopInfo loopInfo = new LoopInfo();
							loopInfo.FolderName = infoArray[0];
							loopInfo.Count = Int32.Parse(infoArray[1]);
							loopInfo.ParameterName = infoArray[2];
							loopInfo.ParameterValue = infoArray[3];
							switch (infoArray[4])
							{
								case "1":
									loopInfo.LoopType = LoopTypes.CountDown;
									break;
								case "2":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								case "3":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								case "4":
									loopInfo.LoopType = LoopTypes.Forever;
									break;
								default:
									loopInfo.LoopType = LoopTypes.None;
									break;
							}
							loopInfo.InFolderName = infoArray[5];
							args.Message = loopInfo;
						}
						else
						{
							throw new Exception("Failed to set loop type in folder:- Invalid arguments");
						}
						break;
					}
					case "Enable Loop Row":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 4)
						{
							LoopRowInfo loopRowInfo = new LoopRowInfo();
							loopRowInfo.TestName = infoArray[0];

							int rowId = -1;
							// The row id must be a positive integer, so "0" or "abc" throws before
							// the request is built.
							if (!int.TryParse(infoArray[1], out rowId) || rowId <= 0)
							{
								throw new Exception("Invalid parameter: rowID. This argument must be an integer value greater than or equal to 1.");
							}
							bool enable = false;
							if (!bool.TryParse(infoArray[2], out enable))
							{
                                throw new Exception("Invalid parameter: enableRow. This argument must be an integer value 0 or 1.");
							}
							bool isTestIndex = false;
							if (!bool.TryParse(infoArray[3], out isTestIndex))
							{
                                throw new Exception("Invalid parameter: isTestIndex. This argument must be a boolean value true or false.");
							}
							loopRowInfo.RowID = rowId;
							loopRowInfo.EnableRow = enable;
							loopRowInfo.IsTestIndex = isTestIndex;
							args.Message = loopRowInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}

						break;
					}
					case "Enable Loop Values":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 5)
						{
							LoopRowInfo loopRowInfo = new LoopRowInfo();
							loopRowInfo.TestName = infoArray[0];
							loopRowInfo.LoopName = infoArray[1];
							loopRowInfo.LoopValues = infoArray[2];
                            // Each "#@#" in the loop values becomes ";" before forwarding. For
                            // example, "1#@#2#@#3" reaches the host as "1;2;3".
                            if (loopRowInfo.LoopValues.Contains("#@#"))
                            {
                                loopRowInfo.LoopValues = loopRowInfo.LoopValues.Replace("#@#", ";");
                            }

							bool enable = false;
							if (!bool.TryParse(infoArray[3], out enable))
							{
								throw new Exception("Invalid parameter: enableRow. This argument must be a boolean value true or false.");
							}
							bool isTestIndex = false;
							if (!bool.TryParse(infoArray[4], out isTestIndex))
							{
								throw new Exception("Invalid parameter: isTestIndex. This argument must be a boolean value true or false.");
							}
							loopRowInfo.EnableRow = enable;
							loopRowInfo.IsTestIndex = isTestIndex;
							args.Message = loopRowInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 5.");
						}

						break;
					}
					case "Enable DataLogging":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 4)
						{
							DataLoggingInfo dataLoggingInfo = new DataLoggingInfo();
							dataLoggingInfo.TestName = infoArray[0];
							dataLoggingInfo.ParamName = infoArray[1];
							bool enableDataLog = false;
							if (!bool.TryParse(infoArray[2], out enableDataLog))
							{
								throw new Exception("Invalid parameter: enableDataLog. This argument must be a boolean value true or false.");
							}
							bool isTestIndex = false;
							if (!bool.TryParse(infoArray[3], out isTestIndex))
							{
								throw new Exception("Invalid parameter: isTestIndex. This argument must be a boolean value true or false.");
							}
							dataLoggingInfo.Enable = enableDataLog;
							dataLoggingInfo.IsTestIndex = isTestIndex;
							args.Message = dataLoggingInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}

						break;
					}
					case "Get Loop Values":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 3)
						{
							LoopRowInfo loopRowInfo = new LoopRowInfo();
							loopRowInfo.TestName = infoArray[0];
							loopRowInfo.LoopName = infoArray[1];
							bool isTestIndex = false;
							if (!bool.TryParse(infoArray[2], out isTestIndex))
							{
								throw new Exception("Invalid parameter: isTestIndex. This argument must be a boolean value true or false.");
							}
							loopRowInfo.IsTestIndex = isTestIndex;
							args.Message = loopRowInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}

						break;
					}
					case "Get Loop Names":
					{
                        if (string.IsNullOrEmpty(additionalInformation))
						{
							throw new Exception("Invalid parameter, TestIndex cannot be null or empty.");
						}

						args.Message = additionalInformation;
						break;
					}
					case "Get Loop Rows Enabled":
					{
                        if (string.IsNullOrEmpty(additionalInformation))
						{
							throw new Exception("Invalid parameter, TestIndex cannot be null or empty.");
						}

						args.Message = additionalInformation;
						break;
					}
					case "Get Param Looped Test Name":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// Both fields are validated, but the original joined string is forwarded,
						// not the split parts. A field count other than two sends the key with no
						// Message.
						if (infoArray.Length == 2)
						{
							if (string.IsNullOrEmpty(infoArray[0]))
							{
								throw new Exception("Invalid test index, testIndex cannot be null or empty.");
							}
							if (string.IsNullOrEmpty(infoArray[1]))
							{
								throw new Exception("Invalid loop name, loop name cannot be null or empty.");
							}
							args.Message = additionalInformation;
						}
						break;
					}
					case "Get Loop Param Name":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 2)
						{
							if (string.IsNullOrEmpty(infoArray[0]))
							{
								throw new Exception("Invalid test index, testIndex cannot be null or empty.");
							}
							if (string.IsNullOrEmpty(infoArray[1]))
							{
								throw new Exception("Invalid loop name, loop name cannot be null or empty.");
							}
							args.Message = additionalInformation;
						}
						break;
					}
					case "Set Node Notes":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 2)
						{
							// Exactly test and text are required. Any other count sends the key
							// with no Message, and the host's result becomes the reply.
							NodeNotesInfo nodeNotesText = new NodeNotesInfo(infoArray[0], infoArray[1]);
							args.Message = nodeNotesText;
						}
						break;
					}
					case "Set Node Description":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 2)
						{
							NodeDescriptionInfo nodeDescriptionText = new NodeDescriptionInfo(infoArray[0], infoArray[1]);
							args.Message = nodeDescriptionText;
						}
						break;
					}
					case "Get Node Notes":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 1)
						{
							// The get variants accept only a single field. The text is left null
							// for the host to fill in and return through result.Message.
							NodeNotesInfo nodeNotesText = new NodeNotesInfo(infoArray[0], null);
							args.Message = nodeNotesText;
						}
						break;
					}
					case "Get Node Description":
					{
						string[] infoArray = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (infoArray.Length == 1)
						{
							NodeDescriptionInfo nodeDescriptionText = new NodeDescriptionInfo(infoArray[0], null);
							args.Message = nodeDescriptionText;
						}
						break;
					}
					case "Get Test Index":
					{
						args.Message = additionalInformation;
						break;
					}
					case "Add DLL":
					case "Add Script":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 2)
						{
							throw new Exception( "Failed to get the correct number of parameters!, expecting 2.");
						}
						string scriptName = strings[0];
						string dllName = strings[1];

						AppendToLog("DebugMessage AddTestContainer: " + scriptName + " TestType: " + dllName);

						AddTestContainerInfo testContainerInfo = new AddTestContainerInfo();
						testContainerInfo.containerPath = scriptName;
						// Test types not matched below keep the enum's default value. The match
						// against the five names is case-sensitive, and both "Add DLL" and "Add
						// Script" build the same AddTestContainerInfo.
						testContainerInfo.testType = default(QTMTestTypes);
						if (strings[1].CompareTo("CTSTest") == 0)
						{
							testContainerInfo.testType = QTMTestTypes.CTSTest;
						}
						else if (strings[1].CompareTo("HiveTest") == 0)
						{
							testContainerInfo.testType = QTMTestTypes.HiveTest;
						}
						else if (strings[1].CompareTo("ScriptTest") == 0)
						{
							testContainerInfo.testType = QTMTestTypes.ScriptTest;
						}
						else if (strings[1].CompareTo("LabVIEWTest") == 0)
						{
							testContainerInfo.testType = QTMTestTypes.LabVIEWTest;
						}
						else if (strings[1].CompareTo("DotNetTest") == 0)
						{
							testContainerInfo.testType = QTMTestTypes.DotNetTest;
						}

						args.Key = message;
						args.Message = testContainerInfo;

						break;
					}
					case "AddTest":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 4)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}
						AddTestInfo addTestInfo = new AddTestInfo();
						addTestInfo.realName = strings[0];
						addTestInfo.newTestName = strings[1];
                        addTestInfo.destinationIndex = strings[2];
						// Position codes map as follows: "0" next sibling, "1" previous sibling,
						// "2" first and "3" last. Anything else throws.
						if (strings[3] == "0")
						{
							addTestInfo.position = Position.NextSibling;
						}
						else if (strings[3] == "1")
						{
							addTestInfo.position = Position.PreviousSibling;
						}
						else if (strings[3] == "2")
						{
							addTestInfo.position = Position.First;
						}
						else if (strings[3] == "3")
						{
							addTestInfo.position = Position.Last;
						}
						else
						{
							throw new Exception("Invalid parameter: position. This value must be an integer value in the range 0-3.");
						}

						args.Key = message;
						args.Message = addTestInfo;
						break;
					}
					case "Copy":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 4)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}

						// The fourth field must be "1" or "2". The whole unsplit argument string
						// is then forwarded for the host to parse.
						if (strings[3] == "1" || strings[3] == "2")
						{
							args.Key = message;
							args.Message = additionalInformation;
						}
						else
						{
							throw new Exception("Invalid parameter: position. This value must be an integer value in the range 1-2.");
						}
						break;
					}
					case "Add DLL Path":
					{
						string dllPath = additionalInformation;
						if( string.IsNullOrEmpty(dllPath) )
						{
							throw new Exception("Invalid parameter: DllPath. This value can't be null or empty.");
						}

						AppendToLog("DebugMessage AddDllPath: " + dllPath);
						args.Key = message;
						args.Message = dllPath;

						break;
					}
					case "Enable DLL Paths":
					{
						int enable = -1;
						if( !int.TryParse(additionalInformation, out enable ) )
						{
							throw new Exception("Invalid parameter: enable. This value must be an integer value 0 or 1.");
						}
                        
                        // TryParse accepts values like "5" that the range check then rejects, so
                        // only 0 and 1 are forwarded, as an int, not a bool.
                        if( enable < 0 || enable > 1 )
						{
							throw new Exception("Invalid parameter: enable. This value must be 0 or 1.");
						}

						AppendToLog("DebugMessage EnableDllSearchPaths: " + enable);
						args.Key = message;
						args.Message = enable;

						break;
					}
					case "Enable Regular Expression Support":
					{
						int enable = -1;
						if( !int.TryParse(additionalInformation, out enable ) )
						{
							throw new Exception("Invalid parameter: enable. This value must be an integer value 0 or 1.");
						}
                        
                        if( enable < 0 || enable > 1 )
						{
							throw new Exception("Invalid parameter: enable. This value must be 0 or 1.");
						}

						AppendToLog("DebugMessage EnableRegexSupport: " + enable);
						args.Key = message;
						args.Message = enable;

						break;
					}
					case "Set Security Level":
					{
						int securityLevel = -1;
						if( !int.TryParse(additionalInformation, out securityLevel ) )
						{
							throw new Exception("Invalid parameter: securityLevel. This value must be an integer value 0-3.");
						}
                        
                        // Security levels 0 through 3 are accepted and forwarded as an int.
                        if( securityLevel < 0 || securityLevel > 3 )
						{
							throw new Exception("Invalid parameter: securityLevel. This value must be 0-3.");
						}

						AppendToLog("DebugMessage SecurityLevel: " + securityLevel );
						args.Key = message;
						args.Message = securityLevel;

						break;
					}
					case "Create Condition On Test Parameter":
					{
						// Eight fields are expected: name, condition type, test name, test index,
						// parameter, sign, value type and value. Each numeric field is
						// range-checked before being cast to its enum, so for example a sign of
						// "6" is rejected even though it parses.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 8)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 8.");
						}

						CreateConditionInfo createConditionInfo = new CreateConditionInfo();

						createConditionInfo.conditionBasedOn = ConditionBasedOn.TestParameterValue;

						createConditionInfo.conditionName = strings[0];

						int conditionType = -1;
						if( !int.TryParse(strings[1], out conditionType ) )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						if( conditionType < 0 || conditionType > 1 )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						createConditionInfo.conditionType = (TestConditionType) conditionType;

						createConditionInfo.testName = strings[2];
						createConditionInfo.testIndex = strings[3];
						createConditionInfo.paramName = strings[4];
						int conditionSign = -1;
						if( !int.TryParse(strings[5], out conditionSign ) )
						{
							throw new Exception("Invalid parameter: conditionSign. This argument must be an integer value in the range 0-5.");
						}
						if( conditionSign < 0 || conditionSign > 5 )
						{
							throw new Exception("Invalid parameter: conditionSign. This argument must be an integer value in the range 0-5.");
						}
						createConditionInfo.conditionSign = (ConditionSign) conditionSign;

						int valueType = -1;
						if( !int.TryParse(strings[6], out valueType ) )
						{
							throw new Exception("Invalid parameter: valueType. This argument must be an integer value in the range 0-3.");
						}
						if( valueType < 0 || valueType > 3 )
						{
							throw new Exception("Invalid parameter: valueType. This argument must be an integer value in the range 0-3.");
						}
						createConditionInfo.valueType = (ConditionValueType) valueType;

						createConditionInfo.value = strings[7];

						AppendToLog("DebugMessage CreateConditionOnTestParam: " + string.Join(" ", strings));

						args.Key = message;
						args.Message = createConditionInfo;

						break;
					}
					case "Create Condition On Test Result":
					{
						// The test-result variant takes five fields. The final field must be 0 or
						// 1 and is cast to TestResultCondition.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 5)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 5.");
						}

						CreateConditionInfo createConditionInfo = new CreateConditionInfo();

						createConditionInfo.conditionBasedOn = ConditionBasedOn.TestResult;

						createConditionInfo.conditionName = strings[0];

						int conditionType = -1;
						if( !int.TryParse(strings[1], out conditionType ) )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						if( conditionType < 0 || conditionType > 1 )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						createConditionInfo.conditionType = (TestConditionType) conditionType;

						createConditionInfo.testName = strings[2];
						createConditionInfo.testIndex = strings[3];
						int testResult = -1;
						if( !int.TryParse(strings[4], out testResult ) )
						{
							throw new Exception("Invalid parameter: testResult. This argument must be an integer value of 0 or 1.");
						}
						if( testResult < 0 || testResult > 1 )
						{
							throw new Exception("Invalid parameter: testResult. This argument must be an integer value of 0 or 1.");
						}
						createConditionInfo.testResult = (TestResultCondition) testResult;

						AppendToLog("DebugMessage CreateConditionOnTestResult: " + string.Join(" ", strings));

						args.Key = message;
						args.Message = createConditionInfo;

						break;
					}
					case "Create Condition On Global Variable":
					{
						// The global-variable variant takes seven fields. It carries a test index
						// and a variable name instead of a test name and a parameter.
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 7)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 7.");
						}

						CreateConditionInfo createConditionInfo = new CreateConditionInfo();

						createConditionInfo.conditionBasedOn = ConditionBasedOn.GlobalVariable;

						createConditionInfo.conditionName = strings[0];

						int conditionType = -1;
						if( !int.TryParse(strings[1], out conditionType ) )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						if( conditionType < 0 || conditionType > 1 )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						createConditionInfo.conditionType = (TestConditionType) conditionType;

						createConditionInfo.testIndex = strings[2];
						createConditionInfo.globalVarName = strings[3];
						int conditionSign = -1;
						if( !int.TryParse(strings[4], out conditionSign ) )
						{
							throw new Exception("Invalid parameter: conditionSign. This argument must be an integer value in the range 0-5.");
						}
						if( conditionSign < 0 || conditionSign > 5 )
						{
							throw new Exception("Invalid parameter: conditionSign. This argument must be an integer value in the range 0-5.");
						}
						createConditionInfo.conditionSign = (ConditionSign) conditionSign;

						int valueType = -1;
						if( !int.TryParse(strings[5], out valueType ) )
						{
							throw new Exception("Invalid parameter: valueType. This argument must be an integer value in the range 0-3.");
						}
						if( valueType < 0 || valueType > 3 )
						{
							throw new Exception("Invalid parameter: valueType. This argument must be an integer value in the range 0-3.");
						}
						createConditionInfo.valueType = (ConditionValueType) valueType;

						createConditionInfo.value = strings[6];

						AppendToLog("DebugMessage CreateConditionOnGlobal: " + string.Join(" ", strings));

						args.Key = message;
						args.Message = createConditionInfo;

						break;
					}
					case "Set Test Condition":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 6)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 6.");
						}
						SetConditionInfo setConditionInfo = new SetConditionInfo();
						setConditionInfo.testIndex = strings[0];

						int conditionType = -1;
						if( !int.TryParse(strings[1], out conditionType ) )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						if( conditionType < 0 || conditionType > 1 )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						setConditionInfo.conditionType = (TestConditionType) conditionType;
                        
						setConditionInfo.formula = strings[2];

						int runCondition = -1;
						if( !int.TryParse(strings[3], out runCondition ) )
						{
							throw new Exception("Invalid parameter: runCondition. This argument must be an integer value of 0 or 1.");
						}
						if( runCondition < 0 || runCondition > 1 )
						{
							throw new Exception("Invalid parameter: runCondition. This argument must be an integer value of 0 or 1.");
						}
						setConditionInfo.RunWhenConditionMet = runCondition==1;

						// The action and branch fields are read only for post-conditions; for
						// other condition types they are still counted but ignored. The branch
						// target is recorded only when the action is Branch. For example, type 1
						// with action 3 takes the branch name only if 3 is Branch in
						// PostConditionAction.
						if (setConditionInfo.conditionType == TestConditionType.PostCondition)
						{
							int action = -1;
							if( !int.TryParse(strings[4], out action ) )
							{
								throw new Exception("Invalid parameter: action. This argument must be an integer value in the range 0-11.");
							}
							if( action < 0 || action > 11 )
							{
								throw new Exception("Invalid parameter: action. This argument must be an integer value in the range 0-11.");
							}
							setConditionInfo.action = (PostConditionAction) action;

							if (setConditionInfo.action == PostConditionAction.Branch)
							{
								setConditionInfo.branchToTestName = strings[5];
							}
						}
						AppendToLog("DebugMessage SetCondition: " + string.Join(" ", strings));

						args.Key = message;
						args.Message = setConditionInfo;

						break;
					}
					case "Set Test Condition Active":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 3)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						SetConditionInfo setConditionInfo = new SetConditionInfo();
						setConditionInfo.testIndex = strings[0];

						int conditionType = -1;
						if( !int.TryParse(strings[1], out conditionType ) )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						if( conditionType < 0 || conditionType > 1 )
						{
							throw new Exception("Invalid parameter: conditionType. This argument must be an integer value of 0 or 1.");
						}
						setConditionInfo.conditionType = (TestConditionType) conditionType;

						int conditionActive = -1;
						if( !int.TryParse(strings[2], out conditionActive ) )
						{
							throw new Exception("Invalid parameter: conditionActive. This argument must be an integer value of 0 or 1.");
						}
						if( conditionActive < 0 || conditionActive > 1 )
						{
							throw new Exception("Invalid parameter: conditionActive. This argument must be an integer value of 0 or 1.");
						}
						// Only "1" activates the condition; "0" deactivates it. Both pass the
						// range check.
						setConditionInfo.conditionActive = conditionActive==1;
						AppendToLog("DebugMessage SetConditionActive: " + string.Join(" ", strings));

						args.Key = message;
						args.Message = setConditionInfo;

						break;
					}
					case "Set Test Property":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 3)
						{
							TestPropertyInfo testpropertyinfo = new TestPropertyInfo();
							testpropertyinfo.testIndex = strings[0];
							testpropertyinfo.propertyName = strings[1];
							testpropertyinfo.value = strings[2];
							AppendToLog("DebugMessage SetTestProperty: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = testpropertyinfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						break;
					}
					case "Export Node to Text File":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// Exactly seven fields are required. The last five are 0/1 flags choosing
						// which parts of the node to include, and each is converted to a bool
						// after its range check.
						if (strings.Length == 7)
						{
							ExportNodeInfo exportNodeInfo = new ExportNodeInfo();
							exportNodeInfo.testIndex = strings[0];
							exportNodeInfo.filePath = strings[1];

							int includeProperties = -1;
							if( !int.TryParse(strings[2], out includeProperties ) )
							{
								throw new Exception("Invalid parameter: includeProperties. This argument must be an integer value of 0 or 1.");
							}
							if( includeProperties < 0 || includeProperties > 1 )
							{
								throw new Exception("Invalid parameter: includeProperties. This argument must be an integer value of 0 or 1.");
							}
							exportNodeInfo.includeProperties = includeProperties==1;

							int includeParameters = -1;
							if( !int.TryParse(strings[3], out includeParameters ) )
							{
								throw new Exception("Invalid parameter: includeParameters. This argument must be an integer value of 0 or 1.");
							}
							if( includeParameters < 0 || includeParameters > 1 )
							{
								throw new Exception("Invalid parameter: includeParameters. This argument must be an integer value of 0 or 1.");
							}
							exportNodeInfo.includeParameters = includeParameters==1;

							int includeGlobalVals = -1;
							if( !int.TryParse(strings[4], out includeGlobalVals ) )
							{
								throw new Exception("Invalid parameter: includeGlobalVals. This argument must be an integer value of 0 or 1.");
							}
							if( includeGlobalVals < 0 || includeGlobalVals > 1 )
							{
								throw new Exception("Invalid parameter: includeGlobalVals. This argument must be an integer value of 0 or 1.");
							}
							exportNodeInfo.includeGlobalVals = includeGlobalVals==1;

							int includeNotes = -1;
							if( !int.TryParse(strings[5], out includeNotes ) )
							{
								throw new Exception("Invalid parameter: includeNotes. This argument must be an integer value of 0 or 1.");
							}
							if( includeNotes < 0 || includeNotes > 1 )
							{
								throw new Exception("Invalid parameter: includeNotes. This argument must be an integer value of 0 or 1.");
							}
							exportNodeInfo.includeNotes = includeNotes==1;

							int includeLoop = -1;
							if( !int.TryParse(strings[6], out includeLoop ) )
							{
								throw new Exception("Invalid parameter: includeLoop. This argument must be an integer value of 0 or 1.");
							}
							if( includeLoop < 0 || includeLoop > 1 )
							{
								throw new Exception("Invalid parameter: includeLoop. This argument must be an integer value of 0 or 1.");
							}
							exportNodeInfo.includeLoop = includeLoop==1;

							AppendToLog("DebugMessage ExportToTextFile: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = exportNodeInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 7.");
						}
						break;
					}
					case "Add Script Parameter":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// Nine fields are required. The I/O type must be 0 or 1 and the data type
						// 0 to 2; both are cast to their enums, and the remaining fields are
						// passed through as text.
						if (strings.Length != 9)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 9.");
						}
						AddScriptParamInfo addScriptParamInfo = new AddScriptParamInfo();
						addScriptParamInfo.scriptTestName = strings[0];
						addScriptParamInfo.paramName = strings[1];

						int ioType = -1;
						if( !int.TryParse(strings[2], out ioType ) )
						{
							throw new Exception("Invalid parameter: ioType. This argument must be an integer value of 0 or 1.");
						}
						if( ioType < 0 || ioType > 1 )
						{
							throw new Exception("Invalid parameter: ioType. This argument must be an integer value of 0 or 1.");
						}
						addScriptParamInfo.ioType = (IOType) ioType;

						int dataType = -1;
						if( !int.TryParse(strings[3], out dataType ) )
						{
							throw new Exception("Invalid parameter: dataType. This argument must be an integer in the range 0-2.");
						}
						if( dataType < 0 || dataType > 2 )
						{
							throw new Exception("Invalid parameter: dataType. This argument must be an integer in the range 0-2.");
						}
						addScriptParamInfo.dataType = (DataType) dataType;

						addScriptParamInfo.value = strings[4];
						addScriptParamInfo.unit = strings[5];
						addScriptParamInfo.description = strings[6];
						addScriptParamInfo.lowerLimit = strings[7];
						addScriptParamInfo.upperLimit = strings[8];
                        
						AppendToLog("DebugMessage AddScriptParameter: " + string.Join(" ", strings));
						args.Key = message;
						args.Message = addScriptParamInfo;
						break;
					}
					case "RegisterTree":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 3)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						RegisterTreeInfo registerTreeInfo = new RegisterTreeInfo();
						registerTreeInfo.serverName = strings[0];
						registerTreeInfo.databaseName = strings[1];
						
						int registerWithoutDatabase = -1;
						if( !int.TryParse(strings[2], out registerWithoutDatabase ) )
						{
							throw new Exception("Invalid parameter: registerWithoutDatabase. This argument must be an integer value 0 or 1.");
						}
						if( registerWithoutDatabase < 0 || registerWithoutDatabase > 1 )
						{
							throw new Exception("Invalid parameter: registerWithoutDatabase. This argument must be an integer value 0 or 1.");
						}
						registerTreeInfo.registerWithoutDatabase = registerWithoutDatabase==1;

						AppendToLog("DebugMessage RegisterTree: " + string.Join(" ", strings));
						args.Key = message;
						args.Message = registerTreeInfo;
						break;
					}
					case "Set Parameter Limits":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length != 4)
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}
						// IsTestIndex is false here, so the first field names a test. The singular
						// "Set Parameter Limit" variant below sets IsTestIndex true instead.
						ParamInfo paramInfo = new ParamInfo();
						paramInfo.TestName = strings[0];
						paramInfo.IsTestIndex = false;
						paramInfo.ParameterName = strings[1];
						paramInfo.LowerLimit = strings[2];
						paramInfo.UpperLimit = strings[3];
						AppendToLog("DebugMessage SetParamLimits: " + string.Join(" ", strings));
						args.Key = message;
						args.Message = paramInfo;
						break;
					}
					case "Get Version":
					{
						args.Key = message;
						break;
					}
					case "Save As QSPR Format":
					{
						args.Key = message;
						// A null or empty path throws instead of sending the request.
						if (!string.IsNullOrEmpty(additionalInformation))
						{
                            args.Message = additionalInformation;
						}
						else
						{
							throw new Exception("Failed to get the filepath to save.");
						}
						
						break;
					}
					case "Get Test Parameter Value":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						// The first field is the parameter name and the second is a test index,
						// which is the reverse of most parameter cases. The third field must be 0
						// or 1 and becomes ConvertToString.
						if (strings.Length == 3)
						{
							ParamInfo paraminfo = new ParamInfo();
							paraminfo.ParameterName = strings[0];
							paraminfo.TestName = strings[1];
							paraminfo.IsTestIndex= true;

							int convertToString = -1;
							if( !int.TryParse(strings[2], out convertToString ) )
							{
								throw new Exception("Invalid parameter: convertToString. This argument must be an integer value 0 or 1.");
							}
							if( convertToString < 0 || convertToString > 1 )
							{
								throw new Exception("Invalid parameter: convertToString. This argument must be an integer value 0 or 1.");
							}
							paraminfo.ConvertToString = convertToString==1;

							AppendToLog("DebugMessage GetTestParameterValue: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = paraminfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						break;
					}
					case "Get Test Property Value":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 3)
						{
							TestPropertyInfo testpropertyinfo = new TestPropertyInfo();
							testpropertyinfo.propertyName = strings[0];
							testpropertyinfo.testIndex = strings[1];

							int convertToString = -1;
							if( !int.TryParse(strings[2], out convertToString ) )
							{
								throw new Exception("Invalid parameter: convertToString. This argument must be an integer value 0 or 1.");
							}
							if( convertToString < 0 || convertToString > 1 )
							{
								throw new Exception("Invalid parameter: convertToString. This argument must be an integer value 0 or 1.");
							}
							testpropertyinfo.convertToString = convertToString==1;

							AppendToLog("DebugMessage GetTestPropertyValue: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = testpropertyinfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						break;
					}
					case "Get Next Node":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 2)
						{
							GetNextNodeInfo getNextNodeInfo = new GetNextNodeInfo();
							getNextNodeInfo.currentIndex = strings[0];

							int nodePosition = -1;
							if( !int.TryParse(strings[1], out nodePosition ) )
							{
								throw new Exception("Invalid parameter: nodePosition. This argument must be an integer value in the range 0-4.");
							}
							// Node positions 0 through 4 are accepted and cast to
							// NextNodePosition.
							if( nodePosition < 0 || nodePosition > 4 )
							{
								throw new Exception("Invalid parameter: nodePosition. This argument must be an integer value in the range 0-4.");
							}
							getNextNodeInfo.nodePosition = (NextNodePosition) nodePosition;

							AppendToLog("DebugMessage GetNextNode: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = getNextNodeInfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 2.");
						}
						break;
					}
					case "Get Parent Node":
					{
						string testIndex = additionalInformation;
                        if( testIndex == null )
						{
							throw new Exception("Test index was null!");
						}
						AppendToLog("DebugMessage GetParentNode: " + testIndex);
						args.Key = message;
						args.Message = testIndex;
						break;
					}
					case "Get Parameter Limit":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 3)
						{
							ParamInfo paraminfo = new ParamInfo();
							paraminfo.TestName = strings[0];
							paraminfo.IsTestIndex = true;
							paraminfo.ParameterName = strings[1];

							int limitType = -1;
							if( !int.TryParse(strings[2], out limitType ) )
							{
								throw new Exception("Invalid parameter: limitType. This argument must be an integer value of 0 or 1.");
							}
							if( limitType < 0 || limitType > 1 )
							{
								throw new Exception("Invalid parameter: limitType. This argument must be an integer value of 0 or 1.");
							}
							// The validated limit type is carried to the host as the
							// ParameterValue text, for example "1".
							paraminfo.ParameterValue = strings[2];
							AppendToLog("DebugMessage GetTestParamLimit: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = paraminfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						break;
					}
					case "Set Parameter Limit":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 4)
						{
							ParamInfo paraminfo = new ParamInfo();
							paraminfo.TestName = strings[0];
							paraminfo.IsTestIndex = true;
							paraminfo.ParameterName = strings[1];

							int limitType = -1;
							if( !int.TryParse(strings[3], out limitType ) )
							{
								throw new Exception("Invalid parameter: limitType. This argument must be an integer value of 0 or 1.");
							}
							if( limitType < 0 || limitType > 1 )
							{
								throw new Exception("Invalid parameter: limitType. This argument must be an integer value of 0 or 1.");
							}
							// Limit type 0 sets only the lower limit and 1 only the upper. The
							// other limit is nulled explicitly, so the host can tell which one to
							// change.
							if (limitType == 0)//lower limit
							{
								paraminfo.LowerLimit = strings[2];
								paraminfo.UpperLimit = null;
							}
							else //upper limit
							{
								paraminfo.LowerLimit = null;
								paraminfo.UpperLimit = strings[2];
							}
							AppendToLog("DebugMessage SetTestParamLimit: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = paraminfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 4.");
						}
						break;
					}
					case "Get Parameter Units":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 2)
						{
							ParamInfo paraminfo = new ParamInfo();
							paraminfo.TestName = strings[0];
							paraminfo.IsTestIndex = true;
							paraminfo.ParameterName = strings[1];
							AppendToLog("DebugMessage GetTestParamUnits: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = paraminfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 2.");
						}
						break;
					}
					case "Set Parameter Units":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 3)
						{
							ParamInfo paraminfo = new ParamInfo();
							paraminfo.TestName = strings[0];
							paraminfo.IsTestIndex = true;
							paraminfo.ParameterName = strings[1];
							paraminfo.Units = strings[2];
							AppendToLog("DebugMessage SetTestParamUnits: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = paraminfo;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 3.");
						}
						break;
					}
					case "Is Node Folder":
					{
						string currentDocTestIndex = additionalInformation;
						AppendToLog("DebugMessage IsFolder " + currentDocTestIndex);
						args.Key = message;
						args.Message = currentDocTestIndex;
						break;
					}
					case "Get Test Checked":
					{
						string currentDocTestIndex = additionalInformation;
						AppendToLog("DebugMessage GetTestChecked " + currentDocTestIndex);
						args.Key = message;
						args.Message = currentDocTestIndex;
						break;
					}
					case "Set Test Checked":
					{
						strings = additionalInformation.Split(delimeter, StringSplitOptions.None);
						if (strings.Length == 2)
						{
							int checkState = 0;
							// The check state is validated to be 0 or 1, but the raw argument
							// string is what gets forwarded.
							if( !int.TryParse(strings[1], out checkState) )
							{
								throw new Exception("Invalid parameter: checkState. This argument must be an integer value of 0 or 1.");
							}
							if( checkState < 0 || checkState > 1 )
							{
								throw new Exception("Invalid parameter: checkState. This argument must be an integer value of 0 or 1.");
							}
							AppendToLog("DebugMessage SetTestChecked: " + string.Join(" ", strings));
							args.Key = message;
							args.Message = additionalInformation;
						}
						else
						{
							throw new Exception("Failed to get the correct number of parameters!, expecting 2.");
						}
						break;
					}
					case "Run Test":
					{
                        if (additionalInformation == null)
						{
							throw new Exception("Invalid parameter: TestName. This argument cannot be null.");
						}
						AppendToLog("DebugMessage RunTest: " + additionalInformation);
						args.Key = message;
						args.Message = additionalInformation;
						break;
					}
					case "Get Close Hides UI":
					{
						AppendToLog("DebugMessage GetCloseHidesUI");
						args.Key = message;
						args.Message = additionalInformation;
						break;
					}
					case "Set Close Hides UI":
					{
                        if (additionalInformation == null)
						{
							throw new Exception("Invalid parameter: CloseHidesUI. This argument cannot be null.");
						}
						AppendToLog("DebugMessage SetCloseHidesUI: " + additionalInformation);
						args.Key = message;
						args.Message = additionalInformation;
						break;
					}
					default:
					{
						break;
					}
				}
                
				// Note: The first value of the returned structure is a "result" value to indicate success or failure of the call.
				// Only this outer "result" value is checked here.
                object returnObject = null;
				// Runs the host handler synchronously on the calling remoting thread. The reply's
				// Message type depends on the key, and the second switch below relies on that.
				CallbackResultInfo result = OnTTDPluginHandler(this, args);
				// A failed result marks errors as existing, but the host's reply is still shaped
				// and returned. A single failure stays visible through "Errors Exist" until a "Set
				// Errors Exist" with "0" clears it.
				if (result.Result == false)
				{
					errorsExist = true;
				}
                switch (message)
                {

                    case "Get Node Notes":
                        {
                            // A note reply that is not NodeNotesInfo returns null rather than the
                            // result flag. The description case below behaves the same way.
                            NodeNotesInfo notesInfo = result.Message as NodeNotesInfo;
                            if (notesInfo != null)
                            {
                                returnObject = notesInfo.NodeNotes;
                            }
                            break;
                        }
                    case "Get Node Description":
                        {
                            NodeDescriptionInfo descrInfo = result.Message as NodeDescriptionInfo;
                            if (descrInfo != null)
                            {
                                returnObject = descrInfo.NodeDescription;
                            }
                            break;
                        }
                    case "Get Test Index":
                    case "AddTest":
                    case "Create Folder":
                    case "Get Next Node":
                    case "Get Parent Node":
                    case "Get Version":
                    case "Get Parameter Limit":
                    case "Get Parameter Units":
                    case "Get Loop Names":
                    case "Get Loop Rows Enabled":
                    case "Get Loop Param Name":
                    case "Get Param Looped Test Name":
                    case "Get Loop Values":
                    case "Copy":
                        {
                            // For these keys, a reply whose Message is not a string returns null,
                            // even when the call succeeded.
                            string stringMessage = result.Message as string;
                            if (stringMessage != null)
                            {
                                returnObject = stringMessage;
                            }
                            break;
                        }
                    case "Get Test Parameter Value":
                    case "Get Test Property Value":
                    case "Is Node Folder":
                    case "Get Test Checked":
                    case "Get Close Hides UI":
                        {
                            // These keys return the host's Message object unchanged, whatever its
                            // type. It may therefore be a bool or another type that the remote
                            // caller must handle.
                            returnObject = result.Message;
                            break;
                        }
                    default:
                        {
                            // All other forwarded keys reply with the host's success flag as
                            // "True" or "False".
                            returnObject = result.Result.ToString();
                            break;
                        }
                }
                returnVal = returnObject;
            }
			catch(Exception ex)
			{
				AppendToLog("Caught exception sending special message to QSPR:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
				// MessageBox.Show is modal, so the remoting call blocks until someone closes the
				// dialog.
				MessageBox.Show(ex.ToString());
				errorsExist = true;
				returnVal = null;
			}
			return returnVal;
		}

		/// <summary>
		/// Thread entry point for SendMenuMessageToQSPR. It restores the TTDPluginEventArgs type
		/// from the object parameter and discards the handler's result.
		/// </summary>
		private void CallOnTTDPluginHandler(object o)
		{
			OnTTDPluginHandler(this, (TTDPluginEventArgs)o);
		}

		#endregion

		#region Messages From QSPR GUI

		/// <summary>
		/// Remote setter for a global variable. It returns GlobalVariable's own success flag, or
		/// false if the call throws.
		/// </summary>
		private bool SetGlobalVariable(string variableName, string value)
		{
			try
			{
				AppendToLog("SetGlobalVariable(" + variableName + ", " + value + ")");
				bool returnVal = GlobalVariable.SetGlobalVariable(variableName, value);
				AppendToLog("Returned " + returnVal);
				return returnVal;
			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception setting global variable:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Remote getter for a global variable. It casts the value to string, so a non-string value
		/// throws and is reported as "" like a failure.
		/// </summary>
		private string GetGlobalVariable(string variableName)
		{
			try
			{
				AppendToLog("GetGlobalVariable(" + variableName + ")");
				string returnVal = (string)GlobalInformation.GetGlobalVariable(variableName);
				AppendToLog("Returned " + returnVal);
				return returnVal;
			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception setting global variable:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
			}
			return "";
		}

        /// <summary>
        /// Asks the host for the overall go/no-go result of the test tree and returns the
        /// TestResult as an int. The value -99 marks both a failed host call and a caught
        /// exception. A Message that is not a TestResult throws on the cast and also returns -99.
        /// </summary>
        private int GetTestTreeStatus()
        {
            int returnVal = -99;
            try
            {
                AppendToLog("GetTestTreeStatus()");
                TTDPluginEventArgs args = new TTDPluginEventArgs();

                args.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
                args.Key = "Get GoNoGo Status";

                CallbackResultInfo results = OnTTDPluginHandler(this, args);
                if (results.Result)
                {
                    TestResult result = (TestResult) results.Message;
                    returnVal = (int) result;
                }
                else
                {
                    AppendToLog("Failed to get the result");
                    return returnVal;
                }
                AppendToLog("Returned " + returnVal);
                return returnVal;
            }
            catch (Exception ex)
            {
                AppendToLog("Caught exception setting global variable:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
            }
		    return returnVal;
        }

        /// <summary>
        /// Liveness check for remote clients. The exact text "PID" returns this process's id as a
        /// string, and any other text is echoed back unchanged. For example, "hello" returns
        /// "hello".
        /// </summary>
        private string PingMsg(string msg)
        {
            AppendToLog("Got ping message from client " + msg);
            if (msg == "PID")
            {
                int currentProcessID = Process.GetCurrentProcess().Id;
                string currentProcessIDString = currentProcessID.ToString();
                AppendToLog("Sending message to client " + currentProcessIDString);
                return currentProcessIDString;
            }
            else
            {
                AppendToLog("Sending message to client " + msg);
                return msg;
            }
        }

		/// <summary>
		/// Records one tester configuration entry under configInfoLock. The list copy is then
		/// served through GetConfiguration, and the value is also pushed to GlobalVariable. Entries
		/// with the same name are appended, not replaced. Passing clearPrevious as true empties the
		/// list first, which lets a caller start a fresh set. The list and the global store are
		/// updated in the same locked step.
		/// </summary>
		private void SetConfigInfo(bool clearPrevious,string variableName,string value, bool includeInTestResults)
		{
			try
			{
				AppendToLog("SetConfigInfo(" + clearPrevious.ToString() + ", " + variableName + ", " + value +")");
				lock (configInfoLock)
				{
					if(clearPrevious)
					{
						this.testerConfigInfoArrayList.Clear();
					}
					TesterConfigurationInfo configInfo = new TesterConfigurationInfo();
					configInfo.Name= variableName;
					configInfo.Value = value;
					configInfo.IncludeInTestResults = includeInTestResults;
					testerConfigInfoArrayList.Add(configInfo);
					GlobalVariable.SetTesterConfigValue(variableName,value,includeInTestResults);
				}
			}
			catch(Exception ex)
			{
				AppendToLog("Caught exception setting config info:\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// One connection attempt per timer tick. It reads the port number from a global variable,
		/// starts the server there, builds a proxy to it and binds the remote delegates. Each
		/// failure before binding logs the reason and re-enables the timer to retry. Binding
		/// failures rethrow with the timer still off. For example, "9000" starts the server on port
		/// 9000, while a blank or non-numeric value retries two seconds later.
		/// </summary>
		private void timer_Tick(object sender, ElapsedEventArgs e)
		{
			int portNumber = 0;
			// The timer is disabled first, so a slow attempt cannot overlap with the next tick.
			timer1.Enabled = false;
			string portNumberString;
			AppendToLog("Checking for AUTOMATION_SERVER_PORT_NUMBER global variable");

			try
			{
				object serverPort = GlobalInformation.GetGlobalVariable("AUTOMATION_SERVER_PORT_NUMBER");
				if (serverPort != null)
				{
					// string.Copy gives a separate string instance of the global value. The
					// (string) cast throws if the variable holds a different type, and that
					// exception goes to the catch below.
					portNumberString = string.Copy((string)serverPort);
					AppendToLog("AUTOMATION_SERVER_PORT_NUMBER global variable = " + portNumberString);
				}
				else
				{
					AppendToLog("AUTOMATION_SERVER_PORT_NUMBER global variable not found");
					AppendToLog("Not starting server");
					timer1.Enabled = true;
					return;
				}
			}
			catch (Exception ex)
			{
				AppendToLog("Caught exception getting AUTOMATION_SERVER_PORT_NUMBER global variable\r\nSource: " + ex.Source + "\r\nMessage: " + ex.ToString());
				AppendToLog("Not starting server");
				timer1.Enabled = true;
				return;
			}

			// Whitespace-only values count as blank and cause a retry, not a conversion error.
			if (portNumberString.Trim() == "")
			{
				AppendToLog("AUTOMATION_SERVER_PORT_NUMBER global variable is blank");
				AppendToLog("Not starting server");
				timer1.Enabled = true;
				return;
			}
			else
			{
				try
				{
					portNumber = Convert.ToInt32(portNumberString);
				}
				catch (Exception ex)
				{
					AppendToLog("Caught exception converting port number string to int\r\nSource: " + ex.Source + "\r\nMessage: " + ex.ToString());
					AppendToLog("Not starting server");
					timer1.Enabled = true;
					return;
				}
			}

            try
            {
				// The check only changes the log text; the server is started either way.
				if (IsPortFree(portNumber))
				{
					AppendToLog("Port " + portNumber + " is free ");
				}
				else
				{
					AppendToLog("Port " + portNumber + " is not free ");
				}
                AppendToLog("Starting server at port " + portNumber);
                Server.Start(portNumber);
                AppendToLog("Started server on port " + portNumber);
            }
            catch (Exception ex)
            {
                AppendToLog("Caught exception from StartServer(" + portNumber + ")" + "\r\nSource: " + ex.Source + "\r\nMessage: " + ex.ToString());
                timer1.Enabled = true;
                return;
            }

			try
			{
				// Activator.GetObject only builds a transparent proxy for the loopback TCP URL. No
				// connection is made until the first call through it, so this step seldom fails
				// even if the server is not reachable.
				qsprAutomation = (RemoteableObject)Activator.GetObject(typeof(RemoteableObject), "tcp://127.0.0.1:" + portNumber + "/QSPRAutomationPlugin");
			}
			catch (Exception ex)
			{
				AppendToLog("Caught exception connecting to server\r\nSource: " + ex.Source + "\r\nMessage: " + ex.ToString());
				timer1.Enabled = true;
				return;
			}

			AppendToLog("Binding function calls to delegates");
			try
			{
				// Attaches each local handler, wrapped by its shim, to the corresponding delegate
				// on the remote object. These are the entry points through which remote clients
				// reach this control. All nine must succeed before the timer is stopped.
				qsprAutomation.clearLogDelegate += ClearLogShim.Wrap(new ClearLogDelegate(ClearLog));
				qsprAutomation.appendToLogDelegate += AppendToLogShim.Wrap(new AppendToLogDelegate(AppendToLog));
				qsprAutomation.sendMenuMessageToQSPRDelegate += SendMenuMessageToQSPRShim.Wrap(new SendMenuMessageToQSPRDelegate(SendMenuMessageToQSPR));
				qsprAutomation.sendSpecialMessageToQSPRDelegate += SendSpecialMessageToQSPRShim.Wrap(new SendSpecialMessageToQSPRDelegate(SendSpecialMessageToQSPR));
				qsprAutomation.setGlobalVariableDelegate += SetGlobalVariableShim.Wrap(new SetGlobalVariableDelegate(SetGlobalVariable));
				qsprAutomation.getGlobalVariableDelegate += GetGlobalVariableShim.Wrap(new GetGlobalVariableDelegate(GetGlobalVariable));
				qsprAutomation.setConfigInfoDelegate += SetConfigInfoShim.Wrap(new SetConfigInfoDelegate(SetConfigInfo));
				qsprAutomation.getTestTreeStatusDelegate += GetTestTreeStatusShim.Wrap(new GetTestTreeStatusDelegate(GetTestTreeStatus));
				qsprAutomation.pingDelegate += PingShim.Wrap(new PingDelegate(PingMsg));
				AppendToLog("Stopping the automation plugin timer");
				timer1.Enabled = false;
			}
			catch (Exception ex)
			{
				AppendToLog("Error binding to delegates " + ex.ToString());
				// Rethrowing from a Timer Elapsed handler does not retry. The timer was disabled
				// at entry and remains off.
				throw ex;
			}
		}

		/// <summary>
		/// Reports whether any active TCP listener or any local endpoint of an active TCP
		/// connection uses the port. The check ignores address and state, so a port held by any
		/// connection in any state counts as in use.
		/// </summary>
		bool IsPortFree(int portNumber)
		{
			bool isFree = true;
			IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
			var endpoints = new List<IPEndPoint>();
			endpoints.AddRange(ipGlobalProperties.GetActiveTcpListeners());
			foreach (TcpConnectionInformation tcpConnectionInfo in ipGlobalProperties.GetActiveTcpConnections())
			{
				endpoints.Add(tcpConnectionInfo.LocalEndPoint);
			}

			foreach (IPEndPoint tcpEndPoint in endpoints)
			{
				if (tcpEndPoint.Port == portNumber)
				{
					isFree = false;
					break;
				}
			}
			return isFree;
		}

		/// <summary>
		/// Forwards a test message to the remote object. It dereferences the proxy directly, so it
		/// can only run after timer_Tick has connected.
		/// </summary>
		public void OnTestMessageRecieved(object message)
		{
			qsprAutomation.GlobalVariableModified("test", "test");
			qsprAutomation.TestMessageReceived(message);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not from a finalizer,
			// before base cleanup runs.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.chkLogAutomation = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLog.Location = new System.Drawing.Point(3, 33);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(408, 148);
            this.textBoxLog.TabIndex = 1;
            this.textBoxLog.WordWrap = false;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(3, 9);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(219, 13);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "QSPR Automation Plug-in Version 1.1";
            // 
            // chkLogAutomation
            // 
            this.chkLogAutomation.AutoSize = true;
            this.chkLogAutomation.Location = new System.Drawing.Point(248, 8);
            this.chkLogAutomation.Name = "chkLogAutomation";
            this.chkLogAutomation.Size = new System.Drawing.Size(99, 17);
            this.chkLogAutomation.TabIndex = 2;
            this.chkLogAutomation.Text = "Log automation";
            this.chkLogAutomation.UseVisualStyleBackColor = true;
            // 
            // PluginUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.chkLogAutomation);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.textBoxLog);
            this.Name = "PluginUserControl";
            this.Size = new System.Drawing.Size(414, 184);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
