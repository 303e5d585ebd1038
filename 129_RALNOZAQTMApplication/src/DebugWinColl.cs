/*
 * Hosts a set of dockable debug output windows inside an Infragistics UltraDockManager and routes
 * messages to them. Callers use the On... methods, which filter and package a message and post it
 * with BeginInvoke to a matching Handle... method that runs on the control's UI thread. Those
 * methods fan the message out to the plugin windows held in winCollection, keyed by caption, and
 * create a plain text or grid window the first time a new name appears. Each window's placement
 * comes from a DockConfig entry in a static list, which is loaded at construction from
 * DebugDocking.config or an embedded default and written back on Exit. ShowDebugLayout merges
 * every pane into the first dock area and maximizes it, and HideDebugLayout rebuilds the saved
 * arrangement. The static maximized flag ties both of these to the custom button drawn on each
 * pane.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.GlobalVariableManager;


namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Implements IUIElementCreationFilter so the dock manager calls back into this control while
	/// building pane elements, which lets it add a maximize/restore button to each pane.
	/// </summary>
	public class DebugWinColl : System.Windows.Forms.UserControl, Infragistics.Win.IUIElementCreationFilter
	{
		#region Variables used for Dock windows management
		/// <summary>
		/// Bare file name; the read and write methods combine it with the executable's directory
		/// and the configured config directory.
		/// </summary>
		private const string DEBUG_DOCKING_FNAME		= "DebugDocking.config";
		public const string MAXIMIZE					= "Maximize";
		public const string RESTORE						= "Restore";
        /// <summary>
        /// Static, so every instance and the nested tooltip provider see the same layout state;
        /// ShowDebugLayout sets it to true and HideDebugLayout sets it to false.
        /// </summary>
        private static bool maximized                   = false;
        /// <summary>
        /// Static store of per-window docking settings, matched by WindowName; entries are updated
        /// in place rather than duplicated.
        /// </summary>
        private static List<DockConfig> dockedWindowCollection = new List<DockConfig>();
        public const string TAB_GROUP                   = "Tab Group";
        public const string HORIZ_SPLIT                 = "Horizontal Split";
        public const string VERT_SPLIT                  = "Vertical Split";
        public const string SLIDING_GROUP               = "Sliding Group";

        public bool IsDebugWindowsMaximized
        {
            get { return maximized; }
        }

        public static List<DockConfig> DockedWindowCollection
        {
            get { return dockedWindowCollection; }
            // Merges instead of replacing: each incoming entry goes through AddToCollection, so
            // existing names are overwritten field by field and new names are appended. A null or
            // empty list leaves the collection unchanged.
            set
            {
                if (value != null && value.Count > 0)
                {
                    foreach (DockConfig dConfig in value)
                    {
                        AddToCollection(dConfig);
                    }
                }
            }
        }

        #endregion

		#region Declarations
		/// <summary>
		/// Maps a window name or plugin caption to its window object; the Hashtable rejects a
		/// second entry with the same key.
		/// </summary>
		private System.Collections.Hashtable winCollection	= new System.Collections.Hashtable();
		private HandleCreateWinDelegate del;
		private HandlePrintWinDelegate printDel;
		private HandleGenericMessageDelegate genericMsgDel;
		private HandleGenericParamMessageDelegate genericParamMsgDel;
		private HandleCustomMessageDelegate customMsgDel;
		private HandleTPL2WinDelegate tpl2Del;
		private HandleHTMLWinDelegate htmlDel;
		private HandleClearDebugMsgDelegate clearDelegate;
		private HandleSaveDebugMsgDelegate saveDelegate;
		private HandleClearAllDebugMsgDelegate clearAllDelegate;
		private HandleSaveAllDebugMsgDelegate saveAllDelegate;
		private WSpaceConfig wsc;
		/// <summary>
		/// Messages for this window name are shown whenever ShowDebugMessages is on, even if
		/// logging for the current test is off.
		/// </summary>
		private string TEMP_DEBUG_WINDOW = "Temp";
		#endregion

		// QSPR 4.0 Stuffs
		#region "Event handling"
		// Used to inform the debug window when debug information window is created.
		public delegate void CreatedNewWindowEventHandler(object sender, EventArgs e);
		// Used to inform the debug window when debug information disappears.
		public delegate void CreatingNewWindowEventHandler(object sender, EventArgs e);
		// Used to inform DebugwinColl to perform maximization of debug information window.
		public delegate void DebugCollDelegate(object sender, PluginMenuEventsArgs e);
		public delegate void HandleClearAllDebugMsgDelegate();
		public delegate void HandleClearDebugMsgDelegate(string windowName);
		public delegate void HandleCreateWinDelegate(object stateInfo);
		public delegate void HandleCustomMessageDelegate(object customData, string pluginNames);
		public delegate void HandleGenericMessageDelegate(string messageType, GenericTestData data, string pluginNames);
		public delegate void HandleGenericParamMessageDelegate(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit, string pluginNames);
		public delegate void HandleHTMLWinDelegate(string windowName, HTMLCommand command, string info);
		public delegate void HandlePrintWinDelegate(object stateInfo);
		public delegate void HandleSaveAllDebugMsgDelegate(bool appendText);
		public delegate void HandleSaveDebugMsgDelegate(string windowName, bool appendText);
		public delegate void HandleTPL2WinDelegate(string windowName, Tpl2Command command, Tpl2Info info);
		public event CreatingNewWindowEventHandler CreatingNewWindowEvent = null;
		public event CreatedNewWindowEventHandler CreatedNewWindowEvent = null;
		public event DebugCollDelegate OnDebugCollEvent = null;
		#endregion

		#region UI Elements
		private System.ComponentModel.IContainer components;
		public UltraDockManager DockManager;
		private UnpinnedTabArea _DebugWinCollUnpinnedTabAreaLeft;
		private UnpinnedTabArea _DebugWinCollUnpinnedTabAreaRight;
		private UnpinnedTabArea _DebugWinCollUnpinnedTabAreaTop;
		private UnpinnedTabArea _DebugWinCollUnpinnedTabAreaBottom;
		private AutoHideControl _DebugWinCollAutoHideControl;
        private System.Windows.Forms.ImageList imageList1;
        #endregion UI Elements

        #region Constructor
        /// <summary>
        /// ReadDockConfigFile runs before any window exists, so the saved placements are already in
        /// the static list when the first window is created. Because the list is static, building a
        /// second instance merges the file into it again.
        /// </summary>
        public DebugWinColl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ReadDockConfigFile();

            // QSPR 4.0 stuffs
            QSecurity.UserAccessLevelChanged +=new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);

            // new ultraDockManager has backward compatible problem when XPVistaStyle is used.
			//CreationFilter property has to be set for properly working docking management in UltraDockManager
			this.DockManager.CreationFilter = this;
		}

        #region QSPR 4.0 stuffs
        /// <summary>
        /// Operator switches the dock manager to the Office2003 window style and Engineer switches
        /// it to VisualStudio2005; any other access level keeps the current style. Exceptions are
        /// discarded so a style change can never break the security event.
        /// </summary>
        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                switch (e.UserAccessLevel)
                {
                    case AccessLevel.Operator:
                        DockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
                        break;
                    case AccessLevel.Engineer:
                        DockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
                        break;
                }
            }
            catch
            {}
        }
        #endregion

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Initialize UI
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugWinColl));
			this.DockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._DebugWinCollUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._DebugWinCollUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._DebugWinCollUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._DebugWinCollUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._DebugWinCollAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).BeginInit();
			this.SuspendLayout();
			// 
			// DockManager
			// 
			this.DockManager.AutoHideDelay = 300;
			this.DockManager.CompressUnpinnedTabs = false;
			this.DockManager.DefaultGroupSettings.PinButtonBehavior = Infragistics.Win.UltraWinDock.PinButtonBehavior.PinTabGroup;
			this.DockManager.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			this.DockManager.DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.DockManager.DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.DockManager.DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.DockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.DockManager.DefaultPaneSettings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			this.DockManager.HostControl = this;
			this.DockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
			this.DockManager.ShowDisabledButtons = false;
			this.DockManager.ShowMaximizeButton = true;
			this.DockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
			// 
			// _DebugWinCollUnpinnedTabAreaLeft
			// 
			this._DebugWinCollUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._DebugWinCollUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this._DebugWinCollUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
			this._DebugWinCollUnpinnedTabAreaLeft.Name = "_DebugWinCollUnpinnedTabAreaLeft";
			this._DebugWinCollUnpinnedTabAreaLeft.Owner = this.DockManager;
			this._DebugWinCollUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 392);
			this._DebugWinCollUnpinnedTabAreaLeft.TabIndex = 0;
			// 
			// _DebugWinCollUnpinnedTabAreaRight
			// 
			this._DebugWinCollUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._DebugWinCollUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this._DebugWinCollUnpinnedTabAreaRight.Location = new System.Drawing.Point(560, 0);
			this._DebugWinCollUnpinnedTabAreaRight.Name = "_DebugWinCollUnpinnedTabAreaRight";
			this._DebugWinCollUnpinnedTabAreaRight.Owner = this.DockManager;
			this._DebugWinCollUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 392);
			this._DebugWinCollUnpinnedTabAreaRight.TabIndex = 1;
			// 
			// _DebugWinCollUnpinnedTabAreaTop
			// 
			this._DebugWinCollUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._DebugWinCollUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this._DebugWinCollUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
			this._DebugWinCollUnpinnedTabAreaTop.Name = "_DebugWinCollUnpinnedTabAreaTop";
			this._DebugWinCollUnpinnedTabAreaTop.Owner = this.DockManager;
			this._DebugWinCollUnpinnedTabAreaTop.Size = new System.Drawing.Size(560, 0);
			this._DebugWinCollUnpinnedTabAreaTop.TabIndex = 2;
			// 
			// _DebugWinCollUnpinnedTabAreaBottom
			// 
			this._DebugWinCollUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._DebugWinCollUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this._DebugWinCollUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 392);
			this._DebugWinCollUnpinnedTabAreaBottom.Name = "_DebugWinCollUnpinnedTabAreaBottom";
			this._DebugWinCollUnpinnedTabAreaBottom.Owner = this.DockManager;
			this._DebugWinCollUnpinnedTabAreaBottom.Size = new System.Drawing.Size(560, 0);
			this._DebugWinCollUnpinnedTabAreaBottom.TabIndex = 3;
			// 
			// _DebugWinCollAutoHideControl
			// 
			this._DebugWinCollAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this._DebugWinCollAutoHideControl.Location = new System.Drawing.Point(0, 0);
			this._DebugWinCollAutoHideControl.Name = "_DebugWinCollAutoHideControl";
			this._DebugWinCollAutoHideControl.Owner = this.DockManager;
			this._DebugWinCollAutoHideControl.Size = new System.Drawing.Size(0, 0);
			this._DebugWinCollAutoHideControl.TabIndex = 4;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Maximize.bmp");
			this.imageList1.Images.SetKeyName(1, "restore.bmp");
            // 
            // DebugWinColl
            // 
            this.AutoScroll = true;
			this.Controls.Add(this._DebugWinCollAutoHideControl);
			this.Controls.Add(this._DebugWinCollUnpinnedTabAreaTop);
			this.Controls.Add(this._DebugWinCollUnpinnedTabAreaBottom);
			this.Controls.Add(this._DebugWinCollUnpinnedTabAreaLeft);
			this.Controls.Add(this._DebugWinCollUnpinnedTabAreaRight);
			this.Name = "DebugWinColl";
			this.Size = new System.Drawing.Size(560, 392);
			this.Load += new System.EventHandler(this.DebugWinColl_Load);
			this.HandleCreated += new System.EventHandler(this.DebugWinColl_HandleCreated);
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Turns off slide animation for unpinned panes; the auto-hide delay is reset to the same
		/// value the designer assigns.
		/// </summary>
		private void DisableSlidingWindows()
		{
			// SQTM 11106, 11108
			DockManager.AnimationEnabled = false;
			DockManager.AutoHideDelay = 300;
		}

        /// <summary>
        /// Builds every delegate that the On... entry points pass to BeginInvoke, so those entry
        /// points depend on Load having run first.
        /// </summary>
        private void DebugWinColl_Load(object sender, System.EventArgs e)
		{
            this.del = new HandleCreateWinDelegate(this.HandleDebugMsg);
            this.printDel = new HandlePrintWinDelegate(this.HandlePrintMsg);
			this.genericMsgDel = new HandleGenericMessageDelegate(this.HandleGenericMsg);
			this.genericParamMsgDel = new HandleGenericParamMessageDelegate(this.HandleGenericParamMsg);
			this.customMsgDel = new HandleCustomMessageDelegate(this.HandleCustomMsg);
			this.tpl2Del = new HandleTPL2WinDelegate(this.HandleTPL2Msg);
			this.htmlDel = new HandleHTMLWinDelegate(this.HandleHTMLMsg);
			this.clearDelegate = new HandleClearDebugMsgDelegate(this.HandleClearDebugMsg);
			this.saveDelegate  = new HandleSaveDebugMsgDelegate(this.HandleSaveDebugMsg);
			this.clearAllDelegate = new HandleClearAllDebugMsgDelegate(this.HandleClearAllDebugMsg);
			this.saveAllDelegate  = new HandleSaveAllDebugMsgDelegate(this.HandleSaveAllDebugMsg);
			// SQTM 11106, 11108
			// after loading the window, disable animation.
			DisableSlidingWindows();
		}

        /// <summary>
        /// Writes only diagnostics about the thread that created the handle (id, apartment state,
        /// stack) to the thread-issue log; a failure while logging is logged as well.
        /// </summary>
        private void DebugWinColl_HandleCreated(object sender, System.EventArgs e)
        {
            try
            {
                QTMUtility.WriteLogMsg("In DebugWinColl_HandleCreated event", QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current Thread ID: " + Thread.CurrentThread.ManagedThreadId, QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current Thread aparment state: " + Thread.CurrentThread.GetApartmentState().ToString(), QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current stackTrace: " + Environment.StackTrace, QTMUtility.IssueType.ThreadIssue);
            }
            catch (Exception ex)
            {
                QTMUtility.WriteLogMsg("Exception in DebugWinColl_HandleCreated event, Error:" + ex.Message, QTMUtility.IssueType.ThreadIssue);
            }
        }

        #endregion

        #region Print friendly interface routines
        /// <summary>
        /// Runs the same gate as OnTextOut: either logging is enabled for the current test details,
        /// or the target is the Temp window and ShowDebugMessages is on. Unlike OnTextOut it
        /// applies no trace-level filter; the header data is packed into a PrintMsgInfo and handled
        /// later by HandlePrintMsg.
        /// </summary>
        public void OnPrintMessage(string strWindowName, PrintMsgOptions IsHeader, string[] Headers)
		{
			Object tmpData;
			GlobalVariableManager.QTMGlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out tmpData);

			// && binds tighter than ||, so this reads as (details present and LoggingEnabled) or
			// (Temp window and ShowDebugMessages).
			if(tmpData != null && ((MsgData)tmpData).LoggingEnabled || strWindowName == TEMP_DEBUG_WINDOW && QTM.WConfig.ShowDebugMessages)
			{
				PrintMsgInfo msg = new PrintMsgInfo(strWindowName, Headers, IsHeader);
				this.BeginInvoke(this.printDel, new object[] {msg});
			}
		}
		#endregion Print friendly interface routines

		#region TpsWizard2 interface routines
		/// <summary>
		/// This and the following entry points return at once; the real work runs later on the UI
		/// thread, in posting order, through the delegates built in Load.
		/// </summary>
		public void OnGenericMessage(string messageType, GenericTestData data, string pluginNames)
		{
			this.BeginInvoke(this.genericMsgDel, new object[] {messageType, data, pluginNames});
		}

		public void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit, string pluginNames)
		{
			this.BeginInvoke(this.genericParamMsgDel, new object[] {messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames});
		}

		public void OnCustomMessage(object messageData, string pluginNames)
		{
			this.BeginInvoke(this.customMsgDel, new object[] {messageData, pluginNames});
		}


		public void OnTPL2WindowMessage(string windowName, Tpl2Command command, Tpl2Info info)
		{
			this.BeginInvoke(this.tpl2Del, new object[] {windowName, command, info});
		}

		public void OnHTMLWindowMessage(string windowName, HTMLCommand command, string info)
		{
			this.BeginInvoke(this.htmlDel, new object[] {windowName, command, info});
		}

		public void OnClearMessage(string strWindowName)
		{
			this.BeginInvoke(this.clearDelegate, new object[] {strWindowName});
		}

		public void OnSaveMessage(string strWindowName, bool appendText)
		{
			this.BeginInvoke(this.saveDelegate, new object[] {strWindowName, appendText});
		}

		public void OnClearAllMessage()
		{
			this.BeginInvoke(this.clearAllDelegate, new object[]{});
		}

		public void OnSaveAllMessages(bool appendText)
		{
			this.BeginInvoke(this.saveAllDelegate, new object[] {appendText});
		}

		/// <summary>
		/// Checks the logging gate, then the trace level, optionally appends a level suffix and a
		/// CRLF, and posts a DebugInfo to HandleDebugMsg.
		/// </summary>
		public void OnTextOut(string strWindowName, string strWindowText, System.Diagnostics.TraceLevel traceLevel, bool NoEndOfLine)
		{
			Object tmpData;
			GlobalVariableManager.QTMGlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out tmpData);
			if(tmpData != null && ((MsgData)tmpData).LoggingEnabled || strWindowName == TEMP_DEBUG_WINDOW && QTM.WConfig.ShowDebugMessages)
			{
				// TraceLevel runs Off=0 through Verbose=4, so a message passes only if its level
				// is at or below the configured one. Example: with the configuration at Warning
				// (2), an Info message (3) is dropped and an Error message (1) is kept. Off on
				// either side drops the message.
				if ((traceLevel <= QTM.WConfig.DebugTraceLevel) && (QTM.WConfig.DebugTraceLevel != System.Diagnostics.TraceLevel.Off) && (traceLevel != System.Diagnostics.TraceLevel.Off) )
				{
					// Should we append trace level in the windows name.
					if(QTM.WConfig.SeperateTraceLevelWindows)
					{
						// With separate windows on, each level gets its own window; for example
						// "Build" at Error becomes "Build - Error", which HandleDebugMsg then
						// creates as a window of its own.
						switch(traceLevel)
						{
							case System.Diagnostics.TraceLevel.Error:
							{
								strWindowName += " - Error";
								break;
							}
							case System.Diagnostics.TraceLevel.Warning:
							{
								strWindowName += " - Warning";
								break;
							}
							case System.Diagnostics.TraceLevel.Info:
							{
								strWindowName += " - Info";
								break;
							}
							default:
							{
								// Don't duplicate windows with Verbose.
								break;
							}
						}
					}
					// Should we print line feed at the end of the text.
					if(!NoEndOfLine)
					{
					   // NoEndOfLine lets callers build up one line across several calls.
					   strWindowText += "\r\n";
					}
					DebugInfo debugInfo = new DebugInfo(strWindowName, strWindowText, traceLevel);
					this.BeginInvoke(this.del, new object[] {debugInfo});
				}
			}
		}
		#endregion TpsWizard2 interface routines


        #region "Private methods"

        /// <summary>
        /// Linear search by exact WindowName; returns the first matching index, or -1 when the name
        /// is absent.
        /// </summary>
        private static int GetDebugWindowIndex(string windowName)
        {
            for (int i = 0; i < dockedWindowCollection.Count; i++)
            {
                DockConfig dConfig = dockedWindowCollection[i];
                if (dConfig.WindowName == windowName)
                    return i;
            }
            return -1;
        }

        public void ClearDebugWinCollection()
        {
           try
            {
                lock (this)
                {
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message starts with the
                // method name, so the original stack trace is not kept.
                throw new Exception("ClearDebugWinCollection failed, " + ex.Message);
            }
        }

        /// <summary>
        /// Registers an externally supplied plugin under its caption, records the caption in the
        /// global plugin list, docks it, and then pushes the cached workspace configuration to it.
        /// A duplicate caption makes the Hashtable throw before the global list is touched, and the
        /// error is shown in a dialog.
        /// </summary>
        public void AddDebugWindowPlugIn(DebugWindowPlugIn dWin)
		{
			try
			{
                //Suspend layout update until : after the font and size styles are set to debug windows
                this.SuspendLayout();

                winCollection.Add(dWin.Caption, dWin);
                GlobalStatus.PluginList.Add(dWin.Caption);

                CreateWindow(dWin);
				dWin.OnConfigInfo(wsc);
                this.ResumeLayout();
            }
			catch(Exception ex)
			{
                AppMessageDialog.Show(ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
		}


		/// <summary>
		/// Caches the configuration so windows created later (HandleDebugMsg, HandlePrintMsg,
		/// AddDebugWindowPlugIn) receive it too. A plugin that throws is skipped, so the remaining
		/// plugins still get the update.
		/// </summary>
		public void OnConfigInfo(WSpaceConfig wsc)
		{
			// Cache the configuration.
			this.wsc = wsc;
			foreach(DebugWindowPlugIn dWin in winCollection.Values)
			{
				try
				{
					dWin.OnConfigInfo(wsc);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// A missing file produces one warning dialog and nothing else; otherwise every plugin
		/// window is asked to open the file, and the first exception stops the loop and is traced.
		/// </summary>
		public void OpenFile(string fileName)
		{
			try
			{
				if(!File.Exists(fileName))
				{
					AppMessageDialog.Show("File could not be found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Warning);
					return;
				}
				try
				{
					foreach(object obj in winCollection.Values)
					{
						if(obj is DebugWindowPlugIn)
						{
							DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
							dWin.OpenFile(fileName);
						}
					}
				}
				catch(Exception ex)
				{
					TraceMessage.Write(this.ToString(), "OpenFile " + ex.Message, TraceMessageType.Exception);
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "Open file for DebugWinColl failed, " + ex.Message , TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Every plugin gets the whole queue first. Then, if windows are configured to be created
		/// on loading, the first StartPass2Msg in the queue creates each window named in the comma
		/// list, and later StartPass2Msg entries in the same queue are ignored.
		/// </summary>
		public void OnMsg(ArrayList messageQueue)
        {
            TraceMessage.Write(this.ToString(), "OnMsg", TraceMessageType.Trace);
			try
			{
				foreach(object obj in winCollection.Values)
				{
					if(obj is DebugWindowPlugIn)
					{
						DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
						dWin.OnMsg(messageQueue);
					}
				}

				if(QTM.WConfig.CreateDebugWindowsOnLoading && !string.IsNullOrEmpty(QTM.WConfig.ListofDebugWinNames))
				{
					foreach(MsgData msgData in messageQueue)
					{
						if(msgData.msgType == TestMsgType.StartPass2Msg)
						{
							string[] tmpNamesList = QTM.WConfig.ListofDebugWinNames.Split(',');
							foreach(string debugWinName in tmpNamesList)
							{
								// An empty Verbose message creates the named window without adding
								// any visible text.
								HandleDebugMsg(new DebugInfo(debugWinName, "", TraceLevel.Verbose));
							}
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message, TraceMessageType.Exception);
			}
        }

		/// <summary>
		/// Looks up a grid window by name and creates and docks it on first use. The window is
		/// added to winCollection before configuration so that later messages find it, and the
		/// Creating/Created events bracket the docking so listeners can size around it.
		/// </summary>
		public void HandlePrintMsg(object stateInfo)
		{
			PrintMsgInfo printInfo = (PrintMsgInfo)stateInfo;
			try
			{
				DebugGridWindow dWin = (DebugGridWindow)winCollection[printInfo.strWindowName];
				if(dWin == null)
				{
                    //Suspend layout update until : after the font and size styles are set to debug windows
                    this.SuspendLayout();

					dWin = new DebugGridWindow();
                    dWin.WindowName = printInfo.strWindowName;
                    winCollection.Add(printInfo.strWindowName, dWin);
                    dWin.OnConfigInfo(wsc);

					//1. calculate all the docked window sizes
					//2. set the size of the debug windows accordingly.
					OnCreatingNewWindow();
					// Grid windows go through CreateDebugGridWindow, which leaves maximize and
					// floating at the pane defaults and does not auto-resize afterwards.
					CreateDebugGridWindow(dWin);
					OnCreatedNewWindow();

                    //Resume layout update
					this.ResumeLayout();
				}
				dWin.OnTextOut(printInfo.strWindowName, printInfo.IsHeaders, printInfo.Msgs);
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandlePrintMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// A null or empty list selects every plugin window; otherwise it selects each plugin whose
		/// caption equals one of the comma-separated tokens. Tokens are compared exactly, so in "A,
		/// B" the second token is " B" with its leading space. A plugin named twice in the list is
		/// added twice.
		/// </summary>
		private ArrayList GetPluginRecipients(string pluginNames)
		{
			ArrayList tmpPluginList = new ArrayList();
			try
			{
				// Result string to tokens.
				string[] tmpRecepients = null;
				if(!string.IsNullOrEmpty(pluginNames))
				{
					tmpRecepients = pluginNames.Split(',');
				}

				foreach(object obj in winCollection.Values)
				{
					if(obj is DebugWindowPlugIn)
					{
						try
						{
							DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;

							if(tmpRecepients != null && tmpRecepients.Length > 0)
							{
								foreach(string tmpWinName in tmpRecepients)
								{
									if(dWin.Caption == tmpWinName)
									{
										tmpPluginList.Add(dWin);
									}
								}
							}
							else
							{
								tmpPluginList.Add(dWin);
							}
						}
						catch(Exception ex)
						{
							TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, TraceMessageType.Trace);
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, TraceMessageType.Exception);
			}
			return tmpPluginList;
		}

		/// <summary>
		/// Delivers to the recipients chosen by GetPluginRecipients; the first plugin that throws
		/// ends delivery for the rest, and the error is traced.
		/// </summary>
		public void HandleGenericMsg(string messageType, GenericTestData data, string pluginNames)
		{
			try
			{
				// Send the message to the requested plugins only
				ArrayList plugins = GetPluginRecipients(pluginNames);
				foreach(object obj in plugins)
				{
					if(obj is DebugWindowPlugIn)
					{
						DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
						dWin.OnGenericMessage(messageType, data);
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleGenericMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void HandleGenericParamMsg(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit, string pluginNames)
		{
			try
			{
				// Send the message to the requested plugins only
				ArrayList plugins = GetPluginRecipients(pluginNames);
				foreach(object obj in plugins)
				{
					if(obj is DebugWindowPlugIn)
					{
						DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
						dWin.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit);
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleGenericParamMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void HandleCustomMsg(object customData, string pluginNames)
		{
			try
			{
				// Send the message to the requested plugins only
				ArrayList plugins = GetPluginRecipients(pluginNames);
				foreach(object obj in plugins)
				{
					if(obj is DebugWindowPlugIn)
					{
						DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
						dWin.OnCustomMessage(customData);
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleCustomMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Unlike the generic messages, TPL2 commands go to every plugin window along with the
		/// target window name. Each plugin is wrapped in its own try, so one failure does not stop
		/// delivery to the others.
		/// </summary>
		public void HandleTPL2Msg(string windowName, Tpl2Command command, Tpl2Info commandInfo)
		{
			try
			{
				foreach(object obj in winCollection.Values)
				{
					if(obj is DebugWindowPlugIn)
					{
						try
						{
							DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
							dWin.OnTpl2Message(windowName, command, commandInfo);
						}
						catch(Exception ex)
						{
							TraceMessage.Write(this.ToString(), "HandleTPL2Msg " + ex.Message, TraceMessageType.Trace);
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleTPL2Msg " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void HandleHTMLMsg(string windowName, HTMLCommand command, string commandInfo)
		{
			try
			{
				foreach(object obj in winCollection.Values)
				{
					if(obj is DebugWindowPlugIn)
					{
						try
						{
							DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
							dWin.OnHTMLMessage(windowName, command, commandInfo);
						}
						catch(Exception ex)
						{
							TraceMessage.Write(this.ToString(), "HandleHTMLMsg " + ex.Message, TraceMessageType.Trace);
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleHTMLMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Works in two steps. Every plugin window sees the text through DebugText, each in its own
		/// try. Then the named text window receives it, and is created, configured, docked and
		/// bracketed by the Creating/Created events if this is the first message for that name.
		/// </summary>
		public void HandleDebugMsg(object stateInfo)
		{
			DebugInfo debugInfo = (DebugInfo)stateInfo;
			try
			{
				foreach(object obj in winCollection.Values)
				{
					if(obj is DebugWindowPlugIn)
					{
						try
						{
							DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
							dWin.DebugText(debugInfo.strWindowName, debugInfo.strWindowText);
						}
						catch(Exception ex)
						{
							TraceMessage.Write(this.ToString(), "HandleDebugMsg " + ex.Message, TraceMessageType.Trace);
						}
					}
				}
				{
					DebugWin dWin = (DebugWin)winCollection[debugInfo.strWindowName];
					if(dWin == null)
					{
						//Suspend layout update until : after the font and size styles are set to debug windows
						this.SuspendLayout();

						dWin = new DebugWin(QTM.WConfig);

						// a debug window tries to copy base windows font size, style. So window name has to be filled before creation
						dWin.WindowName = debugInfo.strWindowName;
						winCollection.Add(debugInfo.strWindowName, dWin);

						dWin.OnConfigInfo(wsc);

						//1. calculate all the docked window sizes
						//2. set the size of the debug windows accordingly.
						OnCreatingNewWindow();
						CreateWindow(dWin);
						OnCreatedNewWindow();

						//Resume layout update
						this.ResumeLayout();
					}
					dWin.OnTextOut(debugInfo.strWindowName, debugInfo.strWindowText);
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Raised just before a newly created window is docked.
		/// </summary>
		protected void OnCreatingNewWindow()
		{
			if( CreatingNewWindowEvent != null )
				CreatingNewWindowEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised right after docking, which lets subscribers resize the layout.
		/// </summary>
		protected void OnCreatedNewWindow()
		{
			if( CreatedNewWindowEvent != null )
				CreatedNewWindowEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sends the same menu command the Clear menu uses, but only to the named window; an
		/// unknown name does nothing.
		/// </summary>
		public void HandleClearDebugMsg(string windowName)
		{
			try
			{
				DebugWindowPlugIn dWin = (DebugWindowPlugIn)winCollection[windowName];
				if(dWin != null)
				{
					dWin.MenuMessages("Clear Debug Windows");
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleClearDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// AppendText is set before the save command so the window can decide whether to append to
		/// or overwrite its output.
		/// </summary>
		public void HandleSaveDebugMsg(string windowName, bool appendText)
		{
			try
			{
				DebugWindowPlugIn dWin = (DebugWindowPlugIn)winCollection[windowName];
				if(dWin != null)
				{
					dWin.AppendText = appendText;
					dWin.MenuMessages("Save Debug Windows");
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleSaveDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Reuses the menu path, so every window receives the "Clear Debug Windows" command.
		/// </summary>
		public void HandleClearAllDebugMsg()
		{
			try
			{
				this.HandleToolsClick("Clear Debug Windows");
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleClearAllDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		public void HandleSaveAllDebugMsg(bool appendText)
		{
			try
			{
				// Each value is cast to DebugWindowPlugIn inside its own try, so an entry that
				// cannot be cast or saved is logged and the loop continues.
				foreach(object obj in winCollection.Values)
				{
					try
					{
						DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;

						dWin.AppendText = appendText;
						dWin.MenuMessages("Save Debug Windows");
					}
					catch (Exception ex)
					{
						TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message, TraceMessageType.Exception);
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "HandleSaveAllDebugMsg " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Passes the menu text to every window, logging any that throw, and then runs the layout
		/// actions tied to that menu text. Menu texts other than Exit, Save, New and Open only
		/// reach the windows.
		/// </summary>
		public void HandleToolsClick(string menu)
		{
			foreach(object obj in winCollection.Values)
			{
				try
				{
					DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
					dWin.MenuMessages(menu);
				}
				catch (Exception ex)
				{
					TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message, TraceMessageType.Exception);
				}
			}
			// Memorize the style, docked location data when exiting the application.
			switch(menu)
			{
				case "Exit":
				{
					// Docking state is written to disk before DockManager is dropped, since
					// GetDockedWinCollection reads pane positions from it. Any later call that
					// uses DockManager needs a new manager.
					SaveDockingConfiguration();
					DockManager = null;
					break;
				}
				case "Save":
				{
					// Save refreshes the in-memory docking list only; the file is written on Exit.
					GetDockedWinCollection();
					break;
				}
				case "New":
				case "Open":
				{
					// Windows in the configured list are created again, with empty text, whenever
					// a workspace is created or opened.
					ClearDebugWinCollection();
					// Should we create the debug windows?
					if(QTM.WConfig.CreateDebugWindowsOnLoading && !string.IsNullOrEmpty(QTM.WConfig.ListofDebugWinNames))
					{
						string[] tmpNamesList = QTM.WConfig.ListofDebugWinNames.Split(',');
						foreach(string debugWinName in tmpNamesList)
						{
							HandleDebugMsg(new DebugInfo(debugWinName, "", TraceLevel.Verbose));
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Captures the live layout and then writes it to disk; failures in either step are traced
		/// rather than thrown.
		/// </summary>
		private void SaveDockingConfiguration()
		{
			try
			{
				// Build collection.
				GetDockedWinCollection();

				// Write into file.
				WriteDockConfigFile();
			}
			catch(Exception ex)
			{
				TraceMessage.Write(this.ToString(), "SaveDockingConfiguration " + ex.Message, TraceMessageType.Exception);
			}
		}
		#endregion 

		/// <summary>
		/// Takes a snapshot of every window's pane: its size, pin state, dock area size, location,
		/// child style, and the captions of the other panes in the same dock area. That last list
		/// is what GetDockArea later uses to put a window back beside its former neighbours.
		/// </summary>
		private void GetDockedWinCollection()
		{
			// Retrieve each window and store it.
			foreach(DebugWindowPlugIn win in winCollection.Values)
			{
				DockableControlPane dPane = DockManager.PaneFromControl(win);
				DockConfig dConfig = new DockConfig();
				dConfig.WindowName = dPane.Text;
				dConfig.PaneSize = dPane.Size;
				dConfig.Pinned = dPane.Pinned;
				dConfig.DockAreaSize = dPane.DockAreaPane.Size;
				dConfig.DockLocation = dPane.DockAreaPane.DockedLocation;
				dConfig.ChildPaneStyle = dPane.DockAreaPane.Panes.Group.ChildPaneStyle;
				dConfig.FloatingLocation = dPane.DockAreaPane.FloatingLocation;
				// Store all the group members also.
				foreach(DockableControlPane groupMemb in dPane.DockAreaPane.Panes)
				{
					if(groupMemb.Text != dPane.Text)
					{
						dConfig.GroupName.Add(groupMemb.Text);
					}
				}
				// Add the config to collection.
				AddToCollection(dConfig);
			}
		}

		/// <summary>
		/// Upserts by WindowName. Copy assigns the incoming GroupName list by reference, so the
		/// stored entry and the argument share the same ArrayList after an update.
		/// </summary>
		private static void AddToCollection(DockConfig dConfig)
		{
			try
			{
				// If an element already exists then update it.
				// Otherwise create one.
				int windexCallback = GetDebugWindowIndex(dConfig.WindowName);
				if (windexCallback != -1)
				{
					dockedWindowCollection[windexCallback].Copy(dConfig);
				}
				else
				{
					dockedWindowCollection.Add(dConfig);
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddToCollection failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Prefers the file next to the executable under the configured directory and otherwise
		/// falls back to the DebugDocking.config resource embedded in this assembly. The entries
		/// are merged into the static list, and read or parse errors are traced rather than thrown.
		/// </summary>
		private void ReadDockConfigFile()
		{
			string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, DEBUG_DOCKING_FNAME));

			FileStream stream = null;
			DockConfig[] dConfig = new DockConfig[1];
			try
			{
				try
				{
					if (File.Exists(filePath))
					{
						XmlSerializer ser = new XmlSerializer(typeof(DockConfig[]));
						stream = new FileStream(filePath, FileMode.Open);
						if (stream != null) 
						{ 
							dConfig = (DockConfig[])ser.Deserialize(stream); 
							stream.Close(); 
						}
					}
					else
					{
						// The resource name is the assembly's default namespace plus folder and
						// file, so moving or renaming the embedded file changes it.
						Stream streamRead = Assembly.GetExecutingAssembly().GetManifestResourceStream("RALNOZA.QTMApplication.DefaultConfigurations.DebugDocking.config");
						using (streamRead)
						{
							XmlSerializer ser = new XmlSerializer(typeof(DockConfig[]));
							if (streamRead != null)
							{
								dConfig = (DockConfig[])ser.Deserialize(streamRead); 
								streamRead.Close(); 
							} 
						}
					}
					for (int i = 0; i < dConfig.Length; i++)
					{
						AddToCollection(dConfig[i]);
					}
				}
				catch(Exception ex)
				{
					TraceMessage.Write(this.ToString(), "ReadDockConfigFile " + ex.Message, TraceMessageType.Exception);
				}
			}
			finally
			{
				// Closes the stream even if deserialization threw before the inner Close ran.
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// Copies the list into an array because the serializer is built for DockConfig[], the same
		/// type ReadDockConfigFile expects. The file is overwritten each time.
		/// </summary>
		private void WriteDockConfigFile()
		{
			DockConfig[] dConfig = new DockConfig[dockedWindowCollection.Count];
			for(int i = 0; i <dockedWindowCollection.Count; i++)
			{
				dConfig[i] = dockedWindowCollection[i];
			}

			TextWriter writer = null;
			try
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(DockConfig[]));
					string filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), QTM.FeatureConfigInfo.ConfigDirectory);
					filePath = System.IO.Path.Combine(filePath, DEBUG_DOCKING_FNAME);
					writer = new StreamWriter(filePath);
					serializer.Serialize(writer, dConfig);
					if (writer != null)
					{
						writer.Close(); 
						writer = null;
					} 
				}
				catch(Exception ex)
				{
					TraceMessage.Write(this.ToString(), "WriteDockConfigFile " + ex.Message, TraceMessageType.Exception);
				}
			}
			finally
			{
				if (writer != null)
				{
					writer.Close(); 
				}
			}
		}

		// New method to support the debug window hiding and unhiding
		private void CreateDebugGridWindow(DebugGridWindow dWin)
		{
			try
			{
				// Mirrors CreateWindow's docking steps for grid windows: fill the pane, take the
				// saved or default config, join the dock area of a former group member if one
				// exists, otherwise open a new dock area sized from the config.
				dWin.Dock = DockStyle.Fill;

				DockConfig dConfig = GetWindowConfig(dWin.Caption);

				DockableControlPane dPane  = new DockableControlPane(dWin);
				dPane.Text = dWin.Caption;

				// Decide the dock area of the plugins - Debug windows only.
				DockAreaPane dockArea = new DockAreaPane(dConfig.DockLocation);
				bool bFound = GetDockArea(dConfig, out dockArea);

				// A new dock area takes the saved area size; a pane joining an existing area takes
				// the saved pane size and restores the group's child style.
				if (!bFound)
				{	
					dockArea.Panes.Add(dPane);
					dockArea.Size = dConfig.DockAreaSize;
					DockManager.DockAreas.Add(dockArea);
				}
				else
				{
					dPane.Size = dConfig.PaneSize;
					dockArea.Panes.Add(dPane);
					dockArea.Panes.Group.ChildPaneStyle = dConfig.ChildPaneStyle;
				}

				if (!dConfig.Pinned)
				{
					dPane.Unpin();
				}
			}
			catch(Exception ex)
			{
				throw new Exception("CreateDebugGridWindow failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Re-posts itself to the UI thread when called from another thread, so the docking always
		/// happens on the control's thread. A window with no saved entry gets DockConfig defaults:
		/// docked bottom, 500x200, pinned, tab group.
		/// </summary>
		private void CreateWindow(DebugWindowPlugIn dWin)
		{		
			try
			{
                QTMUtility.WriteLogMsg("In CreateWindow method before doing the begin Invoke", QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current Thread ID: " + Thread.CurrentThread.ManagedThreadId, QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current Thread aparment state: " + Thread.CurrentThread.GetApartmentState().ToString(), QTMUtility.IssueType.ThreadIssue);
                QTMUtility.WriteLogMsg("Current stackTrace: " + Environment.StackTrace, QTMUtility.IssueType.ThreadIssue);

                // The re-posted call returns before the window is docked, so a caller on another
                // thread cannot assume the pane exists when this method returns.
                if (this.InvokeRequired)
                {
                    MethodInvoker del = delegate
                    {
                        CreateWindow(dWin);
                    };
                    this.BeginInvoke(del);
                }
                else
                {
                    dWin.Dock = DockStyle.Fill;

                    DockConfig dConfig = GetWindowConfig(dWin.Caption);

                    DockableControlPane dPane = new DockableControlPane(dWin);
                    dPane.Text = dWin.Caption;
                    dPane.Settings.AllowMaximize = DefaultableBoolean.False;
                    dPane.Settings.AllowFloating = DefaultableBoolean.False;

                    DockAreaPane dockArea = new DockAreaPane(dConfig.DockLocation);
                    bool bFound = GetDockArea(dConfig, out dockArea);

                    if (!bFound)
                    {
                        dockArea.Panes.Add(dPane);
                        dockArea.Size = dConfig.DockAreaSize;
                        DockManager.DockAreas.Add(dockArea);
                    }
                    else
                    {
                        dPane.Size = dConfig.PaneSize;
                        dockArea.Panes.Add(dPane);
                        dockArea.Panes.Group.ChildPaneStyle = dConfig.ChildPaneStyle;
                    }

                    if (!dConfig.Pinned)
                    {
                        dPane.Unpin();
                    }
                    dockArea = DockManager.DockAreas[DockManager.DockAreas.Count - 1];

                    // no need to resize debug windows to fit the size when it's UI mode
                    if (GlobalStatus.ApplicationLoaded && QTM.WConfig.AutoResizeDebugWindows)
                    {
                        this.ResizeDebugWindows(QTM.Window.Width, QTM.Window.Height);
                    }
                }
            }
			catch(Exception ex)
			{
                QTMUtility.WriteLogMsg("Exception in CreateWindow; Error: " + ex.Message + ex.InnerException + ex.Source, QTMUtility.IssueType.ThreadIssue);
				throw new Exception("Create Window failed, " + ex.Message + ex.InnerException + ex.Source);
			}
		}

		/// <summary>
		/// Returns true with the first dock area that holds a pane whose text matches one of the
		/// saved group names; otherwise returns false with a new, unattached dock area at the saved
		/// location.
		/// </summary>
		private bool GetDockArea(DockConfig dConfig, out DockAreaPane dockArea)
		{
			try
			{
				// Create right dock and click on the right dock.
				dockArea = new DockAreaPane(dConfig.DockLocation);

				foreach(DockAreaPane pane in DockManager.DockAreas)
				{
					foreach(DockableControlPane control in pane.Panes)
					{
						foreach(string grpName in dConfig.GroupName)
						{
							if(grpName == control.Text)
							{
								dockArea = pane;
								return true;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exception("GetDockArea failed, " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Same contract as GetDockArea, but it matches against the dock area's own Text (the
		/// window name or a group name), which RepositionDockArea sets when it rebuilds areas.
		/// </summary>
		private bool GetDockAreaWithName(DockConfig dConfig, out DockAreaPane dockArea)
		{
			try
			{
				// Create right dock and click on the right dock.
				dockArea = new DockAreaPane(dConfig.DockLocation);

				foreach(DockAreaPane pane in DockManager.DockAreas)
				{
					// Initialize the layout
					if(dConfig.WindowName == pane.Text)
					{
						dockArea = pane;
						return true;
					}
					foreach(string grpName in dConfig.GroupName)
					{
						if(grpName == pane.Text)
						{
							dockArea = pane;
							return true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exception("GetDockArea failed, " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Never returns null: an unknown name yields a fresh DockConfig with default values, and
		/// that object is not added to the list.
		/// </summary>
		private DockConfig GetWindowConfig(string name)
		{
			foreach(DockConfig dConfig in dockedWindowCollection)
			{
				if(dConfig.WindowName == name)
				{
					return dConfig;
				}
			}
			return new DockConfig();
		}

		#region Docking Management providing functions
		/// <summary>
		/// Gives every dock area the same height: the control height minus 12, split by the number
		/// of collected names. Example: a height of 392 with three entries gives (392 - 12) / 3 =
		/// 126 per area, and each area keeps its current width.
		/// </summary>
		public void ResizeDebugWindows(int width, int height)
		{
			if(this.InvokeRequired)
			{
                MethodInvoker del = delegate
                {
                    ResizeDebugWindows(width, height);
                };
                this.BeginInvoke(del);
			}
			else
			{
				// With no control panes there is nothing to size, which also keeps the division
				// away from an empty name list.
				if(DockManager.ControlPanes.Count > 0)
				{
					DockManager.SuspendLayout();

					List<string> nameList = new List<string>();
					// Collect one row per dock area; tab groups are counted once per tab text.
					foreach(DockAreaPane dockArea in DockManager.DockAreas)
					{
						if (dockArea.ChildPaneStyle == ChildPaneStyle.TabGroup && !nameList.Contains(dockArea.TextTab))
						{
                            nameList.Add(dockArea.TextTab);
						}
						else
						{
                            nameList.Add(dockArea.Text);
						}
					}

					// Assign the total height to the docked areas.
					foreach(DockAreaPane dockArea in DockManager.DockAreas)
					{
                        dockArea.Size = new System.Drawing.Size(dockArea.ActualSize.Width, (this.Height - 12) / nameList.Count);
					}
					DockManager.ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Saves the current layout first so HideDebugLayout can restore it. It then folds every
		/// pane into the first dock area as tabs and maximizes that area and its panes to fill the
		/// control.
		/// </summary>
		public void ShowDebugLayout(int width, int height, string debugWinName)
		{
			if(this.InvokeRequired)
			{
                MethodInvoker del = delegate
                {
                    ShowDebugLayout(width, height, debugWinName);
                };
                this.BeginInvoke(del);
			}
			else
			{
				DockManager.SuspendLayout();
				bool bFirst = false; 
				DockAreaPane firstDockArea = null;
				ArrayList tmpControlPanes = new ArrayList();
				SaveDockingConfiguration();

				// Try moving all the dock areas to the first group, by making them all one group.
				foreach(DockAreaPane dockArea in DockManager.DockAreas)
				{
					dockArea.Panes.Group.ChildPaneStyle = ChildPaneStyle.TabGroup;
                    foreach (DockableControlPane dControlPane in dockArea.Panes)
                    {
                        // bFirst is still false while the first area is scanned, so only panes
                        // from the second area onward are collected to be moved.
                        if (bFirst)
                        {
                            tmpControlPanes.Add(dControlPane);
                        }
                    }
					//DebugWinCollPaneOne - main pane for one stop shop of debug windows.
					if(!bFirst)
					{
						firstDockArea = dockArea;
						bFirst = true;
					}
				}
				//Once all the dock areas are merged now, we need to put all the control panes into
				//one dock area.
                if (firstDockArea != null)
                {
                    foreach (DockableControlPane dControlPane in tmpControlPanes)
                    {
                        dControlPane.RepositionToGroup(firstDockArea);
                    }

                    // Example: a host height of 900 gives this control a height of 740, and the
                    // merged area and each pane are capped at that size.
                    this.Height = height - 160;

                    firstDockArea.Size = new System.Drawing.Size(this.Width, this.Height);
                    firstDockArea.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
                    firstDockArea.Maximized = true;

                    // maximize the individual windows
                    foreach (DockableControlPane dControlPane in firstDockArea.Panes)
                    {
                        dControlPane.Size = new System.Drawing.Size(this.Width, this.Height);
                        dControlPane.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
                        dControlPane.Maximized = true;
                    }
                    firstDockArea.Size = new System.Drawing.Size(this.Width, this.Height);
                }
                // if debug name is given.
                // locate it and show it;
                ActivateDebugWindow(debugWinName);
				//set the global that the debug windows are maximized.
				maximized = true;
				DockManager.ResumeLayout();
			}
		}

		/// <summary>
		/// Activates the first pane whose text equals the name; a null, empty or unknown name
		/// leaves the selection unchanged.
		/// </summary>
		private void ActivateDebugWindow(string debugWinName)
		{
			if(!string.IsNullOrEmpty(debugWinName))
			{
				// Activate the data if possible.
				foreach(DockAreaPane dock in DockManager.DockAreas)
				{
					foreach(DockableControlPane dPane in dock.Panes)
					{
						if(dPane.Text == debugWinName)
						{
							dPane.Activate();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// True when some dock area's Text equals the window name or one of its saved group names,
		/// meaning RepositionDockArea can reuse that area.
		/// </summary>
		private bool IsDockCreated(DockConfig dConfig)
		{
			foreach(DockAreaPane pane in DockManager.DockAreas)
			{
				// Initialize the layout
				if(dConfig.WindowName == pane.Text)
				{
					return true;
				}
				foreach(string grpName in dConfig.GroupName)
				{
					if(grpName == pane.Text)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Clears the maximized flag, merges the saved file into the list again, and moves each
		/// pane out of the merged first area into its saved area. The first pane is processed once
		/// more at the end so its own area is rebuilt after all others have moved.
		/// </summary>
		public void HideDebugLayout()
		{
			if(this.InvokeRequired)
			{
                MethodInvoker del = delegate
                {
                    HideDebugLayout();
                };
                this.BeginInvoke(del);
			}
			else
			{
				// Reset the size of debug windows.
				DockManager.SuspendLayout();
				// Repositioning the windows.
				ArrayList paneCollection = new ArrayList();

				maximized = false;
				ReadDockConfigFile();

				// The pane list is copied before moving anything because RepositionToGroup changes
				// the collection being read.
				foreach(DockableControlPane dPane in DockManager.DockAreas[0].Panes)
				{
					paneCollection.Add(dPane);
				}

				bool bFoundFirst = false;
				foreach(DockableControlPane dcPane in paneCollection)
				{
					bFoundFirst =  RepositionDockArea(bFoundFirst, dcPane);
                }
				// At the end make sure first pane is reconstructed for properly managing the debug windows.
				if(paneCollection.Count > 0)
				{
					bFoundFirst = RepositionDockArea(bFoundFirst, (DockableControlPane)paneCollection[0]);
				}
				DockManager.ResumeLayout();
			}
		}

		/// <summary>
		/// Un-maximizes the pane, then either opens a new dock area named after it or joins the
		/// area already named after it or its group, applying the saved sizes and child style. Only
		/// the first call in a pass renames DockAreas[0] to the pane's text; the returned flag
		/// carries that state to the next call.
		/// </summary>
		private bool RepositionDockArea(bool bFoundFirst, DockableControlPane dcPane)
		{
			if(dcPane.Maximized)
			{
				dcPane.Maximized = false;
			}

			DockConfig dConfig = GetWindowConfig(dcPane.Text);

            // each dock area could actual group a number of panes.
            DockAreaPane dockArea = new DockAreaPane(dConfig.DockLocation);

            if (!bFoundFirst)
			{
				bFoundFirst = true;
				DockManager.DockAreas[0].Text = dcPane.Text;
			}

			if (!IsDockCreated(dConfig))
			{
				dockArea.Text = dcPane.Text;
				dcPane.RepositionToGroup(dockArea);

				dockArea.Size = dConfig.DockAreaSize;

				DockManager.DockAreas.Add(dockArea);
			}
			else
			{
				GetDockAreaWithName(dConfig, out dockArea);
				dcPane.Size = dConfig.PaneSize;
				dcPane.RepositionToGroup(dockArea);

				dockArea.Size = dConfig.DockAreaSize;
				
				// restores the debug view layout stack to the state before changing view
                dockArea.Panes.Group.ChildPaneStyle = dConfig.ChildPaneStyle;
			}
			return bFoundFirst;
		}
		#endregion Docking management providing functions

		#region Plugin housekeeping functions
		/// <summary>
		/// Returns false as soon as any window reports it is not safe to exit; a window that throws
		/// is logged and does not block exit.
		/// </summary>
		public bool IsSafeToExit()
		{
			foreach(object obj in winCollection.Values)
			{
				try
				{
					DebugWindowPlugIn dWin = (DebugWindowPlugIn)obj;
					if(!dWin.IsSafeToExit)
					{
						return false;
					}
				}
				catch (Exception ex)
				{
					TraceMessage.Write(this.ToString(), "IsSafeToExit " + ex.Message, TraceMessageType.Exception);
				}
			}
			return true;
		}


		/// <summary>
		/// Stops at the first window whose Closing returns false, so later windows are not asked.
		/// </summary>
		public bool Closing()
		{
			foreach(DebugWindowPlugIn dWin in winCollection.Values)
			{
				try
				{
					if(!dWin.Closing())
					{
						return false;
					}
				}
				catch (Exception ex)
				{
					TraceMessage.Write(this.ToString(), "Closing " + ex.Message, TraceMessageType.Exception);
				}
			}
			return true;
		}
		#endregion Plugin housekeeping functions

		#region Custom button handling
		/// <summary>
		/// Called by the dock manager for every pane element because the constructor set this
		/// control as its CreationFilter. It allows maximizing on dock areas and adds a button
		/// whose image shows restore while maximized and maximize otherwise.
		/// </summary>
		public void AfterCreateChildElements(UIElement parent)
		{
			if (parent is PaneUIElement)
			{
				PaneUIElement paneElement = parent as PaneUIElement;
				if (paneElement.Pane is DockAreaPane)
				{
					DockAreaPane pane = (DockAreaPane)paneElement.Pane;
					pane.Settings.AllowMaximize = DefaultableBoolean.True;
				}
				// If adding a dock area already use up a button - maximized - we need to think about using the text portion
				// of the pane as id and changing the icon/tooltip when switched from maximized to minimized.
				ButtonUIElement element = new ButtonUIElement(parent);
				element.Appearance = new Infragistics.Win.Appearance();
				element.Appearance.ThemedElementAlpha = Alpha.Transparent;

				if(maximized)
				{
					element.Appearance.ImageBackground = imageList1.Images[1];
				}
				else
				{
					element.Appearance.ImageBackground = imageList1.Images[0];
				}
				element.ElementClick += new Infragistics.Win.UIElementEventHandler(this.OnCustomButtonClick);

				//set the button size to 15x15 and position it to the upper right corner of the pane
				int width = 15; int height = 15; int x; int y;
                // The expression reduces to 15, so the button is 15x15. x puts it 35 pixels left
                // of the inner right edge and y puts it 4 pixels below the inner top; for example,
                // a right edge of 560 gives x = 525.
                height = (paneElement.RectInsideBorders.Height - (paneElement.RectInsideBorders.Height - 15));
                x = paneElement.RectInsideBorders.Right - (height + 20); y = paneElement.RectInsideBorders.Y + 4;
                element.Rect = new System.Drawing.Rectangle(x, y, width, height);
				element.ToolTipItem = new EditorButtonToolTipProvider();
                parent.ChildElements.Add(element);
            }
        }

		/// <summary>
		/// Returning false lets the dock manager build its normal child elements before
		/// AfterCreateChildElements adds the button.
		/// </summary>
		public bool BeforeCreateChildElements(UIElement parent)
		{
			return false;
		}

		internal class EditorButtonToolTipProvider : Infragistics.Win.IToolTipItem
		{
            ToolTipInfo Infragistics.Win.IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
		    {
				// Reads the static flag at hover time, so the tooltip always names the action the
				// next click will request.
				toolTipInfoDefault.ToolTipText = maximized ? RESTORE : MAXIMIZE;
                return toolTipInfoDefault;
            }
        }

		/// <summary>
		/// Does not change the layout itself: it raises OnDebugCollEvent with Restore or Maximize
		/// and the pane's text, and does nothing when no one is subscribed or the sender has no
		/// pane.
		/// </summary>
		private void OnCustomButtonClick(object sender, Infragistics.Win.UIElementEventArgs e)
		{
            if (sender is DockableWindow && ((DockableWindow)sender).Pane != null)
            {
                string windowName = ((DockableWindow)sender).Pane.Text;

				if (OnDebugCollEvent != null)
				{
					string menuEvent = maximized == true ? RESTORE : MAXIMIZE;
					OnDebugCollEvent(this, new PluginMenuEventsArgs(menuEvent, windowName));
				}
            }
        }

        #endregion

        #region Docking styles
        //the purpose is to rearrange the debug windows in order to have them displayed in the way the user wants.
        internal void ReorganizeDebugWindows(DockAreaPane dockArea, DockablePanesCollection panes)
		{
			// Flattens the given panes, recursing into nested groups, and moves each one under a
			// temporary pane added to the target area. The temporary pane is then removed from the
			// control pane list so it never appears as a window.
			ArrayList infraWinList = new ArrayList();

			DockableControlPane one = new DockableControlPane();

			foreach(DockablePaneBase pane in panes)
			{
				if(pane is DockableGroupPane)
				{
					infraWinList.AddRange(GetUngroupedPanes(pane as DockableGroupPane));
				}
				else
				{
					infraWinList.Add(pane);
				}
			}

			//add model devel, analysis and template panes to the same group
			dockArea.Panes.Add(one);

			foreach(object winPane in infraWinList)
			{
				(winPane as DockablePaneBase).RepositionToPane(one, PanePosition.Default);
			}

			DockManager.ControlPanes.Remove(one);
		}

		/// <summary>
		/// Depth-first walk that returns only the leaf panes, in their order within the groups.
		/// </summary>
		internal ArrayList GetUngroupedPanes(DockableGroupPane groupPane)
		{
			ArrayList paneArray = new ArrayList();

			foreach(DockablePaneBase pane in groupPane.Panes)
			{
				if(pane is DockableGroupPane)
				{
					paneArray.AddRange(GetUngroupedPanes(pane as DockableGroupPane));
				}
				else
				{
					paneArray.Add(pane);
				}
			}
			return paneArray;
		}


		//we have a menu item that changes the style of all docked windows to either "Tabs" or "Stack"
		internal void ChangeDebugWindowStyle(ChildPaneStyle style)
		{
			// Collects every debug window into the bottom dock area, creating it if none exists,
			// and applies the chosen child style (tabs or stack) to that one area. BeginUpdate and
			// SuspendLayout hold repainting until all the moves are done.
			DockManager.BeginUpdate();
			DockManager.SuspendLayout();
			if (DockManager.LayoutStyle != DockAreaLayoutStyle.FillContainer)
			{
				DockManager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
			}

			DockAreaPane dockArea = null;

			//get the bottom dock area
			foreach(DockAreaPane dock in DockManager.DockAreas)
			{
				if(dock.DockedLocation == DockedLocation.DockedBottom)
				{
					dockArea = dock;
					break;
				}
			}
			//if the bottom dock area does not exist, create a new bottom dock area
			if(dockArea == null)
			{
				dockArea = new DockAreaPane(DockedLocation.DockedBottom);
				DockManager.DockAreas.Add(dockArea);
			}

			//put all debug windows from left, Middle, right dock area to bottom dock area.
			ReorganizeDebugWindows(dockArea, (dockArea as DockAreaPane).Panes);

			for(int i = 0; i < DockManager.DockAreas.Count; i++)
			{
				// The target area is skipped here because its own panes were already flattened by
				// the call just above.
				if(DockManager.DockAreas[i] != dockArea)
				{
					ReorganizeDebugWindows(dockArea, DockManager.DockAreas[i].Panes);
				}
			}

			(dockArea as DockAreaPane).ChildPaneStyle = style;
			DockManager.ResumeLayout();
			DockManager.EndUpdate(true);
		}

		/// <summary>
		/// Serializable record of one window's docking placement; its fields' initial values are
		/// the defaults used for any window without a saved entry.
		/// </summary>
		[Serializable]
		public class DockConfig
		{
			 private Size paneSize = new Size(500, 200);
			 private DockedLocation dockLocation = DockedLocation.DockedBottom;
			 private bool pinned = true;
			 /// <summary>
			 /// Names are the matching key in AddToCollection, GetWindowConfig and the reposition
			 /// logic, so they must equal the pane or window caption.
			 /// </summary>
			 private string windowName = "Debug Window";
			 private Point floatingLocation = new Point(500, 500);
            
			 private ArrayList groupName = new ArrayList();
			 private ChildPaneStyle childPaneStyle = ChildPaneStyle.TabGroup;
			 private Size dockAreaSize = new Size(500, 200);

			public System.Drawing.Size DockAreaSize
			{
				get { return dockAreaSize; }
				set { dockAreaSize = value; }
			}

			public System.Drawing.Size PaneSize
			{
				get {return paneSize;}
				set {paneSize = value;}
			}

			public DockedLocation DockLocation
			{
				get {return dockLocation;}
				set {dockLocation = value;}
			}

			public bool Pinned
			{
				get {return pinned;}
				set {pinned = value;}
			}

			public ChildPaneStyle ChildPaneStyle
			{
				get {return childPaneStyle;}
				set {childPaneStyle = value;}
			}

			public string WindowName
			{
				get {return windowName;}
				set {windowName = value;}
			}

			public System.Drawing.Point FloatingLocation
			{
				get { return floatingLocation; }
				set { floatingLocation = value; }
			}
			
			/// <summary>
			/// Tells XmlSerializer that the untyped ArrayList holds strings, written as repeated
			/// GroupName elements.
			/// </summary>
			[XmlElement(typeof(string))]
			public ArrayList GroupName
			{
				get {return groupName;}
				set {groupName = value;}
			}

			/// <summary>
			/// Overwrites every field with the source's values, including WindowName, so an entry
			/// found by name keeps that name.
			/// </summary>
			public void Copy(DockConfig dockConfig)
			{
				this.ChildPaneStyle = dockConfig.ChildPaneStyle;
				this.DockAreaSize = dockConfig.DockAreaSize;
				this.DockLocation = dockConfig.DockLocation;
				this.FloatingLocation = dockConfig.FloatingLocation;
				this.GroupName = dockConfig.GroupName;
				this.PaneSize = dockConfig.PaneSize;
				this.Pinned = dockConfig.Pinned;
				this.WindowName = dockConfig.WindowName;
			}
		}

        #endregion

    }
}
