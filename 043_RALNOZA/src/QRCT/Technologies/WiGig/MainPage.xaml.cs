/*
 * Part of the main page that connects the BB and RF subpage controls to their handlers, fills and
 * updates RF page controls, and refreshes the status bar from BizLogic. A typical path runs from a
 * user event to a handler, then to a BizLogic call that returns a string array, which is printed
 * through PrintMessages and sometimes parsed into DutProp or shown in controls. Several members
 * share state: DutProp (DUT type, clock, channel, calibration indices), flagFirstOpenGUI and
 * flagButtonResetPress. The status bar refresh sets DutProp.dutTypeName, and RfSwitchModeUpdateGUI
 * reads it to choose which controls to show. Most handlers catch exceptions and print them as Flow
 * messages instead of letting them propagate.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using System.Data;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {

    // ------------------------ BB --------------------------
        private void EnaDis_BbPageEventHandlers(bool Enable)
        {
            // Attaches every BB page control event to its handler when Enable is true, and
            // detaches the same handlers from the same sources when it is false. The two branches
            // must stay mirror images, or a handler will stay attached after disabling. Each +=
            // adds another invocation, so calling this twice with true makes each handler run
            // twice per event.
            if (Enable)
            {
                this.BbPage.BbPage1.BBWorkModeSelectEvent += BBWorkModeSelectEventHandler;
                this.BbPage.BbPage1.ChannelSelectionEvent += ChannelSelectionEventHandler;
                this.BbPage.BbPage1.TypeChannelSelectionEvent += TypeChannelSelectionEventHandler;
                this.BbPage.BbPage1.XifSelect.XifSelectChangeEvent += XifSelectChangeEventHandler;
                this.BbPage.BbPage1.XifSelect.XifActivateChangeEvent += XifActivateChangeEventHandler;

                this.BbPage.BbPage1.McsChange += McsChangeEventHandler;
                this.BbPage.BbPage1.McsListChange += McsListChangeEventHandler;

                this.BbPage.BbPage1.BbPackets.TxPacketsClickedEvent += TxPacketsEventHandler;
                this.BbPage.BbPage1.BbPackets.FlagCalibRunChangeEvent += FlagCalibRunChangeEventHandler;

                this.BbPage.BbPage1.SendTone.SendToneChangeEvent += SendToneChangeEventHandler;
                this.BbPage.BbPage1.SendTone.SendToneChangeParamsChangeEvent += SendToneChangeParamsChangeEventHandler;

                this.BbPage.BbPage1.Calibration.IqChangeEvent += CalIqChangeEventHandler;
                this.BbPage.BbPage1.Calibration.DcChangeEvent += CalDcChangeEventHandler;
                this.BbPage.BbPage1.Calibration.AttenChangeEvent += CalAttenChangeEventHandler;

                this.BbPage.BbPage1.DacControl.AmpUserValueInputChangeEvent += DacValueChangeEventHandler;
                this.BbPage.BbPage1.DacControl.AmpUserPWDNChangeEvent += DacStatusChangeEventHandler;

                this.BbPage.BbPage1.BbIfCommon.IfCommonStgChangeEvent += IfCommonStgChangeEventHandler;
                // The stage power-down event shares the stage-change handler, so a power-down
                // toggle takes the same path as a stage value change.
                this.BbPage.BbPage1.BbIfCommon.IfCommonStgPwdnEvent += IfCommonStgChangeEventHandler;
                this.BbPage.BbPage1.BbIfCommon.IfCommonGcChangeEvent += IfCommonGcChangeEventHandler;

                this.BbPage.BbPage1.IfMux.IfMuxStgValueChangeEvent += IfMuxStgChangeEventHandler;
                this.BbPage.BbPage1.IfMux.IfMuxStgPwdnChangeEvent += IfMuxStgPwdnChangeEventHandler;
                this.BbPage.BbPage1.IfMux.IfMuxnGcChangeEvent += IfMuxGcChangeEventHandler;
                this.BbPage.BbPage1.IfMux.LoGcChangeEvent += LoGcChangeEventHandler;

                this.BbPage.BbPage1.McsLineupChangeEvent += TxMcsLineupChangeEventHandler;
                this.BbPage.BbPage1.TxRowChangeEvent += TxRowChangeEventHandler;


                // All three LO power calibration events go to one handler, which has to cope with
                // any of the three sources.
                this.BbPage.BbPage1.LoPowerCalibration.XifGcChangeEvent += LoCalChangeEventHandler;
                this.BbPage.BbPage1.LoPowerCalibration.GcBiasChangeEvent += LoCalChangeEventHandler;
                this.BbPage.BbPage1.LoPowerCalibration.LoGcChangeEvent += LoCalChangeEventHandler;

                this.BbPage.BbPage1.RxLoGcNumericUpDownChangeEvent += RxLoGcNumericUpDownChangeEventHandler;

                // The RX VGA control sits directly on BbPage rather than on BbPage1, so both
                // branches must use this path.
                this.BbPage.BbRxVga.AmpUserValueInputChangeEvent += RxVgaValueChangeEventHandler;
                this.BbPage.BbRxVga.AmpUserPWDNChangeEvent += RxVgaForceValueChangeEventHandler;

            }
            else
            {
                this.BbPage.BbPage1.BBWorkModeSelectEvent -= BBWorkModeSelectEventHandler;
                this.BbPage.BbPage1.ChannelSelectionEvent -= ChannelSelectionEventHandler;
                this.BbPage.BbPage1.TypeChannelSelectionEvent -= TypeChannelSelectionEventHandler;
                this.BbPage.BbPage1.XifSelect.XifSelectChangeEvent -= XifSelectChangeEventHandler;
                this.BbPage.BbPage1.XifSelect.XifActivateChangeEvent -= XifActivateChangeEventHandler;

                this.BbPage.BbPage1.McsChange -= McsChangeEventHandler;
                this.BbPage.BbPage1.McsListChange -= McsListChangeEventHandler;

                this.BbPage.BbPage1.BbPackets.TxPacketsClickedEvent -= TxPacketsEventHandler;
                this.BbPage.BbPage1.BbPackets.FlagCalibRunChangeEvent -= FlagCalibRunChangeEventHandler;

                this.BbPage.BbPage1.SendTone.SendToneChangeEvent -= SendToneChangeEventHandler;
                this.BbPage.BbPage1.SendTone.SendToneChangeParamsChangeEvent -= SendToneChangeParamsChangeEventHandler;

                this.BbPage.BbPage1.Calibration.IqChangeEvent -= CalIqChangeEventHandler;
                this.BbPage.BbPage1.Calibration.DcChangeEvent -= CalDcChangeEventHandler;
                this.BbPage.BbPage1.Calibration.AttenChangeEvent -= CalAttenChangeEventHandler;

                this.BbPage.BbPage1.DacControl.AmpUserValueInputChangeEvent -= DacValueChangeEventHandler;
                this.BbPage.BbPage1.DacControl.AmpUserPWDNChangeEvent -= DacStatusChangeEventHandler;

                this.BbPage.BbPage1.BbIfCommon.IfCommonStgChangeEvent -= IfCommonStgChangeEventHandler;
                this.BbPage.BbPage1.BbIfCommon.IfCommonStgPwdnEvent -= IfCommonStgChangeEventHandler;
                this.BbPage.BbPage1.BbIfCommon.IfCommonGcChangeEvent -= IfCommonGcChangeEventHandler;

                this.BbPage.BbPage1.IfMux.IfMuxStgValueChangeEvent -= IfMuxStgChangeEventHandler;
                this.BbPage.BbPage1.IfMux.IfMuxStgPwdnChangeEvent -= IfMuxStgPwdnChangeEventHandler;
                this.BbPage.BbPage1.IfMux.IfMuxnGcChangeEvent -= IfMuxGcChangeEventHandler;
                this.BbPage.BbPage1.IfMux.LoGcChangeEvent -= LoGcChangeEventHandler;

                this.BbPage.BbPage1.McsLineupChangeEvent -= TxMcsLineupChangeEventHandler;
                this.BbPage.BbPage1.TxRowChangeEvent -= TxRowChangeEventHandler;

                this.BbPage.BbPage1.LoPowerCalibration.XifGcChangeEvent -= LoCalChangeEventHandler;
                this.BbPage.BbPage1.LoPowerCalibration.GcBiasChangeEvent -= LoCalChangeEventHandler;
                this.BbPage.BbPage1.LoPowerCalibration.LoGcChangeEvent -= LoCalChangeEventHandler;

                // The enable branch attaches this handler through BbPage1, and this removes it
                // from the same target.
                this.BbPage.BbPage1.RxLoGcNumericUpDownChangeEvent -= RxLoGcNumericUpDownChangeEventHandler;

                this.BbPage.BbRxVga.AmpUserValueInputChangeEvent -= RxVgaValueChangeEventHandler;
                this.BbPage.BbRxVga.AmpUserPWDNChangeEvent -= RxVgaForceValueChangeEventHandler;

            }
        }

    // ------------------------ RF --------------------------
        public void RfPageFillRfModuels()
        {
            // Fills the RF module selector with a fixed list of entries. The order of these Add
            // calls sets each entry's index, so reordering them changes which index means which
            // module.
            this.rfPage.SelectModule.Items.Add("QCA6420 - TalynA module");
            this.rfPage.SelectModule.Items.Add("QCA6420 - YC528 module");
            this.rfPage.SelectModule.Items.Add("QCA6420 - YC536 module");
            this.rfPage.SelectModule.Items.Add("QCA6420 - YB808 module");
            this.rfPage.SelectModule.Items.Add("QCA6310 - Falcon module");
            // An index of -1 leaves nothing selected, so the user must pick a module before any
            // selection event carries a real choice.
            this.rfPage.SelectModule.SelectedIndex = -1;
        }

        public void RfPageFillRfSelectTempMode()
        {
            // Clears the temperature and mode labels in the RF selection panel. The cast assumes
            // the panel's content is a Grid; any other content throws, and nothing here catches
            // it.
            Grid grid = (Grid)this.rfPage.RfSelect.Content;
            grid.ToString();
            foreach (UIElement element in grid.Children)
            {
                string elementType = element.GetType().Name;
                string elementName = ((FrameworkElement)element).Name;
                // Takes the first run of digits in the element name, so "Temp3" gives "3".
                // Elements whose names have no digits give an empty match and are skipped.
                string tmpS = Regex.Match(elementName, @"\d+").Value;

                if (!tmpS.Equals(""))
                {
                    int checkRFnum = Int32.Parse(tmpS);
                    // Only Label elements that have a digit in their name and contain "Temp" or
                    // "Mode" are blanked. A name containing both words is blanked once per word,
                    // with the same result.
                    if (elementType.Equals("Label"))
                    {
                        if (elementName.Contains("Temp"))
                            ((Label)element).Content = "";
                        if (elementName.Contains("Mode"))
                            ((Label)element).Content = "";
                    }
                }
            }
        }

        /// <summary>
        /// Stores the RF mode on the switch control, highlights the matching button and shows or
        /// hides lineup controls to suit the mode and DutProp.dutTypeName. Exceptions are printed
        /// as Flow messages instead of being thrown.
        /// </summary>
        private void RfSwitchModeUpdateGUI(string RfMode)
        {
            try
            {
                this.rfPage.RfSwitchMode.RfMode = RfMode;

                // Mode matching ignores case, so "tx" and "TX" take the same branch. A value that
                // matches no case only updates RfMode and leaves the buttons and visibility
                // unchanged.
                switch (RfMode.ToUpper())
                {
                    case "TX":
                        this.rfPage.RfSwitchMode.RF_SelectTxButton.Background = ButtonColor("RF_Tx");
                        this.rfPage.RfSwitchMode.RF_SelectRxButton.Background = ButtonColor("default");
                        this.rfPage.RfSwitchMode.RF_SelectPwdnButton.Background = ButtonColor("default");

                        // TX mode first hides the RX lineup controls and all calibration labels.
                        // The DUT-type branch below then shows only what applies to TX.
                        this.rfPage.RfSectorParams.Lineup_G0.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.Lineup_G1.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelRxG0IndexCalib.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelRxG1IndexCalib.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Hidden;


                        // The TX lineup, its calibration label and the common RF controls appear
                        // only for the DUT type named here. Every other type hides them, including
                        // the TPC control.
                        if (DutProp.dutTypeName == "Talyn")
                        {
                            this.rfPage.RfSectorParams.Lineup_Tx.Visibility = Visibility.Visible;
                            this.rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Visible;
                            RF_Common_Control_Visibility(Visibility.Visible);
                            // The TPC control also requires the InteranlCommands flag; without it
                            // the control stays hidden even for the matching DUT type.
                            this.rfPage.RfTPCControl.Visibility = InteranlCommands ? Visibility.Visible : Visibility.Hidden;
                        }
                        else
                        {
                            this.rfPage.RfSectorParams.Lineup_Tx.Visibility = Visibility.Hidden;
                            RF_Common_Control_Visibility(Visibility.Hidden);
                            this.rfPage.RfTPCControl.Visibility = Visibility.Hidden;
                        }
                        break;

                    // RX mode hides all TX-only controls first, then shows the G0/G1 lineups and
                    // their calibration labels only for the matching DUT type.
                    case "RX":
                        this.rfPage.RfSwitchMode.RF_SelectTxButton.Background = ButtonColor("default");
                        this.rfPage.RfSwitchMode.RF_SelectRxButton.Background = ButtonColor("RF_Rx");
                        this.rfPage.RfSwitchMode.RF_SelectPwdnButton.Background = ButtonColor("default");

                        this.rfPage.RfSectorParams.Lineup_Tx.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Hidden;
                        RF_Common_Control_Visibility(Visibility.Hidden);
                        this.rfPage.RfTPCControl.Visibility = Visibility.Hidden;

                        if (DutProp.dutTypeName == "Talyn")
                        {
                            this.rfPage.RfSectorParams.Lineup_G0.Visibility = Visibility.Visible;
                            this.rfPage.RfSectorParams.Lineup_G1.Visibility = Visibility.Visible;
                            this.rfPage.RfSectorParams.LabelRxG0IndexCalib.Visibility = Visibility.Visible;
                            this.rfPage.RfSectorParams.LabelRxG1IndexCalib.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.rfPage.RfSectorParams.Lineup_G0.Visibility = Visibility.Hidden;
                            this.rfPage.RfSectorParams.Lineup_G1.Visibility = Visibility.Hidden;
                            this.rfPage.RfSectorParams.LabelRxG0IndexCalib.Visibility = Visibility.Hidden;
                            this.rfPage.RfSectorParams.LabelRxG1IndexCalib.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Both spellings select power-down, which hides every lineup, every
                    // calibration label, the common RF controls and the TPC control.
                    case "PWDN":
                    case "PDWN":
                        this.rfPage.RfSwitchMode.RF_SelectTxButton.Background = ButtonColor("default");
                        this.rfPage.RfSwitchMode.RF_SelectRxButton.Background = ButtonColor("default");
                        this.rfPage.RfSwitchMode.RF_SelectPwdnButton.Background = ButtonColor("RF_Pwdn");

                        this.rfPage.RfSectorParams.Lineup_Tx.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.Lineup_G0.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.Lineup_G1.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelRxG0IndexCalib.Visibility = Visibility.Hidden;
                        this.rfPage.RfSectorParams.LabelRxG1IndexCalib.Visibility = Visibility.Hidden;
                        RF_Common_Control_Visibility(Visibility.Hidden);
                        this.rfPage.RfTPCControl.Visibility = Visibility.Hidden;
                        break;
                }
            }
            catch (Exception e)
            {
                PrintMessages(new string[] { e.ToString() }, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Attaches or detaches all RF page control events, the same way as the BB version. The
        /// three TX/RX/PWDN buttons share one handler, which has to tell them apart, for example
        /// from the sender or the control's state.
        /// </summary>
        private void EnaDis_RfPageEventHandlers(bool Enable)
        {
            if (Enable)
            {
                this.rfPage.RfSwitchMode.SelectTxClickEvent += RfSwitchModeEventHandler;
                this.rfPage.RfSwitchMode.SelectRxClickEvent += RfSwitchModeEventHandler;
                this.rfPage.RfSwitchMode.SelectPwdnClickEvent += RfSwitchModeEventHandler;
                this.rfPage.RfSectorParams.SectorNumChanged += SectorChangeEventHandler;
                this.rfPage.RfSectorParams.SectorGainChanged += SectorGainChangeEventHandler;
                this.rfPage.SelectRfModuleEvent += SelectRfModuleEventHandler;
                this.rfPage.RfSectorParams.RTypeChanged += RTypeChangeEventHandler;
                this.rfPage.RfSectorParams.RxLineupSelectG0G1 += RxLineupSelectG0G1Handler;
                // The E, D and R type "common" events all go to one handler.
                this.rfPage.RfSectorParams.EtypeCommonChanged += EDRtypeCommonChangedEventHandler;
                this.rfPage.RfSectorParams.DtypeCommonChanged += EDRtypeCommonChangedEventHandler;
                this.rfPage.RfSectorParams.RtypeCommonChanged += EDRtypeCommonChangedEventHandler;

                this.rfPage.RfSelect.SelectionRFICChangedEvent += SelectionRFICChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterPhaseChangedEvent += RfChainClusterPhaseChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterEdgeChangedEvent += RfChainClusterEdgeChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterDistChangedEvent += RfChainClusterDistChangedEventHandler;
                this.rfPage.RfTPCControl.TSSIClickEvent += RfTSSIClickEventChangedEventHandler;
                this.rfPage.RfTPCControl.TPCRunDeltaChangeEvent += RfTPCRunDeltaChangeEventHandler;
            }
            else
            {
                this.rfPage.RfSwitchMode.SelectTxClickEvent -= RfSwitchModeEventHandler;
                this.rfPage.RfSwitchMode.SelectRxClickEvent -= RfSwitchModeEventHandler;
                this.rfPage.RfSwitchMode.SelectPwdnClickEvent -= RfSwitchModeEventHandler;
                this.rfPage.RfSectorParams.SectorNumChanged -= SectorChangeEventHandler;
                this.rfPage.RfSectorParams.SectorGainChanged -= SectorGainChangeEventHandler;
                this.rfPage.SelectRfModuleEvent -= SelectRfModuleEventHandler;
                this.rfPage.RfSectorParams.RTypeChanged -= RTypeChangeEventHandler;
                this.rfPage.RfSectorParams.RxLineupSelectG0G1 -= RxLineupSelectG0G1Handler;
                this.rfPage.RfSectorParams.EtypeCommonChanged -= EDRtypeCommonChangedEventHandler;
                this.rfPage.RfSectorParams.DtypeCommonChanged -= EDRtypeCommonChangedEventHandler;
                this.rfPage.RfSectorParams.RtypeCommonChanged -= EDRtypeCommonChangedEventHandler;

                this.rfPage.RfSelect.SelectionRFICChangedEvent -= SelectionRFICChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterPhaseChangedEvent -= RfChainClusterPhaseChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterEdgeChangedEvent -= RfChainClusterEdgeChangedEventHandler;
                this.rfPage.RfMapAntennaUserControl.RfChainClusterDistChangedEvent -= RfChainClusterDistChangedEventHandler;
                this.rfPage.RfTPCControl.TSSIClickEvent -= RfTSSIClickEventChangedEventHandler;
                this.rfPage.RfTPCControl.TPCRunDeltaChangeEvent -= RfTPCRunDeltaChangeEventHandler;
            }
        }

    // ------------------------ Common --------------------------
        private void StatusBarRefreshEventHandler(object sender, EventArgs e)
        {
            try
            {
                if ((flagFirstOpenGUI == false))
                {
                  
                    bool brd;
                    // brd is an out flag from BizLogic. When it is false, the board field is
                    // forced to "BRD: -1" below.
                    string[] rtns = this.BizLogic.Get_StatusBarRefresh(out brd);
                    PrintMessages(rtns, printMessageType.Flow);
                    // Removes the first entry and any other entry equal to it. This shifts the
                    // fields, so rtns[1] onward are the values read below.
                    rtns = rtns.Where(w => w != rtns[0]).Select(w=>w).ToArray();
                    if (brd == false)
                    {
                        // With nine fields, only the board field is replaced. With any other
                        // count, the whole array becomes nine placeholder fields, so the indexing
                        // below stays within bounds.
                        if (rtns.Length == 9)
                            rtns[7] = "BRD: -1";
                        else
                            rtns =new string[] {"-1","-1","-1","-1","-1","-1","-1","BRD: -1","-1"};
                    }
         
                    this.StatusBar.Date =  string.Format("{0:dd MMM\r\nyyyy}", System.DateTime.Now);
                    this.StatusBar.FW =  string.Format("FW:\r\n{0}", rtns[1]);
                    this.StatusBar.BL =  string.Format("BL:\r\n{0}", rtns[2]);
                    // The RF field must be exactly "RF_OK" to show Connect with a green
                    // background; any other text shows Disconnect in red.
                    this.StatusBar.RfStatus =  string.Format("RF status: {0}", (rtns[3] == "RF_OK") ? "Connect" : "Disconnect");
                    this.StatusBar.mainStatusBar_RF_status.Background =  (rtns[3] == "RF_OK") ? System.Windows.Media.Brushes.LightGreen : System.Windows.Media.Brushes.Red;
                    this.StatusBar.BbRev =  string.Format("BB Rev:\r\n{0}", rtns[4]);
                    this.StatusBar.RfRev = string.Format("RF Rev:\r\n{0}", rtns[5]);
                    this.StatusBar.FwType = string.Format("FW Type:\r\n{0}", rtns[6]);
                    // Splits the board field at its first space: "BRD: -1" becomes "BRD:" on the
                    // first line and " -1" on the second. A field with no space makes IndexOf
                    // return -1, Substring throws, and the catch below prints the error.
                    this.StatusBar.BrdText = string.Format("{0}\r\n{1}", rtns[7].Substring(0, rtns[7].IndexOf(" ")),rtns[7].Substring(rtns[7].IndexOf(" ")));
                    // A firmware error field of "0x0" shows OK and takes the BB revision field's
                    // background. Any other value is shown as-is on red.
                    this.StatusBar.FwErr =  string.Format("FW Err:\r\n{0}", (rtns[8] == "0x0") ? "OK" : rtns[8]);
                    this.StatusBar.mainStatusBar_FwErr.Background =  (rtns[8] == "0x0") ? this.StatusBar.mainStatusBar_BB_Rev.Background : System.Windows.Media.Brushes.Red;

                    // The old DUT type is saved before it is overwritten, so DutProp keeps both
                    // the previous and the current type after this refresh.
                    DutProp.previewDutTypeName = DutProp.dutTypeName;
                    // The BB revision field decides the DUT type. The five listed revisions select
                    // one type with a 165e6 clock. Any other text, including the "-1" placeholder,
                    // selects the other type with a 330e6 clock and sets the BL field to None.
                    switch (rtns[4])
                    {
                        case "SPR-A0":
                        case "SPR-A1":
                        case "SPR-B0":
                        case "SPR-C0":
                        case "SPR-D0":
                            DutProp.dutTypeName = "Sparrow";
                            DutProp.ClockMhz = 165e6;
                            break;
                        default:
                            DutProp.dutTypeName = "Talyn";
                            DutProp.ClockMhz = 330e6;
                            this.StatusBar.BL = "BL:\r\nNone";
                            break;
                    }

                    string[] rtnsFlow = this.BizLogic.Get_FlowVersion(out brd);
                    this.StatusBar.Flow =  string.Format("Flow:\r\n{0}", rtnsFlow[0]);
                    // Runs after dutTypeName is updated, so control hiding reflects the type read
                    // in this same refresh.
                    HiddenControlAccrodingTypeDUT();
                    this.StatusBar.UserMsg =  "";
                    this.StatusBar.mainStatusBar_UserMsg.Foreground =  System.Windows.Media.Brushes.Green;

                    // Tests the selected tab's text for "BB" and "RF" separately, so text
                    // containing both triggers both refreshes.
                    string selectedItem = (this.tabControl.SelectedValue).ToString();
                    if (selectedItem.Contains("BB"))
                    {
                        BbRefreshGui(typeRefresh.BbAll);
                    }
                    if (selectedItem.Contains("RF"))
                    {
                        RfRefreshGui(true);
                    }

                }
                else
                    flagFirstOpenGUI = false;
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Asks BizLogic to reset status, then refreshes the tab in view. flagButtonResetPress
        /// stays true only while that refresh runs and is cleared on both the success and the error
        /// path.
        /// </summary>
        private void StatusBarResetEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                rtns = this.BizLogic.BB_StatusReset();
                System.Windows.Controls.TabItem temp = this.tabControl.SelectedValue as TabItem;
                // If the selected value is not a TabItem, or its header is not a string, the next
                // Contains call throws a NullReferenceException, which the catch prints.
                string tempHeader = temp.Header as string;
                flagButtonResetPress = true;
                // Any header containing "BB Controls" gets the full status bar refresh; every
                // other tab gets an RF refresh only.
                if (tempHeader.Contains("BB Controls"))
                    BbRefreshEventHandler(sender, e);
                else
                    RfRefreshGui(true);
            }
            catch (Exception ex)
            {
                flagButtonResetPress = false;
                PrintMessages(new string[] {  ex.ToString() }, printMessageType.Flow);
            }

            flagButtonResetPress = false;
            if (rtns != null)
            {
                PrintMessages(rtns, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Uses the same first-open rule as the status bar refresh. It skips the refresh once and
        /// clears the flag, and any exception is discarded without a message.
        /// </summary>
        private void BbPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (flagFirstOpenGUI == false)
                    StatusBarRefreshEventHandler(sender, e);
                else
                    flagFirstOpenGUI = false;
            }
            catch (Exception)
            {

            }
        }

        private void BbRefreshEventHandler(object sender, EventArgs e)
        {
            StatusBarRefreshEventHandler(sender, e);
        }

        /// <summary>
        /// Runs the full calibration, prints its result, refreshes the status bar and then reads
        /// the calibration lineup indices. The refresh comes first, so DutProp reflects the current
        /// DUT before the indices are stored.
        /// </summary>
        private void DoInternalCalibAllEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                rtns = this.BizLogic.SetCalibAll("All");
                if (rtns != null)
                {
                    PrintMessages(rtns, printMessageType.Flow);
                }

                BbRefreshEventHandler(sender, e);
                GetlineupAfterCalib();

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] {  ex.ToString() }, printMessageType.Flow);
            }
            if (rtns != null)
            {
                PrintMessages(rtns, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Reads the calibration lineup indices for the RFIC selected on the RF page, stores them
        /// in DutProp and shows them on the sector labels. The reply needs at least 11 entries with
        /// integers at positions 2 to 10, or parsing throws, and the labels keep their old content.
        /// </summary>
        private void GetlineupAfterCalib()
        {
            string[] rtns = null;
            try
            {

                rtns = BizLogic.RF_Get_Calib_lineupindex(rfPage.RfSelect.SelectedRFICIndex.ToString());
                DutProp.Calib_RF_G0 = int.Parse(rtns[2]);
                DutProp.Calib_RF_G1 = int.Parse(rtns[3]);
                DutProp.Calib_RF_BPSK = int.Parse(rtns[4]);
                DutProp.Calib_RF_QPSK = int.Parse(rtns[5]);
                DutProp.Calib_RF_QAM16 = int.Parse(rtns[6]);
                DutProp.Calib_BB_BPSK = int.Parse(rtns[7]);
                DutProp.Calib_BB_QPSK = int.Parse(rtns[8]);
                DutProp.Calib_BB_QAM16 = int.Parse(rtns[9]);
                DutProp.Calib_RF_TSSI_Sector = int.Parse(rtns[10]);

                // D2 pads to two digits, so an index of 5 shows as "(05)". The TX label joins
                // three indices, for example "(03/07/12)".
                this.rfPage.RfSectorParams.LabelRxG0IndexCalib.Content = string.Format("({0:D2})", DutProp.Calib_RF_G0);
                this.rfPage.RfSectorParams.LabelRxG1IndexCalib.Content = string.Format("({0:D2})", DutProp.Calib_RF_G1);
                this.rfPage.RfSectorParams.LabelTxIndexCalib.Content = string.Format("({0:D2}/{1:D2}/{2:D2})", DutProp.Calib_RF_BPSK, DutProp.Calib_RF_QPSK,
                                                                               DutProp.Calib_RF_QAM16);
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (rtns != null)
            {
                PrintMessages(rtns, printMessageType.Flow);
            }
        }

        private void BBChangeTypeofTemeperatureEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the temperature for the active XIF and shows it in the chosen unit, but only when
        /// the BB work mode is not IDLE.
        /// </summary>
        private void BBRefreshTempEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                if (this.BbPage.BbPage1.BbWorkMode.ToString() != "IDLE")
                {
                    string sector = this.BbPage.BbPage1.XifSelect.BbXifActivate.ToString();
                    rtns = this.BizLogic.Measure_Temperature(sector);
                    PrintMessages(rtns, printMessageType.Flow);
                    // As in the status refresh, this drops the first entry and any equal to it, so
                    // rtns[1] is the second remaining entry.
                    rtns = rtns.Where(w => w != rtns[0]).Select(w => w).ToArray();

                    double temp = Convert.ToDouble(rtns[1]);
                    // Values are treated as Celsius; for any other unit they are converted with F
                    // = C / 5 * 9 + 32, so 25 becomes 77. The result is rounded to two decimals.
                    temp = Math.Round((this.BbPage.BbPage1.BBTxTemperature.TypeOfTemperature == "C") ? temp : (temp / 5 * 9) + 32, 2);
                    this.BbPage.BbPage1.BBTxTemperature.TempBbLabel.Content = temp.ToString();
                    this.BbPage.BbPage1.BBTxTemperature.UpdateTemeperaturereVsType = temp;

                    this.BbPage.BbPage1.BBTxTemperature.UpdateWarningTemperature();
                 }

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] {  ex.ToString() }, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the selected XIF list to BizLogic as the diversity setting. A work mode must be
        /// selected first: an index outside 0 to 2, including -1 for no selection, prints an error
        /// and returns without sending.
        /// </summary>
        private void XifSelectChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                int i = this.BbPage.BbPage1.BBWorkModeSelect.SelectedIndex;
                if ((i < 0) || (i > 2))
                {
                    PrintMessages(new string[] { "", "Please select the work mode first" }, printMessageType.ErrorMessage);
                    return;
                }
                string xifList = "";
                xifList = this.BbPage.BbPage1.XifSelect.BbXifList;
                // An empty XIF list is sent as "-1" instead of an empty string.
                if (xifList == "") xifList = "-1";

                rtns = this.BizLogic.BB_SetDiversity(xifList);
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (rtns != null)
            {
                PrintMessages(rtns, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Relabels the IF mux outputs for the pair that holds the active XIF, then refreshes the
        /// TX part of the BB view. Integer division pairs the XIFs, so active XIF 5 gives 2 and the
        /// labels read "to XIF4" and "to XIF5".
        /// </summary>
        private void XifActivateChangeEventHandler(object sender, EventArgs e)
        {
            try
            {
                int activexif = this.BbPage.BbPage1.XifSelect.BbXifActivate / 2;
                this.BbPage.BbPage1.IfMux.lNameXif_0.Content = "to XIF" + Convert.ToString(activexif * 2);
                this.BbPage.BbPage1.IfMux.lNameXif_1.Content = "to XIF" + Convert.ToString(activexif * 2 + 1);
                BbRefreshGui(typeRefresh.BbTx);
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

        }

        /// <summary>
        /// Stores the selected channel in DutProp and sends a channel number to BizLogic, possibly
        /// adjusted for firmware, then refreshes the whole BB view.
        /// </summary>
        private void ChannelSelectionEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // The first two characters of the selected item must be the channel number, so an
                // item starting with "09" gives 9. A shorter or non-numeric item throws, and the
                // catch prints it.
                int chanNum = Int32.Parse(this.BbPage.BbPage1.ChannelComboBox.SelectedItem.ToString().Substring(0, 2));
                // DutProp.Channel keeps the channel as the user selected it, before any firmware
                // adjustment.
                DutProp.Channel = chanNum;

                bool fw30TXChange = CheckUserFWNumber(false, "7.1.1262");
                // The adjustment applies if either CheckUserFWNumber call returns true, since the
                // second result is OR-ed into the first.
                fw30TXChange |= CheckUserFWNumber(false, "7.4.71");

                if (chanNum >= 7)
                {
                    // From channel 7 upward, a true firmware check subtracts 2 before sending, so
                    // channel 9 is sent as 7. Lower channels are always sent unchanged.
                    chanNum = fw30TXChange ? chanNum - 2 : chanNum;
                }

                rtns = this.BizLogic.BB_SetChannel(chanNum.ToString());

                BbRefreshGui(typeRefresh.BbAll);

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (rtns != null)
            {
                PrintMessages(rtns, printMessageType.Flow);
            }
        }
    }
}
