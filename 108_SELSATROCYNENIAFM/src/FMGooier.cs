/*
 * Adds the FM technology's menu, toolbar buttons and packet view to the GooierBase window, and
 * keeps their enabled state in step with the connection. Open and Close, from either the menu or
 * the toolbar, go to FMAPI. The connection-state notifications that come back through
 * NotifyObserver switch the controls between the opened and closed modes. SetControlEnables looks
 * up menu items by the names set in BuildDropDownMenu and uses both toolbar buttons directly, so
 * those must be built before it runs. StartupComplete sets the closed-state defaults before
 * subscribing to notifications.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.FM;

namespace SELSATRO.CYNENIA.FM
{
    public class FMGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>
    {
        private const string menuTextOpenConnection = "Open Connection";
        private const string menuTextCloseConnection = "Close Connection";

        private SELSATRO.Framework.Configurer configurer;
        private FMAPI fmAPI;
        private SELSATRO.Framework.PacketListBase packetList;
        private SELSATRO.Framework.PacketUserControl packetUserControl;
        private ToolStripButton toolStripButtonOpenConnection;
        private ToolStripButton toolStripButtonCloseConnection;

        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern int StrCmpLogicalW(string psz1, string psz2);

		/// <summary>
		/// One dialog instance is created with this object and reused on every Open. The
		/// constructor registers it with the configurer under
		/// OpenConnectionSlavePortRateFormSettings.
		/// </summary>
		SELSATRO.Framework.OpenConnectionSlavePortRateForm openConnectionSlavePortRateForm = new SELSATRO.Framework.OpenConnectionSlavePortRateForm();

        public FMGooier(string technologyName, SELSATRO.Framework.Logger logger, SELSATRO.Framework.Configurer configurer, FMAPI fmAPI, SELSATRO.Framework.PacketListBase packetList)
            : base(technologyName, logger)
        {
            this.configurer = configurer;
            this.fmAPI = fmAPI;
            this.packetList = packetList;
            // The packet view is built over the packet list's CommandPackets and reports its log
            // messages to the same logger passed to the base class.
            this.packetUserControl = new SELSATRO.Framework.PacketUserControl(packetList.CommandPackets);
            packetUserControl.RegisterLogMessageObserver(logger);
            configurer.RegisterConfigurableObject(openConnectionSlavePortRateForm, "OpenConnectionSlavePortRateFormSettings");
        }

        protected override void StartupComplete()
        {
            // The defaults enable Open and disable Close. They are set before subscribing, so a
            // notification that arrives afterwards overrides them instead of being overwritten by
            // them.
            this.SetControlEnables(ControlEnableMode.DEFAULT);
            fmAPI.RegisterConnectionStateChangeInfoObserver(this);
        }

        protected override void AddUserControls()
        {
            this.userControls.Add(this.packetUserControl);
            configurer.RegisterConfigurableObject(packetUserControl, "PacketUserControlSettings");
        }

        protected override void BuildDropDownMenu()
        {
            this.dropDownMenu.Text = this.technologyName;
            this.dropDownMenu.DropDownItems.Add(FMGooier.menuTextOpenConnection, null, this.OpenConnectionHandler);
            this.dropDownMenu.DropDownItems.Add(FMGooier.menuTextCloseConnection, null, this.CloseConnectionHandler);
            // Giving each item a Name equal to its text, e.g. Name "Open Connection", lets
            // SetControlEnables fetch it with DropDownItems[menuTextOpenConnection]. Changing a
            // menu text constant therefore changes the lookup key along with it.
            for (int i = 0; i < this.dropDownMenu.DropDownItems.Count; ++i)
            {
                this.dropDownMenu.DropDownItems[i].Name = this.dropDownMenu.DropDownItems[i].Text;
            }
        }

        protected override void BuildCustomToolStrip()
        {
            this.toolStripButtonOpenConnection = new ToolStripButton(SELSATRO.Framework.Resources.GetImage("OpenConnection.png"));
            this.toolStripButtonOpenConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenConnection.AutoToolTip = true;
            this.toolStripButtonOpenConnection.ToolTipText = "Open an NFC serial port connection";
            this.toolStripButtonOpenConnection.Click += this.OpenConnectionHandler;
            this.customToolStripItems.Add(this.toolStripButtonOpenConnection);

            this.toolStripButtonCloseConnection = new ToolStripButton(SELSATRO.Framework.Resources.GetImage("CloseConnection.png"));
            this.toolStripButtonCloseConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCloseConnection.AutoToolTip = true;
            this.toolStripButtonCloseConnection.ToolTipText = "Close the NFC serial port connection";
            this.toolStripButtonCloseConnection.Click += this.CloseConnectionHandler;
            this.customToolStripItems.Add(this.toolStripButtonCloseConnection);
        }

        private void OpenConnectionHandler(object sender, EventArgs e)
        {
			openConnectionSlavePortRateForm.Title = "Open FM Connection";
            // Cancelling the dialog leaves both the connection and the controls untouched.
            if (openConnectionSlavePortRateForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            byte slaveAddress = openConnectionSlavePortRateForm.SlaveAddress;
            string portName = openConnectionSlavePortRateForm.SelectedPortName;
            int dataRate = openConnectionSlavePortRateForm.SelectedDataRate;

            // On success the buttons are not switched here; that happens when FMAPI's state-change
            // notification reaches NotifyObserver. On failure the error is logged and shown, and
            // the enables stay as they were.
            try
            {
                fmAPI.OpenConnection(slaveAddress, portName, dataRate);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error opening FM connection");
            }
        }

        private void CloseConnectionHandler(object sender, EventArgs e)
        {
            try
            {
                fmAPI.CloseConnection();
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error closing FM connection");
                // A failed close forces the closed-state enables so that Open is available again,
                // whether or not a notification follows.
                this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
            }
        }

        #region Observer

        public void NotifyObserver(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
			// Without an invoke control, the update runs at once on the calling thread. Otherwise
			// BeginInvoke queues it onto the thread that owns that control and returns without
			// waiting, because Windows Forms controls must be changed from the thread that created
			// them.
			if (invokeControl == null) {
            	UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);

				return;
			}
            invokeControl.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
                }));
        }

        #endregion
        #region Control Enables

        private void UpdateControlEnablesFromConnectionStateChangeInfo(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // Notifications whose open state did not change leave the controls as they are. For
            // example, openStateChanged true with openState false selects CONNECTION_CLOSED.
            if (connectionStateChangeInfo.openStateChanged)
            {
                if (connectionStateChangeInfo.openState)
                {
                    this.SetControlEnables(ControlEnableMode.CONNECTION_OPENED);
                }
                else
                {
                    this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                }
            }
        }

        private enum ControlEnableMode
        {
			DEFAULT,
            CONNECTION_OPENED,
            CONNECTION_CLOSED,
        }

        private void SetControlEnables(ControlEnableMode controlEnableMode)
        {
			// DEFAULT is handled the same as CONNECTION_CLOSED. In each mode, one of Open and
			// Close is enabled and the other is disabled, and the menu item and toolbar button for
			// the same action always match.
			if (controlEnableMode == ControlEnableMode.DEFAULT)
			{
				this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
			}
            else if (controlEnableMode == ControlEnableMode.CONNECTION_OPENED)
            {
                this.dropDownMenu.DropDownItems[FMGooier.menuTextOpenConnection].Enabled = false;
                this.toolStripButtonOpenConnection.Enabled = false;
                this.dropDownMenu.DropDownItems[FMGooier.menuTextCloseConnection].Enabled = true;
                this.toolStripButtonCloseConnection.Enabled = true;
            }
            else if (controlEnableMode == ControlEnableMode.CONNECTION_CLOSED)
            {
                this.dropDownMenu.DropDownItems[FMGooier.menuTextCloseConnection].Enabled = false;
                this.toolStripButtonCloseConnection.Enabled = false;
                this.dropDownMenu.DropDownItems[FMGooier.menuTextOpenConnection].Enabled = true;
                this.toolStripButtonOpenConnection.Enabled = true;
            }
            else
            {
                // Reached only for a value outside the three declared members, such as an integer
                // cast to the enum.
                throw new Exception("Unhandled control enable mode: " + controlEnableMode.ToString());
            }
        }
        #endregion

        public override void UpdateTitleBar()
        {
            SetWindowText(this.mainWindowHandle, "SELSATRO-FM");
        }

    }
}
