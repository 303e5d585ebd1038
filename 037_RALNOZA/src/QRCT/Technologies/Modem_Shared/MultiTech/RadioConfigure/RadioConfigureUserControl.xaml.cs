/*
 * Edits a grid of radio configure carriers, one column per carrier, and sends them to the target
 * as packed property type/value pairs. It then shows the returned IF and center frequencies. Each
 * column is built by AddRadioConfigProperties and bound to one RadioConfigProperties model in
 * RadioConfigPropertiesPerCarrier; item i backs grid column i + 1 because the removal loops always
 * leave the grid's first column in place. Columns are filled by hand, from saved panels, from
 * dropped XML, or from RRA and ENDC data. Those two sources arrive through HandleNotification,
 * where a string naming the source must come before the object carrying the data.
 * SetUpRadioConfigure rewrites the models for the request, serializes them by reflection over
 * attribute-tagged properties, restores the Rx fields, calls the target and hands the reply to
 * ParseRadioConfigureOutput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA;
using RALNOZA.QRCT.Technologies.Modem_Shared.ENDC;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.ENDCHelper;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;
using static RALNOZA.QRCT.Technologies.Modem_Shared.Constants.RadioConfigure;
using static RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums;
using Architecture = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.Architecture;
using PropertyTypeAttribute = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.RadioConfigure.PropertyType;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure
{
    /// <summary>
    /// Interaction logic for RadioConfigureUserControl.xaml
    /// </summary>
    public partial class RadioConfigureUserControl : UserControl, INotificiation
    {
        /// <summary>
        /// Const
        /// </summary>
        private const string NAME = "FTM_RF_RADIO_CONFIGURE_";

        // Define the DependencyProperty
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.Common.Technology), typeof(RadioConfigureUserControl),
                new PropertyMetadata(Constants.Common.Technology.NR5G));
        /// <summary>
        /// Wraps the Technology dependency property. SetUpTechMode converts this value into the
        /// technology field of its request. SetUpRadioConfigure does not read it and always sends
        /// the SUB6 value, or the LTE value for drop-all.
        /// </summary>
        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        // Define the DependencyProperty
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(RadioConfigureUserControl), new PropertyMetadata(0));
        /// <summary>
        /// Copied into RadioConfigIn.Subscriber by both SetUpRadioConfigure and SetUpTechMode.
        /// Convert.ToUInt32 throws OverflowException there for a negative value, which the general
        /// catch of those methods logs.
        /// </summary>
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Delegate function to send the message to log window
        /// </summary>
        private Delegate logMessageDelegate;
        /// <summary>
        /// Write-only: callers can hand in a delegate, but it cannot be read back through this
        /// property.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Radio Configure Input
        /// </summary>
        private RadioConfigIn RadioConfigIn
        {
            // Request object shared by every call. SetUpRadioConfigure and SetUpTechMode overwrite
            // its Subscriber, Technology, Properties and NumProps before each CallAPI, and
            // CommandObjectParser turns it into the sorted argument list. Version is assigned only
            // on the non drop-all path of SetUpRadioConfigure; every other request sends whatever
            // Version the object already holds.
            get;
            set;
        }

        /// <summary>
        /// Radio Configure Output
        /// </summary>
        private RadioConfigOut RadioConfigOut
        {
            // Response object passed to CallAPI and read afterwards. Its error code fields feed
            // the two error TextBlocks bound in InitializeRadioConfigData, and
            // ParseRadioConfigureOutput reads its Properties list as alternating type and value
            // entries.
            get;
            set;
        }

        /// <summary>
        /// List of RadioConfigProperties per carrier
        /// </summary>
        List<RadioConfigProperties> RadioConfigPropertiesPerCarrier
        {
            // One model per carrier column, in column order, so item i backs grid column i + 1.
            // That is why the handlers subtract one from Grid.GetColumn or from a button Tag.
            // AddRadioConfigProperties appends a model together with a column, and
            // RemoveRadioConfigProperties drops the last of each, which keeps the two in step.
            get;
            set;
        }

        /// <summary>
        /// List of property sets per carrier
        /// </summary>
        private List<PropertySet> RadioConfigPropertySets;

        /// <summary>
        /// All expandable tx/rx rows
        /// </summary>
        private List<int> radioConfigRxTxRows;

        /// <summary>
        /// Radio Config expander status for row hide/unhide per tx/rx
        /// </summary>
        RadioConfigureExpanderStatus RadioConfigureExpanderStatus
        {
            // One open/closed flag per Tx and Rx chain group. Each expander click flips its flag
            // and passes the new value to ToggleExpandRadioConfigureTxRx, so the flag decides
            // whether the click expands or collapses.
            get;
            set;
        }

        /// <summary>
        /// Grid rows of the first Tx chain's detail block, filled in InitializeRadioConfigData. The
        /// order matters: ToggleExpandRadioConfigureTxRx and EnableNBLaneRows treat the last two
        /// entries, NB_ID then LANE_ID, as the NB and lane rows.
        /// </summary>
        List<int> tx0Rows 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Same layout as tx0Rows for the second Tx chain, also ending with its NB and lane rows.
        /// </summary>
        List<int> tx1Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Same layout for the first Rx chain; the drop and RRA handlers expand this group before
        /// writing the Rx0 device and paths.
        /// </summary>
        List<int> rx0Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Same layout for the second Rx chain; dropped PathInfo2 data writes its DRx path into
        /// these rows.
        /// </summary>
        List<int> rx1Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Same layout for the third Rx chain, expanded when an RRA entry carries a chain 2 Rx
        /// device.
        /// </summary>
        List<int> rx2Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Same layout for the fourth Rx chain. Its NB and lane rows end radioConfigRxTxRows, the
        /// combined list used for the first collapse.
        /// </summary>
        List<int> rx3Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Rows disabled by CmbTechnology_SelectionChanged when a column's technology is set to
        /// LTE; that handler also clears the SUBTECH combo. CmbSubTech_SelectionChanged enables
        /// them again when SUB6 is chosen. The list holds the second Tx chain's expander and detail
        /// rows, the offset, continuous mode, subframe, subcarrier spacing, frequency adjust and
        /// beam rows of both directions, and the SUBTECH row itself.
        /// </summary>
        List<int> LTETechnologyDependentRows = new List<int>(){
            (int)XamlCmdRow.TX_OFFSET_PRB,
            (int)XamlCmdRow.RX_OFFSET_PRB,
            (int)XamlCmdRow.TX_CONT_MODE,
            (int)XamlCmdRow.RX_CONT_MODE,
            (int)XamlCmdRow.TX_SUBFRAME_CFG,
            (int)XamlCmdRow.RX_SUBFRAME_CFG,
            (int)XamlCmdRow.TX_SUB_CARRIER_SPACING,
            (int)XamlCmdRow.RX_SUB_CARRIER_SPACING,
            (int)XamlCmdRow.TX_EXPANDER_1,
            (int)XamlCmdRow.TX_RFM_DEVICE_1,
            (int)XamlCmdRow.TX_SIGNAL_PATH_1,
            (int)XamlCmdRow.TX_ANTENNA_PATH_1,
            (int)XamlCmdRow.TX_ANTENNA_NUMBER_1,
            (int)XamlCmdRow.TX_PLL_ID_1,
            (int)XamlCmdRow.TX_FREQ_ADJUST_HZ,
            (int)XamlCmdRow.RX_FREQ_ADJUST_HZ,
            (int)XamlCmdRow.TX_BEAM_ID,
            (int)XamlCmdRow.RX_BEAM_ID,
            (int)XamlCmdRow.SUBTECH
        };

        /// <summary>
        /// Signal path, antenna path, PLL, lane and NB rows of every chain. Choosing the MMW
        /// sub-technology empties and disables these rows; choosing SUB6 enables them again. Every
        /// entry must be a TextBox, because CmbSubTech_SelectionChanged casts each control to
        /// TextBox before clearing its text.
        /// </summary>
        List<int> MMWTechnologyDependentRows = new List<int>() {
            (int)XamlCmdRow.TX_SIGNAL_PATH_0,
            (int)XamlCmdRow.TX_SIGNAL_PATH_1,
            (int)XamlCmdRow.TX_ANTENNA_PATH_0,
            (int)XamlCmdRow.TX_ANTENNA_PATH_1,
            (int)XamlCmdRow.TX_PLL_ID_0,
            (int)XamlCmdRow.TX_PLL_ID_1,
            (int)XamlCmdRow.TX_LANE_ID_0,
            (int)XamlCmdRow.TX_LANE_ID_1,
            (int)XamlCmdRow.TX_NB_ID_0,
            (int)XamlCmdRow.TX_NB_ID_1,
            (int)XamlCmdRow.RX_SIGNAL_PATH_0,
            (int)XamlCmdRow.RX_SIGNAL_PATH_1,
            (int)XamlCmdRow.RX_SIGNAL_PATH_2,
            (int)XamlCmdRow.RX_SIGNAL_PATH_3,
            (int)XamlCmdRow.RX_ANTENNA_PATH_0,
            (int)XamlCmdRow.RX_ANTENNA_PATH_1,
            (int)XamlCmdRow.RX_ANTENNA_PATH_2,
            (int)XamlCmdRow.RX_ANTENNA_PATH_3,
            (int)XamlCmdRow.RX_PLL_ID_0,
            (int)XamlCmdRow.RX_PLL_ID_1,
            (int)XamlCmdRow.RX_PLL_ID_2,
            (int)XamlCmdRow.RX_PLL_ID_3,
            (int)XamlCmdRow.RX_NB_ID_0,
            (int)XamlCmdRow.RX_NB_ID_1,
            (int)XamlCmdRow.RX_NB_ID_2,
            (int)XamlCmdRow.RX_NB_ID_3,
            (int)XamlCmdRow.RX_LANE_ID_0,
            (int)XamlCmdRow.RX_LANE_ID_1,
            (int)XamlCmdRow.RX_LANE_ID_2,
            (int)XamlCmdRow.RX_LANE_ID_3
        };

        /// <summary>
        /// Clear buttons indexed by grid column, so slot 0 is never filled. With 11 slots the
        /// column index must stay at or below 10; 11 is also the value passed to
        /// ToggleAddRemoveButton and the count of panels LoadPanelState looks for.
        /// </summary>
        private Button[] btnClearTxInputs = new Button[11];
        /// <summary>
        /// Rx counterpart of btnClearTxInputs, filled at the CLEAR_RX_INPUT_BTN row of each new
        /// column.
        /// </summary>
        private Button[] btnClearRxInputs = new Button[11];

        /// <summary>
        /// Set by the string HandleNotification overload and read by the object overload. It marks
        /// the next object message as an ENDC XML string, and it is reset only after that string
        /// has been parsed and applied.
        /// </summary>
        private bool isNotifiedFromENDCHelper = false;
        /// <summary>
        /// Marks the next object message as a List&lt;RRAProperties&gt;; reset right after
        /// PopulateRadioConfigProperties has run.
        /// </summary>
        private bool isNotifiedFromMultiTechPanel = false;

        /// <summary>
        /// Created on the first click of the ENDC helper button and reused afterwards, so one
        /// dialog instance serves this control for its whole lifetime.
        /// </summary>
        private InterTech.ENDCHelper.ENDCHelperDlg endcHelperDlg = null;

        /// <summary>
        /// Set by UpdateArchitecture and starting as CV2. ToggleExpandRadioConfigureTxRx shows the
        /// NB and lane rows of an expanded group only when this is HI20ABOVE. Under CV2 the
        /// subcarrier spacing rows are also hidden.
        /// </summary>
        private Architecture CurrentArchitecture = Architecture.CV2;

        public bool IsHEWorkFlow { get; set; }

        // Define the DependencyProperty
        public static readonly DependencyProperty SubTechnologyProperty =
            DependencyProperty.Register("SubTechnology", typeof(int), typeof(RadioConfigureUserControl), new PropertyMetadata(0));
        public int SubTechnology
        {
            get { return (int)GetValue(SubTechnologyProperty); }
            set { SetValue(SubTechnologyProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the RadioConfigureUserControl class.
        /// </summary>
        public RadioConfigureUserControl()
        {
            // InitializeComponent has to run first because InitializeRadioConfigData binds and
            // resizes named XAML elements, such as grdRadioConfigProperties and the two error
            // TextBlocks.
            InitializeComponent();
            // Builds the models and row lists and collapses the chain rows but adds no carrier
            // column. Columns appear through the add button, LoadPanelState, drops or
            // notifications.
            InitializeRadioConfigData();
        }

        private void radio_Config_Add_Properties(object sender, RoutedEventArgs e)
        {
            // AddRadioConfigProperties re-evaluates the add and remove buttons through
            // ToggleAddRemoveButton after it has appended the column.
            AddRadioConfigProperties();
        }

        private void radio_Config_Remove_Properties(object sender, RoutedEventArgs e)
        {
            // RemoveRadioConfigProperties expects at least one carrier column. With none left,
            // RemoveAt(-1) on the empty model list throws ArgumentOutOfRangeException.
            RemoveRadioConfigProperties();
        }

        private void radio_Configure_Click(object sender, RoutedEventArgs e)
        {
            // Runs the whole build, send and parse cycle. Exceptions are caught and logged inside
            // SetUpRadioConfigure rather than passed to this handler.
            SetUpRadioConfigure();
        }

        private void radio_Configure_Tx0_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // The flag is flipped first and the new value passed on, so successive clicks
            // alternate between expand and collapse. Other methods force an expand by setting the
            // flag to false and calling this handler with null arguments; the handler never reads
            // sender or e.
            this.RadioConfigureExpanderStatus.Tx0Expander = !this.RadioConfigureExpanderStatus.Tx0Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Tx0Expander, tx0Rows, imgTx0Expander);
        }

        private void radio_Configure_Tx1_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same flip-then-apply pattern for the second Tx chain. PopulateRadioConfigProperties
            // uses it to open this group when a chain 1 Tx device arrives.
            this.RadioConfigureExpanderStatus.Tx1Expander = !this.RadioConfigureExpanderStatus.Tx1Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Tx1Expander, tx1Rows, imgTx1Expander);
        }

        private void radio_Configure_Rx0_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same pattern for the first Rx chain, forced open by the PathInfo2 drop and by RRA
            // chain 0 Rx devices.
            this.RadioConfigureExpanderStatus.Rx0Expander = !this.RadioConfigureExpanderStatus.Rx0Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx0Expander, rx0Rows, imgRx0Expander);
        }

        private void radio_Configure_Rx1_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same pattern for the second Rx chain, forced open before DRx paths or chain 1 Rx
            // devices are written.
            this.RadioConfigureExpanderStatus.Rx1Expander = !this.RadioConfigureExpanderStatus.Rx1Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx1Expander, rx1Rows, imgRx1Expander);
        }

        private void radio_Configure_Rx2_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same pattern for the third Rx chain, opened by RRA entries for Rx chain 2.
            this.RadioConfigureExpanderStatus.Rx2Expander = !this.RadioConfigureExpanderStatus.Rx2Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx2Expander, rx2Rows, imgRx2Expander);
        }

        private void radio_Configure_Rx3_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Same pattern for the fourth Rx chain, opened by RRA entries for Rx chain 3.
            this.RadioConfigureExpanderStatus.Rx3Expander = !this.RadioConfigureExpanderStatus.Rx3Expander;
            ToggleExpandRadioConfigureTxRx(this.RadioConfigureExpanderStatus.Rx3Expander, rx3Rows, imgRx3Expander);
        }

        /// <summary>
        /// Collect UI values
        /// </summary>
        /// <returns></returns>
        public PanelCollection SavePanelState()
        {
            // Builds one panel per carrier, named NAME plus the carrier's list index; the third
            // carrier, for example, becomes FTM_RF_RADIO_CONFIGURE_2. Each entry's key is a grid
            // row number and its value is the integer taken from the bound property, the same
            // format LoadPanelState parses back.
            PanelCollection Pc = new PanelCollection();
            // Required by the PrepareUiValueList signature; each panel is built from its own list,
            // so this count is not needed here.
            int numProps = 0;
            List<List<PropertySet>> propertySetLists = new List<List<PropertySet>>();
            // Throws if any non-empty property fails Convert.ToInt64. ParseUiValuesPerCarrier
            // shows a message box before rethrowing, and this method does not catch the exception.
            PrepareUiValueList(propertySetLists, RadioConfigPropertiesPerCarrier, ref numProps);
            for (int k = 0; k < propertySetLists.Count; k++)
            {
                List<PropertySet> propertySetList = propertySetLists[k];
                // k is the carrier's position in the list, so LoadPanelState can rebuild the
                // columns in the same order by counting up from 0.
                panel panel_ = new panel(NAME + k.ToString());
                for (int i = 0; i < propertySetList.Count; i++)
                {
                    // Null and empty properties never reach this list, so only populated fields
                    // are saved. On load, a field without a saved entry keeps whatever its new
                    // column's control holds.
                    panel_.Add_UIData(propertySetList[i].PropType.ToString(), propertySetList[i].PropValue.ToString());
                }
                Pc.Add_Panel(panel_);
            }
            return Pc;
        }

        /// <summary>
        /// Update UI values from loading panels
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public bool LoadPanelState(PanelCollection pc)
        {
            // The presence of panel 0 is taken as a complete saved layout, so every carrier column
            // is removed first. Without panel 0, the loaded carriers are appended after the
            // columns that already exist.
            if (pc.GetPanel("FTM_RF_RADIO_CONFIGURE_0") != null)
            {
                // Count > 1 keeps the grid's first column; each pass removes one carrier column
                // together with its model.
                while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRadioConfigProperties();
                }
            }

            // Carrier panels 0 to 10 are looked up by name. Column carrierIndex + 1, used below,
            // is the column just added only when the grid was cleared above and the panels run
            // from 0 without gaps.
            for (int carrierIndex = 0; carrierIndex < 11; carrierIndex++)
            {
                panel panel_ = pc.GetPanel(NAME + carrierIndex.ToString());
                if (panel_ != null)
                {
                    // A fresh column with default controls is added before any saved value is
                    // applied. Its model becomes the last item of RadioConfigPropertiesPerCarrier,
                    // which the SUBTECH and bandwidth cases read.
                    AddRadioConfigProperties();
                    if (panel_.UIData != null)
                    {
                        // Only a starting value; each iteration replaces it with the control found
                        // at the saved row.
                        UIElement uiElement = new UIElement();
                        int Index = 0;

                        for (int i = 0; i < panel_.UIData.Length; i++)
                        {
                            // Keys that are not integers are skipped; the others are the grid row
                            // numbers written by SavePanelState.
                            if (!(int.TryParse(panel_.UIData[i].name, out Index)))
                            {
                                continue;
                            }

                            // Fetches the control at row Index in this carrier's column. Each case
                            // casts it to the control type that AddRadioConfigProperties placed at
                            // that row.
                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, Index, carrierIndex + 1);

                            switch ((XamlCmdRow)(Index))
                            {
                                // Text rows: the saved integer is written straight into the
                                // TextBox, and the TextBox's binding carries it on to the model.
                                case XamlCmdRow.TX_CARRIER:
                                case XamlCmdRow.TX_RFM_DEVICE_0:
                                case XamlCmdRow.TX_SIGNAL_PATH_0:
                                case XamlCmdRow.TX_ANTENNA_PATH_0:
                                case XamlCmdRow.TX_PLL_ID_0:
                                case XamlCmdRow.TX_RFM_DEVICE_1:
                                case XamlCmdRow.TX_SIGNAL_PATH_1:
                                case XamlCmdRow.TX_ANTENNA_PATH_1:
                                case XamlCmdRow.TX_PLL_ID_1:
                                case XamlCmdRow.TX_CHANNEL:
                                case XamlCmdRow.TX_FREQ_ADJUST_HZ:
                                case XamlCmdRow.TX_OFFSET_PRB:
                                case XamlCmdRow.TX_BEAM_ID:
                                case XamlCmdRow.RX_CARRIER:
                                case XamlCmdRow.RX_RFM_DEVICE_0:
                                case XamlCmdRow.RX_SIGNAL_PATH_0:
                                case XamlCmdRow.RX_ANTENNA_PATH_0:
                                case XamlCmdRow.RX_PLL_ID_0:
                                case XamlCmdRow.RX_RFM_DEVICE_1:
                                case XamlCmdRow.RX_SIGNAL_PATH_1:
                                case XamlCmdRow.RX_ANTENNA_PATH_1:
                                case XamlCmdRow.RX_PLL_ID_1:
                                case XamlCmdRow.RX_RFM_DEVICE_2:
                                case XamlCmdRow.RX_SIGNAL_PATH_2:
                                case XamlCmdRow.RX_ANTENNA_PATH_2:
                                case XamlCmdRow.RX_PLL_ID_2:
                                case XamlCmdRow.RX_RFM_DEVICE_3:
                                case XamlCmdRow.RX_SIGNAL_PATH_3:
                                case XamlCmdRow.RX_ANTENNA_PATH_3:
                                case XamlCmdRow.RX_PLL_ID_3:
                                case XamlCmdRow.RX_CHANNEL:
                                case XamlCmdRow.RX_FREQ_ADJUST_HZ:
                                case XamlCmdRow.RX_OFFSET_PRB:
                                case XamlCmdRow.RX_BEAM_ID:
                                    string UIvalue = null;
                                    // An empty saved value leaves UIvalue null, so the TextBox
                                    // keeps its current content.
                                    if (panel_.GetValue(Index.ToString()).Length > 0)
                                    {
                                        UIvalue = panel_.GetValue(Index.ToString());
                                    }
                                    if (!string.IsNullOrEmpty(UIvalue))
                                    {
                                        TextBox textBox = (TextBox)uiElement;
                                        textBox.Text = UIvalue;
                                        textBox.Focus();
                                    }
                                    break;
                                // Continuous mode and subframe rows pass the saved number to the
                                // integer overload of SetComboBoxValue. The bandwidth case feeds
                                // that same overload with an enum position.
                                case XamlCmdRow.TX_CONT_MODE:
                                case XamlCmdRow.TX_SUBFRAME_CFG:
                                case XamlCmdRow.RX_CONT_MODE:
                                case XamlCmdRow.RX_SUBFRAME_CFG:
                                    string SubframeSymbolConfig = panel_.GetValue(Index.ToString());
                                    if (SubframeSymbolConfig.Length > 0)
                                        ControlUtils.SetComboBoxValue((ComboBox)uiElement, Convert.ToInt32(SubframeSymbolConfig));
                                    break;
                                // Setting SelectedValue raises CmbTechnology_SelectionChanged when
                                // the selection changes. That handler stores the technology on the
                                // newest model and refills its band and bandwidth lists; the
                                // SUBTECH and BANDWIDTH cases below read that stored technology.
                                case XamlCmdRow.TECHNOLOGY:
                                    string ComboBoxText = panel_.GetValue(Index.ToString());
                                    if (ComboBoxText.Length > 0)
                                        ((ComboBox)uiElement).SelectedValue = ComboBoxText;
                                    break;
                                // Band view models receive items only through SetBandEnum, which
                                // runs from the technology and sub-technology handlers. A saved
                                // band can therefore be selected only after one of those handlers
                                // has run for this column.
                                case XamlCmdRow.TX_BAND:
                                case XamlCmdRow.RX_BAND:
                                    string bandValue = panel_.GetValue(Index.ToString());
                                    ComboBox cb = (ComboBox)uiElement;
                                    if (bandValue.Length > 0)
                                    {
                                        ((ComboBox)uiElement).SelectedValue = bandValue;
                                    }
                                    break;
                                case XamlCmdRow.SUBTECH:
                                    // Sub-technology is restored only for carriers whose stored
                                    // Technology is not LTE; for LTE the saved entry is ignored,
                                    // in line with the SUBTECH combo being cleared and disabled.
                                    if (Convert.ToInt32(RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count - 1].Technology) != (int)Constants.Enums.Technology.LTE)
                                    {
                                        string ComboBoxSubtechText = panel_.GetValue(Index.ToString());
                                        ComboBox cb_subtech = (ComboBox)uiElement;
                                        if (ComboBoxSubtechText.Length > 0)
                                        {
                                            ((ComboBox)uiElement).SelectedValue = ComboBoxSubtechText;
                                        }
                                        // Written to the model as well, so SubTech keeps the saved
                                        // text even when that text is empty and selects nothing.
                                        RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count - 1].SubTech = ComboBoxSubtechText;
                                    }
                                    break;
                                case XamlCmdRow.TX_BANDWIDTH:
                                case XamlCmdRow.RX_BANDWIDTH:
                                    string bandwidth = panel_.GetValue(Index.ToString());
                                    ComboBox CB_bw = (ComboBox)uiElement;
                                    if (bandwidth.Length > 0)
                                    {
                                        // SUB6 carriers store the bandwidth as an NR5G
                                        // BandwidthKhz value. Enum.Parse maps the saved text to
                                        // that member, and its position in Enum.GetValues becomes
                                        // the combo index; if the text names the third member,
                                        // index 2 is selected. Every other technology uses the
                                        // saved number directly as the index.
                                        if (RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count - 1].Technology == ((int)Constants.Enums.Technology.SUB6).ToString())
                                        {
                                            // Enum.Parse accepts a member name or any numeric
                                            // string. A number with no matching member still
                                            // parses, but Array.IndexOf then returns -1.
                                            Constants.NR5G.BandwidthKhz bw = (Constants.NR5G.BandwidthKhz)Enum.Parse(typeof(Constants.NR5G.BandwidthKhz), bandwidth);
                                            int bwIndex = Array.IndexOf(Enum.GetValues(bw.GetType()), bw);
                                            ControlUtils.SetComboBoxValue(CB_bw, bwIndex);
                                        }
                                        else
                                        {
                                            ControlUtils.SetComboBoxValue(CB_bw, Convert.ToInt32(bandwidth));
                                        }
                                    }
                                    break;
                                case XamlCmdRow.TX_SUB_CARRIER_SPACING:
                                case XamlCmdRow.RX_SUB_CARRIER_SPACING:
                                    // Subcarrier spacing uses the same value-to-position mapping
                                    // as the SUB6 bandwidth, for every technology.
                                    string SubCarrierSpacingKhz = panel_.GetValue(Index.ToString());
                                    ComboBox subCarrierBox = (ComboBox)uiElement;
                                    if (SubCarrierSpacingKhz.Length > 0)
                                    {
                                        Constants.SubCarrierSpacingKhz subcarrier = (Constants.SubCarrierSpacingKhz)Enum.Parse(typeof(Constants.SubCarrierSpacingKhz), SubCarrierSpacingKhz);
                                        int subCarrierIndex = Array.IndexOf(Enum.GetValues(subcarrier.GetType()), subcarrier);
                                        ControlUtils.SetComboBoxValue(subCarrierBox, Convert.ToInt32(subCarrierIndex));
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // Once every panel is applied, each carrier's shared SubTech is copied onto its Rx0
            // and Tx0 sub-technology when that chain's device text is non-null.
            // SetUpRadioConfigure repeats the same step before sending.
            foreach (RadioConfigProperties carrierProperties in RadioConfigPropertiesPerCarrier)
            {
                if (carrierProperties.SubTech != null)
                {
                    if (carrierProperties.Rx0RfmDevice != null)
                    {
                        carrierProperties.Rx0SubTech = carrierProperties.SubTech;
                    }
                    if (carrierProperties.Tx0RfmDevice != null)
                    {
                        carrierProperties.Tx0SubTech = carrierProperties.SubTech;
                    }
                }
            }

            // Returns true whenever it gets here; bad saved data shows up instead as exceptions
            // from the casts and conversions above.
            return true;
        }

        /// <summary>
        /// Add one column with radio configure properties
        /// </summary>
        public void AddRadioConfigProperties()
        {
            // The six antenna numbers start as the text '---'. GetRadioConfigPropertyValue leaves
            // antenna numbers out of both the request and the saved panels, so this text is only
            // ever displayed.
            RadioConfigProperties radioConfigProperties = new RadioConfigProperties()
            {
                Tx0AntennaNumber = "---",
                Tx1AntennaNumber = "---",
                Rx0AntennaNumber = "---",
                Rx1AntennaNumber = "---",
                Rx2AntennaNumber = "---",
                Rx3AntennaNumber = "---"
            };

            // ParseRadioConfigureOutput calls ClearMeasVal on every model as well. Its LTE branch
            // expects OutRxCenterMhz to read '---' until the first center frequency arrives.
            radioConfigProperties.ClearMeasVal();

            // Auto width lets each carrier column size itself to its widest control.
            grdRadioConfigProperties.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = GridLength.Auto
            });
            // The new column is always the last one, so its index is one more than the list index
            // the model will get when it is appended below.
            int columnIndex = grdRadioConfigProperties.ColumnDefinitions.Count - 1;
            ControlFactory.AddControlInGrid(
ControlFactory.GetQTextBlock("Group",
ControlFactory.ControlColor.Light,
null
), grdRadioConfigProperties, 0, columnIndex);

            // Values that need to be populated from UI into the radioConfigProperties
            for (int rowIndex = 1; rowIndex < 79; rowIndex++)
            {
                // Each grid row number is cast to XamlCmdRow to choose the control for that row.
                // Rows 1 to 78 are visited, and a row without a case gets no control in this
                // column, so GetControlFromGrid callers must ask only for rows handled here.
                switch ((XamlCmdRow)rowIndex)
                {
                    case XamlCmdRow.ENABLE:
                        // The enable checkbox binds SelectCarrier. ParsePropertiesPerCarrier skips
                        // a carrier whose flag converts to false, and GetNextActiveCarrierIndex
                        // searches on the same flag.
                        Binding bindingRowSelected = new Binding("SelectCarrier") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(
ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light,
true,
bindingRowSelected,
VerticalAlignment.Center,
HorizontalAlignment.Center), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TECHNOLOGY:
                        // The technology combo lists Constants.Enums.Technology. Its handler
                        // treats index 0 as LTE and any other index as SUB6, and the ordinal of
                        // that choice becomes the model's Technology.
                        QComboBoxViewModel qComboBoxTechViewModel = new QComboBoxViewModel();
                        qComboBoxTechViewModel.SetComboBoxDataContext<Constants.Enums.Technology>();
                        ComboBox CmbTechTemplate = ControlFactory.GetQComboBox(qComboBoxTechViewModel);
                        CmbTechTemplate.SelectionChanged += CmbTechnology_SelectionChanged;
                        ControlFactory.AddControlInGrid(CmbTechTemplate, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.SUBTECH:
                        // The sub-technology combo has no view model on the carrier model. Its
                        // handler stores the selected index as text in SubTech, and SetBandEnum
                        // then picks the band list from it.
                        QComboBoxViewModel qComboBoxSubTechViewModel = new QComboBoxViewModel();
                        qComboBoxSubTechViewModel.SetComboBoxDataContext<SubTech>();
                        ComboBox subtech = ControlFactory.GetQComboBox(qComboBoxSubTechViewModel);
                        subtech.SelectionChanged += CmbSubTech_SelectionChanged;
                        ControlFactory.AddControlInGrid(subtech, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_CARRIER:
                        // Bindings without an explicit Mode use the target property's default; for
                        // TextBox.Text that is two-way, so typed text flows back to the model that
                        // the request serializer reads.
                        Binding bindingTx0Carrier = new Binding("Tx0Carrier") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0Carrier), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_EXPANDER_0:
                        // Expander cells are empty StackPanels that react to PreviewMouseDown by
                        // toggling their chain's detail rows; they hold no data.
                        StackPanel tx0Expander = new StackPanel();
                        tx0Expander.PreviewMouseDown += radio_Configure_Tx0_Expand_Click;
                        tx0Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(tx0Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_RFM_DEVICE_0:
                        Binding bindingTx0RfmDevice = new Binding("Tx0RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_SIGNAL_PATH_0:
                        Binding bindingTx0SigPath = new Binding("Tx0SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_ANTENNA_PATH_0:
                        Binding bindingTx0AntennaPath = new Binding("Tx0AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_ANTENNA_NUMBER_0:
                        Binding bindingTx0AntennaNumber = new Binding("Tx0AntennaNumber") { Source = radioConfigProperties };
                        // Antenna numbers are TextBlocks, so they are display-only here and have
                        // to be filled with SetTextBlock rather than SetTextBox.
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingTx0AntennaNumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_PLL_ID_0:
                        // PLL IDs set Mode to TwoWay explicitly, while the other TextBoxes rely on
                        // the default. Either way, typed text updates the model.
                        Binding bindingTx0PLLID = new Binding("Tx0PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_NB_ID_0:
                        Binding bindingTx0NBID = new Binding("Tx0NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_LANE_ID_0:
                        Binding bindingTx0LaneID = new Binding("Tx0LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0LaneID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_EXPANDER_1:
                        StackPanel tx1Expander = new StackPanel();
                        tx1Expander.PreviewMouseDown += radio_Configure_Tx1_Expand_Click;
                        tx1Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(tx1Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_RFM_DEVICE_1:
                        Binding bindingTx1RfmDevice = new Binding("Tx1RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_SIGNAL_PATH_1:
                        Binding bindingTx1SigPath = new Binding("Tx1SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_ANTENNA_PATH_1:
                        Binding bindingTx1AntennaPath = new Binding("Tx1AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_ANTENNA_NUMBER_1:
                        Binding bindingTx1Antennanumber = new Binding("Tx1AntennaNumber") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingTx1Antennanumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_PLL_ID_1:
                        Binding bindingTx1PLLID = new Binding("Tx1PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_NB_ID_1:
                        Binding bindingTx1NBID = new Binding("Tx1NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_LANE_ID_1:
                        Binding bindingTx1LaneID = new Binding("Tx1LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx1LaneID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_BAND:
                        // Band combos get an empty view model here. SetBandEnum fills it with the
                        // LTE, SUB6 or MMW band list when the technology or sub-technology
                        // changes. Storing the view model on the carrier model lets the serializer
                        // and PopulateRadioConfigProperties reach its ValueSelected.
                        radioConfigProperties.Tx0Band = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Tx0Band), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_CHANNEL:
                        Binding bindingTx0Channel = new Binding("Tx0Channel") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0Channel), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_FREQ_ADJUST_HZ:
                        Binding bindingTxFreqAdjHz = new Binding("TxFreqAdjHz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTxFreqAdjHz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_BANDWIDTH:
                        // Bandwidth combos stay empty in the same way until SetBandwidthEnum picks
                        // the LTE or NR5G list.
                        radioConfigProperties.Tx0Bandwidth = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Tx0Bandwidth), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_OFFSET_PRB:
                        Binding bindingTx0OffsetPrb = new Binding("Tx0OffsetPrb") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0OffsetPrb), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_CONT_MODE:
                        // Continuous mode, subframe and subcarrier spacing lists do not depend on
                        // the technology, so their enums are bound as soon as the combos are
                        // created.
                        radioConfigProperties.Tx0ContinuousMode = new QComboBoxViewModel();
                        radioConfigProperties.Tx0ContinuousMode.SetComboBoxDataContext<ContinuousMode>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Tx0ContinuousMode), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_BEAM_ID:
                        Binding bindingTx0BeamId = new Binding("Tx0BeamId") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingTx0BeamId), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_SUBFRAME_CFG:
                        radioConfigProperties.Tx0SubFrameCfg = new QComboBoxViewModel();
                        radioConfigProperties.Tx0SubFrameCfg.SetComboBoxDataContext<SubframeSymbolConfig>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Tx0SubFrameCfg), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.TX_SUB_CARRIER_SPACING:
                        radioConfigProperties.Tx0SubCarrierSpacing = new QComboBoxViewModel();
                        radioConfigProperties.Tx0SubCarrierSpacing.SetComboBoxDataContext<Constants.SubCarrierSpacingKhz>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Tx0SubCarrierSpacing), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.CLEAR_TX_INPUT_BTN:
                        // The Tag holds the grid column. ClearTxInputs_Click uses it to find the
                        // controls and, minus one, to reach the model.
                        btnClearTxInputs[columnIndex] = ControlFactory.GetQButton(
                            "Clear Tx Inputs", ControlFactory.ControlColor.Light);
                        btnClearTxInputs[columnIndex].Tag = columnIndex;
                        btnClearTxInputs[columnIndex].Click += ClearTxInputs_Click;
                        ControlFactory.AddControlInGrid(btnClearTxInputs[columnIndex], grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_CARRIER:
                        Binding bindingRx0Carrier = new Binding("Rx0Carrier") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0Carrier), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_EXPANDER_0:
                        StackPanel rx0Expander = new StackPanel();
                        rx0Expander.PreviewMouseDown += radio_Configure_Rx0_Expand_Click;
                        rx0Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx0Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_RFM_DEVICE_0:
                        Binding bindingRx0RfmDevice = new Binding("Rx0RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SIGNAL_PATH_0:
                        Binding bindingRx0SigPath = new Binding("Rx0SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_PATH_0:
                        Binding bindingRx0AntennaPath = new Binding("Rx0AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_NUMBER_0:
                        Binding bindingRx0AntennaNumber = new Binding("Rx0AntennaNumber") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingRx0AntennaNumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_PLL_ID_0:
                        Binding bindingRx0PLLID = new Binding("Rx0PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_NB_ID_0:
                        Binding bindingRx0NBID = new Binding("Rx0NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_LANE_ID_0:
                        Binding bindingRx0LaneID = new Binding("Rx0LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0LaneID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_EXPANDER_1:
                        StackPanel rx1Expander = new StackPanel();
                        rx1Expander.PreviewMouseDown += radio_Configure_Rx1_Expand_Click;
                        rx1Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx1Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_RFM_DEVICE_1:
                        Binding bindingRx1RfmDevice = new Binding("Rx1RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SIGNAL_PATH_1:
                        Binding bindingRx1SigPath = new Binding("Rx1SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_PATH_1:
                        Binding bindingRx1AntennaPath = new Binding("Rx1AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_NUMBER_1:
                        Binding bindingRx1Antennanumber = new Binding("Rx1AntennaNumber") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingRx1Antennanumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_PLL_ID_1:
                        Binding bindingRx1PLLID = new Binding("Rx1PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_NB_ID_1:
                        Binding bindingRx1NBID = new Binding("Rx1NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_LANE_ID_1:
                        Binding bindingRx1LaneID = new Binding("Rx1LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx1LaneID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_EXPANDER_2:
                        StackPanel rx2Expander = new StackPanel();
                        rx2Expander.PreviewMouseDown += radio_Configure_Rx2_Expand_Click;
                        rx2Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx2Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_RFM_DEVICE_2:
                        Binding bindingRx2RfmDevice = new Binding("Rx2RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SIGNAL_PATH_2:
                        Binding bindingRx2SigPath = new Binding("Rx2SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_PATH_2:
                        Binding bindingRx2AntennaPath = new Binding("Rx2AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_NUMBER_2:
                        Binding bindingRx2Antennanumber = new Binding("Rx2AntennaNumber") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingRx2Antennanumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_PLL_ID_2:
                        Binding bindingRx2PLLID = new Binding("Rx2PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_NB_ID_2:
                        Binding bindingRx2NBID = new Binding("Rx2NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_LANE_ID_2:
                        Binding bindingRx2laneid = new Binding("Rx2LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx2laneid), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_EXPANDER_3:
                        StackPanel rx3Expander = new StackPanel();
                        rx3Expander.PreviewMouseDown += radio_Configure_Rx3_Expand_Click;
                        rx3Expander.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx3Expander, grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_RFM_DEVICE_3:
                        Binding bindingRx3RfmDevice = new Binding("Rx3RfmDevice") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3RfmDevice), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SIGNAL_PATH_3:
                        Binding bindingRx3SigPath = new Binding("Rx3SigPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3SigPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_PATH_3:
                        Binding bindingRx3AntennaPath = new Binding("Rx3AntennaPath") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3AntennaPath), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_ANTENNA_NUMBER_3:
                        Binding bindingRx3Antennanumber = new Binding("Rx3AntennaNumber") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingRx3Antennanumber), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_PLL_ID_3:
                        Binding bindingRx3PLLID = new Binding("Rx3PLLID") { Source = radioConfigProperties, Mode = BindingMode.TwoWay };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3PLLID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_NB_ID_3:
                        Binding bindingRx3NBID = new Binding("Rx3NBID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3NBID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_LANE_ID_3:
                        Binding bindingRx3LaneID = new Binding("Rx3LaneID") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx3LaneID), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_BAND:
                        // Rx band and bandwidth follow the same empty-until-technology pattern as
                        // the Tx ones.
                        radioConfigProperties.Rx0Band = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Rx0Band), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_CHANNEL:
                        Binding bindingRx0Channel = new Binding("Rx0Channel") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0Channel), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_FREQ_ADJUST_HZ:
                        Binding bindingRxFreqAdjHz = new Binding("RxFreqAdjHz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRxFreqAdjHz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_BANDWIDTH:
                        radioConfigProperties.Rx0Bandwidth = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Rx0Bandwidth), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_OFFSET_PRB:
                        Binding bindingRx0OffsetPrb = new Binding("Rx0OffsetPrb") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0OffsetPrb), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_CONT_MODE:
                        radioConfigProperties.Rx0ContinuousMode = new QComboBoxViewModel();
                        radioConfigProperties.Rx0ContinuousMode.SetComboBoxDataContext<ContinuousMode>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Rx0ContinuousMode), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_BEAM_ID:
                        Binding bindingRx0BeamId = new Binding("Rx0BeamId") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(
                        string.Empty,
                        bindingRx0BeamId), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SUBFRAME_CFG:
                        radioConfigProperties.Rx0SubFrameCfg = new QComboBoxViewModel();
                        radioConfigProperties.Rx0SubFrameCfg.SetComboBoxDataContext<SubframeSymbolConfig>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Rx0SubFrameCfg), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.RX_SUB_CARRIER_SPACING:
                        radioConfigProperties.Rx0SubCarrierSpacing = new QComboBoxViewModel();
                        radioConfigProperties.Rx0SubCarrierSpacing.SetComboBoxDataContext<Constants.SubCarrierSpacingKhz>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigProperties.Rx0SubCarrierSpacing), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.CLEAR_RX_INPUT_BTN:
                        // Same column-tagged pattern as the Tx clear button, handled by
                        // ClearRxInputs_Click.
                        btnClearRxInputs[columnIndex] = ControlFactory.GetQButton("Clear Rx Inputs", ControlFactory.ControlColor.Light);
                        btnClearRxInputs[columnIndex].Tag = columnIndex;
                        btnClearRxInputs[columnIndex].Click += ClearRxInputs_Click;
                        ControlFactory.AddControlInGrid(btnClearRxInputs[columnIndex], grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.OUT_RX_IF:
                        // The result rows display values from the reply. ParseRadioConfigureOutput
                        // writes them as MHz strings, and GetRadioConfigPropertyValue keeps them
                        // out of the request.
                        Binding bindingOutRxIfMhz = new Binding("OutRxIfMhz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingOutRxIfMhz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.OUT_RX_CF:
                        Binding bindingOutRxCenterMhz = new Binding("OutRxCenterMhz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingOutRxCenterMhz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.OUT_TX_IF:
                        Binding bindingOutTxIfMhz = new Binding("OutTxIfMhz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingOutTxIfMhz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                    case XamlCmdRow.OUT_TX_CF:
                        Binding bindingOutTxCenterMhz = new Binding("OutTxCenterMhz") { Source = radioConfigProperties };
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(
                        string.Empty,
                        ControlFactory.ControlColor.Light,
                        bindingOutTxCenterMhz), grdRadioConfigProperties, rowIndex, columnIndex);
                        break;
                }
            }

            // Appending after the controls are built keeps list index equal to column index minus
            // one for the column just created.
            RadioConfigPropertiesPerCarrier.Add(radioConfigProperties);

            // if columns reached limit, disable '+' Button
            try
            {
                // 11 and 2 are the limits passed for toggling the add and remove buttons. A
                // failure there is only logged, and the new column stays.
                Utilities.ToggleAddRemoveButton(grdRadioConfigProperties, btnAddRadioConfigProperties,
                    btnRemoveRadioConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to toggle -+ button", LogCategory.Error);
            }
        }

        /// <summary>
        /// Handles a change of a column's technology combo. For index 0 (LTE), rows 0 to 72 are
        /// enabled except the rows in LTETechnologyDependentRows, which are disabled, and the
        /// SUBTECH combo is cleared; rows 73 and above are not touched. Any other index stores SUB6
        /// and only re-enables the SUBTECH combo, so rows disabled by an earlier LTE choice stay
        /// disabled until SUB6 is picked as the sub-technology.
        /// </summary>
        void CmbTechnology_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's grid column identifies the carrier, and the model sits at that column
            // minus one.
            int carrierIndex = Grid.GetColumn(sender as ComboBox);
            if ((sender as ComboBox).SelectedIndex == 0)
            {
                RadioConfigPropertiesPerCarrier[carrierIndex - 1].Technology = ((int)Constants.Enums.Technology.LTE).ToString();
                // If LTE
                for (int i = 0; i < 73; i++)
                {
                    if ((LTETechnologyDependentRows.Contains(i)))
                    {
                        // Ignore dependency columns
                        ControlFactory.GetControlFromGrid(grdRadioConfigProperties, i, carrierIndex).IsEnabled = false;
                        // Setting SelectedIndex to -1 raises CmbSubTech_SelectionChanged with
                        // index -1, which stores '-1' as the model's SubTech.
                        if (i == (int)XamlCmdRow.SUBTECH)
                        {
                            ((ComboBox)ControlFactory.GetControlFromGrid(grdRadioConfigProperties, i, carrierIndex)).SelectedIndex = -1;
                        }
                    }
                    else
                    {
                        // Rows outside the LTE list are enabled again, which also undoes an
                        // earlier MMW sub-technology choice that had disabled path rows.
                        ControlFactory.GetControlFromGrid(grdRadioConfigProperties, i, carrierIndex).IsEnabled = true;
                    }
                }
            }
            else
            {
                // Not LTE
                RadioConfigPropertiesPerCarrier[carrierIndex - 1].Technology = ((int)Constants.Enums.Technology.SUB6).ToString();
                ((ComboBox)ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)XamlCmdRow.SUBTECH, carrierIndex)).IsEnabled = true;
            }
            // Band and bandwidth lists are rebuilt last so they follow the technology just stored.
            // For a non-LTE carrier the band list still depends on SubTech; a SubTech of '-1' or
            // null, for example, gives the MMW bands.
            SetBandEnum(RadioConfigPropertiesPerCarrier[carrierIndex - 1]);
            SetBandwidthEnum(RadioConfigPropertiesPerCarrier[carrierIndex - 1]);
        }

        /// <summary>
        /// Enables the NB and lane rows of every chain in the given grid column. A row qualifies
        /// when it is one of the last two entries of any chain list, so the list order set in
        /// InitializeRadioConfigData decides which rows count.
        /// </summary>
        private void EnableNBLaneRows(int selectedIndex)
        {
            foreach (int item in radioConfigRxTxRows)
            {
                // Enabling nb and lane id rows.
                if (item == tx0Rows[tx0Rows.Count - 1] || item == tx0Rows[tx0Rows.Count - 2] ||
                    item == tx1Rows[tx1Rows.Count - 1] || item == tx1Rows[tx1Rows.Count - 2] ||
                    item == rx0Rows[rx0Rows.Count - 1] || item == rx0Rows[rx0Rows.Count - 2] ||
                    item == rx1Rows[rx1Rows.Count - 1] || item == rx1Rows[rx1Rows.Count - 2] ||
                    item == rx2Rows[rx2Rows.Count - 1] || item == rx2Rows[rx2Rows.Count - 2] ||
                    item == rx3Rows[rx3Rows.Count - 1] || item == rx3Rows[rx3Rows.Count - 2])
                {
                    ControlFactory.GetControlFromGrid(grdRadioConfigProperties, item, selectedIndex).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Handles a column's sub-technology combo and records the selected index as text in
        /// SubTech. For MMW, it empties and disables every MMW-dependent row and nulls the matching
        /// model fields. For SUB6, it enables both the LTE- and the MMW-dependent rows. Any other
        /// index leaves the rows as they are. The band and bandwidth lists are rebuilt in every
        /// case.
        /// </summary>
        void CmbSubTech_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Carrier index is the grid column minus one; the grid lookups below add the one back.
            int carrierIndex = Grid.GetColumn(cb) - 1;
            int selectedIndex = cb.SelectedIndex;
            RadioConfigPropertiesPerCarrier[carrierIndex].SubTech = selectedIndex.ToString();
            if (selectedIndex == (int)SubTech.MMW)// MMW
            {
                // Text is cleared before each box is disabled. The model fields are also nulled
                // below, so the cleared state does not depend on when each TextBox binding pushes
                // its text to the source.
                foreach (int item in MMWTechnologyDependentRows)
                {
                    ((TextBox)ControlFactory.GetControlFromGrid(grdRadioConfigProperties, item, carrierIndex + 1)).Text = null;
                    ControlFactory.GetControlFromGrid(grdRadioConfigProperties, item, carrierIndex + 1).IsEnabled = false;
                }
                // Null properties are left out of the request because ParsePropertiesPerCarrier
                // filters null values, so an MMW carrier sends no path, PLL, NB or lane IDs.
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx0SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx1SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx0AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx1AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx0PLLID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx1PLLID = null;

                RadioConfigPropertiesPerCarrier[carrierIndex].Rx0SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx1SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx2SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx3SigPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx0AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx1AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx2AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx3AntennaPath = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx0PLLID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx1PLLID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx2PLLID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx3PLLID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx0NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx1NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx2NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx3NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx0LaneID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx1LaneID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx2LaneID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Rx3LaneID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx0NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx1NBID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx0LaneID = null;
                RadioConfigPropertiesPerCarrier[carrierIndex].Tx1LaneID = null;
            }
            else if (selectedIndex == (int)SubTech.SUB6)// Sub 6
            {
                // SUB6 enables both lists, so it also lifts the disabling done by the technology
                // handler when the column was set to LTE.
                foreach (int item in LTETechnologyDependentRows)
                {
                    ControlFactory.GetControlFromGrid(grdRadioConfigProperties, item, carrierIndex + 1).IsEnabled = true;
                }
                foreach (int item in MMWTechnologyDependentRows)
                {
                    ControlFactory.GetControlFromGrid(grdRadioConfigProperties, item, carrierIndex + 1).IsEnabled = true;
                }
            }

            // Rebuilt from the SubTech just stored: unless the carrier's Technology is LTE, only
            // the SUB6 value gives SUB6 bands, and every other value gives MMW bands.
            SetBandEnum(RadioConfigPropertiesPerCarrier[carrierIndex]);
            SetBandwidthEnum(RadioConfigPropertiesPerCarrier[carrierIndex]);
        }

        /// <summary>
        /// Removes the last Radio configure property (per carrier) and associated carrier
        /// </summary>
        private void RemoveRadioConfigProperties()
        {
            // Removes the last grid column with its controls, then the last model, which keeps
            // item i tied to column i + 1. The list must not be empty, because RemoveAt(-1) throws
            // ArgumentOutOfRangeException.
            ControlFactory.RemoveColumnsInGrid(grdRadioConfigProperties, grdRadioConfigProperties.ColumnDefinitions.Count - 1, grdRadioConfigProperties.ColumnDefinitions.Count - 1);
            RadioConfigPropertiesPerCarrier.RemoveAt(RadioConfigPropertiesPerCarrier.Count - 1);

            // if colunms below limit, disable '-' Button
            try
            {
                // Same limits as in AddRadioConfigProperties; a failure is only logged and the
                // removal stands.
                Utilities.ToggleAddRemoveButton(grdRadioConfigProperties, btnAddRadioConfigProperties,
                    btnRemoveRadioConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to toggle -+ button", LogCategory.Error);
            }
        }

        /// <summary>
        /// Board Setup
        /// </summary>
        private void SetUpRadioConfigure()
        {
            // Builds the request from every carrier, sends it and parses the reply. Before
            // serializing, the loop rewrites the models in place: it spreads Tx0 and Rx0 settings
            // onto chains that have a device, nulls repeated technologies and clears SubTech. The
            // finally block then restores Rx band, bandwidth, channel, Technology and SubTech from
            // the snapshot taken first. The send and parse come after that restore.
            byte result = 0;
            int numProps = 0;
            try
            {
                // Snapshot of the fields the loop below overwrites. An Rx1 to Rx3 slot copies the
                // Rx0 values only if that chain has a device. When the snapshot is restored,
                // chains without a device get the values of a freshly constructed
                // RadioConfigProperties.
                List<RadioConfigProperties> copyRadioConfigProperties = new List<RadioConfigProperties>();
                foreach (var carrierProperties in RadioConfigPropertiesPerCarrier)
                {
                    copyRadioConfigProperties.Add(new RadioConfigProperties());
                    copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx0Band = carrierProperties.Rx0Band;
                    copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx0Bandwidth = carrierProperties.Rx0Bandwidth;
                    copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx0Channel = carrierProperties.Rx0Channel;
                    if (!string.IsNullOrEmpty(carrierProperties.Rx1RfmDevice))
                    {
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx1Band = carrierProperties.Rx0Band;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx1Bandwidth = carrierProperties.Rx0Bandwidth;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx1Channel = carrierProperties.Rx0Channel;
                    }
                    if (!string.IsNullOrEmpty(carrierProperties.Rx2RfmDevice))
                    {
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx2Band = carrierProperties.Rx0Band;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx2Bandwidth = carrierProperties.Rx0Bandwidth;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx2Channel = carrierProperties.Rx0Channel;
                    }
                    if (!string.IsNullOrEmpty(carrierProperties.Rx3RfmDevice))
                    {
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx3Band = carrierProperties.Rx0Band;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx3Bandwidth = carrierProperties.Rx0Bandwidth;
                        copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Rx3Channel = carrierProperties.Rx0Channel;
                    }
                    copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].Technology = carrierProperties.Technology;
                    copyRadioConfigProperties[copyRadioConfigProperties.Count - 1].SubTech = carrierProperties.SubTech;
                }

                // Set on both branches; a negative Subscription throws OverflowException, which
                // the general catch logs.
                this.RadioConfigIn.Subscriber = Convert.ToUInt32(Subscription);
                
                if (chkDropAll.IsChecked == true)
                {
                    // Drop-all sends zero properties with a one-byte Properties array and skips
                    // the model rewriting entirely.
                    this.RadioConfigIn.Properties = new byte[1];
                    this.RadioConfigIn.NumProps = 0;
                    this.RadioConfigIn.Technology = Convert.ToUInt32((int)Constants.Enums.Technology.LTE);// force-fit LTE
                }
                else
                {
                    // Within each pass, prev_tech holds this carrier's technology and cur_tech the
                    // previous carrier's. cur_tech starts empty, so the first carrier keeps its
                    // Technology.
                    string prev_tech = string.Empty;
                    string cur_tech = string.Empty;
                    foreach (var carrierProperties in RadioConfigPropertiesPerCarrier)
                    {
                        prev_tech = carrierProperties.Technology;
                        
                        // SubTech is copied onto the Rx0 and Tx0 sub-technology only when that
                        // chain's device text is non-null, so a chain with no device sends no
                        // sub-technology.
                        if (carrierProperties.SubTech != null)
                        {
                            if (carrierProperties.Rx0RfmDevice != null)
                            {
                                carrierProperties.Rx0SubTech = carrierProperties.SubTech;
                            }
                            if (carrierProperties.Tx0RfmDevice != null)
                            {
                                carrierProperties.Tx0SubTech = carrierProperties.SubTech;
                            }
                        }

                        // A technology equal to the previous carrier's is nulled so it is not
                        // serialized; for carriers LTE, LTE, SUB6 the request carries Technology
                        // only for the first and third. The branches below test prev_tech, which
                        // still holds the value.
                        if (prev_tech == cur_tech)
                        {
                            carrierProperties.Technology = null;
                        }

                        // A second Tx device reuses the first Tx chain's carrier, band, bandwidth
                        // and channel.
                        if (!string.IsNullOrEmpty(carrierProperties.Tx1RfmDevice))
                        {
                            carrierProperties.Tx1Carrier = carrierProperties.Tx0Carrier;
                            carrierProperties.Tx1Band = carrierProperties.Tx0Band;
                            carrierProperties.Tx1Bandwidth = carrierProperties.Tx0Bandwidth;
                            carrierProperties.Tx1Channel = carrierProperties.Tx0Channel;
                            // For SUB6 the second Tx chain also takes the sub-technology,
                            // subframe, continuous mode, beam, subcarrier spacing and PRB offset
                            // of the first.
                            if (prev_tech == ((int)Constants.Enums.Technology.SUB6).ToString())
                            {
                                carrierProperties.Tx1SubTech = carrierProperties.Tx0SubTech;
                                carrierProperties.Tx1SubFrameCfg = carrierProperties.Tx0SubFrameCfg;
                                carrierProperties.Tx1ContinuousMode = carrierProperties.Tx0ContinuousMode;
                                carrierProperties.Tx1BeamId = carrierProperties.Tx0BeamId;
                                carrierProperties.Tx1SubCarrierSpacing = carrierProperties.Tx0SubCarrierSpacing;
                                carrierProperties.Tx1OffsetPrb = carrierProperties.Tx0OffsetPrb;
                            }
                        }

                        // Rx chains cascade: Rx1 takes Rx0's band, bandwidth and channel, Rx2
                        // takes Rx1's and Rx3 takes Rx2's. For LTE each source copy is nulled
                        // after the step, so only the last chain in the cascade keeps them. With
                        // devices on Rx1 and Rx2, Rx0 and Rx1 end up null and Rx2 holds the values
                        // that started on Rx0.
                        if (!string.IsNullOrEmpty(carrierProperties.Rx1RfmDevice))
                        {
                            carrierProperties.Rx1Band = carrierProperties.Rx0Band;
                            carrierProperties.Rx1Bandwidth = carrierProperties.Rx0Bandwidth;
                            carrierProperties.Rx1Channel = carrierProperties.Rx0Channel;
                            if (prev_tech == ((int)Constants.Enums.Technology.LTE).ToString())
                            {
                                carrierProperties.Rx0Band = null;
                                carrierProperties.Rx0Bandwidth = null;
                                carrierProperties.Rx0Channel = null;
                            }
                            else if (prev_tech == ((int)Constants.Enums.Technology.SUB6).ToString())
                            {
                                // SUB6 keeps every chain's copy and also gives the chain Rx0's
                                // carrier, sub-technology and timing fields.
                                carrierProperties.Rx1Carrier = carrierProperties.Rx0Carrier;
                                carrierProperties.Rx1SubTech = carrierProperties.Rx0SubTech;
                                carrierProperties.Rx1SubFrameCfg = carrierProperties.Rx0SubFrameCfg;
                                carrierProperties.Rx1ContinuousMode = carrierProperties.Rx0ContinuousMode;
                                carrierProperties.Rx1BeamId = carrierProperties.Rx0BeamId;
                                carrierProperties.Rx1SubCarrierSpacing = carrierProperties.Rx0SubCarrierSpacing;
                                carrierProperties.Rx1OffsetPrb = carrierProperties.Rx0OffsetPrb;
                            }
                        }

                        if (!string.IsNullOrEmpty(carrierProperties.Rx2RfmDevice))
                        {
                            // Rx2 copies from Rx1, which holds Rx0's values at this point only if
                            // Rx1 also had a device.
                            carrierProperties.Rx2Band = carrierProperties.Rx1Band;
                            carrierProperties.Rx2Bandwidth = carrierProperties.Rx1Bandwidth;
                            carrierProperties.Rx2Channel = carrierProperties.Rx1Channel;
                            if (prev_tech == ((int)Constants.Enums.Technology.LTE).ToString())
                            {
                                carrierProperties.Rx1Band = null;
                                carrierProperties.Rx1Bandwidth = null;
                                carrierProperties.Rx1Channel = null;
                                carrierProperties.Rx1Carrier = null;
                            }
                            else if (prev_tech == ((int)Constants.Enums.Technology.SUB6).ToString())
                            {
                                carrierProperties.Rx2Carrier = carrierProperties.Rx0Carrier;
                                carrierProperties.Rx2SubFrameCfg = carrierProperties.Rx0SubFrameCfg;
                                carrierProperties.Rx2ContinuousMode = carrierProperties.Rx0ContinuousMode;
                                carrierProperties.Rx2BeamId = carrierProperties.Rx0BeamId;
                                carrierProperties.Rx2SubCarrierSpacing = carrierProperties.Rx0SubCarrierSpacing;
                                carrierProperties.Rx2SubTech = carrierProperties.Rx0SubTech;
                                carrierProperties.Rx2OffsetPrb = carrierProperties.Rx0OffsetPrb;
                            }
                        }

                        if (!string.IsNullOrEmpty(carrierProperties.Rx3RfmDevice))
                        {
                            // Last step of the cascade; for SUB6, Rx3 also takes Rx0's carrier and
                            // timing fields directly.
                            carrierProperties.Rx3Band = carrierProperties.Rx2Band;
                            carrierProperties.Rx3Bandwidth = carrierProperties.Rx2Bandwidth;
                            carrierProperties.Rx3Channel = carrierProperties.Rx2Channel;
                            if (prev_tech == ((int)Constants.Enums.Technology.LTE).ToString())
                            {
                                carrierProperties.Rx2Band = null;
                                carrierProperties.Rx2Bandwidth = null;
                                carrierProperties.Rx2Channel = null;
                            }
                            else if (prev_tech == ((int)Constants.Enums.Technology.SUB6).ToString())
                            {
                                carrierProperties.Rx3Carrier = carrierProperties.Rx0Carrier;
                                carrierProperties.Rx3SubTech = carrierProperties.Rx0SubTech;
                                carrierProperties.Rx3SubFrameCfg = carrierProperties.Rx0SubFrameCfg;
                                carrierProperties.Rx3ContinuousMode = carrierProperties.Rx0ContinuousMode;
                                carrierProperties.Rx3BeamId = carrierProperties.Rx0BeamId;
                                carrierProperties.Rx3SubCarrierSpacing = carrierProperties.Rx0SubCarrierSpacing;
                                carrierProperties.Rx3OffsetPrb = carrierProperties.Rx0OffsetPrb;
                            }
                        }
                        // cur_tech moves on to this carrier's technology for the next comparison.
                        // SubTech is cleared so the shared value is not serialized next to the
                        // per-chain sub-technologies.
                        cur_tech = prev_tech;
                        carrierProperties.SubTech = null;
                    }

                    // Always send the sub 6 technology in the radio configure request
                    this.RadioConfigIn.Technology = Convert.ToUInt32((int)Constants.Enums.Technology.SUB6);
                    // Set only on this path; drop-all and SetUpTechMode send whatever Version the
                    // shared request already holds.
                    this.RadioConfigIn.Version = 1;
                    // Throws RFTestInputException when no enabled carrier has any value. The catch
                    // below logs it; the Rx and technology restore still runs first.
                    try
                    {
                    // RadioConfigPropertySets is cleared and refilled on every call. numProps
                    // comes back as the total number of entries across all enabled carriers.
                    this.RadioConfigIn.Properties = PrepareRfTestCommandByteArray(RadioConfigPropertySets, RadioConfigPropertiesPerCarrier, ref numProps);
                    this.RadioConfigIn.NumProps = Convert.ToUInt32(numProps);
                    }
                    finally
                    {
                    // The snapshot is written back by position, and the positions line up because
                    // nothing between the snapshot and here adds or removes carriers.
                    for (int i = 0; i < copyRadioConfigProperties.Count(); i++)
                    {
                        RadioConfigPropertiesPerCarrier[i].Rx0Band = copyRadioConfigProperties[i].Rx0Band;
                        RadioConfigPropertiesPerCarrier[i].Rx0Channel = copyRadioConfigProperties[i].Rx0Channel;
                        RadioConfigPropertiesPerCarrier[i].Rx0Bandwidth = copyRadioConfigProperties[i].Rx0Bandwidth;
                        RadioConfigPropertiesPerCarrier[i].Rx1Band = copyRadioConfigProperties[i].Rx1Band;
                        RadioConfigPropertiesPerCarrier[i].Rx1Bandwidth = copyRadioConfigProperties[i].Rx1Bandwidth;
                        RadioConfigPropertiesPerCarrier[i].Rx1Channel = copyRadioConfigProperties[i].Rx1Channel;
                        RadioConfigPropertiesPerCarrier[i].Rx2Band = copyRadioConfigProperties[i].Rx2Band;
                        RadioConfigPropertiesPerCarrier[i].Rx2Bandwidth = copyRadioConfigProperties[i].Rx2Bandwidth;
                        RadioConfigPropertiesPerCarrier[i].Rx2Channel = copyRadioConfigProperties[i].Rx2Channel;
                        RadioConfigPropertiesPerCarrier[i].Rx3Band = copyRadioConfigProperties[i].Rx3Band;
                        RadioConfigPropertiesPerCarrier[i].Rx3Bandwidth = copyRadioConfigProperties[i].Rx3Bandwidth;
                        RadioConfigPropertiesPerCarrier[i].Rx3Channel = copyRadioConfigProperties[i].Rx3Channel;
                        RadioConfigPropertiesPerCarrier[i].Technology = copyRadioConfigProperties[i].Technology;
                        RadioConfigPropertiesPerCarrier[i].SubTech = copyRadioConfigProperties[i].SubTech;
                    }
                    }
                }

                // send SU packet and get response
                LoggerFactory.Logger.LogMessage("******************************************************", LogCategory.Debug);
                LoggerFactory.Logger.LogMessage("Multi-Tech Radio Configure (Send Packet)", LogCategory.Debug);
                LoggerFactory.Logger.LogMessage("NUM PROPS: " + this.RadioConfigIn.NumProps, LogCategory.Debug);
                // Each logged property takes 12 bytes of the packed array: a 4-byte type followed
                // by an 8-byte value. Property 2, for example, reads its type at byte 24 and its
                // value at byte 28. With NumProps 0, as for drop-all, nothing is logged.
                for (int i = 0; i < this.RadioConfigIn.NumProps; i++)
                {
                    uint propertyType = BitConverter.ToUInt32(this.RadioConfigIn.Properties, i * 12);
                    long propertyValue = BitConverter.ToInt64(this.RadioConfigIn.Properties, i * 12 + 4);
                    LoggerFactory.Logger.LogMessage("PROP #" + i + ": TYPE: " + propertyType + " , VALUE: " + propertyValue + " | " + ((PropertyTypes)(int)propertyType).ToString() + " = " + propertyValue, LogCategory.Debug);
                }

                LoggerFactory.Logger.LogMessage("******************************************************", LogCategory.Debug);

                string sSend = string.Empty;
                string sRec = string.Empty;
                // btnSetRadioConfig.Tag names the API to call. RadioConfigIn and RadioConfigOut
                // are passed both as objects and as sorted field lists, and the reply is read from
                // RadioConfigOut afterwards. Only a result of 1 counts as success.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetRadioConfig.Tag.ToString(), ref sSend,
                ref sRec, CommandObjectParser.GetSortedListFromCommandObject(this.RadioConfigIn), this.RadioConfigIn, CommandObjectParser.GetSortedListFromCommandObject(this.RadioConfigOut), this.RadioConfigOut, true, true, false);
                LoggerFactory.Logger.LogMessage("SEND: " + sSend, LogCategory.Info);

                if (result == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + sRec, LogCategory.Info);
                    ParseRadioConfigureOutput();
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "()", LogCategory.Error);
                }
            }
            catch (RFTestInputException ex)
            {
                // Input errors, such as no enabled carrier holding a value, are logged with their
                // message.
                LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "() : " + ex.Message, LogCategory.Error);
            }
            catch (Exception ex)
            {
                // Other failures are logged with the API name; the exception text is added only
                // when its Source is QMSL_CommandCenter.
                LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "()", LogCategory.Error);

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(ex.Message, LogCategory.Error);
                }
            }
        }

        /// <summary>
        /// Sends one tech-mode START or STOP request for the control's Technology and Subscription,
        /// without reading the carrier models. The Properties array holds two entries, the tech
        /// mode and a carrier count of zero, which matches NumProps 2. A successful reply is parsed
        /// like a radio configure reply and can fill result rows of carriers already present.
        /// </summary>
        private void SetUpTechMode(Constants.Enums.RFTEST.NR5G.TechMode techMode)
        {
            byte result = 0;
            try
            {
                this.RadioConfigIn.Subscriber = Convert.ToUInt32(Subscription);
                this.RadioConfigIn.Technology = Convert.ToUInt32(Technology);
                // Passing null starts a new array holding the tech-mode entry; the next call
                // appends the carrier count to it.
                this.RadioConfigIn.Properties = Utilities.AppendPropertyTypeValue(
                    null,
                    (int)PropertyTypes.TechMode,
                    (int)techMode);

                // Carrier property types are processed relative to the carrier,
                // so it is filled in explicitly as well.
                this.RadioConfigIn.Properties = Utilities.AppendPropertyTypeValue(
                    this.RadioConfigIn.Properties,
                    (int)PropertyTypes.CarrierCount,
                    0L);
                this.RadioConfigIn.NumProps = 2;

                string sSend = string.Empty;
                string sRec = string.Empty;
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetRadioConfig.Tag.ToString(), ref sSend,
                ref sRec, CommandObjectParser.GetSortedListFromCommandObject(this.RadioConfigIn), this.RadioConfigIn, CommandObjectParser.GetSortedListFromCommandObject(this.RadioConfigOut), this.RadioConfigOut, true, true, false);
                LoggerFactory.Logger.LogMessage("SEND: " + sSend, LogCategory.Info);

                if (result == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + sRec, LogCategory.Info);
                    ParseRadioConfigureOutput();
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "()", LogCategory.Error);
                }
            }
            catch (RFVerifyInputException ex)
            {
                // RFVerifyInputException messages are logged in full; any other exception type
                // goes to the general handler below.
                LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "() : " + ex.Message, LogCategory.Error);
            }
            catch (Exception ex)
            {
                LoggerFactory.Logger.LogMessage("Failed: " + btnSetRadioConfig.Tag.ToString() + "()", LogCategory.Error);

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(ex.Message, LogCategory.Error);
                }
            }
        }

        /// <summary>
        /// Parse radio configure output
        /// </summary>
        private void ParseRadioConfigureOutput()
        {
            // Reads RadioConfigOut.Properties as alternating type and value entries and writes IF
            // and center frequencies into the matching carrier models. A Technology entry sets the
            // technology for the entries after it. An RxCarrier entry selects the carrier by
            // Rx0Carrier and technology, and a TxCarrier entry switches to the Tx fields of that
            // same carrier. Any exception is logged and ends parsing, and the values written so
            // far stay.
            try
            {
                // Parsing is skipped when there are no properties or when NumProperties differs
                // from the list length; the loop below then takes the list two entries at a time.
                if (this.RadioConfigOut.NumProperties <= 0 ||
                    (this.RadioConfigOut.NumProperties != (uint)this.RadioConfigOut.Properties.Count))
                {
                    return;
                }

                // Clear all fields first before populating from output data.
                bool isRxExpanded = false;
                int rowIndex = -1;
                string technology = string.Empty;
                // Results from the previous call are cleared on every model first, so carriers
                // missing from the reply keep ClearMeasVal's values.
                foreach (RadioConfigProperties properties in RadioConfigPropertiesPerCarrier)
                {
                    properties.ClearMeasVal();
                }

                for (int i = 0; i < this.RadioConfigOut.Properties.Count; i += 2)
                {
                    uint propertyType = Convert.ToUInt32(this.RadioConfigOut.Properties[i]);
                    // Reading i + 1 needs an even list length; with an odd count the last read
                    // throws, and the catch below logs it.
                    long propertyValue = Convert.ToInt64(this.RadioConfigOut.Properties[i + 1]);

                    switch ((PropertyTypes)(int)propertyType)
                    {
                        case PropertyTypes.Technology:
                            technology = propertyValue.ToString();
                            break;
                        case PropertyTypes.RxCarrier:
                            // Matching is by text. The reply's carrier number and technology must
                            // equal the model's Rx0Carrier and Technology strings, for example '0'
                            // and the technology ordinal stored by the technology combo. No match
                            // gives -1, and the next frequency entry then throws.
                            rowIndex = RadioConfigPropertiesPerCarrier.FindIndex(r => r.Rx0Carrier == propertyValue.ToString() && r.Technology == technology);
                            isRxExpanded = true;
                            break;
                        case PropertyTypes.TxCarrier:
                            // TxCarrier keeps rowIndex from the last RxCarrier, so Tx results go
                            // to the carrier whose Rx entry came most recently.
                            isRxExpanded = false;
                            break;
                        case PropertyTypes.IfKhz:
                            if (isRxExpanded)
                            {
                                // kHz to MHz; 3500000 becomes '3500' and 2600500 becomes '2600.5'.
                                RadioConfigPropertiesPerCarrier[rowIndex].OutRxIfMhz = ((double)propertyValue / 1000).ToString();
                            }
                            else
                            {
                                RadioConfigPropertiesPerCarrier[rowIndex].OutTxIfMhz = ((double)propertyValue / 1000).ToString();
                            }
                            break;
                        case PropertyTypes.CtrFreqKhz:
                            // LTE center frequencies are assigned by arrival: the first goes to Rx
                            // while OutRxCenterMhz still reads '---', and later ones go to Tx.
                            // Other technologies use the Rx or Tx state set by the carrier
                            // entries.
                            if (technology == ((int)Constants.Enums.Technology.LTE).ToString())
                            {
                                // LTE
                                if (RadioConfigPropertiesPerCarrier[rowIndex].OutRxCenterMhz == "---")
                                {
                                    RadioConfigPropertiesPerCarrier[rowIndex].OutRxCenterMhz = ((double)propertyValue / 1000).ToString();
                                }
                                else
                                {
                                    RadioConfigPropertiesPerCarrier[rowIndex].OutTxCenterMhz = ((double)propertyValue / 1000).ToString();
                                }
                            }
                            else
                            {
                                if (isRxExpanded)
                                {
                                    RadioConfigPropertiesPerCarrier[rowIndex].OutRxCenterMhz = ((double)propertyValue / 1000).ToString();
                                }
                                else
                                {
                                    RadioConfigPropertiesPerCarrier[rowIndex].OutTxCenterMhz = ((double)propertyValue / 1000).ToString();
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to parse Radio Configure output", LogCategory.Error);
            }
        }

        /// <summary>
        /// Initialize radio configure
        /// </summary>
        private void InitializeRadioConfigData()
        {
            // Sets up shared state before any column exists: the carrier list, the property-set
            // buffer reused by every send, and the request and response objects. The response's
            // error fields start as '---' for display.
            RadioConfigPropertiesPerCarrier = new List<RadioConfigProperties>();
            RadioConfigPropertySets = new List<PropertySet>();
            this.RadioConfigIn = new RadioConfigIn();
            this.RadioConfigOut = new RadioConfigOut()
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<long>()
            };

            // Binding
            tblRadioConfigErrorCode.DataContext = this.RadioConfigOut;
            // Both TextBlocks are bound to this response instance, which is assigned only here, so
            // they keep showing what each CallAPI writes into it.
            tblRadioConfigErrorCodeSpecific.DataContext = this.RadioConfigOut;

            RadioConfigureExpanderStatus = new RadioConfigureExpanderStatus();
            // Init sets the starting values of the flags that the expander click handlers flip.
            RadioConfigureExpanderStatus.Init();
            // Each chain list ends with NB_ID then LANE_ID. ToggleExpandRadioConfigureTxRx and
            // EnableNBLaneRows rely on that order, so any new row must be inserted before those
            // two.
            tx0Rows = new List<int>()
            {
                                (int)XamlCmdRow.TX_RFM_DEVICE_0,
                                (int)XamlCmdRow.TX_SIGNAL_PATH_0,
                                (int)XamlCmdRow.TX_ANTENNA_PATH_0,
                                (int)XamlCmdRow.TX_ANTENNA_NUMBER_0,
                                (int)XamlCmdRow.TX_PLL_ID_0,
                                (int)XamlCmdRow.TX_NB_ID_0,
                                (int)XamlCmdRow.TX_LANE_ID_0
            };

            tx1Rows = new List<int>()
            {
                                (int)XamlCmdRow.TX_RFM_DEVICE_1,
                                (int)XamlCmdRow.TX_SIGNAL_PATH_1,
                                (int)XamlCmdRow.TX_ANTENNA_PATH_1,
                                (int)XamlCmdRow.TX_ANTENNA_NUMBER_1,
                                (int)XamlCmdRow.TX_PLL_ID_1,
                                (int)XamlCmdRow.TX_NB_ID_1,
                                (int)XamlCmdRow.TX_LANE_ID_1
            };

            rx0Rows = new List<int>()
            {
                                (int)XamlCmdRow.RX_RFM_DEVICE_0,
                                (int)XamlCmdRow.RX_SIGNAL_PATH_0,
                                (int)XamlCmdRow.RX_ANTENNA_PATH_0,
                                (int)XamlCmdRow.RX_ANTENNA_NUMBER_0,
                                (int)XamlCmdRow.RX_PLL_ID_0,
                                (int)XamlCmdRow.RX_NB_ID_0,
                                (int)XamlCmdRow.RX_LANE_ID_0
            };

            rx1Rows = new List<int>()
            {
                                (int)XamlCmdRow.RX_RFM_DEVICE_1,
                                (int)XamlCmdRow.RX_SIGNAL_PATH_1,
                                (int)XamlCmdRow.RX_ANTENNA_PATH_1,
                                (int)XamlCmdRow.RX_ANTENNA_NUMBER_1,
                                (int)XamlCmdRow.RX_PLL_ID_1,
                                (int)XamlCmdRow.RX_NB_ID_1,
                                (int)XamlCmdRow.RX_LANE_ID_1
            };

            rx2Rows = new List<int>()
            {
                                (int)XamlCmdRow.RX_RFM_DEVICE_2,
                                (int)XamlCmdRow.RX_SIGNAL_PATH_2,
                                (int)XamlCmdRow.RX_ANTENNA_PATH_2,
                                (int)XamlCmdRow.RX_ANTENNA_NUMBER_2,
                                (int)XamlCmdRow.RX_PLL_ID_2,
                                (int)XamlCmdRow.RX_NB_ID_2,
                                (int)XamlCmdRow.RX_LANE_ID_2
            };

            rx3Rows = new List<int>()
            {
                                (int)XamlCmdRow.RX_RFM_DEVICE_3,
                                (int)XamlCmdRow.RX_SIGNAL_PATH_3,
                                (int)XamlCmdRow.RX_ANTENNA_PATH_3,
                                (int)XamlCmdRow.RX_ANTENNA_NUMBER_3,
                                (int)XamlCmdRow.RX_PLL_ID_3,
                                (int)XamlCmdRow.RX_NB_ID_3,
                                (int)XamlCmdRow.RX_LANE_ID_3
            };

            // All chain rows in one list, sized exactly, used for the first collapse and by
            // EnableNBLaneRows.
            radioConfigRxTxRows = new List<int>(tx0Rows.Count + tx1Rows.Count + rx0Rows.Count + rx1Rows.Count + rx2Rows.Count + rx3Rows.Count);

            radioConfigRxTxRows.AddRange(tx0Rows);
            radioConfigRxTxRows.AddRange(tx1Rows);
            radioConfigRxTxRows.AddRange(rx0Rows);
            radioConfigRxTxRows.AddRange(rx1Rows);
            radioConfigRxTxRows.AddRange(rx2Rows);
            radioConfigRxTxRows.AddRange(rx3Rows);
            // Collapses every chain row at startup. Passing no Image leaves the expander icons as
            // the XAML defines them.
            ToggleExpandRadioConfigureTxRx(false, radioConfigRxTxRows, null);

            // Registers with Notification so messages arrive through the HandleNotification
            // overloads.
            Notification.RegisterToReceive(this);
        }

        /// <summary>
        /// Set band enum for sub 6 and LTE
        /// </summary>
        /// <param name="radioConfigProperties">radioConfigProperties</param>
        private void SetBandEnum(RadioConfigProperties radioConfigProperties)
        {
            // LTE carriers get LTE bands for Tx and Rx. Any other technology chooses by SubTech:
            // only the SUB6 value gives SUB6 bands, and everything else, null included, gives MMW
            // bands.
            if (radioConfigProperties.Technology == ((int)Constants.Enums.Technology.LTE).ToString())
            {
                // LTE
                this.SetLTEBandEnum(radioConfigProperties.Tx0Band);
                this.SetLTEBandEnum(radioConfigProperties.Rx0Band);
            }
            else
            {
                if (radioConfigProperties.SubTech == ((int)SubTech.SUB6).ToString())
                {
                    // Sub-6 with subcarrier spacing
                    this.SetSub6BandEnum(radioConfigProperties.Tx0Band);
                    this.SetSub6BandEnum(radioConfigProperties.Rx0Band);
                }
                else
                {
                    // MMW
                    this.SetMMWBandEnum(radioConfigProperties.Tx0Band);
                    this.SetMMWBandEnum(radioConfigProperties.Rx0Band);
                }
            }
        }

        /// <summary>
        /// Set bandwidth enum for sub 6 and LTE
        /// </summary>
        /// <param name="radioConfigProperties">radioConfigProperties</param>
        private void SetBandwidthEnum(RadioConfigProperties radioConfigProperties)
        {
            // Only LTE has its own bandwidth list; SUB6 and MMW carriers both use the NR5G
            // BandwidthKhz list.
            if (radioConfigProperties.Technology == ((int)Constants.Enums.Technology.LTE).ToString())
            {
                // LTE
                this.SetLTEBandwidthEnum(radioConfigProperties.Tx0Bandwidth);
                this.SetLTEBandwidthEnum(radioConfigProperties.Rx0Bandwidth);
            }
            else
            {
                this.SetSub6BandwidthEnum(radioConfigProperties.Tx0Bandwidth);
                this.SetSub6BandwidthEnum(radioConfigProperties.Rx0Bandwidth);
            }
        }

        /// <summary>
        /// Sets sub 6 frequency bands
        /// </summary>
        /// <param name="qComboBoxViewModel">qComboBoxViewModel</param>
        private void SetSub6BandEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            // Replaces the view model's items with the SUB6 band enum; called for both the Tx and
            // Rx band view models of a carrier.
            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
        }

        /// <summary>
        /// Set MMW bands
        /// </summary>
        /// <param name="qComboBoxViewModel">qComboBoxViewModel</param>
        private void SetMMWBandEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            // Same for the MMW band enum, chosen whenever a non-LTE carrier's SubTech is not the
            // SUB6 value.
            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.MMW.Bands>();
        }

        /// <summary>
        /// Sets the LTE bands
        /// </summary>
        /// <param name="qComboBoxViewModel">qComboBoxViewModel</param>
        private void SetLTEBandEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            // Same for the LTE band enum, chosen only when the carrier's Technology is the LTE
            // ordinal.
            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.LTE.Bands>();
        }

        /// <summary>
        /// Sets the LTE bandwidths
        /// </summary>
        /// <param name="qComboBoxViewModel">qComboBoxViewModel</param>
        private void SetLTEBandwidthEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            // LTE bandwidth list, used only when the carrier's Technology is LTE.
            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.LTE.Bandwidths>();
        }

        /// <summary>
        /// Set sub6 bandwidth
        /// </summary>
        /// <param name="qComboBoxViewModel">qComboBoxViewModel</param>
        private void SetSub6BandwidthEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            // NR5G bandwidth list, shared by SUB6 and MMW carriers.
            qComboBoxViewModel.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
        }

        /// <summary>
        /// Returns the index of the next carrier after currentCarrierIndex whose SelectCarrier is
        /// true, or the list count when none follows. For enable flags [true, false, false, true],
        /// starting at 0 returns 3 and starting at 3 returns 4.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<RadioConfigProperties> radioConfigPropertyList)
        {
            // Check active list
            int nextCarrierIndex = currentCarrierIndex;
            nextCarrierIndex++;
            while (nextCarrierIndex < radioConfigPropertyList.Count)
            {
                // Convert.ToBoolean turns a null SelectCarrier into false, so such a carrier
                // counts as not selected.
                if (!Convert.ToBoolean(radioConfigPropertyList[nextCarrierIndex].SelectCarrier))
                {
                    nextCarrierIndex++;
                    continue;
                }
                else
                {
                    break;
                }
            }

            return nextCarrierIndex;
        }

        /// <summary>
        /// Shows or hides the given grid rows and, when an Image is passed, switches its arrow
        /// icon. Showing puts a row into the 'RadioConfigRequest' shared size group with Auto
        /// height; hiding puts it into 'HideRadioConfig' with zero height. When expanding under any
        /// architecture other than HI20ABOVE, the last two rows of the list stay hidden; for each
        /// chain list those are the NB and lane rows.
        /// </summary>
        private void ToggleExpandRadioConfigureTxRx(bool expand, List<int> rowIndexValues, Image expander)
        {
            try
            {
                foreach (int item in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            expander.Source = new BitmapImage(new Uri("../Resources/arrow_down_xs_fff.png", UriKind.Relative));
                        }
                        // NB and lane rows (last two of each group) are shown only for HI20 and above
                        if (CurrentArchitecture != Architecture.HI20ABOVE && (item == rowIndexValues[rowIndexValues.Count - 1] || item == rowIndexValues[rowIndexValues.Count - 2]))
                        {
                            grdRadioConfigProperties.RowDefinitions[item].SharedSizeGroup = "HideRadioConfig";
                            grdRadioConfigProperties.RowDefinitions[item].Height = new GridLength(0);
                        }
                        else
                        {
                            grdRadioConfigProperties.RowDefinitions[item].SharedSizeGroup = "RadioConfigRequest";
                            grdRadioConfigProperties.RowDefinitions[item].Height = GridLength.Auto;
                        }
                        
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Source = new BitmapImage(new Uri("../Resources/arrow_right_xs_fff.png", UriKind.Relative));
                        }
                        // Collapsing hides every listed row whatever the architecture.
                        grdRadioConfigProperties.RowDefinitions[item].SharedSizeGroup = "HideRadioConfig";
                        grdRadioConfigProperties.RowDefinitions[item].Height = new GridLength(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a row number beyond RowDefinitions, is logged and stops the
                // remaining rows.
                LoggerFactory.Logger.LogMessage("Failed to Expand/Collapse rows : " + ex.Message, LogCategory.Error);
            }
        }

        /// <summary>
        /// Takes a dropped PathInfo2 XML string and turns it into a single carrier column using
        /// SUB6 band and NR5G bandwidth values. The column gets default carrier, bandwidth and
        /// subframe values, center channels when the band has them, the PRx and DRx paths on Rx
        /// chains 0 and 1, and the Tx path on Tx chain 0.
        /// </summary>
        private void RADIO_CONFIGURE_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                if (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    // Asks before replacing existing carriers; 'No' leaves the grid untouched.
                    if (MessageBox.Show("This will replace existing path data, are you sure?",
                            "Radio Configure", MessageBoxButton.YesNo) == MessageBoxResult.No)
                        return;
                }
                var data = (string)e.Data.GetData(DataFormats.StringFormat);

                XmlSerializer xs = new XmlSerializer(typeof(PathInfo2));
                PathInfo2 paths = null;

                // The string is written with StreamWriter's default UTF-8 encoding and the stream
                // is rewound before XmlSerializer reads it. Text that does not match PathInfo2
                // makes Deserialize throw InvalidOperationException.
                using (MemoryStream ms = new MemoryStream())
                {
                    StreamWriter writer = new StreamWriter(ms);
                    writer.Write(data);
                    writer.Flush();
                    ms.Position = 0;

                    paths = (PathInfo2)xs.Deserialize(ms);
                }

                // Columns are cleared only after a successful deserialize, so a rejected drop
                // keeps the current carriers.
                while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRadioConfigProperties();
                }

                AddRadioConfigProperties();
                // Column 1 is the first carrier column, the one just added.
                int index = 1;
                string temp = "";
                uint channel_c = 0;
                uint channel_t = 0;
                bool b_tx_rx_center = false;

                var Bandvalues = Enum.GetValues(typeof(Constants.Enums.SUB6.Bands));
                // BandSelectionIndex is a position in the SUB6 Bands enum, and GetValue turns it
                // into that band's numeric value for GetCenterChannel. An index past the end
                // throws IndexOutOfRangeException.
                int selectedBandValue = (int)Bandvalues.GetValue(paths.BandSelectionIndex);
                // b_tx_rx_center records whether center channels were found; without them the
                // channel boxes are left unset.
                if (Constants.BandHelper.GetCenterChannel((uint)selectedBandValue, out channel_c, out channel_t))
                    b_tx_rx_center = true;

                ///<--	Populate Rx Information ---------------------------------------------->
                // Defaults
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CARRIER, index, "0");
                // The band combo is set by position, the same index used to look up the band value
                // above.
                ControlUtils.SetComboBoxValue(grdRadioConfigProperties, (int)XamlCmdRow.RX_BAND, index, paths.BandSelectionIndex);
                temp = Constants.NR5G.BandwidthKhz.RFI_NR5G_BW_20_MHZ.ToString();
                ControlUtils.SetComboBoxValue<Constants.NR5G.BandwidthKhz>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BANDWIDTH, index, temp);
                temp = SubframeSymbolConfig.SSC_INDEX_0.ToString();
                ControlUtils.SetComboBoxValue<SubframeSymbolConfig>(grdRadioConfigProperties, (int)XamlCmdRow.RX_SUBFRAME_CFG, index, temp);
                if (b_tx_rx_center)
                    ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CHANNEL, index, channel_c.ToString());

                // Setting the flag to false and calling the click handler flips it to true, so the
                // Rx0 group always ends up expanded before its paths are written.
                this.RadioConfigureExpanderStatus.Rx0Expander = false;
                radio_Configure_Rx0_Expand_Click(null, null);

                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_0, index, paths.PRx.RFM_Device);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_0, index, paths.PRx.Signal_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_0, index, paths.PRx.Ant_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_0, index, paths.PRx.PLL_ID);

                this.RadioConfigureExpanderStatus.Rx1Expander = false;
                radio_Configure_Rx1_Expand_Click(null, null);

                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_1, index, paths.DRx.RFM_Device);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_1, index, paths.DRx.Signal_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_1, index, paths.DRx.Ant_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_1, index, paths.DRx.PLL_ID);

                ///<--	Populate Tx Information ---------------------------------------------->
                // Defaults
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CARRIER, index, "0");
                ControlUtils.SetComboBoxValue(grdRadioConfigProperties, (int)XamlCmdRow.TX_BAND, index, paths.BandSelectionIndex);
                temp = Constants.NR5G.BandwidthKhz.RFI_NR5G_BW_20_MHZ.ToString();
                ControlUtils.SetComboBoxValue<Constants.NR5G.BandwidthKhz>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BANDWIDTH, index, temp);
                temp = SubframeSymbolConfig.SSC_INDEX_0.ToString();
                ControlUtils.SetComboBoxValue<SubframeSymbolConfig>(grdRadioConfigProperties, (int)XamlCmdRow.TX_SUBFRAME_CFG, index, temp);
                if (b_tx_rx_center)
                    ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CHANNEL, index, channel_t.ToString());

                this.RadioConfigureExpanderStatus.Tx0Expander = false;
                radio_Configure_Tx0_Expand_Click(null, null);

                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_RFM_DEVICE_0, index, paths.Tx.RFM_Device);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SIGNAL_PATH_0, index, paths.Tx.Signal_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_PATH_0, index, paths.Tx.Ant_Path);
                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_PLL_ID_0, index, paths.Tx.PLL_ID);
            }
        }

        /// <summary>
        /// Empties the Tx inputs of the clicked button's column: chain 0 and chain 1 paths,
        /// carrier, channel, band, bandwidth and the timing combos, then the model's Tx0SubTech.
        /// Antenna numbers, NB and lane IDs are not touched.
        /// </summary>
        private void ClearTxInputs_Click(object sender, RoutedEventArgs e)
        {
            Button btnClearTxInput = (Button)sender;
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CARRIER, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_RFM_DEVICE_0, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SIGNAL_PATH_0, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_PATH_0, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_PLL_ID_0, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_RFM_DEVICE_1, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SIGNAL_PATH_1, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_PATH_1, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_PLL_ID_1, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CHANNEL, (int)btnClearTxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_BAND, (int)btnClearTxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_BANDWIDTH, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_OFFSET_PRB, (int)btnClearTxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CONT_MODE, (int)btnClearTxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_BEAM_ID, (int)btnClearTxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SUBFRAME_CFG, (int)btnClearTxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SUB_CARRIER_SPACING, (int)btnClearTxInput.Tag);
            
            // The Tag is the grid column, so minus one gives the model index.
            RadioConfigPropertiesPerCarrier[(int)btnClearTxInput.Tag - 1].Tx0SubTech = null;
        }

        private void ClearRxInputs_Click(object sender, RoutedEventArgs e)
        {
            // Rx counterpart: clears all four Rx chains' path fields and the Rx combos, then
            // resets the model's Rx0SubTech. NB and lane IDs and antenna numbers are not touched.
            Button btnClearRxInput = (Button)sender;
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CARRIER, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_0, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_0, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_0, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_0, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_1, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_1, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_1, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_1, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_2, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_2, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_2, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_2, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_3, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_3, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_3, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_3, (int)btnClearRxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_BAND, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CHANNEL, (int)btnClearRxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_BANDWIDTH, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_OFFSET_PRB, (int)btnClearRxInput.Tag);
            ControlUtils.ClearTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_BEAM_ID, (int)btnClearRxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CONT_MODE, (int)btnClearRxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SUBFRAME_CFG, (int)btnClearRxInput.Tag);
            ControlUtils.ClearComboBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SUB_CARRIER_SPACING, (int)btnClearRxInput.Tag);
            
            RadioConfigPropertiesPerCarrier[(int)btnClearRxInput.Tag - 1].Rx0SubTech = null;
        }

        private void btnTechStart_Click(object sender, RoutedEventArgs e)
        {
            // Sends a tech-mode START request through SetUpTechMode; the carrier columns are not
            // read.
            SetUpTechMode(Constants.Enums.RFTEST.NR5G.TechMode.START);
        }

        private void btnTechStop_Click(object sender, RoutedEventArgs e)
        {
            // Sends the matching STOP request the same way.
            SetUpTechMode(Constants.Enums.RFTEST.NR5G.TechMode.STOP);
        }

        /// <summary>
        /// Prepares a command into array of PropertySets[20] and numProps
        /// from UI value by calling the templated function below with arguments
        /// </summary>
        /// <typeparam name="RfTstCmdPropClassType">RfTstCmdProperties derived type</typeparam>
        /// <param name="propertySetLists">called by ref, array of PropertySets[20] size, an ref array size = 1 + num_props_per_carrier </param>
        /// <param name="propertiesPerCarrier">per carrierindex's properties from UI</param>
        /// <param name="numPropertiesOut">number of Properties populated from values in</param>
        /// <returns></returns>
        public static void PrepareUiValueList<RfTstCmdPropClassType>(
            List<List<PropertySet>> propertySetLists,
            List<RfTstCmdPropClassType> propertiesPerCarrier,
            ref int numPropertiesOut)
        {
            // Builds one property-set list per carrier for saving and does not check the enable
            // flag, so disabled carriers are saved too. SelectCarrier itself is not saved because
            // GetRadioConfigPropertyValue excludes it. numPropertiesOut ends up as the count of
            // the last carrier's list, since each carrier gets its own list.
            int numProps = 0;
            try
            {
                foreach (RfTstCmdPropClassType properties in propertiesPerCarrier)
                {
                    List<PropertySet> propertySetList = new List<PropertySet>();
                    numProps = ParseUiValuesPerCarrier(properties, propertySetList);
                    propertySetLists.Add(propertySetList);
                }

                numPropertiesOut = numProps;
            }
            catch (Exception)
            {
                // The catch only rethrows, so callers see the original exception.
                throw;
            }
        }

        /// <summary>
        /// Collects a carrier's non-null public properties in XamlRow order, converts each to a
        /// long through GetPropertyValue, and uses its XamlRow row number as the type. Properties
        /// without a XamlRow attribute sort first, at -1.
        /// </summary>
        private static int ParseUiValuesPerCarrier<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int numProps = 0;
            PropertySet foundPropertySet = new PropertySet();

            try
            {
                // Each value is read here once to filter out nulls; GetPropertyValue reads it
                // again to convert it.
                List<PropertyInfo> propertyInfoList = typeof(PropClassType)
                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Select(property => new
                    {
                        Property = property,
                        Value = property.GetValue(properties, null),
                        XamlRow = ((XamlRowAttribute)Attribute.GetCustomAttribute(property, typeof(XamlRowAttribute), false))
                    })
                    .Where(value => value.Value != null)
                    .OrderBy(input => input.XamlRow != null ? (int)input.XamlRow.Row : -1)
                    .Select(value => value.Property).ToList();

                foreach (PropertyInfo propertyInfo in propertyInfoList)
                {

                    if (!GetPropertyValue(propertyInfo, properties, ref foundPropertySet.PropValue))
                    {
                        continue;
                    }

                    Attribute[] attributes = Attribute.GetCustomAttributes(propertyInfo);

                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is XamlRowAttribute)// Convert UI row to propertytype
                        {
                            XamlRowAttribute nsJobTypeAttribute = (XamlRowAttribute)attribute;
                            foundPropertySet.PropType = Convert.ToUInt32(nsJobTypeAttribute.Row);
                        }
                    }

                    propertySetList.Add(foundPropertySet);
                }

                numProps = propertySetList.Count;
            }
            catch (Exception ex)
            {
                // Conversion errors are shown in a message box and then rethrown to
                // SavePanelState's caller.
                MessageBox.Show(ex.Message.ToString());
                throw;
            }
            return numProps;
        }

        /// <summary>
        /// Returns false for empty text and for any model type other than RadioConfigProperties;
        /// otherwise it hands the decision and the conversion on. Both callers filter out null
        /// values first, so ToString here has a value to work on.
        /// </summary>
        private static bool GetPropertyValue<PropClass>(PropertyInfo propertyInfo, PropClass properties, ref long propertyValue)
        {
            bool propertyFound = false;
            string propValue = propertyInfo.GetValue(properties, null).ToString();

            if (!string.IsNullOrEmpty(propValue))
            {
                Type type = properties.GetType();
                if (type.Equals(typeof(RadioConfigProperties)))
                {
                    propertyFound = GetRadioConfigPropertyValue(propertyInfo, propValue, ref propertyValue);
                }
            }
            return propertyFound;
        }

        /// <summary>
        /// Decides by property name whether a value goes into the request and converts it. The
        /// enable flag, antenna numbers and output fields are excluded. EnableXOFreqAdjust is
        /// included only when true and always sends 0. Everything else must parse as Int64: '-20'
        /// gives -20, while text such as '---' or '1.5' throws FormatException.
        /// </summary>
        private static bool GetRadioConfigPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool propertyFound = false;
            if (propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("Rx0AntennaNumber") ||
                propertyInfo.Name.Equals("Rx1AntennaNumber") ||
                propertyInfo.Name.Equals("Rx2AntennaNumber") ||
                propertyInfo.Name.Equals("Rx3AntennaNumber") ||
                propertyInfo.Name.Equals("Tx0AntennaNumber") ||
                propertyInfo.Name.Equals("Tx1AntennaNumber") ||
                propertyInfo.Name.Equals("OutRxIfMhz") ||
                propertyInfo.Name.Equals("OutRxCenterMhz") ||
                propertyInfo.Name.Equals("OutTxIfMhz") ||
                propertyInfo.Name.Equals("OutTxCenterMhz"))
            {
                // This is not handled here
                propertyFound = false;
                propertyValue = 0;
            }
            else if (propertyInfo.Name.Equals("EnableXOFreqAdjust"))
            {
                propertyFound = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                propertyFound = true;
            }
            return propertyFound;
        }

        /// <summary>
        /// Prepares a command into array of PropertySets[20] and numProps
        /// from UI value by calling the templated function below with arguments
        /// </summary>
        /// <param name="propertySetList">array of PropertySets[20] size</param>
        /// <param name="propertiesPerCarrier">Radio Config Properties per carrier index</param>
        /// <param name="numPropertiesOut">number of Properties populated from values in</param>
        /// <returns>byte array of formatted palse for modem</returns>
        public static byte[] PrepareRfTestCommandByteArray<RfTstCmdPropClassType>(
            List<PropertySet> propertySetList,
            List<RfTstCmdPropClassType> propertiesPerCarrier,
            ref int numPropertiesOut)
        {
            // Serializes the mapped properties of every enabled carrier into one flat byte array
            // for the request. A null list argument is replaced by a new local list that the
            // caller never sees; a non-null list is cleared and refilled.
            if (propertySetList == null)
            {
                propertySetList = new List<PropertySet>();
            }
            else
            {
                propertySetList.Clear();
            }

            int numProps = 0;

            foreach (RfTstCmdPropClassType properties in propertiesPerCarrier)
            {
                // All carriers append to the same list, and ParsePropertiesPerCarrier returns the
                // running count. After the loop numProps is the total: 5 entries from the first
                // carrier and 7 from the second give 12.
                numProps = ParsePropertiesPerCarrier(properties, propertySetList);
            }

            numPropertiesOut = numProps;

            if (propertySetList.Count == 0)
            {
                // no properties added since no carrier properties have been selected
                throw new RFTestInputException("At least one carrier should be enabled with one input field populated");
            }

            // *************************************************
            int structSize = Marshal.SizeOf(typeof(PropertySet));
            // Entry j is marshalled at offset j * structSize, so the array holds the entries back
            // to back in list order.
            int bufferSize = structSize * propertySetList.Count;
            byte[] bytes = new byte[bufferSize];
            // The unmanaged buffer is zeroed byte by byte first, so any padding inside each
            // marshalled entry comes out as zero.
            IntPtr ptr = Marshal.AllocHGlobal(bufferSize);

            for (int i = 0; i < bufferSize; i++)
            {
                Marshal.WriteByte(ptr, i, 0);
            }

            for (int j = 0; j < propertySetList.Count; j++)
            {
                // fDeleteOld is true, so StructureToPtr first releases what the target memory
                // already holds; on freshly zeroed memory there is nothing to release.
                Marshal.StructureToPtr(propertySetList[j], ptr + (j * structSize), true);
            }

            // The marshalled bytes are copied into the managed array before the unmanaged buffer
            // is freed.
            Marshal.Copy(ptr, bytes, 0, bufferSize);
            Marshal.FreeHGlobal(ptr);
            // *************************************************

            return bytes;
        }

        /// <summary>
        /// Appends one carrier's request properties to the shared list, ordered by their Order
        /// attribute, with unordered properties first at -1. A carrier whose SelectCarrier converts
        /// to false adds nothing. Either way the method returns the list's running total.
        /// </summary>
        private static int ParsePropertiesPerCarrier<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int numProps = 0;
            PropertySet foundPropertySet = new PropertySet();

            List<PropertyInfo> propertyInfoList = typeof(PropClassType)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(property => new
                {
                    Property = property,
                    Value = property.GetValue(properties, null),
                    Order = ((OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false))
                })
                .Where(value => value.Value != null)
                .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                .Select(value => value.Property).ToList();

            // The enable flag is looked up among non-null properties only, so a carrier with a
            // null SelectCarrier is treated as enabled.
            PropertyInfo[] propertyInfoArray = propertyInfoList.Where(x => x.Name == "SelectCarrier").ToArray<PropertyInfo>();
            if (propertyInfoArray.Length > 0 && propertyInfoArray[0].Name.Equals("SelectCarrier"))
            {
                bool isEnabled = Convert.ToBoolean(propertyInfoArray[0].GetValue(properties, null));
                if (!isEnabled)
                {
                    return propertySetList.Count();
                }
            }

            foreach (PropertyInfo propertyInfo in propertyInfoList)
            {
                // Check if property is mapped
                if (!GetPropertyValue(propertyInfo, properties, ref foundPropertySet.PropValue))
                {
                    continue;
                }
                // The PropertyType attribute supplies the type code sent to the target, whereas
                // saved panels use the XamlRow row number.
                Attribute[] attributes = Attribute.GetCustomAttributes(propertyInfo);

                foreach (Attribute attribute in attributes)
                {
                    if (attribute is PropertyTypeAttribute)// Convert attribute to propertytype
                    {
                        PropertyTypeAttribute propertyType = (PropertyTypeAttribute)attribute;
                        foundPropertySet.PropType = Convert.ToUInt32(propertyType.GetValue());
                    }
                }

                propertySetList.Add(foundPropertySet);
            }

            numProps = propertySetList.Count();
            return propertySetList.Count();
        }

        /// <summary>
        /// First half of a two-step exchange: a string message names the source, 'Multi-Tech' or
        /// 'ENDC Helper', and the next object message carries its data. Any other string sets no
        /// flag, so a later object message is ignored. Always returns true.
        /// </summary>
        public bool HandleNotification(object sender, string sMessage)
        {
            if (sMessage == "Multi-Tech")
            {
                isNotifiedFromMultiTechPanel = true;
            }
            else if (sMessage == "ENDC Helper")
            {
                isNotifiedFromENDCHelper = true;
            }

            return true;
        }

        /// <summary>
        /// Second half: when a source flag is set, every carrier column is removed and rebuilt from
        /// the message. Multi-Tech sends a List&lt;RRAProperties&gt;. ENDC Helper sends an XML
        /// string that is deserialized to ENDC.ENDC and applied per TRM block. With no flag set,
        /// the message is ignored and true is still returned.
        /// </summary>
        public bool HandleNotification(object sender, object Message)
        {
            if (isNotifiedFromMultiTechPanel || isNotifiedFromENDCHelper)
            {
                while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRadioConfigProperties();
                }
            }

            if (isNotifiedFromMultiTechPanel)
            {
                // A payload of any other type throws InvalidCastException here, outside a try
                // block.
                List<RRAProperties> rraPropertiesPerCarrier = (List<RRAProperties>)Message;

                PopulateRadioConfigProperties(rraPropertiesPerCarrier);

                isNotifiedFromMultiTechPanel = false;
            }
            else if (isNotifiedFromENDCHelper)
            {
                try
                {
                    XmlSerializer SerializerObj = new XmlSerializer(typeof(ENDC.ENDC));

                    System.IO.StringReader sr = new System.IO.StringReader((string)Message);

                    ENDC.ENDC endc = (ENDC.ENDC)SerializerObj.Deserialize(sr);

                    ApplyEndcValues(endc);
                    LoggerFactory.Logger.LogMessage("ENDC: Data parsed.", LogCategory.Info);

                    // Reset only on success; after a failure the flag stays set, so the next
                    // object message is again read as ENDC XML.
                    isNotifiedFromENDCHelper = false;
                }
                catch (Exception ex)
                {
                    LoggerFactory.Logger.LogMessage("ENDC: " + ex.Message, LogCategory.Error);
                }
            }
           
            return true;
        }

        /// <summary>
        /// Maps RRA entries onto carrier columns, always writing into the last column added, whose
        /// grid index equals RadioConfigPropertiesPerCarrier.Count(). For each entry it steps
        /// through the integers from 0 to the number of RRA property types, so each case runs at
        /// most once per entry, in the enum's numeric order. The TECH case adds a new column when
        /// the technology or carrier index differs, which lets the Rx and Tx entries of one carrier
        /// share a column.
        /// </summary>
        private void PopulateRadioConfigProperties(List<RRAProperties> RRAPropertiesPerCarrier)
        {
            int carrierIndex = 0;
            // lastTech starts null, so the first entry that reaches TECH with a non-null
            // technology adds a column.
            String lastTech = null;
            // lastBand and lastBandWidth carry the latest band and non-LTE bandwidth across
            // entries, for reuse after a Tx sub-technology change rebuilds the band lists.
            String lastBand = string.Empty;
            string lastBandWidth = string.Empty;

            for (int i = 0; i < RRAPropertiesPerCarrier.Count(); i++)
            {
                RRAProperties properties = RRAPropertiesPerCarrier[i];
                // The loop runs one integer past the member count; integers with no case go to
                // default.
                for (int propertyType = 0; propertyType <= Enum.GetValues(typeof(Constants.RRA.PropertyTypes)).Length; propertyType++)
                {
                    switch ((Constants.RRA.PropertyTypes)propertyType)
                    {
                        case Constants.RRA.PropertyTypes.CARRIER_IDX:
                            carrierIndex = Convert.ToInt16(properties.CarrierIndex);
                            // Only '1' counts as Rx here; every other indicator, empty included,
                            // writes the Tx carrier.
                            if (properties.RxTxIndicator.ValueSelected == "1")// RX
                            {
                                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CARRIER, RadioConfigPropertiesPerCarrier.Count(), properties.CarrierIndex);
                            }
                            else
                                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CARRIER, RadioConfigPropertiesPerCarrier.Count(), properties.CarrierIndex);
                            break;
                        case Constants.RRA.PropertyTypes.TECH:
                            // carrierIndex holds whatever CARRIER_IDX stored most recently, so
                            // whether this entry's text matches depends on the enum order of the
                            // two cases and on formatting; '01' never equals '1'.
                            if (properties.Technology.ValueSelected != lastTech || properties.CarrierIndex != carrierIndex.ToString())
                            {
                                AddRadioConfigProperties();
                            }
                            lastTech = properties.Technology.ValueSelected;

                            // SUB6 and MMW both select the SUB6 technology item, and the SUBTECH
                            // row tells them apart. LTE and other values are passed through
                            // unchanged as the technology text.
                            if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ||
                                properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString())
                            {                                
                                ControlUtils.SetComboBoxValue<Constants.Enums.Technology>(grdRadioConfigProperties, (int)XamlCmdRow.TECHNOLOGY, RadioConfigPropertiesPerCarrier.Count(), ((int)Constants.Enums.Technology.SUB6).ToString());
                            }
                            else
                            {
                                ControlUtils.SetComboBoxValue<Constants.Enums.Technology>(grdRadioConfigProperties, (int)XamlCmdRow.TECHNOLOGY, RadioConfigPropertiesPerCarrier.Count(), properties.Technology.ValueSelected);
                            }
                            break;
                        case Constants.RRA.PropertyTypes.BAND:
                            // lastBand is stored before the technology check, so values from
                            // technologies not handled below are remembered too.
                            lastBand = properties.Band.ValueSelected;
                            if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.LTE).ToString()) // LTE
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.LTE.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.LTE.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                            }
                            else if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString()) // SUB-6
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.SUB6.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.SUB6.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                            }
                            else if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString()) // MMW
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.MMW.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.MMW.Bands>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BAND, RadioConfigPropertiesPerCarrier.Count(), properties.Band.ValueSelected);
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.BANDWIDTH:
                            if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.LTE).ToString()) // LTE
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.LTE.Bandwidths>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BANDWIDTH, RadioConfigPropertiesPerCarrier.Count(), properties.Bandwidth.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.Enums.LTE.Bandwidths>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BANDWIDTH, RadioConfigPropertiesPerCarrier.Count(), properties.Bandwidth.ValueSelected);
                                }
                            }
                            else
                            {
                                // Only non-LTE bandwidths are remembered in lastBandWidth.
                                lastBandWidth = properties.Bandwidth.ValueSelected;
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.NR5G.BandwidthKhz>(grdRadioConfigProperties, (int)XamlCmdRow.RX_BANDWIDTH, RadioConfigPropertiesPerCarrier.Count(), properties.Bandwidth.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.NR5G.BandwidthKhz>(grdRadioConfigProperties, (int)XamlCmdRow.TX_BANDWIDTH, RadioConfigPropertiesPerCarrier.Count(), properties.Bandwidth.ValueSelected);
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.CHAN:
                            if (properties.RxTxIndicator.ValueSelected == "1")// RX
                            {
                                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_CHANNEL, RadioConfigPropertiesPerCarrier.Count(), properties.Channel);
                            }
                            else
                            {
                                ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_CHANNEL, RadioConfigPropertiesPerCarrier.Count(), properties.Channel);
                            }
                            break;
                        case Constants.RRA.PropertyTypes.SUB_CARRIER_SPACING:
                            if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ||
                               properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString())
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    ControlUtils.SetComboBoxValue<Constants.SubCarrierSpacingKhz>(grdRadioConfigProperties, (int)XamlCmdRow.RX_SUB_CARRIER_SPACING, RadioConfigPropertiesPerCarrier.Count(), properties.SubCarrierSpacing.ValueSelected);
                                }
                                else
                                {
                                    ControlUtils.SetComboBoxValue<Constants.SubCarrierSpacingKhz>(grdRadioConfigProperties, (int)XamlCmdRow.TX_SUB_CARRIER_SPACING, RadioConfigPropertiesPerCarrier.Count(), properties.SubCarrierSpacing.ValueSelected);
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.SUB_TECH:
                            if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ||
                                properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString())
                            {
                                if (properties.RxTxIndicator.ValueSelected == "1")// RX
                                {
                                    // SubTech and the Rx0 sub-technology both receive the SubTech
                                    // enum value as text: SUB6 for a SUB6 entry, MMW otherwise.
                                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].SubTech = RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Rx0SubTech = 
                                        (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ? ((int)(SubTech.SUB6)).ToString() : ((int)(SubTech.MMW)).ToString());
                                }
                                else
                                {
                                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].SubTech = RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Tx0SubTech =
                                        (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ? ((int)(SubTech.SUB6)).ToString() : ((int)(SubTech.MMW)).ToString());
                                }
                                // When this changes the SUBTECH selection,
                                // CmbSubTech_SelectionChanged rebuilds the band and bandwidth
                                // lists for the new sub-technology and, for MMW, empties and
                                // disables the path rows.
                                ControlUtils.SetComboBoxValue<Constants.RadioConfigure.SubTech>(grdRadioConfigProperties, (int)XamlCmdRow.SUBTECH,
                                    RadioConfigPropertiesPerCarrier.Count(), RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].SubTech);

                                //Last tech, band and bw was sub6. Assigning it to Mmw
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    // For Tx entries the remembered band and bandwidth are written
                                    // back onto the rebuilt Tx0 view models; the Rx view models
                                    // are not re-applied here.
                                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Tx0Band.ValueSelected = lastBand;
                                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Tx0Bandwidth.ValueSelected = lastBandWidth;
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.DEVICE:
                            int valueInt = 0;
                            // Non-numeric device text skips all device handling for the entry,
                            // including expanding the group.
                            if (Int32.TryParse(properties.RfmDevice, out valueInt))
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        // Forcing the flag to false and calling the handler always
                                        // leaves the Tx0 group expanded, so the device row is
                                        // visible.
                                        this.RadioConfigureExpanderStatus.Tx0Expander = false;
                                        radio_Configure_Tx0_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_RFM_DEVICE_0, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                        // Only chain 0 receives the continuous-mode and subframe
                                        // defaults, and only for SUB6 and MMW entries.
                                        if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ||
                                           properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString())// Sub-6 and MMW
                                        {
                                            RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Tx0ContinuousMode.ValueSelected = ((int)ContinuousMode.CONTINUOUS).ToString();
                                            RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Tx0SubFrameCfg.ValueSelected = ((int)(SubframeSymbolConfig.SSC_INDEX_0)).ToString();
                                        }
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        this.RadioConfigureExpanderStatus.Tx1Expander = false;
                                        radio_Configure_Tx1_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_RFM_DEVICE_1, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                    }
                                }
                                else
                                {
                                    // Any indicator other than '2' is handled as Rx here, while
                                    // CARRIER_IDX treats only '1' as Rx.
                                    if (properties.ChainIndex.ValueSelected == "0")
                                    {
                                        this.RadioConfigureExpanderStatus.Rx0Expander = false;
                                        radio_Configure_Rx0_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_0, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                        if (properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.SUB6).ToString() ||
                                            properties.Technology.ValueSelected == ((int)Constants.RRA.Technology.MMW).ToString())// Sub-6 and MMW
                                        {
                                            RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Rx0ContinuousMode.ValueSelected = ((int)ContinuousMode.CONTINUOUS).ToString();
                                            RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count() - 1].Rx0SubFrameCfg.ValueSelected = ((int)(SubframeSymbolConfig.SSC_INDEX_0)).ToString();
                                        }
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        this.RadioConfigureExpanderStatus.Rx1Expander = false;
                                        radio_Configure_Rx1_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_1, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        this.RadioConfigureExpanderStatus.Rx2Expander = false;
                                        radio_Configure_Rx2_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_2, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        this.RadioConfigureExpanderStatus.Rx3Expander = false;
                                        radio_Configure_Rx3_Expand_Click(null, null);
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_RFM_DEVICE_3, RadioConfigPropertiesPerCarrier.Count(), properties.RfmDevice);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.SIGNAL_PATH:
                            valueInt = 0;
                            // Signal path, antenna path, PLL, antenna number, NB and lane values
                            // are skipped for MMW entries and for non-numeric text.
                            if (Int32.TryParse(properties.SignalPath, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SIGNAL_PATH_0, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_SIGNAL_PATH_1, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_0, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_1, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_2, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_SIGNAL_PATH_3, RadioConfigPropertiesPerCarrier.Count(), properties.SignalPath);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.ANTENNA_PATH:
                            valueInt = 0;
                            if (Int32.TryParse(properties.AntennaPath, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_PATH_0, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_PATH_1, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_0, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_1, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_2, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_PATH_3, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaPath);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.PLL_ID:
                            valueInt = 0;
                            if (Int32.TryParse(properties.PLLID, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_PLL_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_PLL_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_2, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_PLL_ID_3, RadioConfigPropertiesPerCarrier.Count(), properties.PLLID);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.ANTENNA_NUMBER:
                            valueInt = 0;
                            // Antenna numbers go to TextBlocks through SetTextBlock, so they only
                            // change the display; GetRadioConfigPropertyValue keeps them out of
                            // the request.
                            if (Int32.TryParse(properties.AntennaNumber, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_NUMBER_0, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.TX_ANTENNA_NUMBER_1, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_NUMBER_0, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_NUMBER_1, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_NUMBER_2, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBlock(grdRadioConfigProperties, (int)XamlCmdRow.RX_ANTENNA_NUMBER_3, RadioConfigPropertiesPerCarrier.Count(), properties.AntennaNumber);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.NB_ID:
                            valueInt = 0;
                            // NB and lane IDs are written even when the current architecture hides
                            // their rows; UpdateArchitecture nulls them on every switch.
                            if (Int32.TryParse(properties.NBID, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_NB_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_NB_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_NB_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_NB_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_NB_ID_2, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_NB_ID_3, RadioConfigPropertiesPerCarrier.Count(), properties.NBID);
                                    }
                                }
                            }
                            break;
                        case Constants.RRA.PropertyTypes.LANE_ID:
                            valueInt = 0;
                            if (Int32.TryParse(properties.LaneID, out valueInt) &&
                                properties.Technology.ValueSelected != ((int)Constants.RRA.Technology.MMW).ToString())// <- subtech is mmw
                            {
                                if (properties.RxTxIndicator.ValueSelected == "2")// TX
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_LANE_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.TX_LANE_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                }
                                else
                                {
                                    if (properties.ChainIndex.ValueSelected == "0")// 0
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_LANE_ID_0, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "1")// 1
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_LANE_ID_1, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "2")// 2
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_LANE_ID_2, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                    else if (properties.ChainIndex.ValueSelected == "3")// 3
                                    {
                                        ControlUtils.SetTextBox(grdRadioConfigProperties, (int)XamlCmdRow.RX_LANE_ID_3, RadioConfigPropertiesPerCarrier.Count(), properties.LaneID);
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public bool HandleNotification(object sederr, string dictionaryName, Dictionary<string, string> dictionary)
        {
            // Dictionary messages are accepted and ignored.
            return true;
        }

        private void RadioConfigure_Drop(object sender, DragEventArgs e)
        {
            // Takes a dropped XML list of RRAProperties, asks for confirmation when carriers
            // exist, and rebuilds all columns from the list. A drop that is not a string is
            // ignored.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                if (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    if (MessageBox.Show("This will replace existing path data, are you sure?",
                            "Radio Configure", MessageBoxButton.YesNo) == MessageBoxResult.No)
                        return;
                }
            }
            else
            {
                return;
            }

            List<RRAProperties> RRAPropertiesPerCarrier = null;
            var data = (string)e.Data.GetData(DataFormats.StringFormat);

            XmlSerializer xs = new XmlSerializer(typeof(List<RRAProperties>));

            using (MemoryStream ms = new MemoryStream())
            {
                StreamWriter writer = new StreamWriter(ms);
                writer.Write(data);
                writer.Flush();
                ms.Position = 0;

                RRAPropertiesPerCarrier = (List<RRAProperties>)xs.Deserialize(ms);
            }

            // Existing carriers are removed only after the XML has been deserialized.
            while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
            {
                RemoveRadioConfigProperties();
            }

            // One column is added before population, and PopulateRadioConfigProperties adds
            // further columns when the technology or carrier changes.
            AddRadioConfigProperties();
            PopulateRadioConfigProperties(RRAPropertiesPerCarrier);
        }

        private void btnENDCHelper_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is created with 'Multi-Tech' and kept for later clicks; Show is called on
            // every click.
            if(endcHelperDlg == null)
            {
                endcHelperDlg = new InterTech.ENDCHelper.ENDCHelperDlg("Multi-Tech");
            }
            endcHelperDlg.Show();
        }

        /// <summary>
        /// Turns each TRM block into RRA entries and feeds them to PopulateRadioConfigProperties,
        /// which appends columns. A block's band and bandwidth are shared by all of its entries,
        /// and its PRB offsets go to the newest model afterwards. The shown caller clears the grid
        /// before calling this.
        /// </summary>
        private void ApplyEndcValues(ENDC.ENDC endc)
        {
            foreach (TRMBlock trm in endc.trm)
            {
                List<RRAProperties> RRAPropertiesPerCarrier = new List<RRAProperties>();

                foreach (RRABlock rra in trm.rra)
                {
                    RRAProperties RRAProperties = new RRAProperties();
                    RRAProperties.CarrierIndex = rra.carrierIndex;
                    RRAProperties.Channel = rra.channel;

                    RRAProperties.AntennaNumber = rra.antennaNumber;
                    RRAProperties.AntennaPath = rra.antennaPath;
                    RRAProperties.PLLID = rra.pllID;
                    RRAProperties.NBID = rra.nbID;
                    RRAProperties.LaneID = rra.laneID;
                    RRAProperties.RfmDevice = rra.rfmDevice;
                    RRAProperties.SignalPath = rra.signalPath;

                    RRAProperties.ChainIndex = new QComboBoxViewModel();
                    RRAProperties.ChainIndex.ValueSelected = rra.chainIndex;
                    RRAProperties.RxTxIndicator = new QComboBoxViewModel();
                    RRAProperties.RxTxIndicator.ValueSelected = rra.rxTxIndicator;

                    // An empty RFM context list gives each entry a non-null collection.
                    RRAProperties.RFMContextProperties = new List<RFMContext>();

                    RRAProperties.Technology = new QComboBoxViewModel();
                    RRAProperties.Technology.ValueSelected = rra.tech;

                    RRAProperties.Band = new QComboBoxViewModel();
                    // Band and bandwidth come from the TRM block rather than the RRA entry, so
                    // every carrier in the block uses the same values.
                    RRAProperties.Band.ValueSelected = trm.band;

                    RRAProperties.Bandwidth = new QComboBoxViewModel();
                    RRAProperties.Bandwidth.ValueSelected = trm.bandWidth;

                    RRAProperties.SubCarrierSpacing = new QComboBoxViewModel();
                    RRAProperties.SubCarrierSpacing.ValueSelected = rra.subCarrierSpacing;

                    RRAPropertiesPerCarrier.Add(RRAProperties);
                }
                PopulateRadioConfigProperties(RRAPropertiesPerCarrier);

                // Offsets are applied after population to the newest model, the last column this
                // block produced. An empty offset leaves the model's value as it was.
                if (!string.IsNullOrEmpty(trm.rxOffsetPRB))
                {
                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count - 1].Rx0OffsetPrb = trm.rxOffsetPRB;
                }

                if (!string.IsNullOrEmpty(trm.txOffsetPRB))
                {
                    RadioConfigPropertiesPerCarrier[RadioConfigPropertiesPerCarrier.Count - 1].Tx0OffsetPrb = trm.txOffsetPRB;
                }
            }
        }

        /// <summary>
        /// Records the architecture, nulls the NB and lane IDs on every carrier model, shows or
        /// hides the subcarrier spacing rows, and collapses every chain group. After this, the
        /// NB/lane visibility rule is applied again on the next expand. Values other than CV2, HI10
        /// and HI20ABOVE only null the IDs.
        /// </summary>
        public void UpdateArchitecture(Architecture arch)
        {
            CurrentArchitecture = arch;

            // Clear NB and Lane values before switching or parsing UI.
            for (int i = 0; i < RadioConfigPropertiesPerCarrier.Count(); i++)
            {
                // IDs are cleared before any row is toggled, so values entered under one
                // architecture are not carried into the next.
                ClearNBLaneProperties(i);
            }

            // Show or hide the subcarrier spacing rows.
            switch (CurrentArchitecture)
            {
                case Architecture.CV2:
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].SharedSizeGroup = "HideRadioConfig";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].Height = new GridLength(0);
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].SharedSizeGroup = "HideRadioConfig";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].Height = new GridLength(0);
                    // Reset the default subcarrier spacing setting of the combo box.
                    foreach(RadioConfigProperties properties in RadioConfigPropertiesPerCarrier)
                    {
                        // CV2 also clears both subcarrier spacing selections on every model, whose
                        // rows it has just hidden.
                        properties.Rx0SubCarrierSpacing.ClearComboBoxSelection();
                        properties.Tx0SubCarrierSpacing.ClearComboBoxSelection();
                    }
                    ToggleRadioConfigRows();
                    break;
                case Architecture.HI10:
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].SharedSizeGroup = "RadioConfigRequest";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].SharedSizeGroup = "RadioConfigRequest";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    ToggleRadioConfigRows();
                    break;
                case Architecture.HI20ABOVE:
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].SharedSizeGroup = "RadioConfigRequest";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].SharedSizeGroup = "RadioConfigRequest";
                    grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    ToggleRadioConfigRows();
                    break;
            }
        }
        private void ToggleRadioConfigRows()
        {
            // Collapses all six chain groups and resets their arrow icons without changing the
            // expander flags; the next click on a group flips its flag from whatever it held.
            ToggleExpandRadioConfigureTxRx(false, tx0Rows, imgTx0Expander);
            ToggleExpandRadioConfigureTxRx(false, tx1Rows, imgTx1Expander);
            ToggleExpandRadioConfigureTxRx(false, rx0Rows, imgRx0Expander);
            ToggleExpandRadioConfigureTxRx(false, rx1Rows, imgRx1Expander);
            ToggleExpandRadioConfigureTxRx(false, rx2Rows, imgRx2Expander);
            ToggleExpandRadioConfigureTxRx(false, rx3Rows, imgRx3Expander);
        }

        /// <summary>
        /// Clear various nb and lane values for switching architectures.
        /// </summary>
        private void ClearNBLaneProperties(int index)
        {
            // Clears the Tx0 and Rx0 to Rx3 NB and lane fields; null values are then left out when
            // the request is serialized.
            RadioConfigPropertiesPerCarrier[index].Rx0NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx1NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx2NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx3NBID = null;
            RadioConfigPropertiesPerCarrier[index].Tx0NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx0LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx1LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx2LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx3LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Tx0LaneID = null;
        }

        /// <summary>
        /// Hides the NB and Lane rows under RADIO CONFIG.
        /// NB - Nearby base.
        /// Lane - A small data pipeline within cable (mipi).
        /// </summary>
        private void HideNBLaneRows()
        {
            // Hides the NB and lane rows of all chains at once without touching expander flags or
            // icons; a later expand applies ToggleExpandRadioConfigureTxRx's own rule to these
            // rows again.
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_0].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_0].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_1].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_1].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_0].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_0].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_1].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_1].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_2].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_2].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_3].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_3].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_0].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_0].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_1].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_1].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_0].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_0].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_1].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_1].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_2].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_2].Height = new GridLength(0);
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_3].SharedSizeGroup = "HideRadioConfig";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_3].Height = new GridLength(0);
        }

        /// <summary>
        /// Shows the NB and Lane rows under RADIO CONFIG.
        /// NB - Nearby base.
        /// Lane - A small data pipeline within cable (mipi).
        /// </summary>
        private void ShowNBLaneRows()
        {
            // Puts those rows into the visible shared size group with Auto height even if their
            // chain group is collapsed; a later collapse or expand of a group overrides this for
            // that group.
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_0].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_0].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_1].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_NB_ID_1].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_0].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_0].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_1].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_1].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_2].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_2].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_3].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_NB_ID_3].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_0].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_0].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_1].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.TX_LANE_ID_1].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_0].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_0].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_1].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)Constants.RadioConfigure.XamlCmdRow.RX_LANE_ID_1].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_2].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_2].Height = GridLength.Auto;
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_3].SharedSizeGroup = "RadioConfigRequest";
            grdRadioConfigProperties.RowDefinitions[(int)XamlCmdRow.RX_LANE_ID_3].Height = GridLength.Auto;
        }
    }
}
