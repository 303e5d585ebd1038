/*
 * Hosts test-result plugins as pages of a tab control and passes test messages, configuration,
 * menu clicks, debug messages and shutdown checks on to them. HandleAddPlugIn registers each
 * plugin under its Name, hooks its callback, gives it the current workspace config and pairs it
 * with a PluginMessenger that OnMsg sends batches through. Generic, parameter and custom messages
 * are queued onto the UI thread with BeginInvoke and delivered to plugins picked by caption. The
 * delegates those calls use are created in the Load handler, so the control must have loaded
 * before any of the On*Message methods is called.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;

using RALNOZA.QTMApplication.Plugin.Common;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Trace;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	///    Summary description for TestResultsColl.
	/// </summary>
	public class TestResultsColl : System.Windows.Forms.UserControl
	{
		internal QSPRMainWindow QSPRWindow { get; set; } 

		/// <summary>
		/// The delegate signatures match HandleGenericMsg, HandleGenericParamMsg and
		/// HandleCustomMsg, so BeginInvoke can call those handlers with the argument arrays built
		/// in the On*Message methods.
		/// </summary>
		public delegate void HandleGenericMessageDelegate  (string messageType, 
			                                                GenericTestData data,
			                                                string pluginNames);
		public delegate void HandleGenericParamMessageDelegate (string messageType,
			                                                    string id,
			                                                    String name,
			                                                    String value,
			                                                    String units,
			                                                    String lowerLimit,
			                                                    String upperLimit,
			                                                    string pluginNames);
		public delegate void HandleCustomMessageDelegate(object customData, 
														 string pluginNames);
		/// <summary>
		/// Pairs one plugin with its own copy of a message batch; SendMsgToWindows unpacks it from
		/// an object state argument.
		/// </summary>
		private struct PlugginData
		{
			public ArrayList messageQueue;
			public TestResultPlugin testResultForm;
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Keyed by plugin Name. Hashtable.Add throws on a duplicate name, and HandleAddPlugIn then
		/// skips every later step, so the second plugin gets no tab, callback or messenger.
		/// </summary>
		private Hashtable FormedTestResultPluginTypes = new Hashtable();
		/// <summary>
		/// Starts as an empty config until OnConfigInfo replaces it; every plugin added later
		/// receives whichever instance is current.
		/// </summary>
		private WSpaceConfig wsc = new WSpaceConfig();
		private HandleGenericMessageDelegate genericMsgDel;
		private HandleGenericParamMessageDelegate genericParamMsgDel;
		private HandleCustomMessageDelegate customMsgDel;

		private System.Windows.Forms.TabControl tabControl;

		private TabPage ultraTabPageControl1;
        /// <summary>
        /// OnMsg reads this map with the indexer, so each plugin it loops over must have an entry
        /// here.
        /// </summary>
        private Dictionary<TestResultPlugin, PluginMessenger> messengersByPlugin = new Dictionary<TestResultPlugin, PluginMessenger>();
        /// <summary>
        /// Holds whole message batches while not in "Auto Update" mode, until a unit-end or
        /// loop-end message flushes them.
        /// </summary>
        private Queue mQueue = new Queue();

		#region Public Methods
		public TestResultsColl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			ultraTabPageControl1 = new TabPage();

			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.AllowDrop = true;

			this.tabControl.Controls.Add(this.ultraTabPageControl1);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(624, 266);
			this.tabControl.TabIndex = 0;
	
			//
			// ultraTabPageControl1
			//
			ultraTabPageControl1.Text = "No Plugins Found";
			ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
			ultraTabPageControl1.Name = "ultraTabPageControl1";
			ultraTabPageControl1.Size = new System.Drawing.Size(620, 240);

			// 
			// TestResultsColl
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "TestResultsColl";
			this.Size = new System.Drawing.Size(624, 266);
			this.Load += new System.EventHandler(this.TestResultsColl_Load);
			this.tabControl.ResumeLayout(false);
		    this.ResumeLayout(false);

		}
		#endregion
		#endregion

		public void AddPlugin(object parameter)
		{
			HandleAddPlugIn(parameter);
		}

		/// <summary>
		/// The three delegates exist only from this point on; OnGenericMessage,
		/// OnGenericParamMessage and OnCustomMessage pass them to BeginInvoke.
		/// </summary>
		private void TestResultsColl_Load(object sender, System.EventArgs e)
		{
			genericMsgDel = new HandleGenericMessageDelegate(this.HandleGenericMsg);
			genericParamMsgDel = new HandleGenericParamMessageDelegate(this.HandleGenericParamMsg);
			customMsgDel = new HandleCustomMessageDelegate(this.HandleCustomMsg);
		}

		public void HandleAddPlugIn(object stateInfo)
		{
			// The cast runs before the try block, so an argument that is not a TestResultPlugin
			// throws InvalidCastException to the caller instead of showing a warning.
			TestResultPlugin testResultForm = (TestResultPlugin)stateInfo;
			try
			{
				this.SuspendLayout();
				this.FormedTestResultPluginTypes.Add(testResultForm.Name, testResultForm);
				GlobalStatus.PluginList.Add(testResultForm.Name);
				
				testResultForm.OnTestResultsPluginEventHandler += new RALNOZA.QTMInterface.TestResultPlugin.TestResultsPluginEventHandler(this.Plugin_OnTestResultsPluginEventHandler);
				// The first plugin goes onto the designer's placeholder page, and each later one
				// gets a new page. The last page is then given the plugin's caption. With a third
				// plugin there are 3 pages, and page index 2 is renamed.
				if (this.FormedTestResultPluginTypes.Count == 1)
				{
					this.ultraTabPageControl1.Controls.Add(testResultForm);
				}
				else
				{
					//Create new tab
					TabPage tab = new TabPage();
					//Link the new user control to the tab
					tab.Controls.Add(testResultForm);
					//Add tab to the tab control
					this.tabControl.Controls.Add(tab);
				}
				//Set the tab to the newly created user control tab
				this.tabControl.TabPages[tabControl.TabPages.Count - 1].Text = testResultForm.Caption;
				this.tabControl.TabPages[0].Select();
				testResultForm.Dock = DockStyle.Fill;
				// A new plugin receives the workspace config stored by the most recent
				// OnConfigInfo call.
				testResultForm.OnConfigInfo(this.wsc);
                messengersByPlugin.Add(testResultForm, new PluginMessenger(testResultForm));
				this.ResumeLayout(false);
			}
			catch (Exception ex)
			{
				// Trap exceptions generated by plugins
				AppMessageDialog.Show(ex.Message, DialogResult.OK, MessageDialogType.Warning);
			}
		}

		#region Plugin Functions
		/// <summary>
		/// Handles messaging from the plugin
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private CallbackResultInfo Plugin_OnTestResultsPluginEventHandler(object sender, TestResultsPluginEventArgs e)
		{
			// Categories other than UserInterface and SPECIAL_MESSAGE get back this new result
			// object unchanged.
			CallbackResultInfo callBackResult = new CallbackResultInfo();
			
			try
			{
				switch (e.MessageCategory)
				{
					case CallbackCategory.UserInterface:
						callBackResult.Result = true;
						break;
					case CallbackCategory.SPECIAL_MESSAGE:
						callBackResult = ProcessSpecialMessage(e);
						break;
				}
			}
			catch (Exception ex)
			{
				callBackResult.Message = ex.Message;
				callBackResult.Result = false;
			}
			return callBackResult;
		}

		private CallbackResultInfo ProcessSpecialMessage(TestResultsPluginEventArgs e)
		{
			CallbackResultInfo callBackResult = new CallbackResultInfo();
			try
			{
				// Keys not listed below return the new result object unchanged.
				switch (e.Key)
				{
					case "Tree Changed":
						TestTreeWindow.TTDView.TreeChanged = true;

						GlobalStatus.RegistrationStatus.PluginDataChanged = true;
						callBackResult.Result = true;
						break;
					case "Status Bar":
						// If the payload is not a string, the cast throws, and the catch below
						// returns Result false with the exception text.
						QSPRMainWindow.StatusBar.PluginMessage = (string)e.Message;
						callBackResult.Result = true;
						break;
					case "Logging Complete":
						// Only a BasePlugin payload is passed on; any other payload returns Result
						// false.
						if (e.Message is RALNOZA.QTMInterface.BasePlugin)
						{
							QTM.SendLogDoneMessage((RALNOZA.QTMInterface.BasePlugin)e.Message);
							callBackResult.Result = true;
						}
						else
						{
							callBackResult.Result = false;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				callBackResult.Message = ex.Message;
				callBackResult.Result = false;
			}
			return callBackResult;
		}
		#endregion

		#region QTM INterface

		public void OnMsg(ArrayList messageQueue, MsgData lastMessage)
		{
			TraceMessage.Write(this.ToString(), "OnMsg", (TraceMessageType) 0 );
			try
			{
			    // Any processing option other than "Auto Update" buffers batches instead of
			    // sending each one as it arrives.
			    if (QTM.WConfig.TestResultMessageProcessingOption != "Auto Update")
				{
					// The whole incoming batch is queued, including the end message that may be
					// about to flush it.
					mQueue.Enqueue(messageQueue);

					// Only a batch ending in OnUnitEnd or OnLoopEnd flushes. Batches A, B, then C
					// ending with OnUnitEnd are joined in that order into one list, and messages
					// flagged DoNotSendToPlugins are dropped.
					if (lastMessage.msgType == TestMsgType.OnUnitEnd ||
						lastMessage.msgType == TestMsgType.OnLoopEnd)
					{
						ArrayList messageArray = new ArrayList();
						while (mQueue.Count > 0)
						{
							ArrayList splitMessageQueue = (ArrayList)mQueue.Dequeue();
							foreach (MsgData message in splitMessageQueue)
							{
								if (!message.DoNotSendToPlugins)
								{
									messageArray.Add(message);
								}
							}
						}


						// If filtering removed every message, no plugin is called, but the queue
						// has still been emptied.
						if (messageArray.Count > 0)
						{
							foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
							{
								PlugginData pluginData = new PlugginData();
								// ArrayList.Clone is shallow, so each plugin gets its own list
								// while sharing the same MsgData objects.
								pluginData.messageQueue = (ArrayList)messageArray.Clone();
								pluginData.testResultForm = testResultsPlugin;
								// Matches the plugin's full runtime type name and sets the global
								// flag before that plugin is sent the batch.
								if (testResultsPlugin.GetType().ToString() == "XmlForDB.XmlForDB")
								{
									QTMGlobalVariable.SetGlobalVariableObject("XML4DB_WRITING", "TRUE");
								}
                                messengersByPlugin[testResultsPlugin].SendMsg(pluginData.messageQueue);
							}
						}
					}
				}
				else
				{
					// In "Auto Update" mode each batch goes straight to every plugin, without
					// mQueue and without the DoNotSendToPlugins filter.
					foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
					{
						PlugginData pluginData = new PlugginData();
						pluginData.messageQueue = (ArrayList)messageQueue.Clone();
						pluginData.testResultForm = testResultsPlugin;
						if (testResultsPlugin.GetType().ToString() == "XmlForDB.XmlForDB")
						{
							QTMGlobalVariable.SetGlobalVariableObject("XML4DB_WRITING", "TRUE");
						}

                        messengersByPlugin[testResultsPlugin].SendMsg(pluginData.messageQueue);
					}
				}
				// Cleared on both paths, even when a batch was only buffered. It stays unchanged
				// if an exception skips this line.
				GlobalStatus.ProcessTestResultsPlugIns = false;
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message, (TraceMessageType)1);
			}
		}


		public void OnGenericMessage(string messageType, 
									 GenericTestData data, 
									 string pluginNames)
		{
			// BeginInvoke returns at once and the handler runs later on the UI thread, so the
			// caller never sees the handler's exceptions; the handler traces them itself.
			this.BeginInvoke(genericMsgDel,
							 new object[] {messageType, 
								           data, 
										   pluginNames});
		}
		public void OnGenericParamMessage(string messageType,
										  string id, 
                                          string name, 
										  string value,
                                          string units,
                                          string lowerLimit,
                                          string upperLimit,
										  string pluginNames)
		{
			this.BeginInvoke(genericParamMsgDel,
				             new object[] {messageType,
											 id,
								             name,
								             value,
											 units,
											 lowerLimit,
											 upperLimit,
										     pluginNames});
		}
		public void OnCustomMessage(object messageData, string pluginNames)
		{
			this.BeginInvoke(customMsgDel,
							 new object[] {messageData, 
										   pluginNames});
		}

		/// <summary>
		/// Writes one trace line for each OnUnitEnd message in the batch, then hands the whole
		/// batch to the plugin. A wrong state type or a plugin exception is caught and traced.
		/// </summary>
		public void SendMsgToWindows(object stateInfo)
		{
			TraceMessage.Write(this.ToString(), "SendMsgToWindows", (TraceMessageType) 0);
			try
			{
				PlugginData pluginData = (PlugginData)stateInfo;
				foreach (MsgData d in pluginData.messageQueue)
				{
					if (d.msgType == TestMsgType.OnUnitEnd)
					{
						TraceMessage.WriteAlways(this.ToString(), "In SendMsgToWindows(object stateInfo) from Thread pool:" + pluginData.testResultForm.Caption, (TraceMessageType)0);
					}

				}
				pluginData.testResultForm.OnMsg(pluginData.messageQueue);
			}
			catch (Exception ex)
			{
				TraceMessage.WriteAlways(this.ToString(), "SendMsgToWindows " + ex.Message, (TraceMessageType)1);
			}
		}

		/// <summary>
		/// The config is stored first so that plugins added later also get it. There is no try
		/// block, so an exception from any plugin reaches the caller and the remaining plugins are
		/// not updated.
		/// </summary>
		public void OnConfigInfo(WSpaceConfig wsc)
		{
			this.wsc = wsc;
			foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
			{
				testResultsPlugin.OnConfigInfo(wsc);
			}
		}

		/// <summary>
		/// These are menuitems handled by QSPR.  This is a call back to the plugins that means to to do
		/// their thing when the menu has been clicked.
		/// </summary>
		/// <param name="menu"></param>
		public void HandleToolsClick(string menu)
		{
			try
			{
				// One try block wraps the whole loop, so a plugin that throws stops the menu
				// message from reaching the plugins after it.
				foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
				{
					testResultsPlugin.MenuMessages(menu);
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message, (TraceMessageType)1);
			}
		}

		/// <summary>
		/// A null or empty list selects every plugin. Otherwise each comma-separated entry is
		/// compared exactly with a plugin's Caption, not its Name, and nothing is trimmed: "A, B"
		/// matches "A" and " B". A caption listed twice adds that plugin twice.
		/// </summary>
		private ArrayList GetPluginRecipients(string pluginNames)
		{
			ArrayList recipients = new ArrayList();
			try
			{
				string[] splitPlugins = null;
				if (!String.IsNullOrEmpty(pluginNames))
				{
					splitPlugins = pluginNames.Split(new char[] { ',' });
				}
				foreach (object plugin in FormedTestResultPluginTypes.Values)
				{
					if (plugin is TestResultPlugin)
					{

						TestResultPlugin testResultsPlugin = null;
						try
						{
							testResultsPlugin = (TestResultPlugin)plugin;

							if ((splitPlugins != null) &&
								(splitPlugins.Length > 0))
							{
								foreach (string pluginName in splitPlugins)
								{
									if (testResultsPlugin.Caption == pluginName)
									{
										recipients.Add(testResultsPlugin);
									}
								}
							}
							else
							{
								recipients.Add(testResultsPlugin);
							}
						}
						catch (Exception ex)
						{
							TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, (TraceMessageType)0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, (TraceMessageType)1);
			}
			return recipients;
		}
		public void HandleGenericMsg(string messageType, 
									 GenericTestData data,
									 string pluginNames)
		{
			try
			{
				// Runs on the UI thread through BeginInvoke. A plugin that throws ends delivery to
				// the recipients after it.
				ArrayList pluginRecipients = GetPluginRecipients(pluginNames);
				foreach (object plugin in pluginRecipients)
				{
					if (plugin is TestResultPlugin)
					{
						TestResultPlugin testResultsPlugin = (TestResultPlugin)plugin;
						testResultsPlugin.OnGenericMessage(messageType, data);
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleGenericMsg " + ex.Message, (TraceMessageType)1);
			}
		}

		public void HandleGenericParamMsg (string messageType,
										   string id,
			                               String name,
			                               String value,
			                               String units,
			                               String lowerLimit,
			                               String upperLimit,
			                               string pluginNames)
		{
			try
			{
				ArrayList pluginRecipients = GetPluginRecipients(pluginNames);
				foreach (object plugin in pluginRecipients)
				{
					if (plugin is TestResultPlugin)
					{
						TestResultPlugin testResultsPlugin = (TestResultPlugin)plugin;
						testResultsPlugin.OnGenericParamMessage(messageType, 
																id,
																name, 
																value, 
																units,
                                                                lowerLimit,
                                                                upperLimit);
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleGenericParamMsg " + ex.Message, (TraceMessageType)1);
			}
		}
		public void HandleCustomMsg(object customData,
									string pluginNames)
		{
			try
			{
				ArrayList pluginRecipients = GetPluginRecipients(pluginNames);
				foreach (object plugin in pluginRecipients)
				{
					if (plugin is TestResultPlugin)
					{
						TestResultPlugin testResultsPlugin = (TestResultPlugin)plugin;
						testResultsPlugin.OnCustomMessage(customData);
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleCustomMsg " + ex.Message, (TraceMessageType)1);
			}
		}

        #region PlugInConfigInfo
		/// <summary>
		/// The getter skips, and traces, a plugin whose config access throws
		/// NullReferenceException. Any other exception reaches the caller.
		/// </summary>
		public ArrayList AllPluginConfigInfo
		{
			get
			{
				ArrayList allPlugins = new ArrayList();

				foreach (TestResultPlugin plugin in FormedTestResultPluginTypes.Values)
				{
					
					try
					{
						allPlugins.Add(plugin.PlugInConfigInfo);
					}
					catch (NullReferenceException nre)
					{
						TraceMessage.Write(this.ToString(),// message
							"AllPluginConfigInfo.get{} " + nre.ToString(), // action
							(TraceMessageType)1); // type - used for color of the text in the log - 1 gets red
					}
				}
				return allPlugins;
			}
			set
			{
				ArrayList allPluginConfigInfo = new ArrayList();
				allPluginConfigInfo = value;
				// First resets every plugin to an empty ConfigInfo carrying its Name, so plugins
				// with no entry in the new list end up cleared.
				foreach (TestResultPlugin plugin in FormedTestResultPluginTypes.Values)
				{
					ConfigInfo configInfo = new ConfigInfo();
					configInfo.PlugInConfigNames = new ArrayList();
					configInfo.PlugInConfigValues = new ArrayList();
					configInfo.PlugInName = plugin.Name;
					plugin.PlugInConfigInfo = configInfo;
				}
				foreach (ConfigInfo configInfo in allPluginConfigInfo)
				{
					string pluginName = configInfo.PlugInName;
					// Entries saved under "UltraResults" are applied to the plugin registered as
					// "QSPRTestResults".
					if (pluginName == "UltraResults")
					{
						pluginName = "QSPRTestResults";
					}
					// The Hashtable indexer returns null for an unknown key, so entries naming no
					// loaded plugin are ignored.
					TestResultPlugin plugin = (TestResultPlugin)FormedTestResultPluginTypes[pluginName];
					if (plugin != null)
					{
						plugin.PlugInConfigInfo = configInfo;
					}
				}
			}
		}
		#endregion

		public void OnDebugMsg(DebugMsgType msgType, object msgInfo)
		{
			foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
			{
				// Only plugins whose GetDebugMsg is true receive debug messages.
				if (testResultsPlugin.GetDebugMsg)
				{
					testResultsPlugin.OnDebugMsg(msgType, msgInfo);
				}
			}
		}

		public bool IsSafeToExit()
		{
			// Returns false at the first plugin that is not safe to exit, and true when there are
			// no plugins.
			foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
			{
				if (!testResultsPlugin.IsSafeToExit)
				{
					return false;
				}
			}
			return true;
		}

		public bool Closing()
		{
			// Stops at the first plugin whose Closing returns false. A plugin that throws is
			// traced and treated as if it agreed.
			foreach (TestResultPlugin testResultsPlugin in FormedTestResultPluginTypes.Values)
			{
                try
                {
                    if (!testResultsPlugin.Closing())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "Closing " + ex.Message, (TraceMessageType)1);
                }
			}
			return true;
		}
		#endregion
	}
}
