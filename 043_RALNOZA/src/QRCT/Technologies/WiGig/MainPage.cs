/*
 * Builds and wires the WiGig test page. The constructor subscribes the page to the message bus and
 * sets the device type and clock. It then fills, limits and hides the baseband and RF controls,
 * attaches every control event to a handler, and collects the 32 antenna-chain gain/phase controls
 * into one list in order. Handlers are attached only after the startup writes, so those writes
 * reach none of this page's handlers. A separate path reads a comma-separated record file into
 * fixed 32768-sample buffers, runs it through an FFT and dB conversion, and lays the two reversed
 * halves out as text.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {        
        public WiGigDutRfState DutRfState;
        /// <summary>
        /// Sample buffers of 128 * 256 = 32768 entries. openRecordFile fills them from the first
        /// column (recordIm) and the second column (recordRe) of a record file, starting at index
        /// 0.
        /// </summary>
        public double[] recordIm = new double[128 * 256];
        public double[] recordRe = new double[128 * 256];
        /// <summary>
        /// Pairs each recordIm/recordRe sample as one complex value. demoFFT hands this whole array
        /// to the FFT, so the fixed 32768 length, not the number of lines read, sets the transform
        /// size.
        /// </summary>
        private WiGigRecordingSignal.Complex[] recordImRe = new WiGigRecordingSignal.Complex[128 * 256];
        public WiGigBusinessLogic BizLogic = new WiGigBusinessLogic();
        /// <summary>
        /// Its Tick is wired to timer_Tick in RegisterEventHandlers.
        /// </summary>
        private DispatcherTimer Timer1 = new DispatcherTimer();
        /// <summary>
        /// The constructor replaces this with the antenna map hosted in rfPage, so the instance
        /// created here is discarded there.
        /// </summary>
        private WiGigRfAntennaMapUserControl WigigRfMap = new WiGigRfAntennaMapUserControl();
        private InterfaceStatus interfaceStatusBar = new InterfaceStatus();
        private DutProperties DutProp = new DutProperties();
        /// <summary>
        /// InitilizeGUI sets this from whether a marker file exists, and it decides whether the RF
        /// correlator button is enabled.
        /// </summary>
        private bool InteranlCommands = false;
        /// <summary>
        /// Holds the antenna map's per-chain gain/phase controls in order, so after construction
        /// index n is ArrayControl n, for n from 0 to 31.
        /// </summary>
        public List<WiGigGainPhaseUserControl> listChainControl = new List<WiGigGainPhaseUserControl>();
        private bool flagButtonResetPress = false; private int ConstGainIndexForLinup = 10;
        /// <summary>
        /// Backing value for RfMassiveFlag; the getter recomputes it on every read.
        /// </summary>
        private bool _rfMassiveFlag = false;
        private bool flagFirstOpenGUI = true;
        /// <summary>
        /// Setup order matters. The DUT type and clock are set before the fill methods, so
        /// BbPageFilllWorkMode receives the type name. RegisterEventHandlers runs after all fill
        /// calls and the SelectedIndex write, so those startup changes reach none of this page's
        /// handlers.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            // Registers this page as a subscriber on the shared bus, which is how WigigStatusInfo
            // messages reach it.
            MessageBusFactory.MessageBus.SubscribeMessages(this);

            DutProp.previewDutTypeName = ""; 
            DutProp.dutTypeName = "Talyn";
            // Evaluated in int arithmetic: 330 * 1000000 = 330,000,000, which is below
            // int.MaxValue (2,147,483,647), so it does not overflow.
            DutProp.ClockMhz = 330 * 1000000;
            HiddenControlAccrodingTypeDUT();
            InitilizeGUI();
            UpdateMinMaxToControl();
            BbPageFillMode();
            BbPageFillMaxVal();
            BbPageFillLoGC();
            BbPageFillChannels();
            BbPageFillTypeChannels(-1, -1);
            BbPageFilllWorkMode(DutProp.dutTypeName);
            BbPageFillMcs();
            // The lineup rows, calibration index labels and TPC control start hidden when the page
            // opens.
            rfPage.RfSectorParams.Lineup_Tx.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.Lineup_G0.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.Lineup_G1.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.LabelTxIndexCalib.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.LabelRxG0IndexCalib.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.LabelRxG1IndexCalib.Visibility = Visibility.Hidden;
            rfPage.RfTPCControl.Visibility = Visibility.Hidden;


            RfPageFillRfModuels();
            RfPageFillRfSelectTempMode();
            RF_Common_Control_Visibility(Visibility.Hidden);
            // Selects the first RF module. Even if this raises a change event,
            // SelectRfModuleEventHandler is not attached yet.
            rfPage.SelectModule.SelectedIndex = 0;
            rfPage.RfMapAntennaUserControl.Visibility = Visibility.Visible;
            RegisterEventHandlers();
            // From here WigigRfMap refers to the control shown in rfPage, and the list below is
            // built from its ArrayControl0 to ArrayControl31 members.
            WigigRfMap = rfPage.RfMapAntennaUserControl;
            // Clearing first makes the list hold exactly the 32 controls added below.
            listChainControl.Clear();
            listChainControl.Add(WigigRfMap.ArrayControl0);
            listChainControl.Add(WigigRfMap.ArrayControl1);
            listChainControl.Add(WigigRfMap.ArrayControl2);
            listChainControl.Add(WigigRfMap.ArrayControl3);
            listChainControl.Add(WigigRfMap.ArrayControl4);
            listChainControl.Add(WigigRfMap.ArrayControl5);
            listChainControl.Add(WigigRfMap.ArrayControl6);
            listChainControl.Add(WigigRfMap.ArrayControl7);
            listChainControl.Add(WigigRfMap.ArrayControl8);
            listChainControl.Add(WigigRfMap.ArrayControl9);
            listChainControl.Add(WigigRfMap.ArrayControl10);
            listChainControl.Add(WigigRfMap.ArrayControl11);
            listChainControl.Add(WigigRfMap.ArrayControl12);
            listChainControl.Add(WigigRfMap.ArrayControl13);
            listChainControl.Add(WigigRfMap.ArrayControl14);
            listChainControl.Add(WigigRfMap.ArrayControl15);
            listChainControl.Add(WigigRfMap.ArrayControl16);
            listChainControl.Add(WigigRfMap.ArrayControl17);
            listChainControl.Add(WigigRfMap.ArrayControl18);
            listChainControl.Add(WigigRfMap.ArrayControl19);
            listChainControl.Add(WigigRfMap.ArrayControl20);
            listChainControl.Add(WigigRfMap.ArrayControl21);
            listChainControl.Add(WigigRfMap.ArrayControl22);
            listChainControl.Add(WigigRfMap.ArrayControl23);
            listChainControl.Add(WigigRfMap.ArrayControl24);
            listChainControl.Add(WigigRfMap.ArrayControl25);
            listChainControl.Add(WigigRfMap.ArrayControl26);
            listChainControl.Add(WigigRfMap.ArrayControl27);
            listChainControl.Add(WigigRfMap.ArrayControl28);
            listChainControl.Add(WigigRfMap.ArrayControl29);
            listChainControl.Add(WigigRfMap.ArrayControl30);
            listChainControl.Add(WigigRfMap.ArrayControl31);
        }



        /// <summary>
        /// True only when the update-all checkbox is both checked and visible; a checked but hidden
        /// box gives false. Every read recomputes the value from the checkbox, replacing whatever
        /// the setter stored.
        /// </summary>
        public bool RfMassiveFlag
        {
            get
            {
                // IsChecked is a nullable bool, so comparing with true maps the indeterminate
                // (null) state to false.
                _rfMassiveFlag = ((rfPage.RfSectorParams.UpdateAllCheckBox.IsChecked == true) && (rfPage.RfSectorParams.UpdateAllCheckBox.Visibility == Visibility.Visible)) ? true : false;
                return _rfMassiveFlag;
            }
            set
            {
                _rfMassiveFlag = value;
            }
        }
         
        public EventHandler ClearRxStatsHandler { get; private set; }

        /// <summary>
        /// Declines every message: it returns false for any message type and payload without
        /// inspecting them.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #region init functions
        /// <summary>
        /// Sets the allowed range of each numeric input. It runs after InitilizeGUI has already
        /// written the startup values into these controls.
        /// </summary>
        void UpdateMinMaxToControl()
        {
            // The lower bound of -1 matches the -1 that InitilizeGUI writes into the packet count
            // box; the upper bound is 65535.
            BbPage.BbPage1.BbPackets.minNumPackets = -1; BbPage.BbPage1.BbPackets.maxNumPackets = 65535;
            // Silence may be any non-negative int, up to int.MaxValue.
            BbPage.BbPage1.BbPackets.minSilence = 0; BbPage.BbPage1.BbPackets.maxSilence = int.MaxValue;
            // 960 * 100 = 96000 is the largest packet length accepted.
            BbPage.BbPage1.BbPackets.minLength = 0; BbPage.BbPage1.BbPackets.maxLength = 960 * 100;
            BbPage.BbPage1.SendTone.freqANumUpDown.MinimumIntValue = -800; BbPage.BbPage1.SendTone.freqANumUpDown.MaximumIntValue = 800;
            BbPage.BbPage1.SendTone.freqBNumUpDown.MinimumIntValue = -800; BbPage.BbPage1.SendTone.freqBNumUpDown.MaximumIntValue = 800;
            BbPage.BbPage1.Calibration.Iq_I_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Iq_I_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.Iq_Q_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Iq_Q_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.Dc_I_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Dc_I_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.Dc_Q_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Dc_Q_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.Lo_I_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Lo_I_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.Lo_Q_GainNumUpDown.MaximumIntValue = 127; BbPage.BbPage1.Calibration.Lo_Q_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.D_attn_I_GainNumUpDown.MaximumIntValue = 255; BbPage.BbPage1.Calibration.D_attn_I_GainNumUpDown.MinimumIntValue = 0;
            BbPage.BbPage1.Calibration.D_attn_Q_GainNumUpDown.MaximumIntValue = 255; BbPage.BbPage1.Calibration.D_attn_Q_GainNumUpDown.MinimumIntValue = 0;
            // MaxLength 2 limits typed input to two characters, enough for the 0 to 63 range. The
            // IF stage inputs below follow the same pattern for their 0 to 15 range.
            BbPage.BbPage1.DacControl.minValue = 0; BbPage.BbPage1.DacControl.maxValue = 63; BbPage.BbPage1.DacControl.NumericInput.MaxLength = 2;
            BbPage.BbPage1.BbIfCommon.IfComStg1.minValue = 0; BbPage.BbPage1.BbIfCommon.IfComStg1.maxValue = 15; BbPage.BbPage1.BbIfCommon.IfComStg2.minValue = 0; BbPage.BbPage1.BbIfCommon.IfComStg2.maxValue = 15;
            BbPage.BbPage1.BbIfCommon.IfComStg3.minValue = 0; BbPage.BbPage1.BbIfCommon.IfComStg3.maxValue = 15; BbPage.BbPage1.BbIfCommon.minValueGC = 0; BbPage.BbPage1.BbIfCommon.maxValueGC = 3;
            BbPage.BbPage1.BbIfCommon.IfComStg1.NumericInput.MaxLength = 2; BbPage.BbPage1.BbIfCommon.IfComStg2.NumericInput.MaxLength = 2; BbPage.BbPage1.BbIfCommon.IfComStg3.NumericInput.MaxLength = 2;
            // The IF common GC box takes one character for its 0 to 3 range, while the IF mux GC
            // box below takes two characters for 0 to 15.
            BbPage.BbPage1.BbIfCommon.IfComGcValue.MaxLength = 1; BbPage.BbPage1.IfMux.IfMuxStg1.minValue = 0; BbPage.BbPage1.IfMux.IfMuxStg1.maxValue = 15; BbPage.BbPage1.IfMux.IfMuxStg2.minValue = 0; BbPage.BbPage1.IfMux.IfMuxStg2.maxValue = 15;
            BbPage.BbPage1.IfMux.IfMuxStg3_0.minValue = 0; BbPage.BbPage1.IfMux.IfMuxStg3_0.maxValue = 15; BbPage.BbPage1.IfMux.IfMuxStg3_1.minValue = 0; BbPage.BbPage1.IfMux.IfMuxStg3_1.maxValue = 15;
            BbPage.BbPage1.IfMux.minValueGC = 0; BbPage.BbPage1.IfMux.maxValueGC = 15; BbPage.BbPage1.IfMux.IfMuxStg1.NumericInput.MaxLength = 2; BbPage.BbPage1.IfMux.IfMuxStg2.NumericInput.MaxLength = 2;
            BbPage.BbPage1.IfMux.IfMuxStg3_0.NumericInput.MaxLength = 2; BbPage.BbPage1.IfMux.IfMuxStg3_1.NumericInput.MaxLength = 2; BbPage.BbPage1.IfMux.IfMuxGcValue.MaxLength = 2;
            // Tx row values run from 0 to 31.
            BbPage.BbPage1.TxRowNumericUpDown.MinimumIntValue = 0; BbPage.BbPage1.TxRowNumericUpDown.MaximumIntValue = 31;

            // Sector numbers run from 0 to 127; the sector gain and the R, E and D type values
            // below run from 0 to 15.
            rfPage.RfSectorParams.SectorNumUpDown.MinimumIntValue = 0; rfPage.RfSectorParams.SectorNumUpDown.MaximumIntValue = 127;
            rfPage.RfSectorParams.SectorGainNumUpDown.MinimumIntValue = 0; rfPage.RfSectorParams.SectorGainNumUpDown.MaximumIntValue = 15;
            rfPage.RfSectorParams.RtypeOffset.MinimumIntValue = 0; rfPage.RfSectorParams.RtypeOffset.MaximumIntValue = 15;
            rfPage.RfSectorParams.EtypeCommon.MinimumIntValue = 0; rfPage.RfSectorParams.EtypeCommon.MaximumIntValue = 15;
            rfPage.RfSectorParams.DtypeCommon.MinimumIntValue = 0; rfPage.RfSectorParams.DtypeCommon.MaximumIntValue = 15;
            rfPage.RfSectorParams.RtypeCommon.MinimumIntValue = 0; rfPage.RfSectorParams.RtypeCommon.MaximumIntValue = 15;
        }


        /// <summary>
        /// Attaches every UI event this page reacts to. Each += adds another subscription, so
        /// calling this a second time would make each handler run twice per event. Several sources
        /// share one handler, and such a handler is reached from more than one control.
        /// </summary>
        public void RegisterEventHandlers()
        {
            // Register Event handlers here as required
            Timer1.Tick += new EventHandler(timer_Tick);

            //BbPage1
            BbPage.BbPage1.BBRefreshEvent += new EventHandler(BbRefreshEventHandler);
            BbPage.BbPage1.XifSelect.XifSelectChangeEvent += new EventHandler(XifSelectChangeEventHandler);
            BbPage.BbPage1.XifSelect.XifActivateChangeEvent += new EventHandler(XifActivateChangeEventHandler);
            //BbPage1.BBTxTemperature
            BbPage.BbPage1.BBTxTemperature.RefreshTemperatureClickedEvent += new EventHandler(BBRefreshTempEventHandler);
            BbPage.BbPage1.BBTxTemperature.SelectTypeOfTempeartureChangeEvent += new EventHandler(BBChangeTypeofTemeperatureEventHandler);
            //BbChannle and TypeChannle
            BbPage.BbPage1.ChannelSelectionEvent += new EventHandler(ChannelSelectionEventHandler);
            BbPage.BbPage1.TypeChannelSelectionEvent += new EventHandler(TypeChannelSelectionEventHandler);

            //BbWorkmode
            BbPage.BbPage1.BBWorkModeSelectEvent += new EventHandler(BBWorkModeSelectEventHandler);

            //BbPackets
            BbPage.BbPage1.BbPackets.TxPacketsClickedEvent += new EventHandler(TxPacketsEventHandler);
            BbPage.BbPage1.BbPackets.FlagCalibRunChangeEvent += new EventHandler(FlagCalibRunChangeEventHandler);

            //Sendtone
            BbPage.BbPage1.SendTone.SendToneChangeEvent += new EventHandler(SendToneChangeEventHandler);
            BbPage.BbPage1.SendTone.SendToneChangeParamsChangeEvent += new EventHandler(SendToneChangeParamsChangeEventHandler);

            //Calibration
            BbPage.BbPage1.Calibration.DcChangeEvent += new EventHandler(CalDcChangeEventHandler);
            BbPage.BbPage1.Calibration.IqChangeEvent += new EventHandler(CalIqChangeEventHandler);
            BbPage.BbPage1.Calibration.AttenChangeEvent += new EventHandler(CalAttenChangeEventHandler);
            BbPage.BbPage1.Calibration.LoIqChangeEvent += new EventHandler(CalLoIqChangeEventHandler);

            //DacControl
            BbPage.BbPage1.DacControl.AmpUserValueInputChangeEvent += new EventHandler(DacValueChangeEventHandler);
            BbPage.BbPage1.DacControl.AmpUserPWDNChangeEvent += new EventHandler(DacStatusChangeEventHandler);

            //BbIfCommon
            BbPage.BbPage1.BbIfCommon.IfCommonStgChangeEvent += new EventHandler(IfCommonStgChangeEventHandler);
            // Power-down toggles of the IF common stages go to the same handler as their value
            // changes.
            BbPage.BbPage1.BbIfCommon.IfCommonStgPwdnEvent += new EventHandler(IfCommonStgChangeEventHandler);
            BbPage.BbPage1.BbIfCommon.IfCommonGcChangeEvent += new EventHandler(IfCommonGcChangeEventHandler);

            //IfMux
            BbPage.BbPage1.IfMux.IfMuxStgValueChangeEvent += new EventHandler(IfMuxStgChangeEventHandler);
            BbPage.BbPage1.IfMux.IfMuxStgPwdnChangeEvent += new EventHandler(IfMuxStgPwdnChangeEventHandler);
            BbPage.BbPage1.IfMux.IfMuxnGcChangeEvent += new EventHandler(IfMuxGcChangeEventHandler);
            BbPage.BbPage1.IfMux.LoGcChangeEvent += new EventHandler(LoGcChangeEventHandler);

            //TxRow
            BbPage.BbPage1.McsLineupChangeEvent += new EventHandler(TxMcsLineupChangeEventHandler);
            BbPage.BbPage1.TxRowChangeEvent += new EventHandler(TxRowChangeEventHandler);
            // LoCalChangeEventHandler serves three LoPowerCalibration events here and
            // BbPage1.LoCalChangeEvent further down, so it can be reached from any of these four
            // sources.
            BbPage.BbPage1.LoPowerCalibration.XifGcChangeEvent += new EventHandler(LoCalChangeEventHandler);
            BbPage.BbPage1.LoPowerCalibration.GcBiasChangeEvent += new EventHandler(LoCalChangeEventHandler);            
            BbPage.BbPage1.LoPowerCalibration.LoGcChangeEvent += new EventHandler(LoCalChangeEventHandler);
            BbPage.BbPage1.RxLoGcNumericUpDownChangeEvent += new EventHandler(RxLoGcNumericUpDownChangeEventHandler);

            //RxVga
                BbPage.BbRxVga.AmpUserValueInputChangeEvent += new EventHandler(RxVgaValueChangeEventHandler);
                BbPage.BbRxVga.AmpUserPWDNChangeEvent += new EventHandler(RxVgaForceValueChangeEventHandler);

            //BbRxCorrelator
                BbPage.BbPage1.BbRxCorrelatorClickEvent += new EventHandler(CorrelatorClickedEventHandler);

            // BB Rx Statistic
                BbPage.BbPage1.BbRx.ClearRxStatsClick += new EventHandler(ClearRxStatsClickEventHandler);
                BbPage.BbPage1.BbRx.GetRxStatsClick += new EventHandler(GetRxStatsClickEventHandler);
                BbPage.BbPage1.BbRx.SetConfigureFullStatisticClick += new EventHandler(SetConfigureFullStatisticClickEventHandler);
                BbPage.BbPage1.BbRx.GetRxFullStatsClick += new EventHandler(GetRxFullStatsClickEventHandler);
            //RfFunction
                rfPage.RfFunctions.RunFastStateClick += new EventHandler(RunFastStateClickEventHandler);
                rfPage.RfFunctions.CorrelatorClicked += new EventHandler(CorrelatorClickedEventHandler);
                rfPage.RfFunctions.RefreshClickEvent += new EventHandler(RfRefreshClickEventHandler);

            //RfSwitchMode
                rfPage.RfSwitchMode.SelectTxClickEvent += new EventHandler(RfSwitchModeEventHandler);
                rfPage.RfSwitchMode.SelectRxClickEvent += new EventHandler(RfSwitchModeEventHandler);
                rfPage.RfSwitchMode.SelectPwdnClickEvent += new EventHandler(RfSwitchModeEventHandler);

            //RfsectorParams
                rfPage.RfSectorParams.SectorNumChanged += new EventHandler(SectorChangeEventHandler);
                rfPage.RfSectorParams.SectorGainChanged += new EventHandler(SectorGainChangeEventHandler);
                rfPage.RfSectorParams.RTypeChanged += new EventHandler(RTypeChangeEventHandler);
                rfPage.RfSectorParams.RxLineupSelectG0G1 += new EventHandler(RxLineupSelectG0G1Handler);
                // Changes to the common E, D and R type values all go to one handler.
                rfPage.RfSectorParams.EtypeCommonChanged += new EventHandler(EDRtypeCommonChangedEventHandler);
                rfPage.RfSectorParams.DtypeCommonChanged += new EventHandler(EDRtypeCommonChangedEventHandler);
                rfPage.RfSectorParams.RtypeCommonChanged += new EventHandler(EDRtypeCommonChangedEventHandler);
                rfPage.RfSectorParams.Add90PhaseRF += new EventHandler(Add90PhaseRFEventHandler);

            //RfselectRfModuel
                rfPage.SelectRfModuleEvent += new EventHandler(SelectRfModuleEventHandler);

            //RfselectRfic
                rfPage.RfSelect.RefreshTempRFICEvent += new EventHandler(RefreshTempRFICEventHandler);
                rfPage.RfSelect.SelectionRFICChangedEvent += new EventHandler(SelectionRFICChangedEventHandler);

            //RfAntennaMap
                rfPage.RfMapAntennaUserControl.RfChainClusterPhaseChangedEvent += new EventHandler(RfChainClusterPhaseChangedEventHandler);
                rfPage.RfMapAntennaUserControl.RfChainClusterEdgeChangedEvent += new EventHandler(RfChainClusterEdgeChangedEventHandler);
                rfPage.RfMapAntennaUserControl.RfChainClusterDistChangedEvent += new EventHandler(RfChainClusterDistChangedEventHandler);

            //RfTPCControl
                rfPage.RfTPCControl.TSSIClickEvent += new EventHandler(RfTSSIClickEventChangedEventHandler);
                rfPage.RfTPCControl.TPCRunDeltaChangeEvent += new EventHandler(RfTPCRunDeltaChangeEventHandler);


            //StatusBar
                StatusBar.StatusRefreshClick += new EventHandler(StatusBarRefreshEventHandler);
                StatusBar.StatusResetClick += new EventHandler(StatusBarResetEventHandler);
            //IfLo
                IfLo.BbLoMuxRefreshChangeEvent += new EventHandler(BbLoMuxRefreshChangeEventHandler);
                IfLo.LoMuxCsBuf12ChangeEvent += new EventHandler(LoMuxCsBuf12ChangeEventHandler);
                IfLo.LoMuxCs24ChangeEvent += new EventHandler(LoMuxGcChangeEventHandler);
                IfLo.LoMuxCs48ChangeEvent += new EventHandler(LoMuxCs48ChangeEventHandler);
                IfLo.LoMuxXifPwdnChangeEvent += new EventHandler(LoMuxXifPwdnChangeEventHandler);


                BbPage.BbPage1.McsChange += new EventHandler(McsChangeEventHandler);
                BbPage.BbPage1.McsListChange += new EventHandler(McsListChangeEventHandler);
                BbPage.BbPage1.DoInternalCalibAllEvent += new EventHandler(DoInternalCalibAllEventHandler);
                BbPage.BbPage1.EnableDisableTransmitEvent += new EventHandler(TransmitEventHandler);
                BbPage.BbPage1.AdcControl.RunClick += new EventHandler(RunGraphWindowEventHandler);
                BbPage.BbPage1.LoCalChangeEvent += new EventHandler(LoCalChangeEventHandler);
        }


        /// <summary>
        /// Returns a new brush on each call. The four named types give a single-stop gradient in
        /// one named colour, obtained by turning the Brushes colour into its string form and
        /// parsing it back. Any other value, including null, falls to the default grey gradient.
        /// </summary>
        LinearGradientBrush ButtonColor(string Type) //For settup firstly created as function will be case for another buttons colors
        {
            LinearGradientBrush ButtolColorGradient = new LinearGradientBrush();
            switch (Type)
            {
                case "BbTransmit":
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(System.Windows.Media.Brushes.LightGreen.ToString()), 1.0));
                    break;
                case "RF_Tx":
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(System.Windows.Media.Brushes.SkyBlue.ToString()), 1.0));
                    break;
                case "RF_Rx":
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(System.Windows.Media.Brushes.PeachPuff.ToString()), 1.0));
                    break;
                case "RF_Pwdn":
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(System.Windows.Media.Brushes.LightCoral.ToString()), 1.0));
                    break;
                default:
                    // Runs top to bottom. The two stops at offset 0.5 make a hard step between the
                    // upper and lower tones instead of a smooth blend.
                    ButtolColorGradient.StartPoint = new System.Windows.Point(0, 0);
                    ButtolColorGradient.EndPoint = new System.Windows.Point(0, 1);
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFF3F3F3"), 0));
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFEBEBEB"), 0.5));
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFDDDDDD"), 0.5));
                    ButtolColorGradient.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFCDCDCD"), 1));
                    break;
            }
            return ButtolColorGradient;
        }
        
        #endregion init functions

        /// <summary>
        /// Writes the startup values and visibility. It runs before UpdateMinMaxToControl sets the
        /// ranges these values must fall within.
        /// </summary>
        private void InitilizeGUI()
        {
            // Goes through the property setter, but the getter ignores this value and reads the
            // checkbox instead.
            RfMassiveFlag = false;
            BbPage.BbPage1.BbPackets.NumPacketsTextBox.Text = "-1";
            BbPage.BbPage1.BbPackets.SilenceInput = "1";
            BbPage.BbPage1.BbPackets.LengthInput = "1000";
            BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
            BbPage.BbPage1.SendTone.freqANumUpDown.IntValue = 100;
            BbPage.BbPage1.SendTone.freqBNumUpDown.IntValue = 100;
            BbPage.BbPage1.SendTone.ButtonSendTone = false;
            rfPage.RfSelect.SelectedRFICIndex = -1;
            rfPage.RfSelect.BbTemp = "0.0";  //unknow init value for bb temp
            rfPage.MassiveCheckBox.Visibility = Visibility.Hidden;
            rfPage.RfSectorParams.Label90Phase.Visibility= Visibility.Hidden;
            rfPage.RfSectorParams.Add90Phase.Visibility = Visibility.Visible;
            BbPage.BbPage1.LabelMCSPower.Visibility = Visibility.Hidden;
            BbPage.BbPage1.McsLineupNumericUpDown.Visibility = Visibility.Hidden;

            // True when the marker file exists at either of the two fixed locations, and false
            // only when both are absent.
            InteranlCommands = ((File.Exists("C:\\InternalQRCT4.ats") == false) && (File.Exists("C:\\Temp\\InternalQRCT4.ats") == false)) ? false : true;

            rfPage.RfFunctions.RunStateComboBox.IsEnabled = false;
            rfPage.RfFunctions.RunFastState.IsEnabled = false;
            rfPage.RfFunctions.CorrelatorClick.IsEnabled = InteranlCommands;

            // RemoveAt(1) twice removes what were the second and third tabs: with tabs [A, B, C,
            // D] the first call leaves [A, C, D] and the second leaves [A, D]. If fewer than three
            // tabs exist, this throws ArgumentOutOfRangeException.
            BbPage.BbPage1.tabControl.Items.RemoveAt(1);
            BbPage.BbPage1.tabControl.Items.RemoveAt(1);
            // Removes the third tab of the outer tab control.
            tabControl.Items.RemoveAt(2);
            StatusBar.UserMsg = "";
            BbPage.BbPage1.BbRx.DERTextBox.Visibility = Visibility.Hidden;
            BbPage.BbPage1.BbRx.LabelDER.Visibility = Visibility.Hidden;
            BbPage.BbPage1.BbRx.HERTextBox.Visibility = Visibility.Hidden;
            BbPage.BbPage1.BbRx.LabelHER.Visibility = Visibility.Hidden;
           
        }

        private void openRecordFile(string nameFile)
        {
            int lineNumber = 1;
            foreach (string line in File.ReadLines(nameFile))
            {
                // the first 12 lines of a record file are its header
                if (lineNumber > 12)
                {
                    string[] columns = line.Split(',');
                    int sampleIndex = lineNumber - 13;
                    recordIm[sampleIndex] = double.Parse(columns[0], CultureInfo.InvariantCulture);
                    recordRe[sampleIndex] = double.Parse(columns[1], CultureInfo.InvariantCulture);
                    recordImRe[sampleIndex] = new WiGigRecordingSignal.Complex(recordIm[sampleIndex], recordRe[sampleIndex]);
                }
                lineNumber++;
            }
        }

        /// <summary>
        /// Loads a fixed record file and runs the recursive FFT on it. It then splits the spectrum
        /// into parts, passes them through the Complex FFT helper in dB mode, converts the result
        /// to dB, and lists the two halves, each reversed, one value per line.
        /// </summary>
        public void demoFFT()
        {
            openRecordFile("C:\\Users\\operator\\Desktop\\Record file100_500.csv");
            // Assigning an array copies only the reference, so samples is the field array itself.
            WiGigRecordingSignal.Complex[] samples = recordImRe;
            WiGigRecordingSignal.Complex[] spectrum = WiGigRecordingSignal.Complex.RecursiveFFT(samples);
            // Both arrays take the length of samples, which is always the fixed 32768 of
            // recordImRe.
            double[] imaginaryParts = new double[samples.Length];
            double[] realParts = new double[samples.Length];
            int index = 0;
            foreach (WiGigRecordingSignal.Complex value in spectrum)
            {
                imaginaryParts[index] = value.imaginary;
                realParts[index] = value.real;
                index++;
            }

            double[] fftDb;
            // The parts are passed by ref, so FFT can replace or rewrite them before ConvertFFTTo
            // reads the same arrays to build fftDb.
            WiGigRecordingSignal.Complex.FFT(WiGigRecordingSignal.Complex.TypeFFT.dB, -1, 2, ref imaginaryParts, ref realParts);
            WiGigRecordingSignal.Complex.ConvertFFTTo(WiGigRecordingSignal.Complex.TypeFFT.dB, imaginaryParts, realParts, out fftDb);

            // If fftDb holds 32768 values, half is 16384: lowerHalf takes indexes 0 to 16383 and
            // upperHalf takes 16384 to 32767. An odd length drops the last value; for example, 5
            // values give half 2, and index 4 is not copied.
            int half = fftDb.Length / 2;
            double[] lowerHalf = new double[half];
            double[] upperHalf = new double[half];
            Array.Copy(fftDb, 0, lowerHalf, 0, half);
            // After reversal, the value at index 16383 comes first in lowerHalf and the last value
            // of fftDb comes first in upperHalf.
            Array.Reverse(lowerHalf);
            Array.Copy(fftDb, half, upperHalf, 0, half);
            Array.Reverse(upperHalf);

            // Appends each value with CRLF in the current culture's number format, lower half
            // first, then upper half.
            string text = "";
            foreach (double level in lowerHalf)
            {
                text = text + level + "\r\n";
            }
            foreach (double level in upperHalf)
            {
                text = text + level + "\r\n";
            }
        }
    }
}
