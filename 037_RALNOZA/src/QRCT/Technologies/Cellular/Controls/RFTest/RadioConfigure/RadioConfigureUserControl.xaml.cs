/*
 * Code-behind for a WPF user control that edits radio-configuration properties for one or more
 * carriers, saves them as named panels, and opens helper query windows. Button and expander events
 * forward to helper methods. Each expander click flips one flag in the shared
 * RadioConfigureExpanderStatus and passes the new state, the expander's row-index list and its
 * icon to the same toggle routine. ApplyTechnologySpecificSettings hides grid rows based on
 * Technology and then creates the first carrier panel, so Technology has to be set before it runs.
 * SavePanelState turns the per-carrier property lists into one panel per carrier. The query
 * buttons open a TRM card or a CA combo window, each created on first use and reused afterwards.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using System.Windows.Controls.Primitives;

    using ImageLibrary.Icons;
    using Common;
    using ChannelHelper = RALNOZA.QRCT.Technologies.Cellular.Common.ChannelHelper;
    using FreqOut = RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut;
    using QueryTRM;
    using QueryCACombo;
    using WPF.Controls.CustomControls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using System.Linq;

    /// <summary>
    /// Interaction logic for RadioConfigureUserControl.xaml
    /// </summary>
    public partial class RadioConfigureUserControl : RALNOZA.WPF.Controls.CustomControls.QUserControl, RALNOZA.QRCT.ModuleLib.Interfaces.INotificiation
    {
        #region Members

        /// <summary>
        /// TRM card window, created on the first TRM query click and reused on later clicks, with a
        /// back-reference to this control.
        /// </summary>
        QueryTRM.TRMCard m_trmCard = null;
        /// <summary>
        /// CA combo query window, created on the first CA combo click and reused on later clicks.
        /// </summary>
        QueryCACombo.CAComboQuery m_caComboQuery = null;

        /// <summary>
        /// Prefix for saved panel names; the carrier index is appended to it, so the first
        /// carrier's panel is named FTM_RF_RADIO_CONFIGURE_0.
        /// </summary>
        const string NAME = "FTM_RF_RADIO_CONFIGURE_";
        private ChannelHelper channelHelper;

        public const int NUM_RADIO_CONFIGURE_PROPERTIES = 43;
        /// <summary>
        /// Logging delegate, set only through the write-only LogMessageDelegate property. It is
        /// copied into the CA combo window when that window is created, so a later assignment does
        /// not reach a window that already exists.
        /// </summary>
        Delegate logMessageDelegate;
        List<PropertySet> RadioConfigPropertySets;
        private RadioConfigIn RadioConfigIn { get; set; }
        private RadioConfigOut RadioConfigOut { get; set; }
        /// <summary>
        /// One entry per carrier; SavePanelState takes entry i as the source for panel i.
        /// </summary>
        private List<RadioConfigProperties> RadioConfigPropertiesPerCarrier { get; set; }
        private List<RadioConfigResponseProperties> RadioConfigResponsePropertiesPerCarrier { get; set; }
        /// <summary>
        /// Holds one boolean per expander; the expander click handlers flip these flags.
        /// </summary>
        private RadioConfigureExpanderStatus RadioConfigureExpanderStatus { get; set; }

        /// <summary>
        /// Each row list holds grid row indices for one expander section.
        /// ApplyTechnologySpecificSettings casts these values to Radio_Config_Xaml_Cmd_Row, so they
        /// must be valid values of that enum.
        /// </summary>
        private List<int> tx0Rows { get; set; }
        private List<int> rx0Rows { get; set; }
        private List<int> rx1Rows { get; set; }
        private List<int> rx2Rows { get; set; }
        private List<int> rx3Rows { get; set; }
        private List<int> rx0RFMContextRows { get; set; }
        private List<int> rx1RFMContextRows { get; set; }
        private List<int> rx2RFMContextRows { get; set; }
        private List<int> rx3RFMContextRows { get; set; }

        /// <summary>
        /// If either workflow flag is true, the CA combo window targets IPQ4019 and shows its RFM
        /// context panel. Otherwise it targets NonIPQ4019 and hides that panel.
        /// </summary>
        public bool IsHEWorkFlow { get; set; }
        public bool IsHI20AndAboveWorkFlow { get; set; }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Read by ApplyTechnologySpecificSettings and by the query handlers at the time they run.
        /// Rows hidden earlier are not shown again when this value changes.
        /// </summary>
        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so it defaults to the enum's zero value and has no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(RadioConfigureUserControl));

        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so it defaults to 0.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(RadioConfigureUserControl));

        public int SubTechnology
        {
            get { return (int)GetValue(SubTechnologyProperty); }
            set { SetValue(SubTechnologyProperty, value); }
        }
        public static readonly DependencyProperty SubTechnologyProperty =
            DependencyProperty.Register("SubTechnology", typeof(int), typeof(RadioConfigureUserControl));

        private List<int> pllidRows { get; set; }

        /// <summary>
        /// Write-only; the value is kept in logMessageDelegate for the CA combo window.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }


        private List<FreqOut> FreqOutPerCarrier { get; set; } 
        private FreqOut FreqOut { get; set; }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Adds one more carrier's property set to the panel.
        /// </summary>
        private void radio_Config_Add_Properties(object sender, RoutedEventArgs e)
        {
            AddRadioConfigProperties();
        }

        /// <summary>
        /// Removes a carrier's property set from the panel.
        /// </summary>
        private void radio_Config_Remove_Properties(object sender, RoutedEventArgs e)
        {
            RemoveRadioConfigProperties();
        }

        /// <summary>
        /// Sends the current configuration by way of SetUpRadioConfigure.
        /// </summary>
        private void radio_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpRadioConfigure();
        }

        /// <summary>
        /// Used for selecting Continuous mode for Tx/Rx. If SINGLE cmb box value is selected, only one frame should return , if CONTINUOUS cmb box value is selected as well as num_bursts entered also
        /// constant frames (1 per message loop) till timeout or MVS Disable command sent
        /// </summary>
        private void continuous_mode_selection_changed(object sender, RoutedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The burst-pattern toggle gets the combo box that changed and the property grid it
            // belongs to.
            ToggleBurstPattern(cb, grdRadioConfigProperties);
        }

        /// <summary>
        /// Toggle expand on Tx0
        /// </summary>
        private void radio_Configure_Tx0_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // The flag is flipped before the call, so the toggle routine receives the new state
            // together with the Tx0 rows and the Tx0 icon.
            this.RadioConfigureExpanderStatus.Tx0Expander = !this.RadioConfigureExpanderStatus.Tx0Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Tx0Expander, this.tx0Rows, imgTx0Expander);                  
        }

        /// <summary>
        /// Toggle expand on Rx0
        /// </summary>
        private void radio_Configure_Rx0_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same flip-then-toggle pattern as Tx0, applied to the Rx0 rows and icon.
            this.RadioConfigureExpanderStatus.Rx0Expander = !this.RadioConfigureExpanderStatus.Rx0Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx0Expander, this.rx0Rows, imgRx0Expander);
        }

        /// <summary>
        /// Toggle expand on Rx1
        /// </summary>
        private void radio_Configure_Rx1_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx1Expander = !this.RadioConfigureExpanderStatus.Rx1Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx1Expander, this.rx1Rows, imgRx1Expander);
        }

        /// <summary>
        /// Toggle expand on Rx2
        /// </summary>
        private void radio_Configure_Rx2_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx2Expander = !this.RadioConfigureExpanderStatus.Rx2Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx2Expander, this.rx2Rows, imgRx2Expander);
        }

        /// <summary>
        /// Toggle expand on Rx3
        /// </summary>
        private void radio_Configure_Rx3_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx3Expander = !this.RadioConfigureExpanderStatus.Rx3Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx3Expander, this.rx3Rows, imgRx3Expander);
        }

        /// <summary>
        /// Toggle expand on Rx0 RfmContext
        /// </summary>
        private void radio_Configure_Rx0RFMContext_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // The RFM context expanders follow the same pattern, each with its own flag, row list
            // and icon.
            this.RadioConfigureExpanderStatus.Rx0RFMContextExpander = !this.RadioConfigureExpanderStatus.Rx0RFMContextExpander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx0RFMContextExpander, this.rx0RFMContextRows, imgRx0RFMContextx1Expander);
        }

        /// <summary>
        /// Toggle expand on Rx1 RfmContext
        /// </summary>
        private void radio_Configure_Rx1RFMContext_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx1RFMContextExpander = !this.RadioConfigureExpanderStatus.Rx1RFMContextExpander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx1RFMContextExpander, this.rx1RFMContextRows, imgRx1RFMContextExpander);
        }

        /// <summary>
        /// Toggle expand on Rx2 RfmContext
        /// </summary>
        private void radio_Configure_Rx2RFMContext_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx2RFMContextExpander = !this.RadioConfigureExpanderStatus.Rx2RFMContextExpander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx2RFMContextExpander, this.rx2RFMContextRows, imgRx2RFMContextExpander);
        }

        /// <summary>
        /// Toggle expand on Rx3 RfmContext
        /// </summary>
        private void radio_Configure_Rx3RFMContext_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RadioConfigureExpanderStatus.Rx3RFMContextExpander = !this.RadioConfigureExpanderStatus.Rx3RFMContextExpander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx3RFMContextExpander, this.rx3RFMContextRows, imgRx3RFMContextExpander);
        }

        #endregion

        #region Construction and Initialization

        public RadioConfigureUserControl()
        {
            InitializeComponent();
            InitializeRadioConfigData();

            // Register to RALNOZA.QRCT.ModuleLib
            Notification.RegisterToReceive(this);
        }

        /// <summary>
        /// Initialize the User Interface for given Technology
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            // Every technology other than LTE loses the Rx/Tx bandwidth rows, the Rx2 and Rx3
            // expanders with all their rows, and RFM context rows 0 and 1.
            if (!Technology.Equals(Constants.Technology.LTE))
            {
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_BANDWIDTH);
                this.HideField(Radio_Config_Xaml_Cmd_Row.TX_BANDWIDTH);
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_2);
                foreach (int index in this.rx2Rows)
                {
                    this.HideField((Radio_Config_Xaml_Cmd_Row)index);
                }
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_3);
                foreach (int index in this.rx3Rows)
                {
                    this.HideField((Radio_Config_Xaml_Cmd_Row)index);
                }
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_RFMContext_0);
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_RFMContext_1);
            }

            // Continuous-mode and burst-count rows stay visible only for GSM and TD_SCDMA. For
            // example, GSM keeps these rows but loses the LTE-only rows from the block above,
            // while LTE keeps its LTE rows but loses these three.
            if (!Technology.Equals(Constants.Technology.GSM) &&
                !Technology.Equals(Constants.Technology.TD_SCDMA))
            {
                this.HideField(Radio_Config_Xaml_Cmd_Row.TX_CONT_MODE);
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_CONT_MODE);
                this.HideField(Radio_Config_Xaml_Cmd_Row.RX_NUM_BURSTS);
            }

            //Initialize the first carrier panel
            AddRadioConfigProperties();
        }


        #endregion

        #region Save/Load
        /// <summary>
        /// Save panel configuration
        /// </summary>
        /// <returns>A PanelCollection that represent the data that was given to this control </returns>
        public PanelCollection SavePanelState()
        {
            // Receives the byte count that the helper computes, passed by ref.
            var num_of_bytes = 0;
            var panels = new PanelCollection();
            var properties_sets = new List<List<PropertySet>>();

            // Fills properties_sets with one PropertySet list per carrier, built from
            // RadioConfigPropertiesPerCarrier.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(properties_sets, RadioConfigPropertiesPerCarrier, ref num_of_bytes);

            for (var index_carrier = 0; index_carrier < properties_sets.Count; ++index_carrier)
            {
                var properties_set_current = properties_sets[index_carrier];               
                // For example, carrier 2 gives a panel named FTM_RF_RADIO_CONFIGURE_2.
                var panel_current = new panel(NAME + index_carrier.ToString());

                for (var index_prop = 0; index_prop < properties_set_current.Count; ++index_prop)
                {
                    // Each property is stored under its PropType's string form as the key, with
                    // its PropValue as a string.
                    panel_current.Add_UIData(properties_set_current[index_prop].PropType.ToString(), properties_set_current[index_prop].PropValue.ToString());
                }
                panels.Add_Panel(panel_current);

            }

            // Second pass over the saved panels, assuming panel i and carrier i line up.
            for (int i = 0; i < RadioConfigPropertiesPerCarrier.Count; i++)
            {
                if (panels.Panel[i].UIData != null)
                {
                    // The overwrite happens only if the helper emitted an entry named "68". Its
                    // value is replaced with EnableXOFreqAdjust converted to boolean and then to
                    // an integer, so true is saved as "1" and false as "0".
                    if (panels.Panel[i].UIData.FirstOrDefault(o => o.name == "68") != null)
                    {
                        panels.Panel[i].UIData.FirstOrDefault(o => o.name == "68").value = Convert.ToInt32(Convert.ToBoolean(RadioConfigPropertiesPerCarrier[i].EnableXOFreqAdjust)).ToString();
                    }
                    // Every panel with UIData gets an extra entry named "0" that holds
                    // SelectCarrier as "1" or "0".
                    panels.Panel[i].Add_UIData("0", Convert.ToInt32(Convert.ToBoolean(RadioConfigPropertiesPerCarrier[i].SelectCarrier)).ToString());
                }
            }

            return panels;
        }

        #endregion


        #region TRM Get TRMPath Info

        /// <summary>
        /// Click Event <see cref="TRMCard.QueryClicked"/>
        /// To upload band info...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTRMQuery_Click(object sender, RoutedEventArgs e)
        {
            // The first click builds the card and seeds its selection with (1, 1). For any
            // technology other than LTE it also hides the DL/UL count and bandwidth controls. This
            // setup runs only once, so a later Technology change does not change what is hidden.
            if(m_trmCard == null)
            {
                m_trmCard = new TRMCard();
                m_trmCard.RadioConfigureUserControl = this;

                m_trmCard.RepopulateDataSelection(1, 1);
                if (!Technology.Equals(Constants.Technology.LTE))
                {
                    m_trmCard.tblDLCount.Visibility = Visibility.Collapsed;
                    m_trmCard.cmbDLCount.Visibility = Visibility.Collapsed;
                    m_trmCard.tblULCount.Visibility = Visibility.Collapsed;
                    m_trmCard.cmbULCount.Visibility = Visibility.Collapsed;
                    m_trmCard.tblBandwidth.Visibility = Visibility.Collapsed;
                }
            }

            // Each click shows the same card instance.
            m_trmCard.Show();
        }

        #endregion

        private void btnCAComboQuery_Click(object sender, RoutedEventArgs e)
        {
            if (m_caComboQuery == null)
            {
                m_caComboQuery = new CAComboQuery();
                m_caComboQuery.RadioConfigureUserControl = this;
                // The delegate is handed over only here, at creation time.
                m_caComboQuery.LogMessageDelegate = logMessageDelegate;
            }

            // Unlike the TRM card's one-time setup, the target and RFM context visibility are set
            // again on every click, so changes to the workflow flags take effect the next time the
            // window opens.
            if (IsHEWorkFlow || IsHI20AndAboveWorkFlow)
            {
                m_caComboQuery.Target = Constants.Targets.IPQ4019;
                m_caComboQuery.spRFMContext.Visibility = Visibility.Visible;
            }
            else
            {
                m_caComboQuery.Target = Constants.Targets.NonIPQ4019;
                m_caComboQuery.spRFMContext.Visibility = Visibility.Collapsed;
            }

            m_caComboQuery.Show();
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // LTE and V2X use the CA combo query, and every other technology uses the TRM query.
            // The sender and event args are passed through unchanged.
            if (Technology == Constants.Technology.LTE || Technology == Constants.Technology.V2X)
            {
                btnCAComboQuery_Click(sender, e);
            }
            else
            {
                btnTRMQuery_Click(sender, e);
            }
        }

        bool notified = false;

        string lastMessage = "";
    }
}
