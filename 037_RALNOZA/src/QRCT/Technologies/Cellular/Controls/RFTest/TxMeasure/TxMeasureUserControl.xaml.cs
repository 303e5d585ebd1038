/*
 * Handles the Tx Measure panel's user events. It forwards button clicks to setup, run, browse and
 * save helpers, and it tracks which carrier's debug data is selected. Each section header click
 * flips a flag in TxMeasExpanderStatus and passes that flag, the section's row list and its header
 * block to ToggleExpandTxMeasResponse. Unit dropdown changes go to ConvertTxMeasureUnits with the
 * matching response field. ORFS switching rows are rebound straight to dBc or dBm properties.
 * Carrier i of the per-carrier lists sits in grid column i + 1, so every handler converts between
 * the two with a one-column offset.
 */
using RALNOZA.QRCT.ModuleLib.Helpers;
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.WPF.Controls.CustomControls;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Constants = RALNOZA.QRCT.Technologies.Cellular.Constants;
    using IQCaptureChartWindow = RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common.IQCaptureChartWindow;

    /// <summary>
    /// Interaction logic for TxMeasureUserControl.xaml
    /// </summary>
    public partial class TxMeasureUserControl : QUserControl
    {
        /// <summary>
        /// Fixed row indices named for the RFM device, averaging count and Tx carrier entries. Each
        /// value is a position in a grid row layout, so it must change if rows are inserted above
        /// it.
        /// </summary>
        private const int RFM_DEVICE_ROW = 4;
        private const int NUM_AVG_ROW = 2;
        private const int TX_CARRIER_ROW = 3;

        /// <summary>
        /// Panel Name for Tx Measure INI
        /// </summary>
        private const string PANEL_NAME = "TX_MEAS_";

        /// <summary>
        /// The radio button for rx iq measure.
        /// </summary>
        private RadioButton radioButtonRxIq;

        /// <summary>
        /// Selected Carrier for Debug Data Information
        /// </summary>
        private int selectedCarrier = 0;

        /// <summary>
        /// The Log Message Delegate from the GUI.Should be set by the GUI.
        /// Invoked to add messages to the scrolling status
        /// message window.
        /// </summary>
        private Delegate logMessageDelegate;

        #region dependency properties

        /// <summary>
        /// Typed wrapper over TechnologyProperty. The getter casts the stored object to
        /// Constants.Technology, so only that enum type may be stored through SetValue.
        /// </summary>
        public Constants.Technology Technology
        {
            get
            {
                // Until a value is set, GetValue returns the property's registered default, so the
                // cast also depends on that default being a Constants.Technology.
                return (Constants.Technology)GetValue(TechnologyProperty);
            }
            set
            {
                SetValue(TechnologyProperty, value);
            }
        }

        /// <summary>
        /// Wrapper over SubscriptionProperty. The getter unboxes to int, which throws
        /// InvalidCastException if any other type was stored.
        /// </summary>
        public int Subscription
        {
            get
            {
                return ((int)GetValue(SubscriptionProperty));
            }
            set
            {
                SetValue(SubscriptionProperty, value);
            }
        }

        /// <summary>
        /// Stored as a plain int, unlike Technology, so no enum cast guards its range.
        /// </summary>
        public int SubTechnology
        {
            get
            {
                return (int)GetValue(SubTechnologyProperty);
            }
            set
            {
                SetValue(SubTechnologyProperty, value);
            }
        }

        /// <summary>
        /// Sets the log message delegate. Invoked from the GUI.
        /// </summary>
        /// <value>The log message delegate.</value>
        public Delegate LogMessageDelegate
        {
            // Write-only. The host assigns the delegate and this class keeps it in
            // logMessageDelegate; no getter exists, so other code cannot read it back through this
            // property.
            set { this.logMessageDelegate = value; }
        }
        #endregion dependency properties

        /// <summary>
        /// Run input and output. The two per-carrier lists below are zero-based by carrier, and
        /// entry i is shown in grid column i + 1, as the radio button handler and
        /// ConvertOrfsSwitchUnits both assume.
        /// </summary>
        private TxMeasureIn TxMeasureIn { get; set; }
        private TxMeasureOut TxMeasureOut { get; set; }
        private List<TxMeasureProperties> TxMeasurePropertiesPerCarrier { get; set; }
        private List<TxMeasurePropertiesResponse> TxMeasurePropertiesResponsePerCarrier { get; set; }
        private List<Controls.RFTest.Common.PropertySet> TxMeasurePropertySets { get; set; }
        private TxMeasExpanderStatus TxMeasExpanderStatus { get; set; }
        private Controls.RFTest.Common.FileSaveLocations FileSaveLocations { get; set; }
        /// <summary>
        /// Grid rows that belong to each result section. Each expander handler passes one of these
        /// lists to ToggleExpandTxMeasResponse.
        /// </summary>
        private List<int> PowerRows { get; set; }
        private List<int> TotalPowerRows { get; set; }
        private List<int> EVMRows { get; set; }
        private List<int> ACLRRows { get; set; }
        private List<int> VSWRRows { get; set; }
        private List<int> SpectrumFlatnessRows { get; set; }
        private List<int> DebugDataRows { get; set; }
        private List<int> PhaseErrorRows { get; set; }
        private List<int> ORFSModulationRows { get; set; }
        private List<int> ORFSSwitchingRows { get; set; }
        private List<int> PVTRows { get; set; }
        private List<int> SEMRows { get; set; }
        private List<int> OBWRows { get; set; }
        /// <summary>
        /// Holds a unit selection between calls; no code in this part reads or writes it.
        /// </summary>
        private string PreviousSelectedUnit { get; set; }
        /// <summary>
        /// Public and settable by the host; no code in this part reads it.
        /// </summary>
        public bool IsHEWorkFlow { get; set; }

        /// <summary>
        /// Debug info collections in three shapes, kept beside the per-carrier response's own
        /// DebugInfo list.
        /// </summary>
        private List<Controls.RFTest.Common.DebugInfo> DebugInfoProperties { get; set; }
        private List<Controls.RFTest.Common.DebugInfo1> DebugInfo1Properties { get; set; }
        private List<Controls.RFTest.Common.DebugInfo2> DebugInfo2Properties { get; set; }
        /// <summary>
        /// Chart window field for Rx IQ capture plots, typed through the Common
        /// IQCaptureChartWindow alias.
        /// </summary>
        private IQCaptureChartWindow RxMeasIQCaptureChartWindow { get; set; }

        #region TxMeasure Events
        /// <summary>
        /// Handles the Click event of the tx_Measure_Add_Properties control
        /// Adds the carrier to Tx Measure Execution
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void tx_Measure_Add_Properties(object sender, RoutedEventArgs e)
        {
            // Only forwards the click, so the add logic stays in ActivateTxMeasureCarrier and can
            // be called from other places.
            ActivateTxMeasureCarrier();
        }

        /// <summary>
        /// Handles the Click event of the tx_Measure_Remove_Properties control.
        /// Removes the carrier column from Tx Measure.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void tx_Measure_Remove_Properties(object sender, RoutedEventArgs e)
        {
            // Forwards to DeactivateTxMeasureCarrier with no checks here.
            DeactivateTxMeasureCarrier();
        }

        /// <summary>
        /// Handles the Click event of the tx_Measure control
        /// Executes Tx Measure based on input configured by the user
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void tx_Measure_Click(object sender, RoutedEventArgs e)
        {
            // Starts the measurement through SetUpTxMeasure, which reads the input the user
            // configured.
            SetUpTxMeasure();
        }

        /// <summary>
        /// Handles the Click event of the browse_Tx_Meas_Bin control
        /// Opens a browse for bin file where output of the bin file will be saved
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void browse_Tx_Meas_Bin_Click(object sender, RoutedEventArgs e)
        {
            // Opens the bin file location browse through the shared helper.
            BrowseBinFileLocation();
        }

        /// <summary>
        /// Handles the Click event of the save_debug_data control
        /// Saves the Tx IQ Debug Data information to a file
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void save_debug_data_click(object sender, RoutedEventArgs e)
        {
            // Writing the debug data file happens in SaveDebugDataToFile.
            SaveDebugDataToFile();
        }

        /// <summary>
        /// Selects which carrier's Tx debug data to show. The carrier comes from the radio button's
        /// Grid.Column, minus one for the label column. For example, a button in column 3 selects
        /// carrier 2. The handler loads IQ charts only if that carrier is enabled and has debug
        /// info. Otherwise it unchecks the button and logs why.
        /// </summary>
        private void tx_debug_data_column_select_click(object sender, RoutedEventArgs e)
        {
            RadioButton currentRadioButton = sender as RadioButton;
            try
            {
                // IsChecked is a nullable bool, so comparing with true treats both unchecked and
                // indeterminate as not selected. An uncheck click therefore does nothing.
                if (true == currentRadioButton.IsChecked)
                {
                    int carrierIndex = (int)currentRadioButton.GetValue(Grid.ColumnProperty);
                    // Assigned before the enabled check, so selectedCarrier keeps this index even
                    // when the selection is rejected below. A button in column 0 gives -1, and the
                    // list lookup then throws into the catch.
                    selectedCarrier = carrierIndex - 1;
                    // Convert.ToBoolean accepts a bool or the text "True"/"False". Any other text
                    // throws FormatException, which ends in the generic failure log.
                    if (Convert.ToBoolean(this.TxMeasurePropertiesPerCarrier[selectedCarrier].SelectCarrier))
                    {
                        SelectTxDebugData(selectedCarrier);

                        // Charts are drawn only when the response holds at least one DebugInfo
                        // entry. With zero entries, the IQ plot grid is collapsed instead of left
                        // showing another carrier's plot.
                        if (this.TxMeasurePropertiesResponsePerCarrier[selectedCarrier].DebugInfo.Count > 0)
                        {
                            LoadTxIqCharts(selectedCarrier);
                        }
                        else
                        {
                            this.grdIQPlot.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // Unchecks the button so the UI never shows a disabled carrier as the
                        // debug data source.
                        currentRadioButton.IsChecked = false;
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Could not select debug data. Selected carrier is not enabled.");
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as an index out of range or a bad SelectCarrier value, leaves
                // the button unchecked and logs one generic message.
                currentRadioButton.IsChecked = false;
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to select Tx Debug Data.");
            }
        }

        /// <summary>
        /// The flag is flipped before the call, so ToggleExpandTxMeasResponse receives the new
        /// state. Clicking twice returns the section to where it started. Every expander handler
        /// below follows this same flip-then-pass order.
        /// </summary>
        private void tx_Meas_Power_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.TxMeasExpanderStatus.PowerExpander = !this.TxMeasExpanderStatus.PowerExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.PowerExpander, PowerRows, tblTxMeasPowerExpander);
        }

        private void tx_Meas_Total_Power_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // Total power has its own flag, row list and header block, separate from the power
            // section.
            this.TxMeasExpanderStatus.TotalPowerExpander = !this.TxMeasExpanderStatus.TotalPowerExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.TotalPowerExpander, TotalPowerRows, tblTxMeasTotalPowerExpander);
        }

        private void tx_Meas_EVM_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.TxMeasExpanderStatus.EVMExpander = !this.TxMeasExpanderStatus.EVMExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.EVMExpander, EVMRows, tblTxMeasEVMExpander);
        }

        private void tx_Meas_ACLR_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // ACLR section. The flag and the ACLRRows list must belong to the same section, or the
            // wrong rows would toggle.
            this.TxMeasExpanderStatus.ACLRExpander = !this.TxMeasExpanderStatus.ACLRExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.ACLRExpander, ACLRRows, tblTxMeasACLRExpander);
        }

        private void tx_Meas_VSWR_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // VSWR section. Its rows are toggled as one group, while VSWR units are converted per
            // field in the unit handler.
            this.TxMeasExpanderStatus.VSWRExpander = !this.TxMeasExpanderStatus.VSWRExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.VSWRExpander, VSWRRows, tblTxMeasVSWRExpander);
        }

        private void tx_Meas_Spectrum_Flatness_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.TxMeasExpanderStatus.SpectrumFlatnessExpander = !this.TxMeasExpanderStatus.SpectrumFlatnessExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.SpectrumFlatnessExpander, SpectrumFlatnessRows, tblTxMeasSpectrumFlatnessExpander);
        }

        private void tx_Meas_Debug_Data_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // The debug data section uses the Tx IQ header block tblTxMeasTxIqExpander, not a
            // block named after debug data.
            this.TxMeasExpanderStatus.DebugDataExpander = !this.TxMeasExpanderStatus.DebugDataExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.DebugDataExpander, DebugDataRows, tblTxMeasTxIqExpander);
        }

        private void tx_Meas_Phase_Error_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.TxMeasExpanderStatus.PhaseErrorExpander = !this.TxMeasExpanderStatus.PhaseErrorExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.PhaseErrorExpander, PhaseErrorRows, tblTxMeasPhaseErrorExpander);
        }

        private void tx_Meas_ORFS_Modulation_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // ORFS modulation and ORFS switching each keep their own flag and row list.
            this.TxMeasExpanderStatus.ORFSModulationExpander = !this.TxMeasExpanderStatus.ORFSModulationExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.ORFSModulationExpander, ORFSModulationRows, tblTxMeasORFSModulationExpander);
        }

        private void tx_Meas_ORFS_Switching_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.TxMeasExpanderStatus.ORFSSwitchingExpander = !this.TxMeasExpanderStatus.ORFSSwitchingExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.ORFSSwitchingExpander, ORFSSwitchingRows, tblTxMeasORFSSwitchingExpander);
        }

        private void tx_Meas_PVT_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // PVT section, same flip-then-pass pattern.
            this.TxMeasExpanderStatus.PVTExpander = !this.TxMeasExpanderStatus.PVTExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.PVTExpander, PVTRows, tblTxMeasPVTExpander);
        }

        private void tx_Meas_SEM_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // SEM section, same pattern.
            this.TxMeasExpanderStatus.SEMExpander = !this.TxMeasExpanderStatus.SEMExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.SEMExpander, SEMRows, tblTxMeasSEMExpander);
        }

        private void tx_Meas_OBW_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            // The OBW header block is tblOBWExpander, without the TxMeas prefix the other headers
            // use.
            this.TxMeasExpanderStatus.OBWExpander = !this.TxMeasExpanderStatus.OBWExpander;
            ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.OBWExpander, OBWRows, tblOBWExpander);
        }

        /// <summary>
        /// Finds the changed dropdown by reference comparison against each unit field. Only the
        /// first match runs, and a dropdown not listed here changes nothing. Most branches parse
        /// e.SelectedUnit as a double for ConvertTxMeasureUnits. The two ORFS dropdowns first check
        /// their displayed text. Any exception, such as a non-numeric SelectedUnit, is reduced to
        /// one log message.
        /// </summary>
        private void tx_measure_response_unit_changed(object sender, UnitSelectionEventArgs e)
        {
            try
            {
                // If the sender is not a TextDropDown, this is null and none of the field
                // comparisons below can match a field that holds a control.
                TextDropDown changedUnit = sender as TextDropDown;

                if (unitConvPower == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.Power);
                else if (unitConvTotalPower == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.TotalPower);
                else if (unitConvAclr == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.Aclr);
                else if (unitConvVswrRatio == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrRatio);
                else if (unitConvVswrRetLoss == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrReturnLoss);
                else if (unitConvVswrMag == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrS11Mag);
                else if (unitConvVswrPhase == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrS11Phase);
                else if (unitConvVswrFwdPower == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrFwdPwr);
                else if (unitConvVswrRevPower == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.VswrRevPwr);
                else if (unitConvSpecFlatness == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.SpectrumFlatness);
                else if (unitConvPhaseError == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.PhaseError);
                else if (unitConvPhaseErrorPeak == changedUnit)
                    this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.PhaseErrorPeak);
                else if (unitConvOrfsMod == changedUnit)
                {
                    // FindName looks up the element named txbDisplay in the dropdown's name scope.
                    // For "dBc100" or "dBm100" the numeric conversion runs; any other displayed
                    // text goes to the ORFS modulation rebinding helper.
                    if (((changedUnit.FindName("txbDisplay")) as TextBlock).Text == "dBc100" || ((changedUnit.FindName("txbDisplay")) as TextBlock).Text == "dBm100")
                    {
                        // Only these two display texts take the numeric path, where SelectedUnit
                        // is parsed as a double.
                        this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.OrfsModulation);
                    }
                    else
                        ConvertOrfsModulationUnits((changedUnit.FindName("txbDisplay") as TextBlock).Text);
                }
                else if (unitConvOrfswitch == changedUnit)
                {
                    // Same split as ORFS modulation. The numeric path applies to
                    // "dBc100"/"dBm100", and any other text rebinds the switching rows through
                    // ConvertOrfsSwitchUnits.
                    if (((changedUnit.FindName("txbDisplay")) as TextBlock).Text == "dBc100" || ((changedUnit.FindName("txbDisplay")) as TextBlock).Text == "dBm100")
                        this.ConvertTxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.TxMeasureResponseFieldsWithUnit.OrfsSwitch);
                    else
                        ConvertOrfsSwitchUnits((changedUnit.FindName("txbDisplay") as TextBlock).Text);
                }
            }
            catch (Exception)
            {
                // This catch also collects exceptions thrown inside ConvertOrfsSwitchUnits, such
                // as a grid cell that is not a TextBlock.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to change Tx Measure unit");
            }
        }

        /// <summary>
        /// Rebinds the eight ORFS switching rows in each carrier's column of grdTxMeasureProperties
        /// to either the dBc properties or their "dbm" variants.
        /// </summary>
        private void ConvertOrfsSwitchUnits(string selectedUnit)
        {
            // One pass per carrier response, so carriers with no response entry keep their old
            // bindings. For example, carrier 0 updates column 1 and carrier 2 updates column 3,
            // each over rows 64 to 71.
            for (int currentCarrierIndex = 0; currentCarrierIndex < this.TxMeasurePropertiesResponsePerCarrier.Count; currentCarrierIndex++)
            {
                // Row 64 is taken as the first ORFS switching row. The eight rows that follow are
                // 400, 600, 1200 and 1800 kHz, each positive then negative, so any change to the
                // grid layout must move this number.
                int currentRow = 64;

                // GetControlFromGrid returns the element at that row and column. If the cell holds
                // something other than a TextBlock, the as cast yields null and SetBinding throws
                // to the caller's catch.
                TextBlock MaskCol1 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                // Reattach respective previously reset bindings.
                Binding bind00 = new Binding();
                // The comparison is exact and case-sensitive. Only "dBc" selects the dBc
                // properties, and every other text, "dBm" included, selects the properties ending
                // in "dbm".
                if (selectedUnit == "dBc")
                    bind00 = new Binding("ORFSSwitching400KHzPos");
                else
                    bind00 = new Binding("ORFSSwitching400KHzPosdbm");

                // The binding source is this carrier's entry of the per-carrier response list.
                bind00.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                // SetBinding replaces any binding already on TextProperty, so repeated unit
                // switches swap the source property instead of stacking bindings.
                MaskCol1.SetBinding(TextBlock.TextProperty, bind00);

                // Rows advance by one per field, so the property order below must match the row
                // order in the grid.
                currentRow++;
                // Row 65 carries the negative 400 kHz offset.
                TextBlock MaskCol2 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind01 = new Binding();
                if (selectedUnit == "dBc")
                    bind01 = new Binding("ORFSSwitching400KHzNeg");
                else
                    bind01 = new Binding("ORFSSwitching400KHzNegdbm");
                bind01.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                MaskCol2.SetBinding(TextBlock.TextProperty, bind01);

                currentRow++;
                // Row 66 is the positive 600 kHz offset. The unit choice is evaluated again for
                // each row, but it is the same for the whole pass.
                TextBlock MaskCol4 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind03 = new Binding();

                if (selectedUnit == "dBc")
                    bind03 = new Binding("ORFSSwitching600KHzPos");
                else
                    bind03 = new Binding("ORFSSwitching600KHzPosdbm");

                bind03.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];

                // Binds the 600 kHz positive cell to this carrier's response object.
                MaskCol4.SetBinding(TextBlock.TextProperty, bind03);

                currentRow++;
                // Row 67 is the negative 600 kHz offset.
                TextBlock MaskCol5 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind04 = new Binding();

                if (selectedUnit == "dBc")
                    bind04 = new Binding("ORFSSwitching600KHzNeg");
                else
                    bind04 = new Binding("ORFSSwitching600KHzNegdbm");

                bind04.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];

                MaskCol5.SetBinding(TextBlock.TextProperty, bind04);

                currentRow++;
                // Row 68 is the positive 1200 kHz offset.
                TextBlock MaskCol7 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind06 = new Binding();

                if (selectedUnit == "dBc")
                    bind06 = new Binding("ORFSSwitching1200KHzPos");
                else
                    bind06 = new Binding("ORFSSwitching1200KHzPosdbm");

                bind06.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                MaskCol7.SetBinding(TextBlock.TextProperty, bind06);

                currentRow++;
                // Row 69 is the negative 1200 kHz offset.
                TextBlock MaskCol8 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind07 = new Binding();

                if (selectedUnit == "dBc")
                    bind07 = new Binding("ORFSSwitching1200KHzNeg");
                else
                    bind07 = new Binding("ORFSSwitching1200KHzNegdbm");
                bind07.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                MaskCol8.SetBinding(TextBlock.TextProperty, bind07);

                currentRow++;
                // Row 70 is the positive 1800 kHz offset.
                TextBlock MaskCol10 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind09 = new Binding();

                if (selectedUnit == "dBc")
                    bind09 = new Binding("ORFSSwitching1800KHzPos");
                else
                    bind09 = new Binding("ORFSSwitching1800KHzPosdbm");
                bind09.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                MaskCol10.SetBinding(TextBlock.TextProperty, bind09);

                currentRow++;
                // Row 71, the negative 1800 kHz offset, is the last ORFS switching row this method
                // touches.
                TextBlock MaskCol11 = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                Binding bind10 = new Binding();

                if (selectedUnit == "dBc")
                    bind10 = new Binding("ORFSSwitching1800KHzNeg");
                else
                    bind10 = new Binding("ORFSSwitching1800KHzNegdbm");

                bind10.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];

                // After this binding, the loop moves to the next carrier's column and restarts at
                // row 64.
                MaskCol11.SetBinding(TextBlock.TextProperty, bind10);
            }
        }
        #endregion TxMeasure Events
    }
}
