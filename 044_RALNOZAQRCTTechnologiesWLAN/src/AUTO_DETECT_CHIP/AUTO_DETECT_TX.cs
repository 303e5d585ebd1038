/*
 * A WPF control that finds out which WLAN chip is attached and shows the matching TX panel. On
 * auto-detect it loads a default device, reads the chip's version string, takes a chip family from
 * it, may load a second device library, and then shows the Helium or Lithium TX panel plus the
 * report panel. Manual select skips detection and uses the chipset already held in
 * WlanCommand.Chipset. That shared value is set by both handlers and also decides which
 * sub-control Save and Load use. All logging goes through InitiateMessageSend, which the framework
 * assigns after construction.
 */
using System;
using System.ComponentModel;
using System.IO;//FOR FILE IO
using System.Windows;//FOR MESSAGEBOX
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;//FOR DELGATE HOOK TO TXCONTROL
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;


namespace RALNOZA.QRCT.Technologies.WLAN.AUTO_DETECT_CHIP
{
    /// <summary>
    /// Interaction logic for wlan_auto_detect_tx.xaml
    /// </summary>
    public partial class AUTO_DETECT_TX : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region ICommunication

        /// <summary>
        /// Gets the Description for this module.
        /// </summary>
        public string DisplayName
        {
            get { return "TX"; }
        }

        /// <summary>
        /// Gets the technology for which this module
        /// is being used.
        /// </summary>
        public string Technology
        {
            // Also used as the prefix of the saved panel file, giving "AUTO DETECT
            // CHIP_TX_WLAN_Panel_State.xml".
            get { return "AUTO DETECT CHIP"; }
        }

