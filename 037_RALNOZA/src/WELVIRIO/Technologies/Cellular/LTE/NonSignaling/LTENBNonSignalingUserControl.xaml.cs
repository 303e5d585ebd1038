/*
 * Drives LTE NB non-signaling tests on a target from a WPF panel. Each button copies combo-box
 * values into a bound input object, calls TargetFactory.Target.MSMMDMTarget.CallAPI with the
 * command name held in the button's Tag, and logs the sent frame and then either the received
 * frame or a failure through InitiateMessageSend. The constructor builds every input, output and
 * combo-box view model once and sets each as the DataContext of named XAML controls, so all later
 * handlers read and write those same shared objects. Save Panel turns the four input structures
 * into named panels through RFTestUtilities.PrepareRfDebugCommandByteArray_V2, joins them and
 * writes one XML file. Load Panel applies a PanelCollection back onto the same objects.
 * InitiateMessageSend must be assigned by the host before any handler runs, because every path,
 * including failures, logs through it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Interaction logic for LTENBNonSignalingUserControl.xaml
    /// </summary>
    public partial class LTENBNonSignalingUserControl : UserControl
        , ModuleLib.MessageBus.ISubscriber<PanelMessages>
        , ModuleLib.Interfaces.ICommunication
    {
        #region Define Delegate

        /// <summary>
        /// Has the same signature as SendMessage; an instance wrapping SendMessage is created at
        /// the end of InitializeNsConfig.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        #endregion

        #region Constant Value
        /// <summary>
        /// Base panel names. Each Save method appends the position of each property list
        /// (ACQ_DL_SIG0, ACQ_DL_SIG1, ...), and each Load method looks up the same base name with
        /// suffixes 0 to 9. Renaming one of these stops files written under the old name from
        /// loading.
        /// </summary>
        public const string ACQ_PANEL_NAME = "ACQ_DL_SIG";
        /// <summary>
        /// Base name for the start data path panels, written by SaveStartDataPathPanelState and
        /// read by LoadStartDataPathPanelState.
        /// </summary>
        public const string DATA_PATH_PANEL_NAME = "START_DATA_PATH";
        /// <summary>
        /// Base name for the uplink waveform panels, shared by SaveConfigULWfPanelState and
        /// LoadConfigULWfPanelState.
        /// </summary>
        public const string CONFIG_UL_WF_PANEL_NAME = "CONFIG_UL_WAVEFORM";
        /// <summary>
        /// Base name for the uplink level panels, shared by SaveConfigULLevelPanelState and
        /// LoadConfigULLevelPanelState.
        /// </summary>
        public const string CONFIG_UL_LEVEL_PANEL_NAME = "CONFIG_UL_LEVEL";
        #endregion

        /// <summary>
        /// Technology Name
        /// </summary>
        public string Technology { get { return "LTE"; } }

        /// <summary>
        /// Toggle Non-Signaling Mode Data Members
        /// </summary>
        private ToggleNSModeOut ToggleNSModeOut { get; set; }

        /// <summary>
        /// AcquireDLSignalIn Data Members
        /// </summary>
        private QComboBoxViewModel DlSignalBand { get; set; }
        /// <summary>
        /// Input for the acquire command. Band is refilled from DlSignalBand just before sending or
        /// saving. DlChannel is bound to txbAcqDlSigChan and is also overwritten by
        /// SetDefaultChannelForDiffBand whenever the band selection changes after load.
        /// </summary>
        private AcquireDLSignalIn AcquireDLSignalIn { get; set; }
        /// <summary>
        /// Passed as the output object of the acquire call; bound to tblAcqDlSigStatus and reset by
        /// its clear button.
        /// </summary>
        private AcquireDLSignalOut AcquireDLSignalOut { get; set; }

        /// <summary>
        /// Query LTE NB Call Up or Down Data Members
        /// </summary>
        private LTECallStatusOut LTENBCallStatusOut { get; set; }

        /// <summary>
        /// Configure NB Ul Waveform Data Members
        /// </summary>
        private QComboBoxViewModel ModulationType { get; set; }
        /// <summary>
        /// Combo models whose string forms are converted to bytes into ConfigureNBULWaveformIn
        /// before each send or save.
        /// </summary>
        private QComboBoxViewModel ToneBandwidth { get; set; }
        /// <summary>
        /// Waveform input; tone start index and transmit power come from two bound text boxes,
        /// modulation and tone bandwidth from the combos.
        /// </summary>
        private ConfigureNBULWaveformIn ConfigureNBULWaveformIn { get; set; }
        /// <summary>
        /// Output object of the waveform call, bound to tblCfgNBUlWaveformStatus.
        /// </summary>
        private ConfigureULWaveformOut ConfigureNBULWaveformOut { get; set; }
        
		/// <summary>
        /// Configure NB Ul Level Data Members
        /// </summary>
        private ConfigureNBULLevelIn ConfigureNBULLevelIn { get; set; }
        /// <summary>
        /// Output object of the uplink level call, bound to tblCfgNBUlLevelStatus.
        /// </summary>
        private ConfigureULLevelOut ConfigureNBULLevelOut { get; set; }

        /// <summary>
        /// Start NB Data Path Data Members
        /// </summary>
        private QComboBoxViewModel iNumRep { get; set; }
        /// <summary>
        /// Start subframe combo model; InitializeNsConfig selects index 3 as its default.
        /// </summary>
        private QComboBoxViewModel iStartSfUss { get; set; }
        /// <summary>
        /// Data path input. Five fields are bound to text boxes; iNumRep and iStartSfUss are copied
        /// in from the two combo models just before sending or saving.
        /// </summary>
        private StartNBDataPathIn StartNBDataPathIn { get; set; }
        /// <summary>
        /// Output object of the data path call, bound to tblStartDataPathStatus and reset by its
        /// clear button.
        /// </summary>
        private StartDataPathOut StartDataPathOut { get; set; }

        //Get DL Level Data Members
        private NBDLLevelOut NBDlLevelOut { get; set; }
        /// <summary>
        /// One BLER result object feeds five text blocks. The reset button clears it before sending
        /// the reset command.
        /// </summary>
        private BLEROut NBBLEROut { get; set; }

        #region Button Click Events

        /// <summary>
        /// Applies a loaded collection to all four panel groups. A null result leaves every field
        /// unchanged, and each loader only overwrites fields for which a matching panel exists.
        /// </summary>
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection pc = PanelCollection.LoadPanelCollectinFromFile();

            if (pc != null)
            {
                // The four loaders write disjoint sets of objects, so their order has no effect on
                // the result.
                LoadAcqDLSigPanelState(pc);
                LoadStartDataPathPanelState(pc);
                LoadConfigULWfPanelState(pc);
                LoadConfigULLevelPanelState(pc);
            }

        }

        /// <summary>
        /// Collects all four panel groups and writes them to one file. Each Save method first
        /// copies text box and combo values into its input object, so those objects are updated
        /// even when a later step throws.
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            // Only FormatException and OverflowException from the conversions are caught; in that
            // case a failure is logged and no file is written. Any other exception leaves the
            // handler.
            try
            {
                PanelCollection acqSig = SaveAcqDLSigPanelState();
                PanelCollection dataPath = SaveStartDataPathPanelState();
                PanelCollection wf = SaveConfigULWfPanelState();
                PanelCollection level = SaveConfigULLevelPanelState();
            
                // The freshly created collection is replaced at once by the result of the +
                // operator defined on PanelCollection.
                PanelCollection pc = new PanelCollection();
                pc = acqSig + dataPath + wf + level;

                // With Technology returning "LTE", the file name is LTE_NBIoT_NS_Panel_State.xml.
                PanelCollection.SavePanelCollectionToFile(this.Technology + "_NBIoT_NS_Panel_State.xml", pc);
            }
            catch (Exception err) when (err is FormatException || err is OverflowException)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: Save Panel: " + err.Message);
            }
        }

        /// <summary>
        /// Sends the enable command; see SetUpEnableLTENBNS.
        /// </summary>
        private void enable_LTE_NB_NS_Click(object sender, RoutedEventArgs e)
        {
            SetUpEnableLTENBNS();
        }

        /// <summary>
        /// Sends the disable command; see SetUpDisableLTENBNS.
        /// </summary>
        private void disable_LTE_NB_NS_Click(object sender, RoutedEventArgs e)
        {
            SetUpDisableLTENBNS();
        }

        /// <summary>
        /// Resets the shared mode status object, which clears the status text bound to it; nothing
        /// is sent to the target.
        /// </summary>
        private void clear_LTE_NB_NS_Mode_Status(object sender, RoutedEventArgs e)
        {
            this.ToggleNSModeOut.Init();
        }

        /// <summary>
        /// Replaces the acquire channel with a per-band default whenever the band combo changes
        /// after the control has loaded.
        /// </summary>
        private void Band_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The constructor selects index -1 before the control is loaded, so this guard
                // keeps that initial selection from touching DlChannel.
                if (!this.IsLoaded) return;

                var combobox = sender as ComboBox;
                // The combo's DataContext is the QComboBoxViewModel assigned in
                // InitializeNsConfig; its ValueSelected drives the switch.
                QComboBoxViewModel cmbBand = (QComboBoxViewModel)combobox.DataContext;
                SetDefaultChannelForDiffBand(cmbBand);
            }
            catch (Exception)
            {
                // Any exception, for example a ValueSelected that does not convert to a byte, is
                // logged with this fixed text and leaves DlChannel as it was.
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed to Set Call Box Default");
            }
        }

        /// <summary>
        /// Sends the acquire command; see SetUpAcquireNBDlSignal.
        /// </summary>
        private void acquire_LTE_NB_NS_Dl_Signal_Click(object sender, RoutedEventArgs e)
        {
            SetUpAcquireNBDlSignal();
        }

        /// <summary>
        /// Clears the acquire status shown on screen only.
        /// </summary>
        private void clear_LTE_NB_NS_Acq_Dl_Sig_Status_Click(object sender, RoutedEventArgs e)
        {
            this.AcquireDLSignalOut.Init();
        }

        /// <summary>
        /// Sends the start data path command; see SetUpStartNBDataPath.
        /// </summary>
        private void start_LTE_NB_NS_Data_Path_Click(object sender, RoutedEventArgs e)
        {
            SetUpStartNBDataPath();
        }

        /// <summary>
        /// Clears the data path status shown on screen only.
        /// </summary>
        private void clear_LTE_NB_NS_Data_Path_Status_Click(object sender, RoutedEventArgs e)
        {
            this.StartDataPathOut.Init();
        }

        /// <summary>
        /// Queries the call state into LTENBCallStatusOut.
        /// </summary>
        private void query_LTE_NB_NS_Is_Call_Up_Click(object sender, RoutedEventArgs e)
        {
            SetUpQueryLteNBCall();
        }

        /// <summary>
        /// Reads BLER counters into NBBLEROut.
        /// </summary>
        private void get_LTE_NB_NS_BLER_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetNBBLER();
        }

        private void reset_LTE_NB_NS_BLER_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first means the five BLER text blocks show reset values even when the reset
            // command then fails.
            NBBLEROut.Init();
            SetUpResetNBBLER();
        }

        /// <summary>
        /// Sends the uplink waveform command; see SetUpConfigureNBUlWaveform.
        /// </summary>
        private void configure_LTE_NB_NS_UL_Waveform(object sender, RoutedEventArgs e)
        {
            SetUpConfigureNBUlWaveform();
        }

        /// <summary>
        /// Sends the uplink level command; see SetUpConfigureNBUlPower.
        /// </summary>
        private void configure_LTE_NB_NS_UL_Power_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureNBUlPower();
        }

        /// <summary>
        /// Reads the downlink level into NBDlLevelOut.
        /// </summary>
        private void get_LTE_NB_NS_DL_Level_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetNBDlLevel();
        }
        #endregion 

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because InitializeNsConfig assigns DataContext on
        /// named XAML elements that exist only after it.
        /// </summary>
        public LTENBNonSignalingUserControl()
        {
            InitializeComponent();
            InitializeNsConfig();
        }
        #endregion

        #region ModuleLib.Interfaces.ICommunication Members

        /// <summary>
        /// Assigned by the host; every log line and failure report in this control is sent through
        /// it.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Returns false for every message type and data value.
            bool success = false;

            return success;
        }
        
        #endregion

        #region ModuleLib.MSB.ISubscriber<PanelMessages Members

        public void OnMessage(PanelMessages message)
        {

        }

        #endregion

        #region Method

        /// <summary>
        /// Load Data Member in to UI
        /// </summary>
        /// <param name="pc">PanelCollection to Load</param>
        /// <returns>Success of the Operation</returns>
        public bool LoadAcqDLSigPanelState(PanelCollection pc)
        {
            // Looks up ACQ_DL_SIG0 through ACQ_DL_SIG9 in order. Every panel found overwrites the
            // same fields, so when several exist the highest index wins. Values are read under the
            // keys "1" and "2", while the save side writes its keys from PropType.ToString(). An
            // empty value clears the combo to -1 (no selection) or sets the channel to 0.
            int idx;

            for (idx = 0; idx < 10; idx++) //Loop is used to load lower index Acq_Dl_Sig
            {
                panel p = pc.GetPanel(ACQ_PANEL_NAME + idx.ToString());

                if (p != null)
                {
                    // Setting the band before the channel means that a default channel applied by
                    // Band_Selection_Changed, if the change reaches it, is then replaced by the
                    // saved channel.
                    if (p.GetValue("1").Length > 0)
                        this.DlSignalBand.IndexSelected = Convert.ToInt16(p.GetValue("1"));
                    else
                        this.DlSignalBand.IndexSelected = -1;

                    // The value goes through Int32 and then a uint cast. In the default unchecked
                    // context "-1" becomes 4294967295 instead of throwing, and non-numeric text
                    // throws FormatException.
                    if (p.GetValue("2").Length > 0)
                        this.AcquireDLSignalIn.DlChannel = (uint)Convert.ToInt32(p.GetValue("2"));
                    else
                        this.AcquireDLSignalIn.DlChannel = 0;
                }
            }

            // Returns true in every case that reaches this line.
            return true;
        }

        /// <summary>
        /// Same lookup-and-overwrite loop as the acquire loader, over DATA_PATH_PANEL0 to 9 style
        /// names, with seven keys: five numeric fields and two combo indexes.
        /// </summary>
        public bool LoadStartDataPathPanelState(PanelCollection pc)
        {
            int idx;

            for (idx = 0; idx < 10; idx++) //Loop is used to load lower index panel
            {
                panel p = pc.GetPanel(DATA_PATH_PANEL_NAME + idx.ToString());

                if (p != null)
                {
                    // CRNTI uses ToUInt16, which throws OverflowException outside 0 to 65535. The
                    // byte fields below go through Int32 and a byte cast instead, so in the
                    // default unchecked context "300" is stored as 44 (300 - 256).
                    if (p.GetValue("1").Length > 0)
                        this.StartNBDataPathIn.CRNTI = Convert.ToUInt16(p.GetValue("1"));
                    else
                        this.StartNBDataPathIn.CRNTI = 0;

                    if (p.GetValue("2").Length > 0)
                        this.StartNBDataPathIn.NWSigValue = (byte)Convert.ToInt32(p.GetValue("2"));
                    else
                        this.StartNBDataPathIn.NWSigValue = 0;

                    if (p.GetValue("3").Length > 0)
                        this.StartNBDataPathIn.UeMaxTxPowerLimit = (byte)Convert.ToInt32(p.GetValue("3"));
                    else
                        this.StartNBDataPathIn.UeMaxTxPowerLimit = 0;

                    if (p.GetValue("4").Length > 0)
                        this.StartNBDataPathIn.DlLcid = (byte)Convert.ToInt32(p.GetValue("4"));
                    else
                        this.StartNBDataPathIn.DlLcid = 0;

                    if (p.GetValue("5").Length > 0)
                        this.StartNBDataPathIn.UlLcid = (byte)Convert.ToInt32(p.GetValue("5"));
                    else
                        this.StartNBDataPathIn.UlLcid = 0;

                    // The combos store a selected index, not a value; an empty entry leaves the
                    // combo with no selection (-1).
                    if (p.GetValue("6").Length > 0)
                        this.iNumRep.IndexSelected = Convert.ToInt16(p.GetValue("6"));
                    else
                        this.iNumRep.IndexSelected = -1;

                    if (p.GetValue("7").Length > 0)
                        this.iStartSfUss.IndexSelected = Convert.ToInt16(p.GetValue("7"));
                    else
                        this.iStartSfUss.IndexSelected = -1;
                }
            }

            // Returns true in every case that reaches this line.
            return true;
        }

        /// <summary>
        /// Load Configure UL Waveform Panel Data Member in to UI
        /// </summary>
        /// <param name="pc">PanelCollection to Load</param>
        /// <returns>Success of the Operation</returns>
        public bool LoadConfigULWfPanelState(PanelCollection pc)
        {
            // Loads modulation and tone bandwidth as combo indexes and tone start index and power
            // as numbers, again letting the highest panel index present win.
            int idx;

            for (idx = 0; idx < 10; idx++) //Loop is used to load lower index Config_UL_Wf
            {
                panel p = pc.GetPanel(CONFIG_UL_WF_PANEL_NAME + idx.ToString());

                if (p != null)
                {
                    if (p.GetValue("1").Length > 0)
                        this.ModulationType.IndexSelected = Convert.ToInt16(p.GetValue("1"));
                    else
                        this.ModulationType.IndexSelected = -1;

                    if (p.GetValue("2").Length > 0)
                        this.ToneBandwidth.IndexSelected = Convert.ToInt16(p.GetValue("2"));
                    else
                        this.ToneBandwidth.IndexSelected = -1;

                    if (p.GetValue("3").Length > 0)
                        this.ConfigureNBULWaveformIn.ToneStartIndex = (byte)Convert.ToInt32(p.GetValue("3"));
                    else
                        this.ConfigureNBULWaveformIn.ToneStartIndex = 0;

                    // The short cast keeps negative powers such as "-20". Values outside the short
                    // range wrap in the default unchecked context, for example 40000 becomes
                    // -25536.
                    if (p.GetValue("4").Length > 0)
                        this.ConfigureNBULWaveformIn.TxPowerdBm = (short)Convert.ToInt32(p.GetValue("4"));
                    else
                        this.ConfigureNBULWaveformIn.TxPowerdBm = 0;
                }
            }

            // Returns true in every case that reaches this line.
            return true;
        }

        /// <summary>
        /// Load Configure UL Level Panel Data Member in to UI
        /// </summary>
        /// <param name="pc">PanelCollection to Load</param>
        /// <returns>Success of the Operation</returns>
        public bool LoadConfigULLevelPanelState(PanelCollection pc)
        {
            // Restores the uplink level only, from key "1"; an empty value gives 0.
            int idx;

            for (idx = 0; idx < 10; idx++) //Loop is used to load lower index Config_UL_Level
            {
                panel p = pc.GetPanel(CONFIG_UL_LEVEL_PANEL_NAME + idx.ToString());

                if (p != null)
                {
                    // The level goes through Int32 and a short cast, so it has the same wrap
                    // behaviour as the waveform power above.
                    if (p.GetValue("1").Length > 0)
                        this.ConfigureNBULLevelIn.Level = (short)Convert.ToInt32(p.GetValue("1"));
                    else
                        this.ConfigureNBULLevelIn.Level = 0;
                }
            }

            // Returns true in every case that reaches this line.
            return true;
        }

        #region Save Panel State

        /// <summary>
        /// Save UI Data Member in to PanelCollection
        /// </summary>
        /// <returns>PanelCollection</returns>
        public PanelCollection SaveAcqDLSigPanelState()
        {
            // The helper receives index by ref and starts it at 0; each Save method uses its own
            // local counter.
            int index = 0;
            PanelCollection pc = new PanelCollection();
         
            // The combo's string form must parse as a byte; otherwise the FormatException or
            // OverflowException reaches SavePanel_Click's filter.
            this.AcquireDLSignalIn.Band = Convert.ToByte(this.DlSignalBand.ToString()); //ByteOrder already Reversed in Create Property Set
            // The text is read straight from the TextBox rather than from the bound model. A
            // TextBox binding updates its source on lost focus by default, so a value still being
            // typed would otherwise be missed. Empty text saves as 0. Non-numeric text, or a value
            // outside 0 to 65535, throws; SavePanel_Click logs it and writes no file.
            this.AcquireDLSignalIn.DlChannel = (this.txbAcqDlSigChan.Text.Length > 0) ? Convert.ToUInt16(this.txbAcqDlSigChan.Text) : (ushort)0;

            // The helper takes a list of structures, so the single input object is wrapped in a
            // one-element list.
            List<AcquireDLSignalIn> structList = new List<AcquireDLSignalIn>()
                { this.AcquireDLSignalIn };

            // The helper fills this list with lists of PropertySet. Each inner list becomes one
            // panel named with the base name plus its position.
            List<List<PropertySet>> PropertyList = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<AcquireDLSignalIn>(PropertyList, structList, ref index);

            for (int item = 0; item < PropertyList.Count; item++)
            {
                List<PropertySet> pSetlst = PropertyList[item];

                panel p = new panel(ACQ_PANEL_NAME + item.ToString());

                for (int pSet = 0; pSet < pSetlst.Count; pSet++)
                {
                    // Both key and value are stored as strings through ToString(); the Load
                    // methods convert them back with Convert.
                    p.Add_UIData(pSetlst[pSet].PropType.ToString(), pSetlst[pSet].PropValue.ToString());
                }

                // The panel for each position is added in order, so position 0 is read first on
                // load and later positions overwrite it.
                pc.Add_Panel(p);
            }

            return pc;
        }

        /// <summary>
        /// Saves Data member in to PanelCollection
        /// </summary>
        /// <returns>Saved PanelCollection</returns>
        public PanelCollection SaveStartDataPathPanelState()
        {
            // Follows the acquire save pattern for the data path input, taking text box text
            // directly so that values still being edited are included.
            int index = 0;
            PanelCollection pc = new PanelCollection();

            // Same pattern as the acquire panel: each field is taken from its TextBox text and
            // empty text becomes 0. For the byte fields, a value outside 0 to 255 throws
            // OverflowException, which SavePanel_Click logs.
            this.StartNBDataPathIn.CRNTI = (this.txbCRNTI.Text.Length > 0) ? Convert.ToUInt16(this.txbCRNTI.Text) : (ushort)0;
            this.StartNBDataPathIn.NWSigValue = (this.txbNwSigValue.Text.Length > 0) ? Convert.ToByte(this.txbNwSigValue.Text) : (byte)0;
            this.StartNBDataPathIn.UeMaxTxPowerLimit = (this.txbUeMaxTxPowerLimit.Text.Length > 0) ? Convert.ToByte(this.txbUeMaxTxPowerLimit.Text) : (byte)0;
            this.StartNBDataPathIn.DlLcid = (this.txbDlLcid.Text.Length > 0) ? Convert.ToByte(this.txbDlLcid.Text) : (byte)0;
            this.StartNBDataPathIn.UlLcid = (this.txbUlLcid.Text.Length > 0) ? Convert.ToByte(this.txbUlLcid.Text) : (byte)0;
            // Combo string forms are converted the same way as the band, and bad values surface as
            // FormatException or OverflowException in SavePanel_Click.
            this.StartNBDataPathIn.iNumRep = Convert.ToByte(this.iNumRep.ToString()); //ByteOrder already Reversed in Create Property Set
            this.StartNBDataPathIn.iStartSfUss = Convert.ToByte(this.iStartSfUss.ToString()); //ByteOrder already Reversed in Create Property Set

            // One-element list, as the helper expects a list of structures.
            List<StartNBDataPathIn> structList = new List<StartNBDataPathIn>()
                { this.StartNBDataPathIn };

            List<List<PropertySet>> PropertyList = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<StartNBDataPathIn>(PropertyList, structList, ref index);

            for (int item = 0; item < PropertyList.Count; item++)
            {
                List<PropertySet> pSetlst = PropertyList[item];

                // Panel names become START_DATA_PATH0, START_DATA_PATH1 and so on, matching what
                // LoadStartDataPathPanelState searches for.
                panel p = new panel(DATA_PATH_PANEL_NAME + item.ToString());

                for (int pSet = 0; pSet < pSetlst.Count; pSet++)
                {
                    p.Add_UIData(pSetlst[pSet].PropType.ToString(), pSetlst[pSet].PropValue.ToString());
                }

                pc.Add_Panel(p);
            }

            return pc;
        }

        /// <summary>
        /// Saves Configure UL Waveform Data member in to PanelCollection
        /// </summary>
        /// <returns>Saved PanelCollection</returns>
        public PanelCollection SaveConfigULWfPanelState()
        {
            // Saves the uplink waveform input under CONFIG_UL_WAVEFORM plus each list position.
            int index = 0;
            PanelCollection pc = new PanelCollection();

            this.ConfigureNBULWaveformIn.ModulationType = Convert.ToByte(this.ModulationType.ToString()); //ByteOrder already Reversed in Create Property Set
            this.ConfigureNBULWaveformIn.ToneBandwidth = Convert.ToByte(this.ToneBandwidth.ToString()); //ByteOrder already Reversed in Create Property Set
            // ToneStartIndex accepts 0 to 255; empty text gives 0.
            this.ConfigureNBULWaveformIn.ToneStartIndex = (this.txbCfgNBUlStartToneIndex.Text.Length > 0) ? Convert.ToByte(this.txbCfgNBUlStartToneIndex.Text) : (byte)0;
            // TxPowerdBm uses ToInt16, so negative text such as "-20" is accepted and values
            // beyond -32768 to 32767 throw OverflowException.
            this.ConfigureNBULWaveformIn.TxPowerdBm = (this.txbCfgUlNBTxPwr.Text.Length > 0) ? Convert.ToInt16(this.txbCfgUlNBTxPwr.Text) : (short)0;

            List<ConfigureNBULWaveformIn> structList = new List<ConfigureNBULWaveformIn>()
                { this.ConfigureNBULWaveformIn };

            List<List<PropertySet>> PropertyList = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<ConfigureNBULWaveformIn>(PropertyList, structList, ref index);

            for (int item = 0; item < PropertyList.Count; item++)
            {
                List<PropertySet> pSetlst = PropertyList[item];

                // Each inner property list becomes one CONFIG_UL_WAVEFORM panel, matching the
                // names LoadConfigULWfPanelState looks up.
                panel p = new panel(CONFIG_UL_WF_PANEL_NAME + item.ToString());

                for (int pSet = 0; pSet < pSetlst.Count; pSet++)
                {
                    p.Add_UIData(pSetlst[pSet].PropType.ToString(), pSetlst[pSet].PropValue.ToString());
                }

                pc.Add_Panel(p);
            }

            return pc;
        }

        /// <summary>
        /// Saves Configure UL Level Data member in to PanelCollection
        /// </summary>
        /// <returns>Saved PanelCollection</returns>
        public PanelCollection SaveConfigULLevelPanelState()
        {
            // Saves only the uplink level, taken from txbCfgNBUlLevel text under the same
            // conversion rules as TxPowerdBm.
            int index = 0;
            PanelCollection pc = new PanelCollection();

            // Empty text gives 0; text outside the Int16 range throws OverflowException, which
            // SavePanel_Click logs.
            this.ConfigureNBULLevelIn.Level = (this.txbCfgNBUlLevel.Text.Length > 0) ? Convert.ToInt16(this.txbCfgNBUlLevel.Text) : (short)0;

            List<ConfigureNBULLevelIn> structList = new List<ConfigureNBULLevelIn>()
                { this.ConfigureNBULLevelIn };

            List<List<PropertySet>> PropertyList = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<ConfigureNBULLevelIn>(PropertyList, structList, ref index);

            for (int item = 0; item < PropertyList.Count; item++)
            {
                List<PropertySet> pSetlst = PropertyList[item];

                // Each inner property list becomes one CONFIG_UL_LEVEL panel, matching the names
                // LoadConfigULLevelPanelState looks up.
                panel p = new panel(CONFIG_UL_LEVEL_PANEL_NAME + item.ToString());

                for (int pSet = 0; pSet < pSetlst.Count; pSet++)
                {
                    p.Add_UIData(pSetlst[pSet].PropType.ToString(), pSetlst[pSet].PropValue.ToString());
                }

                pc.Add_Panel(p);
            }

            // The returned collection is joined with the other three groups in SavePanel_Click.
            return pc;

        }

        #endregion

        #region Initialize Element

        /// <summary>
        /// Initialize UI configuration Method
        /// </summary>
        private void InitializeNsConfig()
        {
            #region Toggle NS Mode

            //Toggle Non-Signaling Mode
            this.ToggleNSModeOut = new ToggleNSModeOut();
            // Each output object is reset with Init before binding, so its text block starts from
            // the reset state.
            this.ToggleNSModeOut.Init();
            tblNBNSModeStatus.DataContext = this.ToggleNSModeOut;

            #endregion

            #region Acquire Dl Signal

            // Created before the band combo so that any later band change already has an object to
            // write a default channel into.
            this.AcquireDLSignalIn = new AcquireDLSignalIn();

            this.DlSignalBand = new QComboBoxViewModel();
            // Fills the combo's items from the Constants.LTEBandsNS type.
            this.DlSignalBand.SetComboBoxDataContext<Constants.LTEBandsNS>();
            this.cmbAcqDlSigBand.DataContext = this.DlSignalBand;
            // The initial -1 (no band) is set while IsLoaded is still false, so
            // Band_Selection_Changed leaves DlChannel untouched.
            this.DlSignalBand.IndexSelected = -1;

            // The channel text box edits AcquireDLSignalIn directly; sending the command uses this
            // object, while saving rereads the raw text.
            this.txbAcqDlSigChan.DataContext = this.AcquireDLSignalIn;

            //Acquire Dl Signal
            this.AcquireDLSignalOut = new AcquireDLSignalOut();
            // Reset before binding to tblAcqDlSigStatus, like the other output objects.
            this.AcquireDLSignalOut.Init();
            tblAcqDlSigStatus.DataContext = this.AcquireDLSignalOut;

            #endregion

            #region Start NB Data Path

            //Number of Repetition
            this.iNumRep = new QComboBoxViewModel();
            // Items come from Constants.LTENBNumRep; index 0 is selected by default.
            this.iNumRep.SetComboBoxDataContext<Constants.LTENBNumRep>();
            this.cmbNumRep.DataContext = this.iNumRep;
            this.iNumRep.IndexSelected = 0;

            //Start Subframe or Ultra-Subframe
            this.iStartSfUss = new QComboBoxViewModel();
            this.iStartSfUss.SetComboBoxDataContext<Constants.LTENBStartSFUSS>();
            this.cmbStartSFUss.DataContext = this.iStartSfUss;
            // Items come from Constants.LTENBStartSFUSS; index 3 is selected by default.
            this.iStartSfUss.IndexSelected = 3;

            //CRNTI
            this.StartNBDataPathIn = new StartNBDataPathIn();
            // Data path defaults: CRNTI 14, NW signal value 1, maximum transmit power limit 30, DL
            // LCID 1 and UL LCID 2. Each text box is bound to the same StartNBDataPathIn.
            this.StartNBDataPathIn.CRNTI = 14;
            this.txbCRNTI.DataContext = this.StartNBDataPathIn;

            //NW Signal Value
            this.StartNBDataPathIn.NWSigValue = 1;
            this.txbNwSigValue.DataContext = this.StartNBDataPathIn;

            //ue_max_tx_power_limit
            this.StartNBDataPathIn.UeMaxTxPowerLimit = 30;
            this.txbUeMaxTxPowerLimit.DataContext = this.StartNBDataPathIn;

            //DL LCID
            this.StartNBDataPathIn.DlLcid = 1;
            this.txbDlLcid.DataContext = this.StartNBDataPathIn;

            //UL LCID
            this.StartNBDataPathIn.UlLcid = 2;
            this.txbUlLcid.DataContext = this.StartNBDataPathIn;

            // Reset before binding to tblStartDataPathStatus.
            this.StartDataPathOut = new StartDataPathOut();
            this.StartDataPathOut.Init();
            tblStartDataPathStatus.DataContext = this.StartDataPathOut;

            #endregion

            #region Query LTE Call Status

            // Call status output, reset before binding to tblQueryLteNBCallStatus.
            this.LTENBCallStatusOut = new LTECallStatusOut();
            this.LTENBCallStatusOut.Init();
            tblQueryLteNBCallStatus.DataContext = this.LTENBCallStatusOut;

            #endregion

            #region Configure UL Waveform

            // Waveform input shared by two text boxes and filled from two combos before each use.
            this.ConfigureNBULWaveformIn = new ConfigureNBULWaveformIn();

            this.ModulationType = new QComboBoxViewModel();
            this.ModulationType.SetComboBoxDataContext<Constants.LTENBModulationType>();
            this.cmbCfgNBUlModulationType.DataContext = this.ModulationType;
            // Both waveform combos start with no selection (-1).
            this.ModulationType.IndexSelected = -1;

            this.ToneBandwidth = new QComboBoxViewModel();
            this.ToneBandwidth.SetComboBoxDataContext<Constants.LTENBToneBandwidth>();
            this.cmbCfgNBUlToneBandwidth.DataContext = this.ToneBandwidth;
            this.ToneBandwidth.IndexSelected = -1;

            // Both text boxes edit the same ConfigureNBULWaveformIn instance.
            this.txbCfgNBUlStartToneIndex.DataContext = this.ConfigureNBULWaveformIn;
            this.txbCfgUlNBTxPwr.DataContext = this.ConfigureNBULWaveformIn;

            // Reset before binding to tblCfgNBUlWaveformStatus.
            this.ConfigureNBULWaveformOut = new ConfigureULWaveformOut();
            this.ConfigureNBULWaveformOut.Init();
            tblCfgNBUlWaveformStatus.DataContext = this.ConfigureNBULWaveformOut;

            #endregion

            #region Configure UL Level
            this.ConfigureNBULLevelIn = new ConfigureNBULLevelIn();

            // The level text box edits ConfigureNBULLevelIn directly.
            this.txbCfgNBUlLevel.DataContext = this.ConfigureNBULLevelIn;

            //Configure UL Level Response
            this.ConfigureNBULLevelOut = new ConfigureULLevelOut();
            // Reset before binding to tblCfgNBUlLevelStatus.
            this.ConfigureNBULLevelOut.Init();
            tblCfgNBUlLevelStatus.DataContext = this.ConfigureNBULLevelOut;

            #endregion

            #region Get DL Level

            //Get DL Level Response
            this.NBDlLevelOut = new NBDLLevelOut();
            // One DL level object backs both the power and status text blocks.
            NBDlLevelOut.Init();
            tblDlLevelPower.DataContext = this.NBDlLevelOut;
            tblDlLevelStatus.DataContext = this.NBDlLevelOut;

            #endregion

            #region Get BLER

            // One BLER object backs all five BLER text blocks, so a single Init clears them all.
            this.NBBLEROut = new BLEROut();
            this.NBBLEROut.Init();
            tblBlockRec.DataContext = this.NBBLEROut;
            tblBlockErr.DataContext = this.NBBLEROut;
            tblBLERTput.DataContext = this.NBBLEROut;
            tblBLERRate.DataContext = this.NBBLEROut;
            tblBLERStatus.DataContext = this.NBBLEROut;

            #endregion

            //Messaging Delegate.....
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(this.SendMessage);
        }

        /// <summary>
        /// Send Messege Method 
        /// </summary>
        /// <param name="controlArea">controlArea</param>
        /// <param name="messageType">messageType</param>
        /// <param name="suppliedData">suppliedData</param>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Passes all three arguments unchanged to the host delegate.
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        /// <summary>
        /// Set Default channel Method for different band
        /// </summary>
        /// <param name="cmbBand">cmbBand</param>
        private void SetDefaultChannelForDiffBand(QComboBoxViewModel cmbBand)
        {
            // Maps the band combo's ValueSelected to a default downlink channel. The case values
            // are one less than the band numbers in the case comments; for example, value 2 gives
            // 1575. Values 9, 14, 15, 31 and 34 to 36, and anything above 40, have no case and
            // fall to the default of 0. Convert.ToByte throws for non-numeric values or values
            // outside 0 to 255, and Band_Selection_Changed catches that.
            switch (Convert.ToByte(cmbBand.ValueSelected))
            {
                case 0: // Band 1
                    this.AcquireDLSignalIn.DlChannel = 300;
                    break;

                case 1: // Band 2
                    this.AcquireDLSignalIn.DlChannel = 900;
                    break;

                case 2: // Band 3
                    this.AcquireDLSignalIn.DlChannel = 1575;
                    break;

                case 3: // Band 4
                    this.AcquireDLSignalIn.DlChannel = 2175;
                    break;

                case 4: // Band 5
                    this.AcquireDLSignalIn.DlChannel = 2525;
                    break;

                case 5: // Band 6
                    this.AcquireDLSignalIn.DlChannel = 2700;
                    break;

                case 6: // Band 7
                    this.AcquireDLSignalIn.DlChannel = 3100;
                    break;

                case 7: // Band 8
                    this.AcquireDLSignalIn.DlChannel = 3625;
                    break;

                case 8: // Band 9
                    this.AcquireDLSignalIn.DlChannel = 3975;
                    break;

                // There is no case 9, so that value falls to the default channel 0.
                case 10: // Band 11
                    this.AcquireDLSignalIn.DlChannel = 4850;
                    break;

                case 11: // Band 12
                    this.AcquireDLSignalIn.DlChannel = 5095;
                    break;

                case 12: // Band 13
                    this.AcquireDLSignalIn.DlChannel = 5230;
                    break;

                case 13: // Band 14
                    this.AcquireDLSignalIn.DlChannel = 5330;
                    break;

                // Values 14 and 15 have no case and give channel 0.
                case 16: // Band 17
                    this.AcquireDLSignalIn.DlChannel = 5790;
                    break;

                case 17: // Band 18
                    this.AcquireDLSignalIn.DlChannel = 5925;
                    break;

                case 18: // Band 19
                    this.AcquireDLSignalIn.DlChannel = 6075;
                    break;

                case 19: // Band 20
                    this.AcquireDLSignalIn.DlChannel = 6300;
                    break;

                case 20: // Band 21
                    this.AcquireDLSignalIn.DlChannel = 6525;
                    break;

                case 21: // Band 22
                    this.AcquireDLSignalIn.DlChannel = 7000;
                    break;

                case 22: // Band 23
                    this.AcquireDLSignalIn.DlChannel = 7600;
                    break;

                case 23: // Band 24
                    this.AcquireDLSignalIn.DlChannel = 7870;
                    break;

                case 24: // Band 25
                    this.AcquireDLSignalIn.DlChannel = 8365;
                    break;

                case 25: // Band 26
                    this.AcquireDLSignalIn.DlChannel = 8865;
                    break;

                case 26: // Band 27
                    this.AcquireDLSignalIn.DlChannel = 9125;
                    break;

                case 27: // Band 28
                    this.AcquireDLSignalIn.DlChannel = 9435;
                    break;

                case 28: // Band 29
                    this.AcquireDLSignalIn.DlChannel = 9715;
                    break;

                case 29: // Band 30
                    this.AcquireDLSignalIn.DlChannel = 9820;
                    break;

                case 30: // Band 31
                    this.AcquireDLSignalIn.DlChannel = 9895;
                    break;

                // Value 31 has no case and gives channel 0; from here on the channels jump to the
                // 36100 range.
                case 32: // Band 33
                    this.AcquireDLSignalIn.DlChannel = 36100;
                    break;

                case 33: // Band 34
                    this.AcquireDLSignalIn.DlChannel = 36275;
                    break;

                // Values 34 to 36 have no case and give channel 0.
                case 37: // Band 38
                    this.AcquireDLSignalIn.DlChannel = 38000;
                    break;

                case 38: // Band 39
                    this.AcquireDLSignalIn.DlChannel = 38450;
                    break;

                case 39: // Band 40
                    this.AcquireDLSignalIn.DlChannel = 39150;
                    break;

                case 40: // Band 41
                    this.AcquireDLSignalIn.DlChannel = 40620;
                    break;

                // Any value without a case, including those above 40, sets the channel to 0.
                default:
                    this.AcquireDLSignalIn.DlChannel = 0;
                    break;
            }
        }

        #endregion

        #region Set Up Call And Process Response

        /// <summary>
        /// Enable LTE NS Mode Method
        /// </summary>
        private void SetUpEnableLTENBNS()
        {
            // Sends the command named by btnEnableNBNS.Tag. No input property list is passed, and
            // the response is parsed into ToggleNSModeOut, which tblNBNSModeStatus shows.
            try
            {
                // A response of 1 counts as success and logs the received frame. Any other value
                // logs a failure using the command name followed by "()".
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Enable LTE with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnEnableNBNS.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, ToggleNSModeOut, CommandObjectParser.GetSortedListFromCommandObject(this.ToggleNSModeOut), this.ToggleNSModeOut, false, false, false);

                // The sent frame is logged before the response is checked, so it appears in the
                // log even when the call fails.
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnEnableNBNS.Tag.ToString() + "()");
                }

            }
            catch (Exception e)
            {
                // Any exception logs a failure. Its message is added only when the exception's
                // Source is "QMSL_CommandCenter".
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnEnableNBNS.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Disable LTE NS Mode Method
        /// </summary>
        private void SetUpDisableLTENBNS()
        {
            // Uses the same ToggleNSModeOut as enable, so the status block shows whichever of the
            // two commands ran last.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Disable LTE with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnDisableNBNS.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, ToggleNSModeOut, CommandObjectParser.GetSortedListFromCommandObject(this.ToggleNSModeOut), this.ToggleNSModeOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    // Unlike enable, this failure text has no "()" after the command name.
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnDisableNBNS.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnDisableNBNS.Tag.ToString());

                // Only exceptions whose Source is "QMSL_CommandCenter" add their message to the
                // log.
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Acquire Downlink Signal Method
        /// </summary>
        private void SetUpAcquireNBDlSignal()
        {
            // Sends AcquireDLSignalIn and parses the reply into AcquireDLSignalOut, bound to
            // tblAcqDlSigStatus.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                // The band is refreshed from the combo on every send. If conversion throws, the
                // catch below logs a failure and CallAPI is not reached.
                this.AcquireDLSignalIn.Band = Convert.ToByte(this.DlSignalBand.ToString()); //ByteOrder already Reversed in Create Property Set

                //--MSM-- Acquire Downlink Signal with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAcqNBDlSig.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    CommandObjectParser.GetSortedListFromCommandObject(this.AcquireDLSignalIn), this.AcquireDLSignalIn,
                    CommandObjectParser.GetSortedListFromCommandObject(this.AcquireDLSignalOut), this.AcquireDLSignalOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnAcqNBDlSig.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnAcqNBDlSig.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Start NB Data Path Method
        /// </summary>
        private void SetUpStartNBDataPath()
        {
            // Sends StartNBDataPathIn with its five text-box fields and parses the reply into
            // StartDataPathOut.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                // Both combo values are copied in before the call; a conversion error goes to the
                // catch and no command is sent.
                this.StartNBDataPathIn.iNumRep = Convert.ToByte(this.iNumRep.ToString()); //ByteOrder already Reversed in Create Property Set
                this.StartNBDataPathIn.iStartSfUss = Convert.ToByte(this.iStartSfUss.ToString()); //ByteOrder already Reversed in Create Property Set

                //--MSM-- Start DataPath with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnStartNBDataPath.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    CommandObjectParser.GetSortedListFromCommandObject(this.StartNBDataPathIn), this.StartNBDataPathIn,
                    CommandObjectParser.GetSortedListFromCommandObject(this.StartDataPathOut), this.StartDataPathOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartNBDataPath.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartNBDataPath.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Query LTE Call Up or Down Method
        /// </summary>
        private void SetUpQueryLteNBCall()
        {
            // A query with no input; only the output list and LTENBCallStatusOut are passed, so
            // the call status block shows the reply.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Query LTE Call Up or Down 
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnLTENBCallQuery.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, null, CommandObjectParser.GetSortedListFromCommandObject(this.LTENBCallStatusOut), this.LTENBCallStatusOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnLTENBCallQuery.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnLTENBCallQuery.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Get BLER Method
        /// </summary>
        private void SetUpGetNBBLER()
        {
            // Another output-only call; its reply fills NBBLEROut and, through it, the five BLER
            // text blocks.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Get BLER
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnGetNBBLER.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, null, CommandObjectParser.GetSortedListFromCommandObject(this.NBBLEROut), this.NBBLEROut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetNBBLER.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetNBBLER.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Reset BLER Method
        /// </summary>
        private void SetUpResetNBBLER()
        {
            // Passes no input or output objects, so nothing on the panel is updated from the
            // reply; only the log records the result.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MOD-- Reset BLER
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnResetNBBLER.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, null, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnResetNBBLER.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnResetNBBLER.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Configure NB UL Waveform Method
        /// </summary>
        private void SetUpConfigureNBUlWaveform()
        {
            // Sends ConfigureNBULWaveformIn, with tone start index and power from its bound text
            // boxes, and parses the reply into ConfigureNBULWaveformOut.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                // Modulation and tone bandwidth are refreshed from the combos each time; with no
                // selection, the conversion outcome depends on the combo model's ToString.
                this.ConfigureNBULWaveformIn.ModulationType = Convert.ToByte(this.ModulationType.ToString()); //ByteOrder already Reversed in Create Property Set
                this.ConfigureNBULWaveformIn.ToneBandwidth = Convert.ToByte(this.ToneBandwidth.ToString()); //ByteOrder already Reversed in Create Property Set

                //--MSM-- Configure NB UL Waveform with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnConfigureNBUlWaveform.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureNBULWaveformIn), this.ConfigureNBULWaveformIn,
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureNBULWaveformOut), this.ConfigureNBULWaveformOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureNBUlWaveform.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureNBUlWaveform.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Configure NB UL Level Method
        /// </summary>
        private void SetUpConfigureNBUlPower()
        {
            // Sends ConfigureNBULLevelIn under the command name in btnConfigureNBUlLevel.Tag and
            // parses the reply into ConfigureNBULLevelOut.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Configure NB UL Level with Panel Data Member
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnConfigureNBUlLevel.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureNBULLevelIn), this.ConfigureNBULLevelIn,
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureNBULLevelOut), this.ConfigureNBULLevelOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureNBUlLevel.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureNBUlLevel.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }
        
        /// <summary>
        /// Get NB DL Level Method
        /// </summary>
        private void SetUpGetNBDlLevel()
        {
            // An output-only call whose reply fills NBDlLevelOut, shown by both the DL level power
            // and status text blocks.
            try
            {
                byte response = 0;
                string sendDataFrame = string.Empty, recvDataFrame = string.Empty;

                //--MSM-- Get NB DL Level
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnGetNBDlLevel.Tag.ToString(), ref sendDataFrame, ref recvDataFrame,
                    null, null, CommandObjectParser.GetSortedListFromCommandObject(this.NBDlLevelOut), this.NBDlLevelOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendDataFrame);

                if (response == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + recvDataFrame);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetNBDlLevel.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetNBDlLevel.Tag.ToString());

                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        #endregion

        #endregion
    }
}
