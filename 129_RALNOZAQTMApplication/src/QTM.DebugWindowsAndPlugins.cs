using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using RALNOZA.QTM.Utils;
using System.IO;
using System.Diagnostics;
using Wintellect.Extensibility;
using System.Reflection;
using System.Collections;
using RALNOZA.QTMInterface;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMApplication.Utils;


namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// The main QTM form class.
	/// </summary>
	public partial class QTM : System.Windows.Forms.Form, Infragistics.Win.IUIElementCreationFilter
	{
		#region Event Handlers
        
        // Name: OnTPL2WindowMsg
		// Desc: this need to be a public function as it will be accessed outside
		public void OnTPL2WindowMsg(string windowName, Tpl2Command command, RALNOZA.QTMInterface.Tpl2Info commandInfo)
		{
			// if this is called from another thread, need to marshal the call to the right thread
            MethodInvoker InvokeHelper = delegate() { OnTPL2WindowMsg(windowName, command, commandInfo); };
            // BeginInvoke queues the same call on the UI thread and returns at once, so the caller
            // never waits and never sees an exception thrown by the handler. Messages from one
            // thread are handled in the order they were queued.
            if (this.InvokeRequired)
            {
                // Asynchronous call
                this.BeginInvoke(InvokeHelper);
                return;
            }

			TraceMessage.Write(this.ToString(), "OnTPL2WindowMsg " + command.ToString(), TraceMessageType.Trace);

			try
			{
                DebugWindowCollection.OnTPL2WindowMessage(windowName, command, commandInfo);
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnTPL2WindowMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void OnHTMLWindowMsg(string windowName, HTMLCommand command, string TextStr)
		{
			// if this is called from another thread, need to marshal the call to the right thread
			MethodInvoker InvokeHelper = delegate() { OnHTMLWindowMsg(windowName, command, TextStr); };
			// Same marshalling as OnTPL2WindowMsg: the call re-enters itself on the UI thread,
			// where InvokeRequired is false.
			if (this.InvokeRequired)
			{
				// Asynchronous call
				this.BeginInvoke(InvokeHelper);
				return;
			}

			TraceMessage.Write(this.ToString(), "OnHTMLWindowMsg " + command.ToString(), TraceMessageType.Trace);

			try
			{
				DebugWindowCollection.OnHTMLWindowMessage(windowName, command, TextStr);
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnHTMLWindowMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		// Name: OnClearDebugMsg
		// Desc: this need to be a public function as it will be accessed outside
		//       It will clear out all debug message from the Debug Window
		public void OnClearDebugMsg(string strWindowName)
		{
			// if this is called from another thread, need to marshal the call to the right thread
			MethodInvoker InvokeCallRTLogMsgImp = delegate() { OnClearDebugMsg(strWindowName); };
			// The delegate re-enters this method on the UI thread. Everything below the check
			// therefore runs only on the UI thread.
			if (this.InvokeRequired)
			{
				// Asynchronous call
				this.BeginInvoke(InvokeCallRTLogMsgImp);
				return;
			}

			TraceMessage.Write(this.ToString(), "OnClearDebugMsg " + strWindowName, TraceMessageType.Trace);

			try
			{
				// The clear is sent to the debug collection and also to the test tree and test
				// result collections. An exception in an earlier call skips the later ones,
				// because all three share one try.
				DebugWindowCollection.OnClearMessage(strWindowName);

				// workaround for HTML debug window
				TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnClearMsg, strWindowName);
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnClearMsg, strWindowName);
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnClearDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		// Name: OnSaveDebugMsg
		// Desc: this need to be a public function as it will be accessed outside
		//       It will pop up the Save Debug Window Dialog Box to ask for File Name
		public void OnSaveDebugMsg(string strWindowName, bool appendText)
		{
			TraceMessage.Write(this.ToString(), "OnSaveDebugMsg " + strWindowName, TraceMessageType.Trace);

			try
			{
				// appendText is passed only to the debug collection. The test tree and result
				// collections get just the Save type and the window name.
				DebugWindowCollection.OnSaveMessage(strWindowName, appendText);

				// workaround for HTML debug window
				TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnSaveMsg, strWindowName);
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnSaveMsg, strWindowName);
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnSaveDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		// Name: OnClearAllDebugMsg
		// Desc: this need to be a public function as it will be accessed outside
		//       It will clear out all debug message from all the Debug Windows

		public void OnClearAllDebugMsg()
		{
			// if this is called from another thread, need to marshal the call to the right thread
			MethodInvoker InvokeCallRTLogMsgImp = delegate() { OnClearAllDebugMsg(); };
			// Re-entry on the UI thread, as in OnClearDebugMsg.
			if (this.InvokeRequired)
			{
				// Asynchronous call
				this.BeginInvoke(InvokeCallRTLogMsgImp);
				return;
			}

			TraceMessage.Write(this.ToString(), "OnClearAllDebugMsg ", TraceMessageType.Trace);

			try
			{
				DebugWindowCollection.OnClearAllMessage();

				// workaround for HTML debug window
				TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnClearAllMsg, "");
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnClearAllMsg, "");
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnClearAllDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		//Name: OnSaveAllDebugMsg
		//Desc: This need to be a public function as it will be accessed outside
		//      It will pop up the Save Debug Window Dialog Box to ask for File Name
		public void OnSaveAllDebugMsg(bool appendText)
		{
			TraceMessage.Write(this.ToString(), "OnSaveAllDebugMsg ", TraceMessageType.Trace);

			try
			{
				DebugWindowCollection.OnSaveAllMessages(appendText);

				// workaround for HTML debug window
				TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnSaveAllMsg, "");
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnSaveAllMsg, "");
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnSaveAllDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		private void DebugWindowCollection_CreatingNewWindowEvent(object sender, EventArgs e)
		{
			// save the active pane
			activePane = ultraDockManager1.ActivePane;
		}

		private void DebugWindowCollection_CreatedNewWindowEvent(object sender, EventArgs e)
		{
			// restore the active pane which got lost when new dock pane was created
			if (activePane != null)
			{
				activePane.Activate();
			}
		}

		private void DebugWindowCollection_OnDebugCollEvent(object sender, PluginMenuEventsArgs e)
		{
			try
			{
				// Layout is suspended so that the hide/show and docking changes below take effect
				// together. The finally block resumes it even when a step throws.
				ultraDockManager1.SuspendLayout();

				// The "Restore" key brings back the docking saved by SaveCurrDocking. Any other
				// key saves the current docking first and then switches to the debug layout, so
				// the save must come before DebugLayout changes the panes.
				if (e.Key == "Restore")
				{
					DebugWindowCollection.HideDebugLayout();

					RestoreCurrDocking();
				}
				else
				{
					SaveCurrDocking();

					DebugLayout();
					// e.Message must not be null here, because ToString is called on it. A null
					// value throws, which the catch below logs.
					DebugWindowCollection.ShowDebugLayout(this.Width, this.Height, e.Message.ToString());
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnDebugCollEvent failed, " + ex.Message, TraceMessageType.Exception);
			}
			finally
			{
				ultraDockManager1.ResumeLayout();
			}
		}

		private void DebugLayout()
		{
			try
			{			
				// Every pane is first taken out of the MDI area and unpinned, so that only the
				// debug pane ends up pinned as an MDI child.
				for(int i = 0; i < ultraDockManager1.ControlPanes.Count; i ++)
				{
					ultraDockManager1.ControlPanes[i].IsMdiChild = false;
					ultraDockManager1.ControlPanes[i].Pinned = false;
				}				

				// With a single pane the loop above leaves it unpinned and outside the MDI area.
				if(ultraDockManager1.ControlPanes.Count > 1)
				{
					ultraDockManager1.ControlPanes[DebugWindowCollection].Pinned = true;
					ultraDockManager1.ControlPanes[DebugWindowCollection].IsMdiChild = true;
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "DebugLayout failed, " + ex.Message, TraceMessageType.Exception);
			}
		}

		private void TestResultsLayout()
		{
			try
			{			
				// Same scheme as DebugLayout, but the test results pane is the one kept as a
				// pinned MDI child.
				for(int i = 0; i < ultraDockManager1.ControlPanes.Count; i ++)
				{
					ultraDockManager1.ControlPanes[i].IsMdiChild = false;
					ultraDockManager1.ControlPanes[i].Pinned = false;
				}				

				if(ultraDockManager1.ControlPanes.Count > 1)
				{
					ultraDockManager1.ControlPanes[TestResultsCollection].Pinned = true;
					ultraDockManager1.ControlPanes[TestResultsCollection].IsMdiChild = true;
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "TestResultsLayout failed, " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void OnNodeSelect(BaseTest currTest)
		{
			TraceMessage.Write(this.ToString(), "OnNodeSelect" , TraceMessageType.Trace);

			try
			{
				// An unpinned pane is flown out first so that it is visible before it is activated
				// and focused.
				if (ultraDockManager1.ControlPanes[PropertiesWindowCollection].Pinned == false)
				{
					ultraDockManager1.ControlPanes[PropertiesWindowCollection].Flyout();
				}

				// The node is set before the pane is activated, so the view already shows the
				// selected test when it gets focus.
				PropertiesWindowCollection.CurrentNode = currTest;

				ultraDockManager1.ControlPanes[PropertiesWindowCollection].Activate();
				PropertiesWindowCollection.Focus();
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnNodeSelect " + ex.Message, TraceMessageType.Exception);
			}
		}
		#endregion

		#region Support for plugins

		/// <summary>
		/// loads the plugins at full trust. Can be used
		/// when hot loading plugins during a test run
		/// </summary>
		public void LoadPlugins()
		{
            try
            {
                // Full trust is always used here. Exceptions are logged with full detail through
                // WriteAlways, so a failed load is recorded even when trace output is off.
                LoadPluginsHelper(PluginTrustLevel.Full);
            }
            catch (Exception ex)
            {
                TraceMessage.WriteAlways(this.ToString(), "LoadPlugins " + ex.ToString(), TraceMessageType.Exception);
            }
		}

		/// <summary>
		/// loads each type of plugin at the specified trust level
		/// </summary>
		/// <param name="level">trust level</param>
		public void LoadPluginsHelper(PluginTrustLevel level)
		{
            DateTime beginTime = DateTime.Now;
            Type[] types;

            bool printLoadTimes = false;               // log plugin load duration
            bool newLoadPlugins = true;                 /// shortcut to turn off convenient plugin formatting


            if (newLoadPlugins)
            {
                // Plugin types are scanned once against all three base classes and then filtered
                // per plugin kind. A type that matches several kinds is offered to each of those
                // InstantiateUIElements calls.
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(BasePlugin), typeof(UserWindows), typeof(TestResultPlugin) });
                SplashScreen.Message = "Loading Test Tree Plugins ...";
                // Load order sets the order in which plugins are added to their windows: test
                // tree, parameter view, test results, debug, user windows, then test cases.
                InstantiateUIElements(types.Where(t => typeof(TTDPlugIn).IsAssignableFrom(t)).ToArray(), instantiatedTTDPluginTypes, typeof(TTDPlugIn), true);

                SplashScreen.Message = "Loading Parameter View Plugins ...";
                InstantiateUIElements(types.Where(t => typeof(ParamViewPlugIn).IsAssignableFrom(t)).ToArray(), instantiatedParamPluginTypes, typeof(ParamViewPlugIn), true);

                SplashScreen.Message = "Loading Test Results Plugins ...";
                InstantiateUIElements(types.Where(t => typeof(TestResultPlugin).IsAssignableFrom(t)).ToArray(), instantiatedTestResultPluginTypes, typeof(TestResultPlugin), true);

                SplashScreen.Message = "Loading Debug Window Plugins ...";
                InstantiateUIElements(types.Where(t => typeof(DebugWindowPlugIn).IsAssignableFrom(t)).ToArray(), instantiatedDebugWindowPlugInTypes, typeof(DebugWindowPlugIn), true);

                SplashScreen.Message = "Loading User Collection Plugins ...";
                InstantiateUIElements(types.Where(t => typeof(UserWindows).IsAssignableFrom(t)).ToArray(), instantiatedUserWindowPluginTypes, typeof(UserWindows), true);

                SplashScreen.Message = "Loading Test Case Plugins ...";
                InstantiateUIElements(types.Where(t => typeof(TestCasesPlugin).IsAssignableFrom(t)).ToArray(), instantiatedTestCasesPluginTypes, typeof(TestCasesPlugin), true);

                if (printLoadTimes)
                {
                    TimeSpan timeTaken = DateTime.Now - beginTime;
                    MessageBox.Show("Plugin Load Time: " + timeTaken.ToString() + "\nLoadPluginTypes: " + Wintellect.Extensibility.PluginManager.loadPluginTypesTimer);
                    AppMessageDialog.Show("Plugin Load Time: " + timeTaken.ToString() + "\nLoadPluginTypes: " + Wintellect.Extensibility.PluginManager.loadPluginTypesTimer, DialogResult.OK, MessageDialogType.Information);
                }
            }
            else 
            {
                SplashScreen.Message = "Loading Test Tree Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(TTDPlugIn) });
                InstantiateUIElements(types, instantiatedTTDPluginTypes, typeof(TTDPlugIn), true);

                SplashScreen.Message = "Loading Parameter View Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(ParamViewPlugIn) });
                InstantiateUIElements(types, instantiatedParamPluginTypes, typeof(ParamViewPlugIn), true);

                SplashScreen.Message = "Loading Test Results Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                           new List<Type>() { typeof(TestResultPlugin) });
                InstantiateUIElements(types, instantiatedTestResultPluginTypes, typeof(TestResultPlugin), true);

                SplashScreen.Message = "Loading Debug Window Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(DebugWindowPlugIn) });
                InstantiateUIElements(types, instantiatedDebugWindowPlugInTypes, typeof(DebugWindowPlugIn), true);

                SplashScreen.Message = "Loading User Collection Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(UserWindows) });
                InstantiateUIElements(types, instantiatedUserWindowPluginTypes, typeof(UserWindows), true);

                SplashScreen.Message = "Loading Test Cases Plugins ...";
                types = Wintellect.Extensibility.PluginManager.LoadPluginTypes(level, PluginCriteria.BaseClass,
                    new List<Type>() { typeof(TestCasesPlugin) });
                InstantiateUIElements(types, instantiatedTestCasesPluginTypes, typeof(TestCasesPlugin), true);

                if (printLoadTimes)
                {
                    TimeSpan timeTaken = DateTime.Now - beginTime;
                    MessageBox.Show("OLDMODE - Plugin Load Time: " + timeTaken.ToString() + "\nLoadPluginTypes: " + Wintellect.Extensibility.PluginManager.loadPluginTypesTimer);
                    AppMessageDialog.Show("Plugin Load Time: " + timeTaken.ToString() + "\nLoadPluginTypes: " + Wintellect.Extensibility.PluginManager.loadPluginTypesTimer, DialogResult.OK, MessageDialogType.Information);
                }
            }
           
		}

		/// <summary>
		/// called after plugins are retreived from the catalog. Updates the plugin specific 
		/// UI menus
		/// </summary>
		/// <param name="providerTypes">Provider types.</param>
		/// <param name="keys">Hashtable key.</param>
		/// <param name="type">Provider type.</param>
		/// <param name="instantiate">create new instance if true.</param>
		private void InstantiateUIElements(Type[] providerTypes, Hashtable keys, Type type, bool instantiate)
		{
			object plugin;
			foreach (Type providerType in providerTypes)
			{
				try
				{
					// The Hashtable records handled types, so calling LoadPlugins again only adds
					// types not seen before. The key is added before creation, so a type whose
					// construction throws is not retried later.
					if (!keys.ContainsKey(providerType))
					{
						keys.Add(providerType, null);
						if (instantiate)
						{
							TraceMessage.WriteAlways(this.ToString(), "Creating instance of type " + providerType.FullName, TraceMessageType.Trace);
							// With instantiate false the Type itself is passed on, and the Update
							// methods' casts then throw. The catch below logs that and moves on to
							// the next type.
							plugin = Wintellect.Extensibility.PluginManager.CreateInstance(providerType);
						}
						else
						{
							plugin = providerType;
						}

						if (type == typeof(TTDPlugIn))
						{
							UpdateTTDWindow(plugin);
						}
						 
						 if (type == typeof(ParamViewPlugIn))
						{
							UpdateParamViewWindow(plugin);
						}
						else if (type == typeof(RALNOZA.QTMInterface.TestResultPlugin))
						{
							UpdateTestResultWindow(plugin);
						}
						else if (type == typeof(RALNOZA.QTMInterface.DebugWindowPlugIn))
						{
							UpdateDebugWindow(plugin);
						}
						else if (type == typeof(RALNOZA.QTMInterface.UserWindows))
						{
							UpdateUserWindow(plugin);
						}
						else if (type == typeof(RALNOZA.QTMInterface.TestCasesPlugin))
						{
							UpdateTestCasesWindow(plugin);
						}
					}
				}
				catch (Exception ex)
				{
					// One failing plugin is logged and skipped without stopping the others.
					TraceMessage.WriteAlways(this.ToString(), "InstantiateUIElements " + ex.ToString(), TraceMessageType.Exception);
				}
			}
		}
        
		private void UpdateTestResultWindow(object parameter)
		{
			TestResultsCollection.AddPlugin(parameter);
            
		}

		private void UpdateTTDWindow(object parameter)
		{
			TTDPlugIn providerObject = (TTDPlugIn)parameter;
			TestTreeWindowCollection.AddTTDPlugIn(providerObject);
		}

		private void UpdateParamViewWindow(object parameter)
		{
			ParamViewPlugIn providerObject = (ParamViewPlugIn)parameter;
			TestTreeWindowCollection.AddParamPlugIn(providerObject);
		}

		private void UpdateTestCasesWindow(object parameter)
		{
            TestCasesPlugin providerObject = (TestCasesPlugin)parameter;
			TestTreeWindowCollection.AddTestCasesPlugIn(providerObject);
		}

		private void UpdateDebugWindow(object parameter)
		{
            DebugWindowPlugIn providerObject = (DebugWindowPlugIn)parameter;
			DebugWindowCollection.AddDebugWindowPlugIn(providerObject);			
		}
		
		private void UpdateUserWindow(object parameter)
		{
            UserWindows providerObject = (UserWindows)parameter;
			UserWindowCollection.AddDebugWindowPlugIn(providerObject);			
		}
		#endregion
		#region "Callback TestResult"
		public void HandleTestResultMsg(object stateInfo)
		{
			TestResultInfo tmpResultData = (TestResultInfo)stateInfo;
			return;
		}
		public void callbackTestResult(int iID, bool bRes, Object objOutParam)
		{
			TestResultInfo tmpResultInfo = new TestResultInfo(iID, bRes, objOutParam);

			// dispatch to the main thread for updating status
			HandleTestResultMsgDelegate tmpResultDataDelegate = new HandleTestResultMsgDelegate(HandleTestResultMsg);

			// Results arriving on worker threads are queued to the UI thread through BeginInvoke.
			// That requires the form's handle to exist already.
			this.BeginInvoke(tmpResultDataDelegate, new Object[] { tmpResultInfo });
		}
        #endregion
        
        #region "Support for debug window"
        /// <summary>
        /// Create additional panel button
        /// at the right most corner of dock pane
        /// </summary>
        /// <param name="parent">ui element parent</param>
        public void AfterCreateChildElements(UIElement parent)
        {
	        // This runs every time the pane's UI elements are rebuilt, so the buttons are added
	        // again on each rebuild rather than kept. Only the pane that hosts
	        // DebugWindowCollection gets them.
	        if (parent is PaneUIElement)
	        {
		        PaneUIElement paneUIElement = parent as PaneUIElement;
		        if (paneUIElement.Pane is DockableControlPane)
		        {
			        DockableControlPane controlPane = paneUIElement.Pane as DockableControlPane;
			        if (controlPane.Control == DebugWindowCollection)
			        {
				        // to retrieve the right side position of the pane.
				        // then will be used to calculate all the buttons' position
				        int rightupPos = paneUIElement.RectInsideBorders.Right;

				        int xPos;    // x axis displacing position
				        int yPos;    // y axis displacing position

				        const int space = 35;
				        const int buttonWidth = LOGOUT_IMAGE;
				        int buttonHeight = paneUIElement.RectInsideBorders.Height 
					        - (paneUIElement.RectInsideBorders.Height - LOGOUT_IMAGE);

				        // starting position
				        xPos = rightupPos - space;
				        // Buttons are placed right to left, 35 pixels apart from the inner right
				        // edge. With a right edge of 500 the "Vertical Split" button starts at x
				        // 465, "Horizontal Split" at 430 and "Tab Group" at 395, each 4 pixels
				        // below the inner top.
				        yPos = paneUIElement.RectInsideBorders.Y + 4; // +4 to give it more space

				        AddDebugCollectionButton(parent, "Vertical Split", null,
					        new Rectangle(xPos, yPos, buttonWidth, buttonHeight));
				        // next button position
				        xPos -= space;
				        AddDebugCollectionButton(parent, "Horizontal Split", null,
					        new Rectangle(xPos, yPos, buttonWidth, buttonHeight));
				        // next button position
				        xPos -= space;
				        AddDebugCollectionButton(parent, "Tab Group", null,
					        new Rectangle(xPos, yPos, buttonWidth, buttonHeight));
			        }

		        }
	        }
        }

        /// <summary>
        /// add customised buttons to tool pane.
        /// </summary>
        /// <param name="parent">ui element type</param>
        /// <param name="buttonText">button text</param>
        /// <param name="backGroundImage">background img</param>
        /// <param name="rectangle">button placement on the ui elemnt</param>
        private void AddDebugCollectionButton(UIElement parent, string buttonText, Image backGroundImage,
	        Rectangle rectangle)
        {
			ButtonUIElement buttonUIElement = new ButtonUIElement(parent);
			buttonUIElement.Appearance = new Infragistics.Win.Appearance();
			buttonUIElement.Appearance.ThemedElementAlpha = Alpha.Transparent;

			if (backGroundImage != null)
			{
				buttonUIElement.Appearance.ImageBackground = backGroundImage;
			}
			buttonUIElement.Text = buttonText;
			// Every button shares one click handler, which tells them apart by their Text.
			buttonUIElement.ElementClick += new UIElementEventHandler(OnDebugWinBtnClick);
			buttonUIElement.Rect = rectangle;
			buttonUIElement.ToolTipItem = new EditorButtonToolTipProvider();
			// Note:This is important. We want to implement tooltips
			parent.ChildElements.Add(buttonUIElement);
        }

        /// <summary>
        /// This methos allows to perform work on a UIElement right before 
        /// the child elements are created. Return false to allow element to create children. 
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public bool BeforeCreateChildElements(UIElement parent)
        {
	        // Returning false lets the default child elements be created first, so
	        // AfterCreateChildElements can append the extra buttons after them.
	        return false;
        }

        /// <summary>
        /// buttons in "Debug Window"
        /// event handler
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e"></param>
        private void OnDebugWinBtnClick(object sender, UIElementEventArgs e)
        {
	        // if button objects were clicked
	        if (e.Element is ButtonUIElement)
	        {
		        ButtonUIElement clickedBtnElement = e.Element as ButtonUIElement;
		        // The button text doubles as the command key, so a label here must match the text
		        // passed to AddDebugCollectionButton exactly. Unknown text falls through and does
		        // nothing.
		        switch (clickedBtnElement.Text)
		        {
			        case "Tab Group":
				        DebugWindowCollection.ChangeDebugWindowStyle(ChildPaneStyle.TabGroup);
				        break;
			        case "Horizontal Split":
						DebugWindowCollection.ChangeDebugWindowStyle(ChildPaneStyle.HorizontalSplit);
				        break;
			        case "Vertical Split":
				        DebugWindowCollection.ChangeDebugWindowStyle(ChildPaneStyle.VerticalSplit);
				        break;
			        case "Sliding Group":
				        DebugWindowCollection.ChangeDebugWindowStyle(ChildPaneStyle.SlidingGroup);
				        break;
		        }
	        }
        }
        #endregion

		#region Support for Associated Tabbed Windows

		private void ultraTabbedMdiManager1_InitializeContextMenu(object sender, MdiTabContextMenuEventArgs e)
		{
			TraceMessage.Write(this.ToString(), "ultraTabbedMdiManager1_InitializeContextMenu",  TraceMessageType.Trace);

			try
			{
				// The context menu is suppressed when there is exactly one tab in one group.
				if (ultraTabbedMdiManager1.TabGroups.Count == 1 && ultraTabbedMdiManager1.TabGroups[0].Tabs.Count == 1)
				{
					// cancel context menu
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "ultraTabbedMdiManager1_InitializeContextMenu " + ex.Message, TraceMessageType.Exception);
			}
		}

		private void ultraTabbedMdiManager1_TabClosing(object sender, CancelableMdiTabEventArgs e)
		{
			// Closing an MDI tab from the tab UI is always cancelled, so tabbed windows stay open.
			e.Cancel = true;
		}


		#endregion

		#region Menu Handling

		// Make the menu handling inside this form to grab the focus first
		// so that the handling will be within this context of this form
		private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (e.Tool is StateButtonTool)
			{
				// The checked state of a state button is stored before MenuMessage runs, so the
				// menu handling can read the new state.
				checkState = ((StateButtonTool)e.Tool).Checked;
			}
			MenuMessage(e.Tool.Key);	
		}

		//Handling handle menu event from Test Tree Window
		private void TestTreeWindowCollection_OnTTDPluginMenu(object sender, PluginMenuEventsArgs e)
		{
			// Menu keys from the test tree go through the same MenuMessage path as toolbar clicks.
			MenuMessage(e.Key);
		}

		#endregion
	}
}
