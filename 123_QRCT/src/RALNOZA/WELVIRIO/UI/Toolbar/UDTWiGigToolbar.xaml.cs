/*
 * Lets the user pick, save, delete and connect to resource IDs of the form "address:interface" for
 * a target reached over a user-defined transport. On construction it makes sure a registry key
 * with default transport values exists, then loads the saved resource IDs from the registry into
 * the config combo box. Choosing an entry fills the address box and the interface combo. Connect
 * and Disconnect call the target, swap the two buttons, and send messages to the toolbar, status
 * bar and activity areas through the parent control. Saving and deleting go through the target's
 * registry methods, after which the list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.UI.Constants;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.UI.Utilities;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logger;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.OEMWrapper;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.UI.Toolbar
{
    /// <summary>
    /// Interaction logic for UDTWiGigToolbar.xaml
    /// </summary>
    public partial class UDTWiGigToolbar : UserControl
    {
        #region Members

        private IMainWindowControl m_parentToolbar;
        /// <summary>
        /// View model for cbPickConfig. Item indexes match positions in the registry list, and the
        /// delete handler depends on that.
        /// </summary>
        private QComboBoxViewModel cfgViewModel = new QComboBoxViewModel();
        /// <summary>
        /// The last item the mouse moved over, set by OnConfigComboBoxMove and read when a right
        /// click asks to delete it. It stays null until the pointer passes over an item.
        /// </summary>
        private ComboBoxItem cfgHighlightItem;
        #endregion

        #region Constructor

        public UDTWiGigToolbar(IMainWindowControl parentToolbar)
        {
            InitializeComponent();

            // Defaults must be in place before InitializeClassMembers reads the resource ID list
            // from the registry.
            if (!CheckIfRegExist())
                SetDefaultRegistry();    

            m_parentToolbar = parentToolbar;
            InitializeClassMembers();
        }
        /// <summary>
        /// Returns false when the key is missing or reading the resource ID value fails, and true
        /// otherwise. That includes the case where the value was an empty array and defaults were
        /// just written. When the key is missing it writes the defaults itself, and the constructor
        /// writes them again because of the false result.
        /// </summary>
        public Boolean CheckIfRegExist()
        {
            try
            {
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Talvavan\\WELVIRIO\\QMSLUserDefinedTransport",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
                String resourceIdsRegName = "ResourceIdArray";


                // If Key doesn't exist, we will want to create it at this point in this application's execution
                if (key == null)
                {
                    SetDefaultRegistry();
                    return false;
                }
                
                // Registry value names are not case-sensitive, so the upper-case name still finds
                // the value. If the value is absent, the cast gives null and Length throws, and
                // the catch turns that into false.
                string[] value = (string[])key.GetValue(resourceIdsRegName.ToUpper());
                if (value.Length == 0)
                {
                    key.Close();
                    SetDefaultRegistry();
                }

             
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// CreateSubKey opens the key if it already exists, and the values set below overwrite any
        /// existing ones. The key is then reopened as writable before four values are set: the
        /// transport DLL list, the technology and the resource ID list as multi-strings, and the
        /// enabled flag as a plain string.
        /// </summary>
        public void SetDefaultRegistry()
        {
            RegistryKey QMSLUDTKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Talvavan\\WELVIRIO\\QMSLUserDefinedTransport", RegistryKeyPermissionCheck.ReadWriteSubTree);
           
            // Load our changed key
            QMSLUDTKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Talvavan\\WELVIRIO\\QMSLUserDefinedTransport",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            QMSLUDTKey.SetValue("QMSLUdtDllArray", new string[] { "C:\\Program Files (x86)\\Talvavan\\ELBERIA\\bin\\QMSL_WiGig_Transport.dll", "" }, RegistryValueKind.MultiString);
            QMSLUDTKey.SetValue("QMSLUdtTechnology", new string[] { "Wigig" }, RegistryValueKind.MultiString);
            QMSLUDTKey.SetValue("ResourceIdArray", new string[] { "127.0.0.1:localhost" }, RegistryValueKind.MultiString);
            QMSLUDTKey.SetValue("UDTEnabled", "True");
            QMSLUDTKey.Close();
        }
        private void InitializeClassMembers()
        {
            // Only Connect is visible at first. The connect and disconnect handlers swap the two
            // buttons.
            btnDisconnect.Visibility = Visibility.Collapsed;
            cbPickConfig.DataContext = cfgViewModel;
            UpdateResourceIdFromRegistry();
                        
            

        }

        /// <summary>
        /// Clears the combo list and refills it in registry order with indexes 0, 1, 2 and so on.
        /// For a list of three IDs, the second one gets index 1.
        /// </summary>
        private void UpdateResourceIdFromRegistry()
        {
            List<string> listOfResIds = new List<string>();
            RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.GetResourceIdListFromRegistry(ref listOfResIds);

            cfgViewModel.RemoveAllItems();
            int index = 0;
            foreach (string resId in listOfResIds)
            {
                cfgViewModel.AddItem(index, resId);
                index++;
            }
        }
        #endregion

        #region User Interface Event Handlers

        private void cbPickConfig_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                string selectString = cfgViewModel.GetSelectedItemName();

                // Splits at the first colon. "host:if0" puts "host" in the address box and makes
                // "if0" the only interface choice. With no colon, or a colon in first place, split
                // is -1 or 0 and nothing changes. A colon as the last character gives an empty
                // interface name.
                int split = selectString.IndexOf(':');

                if (split > 0)
                {
                    txbDmToolsIP.Text = selectString.Substring(0, split);
                    if (selectString.Length - split-1>=0)
                    {
                        //Initializes the interface name based on the entry in registry
                        //User can later change the interface name based on availablity
                        String interfaceName = selectString.Substring(split + 1, selectString.Length - split - 1);
                        cbInterfaceName.Items.Clear();
                        cbInterfaceName.Items.Add(interfaceName);
                        cbInterfaceName.SelectedItem = interfaceName;
                    }
                }
            }

            catch (Exception ex)
            {
                // Any failure here, such as IndexOf on a null selected name, is shown in a message
                // box.
                MessageBox.Show("Encountered exception: " + ex.Message);
            }
        }

        private void cbPickConfig_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Throws when no item has been hovered yet, and the catch reports that to the
                // activity area.
                string confName = ((QComboBoxItem)cfgHighlightItem.Content).DisplayMember;
                if (MessageBox.Show(
                    "Are you sure you want to delete " + confName + " saved item from saved configuration?",
                    "Delete config?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    int index = 0;
                    // Finds the position of the first item whose display text matches. If none
                    // matches, index ends up equal to the item count.
                    foreach (QComboBoxItem item in cbPickConfig.Items)
                    {
                        string displayMember = item.DisplayMember;
                        if (displayMember == confName)
                            break;
                        index++;
                    }
                    // Delete item
                    RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.DeleteResourceIdIndexFromRegistry(index);
                    // Reloading makes the combo indexes match registry positions again after the
                    // delete.
                    UpdateResourceIdFromRegistry();
                }
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                    "ADD_WELVIRIO_MESSAGE", ex.Message);
            }
        }

        private void OnConfigComboBoxMove(object sender, MouseEventArgs e)
        {
            cfgHighlightItem = (ComboBoxItem)sender;
        }

        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // Attempt to connect with the DMtools, using IP and Interface Name
                string DmToolsIP = txbDmToolsIP.Text;
                string InterfaceName = cbInterfaceName.Text.ToString();

                // An empty address or interface stops the connect before the target is called. The
                // message goes to both the activity area and a message box.
                if (string.IsNullOrEmpty(InterfaceName) || string.IsNullOrEmpty(DmToolsIP))
                {
                    throw new Exception("DmTools IP or Interface name is null or empty! Check input");
                }

                // If this throws, the buttons stay as they were and the catch reports the error.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.ConnectToDUT(DmToolsIP, InterfaceName);

                // -------------------- Update Toolbar Elements -------------------

                m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_CONNECTED_ICON", null);
                // UI Elements
                btnConnect.Visibility = Visibility.Collapsed;
                btnDisconnect.Visibility = Visibility.Visible;

                // updates
                string message = string.Empty;
                string level = string.Empty;
                // Fetches the last API log message, which is echoed into the activity area.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.GetLastApiLogs(ref message, ref level);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", message);
                 
                // Make API call, check to see if connection went fine
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.IsDUTConnected();
                // Logging
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.GetLastApiLogs(ref message, ref level);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", message);
                    
                // Update Statusbar UI
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WIGIG_ADD_RESOURCEID",
                    "ResourceID : " + DmToolsIP.ToString() + ":" + InterfaceName.ToString() + " : Connected");
                // The status bar text uses the UDT_WIGIG keys and joins address and interface with
                // ":", as in the saved IDs.
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WIGIG_ADD_CONNECT_METHOD", "Mode: User Defined Transport");

                // Update Log
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", DmToolsIP.ToString() + ": " + InterfaceName.ToString() + ": Connected");
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", ex.Message);
                MessageBox.Show(ex.Message);
            }

        }

        private void btnDisonnect_Click(object sender, RoutedEventArgs e)
        {

            try
            {
               
                    // The icon, buttons and status texts switch to the disconnected state only
                    // after DisconnectDUT returns. A failure leaves them unchanged.
                    RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.DisconnectDUT();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_DISCONNECTED_ICON", null);
               
                 // update UI
                btnConnect.Visibility = Visibility.Visible;
                btnDisconnect.Visibility = Visibility.Collapsed;

                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WIGIG_ADD_RESOURCEID",
                    "ResourceID: Disconnected");
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WIGIG_ADD_SWVERSION", "---");
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "UDT_WIGIG_ADD_CONNECT_METHOD", "Mode: No Device Connected");

                // updates
                string message = string.Empty;
                string level = string.Empty;
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.GetLastApiLogs(ref message, ref level);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", message);
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", ex.Message);
            }

        }


        private void btnSaveConfig_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                
                // The list is reloaded before and after saving the text "address:interface", so
                // the combo matches the registry once the save has run.
                UpdateResourceIdFromRegistry();
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.SaveResourceIdToRegistry(txbDmToolsIP.Text + ":" + cbInterfaceName.Text.ToString());
                UpdateResourceIdFromRegistry();
                cbPickConfig.DataContext = cfgViewModel;

               
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", ex.Message);
            }

        }

        private void cbInterfaceName_DropDownOpened(object sender, EventArgs e)
        {
            try
            {
             
                List<string> interfaceList = new List<string>();                
                // Interfaces are scanned from the address currently typed. The items are replaced
                // only after the scan returns, so a failed scan leaves the old choices in place.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTWiGigTarget.ScanInterfacesFromDmTools(txbDmToolsIP.Text, ref interfaceList);
                cbInterfaceName.Items.Clear();
                foreach (string inter in interfaceList)
                {
                    cbInterfaceName.Items.Add(inter);
                }
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_WELVIRIO_MESSAGE", ex.Message);
            }
        }

       
        #endregion

    }
}
