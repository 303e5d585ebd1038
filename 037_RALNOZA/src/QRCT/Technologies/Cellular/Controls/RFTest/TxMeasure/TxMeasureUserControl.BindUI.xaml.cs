/*
 * Builds WPF bindings in code between the cells of the Tx Measure grid and one pair of per-carrier
 * data objects for each grid column. For each of the grid columns 1 to 10, BindTxMeasureUI creates
 * a settings object and a results object. It then walks down the rows in a fixed order, fetches
 * the control in each cell by row and column, and binds it to a named property of one of the two
 * objects. Check boxes, text boxes and the carrier combo box bind to the settings side, and text
 * blocks show values from the results side. At the end of each pass both objects are appended to
 * the per-carrier lists, so list position follows column order. Any exception ends the walk and is
 * reported to the log area as one fixed message.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Controls;
using System.Windows.Markup;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// Interaction logic for TxMeasureUserControl.xaml
    /// </summary>
    public partial class TxMeasureUserControl : QUserControl, IComponentConnector
    {
        /// <summary>
        /// logic to bind values to control(Here we call it as UI)
        /// So here we only call binding in this method for adaptive
        /// </summary>
        private void BindTxMeasureUI()
        {
            // Wraps the whole ten-column walk. One failing cell ends binding for its own column
            // and every later column, while pairs appended by earlier passes stay in the lists. No
            // exception escapes to the caller.
            try
            {
                // Declared once outside the loop but replaced at the top of every pass, so each
                // column binds to its own objects. When the pass ends, the variable points at the
                // current column's object, which is the one appended to the list.
                TxMeasureProperties obTxMeasureProperties = null;
                // Holds the results side for the current column. Only TextBlock cells take it as
                // their source, so nothing in the grid writes into it.
                TxMeasurePropertiesResponse obTxMeasurePropertiesResponse = null;
                // Runs for columns 1 through 10, ten passes in all, and column 0 of the grid is
                // never read here. Every pass uses the same row layout. Adding, removing or moving
                // a bound row therefore means changing the row steps below, and the change applies
                // to all ten columns at once.
                for (Int32 column = 1; column < 11; column++)
                {
                    // A new settings object per column. Each binding below that needs it sets it
                    // as an explicit Source, so the bindings do not depend on any DataContext set
                    // on the grid or on this control.
                    obTxMeasureProperties = new TxMeasureProperties();
                    // The matching results object for the same column. This pass's labels read
                    // from this exact instance, and the same instance is appended to the results
                    // list at the end. Code that later fills that list entry therefore feeds what
                    // this column displays.
                    obTxMeasurePropertiesResponse = new TxMeasurePropertiesResponse();

                    #region Control to Data and vice versa - TxMeasureProperties

                    // Grid row of the cell being bound. It starts at 1, goes up by one before
                    // almost every control and by three at two points, which gives a fixed map for
                    // every column. For example, row 1 is the carrier check box, row 37 the phase
                    // error check box and row 97 the OBW result.
                    int impactedControlRowNo = 1;

                    ////Carrier selection Check box
                    CheckBox chkSelectCarrier = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    // The path is resolved against the Source set on the next line. A path naming
                    // no property on that object does not throw; the cell simply ends up without a
                    // working value, so a misspelled path only shows up at run time.
                    Binding bSelectCarrier = new Binding("SelectCarrier");
                    bSelectCarrier.Source = obTxMeasureProperties;
                    // If the cell at row 1 is not a CheckBox, the as-cast above yields null and
                    // this call throws, which ends the walk through the catch at the bottom.
                    // IsChecked binds two-way by default, so a user's click is written back to
                    // SelectCarrier.
                    chkSelectCarrier.SetBinding(CheckBox.IsCheckedProperty, bSelectCarrier);

                    // The starting state is assigned after SetBinding, so with the two-way default
                    // it is pushed into SelectCarrier; an assignment made before SetBinding would
                    // be replaced by the source value. Result: the carrier in column 1 starts
                    // selected and columns 2 to 10 start cleared.
                    if (column == 1)
                        chkSelectCarrier.IsChecked = true;
                    else
                        chkSelectCarrier.IsChecked = false;

                    ////Number of averages Text Box
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 2. TextBox.Text binds two-way and by default updates its source only
                    // when the box loses focus, so NumberOfAverages changes after the user leaves
                    // the field. If the property is not a string, text that fails conversion is
                    // not written back.
                    TextBox txtNumOfAverages = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBox;

                    Binding bNumberofAverages = new Binding("NumberOfAverages");
                    bNumberofAverages.Source = obTxMeasureProperties;
                    // The text box shows whatever the settings object holds when the binding is
                    // made, so the starting text comes from NumberOfAverages on the new object,
                    // not from the grid.
                    txtNumOfAverages.SetBinding(TextBox.TextProperty, bNumberofAverages);

                    ////Tx Carrier Combo box
                    impactedControlRowNo += 1;    //Row Number is incremented
                    // Row 3 holds the carrier combo box. Unlike the other editable rows, it binds
                    // to a view model stored in the settings object's TxCarrier property rather
                    // than to the settings object itself.
                    ComboBox cmbTxtxCarrier = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as ComboBox;

                    // A fresh view model for each column, so choosing a carrier in one column
                    // leaves the other nine columns' selections unchanged.
                    obTxMeasureProperties.TxCarrier = new QComboBoxViewModel();
                    // Fills the view model from the Constants.Carriers type. Its item list is read
                    // only on the next line, after this call has run, so the combo box receives
                    // the list exactly as this call leaves it.
                    obTxMeasureProperties.TxCarrier.SetComboBoxDataContext<Constants.Carriers>();
                    // ItemsSource is assigned directly rather than bound, so it keeps pointing at
                    // this collection even if TxCarrier is later given a different view model.
                    cmbTxtxCarrier.ItemsSource = obTxMeasureProperties.TxCarrier.QComboBoxItems;
                    // Each item is shown by its DisplayMember property and identified by its
                    // ValueMember property. SelectedValue therefore carries the chosen item's
                    // ValueMember, not the item itself.
                    cmbTxtxCarrier.DisplayMemberPath = "DisplayMember";
                    cmbTxtxCarrier.SelectedValuePath = "ValueMember";
                    Binding bTxtxCarrier = new Binding("ValueSelected");
                    // The source here is the view model, not the settings object, so the path
                    // ValueSelected is looked up on QComboBoxViewModel.
                    bTxtxCarrier.Source = obTxMeasureProperties.TxCarrier;
                    // SelectedValue binds two-way by default. Picking an entry writes its
                    // ValueMember into ValueSelected, and setting ValueSelected in code selects
                    // the item whose ValueMember matches; a value matching no item leaves nothing
                    // selected.
                    cmbTxtxCarrier.SetBinding(ComboBox.SelectedValueProperty, bTxtxCarrier);

                    ////Tx Device Text Box
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 4: free text bound to TxDevice, with the same two-way,
                    // update-on-lost-focus behaviour as the averages box in row 2.
                    TextBox txtTxDevice = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBox;

                    Binding bTxDevice = new Binding("TxDevice");
                    bTxDevice.Source = obTxMeasureProperties;
                    txtTxDevice.SetBinding(TextBox.TextProperty, bTxDevice);

                    //// Power
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 5. From here on each measurement follows one pattern: a check box bound
                    // to an Action flag on the settings object, then one or more text blocks below
                    // it bound to result properties on the results object.
                    CheckBox chkPowerMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    // Ticking the box sets this flag on the current column's settings object only.
                    // A flag set in code ticks the box, as long as the object reports the change.
                    Binding bPowerMeasurement = new Binding("ActionMeasurePower");
                    bPowerMeasurement.Source = obTxMeasureProperties;

                    chkPowerMeasure.SetBinding(CheckBox.IsCheckedProperty, bPowerMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 6 is the first result cell. Like every TextBlock in this method, it
                    // reads from the results object, so the grid shows measured values but never
                    // edits them.
                    TextBlock lblPowerMeasured = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPower = new Binding("Power");
                    bPower.Source = obTxMeasurePropertiesResponse;
                    // TextBlock.Text binds one-way by default, so this cell follows Power on the
                    // results object and never writes anything back.
                    lblPowerMeasured.SetBinding(TextBlock.TextProperty, bPower);

                    ////Total Power
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 7 and 8 repeat the two-row shape: the flag ActionMeasureTxTotal, then
                    // its single result TotalPower.
                    CheckBox chkTotalPower = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bTotalMeasurement = new Binding("ActionMeasureTxTotal");
                    bTotalMeasurement.Source = obTxMeasureProperties;
                    chkTotalPower.SetBinding(CheckBox.IsCheckedProperty, bTotalMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblTotalPower = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    // The result for row 8. The only difference from the check-box binding two
                    // rows up is the Source, which is the results object created at the top of
                    // this pass.
                    Binding bTotalPwrValue = new Binding("TotalPower");
                    bTotalPwrValue.Source = obTxMeasurePropertiesResponse;
                    lblTotalPower.SetBinding(TextBlock.TextProperty, bTotalPwrValue);

                    //// EVM
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 9 and 10 hold the EVM flag and its one result, the same two-row shape
                    // as power and total power.
                    CheckBox chkEVMMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bEVMMeasurement = new Binding("ActionMeasureEVM");
                    bEVMMeasurement.Source = obTxMeasureProperties;
                    chkEVMMeasure.SetBinding(CheckBox.IsCheckedProperty, bEVMMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblEVM = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bEVM = new Binding("EVM");
                    bEVM.Source = obTxMeasurePropertiesResponse;
                    lblEVM.SetBinding(TextBlock.TextProperty, bEVM);

                    //// ACLR
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 11 starts the ACLR block: one flag followed by six result rows, 12 to
                    // 17. In order they are AclrUtra1Pos, AclrUtra1Neg, AclrUtra2Pos,
                    // AclrUtra2Neg, AclrEUtraPos and AclrEUtraNeg.
                    CheckBox chkACLRMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bACLRMeasurement = new Binding("ActionMeasureACLR");
                    bACLRMeasurement.Source = obTxMeasureProperties;
                    chkACLRMeasure.SetBinding(CheckBox.IsCheckedProperty, bACLRMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 12. Nothing but the row number links a cell to its path, so the grid's
                    // rows must keep this positive-then-negative order or each value appears in
                    // its neighbour's place.
                    TextBlock lblACLRUtra1Pos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bACLRUTRA1Pos = new Binding("AclrUtra1Pos");
                    bACLRUTRA1Pos.Source = obTxMeasurePropertiesResponse;
                    lblACLRUtra1Pos.SetBinding(TextBlock.TextProperty, bACLRUTRA1Pos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 13, the negative partner of row 12. Each Pos path in this block is
                    // followed at once by its Neg path in the next row.
                    TextBlock lblACLRUtra1Neg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bACLRUTRA1Neg = new Binding("AclrUtra1Neg");
                    bACLRUTRA1Neg.Source = obTxMeasurePropertiesResponse;
                    lblACLRUtra1Neg.SetBinding(TextBlock.TextProperty, bACLRUTRA1Neg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblACLRUtra2Pos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bACLRUTRA2Pos = new Binding("AclrUtra2Pos");
                    bACLRUTRA2Pos.Source = obTxMeasurePropertiesResponse;
                    lblACLRUtra2Pos.SetBinding(TextBlock.TextProperty, bACLRUTRA2Pos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblACLRUtra2Neg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bACLRUTRA2Neg = new Binding("AclrUtra2Neg");
                    bACLRUTRA2Neg.Source = obTxMeasurePropertiesResponse;
                    lblACLRUtra2Neg.SetBinding(TextBlock.TextProperty, bACLRUTRA2Neg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 16 and 17 take the two EUtra paths and close the ACLR block.
                    TextBlock lblACLREUtraPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bAclrEUtraPos = new Binding("AclrEUtraPos");
                    bAclrEUtraPos.Source = obTxMeasurePropertiesResponse;
                    lblACLREUtraPos.SetBinding(TextBlock.TextProperty, bAclrEUtraPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblACLREUtraNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bAclrEUtraNeg = new Binding("AclrEUtraNeg");
                    bAclrEUtraNeg.Source = obTxMeasurePropertiesResponse;
                    lblACLREUtraNeg.SetBinding(TextBlock.TextProperty, bAclrEUtraNeg);

                    ////VSWT
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 18 is the VSWR flag. Only the path string ActionMeasureVSWR decides what
                    // is bound; the local variable names play no part in the binding.
                    CheckBox chkVswtMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bVswtMeasurement = new Binding("ActionMeasureVSWR");
                    bVswtMeasurement.Source = obTxMeasureProperties;
                    chkVswtMeasure.SetBinding(CheckBox.IsCheckedProperty, bVswtMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 19 to 24 hold the six VSWR results in this order: ratio, return loss,
                    // S11 magnitude, S11 phase, forward power and reverse power.
                    TextBlock lblVswtRatio = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswtRatio = new Binding("VswrRatio");
                    bVswtRatio.Source = obTxMeasurePropertiesResponse;
                    lblVswtRatio.SetBinding(TextBlock.TextProperty, bVswtRatio);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblRetLoss = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswrReturnLoss = new Binding("VswrReturnLoss");
                    bVswrReturnLoss.Source = obTxMeasurePropertiesResponse;
                    lblRetLoss.SetBinding(TextBlock.TextProperty, bVswrReturnLoss);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblS11Mag = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswrS11Mag = new Binding("VswrS11Mag");
                    bVswrS11Mag.Source = obTxMeasurePropertiesResponse;
                    lblS11Mag.SetBinding(TextBlock.TextProperty, bVswrS11Mag);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblS11Phase = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswrS11Phase = new Binding("VswrS11Phase");
                    bVswrS11Phase.Source = obTxMeasurePropertiesResponse;
                    lblS11Phase.SetBinding(TextBlock.TextProperty, bVswrS11Phase);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblFwdPwr = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswrFwdPwr = new Binding("VswrFwdPwr");
                    bVswrFwdPwr.Source = obTxMeasurePropertiesResponse;
                    lblFwdPwr.SetBinding(TextBlock.TextProperty, bVswrFwdPwr);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblRevPwr = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bVswrRevPwr = new Binding("VswrRevPwr");
                    bVswrRevPwr.Source = obTxMeasurePropertiesResponse;
                    lblRevPwr.SetBinding(TextBlock.TextProperty, bVswrRevPwr);

                    ////Spectrum Flatness
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 25, the spectrum flatness flag, heads an eight-row result block in rows
                    // 26 to 33.
                    CheckBox chkSpecFlatnessMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bSpecFlatMeasurement = new Binding("ActionMeasureSpectrumFlatness");
                    bSpecFlatMeasurement.Source = obTxMeasureProperties;
                    chkSpecFlatnessMeasure.SetBinding(CheckBox.IsCheckedProperty, bSpecFlatMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 26 is the first of four plain ripple values, R1, R2, R12 and R21 in rows
                    // 26 to 29. The four extreme values follow in rows 30 to 33.
                    TextBlock lblR1Ripple = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR1Ripple = new Binding("SpectrumFlatnessR1Ripple");
                    bSpecFlatR1Ripple.Source = obTxMeasurePropertiesResponse;
                    lblR1Ripple.SetBinding(TextBlock.TextProperty, bSpecFlatR1Ripple);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblR2Ripple = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    // Row 27 shows SpectrumFlatnessR2Ripple. The variable name differs from its
                    // path, and only the path string counts.
                    Binding bSpecFlatR1ExtremeRipple = new Binding("SpectrumFlatnessR2Ripple");
                    bSpecFlatR1ExtremeRipple.Source = obTxMeasurePropertiesResponse;
                    lblR2Ripple.SetBinding(TextBlock.TextProperty, bSpecFlatR1ExtremeRipple);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblR12Ripple = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR12Ripple = new Binding("SpectrumFlatnessR12Ripple");
                    bSpecFlatR12Ripple.Source = obTxMeasurePropertiesResponse;
                    lblR12Ripple.SetBinding(TextBlock.TextProperty, bSpecFlatR12Ripple);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblR21Ripple = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR21Ripple = new Binding("SpectrumFlatnessR21Ripple");
                    bSpecFlatR21Ripple.Source = obTxMeasurePropertiesResponse;
                    lblR21Ripple.SetBinding(TextBlock.TextProperty, bSpecFlatR21Ripple);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 30 starts the extreme values, in the same R1 then R2 order as the plain
                    // values above.
                    TextBlock lblR1RippleExtreme = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR1RippleExtreme = new Binding("SpectrumFlatnessR1RippleExtreme");
                    bSpecFlatR1RippleExtreme.Source = obTxMeasurePropertiesResponse;
                    lblR1RippleExtreme.SetBinding(TextBlock.TextProperty, bSpecFlatR1RippleExtreme);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblR2RippleExtreme = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR2RippleExtreme = new Binding("SpectrumFlatnessR2RippleExtreme");
                    bSpecFlatR2RippleExtreme.Source = obTxMeasurePropertiesResponse;
                    lblR2RippleExtreme.SetBinding(TextBlock.TextProperty, bSpecFlatR2RippleExtreme);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 32 shows SpectrumFlatnessR12RippleExtreme, and row 33 below shows
                    // SpectrumFlatnessR21RippleExtreme. The label variables carry the other
                    // suffixes, so go by the path strings when matching cells to values.
                    TextBlock lblR21RippleExtreme = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR12RippleExtreme = new Binding("SpectrumFlatnessR12RippleExtreme");
                    bSpecFlatR12RippleExtreme.Source = obTxMeasurePropertiesResponse;
                    lblR21RippleExtreme.SetBinding(TextBlock.TextProperty, bSpecFlatR12RippleExtreme);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblR12RippleExtreme = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSpecFlatR21RippleExtrepme = new Binding("SpectrumFlatnessR21RippleExtreme");
                    bSpecFlatR21RippleExtrepme.Source = obTxMeasurePropertiesResponse;
                    lblR12RippleExtreme.SetBinding(TextBlock.TextProperty, bSpecFlatR21RippleExtrepme);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 34 holds the debug-report flag, the only check box in this walk with no
                    // result rows under it.
                    CheckBox chkReportDebugData = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bReportDebugData = new Binding("ActionReportDebugData");
                    bReportDebugData.Source = obTxMeasureProperties;
                    chkReportDebugData.SetBinding(CheckBox.IsCheckedProperty, bReportDebugData);

                    // Jumps from row 34 to row 37, so rows 35 and 36 of each column are not bound
                    // by this method. Any control placed there keeps whatever it had before this
                    // method ran.
                    impactedControlRowNo += 3;     //Row Number is incremented
                    CheckBox chkPhaseErrorMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bPhaseErrorMeasurement = new Binding("ActionMeasurePhaseError");
                    bPhaseErrorMeasurement.Source = obTxMeasureProperties;

                    chkPhaseErrorMeasure.SetBinding(CheckBox.IsCheckedProperty, bPhaseErrorMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 38 and 39 show PhaseError and PhaseErrorPeak under the phase error flag
                    // in row 37.
                    TextBlock lblPhaseError = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPhaseError = new Binding("PhaseError");
                    bPhaseError.Source = obTxMeasurePropertiesResponse;
                    lblPhaseError.SetBinding(TextBlock.TextProperty, bPhaseError);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPhaseErrorPeak = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPhaseErrorPeak = new Binding("PhaseErrorPeak");
                    bPhaseErrorPeak.Source = obTxMeasurePropertiesResponse;
                    lblPhaseErrorPeak.SetBinding(TextBlock.TextProperty, bPhaseErrorPeak);

                    ////ORFS Modulation
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 40 heads the ORFS modulation block. It is one flag followed by rows 41
                    // to 62: a positive and a negative value for each of eleven offsets from 100
                    // to 1800 kHz, 22 rows in all.
                    CheckBox chkORFSModulMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bORFSModulMeasurement = new Binding("ActionMeasureORFSModulation");
                    bORFSModulMeasurement.Source = obTxMeasureProperties;
                    chkORFSModulMeasure.SetBinding(CheckBox.IsCheckedProperty, bORFSModulMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 41. Each offset takes two rows, so the n-th offset (counting from 1) has
                    // its positive value at row 39 + 2n. For example, 250 kHz, the 3rd offset,
                    // sits at rows 45 and 46.
                    TextBlock lblORFSModul100KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul100KHzPos = new Binding("ORFSModulation100KHzPos");
                    bORFSModul100KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul100KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul100KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul100KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul100KHzNeg = new Binding("ORFSModulation100KHzNeg");
                    bORFSModul100KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul100KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul100KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul200KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul200KHzPos = new Binding("ORFSModulation200KHzPos");
                    bORFSModul200KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul200KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul200KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul200KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul200KHzNeg = new Binding("ORFSModulation200KHzNeg");
                    bORFSModul200KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul200KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul200KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul250KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul250KHzPos = new Binding("ORFSModulation250KHzPos");
                    bORFSModul250KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul250KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul250KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul250KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul250KHzNeg = new Binding("ORFSModulation250KHzNeg");
                    bORFSModul250KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul250KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul250KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul400KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul400KHzPos = new Binding("ORFSModulation400KHzPos");
                    bORFSModul400KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul400KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul400KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul400KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul400KHzNeg = new Binding("ORFSModulation400KHzNeg");
                    bORFSModul400KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul400KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul400KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul600KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul600KHzPos = new Binding("ORFSModulation600KHzPos");
                    bORFSModul600KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul600KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul600KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul600KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul600KHzNeg = new Binding("ORFSModulation600KHzNeg");
                    bORFSModul600KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul600KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul600KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul800KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    // From 800 kHz through 1600 kHz these paths spell KHZ in capitals, while the
                    // lower offsets and the 1800 kHz pair use KHz. Binding paths are
                    // case-sensitive, so each string has to match the results type's property name
                    // exactly.
                    Binding bORFSModul800KHzPos = new Binding("ORFSModulation800KHZPos");
                    bORFSModul800KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul800KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul800KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul800KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul800KHzNeg = new Binding("ORFSModulation800KHZNeg");
                    bORFSModul800KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul800KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul800KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1000KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1000KHzPos = new Binding("ORFSModulation1000KHZPos");
                    bORFSModul1000KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1000KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul1000KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1000KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1000KHzNeg = new Binding("ORFSModulation1000KHZNeg");
                    bORFSModul1000KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1000KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul1000KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1200KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1200KHzPos = new Binding("ORFSModulation1200KHZPos");
                    bORFSModul1200KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1200KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul1200KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1200KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1200KHzNeg = new Binding("ORFSModulation1200KHZNeg");
                    bORFSModul1200KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1200KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul1200KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1400KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1400KHzPos = new Binding("ORFSModulation1400KHZPos");
                    bORFSModul1400KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1400KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul1400KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1400KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1400KHzNeg = new Binding("ORFSModulation1400KHZNeg");
                    bORFSModul1400KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1400KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul1400KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1600KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1600KHzPos = new Binding("ORFSModulation1600KHZPos");
                    bORFSModul1600KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1600KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul1600KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1600KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1600KHzNeg = new Binding("ORFSModulation1600KHZNeg");
                    bORFSModul1600KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1600KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul1600KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1800KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    // Rows 61 and 62 close the modulation block with the 1800 kHz pair, the 11th
                    // offset: 39 + 2 × 11 = 61.
                    Binding bORFSModul1800KHzPos = new Binding("ORFSModulation1800KHzPos");
                    bORFSModul1800KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1800KHzPos.SetBinding(TextBlock.TextProperty, bORFSModul1800KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSModul1800KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSModul1800KHzNeg = new Binding("ORFSModulation1800KHzNeg");
                    bORFSModul1800KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSModul1800KHzNeg.SetBinding(TextBlock.TextProperty, bORFSModul1800KHzNeg);

                    ////ORFS Switching
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 63 is the ORFS switching flag. Four offset pairs follow in rows 64 to
                    // 71: 400, 600, 1200 and 1800 kHz.
                    CheckBox chkORFSSwitchMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bORFSSwitchMeasurement = new Binding("ActionMeasureORFSSwitching");
                    bORFSSwitchMeasurement.Source = obTxMeasureProperties;
                    chkORFSSwitchMeasure.SetBinding(CheckBox.IsCheckedProperty, bORFSSwitchMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 64. Here the n-th offset's positive value sits at row 62 + 2n, so 1800
                    // kHz, the 4th, lands on row 70 and its negative on row 71.
                    TextBlock lblORFSSwitch400KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch400KHzPos = new Binding("ORFSSwitching400KHzPos");
                    bORFSSwitch400KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch400KHzPos.SetBinding(TextBlock.TextProperty, bORFSSwitch400KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch400KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch400KHzNeg = new Binding("ORFSSwitching400KHzNeg");
                    bORFSSwitch400KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch400KHzNeg.SetBinding(TextBlock.TextProperty, bORFSSwitch400KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch600KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch600KHzPos = new Binding("ORFSSwitching600KHzPos");
                    bORFSSwitch600KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch600KHzPos.SetBinding(TextBlock.TextProperty, bORFSSwitch600KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch600KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch600KHzNeg = new Binding("ORFSSwitching600KHzNeg");
                    bORFSSwitch600KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch600KHzNeg.SetBinding(TextBlock.TextProperty, bORFSSwitch600KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch1200KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch1200KHzPos = new Binding("ORFSSwitching1200KHzPos");
                    bORFSSwitch1200KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch1200KHzPos.SetBinding(TextBlock.TextProperty, bORFSSwitch1200KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch1200KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch1200KHzNeg = new Binding("ORFSSwitching1200KHzNeg");
                    bORFSSwitch1200KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch1200KHzNeg.SetBinding(TextBlock.TextProperty, bORFSSwitch1200KHzNeg);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch1800KHzPos = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch1800KHzPos = new Binding("ORFSSwitching1800KHzPos");
                    bORFSSwitch1800KHzPos.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch1800KHzPos.SetBinding(TextBlock.TextProperty, bORFSSwitch1800KHzPos);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblORFSSwitch1800KHzNeg = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bORFSSwitch1800KHzNeg = new Binding("ORFSSwitching1800KHzNeg");
                    bORFSSwitch1800KHzNeg.Source = obTxMeasurePropertiesResponse;
                    lblORFSSwitch1800KHzNeg.SetBinding(TextBlock.TextProperty, bORFSSwitch1800KHzNeg);

                    ////PVT
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 72 heads the PVT block, the largest one. It holds eleven upper margins
                    // (0 to 10) in rows 73 to 83, five lower margins (0 to 4) in rows 84 to 88,
                    // and then the pass and request counts in rows 89 and 90.
                    CheckBox chkControlPVTMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bPVTSMeasurement = new Binding("ActionMeasurePVT");
                    bPVTSMeasurement.Source = obTxMeasureProperties;
                    chkControlPVTMeasure.SetBinding(CheckBox.IsCheckedProperty, bPVTSMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 73. The index in each upper-margin path runs with the row, so upper
                    // margin k sits at row 73 + k; for example, PVTUpperMargin10 is at row 83.
                    TextBlock lblPVTUpperMargin0 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin0 = new Binding("PVTUpperMargin0");
                    bPVTUpperMargin0.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin0.SetBinding(TextBlock.TextProperty, bPVTUpperMargin0);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin1 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin1 = new Binding("PVTUpperMargin1");
                    bPVTUpperMargin1.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin1.SetBinding(TextBlock.TextProperty, bPVTUpperMargin1);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin2 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin2 = new Binding("PVTUpperMargin2");
                    bPVTUpperMargin2.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin2.SetBinding(TextBlock.TextProperty, bPVTUpperMargin2);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin3 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin3 = new Binding("PVTUpperMargin3");
                    bPVTUpperMargin3.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin3.SetBinding(TextBlock.TextProperty, bPVTUpperMargin3);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin4 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin4 = new Binding("PVTUpperMargin4");
                    bPVTUpperMargin4.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin4.SetBinding(TextBlock.TextProperty, bPVTUpperMargin4);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin5 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin5 = new Binding("PVTUpperMargin5");
                    bPVTUpperMargin5.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin5.SetBinding(TextBlock.TextProperty, bPVTUpperMargin5);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin6 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin6 = new Binding("PVTUpperMargin6");
                    bPVTUpperMargin6.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin6.SetBinding(TextBlock.TextProperty, bPVTUpperMargin6);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin7 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin7 = new Binding("PVTUpperMargin7");
                    bPVTUpperMargin7.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin7.SetBinding(TextBlock.TextProperty, bPVTUpperMargin7);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin8 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin8 = new Binding("PVTUpperMargin8");
                    bPVTUpperMargin8.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin8.SetBinding(TextBlock.TextProperty, bPVTUpperMargin8);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin9 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin9 = new Binding("PVTUpperMargin9");
                    bPVTUpperMargin9.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin9.SetBinding(TextBlock.TextProperty, bPVTUpperMargin9);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTUpperMargin10 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTUpperMargin10 = new Binding("PVTUpperMargin10");
                    bPVTUpperMargin10.Source = obTxMeasurePropertiesResponse;
                    lblPVTUpperMargin10.SetBinding(TextBlock.TextProperty, bPVTUpperMargin10);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 84 switches to the lower margins. Lower margin k sits at row 84 + k, so
                    // PVTLowerMargin4 lands on row 88.
                    TextBlock lblPVTLowerMargin0 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTLowerMargin0 = new Binding("PVTLowerMargin0");
                    bPVTLowerMargin0.Source = obTxMeasurePropertiesResponse;
                    lblPVTLowerMargin0.SetBinding(TextBlock.TextProperty, bPVTLowerMargin0);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTLowerMargin1 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTLowerMargin1 = new Binding("PVTLowerMargin1");
                    bPVTLowerMargin1.Source = obTxMeasurePropertiesResponse;
                    lblPVTLowerMargin1.SetBinding(TextBlock.TextProperty, bPVTLowerMargin1);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTLowerMargin2 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTLowerMargin2 = new Binding("PVTLowerMargin2");
                    bPVTLowerMargin2.Source = obTxMeasurePropertiesResponse;
                    lblPVTLowerMargin2.SetBinding(TextBlock.TextProperty, bPVTLowerMargin2);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTLowerMargin3 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTLowerMargin3 = new Binding("PVTLowerMargin3");
                    bPVTLowerMargin3.Source = obTxMeasurePropertiesResponse;
                    lblPVTLowerMargin3.SetBinding(TextBlock.TextProperty, bPVTLowerMargin3);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTLowerMargin4 = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTLowerMargin4 = new Binding("PVTLowerMargin4");
                    bPVTLowerMargin4.Source = obTxMeasurePropertiesResponse;
                    lblPVTLowerMargin4.SetBinding(TextBlock.TextProperty, bPVTLowerMargin4);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Rows 89 and 90 show PVTPassNum and PVTRequestNum, the last two cells of the
                    // PVT block.
                    TextBlock lblPVTPassNum = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTPassNum = new Binding("PVTPassNum");
                    bPVTPassNum.Source = obTxMeasurePropertiesResponse;
                    lblPVTPassNum.SetBinding(TextBlock.TextProperty, bPVTPassNum);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblPVTRequestNum = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bPVTRequestNum = new Binding("PVTRequestNum");
                    bPVTRequestNum.Source = obTxMeasurePropertiesResponse;
                    lblPVTRequestNum.SetBinding(TextBlock.TextProperty, bPVTRequestNum);

                    ////SEM
                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 91 is the SEM flag. Its pass/fail flag follows in row 92 and its number
                    // of offsets in row 93.
                    CheckBox chkControlSEMMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bSEMSMeasurement = new Binding("ActionMeasureSEM");
                    bSEMSMeasurement.Source = obTxMeasureProperties;
                    chkControlSEMMeasure.SetBinding(CheckBox.IsCheckedProperty, bSEMSMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblSEMPassFailFlag = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSEMPassFailFlag = new Binding("SEMPassFailFlag");
                    bSEMPassFailFlag.Source = obTxMeasurePropertiesResponse;
                    lblSEMPassFailFlag.SetBinding(TextBlock.TextProperty, bSEMPassFailFlag);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    TextBlock lblSEMNumOffsets = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bSEMNumOffsets = new Binding("SEMNumOffsets");
                    bSEMNumOffsets.Source = obTxMeasurePropertiesResponse;
                    lblSEMNumOffsets.SetBinding(TextBlock.TextProperty, bSEMNumOffsets);

                    // Skips from row 93 to row 96, leaving rows 94 and 95 of every column unbound
                    // here, the same kind of gap as rows 35 and 36.
                    impactedControlRowNo += 3;     //Row Number is incremented
                    CheckBox chkControlOBWMeasure = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as CheckBox;

                    Binding bOBWMeasurement = new Binding("ActionMeasureOBW");
                    bOBWMeasurement.Source = obTxMeasureProperties;
                    chkControlOBWMeasure.SetBinding(CheckBox.IsCheckedProperty, bOBWMeasurement);

                    impactedControlRowNo += 1;     //Row Number is incremented
                    // Row 97, the OBW result, is the deepest row the walk reaches. The grid layout
                    // has to provide a TextBlock here in each of columns 1 to 10, or the cast
                    // yields null and the binding call ends the walk.
                    TextBlock lblOBW = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, impactedControlRowNo, column) as TextBlock;

                    Binding bOBW = new Binding("OBW");
                    bOBW.Source = obTxMeasurePropertiesResponse;
                    lblOBW.SetBinding(TextBlock.TextProperty, bOBW);

                    #endregion

                    // Appended only after every row in this column bound without error, so the
                    // lists hold only complete pairs. If the list is empty on entry, column c ends
                    // up at index c − 1: column 1 at index 0 and column 10 at index 9.
                    TxMeasurePropertiesPerCarrier.Add(obTxMeasureProperties);
                    // Appended right after the settings object, which keeps the two lists the same
                    // length and aligned by index. Nothing here clears them first, so a second
                    // call appends ten more pairs after the first ten.
                    TxMeasurePropertiesResponsePerCarrier.Add(obTxMeasurePropertiesResponse);
                }
            }
            catch (Exception)
            {
                // Reached when any cell lookup, cast or binding call throws. The exception object
                // is discarded and only this fixed text goes to the log area, so the failing row
                // and column are not reported. Columns finished before the failure stay bound and
                // listed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to bind controls in Tx Measure grid");
            }
        }
    }
}
