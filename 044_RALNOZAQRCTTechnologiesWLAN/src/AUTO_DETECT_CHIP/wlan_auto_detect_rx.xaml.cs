/*
 * Detects or accepts a WLAN chipset and swaps in the matching RX panels. WCN39XX gets the Helium,
 * report and IQ-capture panels; other chipsets get the Lithium and report panels. Detection
 * follows the same probe as the NV panel (qc6180 LoadDut, TLV2 version request, ID parse, optional
 * second LoadDUT), but the TLV2 outputs are buffered and logged only after the panels are swapped.
 * The chosen chipset stays in the shared WlanCommand.Chipset. SavePanel_Click and LoadPanel_Click
 * read it later to decide whether rxControlUserCtl or rxLithiumUserCtl handles panel state. Every
 * child control and OfdmaCommand logs through SendMessage, which forwards to the host's
 * InitiateMessageSend.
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

using System.Windows.Media.Media3D;
using RALNOZA.QRCT.Technologies.WLAN;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture;
using RALNOZA.QRCT.Technologies.WLAN.Controls.GoldenBinGen;


namespace RALNOZA.QRCT.Technologies.WLAN.AUTO_DETECT_CHIP
{
    public partial class AUTO_DETECT_RX : UserControl, ISubscriber<PanelMessages>, RALNOZA.QRCT.ModuleLib.Interfaces.ICommunication
    {      

        // User area Public property, which is the public on QRCT.exe
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        /// <summary>
        /// Fixed label that also prefixes the saved panel-state file name.
        /// </summary>
        public string Technology
        {
            get { return "AUTO DETECT CHIP"; }
        }
        /// <summary>
        /// Host-supplied log sink; it is used directly here and, through SendMessage, by every
        /// child control wired in the constructor.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public AUTO_DETECT_RX()
        {
            // Must precede the delegate wiring, because InitializeComponent creates the child
            // controls it assigns to.
            InitializeClassMembers();
            DelegateMessageSend delType = new DelegateMessageSend(SendMessage);
            rxControlUserCtl.LogMessageDelegate = delType;
            rxLithiumUserCtl.LogMessageDelegate = delType;
            rxReportUserCtl.LogMessageDelegate = delType;
            IQCaptureUserCtl.LogMessageDelegate = delType;
            // OfdmaCommand is wired the same way as the child controls. Its log calls forward to
            // InitiateMessageSend as it stands when they fire.
            OfdmaCommand.LogMessageDelegate = delType;
        }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always reports the message as not handled.
            return false;
        }

        public void OnMessage(PanelMessages message)
        {
        }

        private void auto_detect_click(object sender, RoutedEventArgs e)
        {            
            uint res = 0;
            // Ten slots are pre-filled with empty strings so that the logging loop below skips
            // every slot the TLV2 calls did not fill. Only slots 0 and 1 are written in this
            // handler.
            string[] sReturn = new string[10];
            for(int i=0; i<sReturn.Length; i++)
            {
                sReturn[i] = string.Empty;
            }
            string ver_info = string.Empty;
            // A single space matches none of the IDs, so a failed parse sends the flow to the IPQ
            // second-load path.
            string strIPQ_Chip_Info = " ";

            try
            {
                // This result is overwritten by AddTLV2Complete before anything checks it.
                res = WlanCommand.LoadDut("0x0040", "qc6180");  // just want to check the Chip
                WlanCommand.AddTLV2Create((int)TLV2MsgID.TLV_FTM_VER_INFO, ref sReturn[0]);
                res = WlanCommand.AddTLV2Complete(ref sReturn[1]);

                string chip_info = WlanCommand.GetTLV2RspParam("ver_info", ref ver_info);

                // Parsing failures are swallowed. Examples are a null chip_info, or a tag with no
                // following comma or " : ", where IndexOf gives -1 and Substring throws.
                // strIPQ_Chip_Info then keeps its space.
                try
                {
                    chip_info = chip_info.ToUpper();
                    string chip_start_tag = "CHIP FAMILY:";

                    if (chip_info.Contains(chip_start_tag))
                    {
                        // Example: "CHIP FAMILY:0X4002, ..." gives "0X4002", which matches "4002"
                        // below and keeps WCN39XX.
                        int start_pos = chip_info.IndexOf(chip_start_tag, 0) + chip_start_tag.Length;
                        int end_pos = chip_info.IndexOf(',', start_pos);
                        strIPQ_Chip_Info = chip_info.Substring(start_pos, end_pos - start_pos);
                    }
                    else
                    {
                        chip_start_tag = "QCA";
                        if (chip_info.Contains(chip_start_tag))
                        {
                            // Fallback format: the text between "QCA" and " : ". For example,
                            // "QCA6390 : ..." gives "6390", which becomes QC6390.
                            int start_pos = chip_info.IndexOf(chip_start_tag, 0) + chip_start_tag.Length;
                            int end_pos = chip_info.IndexOf(" : ", start_pos);
                            strIPQ_Chip_Info = chip_info.Substring(start_pos, end_pos - start_pos);
                        }
                    }
                }
                catch
                {
                }

                // Default set before branching; only the four IDs below keep it without a second
                // load.
                WlanCommand.Chipset = "WCN39XX"; // default

                if (strIPQ_Chip_Info.Contains("4001") || strIPQ_Chip_Info.Contains("4002") || strIPQ_Chip_Info.Contains("4007") || strIPQ_Chip_Info.Contains("400B"))
                {
                    ;
                }
                else // IPQ chip need to load DUT
                {
                    LoadDUTIn loadDUTInput = new LoadDUTIn();
                    loadDUTInput.DeviceLibrary = "ipq807x";

                    // "6290" or "639X" selects the qc6390 library and chipset name; every other ID
                    // loads ipq807x as IPQ807X.
                    if (strIPQ_Chip_Info.Contains("6290") || strIPQ_Chip_Info.Contains("639X"))
                    {
                        WlanCommand.Chipset = "QC6390";
                        loadDUTInput.DeviceLibrary = "qc6390";

                    }
                    else
                    {
                        WlanCommand.Chipset = "IPQ807X";
                    }

                    // Parses to 240.
                    loadDUTInput.DeviceID = Convert.ToInt32("0x00F0", 16);
                    loadDUTInput.EEPROMType = 5;
                    loadDUTInput.BoardDataPath = " ";

                    // The second load's result replaces res, so on this path the final success
                    // message reflects the LoadDUT call rather than the TLV2 request.
                    res = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_WLAN_Pritebex_LoadDUT", CommandObjectParser.GetSortedListFromCommandObject(loadDUTInput), loadDUTInput, null, null, false, false, false);
                }

                // Panel choice rests only on WCN39XX versus anything else. QC6390 therefore gets
                // the Lithium layout, the same as IPQ807X.
                if (WlanCommand.Chipset == "WCN39XX")
                {
                    // The container is cleared before adding, because a WPF element can have only
                    // one visual parent and repeat clicks would otherwise add the same panels
                    // twice.
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapRxHelium);
                    wrapRxHelium.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapRxReport);
                    wrapRxReport.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapIQCapture);
                    wrapIQCapture.Visibility = System.Windows.Visibility.Visible;
                }
                else // IPQ80xx
                {
                    // Called before the Lithium panel is attached, and again on each detection
                    // that takes this branch.
                    rxLithiumUserCtl.AddRxControlProperties();

                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapRxLithium);
                    wrapRxLithium.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapRxReport);
                    wrapRxReport.Visibility = System.Windows.Visibility.Visible;
                }

                // The buffered TLV2 outputs are logged only after the panels are in place, in slot
                // order.
                foreach (string info in sReturn)
                {
                    if (!string.IsNullOrEmpty(info))
                    {
                        InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", info);
                    }
                }
                if (!string.IsNullOrEmpty(ver_info))
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", ver_info);
                }

                // res holds the value from the last device call on whichever path ran.
                if (res == (int)RESULT_TYPE.REC_SUCCESS)
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "()");
                }
            }

            catch (WLANTestInputException error)
            {
                // Only WLANTestInputException is caught; other exceptions propagate out of the
                // click handler.
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnAutoDetect.Tag.ToString() + "() : " + error.Message);
            }
            
        }

        private void manual_select_click(object sender, RoutedEventArgs e)
        {
            try
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "manual_select_click: try to load " + WlanCommand.Chipset + "...\r\n");
                
                // QC6180 is accepted alongside WCN39XX and gets the same Helium, report and
                // IQ-capture layout.
                if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
                {
                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapRxHelium);
                    wrapRxHelium.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapRxReport);
                    wrapRxReport.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapIQCapture);
                    wrapIQCapture.Visibility = System.Windows.Visibility.Visible;

                    // Rewrites a QC6180 selection to WCN39XX, so Chipset afterwards reads the same
                    // as it does after auto-detect on such a chip.
                    WlanCommand.Chipset = "WCN39XX";
                }
                else if (WlanCommand.Chipset == "IPQ807X" || WlanCommand.Chipset == "QC6390" || WlanCommand.Chipset == "QC6490")
                {
                    rxLithiumUserCtl.AddRxControlProperties();

                    wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
                    wrapContainer.Children.Add(wrapRxLithium);
                    wrapRxLithium.Visibility = System.Windows.Visibility.Visible;

                    wrapContainer.Children.Add(wrapRxReport);
                    wrapRxReport.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: Please first select a chip either WCN39XX, IPQ807X, QC6390 or QC6490 from Chip Selection under Manual Select Chip");
                }
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", WlanCommand.Chipset + " load SUCCESS.\r\n");

            }

            catch (WLANTestInputException error)
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnManualSelect.Tag.ToString() + "() : " + error.Message);
            }


        }
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection panelCollection;
            // The WCN39XX and QC6180 names route to rxControlUserCtl; every other Chipset value,
            // including one never set by detection, routes to rxLithiumUserCtl.
            if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
            {
                panelCollection = this.rxControlUserCtl.SavePanelState();
            }
            else
            {
                panelCollection = this.rxLithiumUserCtl.SavePanelState();
            }

            PanelCollection ctl_panel_collection = new PanelCollection();
            ctl_panel_collection = panelCollection;

            // With the Technology value the file name becomes "AUTO DETECT
            // CHIP_RX_WLAN_Panel_State.xml".
            PanelCollection.SavePanelCollectionToFile(Technology + "_RX_WLAN_Panel_State.xml", ctl_panel_collection);
        }
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // A null result leaves both controls unchanged.
            PanelCollection panelCollection = PanelCollection.LoadPanelCollectinFromFile();

            if (panelCollection != null)
            {

                // The same chipset test as in SavePanel_Click, so a state is loaded into the same
                // control type that would save it under the current Chipset.
                if (WlanCommand.Chipset == "WCN39XX" || WlanCommand.Chipset == "QC6180")
                {
                    rxControlUserCtl.LoadPanelState(panelCollection);
                }
                else
                {
                    rxLithiumUserCtl.LoadPanelState(panelCollection);
                }

            }
        }

        private void InitializeClassMembers()
        {
            InitializeComponent();
            // The container starts empty; panels appear only after detection or manual selection.
            wrapContainer.Children.RemoveRange(0, wrapContainer.Children.Count);
        }

        /// <summary>
        /// Wraps calls to send messages.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Reads the property at call time, so a log sent while InitiateMessageSend is still
            // unassigned has no delegate to reach.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }


    }

}
