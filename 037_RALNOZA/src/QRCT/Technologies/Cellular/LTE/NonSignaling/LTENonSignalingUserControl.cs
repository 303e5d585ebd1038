/*
 * Builds and wires the non-signaling LTE panel. InitializeNsConfig creates an input object, an
 * output object and combo box models for each command area, and sets them as the DataContext of
 * the matching XAML controls. The carrier aggregation areas are built in code: AddUlcaCarrier and
 * AddDlcaCarrier each append one grid column of bound controls and a matching per-carrier list
 * entry, the Remove methods drop the last column and entry, and ToggleAddRemoveButton shows or
 * hides the buttons from the grid's column count. SetCallBoxInputsForStartDataPath fills data path
 * defaults, and SetUpEnableLTENS sends the enable command and logs it through InitiateMessageSend,
 * which also receives S11MagCtrl and ChannelHelper messages via SendMessage.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Data;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Interaction logic for LTENonSignalingUserControl.xaml
    /// </summary>
    public partial class LTENonSignalingUserControl : UserControl,
                                                      ISubscriber<PanelMessages>,
                                                      ICommunication
    {
        #region Configure NS
        /// <summary>
        /// Creates every view model the panel binds to and assigns DataContexts in one pass. Order
        /// matters in places: each per-carrier list is created before the Add method that appends
        /// to it, and the version combo's SelectionChanged handler is attached before its first
        /// selection is set.
        /// </summary>
        private void InitializeNsConfig()
        {
            // Input objects hold what the user types; the text boxes below bind to their
            // properties, while band, chain and mode choices live in separate combo box models.
            ConfigureUlWaveformIn = new ConfigureULWaveformIn();
            UlWaveformOverride = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            // SetComboBoxDataContext fills the model's items from the given Constants type, so
            // each combo's choices come from that type and not from the XAML.
            UlWaveformOverride.SetComboBoxDataContext<Constants.ConfigureLTENSUlWaveformOverride>();
            this.cmbCfgUlWaveformOverride.DataContext = UlWaveformOverride;
            UlWaveformTxChain = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            UlWaveformTxChain.SetComboBoxDataContext<Constants.LTENSTxChain>();
            this.cmbCfgUlWaveformChain.DataContext = UlWaveformTxChain;
            // Both text boxes share one ConfigureUlWaveformIn, so each binding reads and writes
            // its own property on the same object.
            this.txbCfgUlWaveforemStartRB.DataContext = ConfigureUlWaveformIn;
            this.txbCfgUlWaveformNumRB.DataContext = ConfigureUlWaveformIn;
            UlWaveformMCS = new QComboBoxViewModel();
            UlWaveformMCS.SetComboBoxDataContext<Constants.LTENSModulation>();
            this.cmbCfgUlWaveformMCS.DataContext = UlWaveformMCS;
            ConfigureUlWaveformOut = new ConfigureULWaveformOut();
            // Init is called on each output object before it is bound, so the status blocks start
            // from whatever state Init sets rather than an untouched object.
            ConfigureUlWaveformOut.Init();
            this.tblCfgUlWaveformStatus.DataContext = ConfigureUlWaveformOut;
            ConfigureUlLevelIn = new ConfigureULLevelIn();
            UlLevelTxChain = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            UlLevelTxChain.SetComboBoxDataContext<Constants.LTENSTxChain>();
            this.cmbCfgUlLevelTxChain.DataContext = UlLevelTxChain;
            this.txbCfgUlLevelMode.DataContext = ConfigureUlLevelIn;
            this.txbCfgUlLevel.DataContext = ConfigureUlLevelIn;
            ConfigureUlLevelOut = new ConfigureULLevelOut();
            ConfigureUlLevelOut.Init();
            this.tblCfgUlLevelStatus.DataContext = ConfigureUlLevelOut;
            // The DL level input object is created but not set as any control's DataContext here;
            // only its chain combo and output blocks are bound below.
            DlLevelIn = new DLLevelIn();
            DlLevelChain = new QComboBoxViewModel();
            DlLevelChain.SetComboBoxDataContext<Constants.LTENSDLLevelChain>();
            this.cmbDlLevelChain.DataContext = DlLevelChain;
            DlLevelOut = new DLLevelOut();
            DlLevelOut.Init();
            // The Rx AGC, power and status blocks all read from the one DlLevelOut, so a single
            // command result updates all three.
            this.tblDlLevelRxAgc.DataContext = DlLevelOut;
            this.tblDlLevelPower.DataContext = DlLevelOut;
            this.tblDlLevelStatus.DataContext = DlLevelOut;
            // The enhanced DL level area has its own input, output and combo models, separate from
            // the plain DL level ones above.
            DLLevelENHIn = new DLLevelENHIn();
            DlLevelENHChain = new QComboBoxViewModel();
            DlLevelENHChain.SetComboBoxDataContext<Constants.LTENSDLLevelENHChain>();
            this.cmbRxChain.DataContext = DlLevelENHChain;
            DlLevelENHCCarrier = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            DlLevelENHCCarrier.SetComboBoxDataContext<Constants.LTENSDLLevelENHCarrier>();
            this.cmbRxCarrier.DataContext = DlLevelENHCCarrier;
            DLLevelENHOut = new DLLevelENHOut();
            DLLevelENHOut.Init();
            tblDlLevelEnhRxLevel.DataContext = DLLevelENHOut;
            tblDlLevelEnhStatus.DataContext = DLLevelENHOut;

            // One AllCarriersBLEROut serves all fifteen per-carrier text blocks (received blocks,
            // block errors and throughput for carriers C0 to C4) plus the status block, so each
            // block reads a different property of the same object.
            this.AllCarriersBLEROut = new AllCarriersBLEROut();
            this.AllCarriersBLEROut.Init();
            this.tblTotalBlockRecC0.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockErrC0.DataContext = this.AllCarriersBLEROut;
            this.tblThroughputC0.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockRecC1.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockErrC1.DataContext = this.AllCarriersBLEROut;
            this.tblThroughputC1.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockRecC2.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockErrC2.DataContext = this.AllCarriersBLEROut;
            this.tblThroughputC2.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockRecC3.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockErrC3.DataContext = this.AllCarriersBLEROut;
            this.tblThroughputC3.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockRecC4.DataContext = this.AllCarriersBLEROut;
            this.tblTotalBlockErrC4.DataContext = this.AllCarriersBLEROut;
            this.tblThroughputC4.DataContext = this.AllCarriersBLEROut;
            this.tblAllCarriersBLERStatus.DataContext = this.AllCarriersBLEROut;

            this.RxChainIn = new RxChainIn();
            this.RxChainOut = new RxChainOut();
            this.RxChainOut.Init();
            // The list must exist before AddRxChainProperties runs.
            this.RxChainPropertiesPerCarrier = new List<RxChainProperties>();
            AddRxChainProperties();

            this.ToggleNSModeOut = new ToggleNSModeOut();
            this.ToggleNSModeOut.Init();
            // ToggleNSModeOut is also the output object that SetUpEnableLTENS hands to CallAPI, so
            // this status block reflects what that call writes into it.
            this.tblNSModeStatus.DataContext = this.ToggleNSModeOut;

            this.AcquireDLSignalIn = new AcquireDLSignalIn();
            DlSignalBand = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            // Bands for DL signal acquisition come from the same LTEBandsNS type used by the
            // handover and carrier aggregation band combos.
            DlSignalBand.SetComboBoxDataContext<Constants.LTEBandsNS>();
            this.cmbAcqDlSigBand.DataContext = DlSignalBand;
            this.txbAcqDlSigChan.DataContext = this.AcquireDLSignalIn;
            this.AcquireDLSignalOut = new AcquireDLSignalOut();
            this.AcquireDLSignalOut.Init();
            this.tblAcqDlSigStatus.DataContext = this.AcquireDLSignalOut;

            CallBoxDefaults = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            CallBoxDefaults.SetComboBoxDataContext<Constants.CallBoxDefault>();
            this.cmbCallBox.DataContext = CallBoxDefaults;
            // The selection is cleared after the items are loaded, so no call box default is
            // chosen until the user picks one.
            CallBoxDefaults.ClearComboBoxSelection();

            this.StartDataPathIn = new StartDataPathIn();
            // All five data path text boxes share StartDataPathIn;
            // SetCallBoxInputsForStartDataPath writes CRNTI and both LCIDs into this same object.
            this.txbCRNTI.DataContext = this.StartDataPathIn;
            this.txbDlLcid.DataContext = this.StartDataPathIn;
            this.txbUlLcid.DataContext = this.StartDataPathIn;
            this.txbNwSigValue.DataContext = this.StartDataPathIn;
            this.txbUeMaxTxPowerLimit.DataContext = this.StartDataPathIn;
            this.StartDataPathOut = new StartDataPathOut();
            this.StartDataPathOut.Init();
            this.tblStartDataPathStatus.DataContext = this.StartDataPathOut;
            this.LTECallStatusOut = new LTECallStatusOut();
            this.LTECallStatusOut.Init();
            this.tblQueryLteCallStatus.DataContext = this.LTECallStatusOut;

            this.ThroughputIn = new ThroughputIn();
            this.txbTputCount.DataContext = this.ThroughputIn;
            this.txbTputTimeout.DataContext = this.ThroughputIn;
            // ThroughputOut is bound without an Init call, unlike the other output objects in this
            // method.
            this.ThroughputOut = new ThroughputOut();
            this.tblTput.DataContext = this.ThroughputOut;
            this.tblTputPeak.DataContext = this.ThroughputOut;

            this.BLEROut = new BLEROut();
            this.BLEROut.Init();
            this.tblBlockRec.DataContext = this.BLEROut;
            this.tblBlockErr.DataContext = this.BLEROut;
            this.tblBLERTput.DataContext = this.BLEROut;
            this.tblBLERRate.DataContext = this.BLEROut;
            this.tblBLERStatus.DataContext = this.BLEROut;

            // The plain handover area and the enhanced one below each get their own band combo
            // model, so selecting a band in one leaves the other unchanged.
            this.HandoverIn = new HandoverIn();
            HandoverBand = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            HandoverBand.SetComboBoxDataContext<Constants.LTEBandsNS>();
            this.cmbHandoverBand.DataContext = HandoverBand;
            this.txbHandoverDlChannel.DataContext = this.HandoverIn;
            this.HandoverOut = new HandoverOut();
            this.HandoverOut.Init();
            this.tblHandoverStatus.DataContext = this.HandoverOut;

            this.HandoverENHIn = new HandoverENHIn();
            HandoverENHBand = new QComboBoxViewModel();
            HandoverENHBand.SetComboBoxDataContext<Constants.LTEBandsNS>();
            this.cmbHandoverENHBand.DataContext = HandoverENHBand;
            HandoverENHNumRX = new QComboBoxViewModel();
            HandoverENHNumRX.SetComboBoxDataContext<Constants.LTENSHandOverENH>();
            this.cmbHandoverENHNumRx.DataContext = HandoverENHNumRX;
            this.txbHandoverENHDlChannel.DataContext = HandoverENHIn;
            // The enhanced handover reuses the HandoverOut type as a separate instance, so its
            // status is shown apart from tblHandoverStatus.
            HandoverENHOut = new HandoverOut();
            HandoverENHOut.Init();
            this.tblHandoverENHStatus.DataContext = HandoverENHOut;

            this.SubFrameConfigIn = new SubFrameConfigIn();
            SubFrameAssign = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            SubFrameAssign.SetComboBoxDataContext<Constants.LTENSSubFrameAssign>();
            this.cmbSubFrameCfgAssign.DataContext = SubFrameAssign;
            SubFramePattern = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            SubFramePattern.SetComboBoxDataContext<Constants.LTENSSubFramePattern>();
            this.cmbSubFrameCfgPattern.DataContext = SubFramePattern;
            this.SubFrameConfigOut = new SubFrameConfigOut();
            this.SubFrameConfigOut.Init();
            this.tblSubFrameConfigStatus.DataContext = this.SubFrameConfigOut;

            // A second call box model with the same CallBoxDefault items serves the enhanced data
            // path area, cleared so it starts with no choice.
            CallBoxEnhDefaults = new QComboBoxViewModel();
            CallBoxEnhDefaults.SetComboBoxDataContext<Constants.CallBoxDefault>();
            this.cmbEnhCallBox.DataContext = CallBoxEnhDefaults;
            CallBoxEnhDefaults.ClearComboBoxSelection();

            this.StartDataPathENHIn = new StartDataPathENHIn();
            this.txbEnhCRNTI.DataContext = this.StartDataPathENHIn;
            this.txbEnhDlLcid.DataContext = this.StartDataPathENHIn;
            this.txbEnhUlLcid.DataContext = this.StartDataPathENHIn;
            this.txbEnhNwSigValue.DataContext = this.StartDataPathENHIn;
            this.txbEnhUeMaxTxPowerLimit.DataContext = this.StartDataPathENHIn;
            // The enhanced data path input carries one more bound field, the number of Rx chains,
            // alongside the five that StartDataPathIn has.
            this.txbEnhNumberofRxchains.DataContext = this.StartDataPathENHIn;
            this.StartDataPathENHOut = new StartDataPathENHOut();
            this.StartDataPathENHOut.Init();
            this.tblStartDataPathEnhStatus.DataContext = this.StartDataPathENHOut;


            this.HDFddModeIn = new HDFddModeIn();
            HdFdd = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            HdFdd.SetComboBoxDataContext<Constants.LTENSHdFdd>();
            this.cmbHdFdd.DataContext = HdFdd;
            this.HDFddModeOut = new HDFddModeOut();
            this.HDFddModeOut.Init();
            this.tblHdFddStatus.DataContext = HDFddModeOut;

            // The V1 ULCA per-carrier list starts empty and is not filled here; RemoveUlcaCarrier
            // trims it only when its length fits the grid.
            this.LteUlcaNsMultiSccPropertiesPerCarrier = new List<LTEUlcaNsMultiSccProperties>();
            this.LteUlcaNsMultiSccEnableIn = new LTEUlcaNsMultiSccEnableIn();
            this.LteUlcaNsMultiSccDisableIn = new LTEUlcaNsMultiSccDisableIn();
            this.LteUlcaNsMultiSccOut = new LTEUlcaNsMultiSccOut();
            this.LteUlcaNsMultiSccOut.Init();
            this.tblLteUlcaMultiSccSatus.DataContext = this.LteUlcaNsMultiSccOut;

            // The DLCA per-carrier list is created here because AddDlcaCarrier, called below,
            // appends to it.
            this.LteDlcaNsMultiSccPropertiesPerCarrier = new List<LTEDlcaNsMultiSccProperties>();
            this.LteDlcaNsMultiSccEnableIn = new LTEDlcaNsMultiSccEnableIn();
            this.txbCarrierCfg.DataContext = this.LteDlcaNsMultiSccEnableIn;
            this.LteDlcaNsMultiSccDisableIn = new LTEDlcaNsMultiSccDisableIn();
            this.LteDlcaNsMultiSccOut = new LTEDlcaNsMultiSccOut();
            this.LteDlcaNsMultiSccOut.Init();
            this.tblLteDlcaMultiSccSatus.DataContext = this.LteDlcaNsMultiSccOut;

            this.LteUlcaNsMultiSccV2PropertiesPerCarrier = new List<LTEUlcaNsMultiSccV2Properties>();
            // The V2 ULCA input reuses the V1 enable input type as its own instance; it backs the
            // DL and UL carrier mask text boxes.
            this.LteUlcaNsMultiSccV2EnableIn = new LTEUlcaNsMultiSccEnableIn();
            this.txbDlCarrierMask.DataContext = this.LteUlcaNsMultiSccV2EnableIn;
            this.txbUlCarrierMask.DataContext = this.LteUlcaNsMultiSccV2EnableIn;
            // The V2 ULCA output is initialised here but not bound to any status block in this
            // method.
            this.LteUlcaNsMultiSccV2Out = new LTEUlcaNsMultiSccOut();
            this.LteUlcaNsMultiSccV2Out.Init();
            // DlcaFreqOutPerCarrier must exist before AddDlcaCarrier adds its first frequency
            // object to it.
            this.DlcaFreqOutPerCarrier = new List<Common.FreqOut>();
            // Each call adds one secondary carrier column, so both grids start with one carrier in
            // them.
            this.AddDlcaCarrier();
            this.AddUlcaCarrier();

            //S11 Magnitude NS Settings
            DelegateMessageSend logMsg = new DelegateMessageSend(this.SendMessage);
            // The same delegate is given to ChannelHelper further down, so both routes end in
            // SendMessage and then InitiateMessageSend.
            this.S11MagCtrl.LogMessageDelegate = logMsg;
            this.S11MagIn = new S11MagIn();

            //UL DL Version Combo box settings
            this.cmbUlDlVersion.Items.Add(Constants.LTENSMultiScellVersion.V1);
            // Items are added directly to the combo rather than through a QComboBoxViewModel, so
            // the selected item is the Constants value itself.
            this.cmbUlDlVersion.Items.Add(Constants.LTENSMultiScellVersion.V2);
            this.cmbUlDlVersion.SelectionChanged += cmbUlDlVersion_SelectionChanged;
            // Setting the index after the handler is attached makes
            // cmbUlDlVersion_SelectionChanged run once for the initial V1 choice.
            this.cmbUlDlVersion.SelectedIndex = 0;

            // These two lines set the same DataContexts as the UL level setup earlier in this
            // method.
            txbCfgUlLevelMode.DataContext = ConfigureUlLevelIn;
            this.txbCfgUlLevel.DataContext = ConfigureUlLevelIn;

            // DL data path
            this.DLDataPathIn = new DLDataPathIn();
            // The DL data path area has its own input and output, bound to its CRNTI, LCID, Rx
            // chain count and status controls.
            this.DLDataPathOut = new DLDataPathOut();
            this.DLDataPathOut.Init();
            this.txbDlCRNTI.DataContext = this.DLDataPathIn;
            this.txbDLLCID.DataContext = this.DLDataPathIn;
            this.txbNumRxChains.DataContext = this.DLDataPathIn;
            this.tblDlDataPathStatus.DataContext = this.DLDataPathOut;

            // A third CallBoxDefault model serves the DL-only call box, cleared like the other
            // two.
            CallBoxDLOnlyDefaults = new QComboBoxViewModel();
            CallBoxDLOnlyDefaults.SetComboBoxDataContext<Constants.CallBoxDefault>();
            this.cmbDLOnlyCallBox.DataContext = CallBoxDLOnlyDefaults;
            CallBoxDLOnlyDefaults.ClearComboBoxSelection();

            ChannelHelper = new RALNOZA.QRCT.Technologies.Cellular.Common.ChannelHelper();
            // ChannelHelper logs through the same delegate built for S11MagCtrl.
            ChannelHelper.MessageSendDelegate = logMsg;

            FreqOut = new RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut();
            // A separate FreqOut for handover keeps the handover UHF values from overwriting the
            // main Tx/Rx UHF display, and the reverse.
            HandOverFreqOut = new RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut();
            tblTxUHF.DataContext = FreqOut;
            tblRxUHF.DataContext = FreqOut;
            tblHandOverTxUHF.DataContext = HandOverFreqOut;
            tblHandOverRxUHF.DataContext = HandOverFreqOut;

        }

        /// <summary>
        /// Its parameters match DelegateMessageSend, so it can be wrapped in the delegate that
        /// S11MagCtrl and ChannelHelper call; it only forwards to InitiateMessageSend.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #region ULCA and DLCA

        #region ULCA
        /// <summary>
        /// Appends one ULCA secondary carrier: a new Auto-width grid column filled with controls
        /// bound to a fresh LTEUlcaNsMultiSccV2Properties, which is then added to the V2
        /// per-carrier list. The grid column and the list entry are added together so that
        /// RemoveUlcaCarrier can find the entry from the column count.
        /// </summary>
        private void AddUlcaCarrier()
        {
            LTEUlcaNsMultiSccV2Properties ulcaProperties = new LTEUlcaNsMultiSccV2Properties();

            this.grdUlcaProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            // The new column's index is the column count after the add; for example a grid that
            // had 2 columns gets column 2, headed "SCC2" in row 0.
            int column = this.grdUlcaProperties.ColumnDefinitions.Count - 1;
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("SCC" + column), this.grdUlcaProperties, 0, column);
            // Row i holds property i; rows run from 1 to NUM_ULCA_V2_PROPERTIES, and only values 1
            // to 10 have a case, so any higher row gets no control.
            for (int i = 1; i <= NUM_ULCA_V2_PROPERTIES; i++)
            {
                switch (i)
                {
                    case 1: // Band
                        // Combo box properties store their view model on the carrier object, so
                        // the selection can be read from the list entry later.
                        ulcaProperties.Band = new QComboBoxViewModel();
                        ulcaProperties.Band.SetComboBoxDataContext<Constants.LTEBandsNS>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(ulcaProperties.Band), this.grdUlcaProperties, i, column);
                        break;
                    case 2: // DL Channel
                        Binding dlChannelBinding = new Binding("DlChannel");
                        // Setting Source ties the text box to this carrier's object directly,
                        // without relying on the grid's DataContext.
                        dlChannelBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, dlChannelBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 3: // DL Bandwidth
                        ulcaProperties.DlBandwidth = new QComboBoxViewModel();
                        ulcaProperties.DlBandwidth.SetComboBoxDataContext<Constants.Bandwidth>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(ulcaProperties.DlBandwidth), this.grdUlcaProperties, i, column);
                        break;
                    case 4: // DL NumRxChains
                        Binding dlRxChainBinding = new Binding("NumRxChain");
                        dlRxChainBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, dlRxChainBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 5: // UL Bandwidth
                        ulcaProperties.UlBandwidth = new QComboBoxViewModel();
                        ulcaProperties.UlBandwidth.SetComboBoxDataContext<Constants.Bandwidth>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(ulcaProperties.UlBandwidth), this.grdUlcaProperties, i, column);
                        break;
                    case 6: // UL Channel
                        Binding ulChannelBinding = new Binding("UlChannel");
                        ulChannelBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, ulChannelBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 7: // CRNTI
                        Binding crntiBinding = new Binding("CRNTI");
                        crntiBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, crntiBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 8: // UL LCID
                        Binding ulLcidBinding = new Binding("UlLcid");
                        ulLcidBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, ulLcidBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 9: // Max Tx Power
                        Binding maxTxPowerBinding = new Binding("MaxTxPower");
                        maxTxPowerBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, maxTxPowerBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                    case 10: // NS Value
                        Binding nsValueBinding = new Binding("NsValue");
                        nsValueBinding.Source = ulcaProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, nsValueBinding, 0, ControlFactory.ControlSize.Regular), this.grdUlcaProperties, i, column);
                        break;
                }
            }

            // Re-evaluated after the column is added: with a maximum of 5 and a minimum of 2,
            // adding a fifth column hides the Add button and leaves Remove visible.
            this.ToggleAddRemoveButton(this.grdUlcaProperties, this.btnAddUlcaCarrier, this.btnRemoveUlcaCarrier, 5, 2);
            // The entry is added last, after the column, so its position in the list matches the
            // order the columns were added.
            this.LteUlcaNsMultiSccV2PropertiesPerCarrier.Add(ulcaProperties);
        }



        /// <summary>
        /// Drops the rightmost grid column, then removes the V2 list entry at index column count
        /// minus 1, read after the removal; with 4 columns before, the entry at index 2 goes, which
        /// is the last one only when list entry k sits in column k+1. The V1 list is trimmed at the
        /// same index only when its length equals the remaining column count, so a V1 list filled
        /// for fewer carriers is left as it is. The buttons are then toggled for the new count.
        /// </summary>
        private void RemoveUlcaCarrier()
        {
            //Remove XAML UI for BW
            ControlFactory.RemoveColumnsInGrid(this.grdUlcaProperties, this.grdUlcaProperties.ColumnDefinitions.Count - 1, this.grdUlcaProperties.ColumnDefinitions.Count - 1);

            //Remove V2 ULCA property if necessary
            if (this.LteUlcaNsMultiSccV2PropertiesPerCarrier.Count > 0)
                this.LteUlcaNsMultiSccV2PropertiesPerCarrier.RemoveAt(this.grdUlcaProperties.ColumnDefinitions.Count - 1);

            //Remove V1 ULCA property if necessary
            if (this.LteUlcaNsMultiSccPropertiesPerCarrier.Count == this.grdUlcaProperties.ColumnDefinitions.Count && this.LteUlcaNsMultiSccPropertiesPerCarrier.Count > 0)
                this.LteUlcaNsMultiSccPropertiesPerCarrier.RemoveAt(this.grdUlcaProperties.ColumnDefinitions.Count - 1);

            //Toggle add/remove button
            this.ToggleAddRemoveButton(this.grdUlcaProperties, this.btnAddUlcaCarrier, this.btnRemoveUlcaCarrier, 5, 2);
        }

        #endregion

        #region DLCA
        /// <summary>
        /// Appends one DLCA secondary carrier column with a band combo, an EARFCN text box and
        /// read-only UL/DL frequency blocks. The new properties and FreqOut objects are stored in
        /// fields and added to two parallel lists at the same position, so index k in one list
        /// matches index k in the other.
        /// </summary>
        private void AddDlcaCarrier()
        {
            // These fields are overwritten on every add, so after several adds they point only at
            // the newest carrier.
            LteDlcaNsMultiSccProperties = new LTEDlcaNsMultiSccProperties();
            DlcaFreqOut = new RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut();

            this.grdDlcaProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            int column = this.grdDlcaProperties.ColumnDefinitions.Count - 1;
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("SCC" + column), this.grdDlcaProperties, 0, column);
            // DLCA uses a fixed four rows below the header, one per case in the switch.
            for (int i = 1; i <= 4; i++)
            {
                switch (i)
                {
                    case 1: // Band
                        LteDlcaNsMultiSccProperties.Band = new QComboBoxViewModel();
                        LteDlcaNsMultiSccProperties.Band.SetComboBoxDataContext<Constants.LTEBandsNS>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(LteDlcaNsMultiSccProperties.Band), this.grdDlcaProperties, i, column);
                        break;
                    case 2: // EARFCN
                        Binding earfcnBinding = new Binding("EARFCN");
                        earfcnBinding.Source = LteDlcaNsMultiSccProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, earfcnBinding, 0, ControlFactory.ControlSize.Regular), this.grdDlcaProperties, i, column);
                        break;
                    case 3: // ULFreq
                        Binding ulFreqBinding = new Binding("UlFreq");
                        // The frequency rows bind to the FreqOut object rather than to the carrier
                        // properties, and use text blocks, so they only display values.
                        ulFreqBinding.Source = DlcaFreqOut;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark, ulFreqBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdDlcaProperties, i, column);
                        break;
                    case 4: // DLFreq
                        Binding dlFreqBinding = new Binding("DlFreq");
                        dlFreqBinding.Source = DlcaFreqOut;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark, dlFreqBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdDlcaProperties, i, column);
                        break;
                }
            }
            // Uses the same limits as ULCA: Add is hidden once the grid reaches 5 columns and
            // Remove once it is down to 2.
            this.ToggleAddRemoveButton(this.grdDlcaProperties, this.btnAddDlcaCarrier, this.btnRemoveDlcaCarrier, 5, 2);
            this.LteDlcaNsMultiSccPropertiesPerCarrier.Add(LteDlcaNsMultiSccProperties);
            // Added right after the properties entry so the two per-carrier lists stay the same
            // length.
            DlcaFreqOutPerCarrier.Add(DlcaFreqOut);
        }

        /// <summary>
        /// Removes the rightmost DLCA column and the matching entries from both per-carrier lists.
        /// </summary>
        private void RemoveDlcaCarrier()
        {
            //Remove XAML UI for BW
            ControlFactory.RemoveColumnsInGrid(this.grdDlcaProperties, this.grdDlcaProperties.ColumnDefinitions.Count - 1, this.grdDlcaProperties.ColumnDefinitions.Count - 1);

            // Same index rule as ULCA: the count is read after the column is removed, so with 3
            // columns left the entry at index 2 is dropped. There is no count check here; a
            // negative index would make RemoveAt throw.
            this.LteDlcaNsMultiSccPropertiesPerCarrier.RemoveAt(this.grdDlcaProperties.ColumnDefinitions.Count - 1);
            // The same index is used in both lists to keep them parallel.
            DlcaFreqOutPerCarrier.RemoveAt(grdDlcaProperties.ColumnDefinitions.Count - 1);
            // Once the grid is down to 2 columns the Remove button is hidden, which keeps at least
            // one carrier column in the grid.
            this.ToggleAddRemoveButton(this.grdDlcaProperties, this.btnAddDlcaCarrier, this.btnRemoveDlcaCarrier, 5, 2);
        }
        #endregion

        /// <summary>
        /// Shows Add while the column count is below MaxColumnCount and Remove while it is above
        /// MinColumnCount. For example, with limits 5 and 2 and 3 columns, both buttons are
        /// visible.
        /// </summary>
        private void ToggleAddRemoveButton(Grid GridControl, Button AddButton, Button RemoveButton, int MaxColumnCount, int MinColumnCount)
        {
            try
            {
                int currentCarrierCount = GridControl.ColumnDefinitions.Count;
                // Hidden rather than Collapsed keeps the button's layout space, so the surrounding
                // controls do not shift when it disappears.
                AddButton.Visibility = currentCarrierCount < MaxColumnCount ? Visibility.Visible : Visibility.Hidden;
                RemoveButton.Visibility = currentCarrierCount > MinColumnCount ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception)
            {
                // Any exception here is only logged, so a failed toggle does not stop the add or
                // remove that called it.
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle Add/Remove button");
            }
        }

        #endregion
        #region New Call Setup

        /// <summary>
        /// Fills StartDataPathIn from the chosen call box entry: index 0 gives CRNTI 14, DL LCID 1
        /// and UL LCID 2, index 1 gives 43690, 2 and 3. Any other index, such as no selection,
        /// leaves the current values unchanged. Only StartDataPathIn is written, whichever model is
        /// passed in.
        /// </summary>
        private void SetCallBoxInputsForStartDataPath(RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel cmbModel)
        {
            if (cmbModel.IndexSelected == 0)
            {
                // These values appear in the bound text boxes because those boxes have
                // StartDataPathIn as their DataContext.
                this.StartDataPathIn.CRNTI = 14;
                this.StartDataPathIn.DlLcid = 1;
                this.StartDataPathIn.UlLcid = 2;
            }
            else if (cmbModel.IndexSelected == 1)
            {
                this.StartDataPathIn.CRNTI = 43690;
                this.StartDataPathIn.DlLcid = 2;
                this.StartDataPathIn.UlLcid = 3;
            }
        }
        #endregion
        #region Configuration

        /// <summary>
        /// Sends the command named by btnEnableNS.Tag through the MSM/MDM target and logs the
        /// request, then the reply or a failure line. Results are written into ToggleNSModeOut,
        /// which backs tblNSModeStatus.
        /// </summary>
        private void SetUpEnableLTENS()
        {
            try
            {
                // status stays 0 unless CallAPI returns a value; only Constants.SuccessCommand
                // counts as success.
                byte status = 0;
                string qmslSent = string.Empty;
                string lastCommandReceived = string.Empty;

                // The button's Tag is the command name; ToggleNSModeOut is passed both as the
                // output object and as the sorted property list built from it, so CallAPI fills
                // the same object the status block is bound to.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnEnableNS.Tag.ToString(), ref qmslSent, ref lastCommandReceived,
                                                               SortedPropertiesOut: Common.CommandObjectParser.GetSortedListFromCommandObject(ToggleNSModeOut),
                                                               CommandObjectOut: ToggleNSModeOut);


                // The sent string is logged before the status is checked, so it appears in the log
                // whether or not the call succeeded.
                InitiateMessageSend(ControlArea.Log, Constants.AddLogMessage, "SEND: " + qmslSent);

                // On success the received command is logged; otherwise a "Failed: name()" line is
                // written.
                if (status == Constants.SuccessCommand)
                    InitiateMessageSend(ControlArea.Log, Constants.AddLogMessage, "REC: " + lastCommandReceived);
                else
                    InitiateMessageSend(ControlArea.Log, Constants.AddLogMessage, "Failed: " + btnEnableNS.Tag.ToString() + "()");
            }
            catch (Exception exc)
            {
                // Any exception is caught and logged, so a failing call does not propagate out of
                // this method.
                InitiateMessageSend(ControlArea.Log, Constants.AddLogMessage, "Failed: " + btnEnableNS.Tag.ToString());

                // The exception's own message is added to the log only when its Source matches
                // Constants.TargetDLLLibrary; otherwise only the failure line appears.
                if (exc.Source.Equals(Constants.TargetDLLLibrary))
                {
                    InitiateMessageSend(ControlArea.Log, Constants.AddLogMessage, exc.Message);
                }
            }
        }
        #endregion
        #endregion
    }
}
