/*
 * Shows a dialog of checkboxes that turn measurement-table columns on or off, each checkbox tied
 * to a string key in a shared dictionary of column visibility flags. The caller must assign
 * ColumnsVisibilityDictionary and Tech before the window loads, and may assign Action to be
 * notified after saving. On load, each checkbox is filled from its key, and each row's panel is
 * shown or collapsed by the technology name and uplink carrier count in Tech. Save writes every
 * checkbox back into the same dictionary instance and then passes it to Action. Any failure in
 * either step is reported through a modal alert.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Utils;

namespace QSEQTestRecordComponent
{
    /// <summary>
    /// Interaction logic for MeasureColumnsWindow.xaml
    /// </summary>
    public partial class MeasureColumnsWindow : Window
    {
        /// <summary>
        /// Holds the caller's dictionary by reference, so Save changes the caller's own dictionary
        /// in place. Every key read in LoadWindow must already exist, or loading stops at the first
        /// missing one.
        /// </summary>
        Dictionary<string, bool> _columnsVisibilityDictionary;
        /// <summary>
        /// Optional callback that receives the updated dictionary after Save. When it is null, Save
        /// still updates the dictionary but notifies no one.
        /// </summary>
        Action<Dictionary<string, bool>> _action;
        /// <summary>
        /// Supplies the technology name and uplink carrier count that decide which rows LoadWindow
        /// shows. It must be non-null by the time the window loads.
        /// </summary>
        QSEQTestRecordTestPlanTech _tech;

        /// <summary>
        /// Builds the controls declared in the XAML. The dictionary and Tech are not read here, so
        /// they can still be assigned after construction and before the window is shown.
        /// </summary>
        public MeasureColumnsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the reference the caller passes, not a copy. LoadWindow reads this dictionary and
        /// Save writes to it.
        /// </summary>
        public Dictionary<string, bool> ColumnsVisibilityDictionary
        {
            get { return _columnsVisibilityDictionary; }
            set { _columnsVisibilityDictionary = value; }
        }


        /// <summary>
        /// Callback invoked by Save with the same dictionary instance that this window just
        /// updated.
        /// </summary>
        public Action<Dictionary<string, bool>> Action
        {
            get { return _action; }
            set { _action = value; }
        }


        /// <summary>
        /// Technology descriptor read only by LoadWindow to choose which rows are visible.
        /// </summary>
        public QSEQTestRecordTestPlanTech Tech
        {
            get { return _tech; }
            set { _tech = value; }
        }


        /// <summary>
        /// Loaded handler. It first copies every stored flag into its checkbox, then sets each
        /// row's visibility, then attaches tooltips. A missing key throws KeyNotFoundException, and
        /// a null Tech throws NullReferenceException when the first visibility line runs. Either
        /// exception skips every step after it, so later checkboxes keep their XAML defaults and no
        /// tooltips are set.
        /// </summary>
        private void LoadWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only this key comes from a shared constant; every other key is a literal. The
                // literals must match the keys the caller puts in the dictionary exactly,
                // including case.
                modulationCheckBox.IsChecked = _columnsVisibilityDictionary[GeneralUtils.MODULATION];
                ulPowerLevelCheckBox.IsChecked = _columnsVisibilityDictionary["UlPowerLevel"];
                ulStartRbCheckBox.IsChecked = _columnsVisibilityDictionary["UlStartRB"];
                ulNumRbCheckBox.IsChecked = _columnsVisibilityDictionary["UlNumRB"];
                netSigValueCheckBox.IsChecked = _columnsVisibilityDictionary["NetSigValue"];
                pclCheckBox.IsChecked = _columnsVisibilityDictionary["Pcl"];
                dlPowerLevelCheckBox.IsChecked = _columnsVisibilityDictionary["DlPowerLevel"];
                ulPowerDeltaCheckBox.IsChecked = _columnsVisibilityDictionary["UlPowerDelta"];
                rxLevelDeltaCheckBox.IsChecked = _columnsVisibilityDictionary["RxLevelDelta"];
                estSenUpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["EstSenUpperLimit"];
                measureUlPowerCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureUlPower"];
                measureEvmCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureEvm"];
                measureFreqErrCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureFreqErr"];
                measureSemCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureSem"];
                measureModCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureMod"];
                measureAclrCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureAclr"];
                measurePvtCheckBox.IsChecked = _columnsVisibilityDictionary["MeasurePvt"];
                measureSpectFlatCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureSpectFlat"];
                measureOrigOffsetCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureOrigOffset"];
                measureIbeCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureIbe"];
                measureOrfsCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureOrfs"];
                measureRxLevelCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureRxLevel"];
                measureSensitivityCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureSensitivity"];
                measureObwCheckBox.IsChecked = _columnsVisibilityDictionary["MeasureObw"];
                carrierUlStartRbsCheckBox.IsChecked = _columnsVisibilityDictionary["CarrierUlStartRB"];
                carrierUlNumRBsCheckBox.IsChecked = _columnsVisibilityDictionary["CarrierUlNumRB"];
                freErrDeltaFieldCheckBox.IsChecked = _columnsVisibilityDictionary["FreErrDelta"];
                specFlatR1UpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["SpecFlatR1UpperLimit"];
                specFlatR2UpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["SpecFlatR2UpperLimit"];
                specFlatR12UpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["SpecFlatR12UpperLimit"];
                specFlatR21UpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["SpecFlatR21UpperLimit"];
                semOOBUpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["SemOOBUpperLimit"];
                ibeLeakPwrUpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["IbeLeakPwrUpperLimit"];
                orgOffUpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["OrgOffUpperLimit"];
                aclrLowerLimitCheckBox.IsChecked = _columnsVisibilityDictionary["AclrLowerLimit"];
                rhoLowerLimitCheckBox.IsChecked = _columnsVisibilityDictionary["RHOLowerLimit"];
                evmUpperLimitCheckBox.IsChecked = _columnsVisibilityDictionary["EvmUpperLimit"];
                ofdmCheckBox.IsChecked = _columnsVisibilityDictionary["OfdmType"];
                rmcCheckBox.IsChecked = _columnsVisibilityDictionary["RmcType"];
                ulRBAllocationCheckBox.IsChecked = _columnsVisibilityDictionary["UlRBAllocation"];
                measurePcdeCheckBox.IsChecked = _columnsVisibilityDictionary["MeasurePcde"];

                // Visibility only hides a row. Its checkbox is still read and written, so a flag
                // for a hidden column passes through Save unchanged.
                measureModStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Collapsed : Visibility.Visible;
                modulationStackPanel.Visibility = (TechName.GSM.Equals(_tech.name) || TechName.NR.Equals(_tech.name)) ? Visibility.Visible : Visibility.Collapsed;
                pclStackPanel.Visibility = TechName.GSM.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                measureOrfsStackPanel.Visibility = TechName.GSM.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                netSigValueStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                measureSpectFlatStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                measureOrigOffsetStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                measureIbeStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                measurePcdeStackPanel.Visibility = TechName.WCDMA.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                // Single-carrier and multi-carrier resource-block rows exclude each other for NR.
                // With ulCarriers = 1, UlStartRB and UlNumRB are shown. With ulCarriers = 2, those
                // rows collapse and the CarrierUlStartRB and CarrierUlNumRB rows on the next lines
                // appear. For any other technology, all four are collapsed.
                ulStartRbStackPanel.Visibility = TechName.NR.Equals(_tech.name) && _tech.ulCarriers <= 1? Visibility.Visible : Visibility.Collapsed;
                ulNumRbStackPanel.Visibility = TechName.NR.Equals(_tech.name) && _tech.ulCarriers <= 1 ? Visibility.Visible : Visibility.Collapsed;
                carrierUlStartRbsStackPanel.Visibility = TechName.NR.Equals(_tech.name) && _tech.ulCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
                carrierUlNumRBsStackPanel.Visibility = TechName.NR.Equals(_tech.name) && _tech.ulCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
                obwStackPanel.Visibility = (TechName.NR.Equals(_tech.name) || TechName.WCDMA.Equals(_tech.name) || TechName.LTE.Equals(_tech.name)) ? Visibility.Visible : Visibility.Collapsed;
                specFlatR1UpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                specFlatR2UpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                specFlatR12UpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                specFlatR21UpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                semOOBUpperLimitStackPanel.Visibility = (TechName.NR.Equals(_tech.name) || TechName.WCDMA.Equals(_tech.name) || TechName.LTE.Equals(_tech.name)) ? Visibility.Visible : Visibility.Collapsed;
                ibeLeakPwrUpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                orgOffUpperLimitStackPanel.Visibility = TechName.NR.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                aclrLowerLimitStackPanel.Visibility = (TechName.NR.Equals(_tech.name) || TechName.WCDMA.Equals(_tech.name) || TechName.LTE.Equals(_tech.name) || TechName._1x.Equals(_tech.name)) ? Visibility.Visible : Visibility.Collapsed;
                // The rule is inverted compared with most rows: the row is hidden only for _1x and
                // shown for every other technology.
                rhoLowerLimitStackPanel.Visibility = TechName._1x.Equals(_tech.name) ? Visibility.Collapsed : Visibility.Visible;
                // The extra negated terms cannot change the result once the name equals _1x. The
                // row is therefore collapsed only for _1x and visible for every other technology.
                evmUpperLimitStackPanel.Visibility = (TechName._1x.Equals(_tech.name) && !TechName.WCDMA.Equals(_tech.name) && !TechName.NR.Equals(_tech.name) && !TechName.GSM.Equals(_tech.name)) ? Visibility.Collapsed : Visibility.Visible;
                // The OFDM, RMC and UL RB allocation rows appear only for the GENERIC technology.
                ofdmStackPanel.Visibility = TechName.GENERIC.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                rmcStackPanel.Visibility = TechName.GENERIC.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                ulRBAllocationStackPanel.Visibility = TechName.GENERIC.Equals(_tech.name) ? Visibility.Visible : Visibility.Collapsed;
                // This row is collapsed for every technology. Because the user can never toggle
                // its checkbox, Save writes back the same value that was loaded.
                estSenUpperLimitStackPanel.Visibility = Visibility.Collapsed;


                // Tooltips are attached last, so they are missing if anything above threw.
                SetToolTip();
            }
            catch (Exception)
            {
                // A single generic alert covers every failure. The window stays open with whatever
                // state was reached before the exception.
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Click handler that copies each checkbox state into the dictionary and then notifies
        /// Action. It does not close the window, so closing is left to CloseDialog.
        /// </summary>
        private void Save(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, and .Value throws if a checkbox is in its
                // indeterminate state. Keys written before that point stay changed in the caller's
                // dictionary, because writes go straight to the shared instance with no rollback.
                _columnsVisibilityDictionary[GeneralUtils.MODULATION] = modulationCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["UlPowerLevel"] = ulPowerLevelCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["UlStartRB"] = ulStartRbCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["UlNumRB"] = ulNumRbCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["NetSigValue"] = netSigValueCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["Pcl"] = pclCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["DlPowerLevel"] = dlPowerLevelCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["UlPowerDelta"] = ulPowerDeltaCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["RxLevelDelta"] = rxLevelDeltaCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["EstSenUpperLimit"] = estSenUpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureUlPower"] = measureUlPowerCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureEvm"] = measureEvmCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureFreqErr"] = measureFreqErrCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureMod"] = measureModCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureSem"] = measureSemCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureAclr"] = measureAclrCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasurePvt"] = measurePvtCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureSpectFlat"] = measureSpectFlatCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureOrigOffset"] = measureOrigOffsetCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureIbe"] = measureIbeCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureOrfs"] = measureOrfsCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureRxLevel"] = measureRxLevelCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureSensitivity"] = measureSensitivityCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasureObw"] = measureObwCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["CarrierUlStartRB"] = carrierUlStartRbsCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["CarrierUlNumRB"] = carrierUlNumRBsCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["EvmUpperLimit"] = evmUpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["OrgOffUpperLimit"] = orgOffUpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["IbeLeakPwrUpperLimit"] = ibeLeakPwrUpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["FreErrDelta"] = freErrDeltaFieldCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["RHOLowerLimit"] = rhoLowerLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["SpecFlatR1UpperLimit"] = specFlatR1UpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["SpecFlatR2UpperLimit"] = specFlatR2UpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["SpecFlatR12UpperLimit"] = specFlatR12UpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["SpecFlatR21UpperLimit"] = specFlatR21UpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["AclrLowerLimit"] = aclrLowerLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["SemOOBUpperLimit"] = semOOBUpperLimitCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["MeasurePcde"] = measurePcdeCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["OfdmType"] = ofdmCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["RmcType"] = rmcCheckBox.IsChecked.Value;
                _columnsVisibilityDictionary["UlRBAllocation"] = ulRBAllocationCheckBox.IsChecked.Value;

                // Runs only after all writes succeed. The callback receives the same instance the
                // caller already holds, so it can read the new flags straight from the dictionary.
                _action?.Invoke(_columnsVisibilityDictionary);
            }
            catch (Exception)
            {
                // An exception from the callback lands here too. By then the dictionary has
                // already been fully updated.
                ShowMessage("error", "generalError");
            }
        }


        #region Helpers
        /// <summary>
        /// Closes the window without saving. Changes already saved remain in the dictionary, and
        /// unsaved checkbox changes are discarded.
        /// </summary>
        private void CloseDialog(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds a one-button alert with the given title and message and shows it modally. This
        /// blocks the caller until the alert is dismissed.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            var g = new GenericAlert();
            g.SetTitle(title);
            g.SetDescription(message);
            g.SetRightButtonText("ok");
            // The right button's handler closes the alert, which lets ShowDialog below return.
            g.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) => {g.Close(); });
            // Modal display, so LoadWindow or Save resumes only after the user presses the button.
            g.ShowDialog();
        }

        /// <summary>
        /// Assigns tooltip text from the project resources to a subset of the checkboxes.
        /// Checkboxes not listed here keep whatever tooltip the XAML defines.
        /// </summary>
        private void SetToolTip()
        {
            ulPowerLevelCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.ulPowerLevelTooTip;
            ulPowerDeltaCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.ulPowerDeltaToolTip;
            dlPowerLevelCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.dlPowerLevelToolTip;
            rxLevelDeltaCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.rxLevelDeltaToolTip;
            measureUlPowerCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureUlPowerToolTip;
            measureEvmCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureEvmToolTip;
            measureFreqErrCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureFreqErrToolTip;
            measureSemCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureSemToolTip;
            measureAclrCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureAclrToolTip;
            measurePvtCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measurePvtToolTip;
            measureRxLevelCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureRxLevelToolTip;
            measureSensitivityCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureSensitivityToolTip;
            measureModCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.measureModulationToolTip;
            semOOBUpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.semOobUpperLimitField;
            aclrLowerLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.aclrLowerLimitField;
            specFlatR1UpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.specFlatR1UpperLimitField;
            specFlatR2UpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.specFlatR2UpperLimitField;
            specFlatR12UpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.specFlatR12UpperLimitField;
            specFlatR21UpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.specFlatR21UpperLimitField;
            estSenUpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.estSenUpperLimit;
            ibeLeakPwrUpperLimitCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.ibeLeakPwrUpperLimit;
            ofdmCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.ofdmToolTip;
            rmcCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.rmcToolTip;
            ulRBAllocationCheckBox.ToolTip = QSEQTestRecordComponent.Properties.Resources.ulRBAllocationToolTip;

        }
        #endregion
    }
}
