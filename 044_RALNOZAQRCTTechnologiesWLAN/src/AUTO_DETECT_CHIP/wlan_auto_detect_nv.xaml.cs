/*
 * Identifies the attached WLAN chip, stores the result in the shared WlanCommand.Chipset, and
 * shows the golden-bin generation panel set up for that chip. The auto-detect handler probes the
 * device with a qc6180 LoadDut and a TLV2 version-info request, then parses a chip ID out of the
 * reply. For IDs outside a fixed list it also issues a second LoadDUT with an ipq807x or qc6390
 * library. The manual handler skips the probe and reuses whatever Chipset is already set. Both
 * handlers swap wrapGoldenBin into wrapContainer and re-run goldenBinGen.Initialization before
 * overriding its check boxes, so Chipset must be final before that call.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.GoldenBinGen;

namespace RALNOZA.QRCT.Technologies.WLAN.AUTO_DETECT_CHIP
{
    public partial class AUTO_DETECT_NV : UserControl, ISubscriber<PanelMessages>, RALNOZA.QRCT.ModuleLib.Interfaces.ICommunication
    {    
        // User area Public property, which is the public on QRCT.exe
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        /// <summary>
        /// Log sink supplied by the host; every message from this class goes through it, either
        /// directly or through SendMessage.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public AUTO_DETECT_NV()
        {
            // Must run first, because InitializeComponent inside it creates goldenBinGen, which
            // the next lines use.
            InitializeClassMembers();
            DelegateMessageSend delType = new DelegateMessageSend(SendMessage);
            // The golden-bin control logs through SendMessage, which reads InitiateMessageSend
            // only at call time. Its messages therefore reach whatever delegate is assigned when
            // it logs, not the one assigned at construction.
            goldenBinGen.LogMessageDelegate = delType;
        }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Reports every message as not handled.
            return false;
        }

        public void OnMessage(PanelMessages message)
        {
        }

        private void auto_detect_click(object sender, RoutedEventArgs e)
        {            
            // Ends up holding the result of the last device call: AddTLV2Complete on the WCN39XX
            // path, or the second LoadDUT on the other path. The success check at the end tests
            // that value.
            uint res = 0;
            string sReturn = string.Empty;
            string ver_info = string.Empty;
            // Starts as a single space, so if parsing below fails the value matches none of the
            // IDs and the flow falls to the second-load path.
            string strIPQ_Chip_Info = " ";
            try
            {
                // This probe result is overwritten before it is ever checked.
                res = WlanCommand.LoadDut("0x0040", "qc6180");  // just want to check the Chip
                WlanCommand.AddTLV2Create((int)TLV2MsgID.TLV_FTM_VER_INFO, ref sReturn);
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", sReturn);
                res = WlanCommand.AddTLV2Complete(ref sReturn); 
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", sReturn);

                // ver_info receives the raw parameter by ref, while the returned chip_info is the
                // string that gets parsed.
                string chip_info = WlanCommand.GetTLV2RspParam("ver_info", ref ver_info);

                // If chip_info is null, or no terminator follows the tag, then IndexOf returns -1
                // and Substring throws. The empty catch swallows this and strIPQ_Chip_Info keeps
                // its initial space.
                try
                {
                    chip_info = chip_info.ToUpper();
                    string chip_start_tag = "CHIP FAMILY:";

                    if (chip_info.Contains(chip_start_tag))
                    {
                        // Example: "CHIP FAMILY:0X4001, REV 2" yields the text between the tag and
                        // the first comma, "0X4001".
                        int start_pos = chip_info.IndexOf(chip_start_tag, 0) + chip_start_tag.Length;
                        int end_pos = chip_info.IndexOf(',', start_pos);
                        strIPQ_Chip_Info = chip_info.Substring(start_pos, end_pos - start_pos);
                    }
                    else
                    {
                        chip_start_tag = "QCA";
                        if (chip_info.Contains(chip_start_tag))
                        {
                            int start_pos = chip_info.IndexOf(chip_start_tag, 0) + chip_start_tag.Length;
                            // Here the ID runs from just after "QCA" up to the next " : ". For
                            // example, "QCA6390 : X" gives "6390".
                            int end_pos = chip_info.IndexOf(" : ", start_pos);
                            strIPQ_Chip_Info = chip_info.Substring(start_pos, end_pos - start_pos);
                        }
                    }
                }
                catch
                {
                }

                // Chipset is set before branching, so the four listed IDs keep this value and skip
                // the second load.
                WlanCommand.Chipset = "WCN39XX"; // default

                if (strIPQ_Chip_Info.Contains("4001") || strIPQ_Chip_Info.Contains("4002") || strIPQ_Chip_Info.Contains("4007") || strIPQ_Chip_Info.Contains("400B"))
                {
                    ;
                }
                else // IPQ chip need to load DUT
                {
                    LoadDUTIn loadDUTInput = new LoadDUTIn();
                    loadDUTInput.DeviceLibrary = "ipq807x";

                    // A "6290" or "639X" match switches both the chipset and the library to the
                    // qc6390 pair. Any other ID, including an unparsed one, keeps ipq807x and
                    // IPQ807X.
                    if (strIPQ_Chip_Info.Contains("6290") || strIPQ_Chip_Info.Contains("639X"))
                    {
                        WlanCommand.Chipset = "QC6390";
                        loadDUTInput.DeviceLibrary = "qc6390";

                    }
                    else
                    {
                        WlanCommand.Chipset = "IPQ807X";
                    }

                    // The hex string parses to 240.
                    loadDUTInput.DeviceID = Convert.ToInt32("0x00F0", 16);
                    loadDUTInput.EEPROMType = 5;
                    loadDUTInput.BoardDataPath = " ";

                    // The load is sent by API name, with the command object's fields flattened
                    // into a sorted list. Its return value replaces res for the final success
                    // check.
                    res = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_WLAN_Pritebex_LoadDUT", CommandObjectParser.GetSortedListFromCommandObject(loadDUTInput), loadDUTInput, null, null, false, false, false);
                }

                // The container is cleared before wrapGoldenBin is added, because a WPF element
                // can have only one visual parent and repeat clicks would otherwise add it twice.
                wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                wrapContainer.Children.Add(wrapGoldenBin);
                wrapGoldenBin.Visibility = System.Windows.Visibility.Visible;

                goldenBinGen.Initialization();  // load chip info etc.
                // These settings come after Initialization so that they override whatever it
                // leaves in the check boxes.
                goldenBinGen.chkGLUT.IsChecked = true;
                goldenBinGen.chkPLUT.IsChecked = true;
                goldenBinGen.chkSCPC.IsEnabled = false;
                goldenBinGen.chkXtalCal.IsEnabled = false;

                // Only the WCN39XX chipset loses the two BDF transfer buttons. IPQ807X and QC6390
                // keep them.
                if (WlanCommand.Chipset == "WCN39XX")
                {
                    goldenBinGen.btnBDFDUT2PC.IsEnabled = false;
                    goldenBinGen.btnBDFDUT2Host.IsEnabled = false;
                }


                if (res == (int)RESULT_TYPE.REC_SUCCESS)
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", WlanCommand.Chipset + " load SUCCESS.\r\n");
                }
                else
                {
                    // The button's Tag names the failed operation in the log.
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "()");
                }
            }

            catch (WLANTestInputException error)
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "() : " + error.Message);
            }
            
        }

        private void manual_select_click(object sender, RoutedEventArgs e)
        {
            try
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "manual_select_click: try to load " + WlanCommand.Chipset +"...\r\n");

                // Only these three chipset names open the golden-bin panel; anything else leaves
                // the container unchanged.
                if (WlanCommand.Chipset == "IPQ807X" || WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6390")
                {                  
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapGoldenBin);
                    wrapGoldenBin.Visibility = System.Windows.Visibility.Visible;
                                        
                    // As in auto-detect, Initialization runs with the already chosen Chipset, and
                    // the check-box overrides follow it.
                    goldenBinGen.Initialization();  // load chip info etc.
                    goldenBinGen.chkGLUT.IsChecked = true;
                    goldenBinGen.chkPLUT.IsChecked = true;
                    goldenBinGen.chkSCPC.IsEnabled = false;
                    goldenBinGen.chkXtalCal.IsEnabled = false;
                    
                    if (WlanCommand.Chipset == "WCN39XX")
                    {
                        goldenBinGen.btnBDFDUT2PC.IsEnabled = false;
                        goldenBinGen.btnBDFDUT2Host.IsEnabled = false;
                    }
                    
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: Please first select a chip either WCN39XX, IPQ807X or QC6390 from Chip Selection under Manual Select Chip");
                }
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", WlanCommand.Chipset + " load SUCCESS.\r\n");

            }

            catch (WLANTestInputException error)
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnManualSelect.Tag.ToString() + "() : " + error.Message);
            }


        }

        /// <summary>
        /// A failure in XAML loading is shown in a message box instead of propagating out of the
        /// constructor.
        /// </summary>
        private void InitializeClassMembers()
        {
            try
            {
                InitializeComponent();
                // Starts with an empty container, so no panel is visible until a chip is detected
                // or selected.
                wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Wraps calls to send messages.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
