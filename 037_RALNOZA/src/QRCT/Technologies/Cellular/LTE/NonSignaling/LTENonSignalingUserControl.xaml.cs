/*
 * Code-behind for a WPF panel that drives LTE non-signaling commands. It declares the drop-down
 * view models and the paired input and output objects the panel binds to, builds the control, and
 * sends button clicks and combo selections to setup methods. Most handlers only forward to a SetUp
 * or configure method, while the clear handlers call Init on an output object to reset its status.
 * The acquire, handover and DLCA enable/disable handlers follow their setup call with a
 * channel-to-frequency step through ChannelHelper, which fills one of the FreqOut objects. The
 * call-box selection handlers share one pattern: they ignore events before the control has loaded,
 * take the view model from the sender's DataContext, and log any failure through
 * InitiateMessageSend.
 */
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        const int MAX_PROPERTY_COLUMNS = 5;
        const int MIN_PROPERTY_COLUMNS = 2;

        //ULCA #SCC column properties
        const int NUM_ULCA_PROPERTIES = 8;

        //NON ULCA #SCC column properties
        const int NUM_DLCA_PROPERTIES = 2;
        //ULCA ENH #SCC column properties
        const int NUM_ULCA_V2_PROPERTIES = 10;

        const int NUM_RX_CHAIN_PROPERTIES = 6;

        #region Utility Methods

        #region LTE NS Cmd Interface Methods

        //Message sending mechanism for this module UI
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Get the technology for this module
        /// </summary>
        public string Technology
        {
            // Fixed technology string. SavePanel_Click puts it at the front of the saved file
            // name, giving "LTE_FTM_NS_Panel_State.xml".
            get { return "LTE"; }
        }

        /// <summary>
        /// Drop-down view models sit beside In objects that hold command inputs and Out objects
        /// that hold results. For example, AcquireDLSignalIn.DlChannel and HandoverIn.DlChannel are
        /// read below, and the clear handlers reset Out objects through Init.
        /// </summary>
        QComboBoxViewModel UlWaveformOverride { get; set; }
        QComboBoxViewModel UlWaveformTxChain { get; set; }
        QComboBoxViewModel UlWaveformMCS { get; set; }
        ConfigureULWaveformIn ConfigureUlWaveformIn { get; set; }
        ConfigureULWaveformOut ConfigureUlWaveformOut { get; set; }
        QComboBoxViewModel UlLevelTxChain { get; set; }
        ConfigureULLevelIn ConfigureUlLevelIn { get; set; }
        ConfigureULLevelOut ConfigureUlLevelOut { get; set; }
        QComboBoxViewModel DlLevelChain { get; set; }
        DLLevelIn DlLevelIn { get; set; }
        DLLevelOut DlLevelOut { get; set; }
        /// <summary>
        /// Cleared by reset_LTE_NS_All_Carrier_BLER_Click before the shared BLER reset is set up.
        /// </summary>
        AllCarriersBLEROut AllCarriersBLEROut { get; set; }

        DLLevelENHIn DLLevelENHIn { get; set; }
        DLLevelENHOut DLLevelENHOut { get; set; }
        QComboBoxViewModel DlLevelENHCCarrier { get; set; }
        QComboBoxViewModel DlLevelENHChain { get; set; }
        RxChainIn RxChainIn { get; set; }
        RxChainOut RxChainOut { get; set; }
        QComboBoxViewModel Carrier { get; set; }
        QComboBoxViewModel HdFdd { get; set; }
        /// <summary>
        /// The rx chain add and remove buttons reach AddRxChainProperties and
        /// RemoveRxChainProperties, the helpers behind this per-carrier list.
        /// </summary>
        List<RxChainProperties> RxChainPropertiesPerCarrier { get; set; }

        #endregion
        S11MagIn S11MagIn { get; set; }

        //Toggle NS Mode
        ToggleNSModeOut ToggleNSModeOut { get; set; }

        //Acquire DL Signal
        QComboBoxViewModel DlSignalBand { get; set; }

        /// <summary>
        /// SetUpAcquireDlSignal runs first, and then this DlChannel is read to derive the uplink
        /// channel and frequency written into FreqOut.
        /// </summary>
        AcquireDLSignalIn AcquireDLSignalIn { get; set; }

        AcquireDLSignalOut AcquireDLSignalOut { get; set; }

        //Start Data Path - Generic
         QComboBoxViewModel CallBoxDefaults { get; set; }
         QComboBoxViewModel CallBoxEnhDefaults { get; set; }
         StartDataPathIn StartDataPathIn { get; set; }

         StartDataPathOut StartDataPathOut { get; set; }

         LTECallStatusOut LTECallStatusOut { get; set; }

         ThroughputIn ThroughputIn { get; set; }

         ThroughputOut ThroughputOut { get; set; }

         /// <summary>
         /// Cleared by reset_LTE_NS_BLER_Click before SetUpResetBLER runs, which is the same reset
         /// the all-carrier button uses.
         /// </summary>
         BLEROut BLEROut { get; set; }

         QComboBoxViewModel HandoverBand { get; set; }

         /// <summary>
         /// After a handover is set up, this DlChannel and HandoverBand feed the uplink frequency
         /// computed into HandOverFreqOut.
         /// </summary>
         HandoverIn HandoverIn { get; set; }

         HandoverOut HandoverOut { get; set; }

        QComboBoxViewModel HandoverENHBand { get; set; }
        QComboBoxViewModel HandoverENHNumRX { get; set; }
        HandoverENHIn HandoverENHIn { get; set; }
         /// <summary>
         /// Typed as HandoverOut, the same type as the result of the non-enhanced handover.
         /// </summary>
         HandoverOut HandoverENHOut { get; set; }

        QComboBoxViewModel SubFrameAssign { get; set; }

         QComboBoxViewModel SubFramePattern { get; set; }

         SubFrameConfigIn SubFrameConfigIn { get; set; }

         SubFrameConfigOut SubFrameConfigOut { get; set; }

        StartDataPathENHIn StartDataPathENHIn { get; set; }

         StartDataPathENHOut StartDataPathENHOut { get; set; }

         HDFddModeIn HDFddModeIn { get; set; }
         HDFddModeOut HDFddModeOut { get; set; }

        /// <summary>
        /// Per-carrier UL CA settings, with one list for V1 and one for V2. The enable click picks
        /// which path runs from cmbUlDlVersion.
        /// </summary>
        List<LTEUlcaNsMultiSccProperties> LteUlcaNsMultiSccPropertiesPerCarrier { get; set; }
        List<LTEUlcaNsMultiSccV2Properties> LteUlcaNsMultiSccV2PropertiesPerCarrier { get; set; }
        LTEUlcaNsMultiSccEnableIn LteUlcaNsMultiSccEnableIn { get; set; }
        /// <summary>
        /// Uses the LTEUlcaNsMultiSccEnableIn type, the same as the V1 input. Likewise, the V2
        /// output uses the LTEUlcaNsMultiSccOut type, the same as the V1 output.
        /// </summary>
        LTEUlcaNsMultiSccEnableIn LteUlcaNsMultiSccV2EnableIn { get; set; }

        LTEUlcaNsMultiSccDisableIn  LteUlcaNsMultiSccDisableIn { get; set; }

        LTEUlcaNsMultiSccOut LteUlcaNsMultiSccOut { get; set; }
        LTEUlcaNsMultiSccOut LteUlcaNsMultiSccV2Out { get; set; }

        MULTI_SCC_UL_DL_CFG multi_scc_ul_dl_cfg { get; set; }

        MULTI_SCC_UL_DL_V2_CFG multi_scc_ul_dl_v2_cfg { get; set; }

        List<LTEDlcaNsMultiSccProperties> LteDlcaNsMultiSccPropertiesPerCarrier { get; set; }

        QComboBoxViewModel LTENSMultiScellVersion { get; set; }

        LTEDlcaNsMultiSccEnableIn LteDlcaNsMultiSccEnableIn { get; set; }

        LTEDlcaNsMultiSccDisableIn LteDlcaNsMultiSccDisableIn { get; set; }

        LTEDlcaNsMultiSccOut LteDlcaNsMultiSccOut { get; set; }

        MULTI_SCC_CFG multi_scc_cfg { get; set; }

        DLDataPathIn DLDataPathIn { get; set; }

         DLDataPathOut DLDataPathOut { get; set; }

        /// <summary>
        /// Backing for for drop down for Call Box Default selection
        /// </summary>
         QComboBoxViewModel CallBoxDLOnlyDefaults { get; set; }

        /// <summary>
        /// Supplies Band and EARFCN to CalculateFrequency. Its values at the moment a DLCA enable
        /// or disable click finishes decide what DlcaFreqOut shows.
        /// </summary>
        LTEDlcaNsMultiSccProperties LteDlcaNsMultiSccProperties { get; set; }

        /// <summary>
        /// Provides CalculateULChannel and ConvertChannelToFrequency. The same tech type enum value
        /// is cast to uint for the first call and to int for the second.
        /// </summary>
        ChannelHelper ChannelHelper { get; set; }

        /// <summary>
        /// Targets of the channel-to-frequency conversion: DlcaFreqOut after DLCA enable or
        /// disable, HandOverFreqOut after a handover start, and FreqOut after acquiring a DL
        /// signal.
        /// </summary>
        FreqOut DlcaFreqOut { get; set; }
        FreqOut HandOverFreqOut { get; set; }
        FreqOut FreqOut { get; set; }
        List<FreqOut> DlcaFreqOutPerCarrier { get; set; }

        #endregion

        public LTENonSignalingUserControl()
        {
            // InitializeComponent builds the XAML tree first, so every named element already
            // exists when InitializeNsConfig runs.
            InitializeComponent();
            InitializeNsConfig();
        }

        #region Event Handlers

        /// <summary>
        /// To add carrier's in UI
        /// </summary>
        private void lte_Ns_Scc_Ulca_Add_Carrier(object sender, RoutedEventArgs e)
        {
            // The UL CA and DL CA add/remove carrier buttons only forward to the matching helper.
            // These handlers add no limits or checks of their own.
            AddUlcaCarrier();
        }

        /// <summary>
        /// To remove carrier's in UI
        /// </summary>
        private void lte_Ns_Scc_Ulca_Remove_Carrier(object sender, RoutedEventArgs e)
        {
            RemoveUlcaCarrier();
        }

        /// <summary>
        /// To Add carrier's to MultiScc section in NON ULCA
        /// </summary>
        private void lte_Ns_Scc_Dlca_Add_Carrier(object sender, RoutedEventArgs e)
        {
            AddDlcaCarrier();
        }

        /// <summary>
        /// To remove carrier's in NON ULCA
        /// </summary>
        private void lte_Ns_Scc_Dlca_Remove_Carrier(object sender, RoutedEventArgs e)
        {
            RemoveDlcaCarrier();
        }


        /// <summary>
        /// Enable LTE NS
        /// </summary>
        private void enable_LTE_NS_Click(object sender, RoutedEventArgs e)
        {
            // The enable, disable and idle buttons forward to setup methods that take no
            // arguments, so nothing from the click event reaches the command.
            SetUpEnableLTENS();
        }

        /// <summary>
        /// Disable LTE NS
        /// </summary>
        private void disable_LTE_NS_Click(object sender, RoutedEventArgs e)
        {
            SetUpDisableLTENS();
        }

        /// <summary>
        /// Enable LTE NS Idle
        /// </summary>
        private void enable_LTE_NS_Idle_Click(object sender, RoutedEventArgs e)
        {
            SetUpEnableIdleLTENS();
        }

        /// <summary>
        /// Clear LTE NS status
        /// </summary>
        private void clear_LTE_NS_Mode_Status(object sender, RoutedEventArgs e)
        {
            ToggleNSModeOut.Init();
        }

        /// <summary>
        /// LTE NS Acquire DL Signal
        /// </summary>
        private void acquire_LTE_NS_Dl_Signal_Click(object sender, RoutedEventArgs e)
        {
            SetUpAcquireDlSignal();

            // Maps the DL channel to its UL channel for the band named by DlSignalBand's text,
            // then converts that UL channel to a frequency written into FreqOut.
            var calculatedUlChannel = ChannelHelper.CalculateULChannel(DlSignalBand.ToString(), AcquireDLSignalIn.DlChannel, (uint)ChannelHelper.CellularTechType.LTE);
            ChannelHelper.ConvertChannelToFrequency((int)ChannelHelper.CellularTechType.LTE, DlSignalBand.ToString(), calculatedUlChannel, FreqOut);
        }

        /// <summary>
        /// Clear Acq DL Signal Status
        /// </summary>
        private void clear_LTE_NS_Acq_Dl_Sig_Status_Click(object sender, RoutedEventArgs e)
        {
            AcquireDLSignalOut.Init();
        }

        /// <summary>
        /// Call Box Selection changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void call_Box_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged can fire while the XAML is still loading and bindings set their
                // first values. Returning until IsLoaded keeps those initial selections from
                // overwriting the Start Data Path inputs.
                if (!IsLoaded)
                {
                    return;
                }

                ComboBox cbCallBox = sender as ComboBox;
                // The view model comes from the combo box's DataContext, not from SelectedItem. If
                // sender is not a ComboBox, the as-cast yields null, this line throws, and the
                // catch logs the failure.
                QComboBoxViewModel selectedItem = (QComboBoxViewModel)cbCallBox.DataContext;

                SetCallBoxInputsForStartDataPath(selectedItem);
            }
            catch (Exception)
            {
                // Any exception from the lookup or from SetCallBoxInputsForStartDataPath is
                // swallowed and reported as a single log line through InitiateMessageSend.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to Set Call Box Default");
            }
        }

        /// <summary>
        /// Start Data path for LTE NS
        /// </summary>
        private void start_LTE_NS_Data_Path_Click(object sender, RoutedEventArgs e)
        {
            SetUpStartDataPath();
        }

        /// <summary>
        /// To Clear data path status
        /// </summary>
        private void clear_LTE_NS_Data_Path_Status_Click(object sender, RoutedEventArgs e)
        {
            // Resets the same StartDataPathOut object that clear_LTE_NS_Data_Path_Enh_Status_Click
            // resets.
            StartDataPathOut.Init();
        }

        /// <summary>
        /// To check is there a up call
        /// </summary>
        private void query_LTE_NS_Is_Call_Up_Click(object sender, RoutedEventArgs e)
        {
            SetUpQueryLteCall();
        }

        /// <summary>
        /// To Start BLER Log 
        /// </summary>
        private void start_LTE_NS_BLER_Log_Click(object sender, RoutedEventArgs e)
        {
            SetUpStartBLERLog();
        }

        /// <summary>
        /// To Stop BLER Log 
        /// </summary>
        private void stop_LTE_NS_BLER_Log_Click(object sender, RoutedEventArgs e)
        {
            SetUpStopBLERLog();
        }

        /// <summary>
        /// To Measure BLER and TPUT
        /// </summary>
        private void measure_LTE_NS_BLER_Tput_Click(object sender, RoutedEventArgs e)
        {
            SetUpMeasureBLERTput();
        }

        /// <summary>
        /// Clears the measured tput bler value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void measure_LTE_NS_Tput_Set_Default_Click(object sender, RoutedEventArgs e)
        {
            SetMeasureBLERTputDefault();
        }

        /// <summary>
        /// To Get BLER
        /// </summary>
        private void get_LTE_NS_BLER_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetBLER();
        }

        /// <summary>
        /// To Reset BLER
        /// </summary>
        private void reset_LTE_NS_BLER_Click(object sender, RoutedEventArgs e)
        {
            // The displayed BLER result is cleared before the reset is set up, so old values don't
            // stay on screen next to the reset.
            BLEROut.Init();
            SetUpResetBLER();
        }

        /// <summary>
        /// To start Hadover
        /// </summary>
        private void start_LTE_NS_Handover_Click(object sender, RoutedEventArgs e)
        {
            SetUpStartHandover();

            // Same DL-to-UL channel and frequency derivation as the acquire handler, but using
            // HandoverBand and HandoverIn.DlChannel and writing the result into HandOverFreqOut.
            var calculatedUlChannel = ChannelHelper.CalculateULChannel(HandoverBand.ToString(), HandoverIn.DlChannel, (uint)ChannelHelper.CellularTechType.LTE);
            ChannelHelper.ConvertChannelToFrequency((int)ChannelHelper.CellularTechType.LTE, HandoverBand.ToString(), calculatedUlChannel, HandOverFreqOut);
        }

        /// <summary>
        /// To configure TDD Subfrane
        /// </summary>
        private void configure_LTE_NS_TDD_Subframe_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureTDDSubFrame();
        }

        /// <summary>
        /// To configure Ul waveform
        /// </summary>
        private void configure_LTE_NS_UL_Waveform(object sender, RoutedEventArgs e)
        {
            SetUpConfigureUlWaveform();
        }

        /// <summary>
        /// To Configure UL Power
        /// </summary>
        private void configure_LTE_NS_UL_Power_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureUlPower();
        }

        /// <summary>
        /// To Get DL level
        /// </summary>
        private void get_LTE_NS_DL_Level_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetDlLevel();
        }

        /// <summary>
        /// All Carrier BLER
        /// </summary>
        private void get_LTE_NS_All_Carrier_BLER_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetAllCarrierBLER();
        }

        /// <summary>
        /// To reset all carrier BLER
        /// </summary>
        private void reset_LTE_NS_All_Carrier_BLER_Click(object sender, RoutedEventArgs e)
        {
            AllCarriersBLEROut.Init();
            // Calls the same SetUpResetBLER as the single-carrier reset; only the output object
            // cleared beforehand differs.
            SetUpResetBLER();
        }

        /// <summary>
        /// To Enable ULCA MultiSCC
        /// </summary>
        private void enable_LTE_NS_ULCA_MULTI_SCC_Click(object sender, RoutedEventArgs e)
        {
            // The version is chosen by the text of the selected value: exactly "V1" runs the V1
            // setup, and any other value runs V2. cmbUlDlVersion_SelectionChanged keys on
            // SelectedIndex 0 instead, so the two agree only while "V1" is the first item.
            if (cmbUlDlVersion.SelectedValue.ToString() == "V1")
            {
                SetUpUlcaEnableMultiSCC();
            }
            else
            {
                SetUpUlcaEnableMultiSCCV2();
            }
        }

        /// <summary>
        /// To disable ULCA MultiSCC
        /// </summary>
        private void disable_LTE_NS_ULCA_MULTI_SCC_Click(object sender, RoutedEventArgs e)
        {
            SetUpUlcaDisableMultiSCC();
        }

        /// <summary>
        /// Enable DLCA MultiSCC
        /// </summary>
        private void enable_LTE_NS_DLCA_MULTI_SCC_Click(object sender, RoutedEventArgs e)
        {
            SetUpDlcaEnableMultiSCC();
            // The frequency is computed after the setup call from the single
            // LteDlcaNsMultiSccProperties object, not from the per-carrier list.
            CalculateFrequency();
        }

        /// <summary>
        /// To Calculate Freqency
        /// </summary>
        private void CalculateFrequency()
        {
            // The band's text and EARFCN give a UL channel, and ConvertChannelToFrequency turns
            // that channel into the values stored in DlcaFreqOut.
            var calculatedUlChannel = ChannelHelper.CalculateULChannel(LteDlcaNsMultiSccProperties.Band.ToString(), LteDlcaNsMultiSccProperties.EARFCN, (uint)ChannelHelper.CellularTechType.LTE);
            ChannelHelper.ConvertChannelToFrequency((int)ChannelHelper.CellularTechType.LTE, LteDlcaNsMultiSccProperties.Band.ToString(), calculatedUlChannel, DlcaFreqOut);
        }


        /// <summary>
        /// To disable DLCA MultiSCC
        /// </summary>
        private void disable_LTE_NS_DLCA_MULTI_SCC_Click(object sender, RoutedEventArgs e)
        {
            SetUpDlcaDisableMultiSCC();
            // Disable recomputes DlcaFreqOut the same way enable does, so after either click it
            // reflects the current band and EARFCN.
            CalculateFrequency();
        }

        /// <summary>
        /// To Get DL ENH Level
        /// </summary>
        private void get_LTE_NS_DL_Level_ENH_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetDlLevelENH();
        }

        /// <summary>
        /// To Start Data Path ENHANCED
        /// </summary>
        private void start_LTE_NS_Data_Path_Enh_Click(object sender, RoutedEventArgs e)
        {
            SetUpStartDataPathEnh();
        }

        /// <summary>
        /// TO Clear status of Start Data Path
        /// </summary>
        private void clear_LTE_NS_Data_Path_Enh_Status_Click(object sender, RoutedEventArgs e)
        {
            StartDataPathOut.Init();
        }

        /// <summary>
        /// To Call Box selection changes for Start Data Path Enhanced
        /// </summary>
        private void enh_Call_Box_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Same loading guard as the basic call-box handler, for the same reason: early
                // SelectionChanged events must not overwrite the inputs.
                if (!IsLoaded)
                {
                    return;
                }

                ComboBox cbCallBox = sender as ComboBox;
                QComboBoxViewModel selectedItem = (QComboBoxViewModel)cbCallBox.DataContext;

                // Applies the selected defaults to the enhanced Start Data Path inputs. Failures
                // are logged with the same message as the basic call-box handler.
                SetCallBoxInputsForStartDataPathEnh(selectedItem);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to Set Call Box Default");
            }
        }

        /// <summary>
        /// To Enable ULCA MultiSCC V2
        /// </summary>
        private void enable_LTE_NS_ULCA_MULTI_SCC_V2_Click(object sender, RoutedEventArgs e)
        {
            // Runs the V2 setup directly, without looking at cmbUlDlVersion.
            SetUpUlcaEnableMultiSCCV2();
        }

        /// <summary>
        /// To Set HD FDD Mode
        /// </summary>
        private void set_LTE_HD_FDD_MODE_Click(object sender, RoutedEventArgs e)
        {
            SetHDFDDMode();
        }

        /// <summary>
        /// Switches the UL CA enable button between the V1 and V2 command tags, and dims or
        /// restores grid rows 3 and 4 to match.
        /// </summary>
        private void cmbUlDlVersion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combobox = sender as ComboBox;
            // A null SelectedValue, as when the selection is cleared, leaves both the tag and the
            // opacity unchanged.
            if (combobox.SelectedValue != null)
            {
                if (combobox.SelectedIndex == 0)
                {
                    // Index 0 sets the V1 command tag and dims rows 3 and 4 to half opacity. Only
                    // Opacity changes, so those controls stay editable.
                    btnUlcaEnableSCell.Tag = "QLIB_FTM_LTE_NS_ENABLE_MULTI_SCELL_UL_DL";
                    (ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, 0) as TextBlock).Opacity = 0.5;
                    (ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, 0) as TextBlock).Opacity = 0.5;
                    // Column 0 holds the TextBlock labels, and every later column holds a ComboBox
                    // in row 3 and a TextBox in row 4. The loop reads the column count at the
                    // moment of the change, so columns added afterwards keep whatever opacity they
                    // are created with.
                    for (int colIndex = 1; colIndex < grdUlcaProperties.ColumnDefinitions.Count; colIndex++)
                    {
                        (ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, colIndex) as ComboBox).Opacity = 0.5;
                        (ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, colIndex) as TextBox).Opacity = 0.5;
                    }
                }
                else
                {
                    // Any other index sets the V2 command tag and restores full opacity on the
                    // same label and value cells.
                    btnUlcaEnableSCell.Tag = "QLIB_FTM_LTE_NS_ENABLE_MULTI_SCELL_UL_DL_V2";
                    (ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, 0) as TextBlock).Opacity = 1;
                    (ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, 0) as TextBlock).Opacity = 1;
                    for (int colIndex = 1; colIndex < grdUlcaProperties.ColumnDefinitions.Count; colIndex++)
                    {
                        (ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, colIndex) as ComboBox).Opacity = 1;
                        (ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, colIndex) as TextBox).Opacity = 1;
                    }
                }
            }
        }

        /// <summary>
        /// To Select RX Chain Selection Comamnd
        /// </summary>
        private void select_LTE_RX_Chain_Selection_Command_Click(object sender, RoutedEventArgs e)
        {
            SelectRxChain();
        }

        /// <summary>
        /// To Add Rx Chain properties in UI
        /// </summary>
        private void rx_Chain_Add_Properties(object sender, RoutedEventArgs e)
        {
            AddRxChainProperties();
        }

        /// <summary>
        /// To Remove rx Chain properties in UI
        /// </summary>
        private void rx_Chain_Remove_Properties(object sender, RoutedEventArgs e)
        {
            RemoveRxChainProperties();
        }

        /// <summary>
        /// To Save panel in UI
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection panelCollection = SavePanelState();
            // SavePanelState gathers the panel values, and the file name is Technology plus a
            // fixed suffix: "LTE" + "_FTM_NS_Panel_State.xml".
            PanelCollection.SavePanelCollectionToFile(Technology + "_FTM_NS_Panel_State.xml", panelCollection);
        }

        /// <summary>
        /// To Load Panel in UI
        /// </summary>
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // The load call takes no file name. A null result skips LoadPanelState, so the panel
            // keeps its current values.
            var panelCollection = PanelCollection.LoadPanelCollectinFromFile();

            if (panelCollection != null)
            {
                LoadPanelState(panelCollection);
            }
        }

        /// <summary>
        /// Configures DL Only Data Path
        /// </summary>
        private void configure_LTE_NS_START_DL_DP(object sender, RoutedEventArgs e)
        {
            ConfigureDLDataPath();
        }

        /// <summary>
        /// To clear data path DL only status
        /// </summary>
        private void clear_LTE_NS_Data_Path_DL_Only_Click(object sender, RoutedEventArgs e)
        {
            DLDataPathOut.Init();
        }

        /// <summary>
        /// To set default call box selection for DL only
        /// </summary>
        private void dl_Only_Call_Box_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!IsLoaded)
                {
                    return;
                }

                ComboBox cbCallBox = sender as ComboBox;
                QComboBoxViewModel selectedItem = (QComboBoxViewModel)cbCallBox.DataContext;

                // Same guard, DataContext lookup and logging as the other call-box handlers, here
                // filling the DL-only data path inputs.
                SetCallBoxInputsForStartDataPathDLOnly(selectedItem);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to Set Call Box Default");
            }
        }

        /// <summary>
        /// To Start Handover ENH
        /// </summary>
        private void btnStartHandoverENH_Click(object sender, RoutedEventArgs e)
        {
            // Unlike start_LTE_NS_Handover_Click, this handler derives no UL channel or frequency,
            // so HandOverFreqOut keeps its previous values.
            SetUpStartHandoverENH();
        }

        #endregion
    }
}
