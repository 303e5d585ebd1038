/*
 * Restores per-carrier Tx measurement settings from a saved panel collection, shows the IQ capture
 * charts for the selected carrier, forwards log messages, and sets up the Tx measurement data,
 * unit converters and result row groups. LoadPanelState probes up to ten panels named PANEL_NAME
 * plus a carrier index. Each value it reads is written both into the grid control in column index
 * + 1 and into TxMeasurePropertiesPerCarrier, so the UI and the model agree after a load.
 * PrepareIQChartPreview reads TxMeasurePropertiesResponsePerCarrier at selectedCarrier and reports
 * any failure through InitiateMessageSend, which calls logMessageDelegate. InitializeTxMeasureData
 * replaces both per-carrier lists with empty ones, binds the error-code text blocks to a fresh
 * TxMeasureOut, hooks every unit converter to one shared handler, and finally collapses all result
 * rows.
 */
using System.Windows.Forms.DataVisualization.Charting;
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib;
using System.Diagnostics;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    public partial class TxMeasureUserControl
    {
        /// <summary>
        /// This method will force the panel to set its state to the values
        /// passed in with the panel.
        /// </summary>
        /// <param name="pc">
        /// This variable will contain all of the panels in the ControlArea.
        /// The panel that will be modified will have to have the name of
        /// TX_MEAS_x where x is the carrier index.
        /// </param>
        public bool LoadPanelState(RALNOZA.QRCT.ModuleLib.Interfaces.PanelCollection pc)
        {
            //iterate through the panel collection to find panel with name TX_MEAS_x and load the settings  
            for (int i = 0; i < 10; i++)
            {
                // Indices 0 through 9 are probed, so carrier 3 is looked up as PANEL_NAME + "3". A
                // missing panel is skipped and leaves that carrier's controls and model entry as
                // they were. Any panel that is found indexes TxMeasurePropertiesPerCarrier[i], so
                // the list must already hold an entry at that index.
                RALNOZA.QRCT.ModuleLib.Interfaces.panel pn = pc.GetPanel(PANEL_NAME + i.ToString());
                if (pn == null)
                    continue;

                // One variable is reused by every region below. Each region looks up its own grid
                // cell by row enum and column i + 1, so carrier 0 lives in column 1, carrier 1 in
                // column 2, and so on.
                UIElement control = null;

                #region Tx Device
                //set the value of text box for tx device
                if (pn.GetValue("5").Length > 0) /// key 5 is the property id for Device
                {
                    // The direct cast requires the cell at this row and column to hold a TextBox,
                    // or an InvalidCastException escapes. If the lookup returns null, the cast
                    // gives null and setting Text throws.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Device, i + 1);
                    var ctrl = (TextBox)control;
                    // GetValue already yields a string here, since Length is read from it, so
                    // ToString returns the same text. The model copies ctrl.Text after the
                    // assignment, so the control and TxDevice end up with identical text.
                    ctrl.Text = pn.GetValue("5").ToString();
                    TxMeasurePropertiesPerCarrier[i].TxDevice = ctrl.Text;
                }
                else
                {

                    // An empty value clears both the text box and the stored device name. Without
                    // this branch, a device from an earlier load would stay visible and stored for
                    // this carrier.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Device, i + 1);
                    var ctrl = (TextBox)control;
                    ctrl.Text = "";
                    TxMeasurePropertiesPerCarrier[i].TxDevice = "";
                }
                #endregion
                #region NumberOfAverages
                //set the value of text box for number of averages
                if (pn.GetValue("4").Length > 0)/// key 4 is the property id for NumberOfAverages
                {
                    // The count is kept as raw text in both places and is not parsed or
                    // range-checked here. For example, "abc" is copied through unchanged.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.NumberOfAverages, i + 1);
                    var ctrl = (TextBox)control;
                    ctrl.Text = pn.GetValue("4").ToString();
                    TxMeasurePropertiesPerCarrier[i].NumberOfAverages = ctrl.Text;

                }
                else
                {
                    // As with the device, an empty value resets the averages to an empty string
                    // rather than keeping any earlier value.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.NumberOfAverages, i + 1);
                    var ctrl = (TextBox)control;
                    ctrl.Text = "";
                    TxMeasurePropertiesPerCarrier[i].NumberOfAverages = "";

                }
                #endregion
                #region TxCarrier
                //set the value of combobox for tx carrier
                if (pn.GetValue("1").Length > 0) /// key 1 is the property id for Tx Carrier
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.TxCarrier, i + 1);
                    var ctrl = (System.Windows.Controls.ComboBox)control;
                    // The stored text is parsed as the combo box index, so "2" selects the third
                    // item. Text that is not a number throws FormatException, which is not caught.
                    // The exception then leaves the whole loop, and carriers with lower indices
                    // keep their newly loaded values.
                    ctrl.SelectedIndex = Convert.ToInt32(pn.GetValue("1"));
                    // The model reads SelectedIndex back from the control instead of reusing the
                    // parsed number. IndexSelected therefore holds whatever index the combo box
                    // actually ended up with.
                    TxMeasurePropertiesPerCarrier[i].TxCarrier.IndexSelected = ctrl.SelectedIndex;
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.TxCarrier, i + 1);
                    var ctrl = (System.Windows.Controls.ComboBox)control;
                    // In WPF, -1 means no selection. Model and control are both cleared, so an
                    // empty key 1 leaves this carrier with no chosen Tx carrier.
                    ctrl.SelectedIndex = -1;
                    TxMeasurePropertiesPerCarrier[i].TxCarrier.IndexSelected = -1;
                }
                #endregion
                #region PowerMeasurement
                //set the value of checkbox for power measurement
                var hasPowerMeasurement = pn.GetValue("6");
                // From here on every checkbox region follows one pattern. The value is read once
                // into a local, then an empty value, "1" or any other text decides the state.
                if (hasPowerMeasurement.Length > 0)/// key 6 is the property id for Power 
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Power, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    // This is an exact string comparison, so only "1" checks the box. Values such
                    // as "0", "true" or "1 " all uncheck it and store false.
                    if (hasPowerMeasurement == "1")
                    {
                        // The checkbox and ActionMeasurePower are set together in each branch, so
                        // the flag always matches what the user sees after a load.
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePower = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePower = false;
                    }
                }
                else
                {
                    // An empty value unchecks the box and stores false in ActionMeasurePower.
                    // The same holds in each checkbox region below.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Power, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasurePower = false;
                }
                #endregion
                #region EVM
                //set the value of checkbox for EVM measurement
                var hasEvmMeasurement = pn.GetValue("7");
                if (hasEvmMeasurement.Length > 0) /// key 7 is the property id for EVM
                {
                    // This is the same three-way rule applied to key 7: empty or anything other
                    // than "1" gives unchecked, and "1" gives checked for the EVM row and
                    // ActionMeasureEVM.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.EVM, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    // As with power, "1" is the only value that enables the EVM measurement for
                    // this carrier.
                    if (hasEvmMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureEVM = true;
                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureEVM = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.EVM, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureEVM = false;
                }
                #endregion
                #region ACLR

                //set the value of checkbox for ACLR measurement
                var hasAclrMeasurement = pn.GetValue("8");
                if (hasAclrMeasurement.Length > 0)/// key 8 is the property id for ACLR
                {
                    // Key 8 feeds the ACLR row and ActionMeasureACLR by the same rule.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ACLR, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasAclrMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureACLR = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureACLR = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ACLR, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureACLR = false;
                }
                #endregion
                #region TxMeasure
                //set the value of checkbox for tx measurement
                var hasTxTotalMeasurement = pn.GetValue("12"); // key 12 is the property id for TxTotal
                // Key 12 is read here, between keys 8 and 9, so the regions do not follow numeric
                // key order. Each region uses its own key string, and reordering the regions does
                // not change the result.
                if (hasTxTotalMeasurement.Length > 0)
                {
                    // The TxTotal checkbox row and ActionMeasureTxTotal are driven by key 12, and
                    // only "1" enables them.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.TxTotal, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasTxTotalMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureTxTotal = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureTxTotal = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.TxTotal, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureTxTotal = false;
                }
                #endregion
                #region VSWR
                //set the value of checkbox for VSWR measurement
                var hasVSWRMeasurement = pn.GetValue("9"); 
                if (hasVSWRMeasurement.Length > 0) /// key 9 is the property id for VSWR
                {
                    // Key 9 sets the VSWR row and ActionMeasureVSWR, with "1" checked and anything
                    // else unchecked.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.VSWR, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasVSWRMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureVSWR = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureVSWR = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.VSWR, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureVSWR = false;
                }
                #endregion
                #region Report Debug Data
                //set the value of checkbox for Report Debug Data measurement
                var hasDebugDataMeasurement = pn.GetValue("10");
                // Key 10 drives the debug-data checkbox and ActionReportDebugData. It uses the
                // same empty, "1" or other rule as the measurement flags.
                if (hasDebugDataMeasurement.Length > 0)
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.DebugData, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    // With "1", debug data reporting is enabled for this carrier. Any other
                    // non-empty text disables it.
                    if (hasDebugDataMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionReportDebugData = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionReportDebugData = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.DebugData, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionReportDebugData = false;
                }
                #endregion
                #region Spectrum FLatness
                //set the value of checkbox for Spectrum FLatness measurement
                var hasSpectrumFlatnessMeasurement = pn.GetValue("11"); 
                if (hasSpectrumFlatnessMeasurement.Length > 0) // key 11 is the property id for Spectrum FLatness
                {
                    // Key 11 sets the spectrum flatness row and ActionMeasureSpectrumFlatness by
                    // the same rule.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Spectrumflatness, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasSpectrumFlatnessMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureSpectrumFlatness = true;
                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureSpectrumFlatness = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.Spectrumflatness, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureSpectrumFlatness = false;
                }
                #endregion
                #region Phase Error
                //set the value of checkbox for Phase Error measurement
                var hasPhaseErrorMeasurement = pn.GetValue("13");
                if (hasPhaseErrorMeasurement.Length > 0) // key 13 is the property id for Phase Error
                {
                    // Key 13 controls the phase error row and ActionMeasurePhaseError.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.PhaseError, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasPhaseErrorMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePhaseError = true;
                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePhaseError = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.PhaseError, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasurePhaseError = false;
                }
                #endregion

                #region ORFS Modulation
                //set the value of checkbox for ORFS Modulation measurement
                var hasORFSModulationMeasurement = pn.GetValue("14"); 
                if (hasORFSModulationMeasurement.Length > 0) // key 14 is the property id for ORFS Modulation
                {
                    // Key 14 controls the ORFS modulation row and ActionMeasureORFSModulation.
                    // Only "1" checks it.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ORFSModulation, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasORFSModulationMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSModulation = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSModulation = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ORFSModulation, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSModulation = false;
                }
                #endregion

                #region ORFS Switching
                //set the value of checkbox for ORFS Switching measurement
                var hasORFSSwitchingMeasurement = pn.GetValue("15");
                if (hasORFSSwitchingMeasurement.Length > 0) // key 15 is the property id for ORFS Switching
                {
                    // Key 15 controls the ORFS switching row and ActionMeasureORFSSwitching.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ORFSSwitching, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasORFSSwitchingMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSSwitching = true;

                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSSwitching = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.ORFSSwitching, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasureORFSSwitching = false;
                }
                #endregion
                #region PVT
                //set the value of checkbox for PVT measurement
                var hasPVtMeasurement = pn.GetValue("16");
                if (hasPVtMeasurement.Length > 0) // key 16 is the property id for PVT
                {
                    // Key 16 is the last key read. It sets the PVT row and ActionMeasurePVT. Keys
                    // 2 and 3 are not read anywhere in this loop.
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.PVT, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    if (hasPVtMeasurement == "1")
                    {
                        ctrl.IsChecked = true;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePVT = true;
                    }
                    else
                    {
                        ctrl.IsChecked = false;
                        TxMeasurePropertiesPerCarrier[i].ActionMeasurePVT = false;
                    }
                }
                else
                {
                    control = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)TxMeasureProperties.Row.PVT, i + 1);
                    var ctrl = (System.Windows.Controls.CheckBox)control;
                    ctrl.IsChecked = false;
                    TxMeasurePropertiesPerCarrier[i].ActionMeasurePVT = false;
                }
                #endregion
            }


            // The result is true whenever the method returns normally, even if no panel matched.
            // Failures such as a bad cast or an unparsable carrier index surface as exceptions,
            // not as false.
            return true;
        }
        /// <summary>
        /// Method that will create and initiate the display of the chart.
        /// </summary>
        private void PrepareIQChartPreview()
        {
            // The outer key is the plot name for one IQ set. The inner dictionary holds "Tx", and
            // "Rx" when present, so each plot can show both captures.
            Dictionary<string, Dictionary<string, ChartMeasureModel>> chartDataDictionary = new Dictionary<string, Dictionary<string, ChartMeasureModel>>();
            try
            {
                //iterate through Tx IQ Data
                for (int j = 0; j < TxMeasurePropertiesResponsePerCarrier[selectedCarrier].TxIqSetPerCarrier.Count; j++)
                {
                    // The name depends on index j and DebugInfoProperties. If two indices produced
                    // the same name, Add below would throw ArgumentException, and that is also
                    // logged as a chart failure.
                    string plotName = RFTestUtilities.GetPlotName(j, DebugInfoProperties);
                    Dictionary<string, ChartMeasureModel> txRxIQData = new Dictionary<string, ChartMeasureModel>(); // class that contains the IQ data. One for TX and one for RX
                    // The Tx entry is always added. Only the Rx entry is conditional, so every
                    // plot has at least "Tx".
                    txRxIQData.Add("Tx", new ChartMeasureModel(this.TxMeasurePropertiesResponsePerCarrier[selectedCarrier].TxIqSetPerCarrier[j])); // add tx data. Key is "Tx"
                    // Rx data is attached only when its raw IQ array exists. Plots without a
                    // receive capture therefore carry the Tx series alone.
                    if (TxMeasurePropertiesResponsePerCarrier[selectedCarrier].RxIqSetPerCarrier[j].IQRaw != null)
                        txRxIQData.Add("Rx", new ChartMeasureModel(this.TxMeasurePropertiesResponsePerCarrier[selectedCarrier].RxIqSetPerCarrier[j])); // add rx data. Key is "Rx"
                    chartDataDictionary.Add(plotName, txRxIQData);// String is the key that identifies this chart. Will be used to identify which IQ View Tab
                }

                    // The dialog opens only after every plot has been built. A failure in any
                    // iteration skips the dialog entirely, and nothing partial is shown.
                    RFTestUtilities.ShowIQCaptureDialog(chartDataDictionary);

            }
            catch (Exception)
            {
                // The exception object is discarded. Only the fixed text "Failed to load Chart" is
                // sent, through the Log area, with message type "ADD_QRCT_MESSAGE".
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");
            }

        }

        #region helper methods for Tx Measufere tab
        /// <summary>
        /// Packs the three arguments in the order the delegate expects: control area, message type,
        /// then data. DynamicInvoke binds them by reflection at run time. A delegate whose
        /// parameter list differs in count or type therefore fails only when called, not at compile
        /// time.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] paramsArray = new object[3];
            paramsArray[0] = controlArea;
            paramsArray[1] = messageType;
            paramsArray[2] = suppliedData;
            // When no delegate is set, the message is silently dropped and the call returns
            // normally.
            if (logMessageDelegate != null)
            {
                // DynamicInvoke wraps exceptions thrown by the target in
                // TargetInvocationException. Because this method is called from the catch block in
                // PrepareIQChartPreview, such an exception would escape that method.
                logMessageDelegate.DynamicInvoke(paramsArray);
            }
        }
        private void InitializeTxMeasureData()
        {
            // Both per-carrier lists are replaced with empty ones. LoadPanelState indexes
            // TxMeasurePropertiesPerCarrier by carrier, so entries must exist before a panel state
            // is loaded.
            TxMeasurePropertiesPerCarrier = new List<TxMeasureProperties>();
            TxMeasurePropertiesResponsePerCarrier = new List<TxMeasurePropertiesResponse>();
            // BindTxMeasureUI runs after the two lists exist but before the property sets,
            // TxMeasureIn and TxMeasureOut are created. It can use the new lists but not the new
            // TxMeasureOut.
            BindTxMeasureUI();
            TxMeasurePropertySets = new List<PropertySet>() ;
            
            //initialize Xml mapping
            TxMeasureIn = new TxMeasureIn();
            // The error fields start as "---" and the lists start empty rather than null. The
            // bound text blocks therefore show a placeholder until a response arrives.
            TxMeasureOut = new TxMeasureOut()
                               {
                                   ErrorCode = "---", ErrorCodeSpecific = "---", Properties = new List<long>(), BytesPerBlob = new List<uint>(), TotalDebugData = new List<byte[]>(), ErrorCodeDebug = "---"
                               };

            // All three error-code text blocks bind to this specific TxMeasureOut instance. If
            // TxMeasureOut is later replaced with a new object, these DataContexts must be reset
            // or they keep showing the old one.
            tblTxMeasureErrorCode.DataContext = this.TxMeasureOut;
            tblTxMeasureErrorCodeSpecific.DataContext = this.TxMeasureOut;
            tblTxMeasureErrorCodeDebug.DataContext = this.TxMeasureOut;

            TxMeasExpanderStatus = new TxMeasExpanderStatus();
            // Init is called right after construction, so the expander status is ready before any
            // response rows are toggled.
            TxMeasExpanderStatus.Init();

            // Each converter receives a map from unit label to factor plus a default index, and 0
            // chooses the first entry as written, here "dBm" with 0.01. The paired factors are
            // reciprocals, 0.01 and 100.
            Dictionary<string, double> powerUnitDictionary = new Dictionary<string, double>() { { "dBm", 0.01 }, { "dBm100", 100 } };
            int defaultUnitSelectedPowerMeas = 0;
            unitConvPower.InitializeControls<string, double>(powerUnitDictionary, defaultUnitSelectedPowerMeas);
            // Every converter in this method uses the same tx_measure_response_unit_changed
            // handler. Because += is used, calling this method twice would attach the handler a
            // second time and run it twice per change.
            unitConvPower.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> totalPowerUnitDictionary = new Dictionary<string, double>() { { "dBm", 0.01 }, { "dBm100", 100 } };
            int defaultUnitSelectedTotalPowerMeas = 0;
            unitConvTotalPower.InitializeControls<string, double>(totalPowerUnitDictionary, defaultUnitSelectedTotalPowerMeas);
            unitConvTotalPower.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> aclrUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedAclrMeas = 0;
            unitConvAclr.InitializeControls<string, double>(aclrUnitDictionary, defaultUnitSelectedAclrMeas);
            unitConvAclr.UnitSelectionChanged += tx_measure_response_unit_changed;

            // The VSWR ratio uses a tenth scale, 0.1 and 10, while the other two-entry converters
            // here use 0.01 and 100.
            Dictionary<string, double> vswrRatioUnitDictionary = new Dictionary<string, double>() { { "dB", 0.1 }, { "dB10", 10 } };
            int defaultUnitSelectedVswrRatio = 0;
            unitConvVswrRatio.InitializeControls<string, double>(vswrRatioUnitDictionary, defaultUnitSelectedVswrRatio);
            unitConvVswrRatio.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> vswrRetLossUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedVswrRetLoss = 0;
            unitConvVswrRetLoss.InitializeControls<string, double>(vswrRetLossUnitDictionary, defaultUnitSelectedVswrRetLoss);
            unitConvVswrRetLoss.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> vswrMagUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedVswrMag = 0;
            unitConvVswrMag.InitializeControls<string, double>(vswrMagUnitDictionary, defaultUnitSelectedVswrMag);
            unitConvVswrMag.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> vswrPhaseUnitDictionary = new Dictionary<string, double>() { { "degree", 0.01 }, { "degree100", 100 } };
            int defaultUnitSelectedVswrPhase = 0;
            unitConvVswrPhase.InitializeControls<string, double>(vswrPhaseUnitDictionary, defaultUnitSelectedVswrPhase);
            unitConvVswrPhase.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> vswrFwdPowerUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedVswrFwdPower = 0;
            unitConvVswrFwdPower.InitializeControls<string, double>(vswrFwdPowerUnitDictionary, defaultUnitSelectedVswrFwdPower);
            unitConvVswrFwdPower.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> vswrRevPowerUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedVswrRevPower = 0;
            unitConvVswrRevPower.InitializeControls<string, double>(vswrRevPowerUnitDictionary, defaultUnitSelectedVswrRevPower);
            unitConvVswrRevPower.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> speSpecFlatnessUnitDictionary = new Dictionary<string, double>() { { "dB", 0.01 }, { "dB100", 100 } };
            int defaultUnitSelectedSpecFlatness = 0;
            unitConvSpecFlatness.InitializeControls<string, double>(speSpecFlatnessUnitDictionary, defaultUnitSelectedSpecFlatness);
            unitConvSpecFlatness.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> phaseErrorUnitDictionary = new Dictionary<string, double>() { { "degee", 0.01 }, { "degree100", 100 } };
            int defaultUnitSelectedPhaseError = 0;
            unitConvPhaseError.InitializeControls<string, double>(phaseErrorUnitDictionary, defaultUnitSelectedPhaseError);
            unitConvPhaseError.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> phaseErrorPekUnitDictionary = new Dictionary<string, double>() { { "degee", 0.01 }, { "degree100", 100 } };
            int defaultUnitSelectedPhaseErrorPeak = 0;
            unitConvPhaseErrorPeak.InitializeControls<string, double>(phaseErrorPekUnitDictionary, defaultUnitSelectedPhaseErrorPeak);
            unitConvPhaseErrorPeak.UnitSelectionChanged += tx_measure_response_unit_changed;

            // The ORFS converters offer four units, a dBc pair and a dBm pair. Index 0 still
            // selects the first one listed, "dBc" with 0.01.
            Dictionary<string, double> orfsModUnitDictionary = new Dictionary<string, double>() { { "dBc", 0.01 }, { "dBc100", 100 }, { "dBm", 0.01 }, { "dBm100", 100 } };
            int defaultUnitSelectedOrfsMod = 0;
            unitConvOrfsMod.InitializeControls<string, double>(orfsModUnitDictionary, defaultUnitSelectedOrfsMod);
            unitConvOrfsMod.UnitSelectionChanged += tx_measure_response_unit_changed;

            Dictionary<string, double> orfsSwitchUnitDictionary = new Dictionary<string, double>() { { "dBc", 0.01 }, { "dBc100", 100 }, { "dBm", 0.01 }, { "dBm100", 100 } };
            int defaultUnitSelectedOrfsSwitch = 0;
            // The switching converter is set up like the modulation one, with the same four units
            // and the same default.
            unitConvOrfswitch.InitializeControls<string, double>(orfsSwitchUnitDictionary, defaultUnitSelectedOrfsSwitch);
            unitConvOrfswitch.UnitSelectionChanged += tx_measure_response_unit_changed;

            // Each list groups the grid rows of one result section by their Row enum values. Here
            // they are only combined below so that the sections can be collapsed together.
            PowerRows = new List<int> { (int)TxMeasureProperties.Row.PowerResult };
            TotalPowerRows = new List<int> { (int)TxMeasureProperties.Row.TxTotalResult };
            EVMRows = new List<int> { (int)TxMeasureProperties.Row.EVMResult };
            // ACLR covers six result rows, with negative and positive offsets for each adjacent
            // channel type.
            ACLRRows = new List<int> { (int)TxMeasureProperties.Row.ACLRUTRAN5Neg, (int)TxMeasureProperties.Row.ACLRUTRAN10Neg, (int)TxMeasureProperties.Row.ACLREUTRAN0Neg, (int)TxMeasureProperties.Row.ACLREUTRAN1Neg, (int)TxMeasureProperties.Row.ACLREUTRAN0Pos, (int)TxMeasureProperties.Row.ACLREUTRAN1Pos };
            VSWRRows = new List<int> { (int)TxMeasureProperties.Row.VSWRGammaA_TxPower, (int)TxMeasureProperties.Row.VSWRGammaA_Phase, (int)TxMeasureProperties.Row.VSWRGammaA_Magnitude, (int)TxMeasureProperties.Row.VSWRReturnLoss, (int)TxMeasureProperties.Row.VSWRReturnGammaA_RevPower, (int)TxMeasureProperties.Row.VSWRGammaA_FwdPower };
            SpectrumFlatnessRows = new List<int> { (int)TxMeasureProperties.Row.SpecFlatnessAdjCarrierRipple, (int)TxMeasureProperties.Row.SpecFlatnessAdjCarrierAmpSpacing, (int)TxMeasureProperties.Row.SpecFlatnessAdjCarrierAmpMin, (int)TxMeasureProperties.Row.SpecFlatnessAdjCarrierAmpMax, (int)TxMeasureProperties.Row.SpecFlatnessWithinCarrierRipple, (int)TxMeasureProperties.Row.SpecFlatnessWithinCarrierAmpSpacing, (int)TxMeasureProperties.Row.SpecFlatnessWithinCarrierAmpMin, (int)TxMeasureProperties.Row.SpecFlatnessWithinCarrierAmpMax };
            DebugDataRows = new List<int> { (int)TxMeasureProperties.Row.DebugDataPlotsToPdf, (int)TxMeasureProperties.Row.DebugDataSaveToLogFile };
            PhaseErrorRows = new List<int> { (int)TxMeasureProperties.Row.PhaseErrorRMSError, (int)TxMeasureProperties.Row.PhaseErrorPeakError };
            // ORFS modulation holds 22 rows: five frequency offsets, each with two negative and
            // two positive rows, plus two high-spur rows.
            ORFSModulationRows = new List<int> { (int)TxMeasureProperties.Row.ORFSMod1Neg400kHz, (int)TxMeasureProperties.Row.ORFSMod2Neg400kHz, (int)TxMeasureProperties.Row.ORFSMod1Pos400kHz, (int)TxMeasureProperties.Row.ORFSMod2Pos400kHz, (int)TxMeasureProperties.Row.ORFSMod1Neg600kHz, (int)TxMeasureProperties.Row.ORFSMod2Neg600kHz, (int)TxMeasureProperties.Row.ORFSMod1Pos600kHz, (int)TxMeasureProperties.Row.ORFSMod2Pos600kHz, (int)TxMeasureProperties.Row.ORFSMod1Neg1600kHz, (int)TxMeasureProperties.Row.ORFSMod2Neg1600kHz, (int)TxMeasureProperties.Row.ORFSMod1Pos1600kHz, (int)TxMeasureProperties.Row.ORFSMod2Pos1600kHz, (int)TxMeasureProperties.Row.ORFSMod1Neg2000kHz, (int)TxMeasureProperties.Row.ORFSMod2Neg2000kHz, (int)TxMeasureProperties.Row.ORFSMod1Pos2000kHz, (int)TxMeasureProperties.Row.ORFSMod2Pos2000kHz, (int)TxMeasureProperties.Row.ORFSMod1Neg2580kHz, (int)TxMeasureProperties.Row.ORFSMod2Neg2580kHz, (int)TxMeasureProperties.Row.ORFSMod1Pos2580kHz, (int)TxMeasureProperties.Row.ORFSMod2Pos2580kHz, (int)TxMeasureProperties.Row.ORFSMod1HighSpur, (int)TxMeasureProperties.Row.ORFSMod2HighSpur };
            ORFSSwitchingRows = new List<int> { (int)TxMeasureProperties.Row.ORFSSwitch1Neg400kHz, (int)TxMeasureProperties.Row.ORFSSwitch2Neg400kHz, (int)TxMeasureProperties.Row.ORFSSwitch1Pos400kHz, (int)TxMeasureProperties.Row.ORFSSwitch2Pos400kHz, (int)TxMeasureProperties.Row.ORFSSwitchHighSpur1, (int)TxMeasureProperties.Row.ORFSSwitchHighSpur2, (int)TxMeasureProperties.Row.ORFSTimeMask, (int)TxMeasureProperties.Row.ORFSTransient };
            // PVT holds 18 rows, the largest group after ORFS modulation.
            PVTRows = new List<int> { (int)TxMeasureProperties.Row.PVTOutput, (int)TxMeasureProperties.Row.PVTBefore, (int)TxMeasureProperties.Row.PVTAfter, (int)TxMeasureProperties.Row.PVTReferenceLevelDbm, (int)TxMeasureProperties.Row.PVTModifiedReferenceLevelDbm, (int)TxMeasureProperties.Row.PVTOnefromLastlargerthanLimit, (int)TxMeasureProperties.Row.PVTFromOnetoLastlessthanLimit, (int)TxMeasureProperties.Row.PVTFromLastToPreviousLastMaskLevel, (int)TxMeasureProperties.Row.PVTFromPreviousLastToPreviousFirstMaskLevel,
            (int)TxMeasureProperties.Row.PVTFromPreviousFirstToFirstMaskLevel, (int)TxMeasureProperties.Row.PVTFromFirstTolastlessthanLimitMaskLevel, (int)TxMeasureProperties.Row.PVTBurstStart, (int)TxMeasureProperties.Row.PVTBurstEnd, (int)TxMeasureProperties.Row.PVTUsefulPartMin, (int)TxMeasureProperties.Row.PVTUsefulPartMax, (int)TxMeasureProperties.Row.PVTPeakPower, (int)TxMeasureProperties.Row.PVTUpstreamDebug,
            (int)TxMeasureProperties.Row.PVTDownstreamDebug };
            // SEM and OBW rows have no checkbox restored in LoadPanelState, but they are still
            // included in the collapse below.
            SEMRows = new List<int> { (int)TxMeasureProperties.Row.SEMSweepStart, (int)TxMeasureProperties.Row.SEMSweepStop, (int)TxMeasureProperties.Row.SEMNumPoints, (int)TxMeasureProperties.Row.SEMDebugPll };
            OBWRows = new List<int> { (int)TxMeasureProperties.Row.OBWResult };

            // Capacity is the exact sum of all groups, 80 rows with the lists as written, so the
            // AddRange calls below never grow the list. The order of those calls sets the order of
            // rows in allRows.
            var allRows = new List<int>(PowerRows.Count + TotalPowerRows.Count + EVMRows.Count + ACLRRows.Count +
                                        VSWRRows.Count + SpectrumFlatnessRows.Count + DebugDataRows.Count + PhaseErrorRows.Count + ORFSModulationRows.Count + ORFSSwitchingRows.Count + PVTRows.Count + SEMRows.Count + OBWRows.Count);
            allRows.AddRange(PowerRows);
            allRows.AddRange(TotalPowerRows);
            allRows.AddRange(EVMRows);
            allRows.AddRange(ACLRRows);
            allRows.AddRange(VSWRRows);
            allRows.AddRange(SpectrumFlatnessRows);
            allRows.AddRange(DebugDataRows);
            allRows.AddRange(PhaseErrorRows);
            allRows.AddRange(ORFSModulationRows);
            allRows.AddRange(ORFSSwitchingRows);
            allRows.AddRange(PVTRows);
            allRows.AddRange(SEMRows);
            allRows.AddRange(OBWRows);


            // Passing false collapses every result row at startup, so no measurement section shows
            // results before a response has arrived.
            ToggleExpandTxMeasResponse(false, allRows, null);

        }
        #endregion
    }
}
