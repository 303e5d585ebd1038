/*
 * Lets the user choose a WLAN chipset, RF calibration source, instance and board data file, then
 * loads the device under test through the target's CallAPI and reports the outcome through a log
 * delegate. The constructor restores the last board data path and the three combo selections from
 * a per-user registry key. Each load that returns without an exception writes the chipset,
 * calibration and instance choices back to that key. BDF_Select_Click and LoadDUT_Control_Click
 * share strBoardData and the view models in loaddutProperties. The chipset string chosen in the
 * combo decides both the file filter and the device ID, library and TLV version sent on load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using Microsoft.Win32;


namespace RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT
{
    /// <summary>
    /// Interaction logic for LoadDUTUserControl.xaml
    /// </summary>
    public partial class LoadDUTUserControl : UserControl
    {
        /// <summary>
        /// Holds the three combo view models; they are null until AddLoadDUTProperties creates
        /// them, so any code that reads Chipset, RFCalData or Instance must run after it.
        /// </summary>
        private LoadDUTProperties loaddutProperties = new LoadDUTProperties();
        /// <summary>
        /// Invoked through DynamicInvoke with a three-element array, so the assigned delegate must
        /// take a ControlArea, a string and an object in that order, or the call fails at run time.
        /// </summary>
        private Delegate logMessageDelegate;
        /// <summary>
        /// Write-only; until a host assigns it, InitiateMessageSend drops every message, including
        /// any raised while the constructor runs.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        /// <summary>
        /// Board data path sent on load. It is null when the registry holds no saved path, a single
        /// space when the chosen chipset needs no board data file, and otherwise the full path
        /// picked in the file dialog.
        /// </summary>
        string strBoardData = "";

        /// <summary>
        /// Kept as a field so the chipset combo can be set up for editable text search after
        /// ControlFactory builds it.
        /// </summary>
        private ComboBox cmbchip;

        /// <summary>
        /// Relative to HKEY_CURRENT_USER, so the remembered choices are per Windows user; the
        /// constants below are value names inside this key.
        /// </summary>
        const string WlanRegKey = @"Software\Talvavan\QRCT\WLAN";
        const string WlanRegKeyRegDomain = "LastRegDomain";
        const string WlanRegKeyChipSelect = "LastChipId";
        const string WlanRegKeyRFCALSource = "LastRFCALSource";
        const string WlanRegKeyInstance = "LastInstance";
        const string WlanRegKeyBoardDataFilePath = "LastBoardDataFilePath";


        /// <summary>
        /// Constructor initializing the Load DUT UI
        /// </summary>
        public LoadDUTUserControl()
        {
            InitializeComponent();
            // Independent of the controls, so it can run first; a missing value leaves
            // strBoardData null.
            strBoardData = getBoardDataFilePath();
            // Must precede getChipSelection, which writes ValueSelected on the view models created
            // here.
            AddLoadDUTProperties();
            // An error here is passed to InitiateMessageSend, but logMessageDelegate cannot be set
            // yet, so it shows only as cleared selections.
            getChipSelection();
        }
        /// <summary>
        /// It invokes MessageController to add message in the message
        /// area of QRCT. It invokes the delegate and satisfy the request.
        /// Invokes method defined in messagecontroller
        /// </summary>
        /// <param name="controlArea">
        ///  This enum provides what type of log message to be sent. Refer ModuleLib.Interfaces.ControlArea
        /// </param>
        /// <param name="messageType">
        /// name of the method to be invoked
        /// </param>
        /// <param name="suppliedData">
        /// logmessage to be added
        /// </param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke maps array element i to delegate parameter i, so this order must match
            // the delegate's signature.
            object[] messageParameters = new object[3];
            messageParameters[0] = controlArea;
            messageParameters[1] = messageType;
            messageParameters[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(messageParameters);
            }
        }

        /// <summary>
        /// Opens the key for writing, creating it on first use, and stores the chipset. A null
        /// calibration source or instance deletes that value instead, and the false argument to
        /// DeleteValue means an already missing value raises no error.
        /// </summary>
        private void saveChipSelection(string chipId, string rfCalSource, string instance)
        {
            RegistryKey regKeyWlan = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (regKeyWlan == null)
            {
                regKeyWlan = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }
            if (regKeyWlan != null)
            {
                regKeyWlan.SetValue(WlanRegKeyChipSelect, chipId);
                if (rfCalSource != null)
                    regKeyWlan.SetValue(WlanRegKeyRFCALSource, rfCalSource);
                else
                    regKeyWlan.DeleteValue(WlanRegKeyRFCALSource, false);
                if (instance != null)
                    regKeyWlan.SetValue(WlanRegKeyInstance, instance);
                else
                    regKeyWlan.DeleteValue(WlanRegKeyInstance, false);
                regKeyWlan.Close();
            }
 
        }

        /// <summary>
        /// Copies each saved value into its combo only when present, so a partly filled key
        /// restores what it has and leaves the other combos at their defaults.
        /// </summary>
        private void getChipSelection()
        {
            RegistryKey regKeyWlan = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

            try
            {
                if (regKeyWlan != null)
                {
                    if (regKeyWlan.GetValue(WlanRegKeyChipSelect) != null)
                    {
                        loaddutProperties.Chipset.ValueSelected = (string)regKeyWlan.GetValue(WlanRegKeyChipSelect);
                    }
                    if (regKeyWlan.GetValue(WlanRegKeyRFCALSource) != null)
                    {
                        loaddutProperties.RFCalData.ValueSelected = (string)regKeyWlan.GetValue(WlanRegKeyRFCALSource);
                    }
                    if (regKeyWlan.GetValue(WlanRegKeyInstance) != null)
                    {
                        loaddutProperties.Instance.ValueSelected = (string)regKeyWlan.GetValue(WlanRegKeyInstance);
                    }

                    regKeyWlan.Close();
                }
            }
            catch (Exception ex)
            {
                // Reached, for example, when a stored value is not a string and the cast fails;
                // all three selections are cleared together so no mix of restored and default
                // values remains.
                loaddutProperties.Chipset.ValueSelected = null;
                loaddutProperties.RFCalData.ValueSelected = null;
                loaddutProperties.Instance.ValueSelected = null;
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                // The key is closed here too, because the Close in the try block is skipped when
                // an earlier line throws.
                if (regKeyWlan != null)
                {
                    regKeyWlan.Close();
                }
            }
        }

        /// <summary>
        /// Uses the same open-or-create steps as saveChipSelection, so either save can be the one
        /// that first creates the key.
        /// </summary>
        private void saveBoardDataFilePath(string path)
        {
            RegistryKey regKeyWlan = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (regKeyWlan == null)
            {
                regKeyWlan = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }
            if (regKeyWlan != null)
            {
                regKeyWlan.SetValue(WlanRegKeyBoardDataFilePath, path);
                regKeyWlan.Close();
            }

        }

        /// <summary>
        /// Returns an empty string when the key does not exist, but null when the key exists
        /// without a saved path, because GetValue gives null for a missing value and the cast keeps
        /// it.
        /// </summary>
        private string getBoardDataFilePath()
        {
            RegistryKey regKeyWlan = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            string boardDataFilePath = "";
            if (regKeyWlan != null)
            {
                boardDataFilePath = (string)regKeyWlan.GetValue(WlanRegKeyBoardDataFilePath);
                regKeyWlan.Close();
            }
            return boardDataFilePath;
        }

        /// <summary>
        /// Implement the UI block to select bdf file
        /// </summary>
        private void BDF_Select_Click(object sender, EventArgs e)
        {
            
            // For these chipset values no file is chosen; a single space is stored in place of a
            // path, and LoadDUT_Control_Click later sends it as BoardDataPath.
            if (loaddutProperties.Chipset.ValueSelected == "17" ||
                loaddutProperties.Chipset.ValueSelected == "18" ||
                loaddutProperties.Chipset.ValueSelected == "20" ||
                loaddutProperties.Chipset.ValueSelected == "22")
            {
                strBoardData = " ";
                saveBoardDataFilePath(strBoardData);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "No need BDF");
                return;
            }
               
            OpenFileDialog dialog = new OpenFileDialog();

            // These chipset values take an .art script instead of a .bin board data file; every
            // other value, including an unlisted one, gets the .bin filter.
            if (loaddutProperties.Chipset.ValueSelected == "9" ||
                loaddutProperties.Chipset.ValueSelected == "10" ||
                loaddutProperties.Chipset.ValueSelected == "11" ||
                loaddutProperties.Chipset.ValueSelected == "13" ||
                loaddutProperties.Chipset.ValueSelected == "14" ||
                loaddutProperties.Chipset.ValueSelected == "15")
            {
                dialog.Filter = "art files (*.art)|*.art";
                dialog.Title = "Please select .art script file";
            }
            else
            {
                dialog.Filter = "bin files (*.bin)|*.bin";
                dialog.Title = "Please select BD file";
            }
            
            // ShowDialog returns a nullable bool, which is true only when the user confirms a
            // file.
            var result = dialog.ShowDialog();

            if (result == true && dialog.FileName.Length > 0)
            {
                strBoardData = dialog.FileName;
            }
            else
            {
                // On cancel, strBoardData and the registry value stay as they were, so a
                // previously chosen file is still used on the next load.
                MessageBox.Show("You must select Board Data file.", "Board Data file select error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // save path to the registry
            saveBoardDataFilePath(strBoardData);
        }

        /// <summary>
        /// Implement the UI block to LOAD DUT
        /// </summary>
        private void LoadDUT_Control_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string deviceID;
                string deviceLibary;
                
                LoadDUTIn loadDutCommand = new LoadDUTIn();
                
                // Reset before every load so a TLV version of 2 set for an earlier chipset does
                // not carry over; only cases 17, 18, 20, 21 and 22 raise it again.
                WlanCommand.TlvVer = 1;
                // Maps the combo's string value to a hex device ID and a library name; several
                // values share an ID, for example 0, 8, 15 and 17 all use 0x0040.
                switch (loaddutProperties.Chipset.ValueSelected)
                {
                    case "0":
                        deviceID = "0x0040";
                        deviceLibary = "qc9900";
                        break;

                    case "1":
                        deviceID = "0x003E";
                        deviceLibary = "qc6174";
                        break;

                    case "2":
                        deviceID = "0x003C";
                        deviceLibary = "qc98xx";
                        break;

                    case "4":
                        deviceID = "0x003B";
                        deviceLibary = "ar6004";
                        break;

                    case "6":
                        deviceID = "0x0046";
                        deviceLibary = "qc9984";
                        break;

                    case "7":
                        deviceID = "0x0056";
                        deviceLibary = "qc9886";
                        break;

                    case "8":
                        deviceID = "0x0040";
                        deviceLibary = "ipq4019";
                        break;

                    case "9":
                        deviceID = "0x003F";
                        deviceLibary = "ar9561";
                        break;

                    case "10":
                        deviceID = "0x003D";
                        deviceLibary = "ar9531";
                        break;

                    case "11":
                        deviceID = "0x0039";
                        deviceLibary = "ar9551";
                        break;

                    case "12":
                        deviceID = "0x003E";
                        deviceLibary = "ar6006";
                        break;

                    case "13":
                        deviceID = "0x0030";
                        deviceLibary = "ar9300";
                        break;

                    case "14":
                        deviceID = "0x002e";
                        deviceLibary = "ar9287";
                        break;
                        
                    case "15":
                        deviceID = "0x0040";
                        deviceLibary = "qcn5500";
                        break;
                                           
                    case "16":
                        deviceID = "0x003E";
                        deviceLibary = "qca4020";
                        break;

                    case "17":
                        deviceID = "0x0040";
                        deviceLibary = "wcn39xx";
                        WlanCommand.TlvVer = 2;
                        break;

                    case "18":
                        deviceID = "0x0040";
                        deviceLibary = "ipq807x";
                        WlanCommand.TlvVer = 2;
                        break;

                    case "19":
                        deviceID = "0x0050";
                        deviceLibary = "qc98xx";
                        break;

                    case "20":
                        deviceID = "0x0040";
                        deviceLibary = "qc6390";
                        WlanCommand.TlvVer = 2;
                        break;

                    case "21":
                        deviceID = "0x0040";
                        deviceLibary = "ipq807x";
                        WlanCommand.TlvVer = 2;
                        break;

                    case "22":
                        deviceID = "0x0040";
                        deviceLibary = "qc6490";
                        WlanCommand.TlvVer = 2;
                        break;

                    // An unlisted value leaves both strings empty; Convert.ToInt32 cannot parse an
                    // empty string, so the conversion below throws and the general catch logs a
                    // failure.
                    default:
                        deviceID = "";
                        deviceLibary = "";
                        break;
                }

                // Stored in upper case on the shared WlanCommand, e.g. "qc6174" becomes "QC6174",
                // while DeviceLibrary below keeps the lower-case name.
                WlanCommand.Chipset = deviceLibary.ToUpper();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Load device: " + WlanCommand.Chipset);
             
                // Base-16 parsing accepts the 0x prefix, so "0x003E" becomes 62 and "0x0040"
                // becomes 64.
                loadDutCommand.DeviceID = Convert.ToInt32(deviceID, 16);
                loadDutCommand.DeviceLibrary = deviceLibary;
                // A null calibration selection converts to 0, while a non-numeric one throws and
                // is caught by the general handler.
                loadDutCommand.EEPROMType = Convert.ToInt32(loaddutProperties.RFCalData.ValueSelected);
                loadDutCommand.BoardDataPath = strBoardData;
                // strBoardData is null when no path was ever saved or selected; a single space is
                // sent in its place.
                if (loadDutCommand.BoardDataPath == null)
                {
                    loadDutCommand.BoardDataPath = " ";
                }
                // Builds the sorted argument list from the command object's properties; a return
                // value of 1 means success, and any other value is reported as a failure.
                byte isSuccessful = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_WLAN_Pritebex_LoadDUT", CommandObjectParser.GetSortedListFromCommandObject(loadDutCommand), loadDutCommand);
                
                WlanCommand.SetWLANInstance(loaddutProperties.Instance.ToString());

                // Runs whether CallAPI reported success or failure, but is skipped when anything
                // above threw, so only loads that reached the device update the remembered
                // choices.
                saveChipSelection(loaddutProperties.Chipset.ValueSelected, loaddutProperties.RFCalData.ValueSelected, loaddutProperties.Instance.ValueSelected);

                if (isSuccessful == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Load success");
                }
                else
                {                    
                    // The button's Tag supplies the function name shown in the message, giving
                    // text of the form "Failed: <tag>()".
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnLoadDUT.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException exception)
            {
                // Input errors add their own message to the failure line, unlike the general
                // handler below.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnLoadDUT.Tag.ToString() + "() : " + exception.Message);
            }
            catch (Exception exception)
            {
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnLoadDUT.Tag.ToString() + "()");

                // Other exceptions log only the generic failure line, plus their message when the
                // exception's Source is QMSL_CommandCenter.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
                
            }
        }

        /// <summary>
        /// Add load DUT properties to the UI
        /// </summary>
        private void AddLoadDUTProperties()
        {
            // Adds one auto-width column and places every control in it by that column's index, so
            // the layout holds however many columns the XAML already defines.
            grdLoadDUTProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            int columnIndex = grdLoadDUTProperties.ColumnDefinitions.Count - 1;

            // Row 0 of the new column holds the header text.
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties", ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), grdLoadDUTProperties, 0, columnIndex);

            // Rows 0, 4 and 5 match no case, so only rows 1 to 3 receive controls: chipset,
            // calibration source and instance, in that order.
            for (int rowIndex = 0; rowIndex <= 5; rowIndex++)
            {
                switch (rowIndex)
                {
                    case 1:
                        loaddutProperties.Chipset = new QComboBoxViewModel();
                        loaddutProperties.Chipset.SetComboBoxDataContext<Constants.Chipsets>();
                        cmbchip = ControlFactory.GetQComboBox(loaddutProperties.Chipset);
                        // Text search matches typed text against each item's DisplayMember, so
                        // with IsEditable set the user can type the start of a chipset name to
                        // jump to it.
                        TextSearch.SetTextPath(cmbchip, "DisplayMember");

                        cmbchip.IsTextSearchEnabled = true;
                        cmbchip.IsEditable = true;               
                        ControlFactory.AddControlInGrid(cmbchip, grdLoadDUTProperties, rowIndex, columnIndex);
                        break;

                    case 2:
                        loaddutProperties.RFCalData = new QComboBoxViewModel();
                        loaddutProperties.RFCalData.SetComboBoxDataContext<Constants.RFCalData>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(loaddutProperties.RFCalData), grdLoadDUTProperties, rowIndex, columnIndex);
                        break;

                    case 3:
                        loaddutProperties.Instance = new QComboBoxViewModel();
                        loaddutProperties.Instance.SetComboBoxDataContext<Constants.Instance>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(loaddutProperties.Instance), grdLoadDUTProperties, rowIndex, columnIndex);
                        break;
                }
            }
        }
    }
}
