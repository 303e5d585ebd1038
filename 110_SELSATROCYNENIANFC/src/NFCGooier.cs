/*
 * Builds the NFC section of the host window: a packet control, a config control, an Open/Close
 * Connection menu and two toolbar buttons, all working through one shared NFCAPI. Opening asks the
 * user for slave address, port and data rate in a dialog and calls NFCAPI.OpenConnection. It then
 * passes device initialisation to the worker thread, so the UI thread returns at once. On success
 * neither handler changes which items are enabled. That follows the ConnectionStateChangeInfo
 * notifications NFCAPI sends to NotifyObserver, which may arrive on other threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;
using Microsoft.Win32;

namespace SELSATRO.CYNENIA.NFC
{
	/// <summary>
	/// The class both builds the UI and observes connection state, but it is registered with nfcAPI
	/// as an observer only in StartupComplete, not in the constructor.
	/// </summary>
	public class NFCGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>
	{
		/// <summary>
		/// These texts also become the menu items' Names (see SetDropDownMenuItemNames), and
		/// SetControlEnables looks items up by them, so changing a text changes the lookup key too.
		/// </summary>
		protected const string menuTextOpenConnection	= "Open Connection";
		protected const string menuTextCloseConnection= "Close Connection";

		protected Configurer configurer;
		protected NFCAPI nfcAPI;
		protected PacketListBase packetList;
		protected NFCConfigSettings nfcConfigSettings;
		protected NFCMainWorkerThread nfcMainWorkerThread;

		/// <summary>
		/// Created with the object so the constructor can register it with the configurer; the same
		/// instance serves the open dialog and ApplicationReady, which reads its properties without
		/// showing it.
		/// </summary>
		protected OpenConnectionSlavePortRateForm openConnectionSlavePortRateForm = new OpenConnectionSlavePortRateForm();

		protected PacketUserControl packetUserControl;
		protected ToolStripButton toolStripButtonOpenConnection;
		protected ToolStripButton toolStripButtonCloseConnection;
		protected NFCConfigUserControl nfcConfigUserControl;
		
		protected CombinedScripter combinedScripter;

		/// <summary>
		/// DEFAULT is not a state of its own: SetControlEnables maps it to CONNECTION_CLOSED.
		/// </summary>
		protected enum ControlEnableMode { DEFAULT, CONNECTION_OPENED, CONNECTION_CLOSED };

		public NFCGooier(string technologyName, Logger logger,
			Configurer configurer, NFCAPI nfcAPI,
			PacketListBase packetList, NFCConfigSettings nfcConfigSettings,
			NFCMainWorkerThread nfcMainWorkerThread)
			: base(technologyName, logger)
		{
			this.configurer = configurer;
			this.nfcAPI = nfcAPI;
			this.packetList = packetList;
			this.nfcConfigSettings = nfcConfigSettings;
			this.nfcMainWorkerThread = nfcMainWorkerThread;

			// The packet control gets every command packet plus one Data and one RawData packet,
			// minus the ReadI2c and WriteI2c types removed just below.
			List<PacketBase> packetBaseList = new List<PacketBase>();
			packetBaseList.AddRange(packetList.CommandPackets);
			packetBaseList.Add(new CYNENIA.NFC.Packets.Data());
			packetBaseList.Add(new CYNENIA.NFC.Packets.RawData());

			PacketHelper.RemoveTypeFromList(typeof(CYNENIA.NFC.Packets.ReadI2c), packetBaseList);
			PacketHelper.RemoveTypeFromList(typeof(CYNENIA.NFC.Packets.WriteI2c), packetBaseList);

			this.packetUserControl = new PacketUserControl(packetBaseList);
			this.packetUserControl.RegisterLogMessageObserver(logger);

			configurer.RegisterConfigurableObject(openConnectionSlavePortRateForm, "OpenConnectionSlavePortRateFormSettings");

			nfcConfigUserControl = new NFCConfigUserControl(nfcConfigSettings);
			// Hides the internal-only parts of the config control; NFCGooierInternal turns them
			// back on after this constructor has run.
			nfcConfigUserControl.SetInternalControlVisibility(false);
		}

		protected override void StartupComplete()
		{
			// The closed-state enables are applied before registering for notifications, so a
			// notification arriving after registration is not overwritten by the default. This
			// needs the menu items and toolbar buttons to exist already, since SetControlEnables
			// indexes them.
			this.SetControlEnables(ControlEnableMode.DEFAULT);
			nfcAPI.RegisterConnectionStateChangeInfoObserver(this);
		}

		public void SetCombinedScripter(CombinedScripter combinedScripter)
		{
			this.combinedScripter = combinedScripter;
			this.nfcMainWorkerThread.SetCombinedScripter(combinedScripter);
		}

		/// <summary>
		/// Opens the connection from the dialog's current values without showing it, and failures
		/// are only logged. Unlike the menu path, it does not queue InitDevice on the worker
		/// thread.
		/// </summary>
		public void ApplicationReady()
		{
			// If necessary, open the NFC connection
			if (nfcConfigSettings.OpenNFCConnectionOnStartup == true)
			{
				byte slaveAddress = openConnectionSlavePortRateForm.SlaveAddress;
				string portName = openConnectionSlavePortRateForm.SelectedPortName;
				int dataRate = openConnectionSlavePortRateForm.SelectedDataRate;

				try
				{
					nfcAPI.OpenConnection(slaveAddress, portName, dataRate);
				}
				catch (Exception ex)
				{
					logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				}
			}
		}

		protected override void AddUserControls()
		{
			userControls.Add(packetUserControl);
			userControls.Add(nfcConfigUserControl);
			
			this.configurer.RegisterConfigurableObject(this.packetUserControl, "PacketUserControlSettings");
			this.configurer.RegisterConfigurableObject(this.nfcConfigUserControl, "NFCConfigUserControlSettings");
		}

		//drop down menu
		protected override void BuildDropDownMenu()
		{
			this.dropDownMenu.Text = technologyName;

			AddOpenCloseDropDownMenuItems();
			// Must run after every item has been added, so that each new item gets its Name.
			SetDropDownMenuItemNames();
		}

		protected void AddOpenCloseDropDownMenuItems()
		{
			this.dropDownMenu.DropDownItems.Add(menuTextOpenConnection, null, this.OpenConnectionHandler);
			this.dropDownMenu.DropDownItems.Add(menuTextCloseConnection, null, this.CloseConnectionHandler);
		}

		protected void SetDropDownMenuItemNames()
		{
			for (int i = 0; i < this.dropDownMenu.DropDownItems.Count; i++)
			{
				// ToolStripItemCollection's string indexer matches on Name, not Text; copying Text
				// into Name is what lets SetControlEnables find items by their menu text.
				this.dropDownMenu.DropDownItems[i].Name = this.dropDownMenu.DropDownItems[i].Text;
			}
		}

		//custom tool strip
		protected override void BuildCustomToolStrip()
		{
			AddOpenCloseToolStripItems();
		}

		protected void AddOpenCloseToolStripItems()
		{
			// Both buttons are kept in fields because SetControlEnables toggles them together with
			// the menu items; each Click shares the handler of the matching menu item.
			this.toolStripButtonOpenConnection = new ToolStripButton(Resources.GetImage("OpenConnection.png"));
			this.toolStripButtonOpenConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpenConnection.AutoToolTip = true;
			this.toolStripButtonOpenConnection.ToolTipText = "Open an NFC serial port connection";
			this.toolStripButtonOpenConnection.Click += this.OpenConnectionHandler;
			this.customToolStripItems.Add(this.toolStripButtonOpenConnection);

			this.toolStripButtonCloseConnection = new ToolStripButton(Resources.GetImage("CloseConnection.png"));
			this.toolStripButtonCloseConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCloseConnection.AutoToolTip = true;
			this.toolStripButtonCloseConnection.ToolTipText = "Close the NFC serial port connection";
			this.toolStripButtonCloseConnection.Click += this.CloseConnectionHandler;
			this.customToolStripItems.Add(this.toolStripButtonCloseConnection);
		}

		//handlers
		protected void OpenConnectionHandler(object sender, EventArgs e)
		{
			// The success flag is ignored here; it matters only to overrides and other callers of
			// the virtual method.
			OpenConnectionAndDoStartupActions();
		}

		/// <summary>
		/// Returns false if the dialog is cancelled or OpenConnection throws. It returns true only
		/// after the connection opened and InitDevice was queued. InitDevice only signals the
		/// worker thread, so script and patch work run off the UI thread.
		/// </summary>
		protected virtual bool OpenConnectionAndDoStartupActions()
		{
			// Get the port name to open from the user
			this.openConnectionSlavePortRateForm.Title = "Open NFC Connection";
			if (this.openConnectionSlavePortRateForm.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			byte slaveAddress = openConnectionSlavePortRateForm.SlaveAddress;
			string portName = openConnectionSlavePortRateForm.SelectedPortName;
			int dataRate = openConnectionSlavePortRateForm.SelectedDataRate;

			// Open the port
			try
			{
				this.nfcAPI.OpenConnection(slaveAddress, portName, dataRate);
			}
			catch (Exception ex)
			{
				logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				MessageBoxes.ShowErrorBox("Error opening NFC connection");
				return false;
			}

			this.nfcMainWorkerThread.InitDevice(nfcConfigSettings);
			return true;
		}

		protected void CloseConnectionHandler(object sender, EventArgs e)
		{
			// Close the port
			try
			{
				// On success nothing here changes the controls; they follow the state notification
				// NFCAPI sends to NotifyObserver.
				this.nfcAPI.CloseConnection();
			}
			catch (Exception ex)
			{
				logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				MessageBoxes.ShowErrorBox("Error closing NFC connection");
				// The failure path sets the closed state itself instead of waiting for a
				// notification.
				this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
			}
		}

		//observer notification
		public void NotifyObserver(ConnectionStateChangeInfo connectionStateChangeInfo)
		{
			// NOTE: This can be called from other threads/contexts

			if (this.invokeControl == null)
			{
				// With no invokeControl, the update runs directly on whatever thread sent the
				// notification.
				UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
				return;
			}

			// BeginInvoke queues the update on the invokeControl's thread and returns without
			// waiting, so the notifying thread is not blocked and the controls are changed on
			// their own thread.
			this.invokeControl.BeginInvoke((MethodInvoker)delegate { UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo); } );
		}

		private void UpdateControlEnablesFromConnectionStateChangeInfo(ConnectionStateChangeInfo connectionStateChangeInfo)
		{
			// Notifications whose open state did not change leave the controls as they are.
			if (connectionStateChangeInfo.openStateChanged == true)
			{
				if (connectionStateChangeInfo.openState == true)
				{
					this.SetControlEnables(ControlEnableMode.CONNECTION_OPENED);
				}
				else
				{
					this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
				}
			}
		}
		/// <summary>
		/// Only the open and close pairs are handled here, and NFCGooierInternal overrides this to
		/// add its own items. Indexing DropDownItems by text needs the Names set in
		/// SetDropDownMenuItemNames. An unknown Name gives null, and setting Enabled on it throws a
		/// NullReferenceException.
		/// </summary>
		protected virtual void SetControlEnables(ControlEnableMode controlEnableMode)
		{
			if (controlEnableMode == ControlEnableMode.DEFAULT)
			{
				// The call is virtual, so in a subclass DEFAULT also runs the override's
				// closed-state handling.
				this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
				return;
			}

			if (controlEnableMode == ControlEnableMode.CONNECTION_OPENED)
			{
				this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = false;
				this.toolStripButtonOpenConnection.Enabled = false;
				
				this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = true;
				this.toolStripButtonCloseConnection.Enabled = true;
			}
			else if (controlEnableMode == ControlEnableMode.CONNECTION_CLOSED)
			{
				this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = false;
				this.toolStripButtonCloseConnection.Enabled = false;
					
				this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = true;
				this.toolStripButtonOpenConnection.Enabled = true;
			}
			else
			{
				// Any value outside the three enum members ends up here.
				throw new Exception("Unhandled control enable mode: " + controlEnableMode.ToString());
			}
		}
	
		public override void UpdateTitleBar()
		{
			// Sets the host window caption through the base's SetWindowText and mainWindowHandle;
			// technologyName is not used for it.
			SetWindowText(this.mainWindowHandle, "SELSATRO-NFC");
		}
	}
}