        /// <summary>
        /// Gets the ControlType which determines how 
        /// this control is to be used.
        /// </summary>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.StandAlone; }
        }


        #endregion ICommunication

        #region constructor

        /// <summary>
        /// ctor
        /// </summary>
        public AUTO_DETECT_TX()
        {
            // Must run first: InitializeComponent, called inside it, creates the sub-controls
            // whose delegates are assigned below.
            InitializeClassMembers();

            // The delegate wraps SendMessage rather than InitiateMessageSend itself, because that
            // property is still null here. SendMessage reads it at call time, so the sub-controls
            // and OfdmaCommand reach the framework delegate once it is set.
            DelegateMessageSend LogMethodDelegate = new DelegateMessageSend(SendMessage);
            this.txControlUserCtl.LogMessageDelegate = LogMethodDelegate;
            this.txLithiumUserCtl.LogMessageDelegate = LogMethodDelegate;
            this.txReportUserCtl.LogMessageDelegate = LogMethodDelegate;
            OfdmaCommand.LogMessageDelegate = LogMethodDelegate;
        }
        #endregion constructor

        #region ICommunication members

        /// <summary>
        /// A delegate to send a message.
        /// This delegate is initialized by the Framework and can be used by the
        /// User Control to send a message to the Framework.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }
        /// <summary>
        /// Function to receive a message.
        /// </summary>
        /// <param name="messageType">Type of Message</param>
        /// <param name="suppliedData">Instance of Supporting data</param>
        /// <returns>True or False</returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {

            // Every incoming framework message is ignored and reported as unhandled.
            return false;
        }

        #endregion

        /// <summary>
        /// called when the subscribed event is published
        /// </summary>
        /// <param name="message">message</param>
        public void OnMessage(PanelMessages message)
        {
            //do Nothing;
        }


        /*****TX EVENT HANDLER*****/
        private void auto_detect_click(object sender, RoutedEventArgs e)
        {
            // Each later call overwrites this, so only the last status counts. That is
            // AddTLV2Complete's status, or the second LoadDUT's when that branch runs, and only 1
            // is logged as success.
            byte commandStatus = 0x00; // failure
            // Only the first two slots are filled by the TLV2 calls; empty slots are skipped when
            // logging.
            string[] wlant_command = new string[10]; //carries WLANT Command
            for (int i = 0; i < wlant_command.Length; i++)
            {
                wlant_command[i] = string.Empty;
            }
            string txAirIntfKey = "";
            string chipStr = "";
            string chipFamily = " ";

            try
            {
                //Default phy rf mode and phy ids
                WlanCommand.phyRfMode = "nonDBS";
                // Reset on every click so values from an earlier detection or manual selection
                // don't carry over.
                WlanCommand.txPhyID = "0";
                WlanCommand.txPhyID2 = "1";

                //PLATFORM SPECIFY LOAD
                string chipid = "0x0040";
                // Loads a fixed chip id and library before the chip is known; its status is
                // replaced by the TLV2 calls that follow.
                commandStatus = WlanCommand.LoadDut(chipid, "qc6180");

                //GET CHIP AND BOARD CONFIGURATION INFORMATION
                WlanCommand.AddTLV2Create(200, ref wlant_command[0]);
                // Command 200 is created and completed in two steps, each writing its command text
                // into its own slot for the log.
                commandStatus = WlanCommand.AddTLV2Complete(ref wlant_command[1]);
                #region check chip
                // Reads the "ver_info" response parameter; txAirIntfKey is filled through ref and
                // logged later if non-empty.
                chipStr = WlanCommand.GetTLV2RspParam("ver_info", ref txAirIntfKey);

                // A null version string, or a key with no terminator after it, throws here. That
                // lands in the empty catch, and chipFamily keeps its single-space default.
                try
                {
                    // Upper-casing lets "Chip Family:" in any case match the key.
                    chipStr = chipStr.ToUpper();
                    string strKeyFormat = "CHIP FAMILY:";
                    if (chipStr.Contains(strKeyFormat))
                    {
                        // Example: "CHIP FAMILY:4001,REV" gives startIdx just after the colon and
                        // endIdx at the comma, so chipFamily is "4001".
                        int startIdx = chipStr.IndexOf(strKeyFormat, 0) + strKeyFormat.Length;
                        int endIdx = chipStr.IndexOf(',', startIdx);
                        chipFamily = chipStr.Substring(startIdx, endIdx - startIdx);
                    }
                    else
                    {
                        // Fallback format. Example: "QCA6290 : X" yields the text between "QCA"
                        // and " : ", which is "6290".
                        strKeyFormat = "QCA";
                        if (chipStr.Contains(strKeyFormat))
                        {
                            int startIdx = chipStr.IndexOf(strKeyFormat, 0) + strKeyFormat.Length;
                            int endIdx = chipStr.IndexOf(" : ", startIdx);
                            chipFamily = chipStr.Substring(startIdx, endIdx - startIdx);
                        }
                    }
                }
                catch
                {
                    // unrecognised version string: keep the default chip family
                }

                #endregion
                #region load chip
                // The following command need to be excecuted for AUTO_DETECT Feature
                WlanCommand.Chipset = "WCN39XX";
                // The 4001, 4002, 4007 and 400B families keep "WCN39XX" and skip the second load.
                // The default " " matches none of them, so an unparsed version ends up as IPQ807X.
                if (!chipFamily.Contains("4001") && !chipFamily.Contains("4002") && !chipFamily.Contains("4007") && !chipFamily.Contains("400B"))
                {
                    LoadDUTIn loadDUTIn = new LoadDUTIn();
                    loadDUTIn.DeviceLibrary = "ipq807x";
                    // Only 6290 or 639X switch both the chipset and the library to the qc6390
                    // pair; every other family uses ipq807x.
                    if (chipFamily.Contains("6290") || chipFamily.Contains("639X"))
                    {
                        WlanCommand.Chipset = "QC6390";
                        loadDUTIn.DeviceLibrary = "qc6390";//for all chips
                    }
                    else
                    {
                        WlanCommand.Chipset = "IPQ807X";
                    }

                    // "0x00F0" parsed in base 16 gives 240.
                    loadDUTIn.DeviceID = Convert.ToInt32("0x00F0", 16);
                    loadDUTIn.EEPROMType = 5;
                    loadDUTIn.BoardDataPath = " ";

                    // This status replaces the earlier one and decides the success or failure
                    // message below.
                    commandStatus = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_WLAN_Pritebex_LoadDUT", CommandObjectParser.GetSortedListFromCommandObject(loadDUTIn), loadDUTIn);                   
                }
 
                // The above command need to be excecuted for AUTO_DETECT Feature

                if (WlanCommand.Chipset == "WCN39XX")
                {
                    // The container is cleared first. Adding an element that is already its child
                    // would throw, and repeated clicks would otherwise stack panels.
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapTxHelium);
                    wrapTxHelium.Visibility = Visibility.Visible;
                    wrapContainer.Children.Add(wrapTxReport);
                    wrapTxReport.Visibility = Visibility.Visible;
                }
                else
                {
                    // Only the Lithium path calls this, before its panel is shown.
                    txLithiumUserCtl.AddTxControlProperties();
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapTxLithium);
                    wrapTxLithium.Visibility = Visibility.Visible;
                    wrapContainer.Children.Add(wrapTxReport);
                    wrapTxReport.Visibility = Visibility.Visible;
                }

                // Command texts are logged in slot order.
                foreach (string cmd in wlant_command)
                {
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        InitiateMessageSend((ControlArea.Log), "ADD_QRCT_MESSAGE", cmd);
                    }
                }
                // Logged whatever the load result, before the success or failure line.
                if (!string.IsNullOrEmpty(txAirIntfKey))
                    InitiateMessageSend((ControlArea.Log), "ADD_QRCT_MESSAGE", txAirIntfKey);
                //Check to see if the loaddut was successful
                if (commandStatus == 1)
                    InitiateMessageSend((ControlArea.Log), "ADD_QRCT_MESSAGE", WlanCommand.Chipset + " load SUCCESS.\r\n");
                else
                    InitiateMessageSend((ControlArea.Log), "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "()");
                #endregion
            }
            catch (WLANTestInputException ex)
            {
                // Only WLANTestInputException is caught here; other exceptions leave the handler.
                InitiateMessageSend((ControlArea.Log), "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "() : " + ex.Message);
            }
        }

        /// <summary>
        /// No device is loaded here: the panel switch relies only on WlanCommand.Chipset already
        /// holding a chip choice.
        /// </summary>
        private void manual_select_click(object sender, RoutedEventArgs e)
        {
            // The following command need to be excecuted for MANUAL_SELECT_CHIP Feature
            try
            {
                //Default phy rf mode and phy ids
                WlanCommand.phyRfMode = "nonDBS";
                WlanCommand.txPhyID = "0";
                WlanCommand.txPhyID2 = "1";

                InitiateMessageSend((ControlArea.Log), "ADD_QRCT_MESSAGE", "manual_select_click: try to load " + WlanCommand.Chipset + "...\r\n");
                // QC6180 shares the Helium panel and is then stored as "WCN39XX", so Save and Load
                // later treat both the same way.
                if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
                {
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapTxHelium);
                    wrapTxHelium.Visibility = Visibility.Visible;
                    wrapContainer.Children.Add(wrapTxReport);
                    wrapTxReport.Visibility = Visibility.Visible;
                    WlanCommand.Chipset = "WCN39XX";
                }
                else if (WlanCommand.Chipset == "IPQ807X" || WlanCommand.Chipset == "QC6390" || WlanCommand.Chipset == "QC6490")
                {
                    txLithiumUserCtl.AddTxControlProperties();
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapTxLithium);
                    wrapTxLithium.Visibility = Visibility.Visible;
                    wrapContainer.Children.Add(wrapTxReport);
                    wrapTxReport.Visibility = Visibility.Visible;
                }
                else
                {
                    // Any other value, including an unset chipset, logs this error and returns
                    // before the success message.
                    InitiateMessageSend((ControlArea.Log), "ADD_QRCT_ERROR_MESSAGE", "Failed: " + "Please first select a chip either WCN39XX, IPQ807X, QC6390 or QC6490 from Chip Selection under Manual Select Chip");
                    return;
                }
                InitiateMessageSend((ControlArea.Log), "ADD_QRCT_MESSAGE", WlanCommand.Chipset + " load SUCCESS.\r\n");
            }
            catch (WLANTestInputException ex)
            {
                InitiateMessageSend((ControlArea.Log), "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnManualSelect.Tag.ToString() + "() : " + ex.Message);
            }
        }

        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection Panels;
            // Same split as the panels: WCN39XX or QC6180 save from txControlUserCtl, every other
            // chipset from txLithiumUserCtl.
            if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
            {
                Panels = txControlUserCtl.SavePanelState();
            }
            else
            {
                Panels = txLithiumUserCtl.SavePanelState();
            }
            PanelCollection panelCollectionInstance = new PanelCollection();
            panelCollectionInstance = Panels;
            // The file name is built from Technology.
            PanelCollection.SavePanelCollectionToFile(Technology + "_TX_WLAN_Panel_State.xml", panelCollectionInstance);

        }
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // A null result leaves both controls unchanged.
            PanelCollection Panels = PanelCollection.LoadPanelCollectinFromFile();
            if (Panels != null)
            {
                // State goes to whichever control matches the current chipset, whatever control
                // saved it.
                if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
                {
                    txControlUserCtl.LoadPanelState(Panels);
                }
                else
                {
                    txLithiumUserCtl.LoadPanelState(Panels);
                }
            }
        }

        /// <summary>
        /// Initialize all class members
        /// </summary>
        private void InitializeClassMembers()
        {
            // Construction errors are shown in a message box instead of being thrown to the
            // caller.
            try
            {
                this.InitializeComponent();
                // The control starts with no TX panel until a detect or select click fills the
                // container.
                wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Defining the delegate so that the Collection state event can send messages to the Control Area.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Reads the framework delegate at each call, so it works for messages sent after the
            // framework assigns it.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
