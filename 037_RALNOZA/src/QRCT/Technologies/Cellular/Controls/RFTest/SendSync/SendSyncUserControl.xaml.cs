/*
 * Sends a raw request packet typed by the user to the target through CallAPI with the
 * "QLIB_SendSync_String" method, and writes the sent and received strings to the log area through
 * the InitiateMessageSend delegate. It also lets the user keep named request packets: each is held
 * in the commands dictionary as "CHECKED:packet" or "UNCHECKED:packet" and stored in the
 * application config dictionary under one key as a run of "name:flag:packet;" records. Save and
 * Delete rewrite that whole string, then call LoadSettingFromConfigManager, which parses it back
 * and refills the combo box. Choosing a combo box entry puts its packet, its format flag and its
 * name back into the editing controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Constants;
using WPF_QUserControl = RALNOZA.WPF.Controls.CustomControls.QUserControl;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.SendSync
{   
    #region Classes

    /// <summary>
    /// SendSync In Class
    /// </summary>
    class SendSyncIn
    {
        /// <summary>
        /// The Order values rank the properties; a sorted list built from this object by
        /// CommandObjectParser is passed to CallAPI together with the object itself, so this order
        /// is the order the call sees.
        /// </summary>
        [Order(1)]
        public UInt64 TimeOut { get; set; }
        [Order(2)]
        public Byte HexFormat { get; set; }
        [Order(3)]
        public string ReqPkt { get; set; }

        /// <summary>
        /// Only ReqPkt gets a value here; TimeOut and HexFormat stay at zero until a send sets
        /// TimeOut.
        /// </summary>
        public void Init()
        {
            this.ReqPkt = "0";
        }
    }

    #endregion

    /// <summary>
    /// Interaction logic for SendSyncUserControl.xaml
    /// </summary>
    public partial class SendSyncUserControl : WPF_QUserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Members
        /// <summary>
        /// CHECKED and UNCHECKED are the flag prefixes that record whether the hex checkbox was on
        /// when a packet was saved; KEY is the config dictionary key under which every saved
        /// command is kept in one string. The values in commands below hold that prefix, a colon
        /// and the packet text, e.g. "UNCHECKED:1 2 3".
        /// </summary>
        private const string CHECKED = "CHECKED";
        private const string UNCHECKED = "UNCHECKED";
        private const string KEY = "SendSync";
        // Dictionary of commands key->command name; value->hex stream
        private Dictionary<String, String> commands = new Dictionary<String, String>();

        #endregion

        #region Properties

        /// <summary>
        /// SendSync in
        /// </summary>
        private SendSyncIn SendSyncIn { get; set; }

        /// <summary>
        /// SendSync Out
        /// </summary>
        private SendSyncOut SendSyncOut { get; set; }

        #endregion

        #region ICommunication Implementation

        /// <summary>
        /// Always returns false without reading its arguments.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool status = false;

            return (status);
        }

        /// <summary>
        /// Initiate Message Send
        /// </summary>
        /// <value>The initiate message send.</value>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        #endregion

        #region ISubscriber implementation
        /// <summary>
        /// Subscriber for the Messages
        /// </summary>
        /// <param name="message"></param>
        public void OnMessage(PanelMessages message)
        {}

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SendSyncUserControl()
        {
            // InitializeComponent has to run first so the named controls exist before their
            // DataContext and Text are set; both Init calls come before the binding so the
            // controls start from initialized objects.
            InitializeComponent();

            /// Allocating Send Sync
            this.SendSyncIn = new SendSyncIn();
            this.SendSyncIn.Init();
            this.SendSyncOut = new SendSyncOut();
            this.SendSyncOut.Init();

            // The request box and the format checkbox take SendSyncIn as data context, and the
            // response block takes SendSyncOut, the object CallAPI receives as its output.
            this.txbRequextPacket.DataContext = this.SendSyncIn;
            this.tblResponsePacket.DataContext = this.SendSyncOut;
            // The starting note matches the unchecked, decimal state, the same text UpdateNoteText
            // shows when the box is not checked.
            this.tblNote.Text = "Note: Enter space delimited decimal values";
            this.chkFormat.DataContext = this.SendSyncIn;

            // Runs last so the combo box is filled from the saved config as soon as the control is
            // built.
            this.LoadSettingFromConfigManager();
        }
        #endregion

        #region Events

        /// <summary>
        /// Format In Hex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.UpdateNoteText();
        }

        private void UpdateNoteText()
        {
            // IsChecked is a nullable bool; comparing with true sends both false and null to the
            // decimal text.
            if (chkFormat.IsChecked == true)
            {
                this.tblNote.Text = "Note: Enter space delimited hex values";
            }
            else
            {
                this.tblNote.Text = "Note: Enter space delimited decimal values";
            }
        }

        /// <summary>
        /// Format In Decimal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.UpdateNoteText();
        }

        /// <summary>
        /// Clears the text boxes on the RF Test Page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Only the request and response are cleared; the command name and the saved command
            // list stay as they are.
            txbRequextPacket.Clear();
            tblResponsePacket.Text = "";
        }

        /// <summary>
        /// Send Button Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // Declared outside the try so the catch block can still name the method in its failure
            // message.
            string strCallAPIMethodName = string.Empty;
            try
            {
                byte iCallAPIStatus;
                string strSend = string.Empty;
                string strReceived = string.Empty;

                strCallAPIMethodName = "QLIB_SendSync_String";

                // The timeout is set to 1000 on every send, so any earlier value in SendSyncIn is
                // replaced before the call.
                SendSyncIn.TimeOut = 1000;
                // Call the API
                iCallAPIStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(strCallAPIMethodName, ref strSend, ref strReceived, CommandObjectParser.GetSortedListFromCommandObject(this.SendSyncIn), SendSyncIn, CommandObjectParser.GetSortedListFromCommandObject(SendSyncOut), SendSyncOut); 

                // The SEND line is logged whatever the result; a status of 1 logs the received
                // string, and any other value logs only the method name as failed. The delegate is
                // called with no null check, so this handler relies on InitiateMessageSend being
                // assigned.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                if (iCallAPIStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCallAPIMethodName);
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCallAPIMethodName + "()");
                // Every exception logs the generic failure line; only one whose Source is
                // "QMSL_CommandCenter" also has its message logged.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Save Button Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The checks run in order (empty name, empty packet, name with ':' or ';') and the
                // first one that fails logs an error and stops. Colon and semicolon are the field
                // and record separators of the stored string, so a name holding one would split
                // into wrong parts when the string is read back.
                if (string.IsNullOrEmpty(this.txtCommandName.Text)) // check if Description is NULL
                {
                    LoggerFactory.Logger.LogMessage("Description field can't be NULL!", LogCategory.Error);       
                    return;
                }
                else if (string.IsNullOrEmpty(this.txbRequextPacket.Text)) // check if Request packer is NULL
                {
                    LoggerFactory.Logger.LogMessage("Request byte stream can't be NULL!", LogCategory.Error);
                    return;
                }
                else if (this.txtCommandName.Text.Contains(":") || this.txtCommandName.Text.Contains(";"))
                {
                    LoggerFactory.Logger.LogMessage("Description can't contain : or ;", LogCategory.Error);
                    return;
                }

                // Add/update the command to the dictionary.
                if (chkFormat.IsChecked == true)
                    commands[this.txtCommandName.Text] = CHECKED + ":" + this.txbRequextPacket.Text;
                else
                    commands[this.txtCommandName.Text] = UNCHECKED + ":" + this.txbRequextPacket.Text;

                // Concatenate the dictionary to a string.
                string dictionaryString = "";
                // Rebuilds the whole stored string from the dictionary. Assigning through the
                // indexer above replaces an entry with the same name, so there is one record per
                // name, e.g. {"ping": "UNCHECKED:1 2 3"} becomes "ping:UNCHECKED:1 2 3;".
                foreach (KeyValuePair<string, string> item in commands)
                {
                    dictionaryString += item.Key.ToString() + ":" + commands[item.Key] + ";";
                }

                // Save the string to the config file.
                ConfigFactory.ConfigManager.Config.AppDictionary.Data[KEY] = dictionaryString;
                // Writes the config file to disk, then the reload below parses the new string
                // again and rebinds the combo box so it lists the saved name.
                ConfigFactory.ConfigManager.UpdateConfigFile();
                LoggerFactory.Logger.LogMessage("Command saved to QRCT user configuration file.", LogCategory.Info);

                // Load the settings
                LoadSettingFromConfigManager();
            }
            catch (Exception ex)
            {
                LoggerFactory.Logger.LogMessage("Exception:" + ex.Message, LogCategory.Error);
            }
        }

        /// <summary>
        /// Delete Button Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The name must match a key exactly, using the dictionary's default case-sensitive
            // comparison; if it does not, nothing is changed or logged.
            if (commands.ContainsKey(this.txtCommandName.Text))
            {
                // The entry is removed from the in-memory dictionary before the rebuild, so the
                // reload, which only adds entries, cannot bring it back. If this was the last
                // command, the stored string becomes empty and the reload takes its empty-string
                // branch, which empties the combo box.
                commands.Remove(this.txtCommandName.Text);
                // Concatenate the dictionary to a string.
                string dictionaryString = "";
                foreach (KeyValuePair<string, string> item in commands)
                {
                    dictionaryString += item.Key.ToString() + ":" + commands[item.Key] + ";";
                }

                // Save the string to the config file.
                ConfigFactory.ConfigManager.Config.AppDictionary.Data[KEY] = dictionaryString;
                ConfigFactory.ConfigManager.UpdateConfigFile();
                LoggerFactory.Logger.LogMessage("Command saved to QRCT user configuration file.", LogCategory.Info);

                // Load the settings
                LoadSettingFromConfigManager();
            }
        }

        /// <summary>
        /// Parses the stored string into commands and the combo box. For example, "ping:UNCHECKED:1
        /// 2 3;" splits on ';' into one record, then on ':' into ["ping", "UNCHECKED", "1 2 3"],
        /// giving commands["ping"] = "UNCHECKED:1 2 3". The dictionary is not cleared first, so
        /// parsed entries are merged into whatever it already holds. If the key is missing, the
        /// combo box is left untouched.
        /// </summary>
        private void LoadSettingFromConfigManager()
        {
            try
            {
                // Split delimiters
                char[] semicolon = { ';' };
                char[] colon = { ':' };

                string commandString = "";

                // Check if the key exists, if so, load the information in the commandString.
                if (ConfigFactory.ConfigManager.Config.AppDictionary.Data.ContainsKey(KEY))
                {
                    commandString = ConfigFactory.ConfigManager.Config.AppDictionary.Data[KEY];

                    // Load dictionary and populate combobox
                    List<String> commandNames = new List<String>();
                    if (!string.IsNullOrEmpty(commandString))
                    {
                        String[] commandArray = commandString.Split(semicolon, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < commandArray.Length; i++)
                        {
                            // RemoveEmptyEntries drops empty parts, so "a::b" yields two parts and
                            // is skipped by the check below; parts after the third, e.g. from a
                            // packet that holds a colon, are not stored.
                            String[] commandHexString = commandArray[i].Split(colon, StringSplitOptions.RemoveEmptyEntries);
                            // Records with fewer than three parts are neither put in the dictionary
                            // nor listed in the combo box.
                            if (commandHexString.Length >= 3)
                            {
                                commands[commandHexString[0]] = commandHexString[1] + ":" + commandHexString[2]; // combination of checked/unchecked:hex string
                                commandNames.Add(commandHexString[0]);
                            }
                        }

                        // The old source is cleared before the freshly built list is bound, so the
                        // combo box shows only the names parsed in this pass.
                        cboLastCommands.ItemsSource = null;
                        cboLastCommands.ItemsSource = commandNames;
                        // Log if loaded
                        LoggerFactory.Logger.LogMessage("Commands loaded from QRCT user configuration file.", LogCategory.Info);
                    }
                    else
                    {
                        // Clear combobox
                        cboLastCommands.ItemsSource = null;
                        cboLastCommands.ItemsSource = commandNames;
                        // Log if loaded
                        LoggerFactory.Logger.LogMessage("No command is loaded from QRCT user configuration file.", LogCategory.Info);
                    }
                }
                else // Key doesn't exist.
                    LoggerFactory.Logger.LogMessage("No command is loaded from QRCT user configuration file.", LogCategory.Info);
            }
            catch (Exception ex)
            {
                LoggerFactory.Logger.LogMessage("Exception:" + ex.Message, LogCategory.Error);
            }
        }
       
        /// <summary>
        /// Command selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboLastCommands_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which includes the moment the source
            // is set to null during a reload, so that event is ignored.
            if (cboLastCommands.SelectedIndex != -1) // some item is picked
            {
                if (!(commands.Count < 1))
                {
                    char[] colon = { ':' };

                    // Every name in the combo box was added to commands in the same loop that
                    // built the list, so this lookup finds the name the user picked.
                    string commandHex = commands[cboLastCommands.SelectedItem.ToString()];
                    // "UNCHECKED:1 2 3" splits into ["UNCHECKED", "1 2 3"]; an entry with an empty
                    // packet leaves a single part and goes to the error log instead.
                    String[] commandArray = commandHex.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                    if (commandArray.Length >= 2)
                    {
                        this.txbRequextPacket.Text = commandArray[1];

                        // ToUpper makes the flag comparison ignore case; any flag other than
                        // CHECKED turns the hex format off.
                        if (commandArray[0].ToUpper() == CHECKED)
                            chkFormat.IsChecked = true;
                        else
                            chkFormat.IsChecked = false;

                        // The name is copied into the name box as well, so a following Save or
                        // Delete acts on this same entry.
                        this.txtCommandName.Text = cboLastCommands.SelectedItem.ToString();
                    }
                    else
                    {
                        LoggerFactory.Logger.LogMessage("Something is wrong with the string", LogCategory.Error);
                    
                    }
                }
                // End if there are elements
            }
            // End item is picked
        }
        #endregion
    }
}
