/*
 * Connects to and disconnects from a DUT at the address typed in txbDUT, using the AccessPoint
 * target reached through TargetFactory. Each step reports to the hosting window through
 * InitiateMessageSend, which targets the toolbar icon, the status bar or the activity log. After a
 * successful connect the address is stored under a current-user registry key, and it is read back
 * into the text box when the control is built. The Connect and Disconnect buttons swap visibility
 * after each successful action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI.Toolbar
{
    /// <summary>
    /// Interaction logic for AccessPointToolbar.xaml
    /// </summary>
    public partial class AccessPointToolbar : UserControl
    {
        /// <summary>
        /// Message sink for the hosting window. The constructor sets it before anything that may
        /// report an error.
        /// </summary>
        private IMainWindowControl m_parentToolbar;
        const String WlanDUTKey = "Software\\Talvavan\\QRCT\\WLAN_DUT";
        /// <summary>
        /// Address taken from the text box on each connect attempt. It is set even when the connect
        /// then fails, but it is saved only on the success path.
        /// </summary>
        private string ipAddress;

        void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ipAddress = txbDUT.Text;
                // If this throws, the catch reports the message and both buttons keep their
                // current state.
                ModuleLib.Targets.TargetFactory.Target.AccessPoint.ConnectToDUT(txbDUT.Text);
                m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_CONNECTED_ICON", null);

                btnConnect.Visibility = Visibility.Collapsed;
                btnDisconnect.Visibility = Visibility.Visible;

                string apiCommandLogText = string.Empty;
                string apiResponseLogText = string.Empty;

                // Only the command text is forwarded; the response text is read but not shown.
                // This read picks up the log of the connect call above.
                ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetLastApiLogs(ref apiCommandLogText, ref apiResponseLogText);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", apiCommandLogText);

                ModuleLib.Targets.TargetFactory.Target.AccessPoint.IsDUTConnected();
                // Saves ipAddress so that the next construction of this control prefills it. An
                // exception here still leaves the Disconnect button showing, because the
                // visibility swap has already run.
                saveDUTSelection();

                // This second read picks up the command issued by the IsDUTConnected check, whose
                // return value is not used here.
                ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetLastApiLogs(ref apiCommandLogText, ref apiResponseLogText);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", apiCommandLogText);

                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WLAN_ADD_RESOURCEID", "ResourceID : " + ipAddress.ToString() + " : Connected");
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WLAN_ADD_CONNECT_METHOD", "Mode: User Defined Transport");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ipAddress.ToString() + ": Connected");
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }

        void btnDisconnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If disconnecting throws, no icon, button or status update happens; only the
                // error text is logged.
                ModuleLib.Targets.TargetFactory.Target.AccessPoint.DisconnectDUT();

                //Update TOP status with ConnStatus icon
                m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_DISCONNECTED_ICON", null);

                //Update button Visibility
                btnConnect.Visibility = Visibility.Visible;
                btnDisconnect.Visibility = Visibility.Collapsed;
                // Resets the resource and connect-mode fields that connect filled, and also the
                // software version field.
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WLAN_ADD_RESOURCEID", "ResourceID: Disconnected");
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WLAN_ADD_SWVERSION", "---");
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WLAN_ADD_CONNECT_METHOD", "Mode: No Device Connected");

                string apiCommandLogText = string.Empty;
                string apiResponseLogText = string.Empty;

                ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetLastApiLogs(ref apiCommandLogText, ref apiResponseLogText);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", apiCommandLogText);
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }

        public AccessPointToolbar(IMainWindowControl parentToolbar)
        {
            InitializeComponent();
            // This must be set before getDUTSelection runs, because that method's catch reports
            // through it.
            m_parentToolbar = parentToolbar;
            InitializeClassMembers();
            // Retrieve the previously used DUT IP address
            getDUTSelection();
        }

        private void InitializeClassMembers()
        {
            btnDisconnect.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void saveDUTSelection()
        {
            // The key is opened writable so the value can be set. If the key is missing, it is
            // created.
            RegistryKey savePath = Registry.CurrentUser.OpenSubKey(WlanDUTKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (savePath == null)
            {
                //Create new registery item for  key.
                savePath = Registry.CurrentUser.CreateSubKey(WlanDUTKey);
            }
            if (savePath != null)
            {
                savePath.SetValue("IP_ADDR", ipAddress);
                savePath.Close();
            }
        }

        private void getDUTSelection()
        {
            // The key is opened read-only. With no saved key, the text box keeps its markup value.
            // Errors from opening the key propagate to the constructor.
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(WlanDUTKey);
            if (rKey != null)
            {
                try
                {
                    // get the  IP address
                    if (null != rKey.GetValue("IP_ADDR"))
                    {
                        // A stored value of another type fails this cast and is reported through
                        // the parent instead of breaking construction.
                        txbDUT.Text = (String)rKey.GetValue("IP_ADDR");
                    }
                }
                catch (Exception ex)
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
                }
                rKey.Close();
            }
        }
    }
}
