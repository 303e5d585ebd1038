/*
 * Builds and drives a grid-based panel for querying recommended radio allocations. Each carrier is
 * one grid column whose rows hold input controls bound to an RRAProperties object, plus read-only
 * output rows bound to that carrier's first RFMContext. SetUpRRA turns the per-carrier list into a
 * byte array, sends it through the MSM/MDM target API as RRAIn, and ParseRRAOutput writes the
 * type/value pairs returned in RRAOut back onto the enabled carriers. Add/remove handlers,
 * LoadPanelState and ApplyTechnologySpecificSettings keep the grid columns and
 * RRAPropertiesPerCarrier in step. SavePanelState and LoadPanelState round-trip the inputs through
 * panels named with PANEL_NAME plus the carrier index.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.ENDCHelper;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech;
using PropertySet = RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common.PropertySet;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA
{
    /// <summary>
    /// Interaction logic for QueryRecommendedRadioAllocationControl.xaml
    /// </summary>
    public partial class QueryRecommendedRadioAllocationControl : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        /// <summary>
        /// Prefix for saved panel names; carrier index n is stored as PANEL_NAME followed by n, and
        /// LoadPanelState looks panels up with the same prefix.
        /// </summary>
        private const string PANEL_NAME = "RRA_";
        private Delegate messageSendDelegate = null;
        /// <summary>
        /// Created on the first ENDC helper click and then reused, so later clicks show the same
        /// dialog instance instead of opening new ones.
        /// </summary>
        private ENDCHelperDlg endcHelperDlg = null;
        // ------------------------------------------------------------------------------------------
        // Enumerated XAML command rows                                                          ///
        // ------------------------------------------------------------------------------------------
        private enum XamlCmdRow
        {
            /// <summary>
            /// Each member's integer value is a grid row index used by AddRRAProperties and by the
            /// lookups in rra_Technology_Selection_Changed and LoadPanelState. Values follow
            /// declaration order (PROPERTY_LABEL is row 0, LANE_ID is row 24), so inserting or
            /// reordering a member shifts every later row index.
            /// </summary>
            PROPERTY_LABEL = 0,
            ENABLE,
            SUBSCRIPTION,
            TECHNOLOGY,
            SUBTECH,
            BAND,
            CHANNEL,
            BANDWIDTH,
            RX_TX,
            CHAIN,            
            CARRIER,
            RESOURCE_TYPE,
            REASON_TYPE,
            BANDWIDTH_PART,
            SUB_CARRIER_SPACING,
            /// <summary>
            /// BLANK and OUTPUT_HDR have no case in AddRRAProperties, so carrier columns leave
            /// these two rows empty.
            /// </summary>
            BLANK,
            OUTPUT_HDR,
            RFM_DEVICE,
            SIGNAL_PATH,
            ANT_PATH,
            ANT_NUM,
            PLL_ID,
            MSIM_TUNE_AWAY,
            NB_ID,
            LANE_ID,
            /// <summary>
            /// Not a real row: its value (25) is the row count and serves as the exclusive upper
            /// bound of the row loop in AddRRAProperties.
            /// </summary>
            NUM_XAML_ROWS,
        }

        /// <summary>
        /// Write-only: callers can hand in a delegate, but this class exposes no getter for it.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set
            {
                this.messageSendDelegate = value;
            }
        }

        /// <summary>
        /// Has the same signature as SetComboBoxValue(ComboBox, int), so that method can wrap
        /// itself in this delegate and queue itself on the combo box's dispatcher.
        /// </summary>
        private delegate void SetComboBoxValueCB(System.Windows.Controls.ComboBox cb, int value);

        /// <summary>
        /// One entry per carrier column, in column order. Grid column k (k ≥ 1) belongs to entry k
        /// − 1, because AddRRAProperties appends to both and RemoveRRAProperties removes the last
        /// of both.
        /// </summary>
        private List<RRAProperties> RRAPropertiesPerCarrier
        {
            get;
            set;
        }

        /// <summary>
        /// Passed together with RRAPropertiesPerCarrier to
        /// RFTestUtilities.PrepareRfTestCommandByteArray when SetUpRRA builds the request.
        /// </summary>
        private List<PropertySet> RRAPropertySets
        {
            get;
            set;
        }

        /// <summary>
        /// Request object for the target call. SetUpRRA fills its Properties byte array and
        /// NumProperties count just before each call.
        /// </summary>
        private RRAIn RRAIn
        {
            get;
            set;
        }

        /// <summary>
        /// Response object that the target call fills in. The error-code text blocks use this
        /// instance as their DataContext, so replacing it with a new object would leave them
        /// showing the old one.
        /// </summary>
        private RRAOut RRAOut
        {
            get;
            set;
        }

        public QueryRecommendedRadioAllocationControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because InitializeRRA sets DataContext on text
            // blocks that the XAML creates.
            InitializeRRA();
        }

        #region User Interface Event Handler functions

        /// <summary>
        /// Appends one new carrier column together with its RRAProperties entry.
        /// </summary>
        private void btnAddPath_Click(object sender, RoutedEventArgs e)
        {
            AddRRAProperties();
        }

        /// <summary>
        /// Drops the last carrier column and its RRAProperties entry.
        /// </summary>
        private void btnRemovePath_Click(object sender, RoutedEventArgs e)
        {
            RemoveRRAProperties();
        }

        private void rra_Technology_Selection_Changed(object sender, RoutedEventArgs e)
        {
            // Selection changes can fire while the control is still being built. Skipping them
            // until it is loaded avoids looking up sibling controls too early.
            if (!this.IsLoaded)
                return;

            try
            {
                ComboBox cb = sender as ComboBox;
                // The view model's string form is parsed as a Constants.Technology member name on
                // the next line. A string that is not a member name throws, and the catch below
                // logs it.
                QComboBoxViewModel cbvm = (QComboBoxViewModel)cb.DataContext;

                //  This works but is brittle. It expects the XAML to have nothing between non-RRA specific items for Technology, Band, Bandwidth, and Sub-Technology
                Constants.Technology tech = (Constants.Technology)Enum.Parse(typeof(Constants.Technology), cbvm.ToString());
                // Sibling controls are found by this grid column plus a XamlCmdRow row, so each
                // technology combo box only changes the controls of its own carrier.
                int ParentColumn = (int)cb.GetValue(Grid.ColumnProperty);
                ComboBox cmb_Band = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.BAND, ParentColumn) as ComboBox;
                // Clears the band list and refills it with the chosen technology's band enum,
                // which also drops any band selected earlier.
                SetTechologySpecificBandEnum(cmb_Band.DataContext as RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel, tech);
                ComboBox cmb_Bandwidth = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.BANDWIDTH, ParentColumn) as ComboBox;
                SetTechologySpecificBandwidthEnum(cmb_Bandwidth.DataContext as RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel, tech);
                ComboBox cmb_Bandwidth2 = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.BANDWIDTH, ParentColumn) as ComboBox;
                // Bandwidth stays usable only for LTE, SUB6 and MMW, the technologies that
                // SetTechologySpecificBandwidthEnum has a list for. For any other technology that
                // list is left empty, so the combo box is cleared, disabled and dimmed.
                if (tech.Equals(Constants.Technology.LTE) || tech.Equals(Constants.Technology.SUB6) || tech.Equals(Constants.Technology.MMW))
                {
                    cmb_Bandwidth2.IsEnabled = true;
                    cmb_Bandwidth2.Opacity = 1.0;
                }
                else
                {
                    // SelectedIndex −1 clears the selection before the control is disabled, so a
                    // greyed-out control does not keep a stale value.
                    cmb_Bandwidth2.SelectedIndex = -1;
                    cmb_Bandwidth2.IsEnabled = false;
                    cmb_Bandwidth2.Opacity = 0.5;
                }
                // Sub-technology can only be chosen for LTE; for every other technology it is
                // cleared and dimmed the same way.
                ComboBox cmb_SubTechnology = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.SUBTECH, ParentColumn) as ComboBox;
                if (tech.Equals(Constants.Technology.LTE))
                {
                    cmb_SubTechnology.IsEnabled = true;
                    cmb_SubTechnology.Opacity = 1.0;
                }
                else
                {
                    cmb_SubTechnology.SelectedIndex = -1;
                    cmb_SubTechnology.IsEnabled = false;
                    cmb_SubTechnology.Opacity = 0.5;
                }
                TextBox tbox_BandwidthPart = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.BANDWIDTH_PART, ParentColumn) as TextBox;
                ComboBox cb_SubCarrierSpacing = ControlFactory.GetControlFromGrid(grdRRAProperties, (int)XamlCmdRow.SUB_CARRIER_SPACING, ParentColumn) as ComboBox;
                // Bandwidth part and subcarrier spacing are editable only for SUB6. For other
                // technologies the text is emptied and the spacing selection is cleared.
                if (tech.Equals(Constants.Technology.SUB6))
                {
                    tbox_BandwidthPart.IsEnabled = true;
                    tbox_BandwidthPart.Opacity = 1.0;
                    cb_SubCarrierSpacing.IsEnabled = true;
                    cb_SubCarrierSpacing.Opacity = 1.0;
                }
                else
                {
                    tbox_BandwidthPart.Text = "";
                    tbox_BandwidthPart.IsEnabled = false;
                    tbox_BandwidthPart.Opacity = 0.5;
                    cb_SubCarrierSpacing.SelectedIndex = -1;
                    cb_SubCarrierSpacing.IsEnabled = false;
                    cb_SubCarrierSpacing.Opacity = 0.5;
                }
            }
            catch (Exception)
            {
                // Any exception in the lookups or the parse ends the handler here. Steps already
                // applied stay in place, so a column can be left partly updated.
                RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("Failed to toggle technology",
                LogCategory.Error);
            }
        }

        private void recommended_Radio_Allocation_Click(object sender, RoutedEventArgs e)
        {
            // Runs the whole query: it builds the request, calls the target and parses the reply.
            SetUpRRA();
        }

        private void btnENDCHelper_Click(object sender, RoutedEventArgs e)
        {
            // Built lazily on first use; after that, Show is called on the same instance each
            // time.
            if (endcHelperDlg == null)
            {
                endcHelperDlg = new ENDCHelperDlg("ENDC LTE");
            }
            endcHelperDlg.Show();
        }
        #endregion

        /// <summary>
        /// Each call appends exactly one more carrier column; it does not reset the existing ones.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            AddRRAProperties();
        }

        #region Save/Load App State Support
        public PanelCollection SavePanelState()
        {
            int numProperties = 0;
            var pc = new PanelCollection();
            var properties = new List<List<PropertySet>>();
            // Fills properties with one inner list per carrier. The inner lists come from
            // RFTestUtilities and RRAPropertiesPerCarrier, so the saved values match what the
            // debug command builder sees.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(properties, RRAPropertiesPerCarrier, ref numProperties);
            for (var loop = 0; loop < properties.Count; ++loop)
            {
                // Carrier list n is saved under PANEL_NAME + n, for example the first carrier as
                // "RRA_0"; LoadPanelState reads the same names back.
                var p = new panel(PANEL_NAME + loop.ToString());
                var ps = properties[loop];

                for (var i = 0; i < ps.Count; ++i)
                {
                    // Each entry's name is the property type's ToString and its value the property
                    // value's ToString. LoadPanelState only uses entries whose name parses as an
                    // integer.
                    p.Add_UIData(ps[i].PropType.ToString(), ps[i].PropValue.ToString());
                }
                pc.Add_Panel(p);
            }
            return pc;
        }

        public bool LoadPanelState(PanelCollection pc)
        {
            int val = 0;
            // Removes carriers until only column 0 is left, so loading always starts from zero
            // carrier columns and an empty RRAPropertiesPerCarrier.
            while (this.grdRRAProperties.ColumnDefinitions.Count > 1)
            {
                RemoveRRAProperties();
            }
            int col = 0;
            int idx = -1;
            // Only panels with suffixes 0 through 9 are read; saved carriers beyond the tenth are
            // ignored.
            for (int loop = 0; loop < 10; loop++)
            {
                // Panel n maps to grid column n + 1, because column 0 is kept through the reset
                // above.
                col = loop + 1;
                var p = pc.GetPanel(PANEL_NAME + loop.ToString());
                if (p != null)
                {
                    if (p.UIData != null)
                    {
                        // The column has to exist before its controls can be filled, so a fresh
                        // carrier is appended first and then loaded entry by entry.
                        AddRRAProperties();
                        for (int i = 0; i < p.UIData.Length; ++i)
                        {
                            // Names that are not integers are skipped. Integer names are cast to
                            // SaveOrder, and values with no case fall through to default.
                            if (!int.TryParse(p.UIData[i].name, out idx))
                                continue;

                            switch ((SaveOrder)idx)
                            {
                                case SaveOrder.SelectCarrier:
                                    LoadCheckBox(p, i, (int)XamlCmdRow.ENABLE, col);
                                    break;
                                case SaveOrder.Channel:
                                    LoadTextBox(p, i, (int)XamlCmdRow.CHANNEL, col);
                                    break;
                                case SaveOrder.CarrierIndex:
                                    LoadTextBox(p, i, (int)XamlCmdRow.CARRIER, col);
                                    break;
                                case SaveOrder.BandwidthPart:
                                    LoadTextBox(p, i, (int)XamlCmdRow.BANDWIDTH_PART, col);
                                    break;
                                case SaveOrder.Subscription:
                                    // LoadComboBox parses the saved text as a member of the given
                                    // enum and selects that member's position in the enum's value
                                    // list.
                                    LoadComboBox<Constants.SubscriptionIndex>(p, i, (int)XamlCmdRow.SUBSCRIPTION, col);
                                    break;
                                case SaveOrder.Technology:
                                    // Besides loading the combo box, this keeps the numeric
                                    // technology in val, which the Band and Bandwidth cases below
                                    // use to pick the right enum.
                                    if (int.TryParse(p.UIData[i].value, out val))
                                        LoadComboBox<Constants.Technology>(p, i, (int)XamlCmdRow.TECHNOLOGY, col);
                                    break;
                                case SaveOrder.SubTechnology:
                                    LoadComboBox<Constants.SubTechnology>(p, i, (int)XamlCmdRow.SUBTECH, col);
                                    break;
                                case SaveOrder.Band:
                                    // tech comes from val as left by the most recent Technology
                                    // entry. So Band must come after Technology in the panel's
                                    // entry order. Otherwise val is still 0 or holds the previous
                                    // panel's technology, since val is not reset between panels.
                                    Constants.Technology tech = (Constants.Technology)val;
                                    switch (tech)
                                    {
                                        case Constants.Technology.CDMA:
                                            LoadComboBox<Constants.CDMABands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.WCDMA:
                                            LoadComboBox<Constants.WCDMABands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.GSM:
                                            LoadComboBox<Constants.GSMBands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.LTE:
                                            LoadComboBox<Constants.LTEBands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.TD_SCDMA:
                                            LoadComboBox<Constants.TDSCDMABands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.HDR:
                                            // HDR shares the CDMA band enum, matching
                                            // SetTechologySpecificBandEnum.
                                            LoadComboBox<Constants.CDMABands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.SUB6:
                                            LoadComboBox<Constants.Enums.SUB6.Bands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        case Constants.Technology.MMW:
                                            LoadComboBox<Constants.Enums.MMW.Bands>(p, i, (int)XamlCmdRow.BAND, col);
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case SaveOrder.Bandwidth:
                                    // Uses the same val dependency as Band. Only LTE and the two
                                    // NR technologies load a bandwidth, since they are the only
                                    // ones with a bandwidth list.
                                    tech = (Constants.Technology)val;
                                    switch (tech)
                                    {
                                        case Constants.Technology.LTE:
                                            LoadComboBox<Constants.Bandwidth>(p, i, (int)XamlCmdRow.BANDWIDTH, col);
                                            break;
                                        case Constants.Technology.MMW:
                                        case Constants.Technology.SUB6:
                                            LoadComboBox<Constants.NR5G.BandwidthKhz>(p, i, (int)XamlCmdRow.BANDWIDTH, col);
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case SaveOrder.RxTxIndicator:
                                    LoadComboBox<Constants.RxTxIndicator>(p, i, (int)XamlCmdRow.RX_TX, col);
                                    break;
                                case SaveOrder.SubCarrierSpacing:
                                    LoadComboBox<Constants.SubCarrierSpacingKhz>(p, i, (int)XamlCmdRow.SUB_CARRIER_SPACING, col);
                                    break;
                                case SaveOrder.Chain:
                                    LoadComboBox<Constants.ChainIndex>(p, i, (int)XamlCmdRow.CHAIN, col);
                                    break;
                                case SaveOrder.Resource:
                                    LoadComboBox<Constants.ResourceType>(p, i, (int)XamlCmdRow.RESOURCE_TYPE, col);
                                    break;
                                case SaveOrder.Reason:
                                    LoadComboBox<Constants.ReasonType>(p, i, (int)XamlCmdRow.REASON_TYPE, col);
                                    break;
                                default:
                                    break;
                            }
                        }// for each carrier on command line (i)
                    }// if command line has elements (p.UIData != null)
                }// if grid column (carrier) exists in panel collection (p != null)
            }// for each carrier grid loop

            // Returns true whenever no exception escapes, however many panels were found or
            // loaded.
            return true;
        }

        private void LoadCheckBox(panel p, int pIndex, int row, int col)
        {
            string name = p.UIData[pIndex].name;
            string val = p.GetValue(name);
            CheckBox chk = (CheckBox)ControlFactory.GetControlFromGrid(grdRRAProperties, row, col);
            // Only the exact text "1" checks the box; any other value, including an empty one,
            // unchecks it.
            if (val == "1")
                chk.IsChecked = true;
            else
                chk.IsChecked = false;
        }

        private void LoadTextBox(panel p, int pIndex, int row, int col)
        {
            string name = p.UIData[pIndex].name;
            string val = p.GetValue(name);
            // An empty or missing value leaves the text box as it was, so the box's default text
            // survives.
            if (!string.IsNullOrEmpty(val))
            {
                TextBox tb = (TextBox)ControlFactory.GetControlFromGrid(grdRRAProperties, row, col);
                tb.Text = val;
                // Moves keyboard focus to the text box right after its text is set.
                tb.Focus();
            }
        }

        private void LoadComboBox<T>(panel p, int pIndex, int row, int col)
        {
            string name = p.UIData[pIndex].name;
            string val = p.GetValue(name);
            // An empty value leaves the combo box untouched. A non-empty value is handed to
            // ControlUtils.SetComboBoxValue for this enum type.
            if (val.Length > 0)
            {
                ComboBox cb = (ComboBox)ControlFactory.GetControlFromGrid(grdRRAProperties, row, col);
                ControlUtils.SetComboBoxValue<T>(cb, val);
            }
        }

        public static void SetComboBoxValue(ComboBox cb, int value)
        {
            // WPF controls may only be changed on their own dispatcher thread. From another thread
            // the call is queued with BeginInvoke and runs later, not before this method returns.
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                // The queued call re-enters this same method on the UI thread, where CheckAccess
                // succeeds and the index is set directly.
                SetComboBoxValueCB cbfunc = new SetComboBoxValueCB(QueryRecommendedRadioAllocationControl.SetComboBoxValue);
                System.Windows.Threading.Dispatcher formDispatcher = cb.Dispatcher;
                formDispatcher.BeginInvoke(cbfunc, cb, value);
            }
        }

        public static void SetComboBoxValue<T>(ComboBox combo, string selectedValue)
        {
            // Enum.Parse accepts a member name or a numeric string. Text matching neither throws,
            // and nothing here catches it.
            T census = (T)Enum.Parse(typeof(T), selectedValue);

            // Now get its index.  "census" is a member of the enum type
            int selInd = Array.IndexOf(Enum.GetValues(census.GetType()), census);
            // The index into Enum.GetValues is used as SelectedIndex, which only matches when the
            // combo box lists the enum's values in that same order. For example, the third value
            // of the enum selects item 2.
            SetComboBoxValue(combo, Convert.ToInt32(selInd));
        }

        #endregion

        #region QUERY RRA private functions

        private void InitializeRRA()
        {
            // Starts with no carriers; columns and entries are added later through
            // AddRRAProperties.
            RRAPropertiesPerCarrier = new List<RRAProperties>();
            this.RRAIn = new RRAIn();
            // "---" is the placeholder shown in the error-code text blocks until a query fills in
            // real codes. Properties starts as an empty list, so ParseRRAOutput finds nothing to
            // do before the first reply.
            this.RRAOut = new RRAOut()
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<long>()
            };

            tblRRAErrorCode.DataContext = this.RRAOut;
            tblRRAErrorCodeSpecific.DataContext = this.RRAOut;
        }

        private void SetTechologySpecificBandEnum(RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel qComboBoxViewModel, Constants.Technology Technology)
        {
            if (qComboBoxViewModel != null)
            {
                // Existing items are removed first, so switching technology replaces the band list
                // instead of adding to it.
                qComboBoxViewModel.RemoveAllItems();

                switch (Technology)
                {
                    case Constants.Technology.CDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                        break;
                    case Constants.Technology.WCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.WCDMABands>();
                        break;
                    case Constants.Technology.GSM:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.GSMBands>();
                        break;
                    case Constants.Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.LTEBands>();
                        break;
                    case Constants.Technology.TD_SCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.TDSCDMABands>();
                        break;
                    // HDR uses the CDMA band list.
                    case Constants.Technology.HDR:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                        break;
                    case Constants.Technology.SUB6:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
                        break;
                    case Constants.Technology.MMW:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.MMW.Bands>();
                        break;
                    // Any technology not listed leaves the combo box empty after RemoveAllItems.
                    default:
                        break;
                }
            }
        }

        private void SetTechologySpecificBandwidthEnum(RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel qComboBoxViewModel, Constants.Technology Technology)
        {
            if (qComboBoxViewModel != null)
            {
                // As with bands, the old list is cleared first. Technologies other than LTE, MMW
                // and SUB6 end up with an empty bandwidth list.
                qComboBoxViewModel.RemoveAllItems();

                switch (Technology)
                {
                    case Constants.Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Bandwidth>();
                        break;
                    case Constants.Technology.MMW:
                    case Constants.Technology.SUB6:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
                        break;
                    default:
                        break;
                }
            }
        }

        private void AddRRAProperties()
        {
            var RRAProps = new RRAProperties();
            RRAProps.Init();
            var rfmContext = new RFMContext();
            rfmContext.Init();
            // Every carrier starts with exactly one RFMContext at index 0. The output rows bind to
            // that object, and ParseRRAOutput keeps it in place.
            RRAProps.RFMContextProperties.Add(rfmContext);
            RRAPropertiesPerCarrier.Add(RRAProps);

            // ------------------------------------------------------------------------------------------
            // Add new column                                                                           //
            // ------------------------------------------------------------------------------------------
            grdRRAProperties.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = GridLength.Auto
            });
            // The new column is the last one, so its index is the column count minus one; for
            // example, the first carrier after the label column gets index 1.
            int columnIndex = grdRRAProperties.ColumnDefinitions.Count - 1;

            // ------------------------------------------------------------------------------------------
            // 0. Row "Group" textblock                                                                 //
            // ------------------------------------------------------------------------------------------
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark, null),
                grdRRAProperties,
                (int)XamlCmdRow.PROPERTY_LABEL,
                columnIndex);

            // Starts at ENABLE because row 0 is filled just above. Rows without a case (BLANK,
            // OUTPUT_HDR) get no control.
            for (int loop = (int)XamlCmdRow.ENABLE; loop < (int)XamlCmdRow.NUM_XAML_ROWS; loop++)
            {
                switch ((XamlCmdRow)loop)
                {
                    // ------------------------------------------------------------------------------------------
                    // 1. Row ENABLE checkbox                                                                 //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.ENABLE:
                        {
                            // The check box is bound to SelectCarrier on this carrier's
                            // properties. GetNextActiveCarrierIndex reads that flag to decide
                            // which carriers receive parsed output.
                            var b = new Binding("SelectCarrier");
                            b.Source = RRAProps;

                            ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(
                                ControlFactory.ControlColor.Dark,
                                true,
                                b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }

                        break;
                    // ------------------------------------------------------------------------------------------
                    // 2. Row SUBSCRIPTION combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.SUBSCRIPTION:
                        {
                            // Each carrier gets its own view model instance, so combo boxes in
                            // different columns do not share selections.
                            RRAProps.SubscriptionIndex = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                            RRAProps.SubscriptionIndex.SetComboBoxDataContext<Constants.SubscriptionIndex>();

                            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.SubscriptionIndex), grdRRAProperties, loop, columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 3. Row TECHNOLOGY combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.TECHNOLOGY:
                        RRAProps.Technology = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.Technology.SetComboBoxDataContext<Constants.Technology>();
                        System.Windows.Controls.ComboBox cbTechnology = ControlFactory.GetQComboBox(RRAProps.Technology);
                        // Only the technology combo box gets a change handler; it drives the band
                        // list, bandwidth list and enable state of the other rows in this column.
                        cbTechnology.SelectionChanged += new SelectionChangedEventHandler(this.rra_Technology_Selection_Changed);
                        ControlFactory.AddControlInGrid(cbTechnology, grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 4. Row SUBTECH combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.SUBTECH:
                        RRAProps.SubTechnology = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.SubTechnology.SetComboBoxDataContext<Constants.SubTechnology>();
                        System.Windows.Controls.ComboBox cbSubTechnology = ControlFactory.GetQComboBox(RRAProps.SubTechnology);
                        ControlFactory.AddControlInGrid(cbSubTechnology, grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 5. Row BAND combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.BAND:
                        // No enum is attached here, so the band list stays empty until a
                        // technology is selected.
                        RRAProps.Band = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.Band), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 6. Row CHANNEL textbox                                                                      //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.CHANNEL:
                        {
                            var b = new Binding("Channel");
                            b.Source = RRAProps;

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, b, 0, ControlFactory.ControlSize.Regular),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 7. Row BANDWIDTH combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.BANDWIDTH:
                        RRAProps.Bandwidth = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        // Starts with the LTE bandwidth list. rra_Technology_Selection_Changed
                        // replaces it when the technology changes.
                        RRAProps.Bandwidth.SetComboBoxDataContext<Constants.Bandwidth>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.Bandwidth), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 8. Row RX_TX combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.RX_TX:
                        RRAProps.RxTxIndicator = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.RxTxIndicator.SetComboBoxDataContext<Constants.RxTxIndicator>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.RxTxIndicator), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 9. Row CHAIN combobox                                                             //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.CHAIN:
                        RRAProps.ChainIndex = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.ChainIndex.SetComboBoxDataContext<Constants.ChainIndex>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.ChainIndex), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 10. Row CARRIER textbox                                                                      //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.CARRIER:
                        {
                            var b = new Binding("CarrierIndex");
                            b.Source = RRAProps;

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, b, 0, ControlFactory.ControlSize.Regular),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 11. Row RESOURCE_TYPE combobox                                                       //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.RESOURCE_TYPE:
                        RRAProps.ResourceType = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.ResourceType.SetComboBoxDataContext<Constants.ResourceType>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.ResourceType), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 12. Row REASON_TYPE combobox                                                       //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.REASON_TYPE:
                        RRAProps.ReasonType = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.ReasonType.SetComboBoxDataContext<Constants.ReasonType>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.ReasonType), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 13. Row BANDWIDTH_PART textbox                                                                      //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.BANDWIDTH_PART:
                        {
                            var b = new Binding("BandwidthPart");
                            b.Source = RRAProps;

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, b, 0, ControlFactory.ControlSize.Regular),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 14. Row SUB_CARRIER_SPACING combobox                                                       //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.SUB_CARRIER_SPACING:
                        RRAProps.SubCarrierSpacing = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
                        RRAProps.SubCarrierSpacing.SetComboBoxDataContext<Constants.SubCarrierSpacingKhz>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(RRAProps.SubCarrierSpacing), grdRRAProperties, loop, columnIndex);
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 17. Row RFM_DEVICE textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.RFM_DEVICE:
                        {
                            var b = new Binding("RfmDevice");
                            b.Source = RRAProps.RFMContextProperties;

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 18. Row SIGNAL_PATH textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.SIGNAL_PATH:
                        {
                            var b = new Binding("SignalPath");
                            // Output rows are read-only text blocks bound to
                            // RFMContextProperties[0]. Values that ParseRRAOutput writes into that
                            // object appear here, while extra contexts it appends have no row of
                            // their own.
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 19. Row ANT_PATH textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.ANT_PATH:
                        {
                            var b = new Binding("AntennaPath");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 20. Row ANT_NUM textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.ANT_NUM:
                        {
                            var b = new Binding("AntennaNumber");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 21. Row PLL_ID textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.PLL_ID:
                        {
                            var b = new Binding("PLLID");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 22. Row MSIM_TUNE_AWAY textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.MSIM_TUNE_AWAY:
                        {
                            var b = new Binding("Msim_Tune_Away");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 23. Row NB_ID textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.NB_ID:
                        {
                            var b = new Binding("NBID");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                    // ------------------------------------------------------------------------------------------
                    // 24. Row LANE_ID textbox                                                                  //
                    // ------------------------------------------------------------------------------------------
                    case XamlCmdRow.LANE_ID:
                        {
                            var b = new Binding("LaneID");
                            b.Source = RRAProps.RFMContextProperties[0];

                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b),
                                grdRRAProperties,
                                loop,
                                columnIndex);
                        }
                        break;
                }//  Switch loop

            }
            //// ------------------------------------------------------------------------------------------ 
            //// Reset +- button                                                                         ///
            //// ------------------------------------------------------------------------------------------
            try
            {
                // Run after every add and remove so the add/remove buttons reflect the new column
                // count. If it fails, only an error is logged and the new column stays.
                RFTestUtilities.ToggleAddRemoveButton(grdRRAProperties, btnAddPath, btnRemovePath, 10000, 2);
            }
            catch (Exception)
            {
                RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("Failed to toggle -+ button", LogCategory.Error);

            }
        }  //// end add path function

        private void RemoveRRAProperties()
        {
            // Removes only the last column, which pairs with dropping the last list entry on the
            // next line. Calling this with no list entries throws on RemoveAt.
            ControlFactory.RemoveColumnsInGrid(grdRRAProperties, grdRRAProperties.ColumnDefinitions.Count - 1, grdRRAProperties.ColumnDefinitions.Count - 1);
            RRAPropertiesPerCarrier.RemoveAt(RRAPropertiesPerCarrier.Count - 1);
            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdRRAProperties, btnAddPath, btnRemovePath, 10000, 2);
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to toggle -+ button", LogCategory.Error);
            }
        }

        private void SetUpRRA()
        {
            byte MSMMDM_API;
            int num_properties = 0;
            byte[] properties;

            //  Extract properties from UI
            try
            {
                // Turns the per-carrier UI state into the request byte array and sets
                // num_properties to the number of properties packed.
                properties = RFTestUtilities.PrepareRfTestCommandByteArray<RRAProperties>(RRAPropertySets, RRAPropertiesPerCarrier, ref num_properties);
                RRAIn.Properties = properties;
                RRAIn.NumProperties = Convert.ToUInt32(num_properties);
                string sndmsgd = string.Empty;
                string rcvmsgd = string.Empty;
                // The API name comes from the query button's Tag. The sorted lists from
                // CommandObjectParser describe the input and output objects, and the call fills
                // RRAOut in place along with the sent and received message texts.
                MSMMDM_API = TargetFactory.Target.MSMMDMTarget.CallAPI(
                               btnRRA.Tag.ToString(),
                               ref sndmsgd,
                               ref rcvmsgd,
                               CommandObjectParser.GetSortedListFromCommandObject(RRAIn),
                               RRAIn,
                               CommandObjectParser.GetSortedListFromCommandObject(RRAOut),
                               RRAOut);

                RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("SEND: " + sndmsgd, LogCategory.Info);

                //  Call and check output
                if (MSMMDM_API == 1)
                {
                    RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("REC: " + rcvmsgd, LogCategory.Info);
                    ParseRRAOutput();
                }
                else
                {
                    RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("Failed: " + this.btnRRA.Tag.ToString() + "()", LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed: " + this.btnRRA.Tag.ToString() + "()", LogCategory.Error);
                // Every exception logs the generic failure. The exception's own message is also
                // logged only when its Source is "QMSL_CommandCenter".
                if (exc.Source == "QMSL_CommandCenter")
                {
                    LoggerFactory.Logger.LogMessage(exc.Message, LogCategory.Error);
                }
            }
        }


        private void ParseRRAOutput()
        {
            try
            {
                // Parsing runs only when at least one value came back and the reported count
                // matches the list length; otherwise the previous output is left as it was.
                if (RRAOut.NumProperties > 0 && RRAOut.NumProperties == RRAOut.Properties.Count)
                {
                    int currentCarrier = -1;
                    int currentProperty = 0;
                    bool isNewProperty = false;
                    // Properties is read as pairs: the element at i is the property type and the
                    // one at i + 1 is its value. An odd-length list makes the last read go out of
                    // range, and the catch below logs it.
                    for (int i = 0; i < RRAOut.Properties.Count; i += 2)
                    {
                        uint sizePropertyEnum = Convert.ToUInt32(RRAOut.Properties[i]);
                        long value = Convert.ToInt64(RRAOut.Properties[i + 1]);
                        // Example pairs
                        // (SubscriptionIndex,0)(RfmDevice,5)(SignalPath,2)(RfmDevice,7) with
                        // carrier 0 disabled and carrier 1 enabled: currentCarrier goes from −1 to
                        // 1, RfmDevice 5 trims to one context and sets it, SignalPath 2 fills that
                        // context, and RfmDevice 7 appends a second context, making
                        // currentProperty 1.
                        switch ((Constants.RecommendedRadioAllocationPropertyTypes)sizePropertyEnum)
                        {
                            // Each SubscriptionIndex marks the start of the next carrier's block;
                            // it moves on to the next enabled carrier and resets isNewProperty.
                            case Constants.RecommendedRadioAllocationPropertyTypes.SubscriptionIndex:
                                currentCarrier = GetNextActiveCarrierIndex(currentCarrier, RRAPropertiesPerCarrier);
                                isNewProperty = false;
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.RfmDevice:
                                // The first RfmDevice in a block cuts the list back to its
                                // original index-0 context, dropping contexts from an earlier
                                // query. Each later RfmDevice in the same block appends a new
                                // context.
                                if (isNewProperty)
                                {
                                    RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties.Add(new RFMContext());
                                }
                                else
                                {
                                    RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties.RemoveRange(1, RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties.Count - 1);
                                }
                                isNewProperty = true;
                                // All following fields up to the next RfmDevice go into this last
                                // context.
                                currentProperty = RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties.Count - 1;
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].RfmDevice = value.ToString();
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.SignalPath:
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].SignalPath = value.ToString();
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.AntennaPath:
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].AntennaPath = value.ToString();
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.AntennaNumber:
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].AntennaNumber = value.ToString();
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.PLLID:
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].PLLID = value.ToString();
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.MSIM_TUNE_AWAY:
                                // Any non-zero value shows as "TRUE" and zero as "false".
                                if (value != 0)
                                    RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].Msim_Tune_Away = "TRUE";
                                else
                                    RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].Msim_Tune_Away = "false";
                                break;
                            case Constants.RecommendedRadioAllocationPropertyTypes.PathFilterType:
                                RRAPropertiesPerCarrier[currentCarrier].RFMContextProperties[currentProperty].PathFilterType = value.ToString();
                                break;
                            default:
                                break;
                        }//  Switch statement
                    }//  For each property (i)
                }//  If properties received > 0
            }//  Try statement
            catch (Exception)
            {
                // Failures such as no enabled carrier being left or a field arriving before any
                // SubscriptionIndex (index −1) throw on list access. They end parsing here, and
                // values already written stay.
                LoggerFactory.Logger.LogMessage("Failed to parse RRA output", LogCategory.Error);
            }
        }

        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<RRAProperties> rraPropertyList)
        {
            int nextCarrierIndex = currentCarrierIndex;
            nextCarrierIndex++;
            // Skips carriers whose SelectCarrier flag converts to false. For example, from −1 with
            // flags [false, true] it returns 1.
            while (nextCarrierIndex < rraPropertyList.Count)
            {
                if (!Convert.ToBoolean(rraPropertyList[nextCarrierIndex].SelectCarrier))
                    nextCarrierIndex++;
                else
                    break;
            }

            // Returns the list count when no later carrier is enabled, so the caller's next
            // indexing with it throws.
            return nextCarrierIndex;
        }
        #endregion
    }
}
