/*
 * Copies a list of per-carrier TRM view models into the radio-configuration grid and, in step,
 * into RadioConfigPropertiesPerCarrier, so the visible controls and the stored per-carrier values
 * end up matching. ApplySelectedTRMValues first grows or shrinks the grid until it has one column
 * per carrier plus column 0. It then walks the carriers, writing carrier, band, channel and
 * bandwidth rows for both directions. When a carrier has RRA entries, entry 0 feeds the Tx0 rows
 * and entries 1 to 4 feed Rx0 to Rx3, each with a first and an optional second RFM context, and
 * absent entries are cleared. Expander click handlers are called directly with null arguments to
 * open sections as they are filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using global::RALNOZA.QRCT.ModuleLib.Controls;
using global::RALNOZA.QRCT.ModuleLib.Interfaces;
using global::RALNOZA.QRCT.ModuleLib.Helpers;
using global::RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    /// Interaction logic for RadioConfigureUserControl.xaml
    /// </summary>
    public partial class RadioConfigureUserControl : QUserControl, INotificiation
    {
        /// <summary>
        /// Takes one view model per carrier: carrier i is written to grid column i + 1 and to
        /// RadioConfigPropertiesPerCarrier[i]. The list must not be null, since its Count is read
        /// at once. Each control write is paired with an assignment to the matching model property,
        /// so code reading RadioConfigPropertiesPerCarrier afterwards sees what the grid shows.
        /// Antenna numbers are an exception: a null value shows "---" but stores an empty string.
        /// Nothing is returned; all effects land on the grid, the per-carrier list and the expander
        /// state.
        /// </summary>
        internal void ApplySelectedTRMValues(List<TRMViewModel> TRMViewModel)
        {
            // Resizes the grid one step per pass until ColumnDefinitions.Count equals the carrier
            // count plus one. For 3 view models and a grid with 2 columns, the target is 4, so
            // AddRadioConfigProperties runs until the count reaches 4; with 5 columns,
            // RemoveRadioConfigProperties runs instead. An empty list drives the grid down to a
            // single column, and the carrier loop below then does nothing. The loop ends only if
            // each Add or Remove call moves the column count toward the target.
            while (grdRadioConfigProperties.ColumnDefinitions.Count != (TRMViewModel.Count + 1))
            {
                // The direction is chosen again on every pass, against whatever count the previous
                // helper call left behind. The target itself stays fixed, because
                // TRMViewModel.Count does not change inside the loop.
                if (grdRadioConfigProperties.ColumnDefinitions.Count < TRMViewModel.Count + 1)
                    AddRadioConfigProperties();
                else
                    RemoveRadioConfigProperties();
            }

            // Walks the carriers in list order. RadioConfigPropertiesPerCarrier is indexed with
            // the same iconter, so it must hold at least TRMViewModel.Count entries by now, or the
            // assignments below throw ArgumentOutOfRangeException. Grid lookups use iconter + 1
            // because this method never writes column 0: carrier 0 goes to column 1 and carrier 2
            // to column 3.
            for (int iconter = 0; iconter < TRMViewModel.Count; iconter++)
            {
                // UL Carrier
                ComboBox _viewTXCarrierCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxCarrier, iconter + 1) as ComboBox;
                // The GetControlFromGrid result is cast with as, so a missing control, or one of
                // another type, gives null. In that case the whole uplink-carrier row, control and
                // model alike, is left untouched for this carrier.
                if (_viewTXCarrierCB != null)
                {
                    // The carrier's own position is compared with that same carrier's ULCount.
                    // With ULCount 2, carriers 0 and 1 get an uplink carrier and carrier 2 takes
                    // the else branch; with ULCount 0, every carrier is cleared. Because each view
                    // model supplies its own ULCount, different values across the list gate each
                    // carrier independently.
                    if (iconter < TRMViewModel[iconter].ULCount)
                    {
                        // The selection is the carrier's own index, so carrier 1 selects the
                        // combo's second item, not an item chosen from the view model.
                        _viewTXCarrierCB.SelectedIndex = iconter;
                        // The model stores the index as text ("1" for carrier 1), not the content
                        // of the selected item, so readers of TxCarrier.ValueSelected get a
                        // position.
                        RadioConfigPropertiesPerCarrier[iconter].TxCarrier.ValueSelected = iconter.ToString();
                    }
                    else
                    {
                        // SelectedIndex -1 leaves the uplink carrier combo with no selection for a
                        // carrier at or past ULCount.
                        _viewTXCarrierCB.SelectedIndex = -1;
                        // The model value becomes null rather than an empty string, so downstream
                        // readers of TxCarrier.ValueSelected see null for a carrier with no
                        // uplink.
                        RadioConfigPropertiesPerCarrier[iconter].TxCarrier.ValueSelected = null;
                    }
                }

                // UL Band
                ComboBox _viewTXBandCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxBand, iconter + 1) as ComboBox;
                // Same null-tolerant lookup as the carrier row, here for the uplink band combo; a
                // missing control skips both the control write and the model write.
                if (_viewTXBandCB != null)
                {
                    // This reuses the ULCount gate, so the uplink band, bandwidth and carrier rows
                    // are filled or cleared together for a given carrier. The uplink channel text
                    // box below has no such gate.
                    if (iconter < TRMViewModel[iconter].ULCount)
                    {
                        // The band is selected by value. Band goes through Convert.ToInt32, so the
                        // combo's values must be integers for a match: a Band of "3" selects the
                        // item whose value is 3. A null Band converts to 0. Text that is not a
                        // number throws FormatException, which stops the method partway, with
                        // earlier carriers already applied.
                        _viewTXBandCB.SelectedValue = Convert.ToInt32(TRMViewModel[iconter].Band);
                        // The model keeps Band as given, not the converted integer, so any
                        // surrounding whitespace or leading zeros accepted by Convert.ToInt32
                        // survive in ValueSelected.
                        RadioConfigPropertiesPerCarrier[iconter].TxBand.ValueSelected = TRMViewModel[iconter].Band;
                    }
                    else
                    {
                        // Cleared the same way as the uplink carrier: no selected item in the
                        // combo and a null ValueSelected in the model.
                        _viewTXBandCB.SelectedIndex = -1;
                        // A null TxBand here and a null TxCarrier above mark the same carrier as
                        // having no uplink.
                        RadioConfigPropertiesPerCarrier[iconter].TxBand.ValueSelected = null;
                    }
                }

                // UL Channel
                TextBox txtUCRadioConfigureTxChan = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxChan, iconter + 1) as TextBox;

                // The channel is written for every carrier regardless of ULCount, so a carrier
                // past ULCount still gets its TxChannel shown and stored while its uplink band and
                // bandwidth are cleared.
                if (txtUCRadioConfigureTxChan != null)
                {
                    // The model is assigned before the text box, so anything that reacts to the
                    // Text change already finds the new model value.
                    RadioConfigPropertiesPerCarrier[iconter].TxChannel = TRMViewModel[iconter].TxChannel;
                    // The text box receives the same TxChannel value, with no conversion or
                    // validation at this point.
                    txtUCRadioConfigureTxChan.Text = TRMViewModel[iconter].TxChannel;
                }

                // UL Bandwidth
                ComboBox _viewTxBwCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxBw, iconter + 1) as ComboBox;
                // Uplink bandwidth follows the uplink band pattern: it is looked up by row and
                // column and skipped when the control is absent or not a ComboBox.
                if (_viewTxBwCB != null)
                {
                    // This is the third use of the carrier-versus-ULCount test. A carrier at index
                    // 1 with ULCount 1 has its bandwidth cleared even though its channel was just
                    // set.
                    if (iconter < TRMViewModel[iconter].ULCount)
                    {
                        // BandWidth goes through Convert.ToInt32 like Band, so the combo values
                        // must be integers. A null BandWidth becomes 0, and non-numeric text
                        // throws FormatException.
                        _viewTxBwCB.SelectedValue = Convert.ToInt32(TRMViewModel[iconter].BandWidth);
                        // As with the band, the model keeps the original BandWidth value rather
                        // than the converted integer.
                        RadioConfigPropertiesPerCarrier[iconter].TxBandwidth.ValueSelected = TRMViewModel[iconter].BandWidth;
                    }
                    else
                    {
                        _viewTxBwCB.SelectedIndex = -1;
                        // A null TxBandwidth completes the set of cleared uplink fields for a
                        // carrier past ULCount.
                        RadioConfigPropertiesPerCarrier[iconter].TxBandwidth.ValueSelected = null;
                    }
                }

                // DL Band
                _viewTXBandCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxBand, iconter + 1) as ComboBox;
                // The downlink band reuses the uplink band variable for a different row, so from
                // here on _viewTXBandCB holds the RxBand combo. No ULCount test applies, so every
                // carrier gets a downlink band.
                if (_viewTXBandCB != null)
                {
                    // The same Band value as the uplink row is used, with the same Convert.ToInt32
                    // rules, so the uplink and downlink bands of a carrier agree whenever both are
                    // set.
                    _viewTXBandCB.SelectedValue = Convert.ToInt32(TRMViewModel[iconter].Band);
                    // RxBand.ValueSelected is assigned even for carriers whose uplink fields were
                    // just cleared to null.
                    RadioConfigPropertiesPerCarrier[iconter].RxBand.ValueSelected = TRMViewModel[iconter].Band;
                }

                // DL Channel
                TextBox txtUCRadioConfigureRxChan = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxChan, iconter + 1) as TextBox;

                // The downlink channel comes from RxChannel and is written for every carrier with
                // no gate. As for the uplink channel, the model is written first and the text box
                // second.
                if (txtUCRadioConfigureRxChan != null)
                {
                    RadioConfigPropertiesPerCarrier[iconter].RxChannel = TRMViewModel[iconter].RxChannel;
                    // After this, the uplink and downlink channel boxes may hold different values,
                    // since they come from separate view-model properties.
                    txtUCRadioConfigureRxChan.Text = TRMViewModel[iconter].RxChannel;
                }

                // DL Bandwidth
                _viewTxBwCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxBw, iconter + 1) as ComboBox;
                // _viewTxBwCB is reused here for the downlink bandwidth combo. It receives the
                // same BandWidth as the uplink row, so both directions agree when both are set.
                if (_viewTxBwCB != null)
                {
                    _viewTxBwCB.SelectedValue = Convert.ToInt32(TRMViewModel[iconter].BandWidth);
                    // The downlink bandwidth is stored for every carrier; only the uplink
                    // bandwidth depends on ULCount.
                    RadioConfigPropertiesPerCarrier[iconter].RxBandwidth.ValueSelected = TRMViewModel[iconter].BandWidth;
                }

                // DL Carrier
                ComboBox _viewRxCarrierCB = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxCarrier, iconter + 1) as ComboBox;

                // The downlink carrier is always the carrier's own index, with no ULCount test:
                // carrier 2 selects item index 2.
                if (_viewRxCarrierCB != null)
                {
                    _viewRxCarrierCB.SelectedIndex = iconter;
                    // The model stores the index as text, "2" for carrier 2, in the same form as
                    // the uplink carrier field.
                    RadioConfigPropertiesPerCarrier[iconter].RxCarrier.ValueSelected = iconter.ToString();
                }

                // The RRA section runs only when this carrier has at least one entry. With zero
                // entries, none of the Tx0 or Rx0 to Rx3 rows are touched, and whatever an earlier
                // call left in those controls and model fields stays. Entries map by position: 0
                // to Tx0, 1 to Rx0, 2 to Rx1, 3 to Rx2 and 4 to Rx3. A count of 3 therefore fills
                // Tx0, Rx0 and Rx1 and clears Rx2 and Rx3.
                if (TRMViewModel[iconter].RRAPropertiesPerCarrier.Count > 0)
                {
                    // Tx0 is filled only when entry 0 is not null and the carrier has a non-empty
                    // TxChannel. A carrier with RRA data but a null or empty channel takes the
                    // clearing branch, as does a null entry 0. Tx0 has no second-context rows in
                    // this method.
                    if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0] != null && !String.IsNullOrEmpty(TRMViewModel[iconter].TxChannel))
                    {
                        // The Tx0 expander handler is called directly with a null sender and null
                        // event arguments, so it must work without either. It runs once for each
                        // qualifying carrier, so three qualifying carriers call it three times.
                        radio_Configure_Tx0_Expand_Click(null, null);
                        // The flag is written after the handler returns. The handler therefore
                        // sees the flag's earlier value during the call, and the flag ends false
                        // whatever the handler did to it.
                        RadioConfigureExpanderStatus.Tx0Expander = false;

                        // Unlike the band and channel rows above, these lookups are not checked
                        // for null. Each RRA row must exist in column iconter + 1 with the cast
                        // type, or the next write throws NullReferenceException.
                        TextBox txtUCRadioConfigureTxRFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDevice0, iconter + 1) as TextBox;

                        // RFMContextProperties[0] is read without a count check, so entry 0 must
                        // carry at least one context; an empty list throws
                        // ArgumentOutOfRangeException. Each field is copied as its ToString()
                        // text, and a null field becomes an empty string in both the control and
                        // the model.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].RfmDevice != null)
                        {
                            txtUCRadioConfigureTxRFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].RfmDevice.ToString();
                            // The model gets the same ToString() text as the text box, so the two
                            // stay identical for the device.
                            RadioConfigPropertiesPerCarrier[iconter].Tx0Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].RfmDevice.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureTxRFMDevice0.Text = string.Empty;
                            // Both sides become empty together, so a null device is never stored
                            // as null.
                            RadioConfigPropertiesPerCarrier[iconter].Tx0Device = String.Empty;
                        }

                        // The Ctx0Sig0 row holds context 0's SignalPath.
                        TextBox txtUCRadioConfigureTxRFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceCtx0Sig0, iconter + 1) as TextBox;

                        // The signal path uses the same null-to-empty rule as the device row.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].SignalPath != null)
                        {
                            txtUCRadioConfigureTxRFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].SignalPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Tx0SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].SignalPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureTxRFMDeviceCtx0Sig0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Tx0SigPath = String.Empty;
                        }

                        // The antenna path row is also an unchecked TextBox lookup in the
                        // carrier's column.
                        TextBox txtUCRadioConfigureTxRFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceAntPath0, iconter + 1) as TextBox;

                        // AntennaPath follows the same rule, and the text box and model end up
                        // with identical text.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaPath != null)
                        {
                            txtUCRadioConfigureTxRFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureTxRFMDeviceAntPath0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaPath = String.Empty;
                        }

                        // The antenna number is shown in a TextBlock, not a TextBox, so the cast
                        // type here must be TextBlock; any other control would give null, and the
                        // write below would throw.
                        TextBlock textblockUCRadioConfigureTxRFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceAntNum0, iconter + 1) as TextBlock;

                        // A null AntennaNumber shows "---" in the grid while the model stores an
                        // empty string, so for antenna numbers the displayed text and the stored
                        // value are not the same string.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaNumber != null)
                        {
                            textblockUCRadioConfigureTxRFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaNumber.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].AntennaNumber.ToString();
                        }
                        else
                        {
                            textblockUCRadioConfigureTxRFMDeviceAntNum0.Text = "---";
                            RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaNumber = String.Empty;
                        }

                        // The PLL ID row is a StackPanel rather than a bare control. The text box
                        // is taken as its first child, so the panel must keep a TextBox at index
                        // 0, or the cast gives null and the write throws.
                        StackPanel stackpanelUCRadioConfigureTxRFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDevicePLLID0, iconter + 1) as StackPanel;

                        TextBox txtUCRadioConfigureTxRFMDevicePLLID0 = stackpanelUCRadioConfigureTxRFMDevicePLLID0.Children[0] as TextBox;

                        // When PLLID is present, its ToString() text goes to both the nested text
                        // box and Tx0PLLID.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].PLLID != null)
                        {
                            txtUCRadioConfigureTxRFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].PLLID.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Tx0PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].PLLID.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureTxRFMDevicePLLID0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Tx0PLLID = String.Empty;
                        }

                        // PathFilterType, NBID and LaneID have no grid control in this method.
                        // They go only into the model, with null mapped to an empty string.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].PathFilterType != null)
                        {
                            RadioConfigPropertiesPerCarrier[iconter].Tx0PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].PathFilterType.ToString();
                        }
                        else { RadioConfigPropertiesPerCarrier[iconter].Tx0PathFilterType = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].NBID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Tx0NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].NBID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Tx0NBID = String.Empty; }

                        // LaneID is the last Tx0 model field filled from context 0 of entry 0.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].LaneID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Tx0LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[0].RFMContextProperties[0].LaneID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Tx0LaneID = String.Empty; }
                    }
                    else
                    {
                        // This is the Tx0 clearing branch. The same five grid rows are blanked and
                        // the matching model fields set to empty, with "---" restored in the
                        // antenna-number TextBlock. The expander handler is not called here, so
                        // the section's open state is left as it was.
                        TextBox txtUCRadioConfigureTxRFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDevice0, iconter + 1) as TextBox;
                        txtUCRadioConfigureTxRFMDevice0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Tx0Device = String.Empty;

                        // The signal-path row is blanked even when entry 0 exists, because a
                        // missing TxChannel alone sends the carrier here.
                        TextBox txtUCRadioConfigureTxRFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        txtUCRadioConfigureTxRFMDeviceCtx0Sig0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Tx0SigPath = String.Empty;

                        TextBox txtUCRadioConfigureTxRFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceAntPath0, iconter + 1) as TextBox;
                        txtUCRadioConfigureTxRFMDeviceAntPath0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaPath = String.Empty;

                        // The TextBlock gets the "---" placeholder, the same text the filling
                        // branch shows for a null antenna number.
                        TextBlock textblockUCRadioConfigureTxRFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDeviceAntNum0, iconter + 1) as TextBlock;
                        textblockUCRadioConfigureTxRFMDeviceAntNum0.Text = "---";
                        RadioConfigPropertiesPerCarrier[iconter].Tx0AntennaNumber = String.Empty;

                        // Even when clearing, the PLL ID text box is reached through the
                        // StackPanel's first child, so the panel layout rule holds here too.
                        StackPanel stackpanelUCRadioConfigureTxRFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureTxRFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureTxRFMDevicePLLID0 = stackpanelUCRadioConfigureTxRFMDevicePLLID0.Children[0] as TextBox;
                        txtUCRadioConfigureTxRFMDevicePLLID0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Tx0PLLID = String.Empty;

                        // NBID and LaneID are reset in the model only, since neither has a grid
                        // control.
                        RadioConfigPropertiesPerCarrier[iconter].Tx0NBID = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Tx0LaneID = String.Empty;
                    }

                    // Rx0
                    if (TRMViewModel[iconter].RRAPropertiesPerCarrier.Count > 1)
                    {
                        // Rx0 uses entry 1 and, like Tx0, opens its section by calling the handler
                        // with null arguments and then setting Rx0Expander to false. There is no
                        // TxChannel test on this path; the entry count alone decides. Entry 1 is
                        // dereferenced without a null check, so it must not be null.
                        radio_Configure_Rx0_Expand_Click(null, null);
                        RadioConfigureExpanderStatus.Rx0Expander = false;

                        // Context 0 of entry 1 supplies the Rx0 device, signal path, antenna path,
                        // antenna number and PLL ID, copied with the same null-to-empty rule as
                        // Tx0.
                        TextBox txtUCRadioConfigureRxRFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDevice0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].RfmDevice != null)
                        {
                            txtUCRadioConfigureRxRFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].RfmDevice.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx0Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].RfmDevice.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRxRFMDevice0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx0Device = String.Empty;
                        }

                        // The Rx0 signal path row uses the Ctx0Sig0 identifier of the Rx0 group.
                        TextBox txtUCRadioConfigureRxRFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].SignalPath != null)
                        {
                            txtUCRadioConfigureRxRFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].SignalPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx0SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].SignalPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRxRFMDeviceCtx0Sig0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx0SigPath = String.Empty;
                        }

                        // The Rx0 antenna path is copied as ToString() text, or cleared to empty
                        // when null.
                        TextBox txtUCRadioConfigureRxRFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntPath0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaPath != null)
                        {
                            txtUCRadioConfigureRxRFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRxRFMDeviceAntPath0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaPath = String.Empty;
                        }

                        // As on the Tx0 rows, a missing antenna number shows the "---" placeholder
                        // while an empty string is stored.
                        TextBlock textblockUCRadioConfigureRxRFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntNum0, iconter + 1) as TextBlock;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaNumber != null)
                        {
                            textblockUCRadioConfigureRxRFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaNumber.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaNumber.ToString();
                        }
                        else
                        {
                            textblockUCRadioConfigureRxRFMDeviceAntNum0.Text = "---";
                            RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaNumber = String.Empty;
                        }

                        // The Rx0 PLL ID text box also sits as the first child of its row's
                        // StackPanel.
                        StackPanel stackpanelUCRadioConfigureRxRFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRxRFMDevicePLLID0 = stackpanelUCRadioConfigureRxRFMDevicePLLID0.Children[0] as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID != null)
                        {
                            txtUCRadioConfigureRxRFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx0PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRxRFMDevicePLLID0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx0PLLID = String.Empty;
                        }

                        // The three model-only fields for Rx0 come from context 0 of entry 1.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PathFilterType != null)
                        {
                            RadioConfigPropertiesPerCarrier[iconter].Rx0PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PathFilterType.ToString();
                        }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx0PathFilterType = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].NBID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx0NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].NBID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx0NBID = String.Empty; }

                        // LaneID completes the first-context fields of Rx0 before the second
                        // context is considered.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].LaneID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx0LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[0].LaneID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx0LaneID = String.Empty; }

                        // A second context on entry 1 fills the Rx0 Device1, Sig1, AntPath1,
                        // AntNum1 and PLLID1 rows and the RFMContextRx0 model fields. For example,
                        // entry 1 with two contexts writes context 0 to the rows above and context
                        // 1 here. With one context, ClearRx0RFMContextPath1 blanks these rows
                        // instead.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties.Count > 1)
                        {
                            // The context expander is opened through its click handler, with null
                            // sender and arguments, before the rows are written. No status flag is
                            // reset after this handler.
                            radio_Configure_Rx0RFMContext_Expand_Click(null, null);
                            // The second-context rows use identifiers such as Ctx0Device1, and
                            // each lookup is unchecked, so these rows must exist in the carrier's
                            // column.
                            TextBox txtUCRadioConfigureRxRFMDevice1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceCtx0Device1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].RfmDevice != null)
                            {
                                txtUCRadioConfigureRxRFMDevice1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].RfmDevice.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].RfmDevice.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRxRFMDevice1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0Device = String.Empty;
                            }

                            // Context 1's signal path goes to the Ctx0Sig1 row and to
                            // RFMContextRx0SigPath.
                            TextBox txtUCRadioConfigureRxRFMDeviceCtx0Sig1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceCtx0Sig1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].SignalPath != null)
                            {
                                txtUCRadioConfigureRxRFMDeviceCtx0Sig1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].SignalPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].SignalPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRxRFMDeviceCtx0Sig1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0SigPath = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRxRFMDeviceAntPath1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntPath1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaPath != null)
                            {
                                txtUCRadioConfigureRxRFMDeviceAntPath1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRxRFMDeviceAntPath1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0AntennaPath = String.Empty;
                            }

                            // The second-context antenna number uses the same "---" display and
                            // empty-string storage as the first.
                            TextBlock textblockUCRadioConfigureRxRFMDeviceAntNum1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntNum1, iconter + 1) as TextBlock;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaNumber != null)
                            {
                                textblockUCRadioConfigureRxRFMDeviceAntNum1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaNumber.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].AntennaNumber.ToString();
                            }
                            else
                            {
                                textblockUCRadioConfigureRxRFMDeviceAntNum1.Text = "---";
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0AntennaNumber = String.Empty;
                            }

                            // The second-context PLL ID is again the first child of a StackPanel
                            // row.
                            StackPanel stackpanelUCRadioConfigureRxRFMDevicePLLID1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDevicePLLID1, iconter + 1) as StackPanel;
                            TextBox txtUCRadioConfigureRxRFMDevicePLLID1 = stackpanelUCRadioConfigureRxRFMDevicePLLID1.Children[0] as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].PLLID != null)
                            {
                                txtUCRadioConfigureRxRFMDevicePLLID1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].PLLID.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].PLLID.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRxRFMDevicePLLID1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0PLLID = String.Empty;
                            }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].PathFilterType != null)
                            {
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].PathFilterType.ToString();
                            }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0PathFilterType = String.Empty; }

                            // NBID and LaneID for this context are assigned without ToString(), so
                            // the values are taken as they are; null still maps to an empty
                            // string.
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].NBID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].NBID; }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0NBID = String.Empty; }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].LaneID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[1].RFMContextProperties[1].LaneID; }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx0LaneID = String.Empty; }
                        }
                        else
                        {
                            // When entry 1 has only one context, ClearRx0RFMContextPath1 resets
                            // the Rx0 second-context rows and fields. The helper receives the
                            // carrier index, not the grid column.
                            ClearRx0RFMContextPath1(iconter);
                        }
                    }
                    else
                    {
                        // This is the Rx0 clearing branch, taken when the carrier has exactly one
                        // RRA entry. The first-context rows are blanked, the three model-only
                        // fields are reset and the second context is cleared through the helper,
                        // so no Rx0 value from an earlier call remains.
                        TextBox txtUCRadioConfigureRxRFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDevice0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRxRFMDevice0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0Device = String.Empty;

                        TextBox txtUCRadioConfigureRxRFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRxRFMDeviceCtx0Sig0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0SigPath = String.Empty;

                        TextBox txtUCRadioConfigureRxRFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntPath0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRxRFMDeviceAntPath0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaPath = String.Empty;

                        TextBlock textblockUCRadioConfigureRxRFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDeviceAntNum0, iconter + 1) as TextBlock;
                        textblockUCRadioConfigureRxRFMDeviceAntNum0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0AntennaNumber = String.Empty;

                        // The StackPanel's first child is again taken as the PLL ID text box while
                        // clearing.
                        StackPanel stackpanelUCRadioConfigureRxRFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRxRFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRxRFMDevicePLLID0 = stackpanelUCRadioConfigureRxRFMDevicePLLID0.Children[0] as TextBox;
                        txtUCRadioConfigureRxRFMDevicePLLID0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0PLLID = String.Empty;

                        // PathFilterType, NBID and LaneID are reset in the model alongside the
                        // visible rows.
                        RadioConfigPropertiesPerCarrier[iconter].Rx0PathFilterType = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0NBID = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx0LaneID = String.Empty;

                        // The second-context rows are cleared too, so a carrier that drops from
                        // two Rx0 contexts to no Rx0 entry keeps nothing from before.
                        ClearRx0RFMContextPath1(iconter);
                    }

                    // Rx1
                    if (TRMViewModel[iconter].RRAPropertiesPerCarrier.Count > 2)
                    {
                        // Rx1 is driven by entry 2, which is present when the carrier has three or
                        // more RRA entries. The handler call, the flag reset and the context-0
                        // rows follow the same pattern as Rx0.
                        radio_Configure_Rx1_Expand_Click(null, null);
                        RadioConfigureExpanderStatus.Rx1Expander = false;

                        // Context 0 of entry 2 must exist, since RFMContextProperties[0] is
                        // indexed directly.
                        TextBox txtUCRadioConfigureRx1RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDevice0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].RfmDevice != null)
                        {
                            txtUCRadioConfigureRx1RFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].RfmDevice.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx1Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].RfmDevice.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx1RFMDevice0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx1Device = String.Empty;
                        }

                        // The Rx1 signal path is written to the Rx1 Ctx0Sig0 row, with null shown
                        // and stored as empty.
                        TextBox txtUCRadioConfigureRx1RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].SignalPath != null)
                        {
                            txtUCRadioConfigureRx1RFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].SignalPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx1SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].SignalPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx1RFMDeviceCtx0Sig0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx1SigPath = String.Empty;
                        }

                        // The Rx1 antenna path uses the same copy-or-clear rule.
                        TextBox txtUCRadioConfigureRx1RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntPath0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaPath != null)
                        {
                            txtUCRadioConfigureRx1RFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx1RFMDeviceAntPath0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaPath = String.Empty;
                        }

                        // For the Rx1 antenna number, "---" is shown and an empty string stored
                        // when the value is null.
                        TextBlock textblockUCRadioConfigureRx1RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaNumber != null)
                        {
                            textblockUCRadioConfigureRx1RFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaNumber.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaNumber.ToString();
                        }
                        else
                        {
                            textblockUCRadioConfigureRx1RFMDeviceAntNum0.Text = "---";
                            RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaNumber = String.Empty;
                        }

                        // The Rx1 PLL ID text box is the first child of its row's StackPanel.
                        StackPanel stackpanelUCRadioConfigureRx1RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx1RFMDevicePLLID0 = stackpanelUCRadioConfigureRx1RFMDevicePLLID0.Children[0] as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID != null)
                        {
                            txtUCRadioConfigureRx1RFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx1PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx1RFMDevicePLLID0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx1PLLID = String.Empty;
                        }

                        // The model-only fields for Rx1 come from context 0 of entry 2.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PathFilterType != null)
                        {
                            RadioConfigPropertiesPerCarrier[iconter].Rx1PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PathFilterType.ToString();
                        }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx1PathFilterType = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].NBID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx1NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].NBID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx1NBID = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].LaneID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx1LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[0].LaneID.ToString(); }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx1LaneID = String.Empty; }

                        // This test checks the context count of entry 2, whose context 1 is read
                        // inside.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties.Count > 1)
                        {
                            // Rx1's context expander handler is called, with null arguments,
                            // before its second-context rows are filled.
                            radio_Configure_Rx1RFMContext_Expand_Click(null, null);
                            // The Rx1 second-context rows (Device1, Sig1, AntPath1, AntNum1,
                            // PLLID1) receive context 1 of entry 2, and the RFMContextRx1 fields
                            // mirror them.
                            TextBox txtUCRadioConfigureRx1RFMDevice1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceCtx0Device1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].RfmDevice != null)
                            {
                                txtUCRadioConfigureRx1RFMDevice1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].RfmDevice.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].RfmDevice.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx1RFMDevice1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1Device = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx1RFMDeviceCtx0Sig1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceCtx0Sig1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].SignalPath != null)
                            {
                                txtUCRadioConfigureRx1RFMDeviceCtx0Sig1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].SignalPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].SignalPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx1RFMDeviceCtx0Sig1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1SigPath = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx1RFMDeviceAntPath1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntPath1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaPath != null)
                            {
                                txtUCRadioConfigureRx1RFMDeviceAntPath1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx1RFMDeviceAntPath1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1AntennaPath = String.Empty;
                            }

                            // The "---" placeholder appears again when context 1 has no antenna
                            // number.
                            TextBlock textblockUCRadioConfigureRx1RFMDeviceAntNum1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntNum1, iconter + 1) as TextBlock;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaNumber != null)
                            {
                                textblockUCRadioConfigureRx1RFMDeviceAntNum1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaNumber.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].AntennaNumber.ToString();
                            }
                            else
                            {
                                textblockUCRadioConfigureRx1RFMDeviceAntNum1.Text = "---";
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1AntennaNumber = String.Empty;
                            }

                            // The PLLID1 row for Rx1 is a StackPanel whose first child must be the
                            // TextBox.
                            StackPanel stackpanelUCRadioConfigureRx1RFMDevicePLLID1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDevicePLLID1, iconter + 1) as StackPanel;
                            TextBox txtUCRadioConfigureRx1RFMDevicePLLID1 = stackpanelUCRadioConfigureRx1RFMDevicePLLID1.Children[0] as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].PLLID != null)
                            {
                                txtUCRadioConfigureRx1RFMDevicePLLID1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].PLLID.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].PLLID.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx1RFMDevicePLLID1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1PLLID = String.Empty;
                            }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].PathFilterType != null)
                            {
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].PathFilterType.ToString();
                            }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1PathFilterType = String.Empty; }

                            // Unlike Rx0's second context, NBID and LaneID here go through
                            // ToString().
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].NBID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].NBID.ToString(); }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1NBID = String.Empty; }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].LaneID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[2].RFMContextProperties[1].LaneID.ToString(); }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx1LaneID = String.Empty; }
                        }
                        else
                        {
                            // When entry 2 has a single context, ClearRx1RFMContextPath1 resets
                            // the Rx1 second-context rows.
                            ClearRx1RFMContextPath1(iconter);
                        }
                    }
                    else
                    {
                        // This is the Rx1 clearing branch, taken when the carrier has one or two
                        // RRA entries. The first-context rows are blanked, with "---" in the
                        // antenna-number TextBlock, the model fields are emptied, and then the
                        // second context is cleared.
                        TextBox txtUCRadioConfigureRx1RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDevice0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx1RFMDevice0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1Device = String.Empty;

                        TextBox txtUCRadioConfigureRx1RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx1RFMDeviceCtx0Sig0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1SigPath = String.Empty;

                        TextBox txtUCRadioConfigureRx1RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntPath0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx1RFMDeviceAntPath0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaPath = String.Empty;

                        TextBlock textblockUCRadioConfigureRx1RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        textblockUCRadioConfigureRx1RFMDeviceAntNum0.Text = "---";
                        RadioConfigPropertiesPerCarrier[iconter].Rx1AntennaNumber = String.Empty;

                        StackPanel stackpanelUCRadioConfigureRx1RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx1RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx1RFMDevicePLLID0 = stackpanelUCRadioConfigureRx1RFMDevicePLLID0.Children[0] as TextBox;
                        txtUCRadioConfigureRx1RFMDevicePLLID0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1PLLID = String.Empty;

                        // The model-only Rx1 fields are reset, since they have no control to
                        // blank.
                        RadioConfigPropertiesPerCarrier[iconter].Rx1PathFilterType = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1NBID = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx1LaneID = String.Empty;

                        // The second context of Rx1 is cleared too, so a carrier with two RRA
                        // entries shows no Rx1 data at all.
                        ClearRx1RFMContextPath1(iconter);
                    }

                    // Rx2
                    if (TRMViewModel[iconter].RRAPropertiesPerCarrier.Count > 3)
                    {
                        // Rx2 reads entry 3, which is present when the carrier has four or more
                        // RRA entries. For a count of 4, Tx0, Rx0, Rx1 and Rx2 are filled and only
                        // Rx3 is cleared.
                        radio_Configure_Rx2_Expand_Click(null, null);
                        RadioConfigureExpanderStatus.Rx2Expander = false;

                        // Entry 3 must carry at least one context.
                        TextBox txtUCRadioConfigureRx2RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDevice0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].RfmDevice != null)
                        {
                            txtUCRadioConfigureRx2RFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].RfmDevice.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx2Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].RfmDevice.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx2RFMDevice0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx2Device = String.Empty;
                        }

                        TextBox txtUCRadioConfigureRx2RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].SignalPath != null)
                        {
                            txtUCRadioConfigureRx2RFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].SignalPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx2SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].SignalPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx2RFMDeviceCtx0Sig0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx2SigPath = String.Empty;
                        }

                        TextBox txtUCRadioConfigureRx2RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntPath0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaPath != null)
                        {
                            txtUCRadioConfigureRx2RFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx2RFMDeviceAntPath0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaPath = String.Empty;
                        }

                        // The Rx2 antenna number follows the "---" display and empty-storage rule.
                        TextBlock textblockUCRadioConfigureRx2RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaNumber != null)
                        {
                            textblockUCRadioConfigureRx2RFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaNumber.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].AntennaNumber.ToString();
                        }
                        else
                        {
                            textblockUCRadioConfigureRx2RFMDeviceAntNum0.Text = "---";
                            RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaNumber = String.Empty;
                        }

                        // The Rx2 PLL ID text box is taken from its StackPanel's first child.
                        StackPanel stackpanelUCRadioConfigureRx2RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx2RFMDevicePLLID0 = stackpanelUCRadioConfigureRx2RFMDevicePLLID0.Children[0] as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].PLLID != null)
                        {
                            txtUCRadioConfigureRx2RFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].PLLID.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx2PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].PLLID.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx2RFMDevicePLLID0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx2PLLID = String.Empty;
                        }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].PathFilterType != null)
                        {
                            RadioConfigPropertiesPerCarrier[iconter].Rx2PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].PathFilterType.ToString();
                        }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx2PathFilterType = String.Empty; }

                        // The Rx2 NBID and LaneID for context 0 are assigned directly, without
                        // ToString().
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].NBID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx2NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].NBID; }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx2NBID = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].LaneID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx2LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[0].LaneID; }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx2LaneID = String.Empty; }

                        // As for Rx1, this test uses the context count of entry 3, whose context 1
                        // is read inside.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties.Count > 1)
                        {
                            // Rx2's context expander is opened first, with null arguments, and
                            // then context 1 of entry 3 fills the second-context rows.
                            radio_Configure_Rx2RFMContext_Expand_Click(null, null);
                            TextBox txtUCRadioConfigureRx2RFMDevice1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceCtx0Device1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].RfmDevice != null)
                            {
                                txtUCRadioConfigureRx2RFMDevice1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].RfmDevice.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].RfmDevice.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx2RFMDevice1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2Device = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx2RFMDeviceCtx0Sig1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceCtx0Sig1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].SignalPath != null)
                            {
                                txtUCRadioConfigureRx2RFMDeviceCtx0Sig1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].SignalPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].SignalPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx2RFMDeviceCtx0Sig1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2SigPath = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx2RFMDeviceAntPath1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntPath1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaPath != null)
                            {
                                txtUCRadioConfigureRx2RFMDeviceAntPath1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx2RFMDeviceAntPath1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2AntennaPath = String.Empty;
                            }

                            // A null context-1 antenna number shows "---" while
                            // RFMContextRx2AntennaNumber is stored empty.
                            TextBlock textblockUCRadioConfigureRx2RFMDeviceAntNum1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntNum1, iconter + 1) as TextBlock;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaNumber != null)
                            {
                                textblockUCRadioConfigureRx2RFMDeviceAntNum1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaNumber.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].AntennaNumber.ToString();
                            }
                            else
                            {
                                textblockUCRadioConfigureRx2RFMDeviceAntNum1.Text = "---";
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2AntennaNumber = String.Empty;
                            }

                            // The PLLID1 row for Rx2 again wraps its TextBox in a StackPanel.
                            StackPanel stackpanelUCRadioConfigureRx2RFMDevicePLLID1 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDevicePLLID1, iconter + 1) as StackPanel;
                            TextBox txtUCRadioConfigureRx2RFMDevicePLLID1 = stackpanelUCRadioConfigureRx2RFMDevicePLLID1.Children[0] as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].PLLID != null)
                            {
                                txtUCRadioConfigureRx2RFMDevicePLLID1.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].PLLID.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].PLLID.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx2RFMDevicePLLID1.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2PLLID = String.Empty;
                            }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].PathFilterType != null)
                            {
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].PathFilterType.ToString();
                            }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2PathFilterType = String.Empty; }

                            // NBID and LaneID for Rx2's second context are taken without
                            // ToString().
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].NBID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].NBID; }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2NBID = String.Empty; }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].LaneID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[3].RFMContextProperties[1].LaneID; }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx2LaneID = String.Empty; }
                        }
                        else
                        {
                            // When entry 3 has a single context, ClearRx2RFMContextPath1 resets
                            // the Rx2 second-context rows and fields.
                            ClearRx2RFMContextPath1(iconter);
                        }
                    }
                    else
                    {
                        // This is the Rx2 clearing branch, for carriers with up to three RRA
                        // entries. It blanks the visible rows, resets the model fields and then
                        // clears the second context.
                        TextBox txtUCRadioConfigureRx2RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDevice0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx2RFMDevice0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2Device = String.Empty;

                        TextBox txtUCRadioConfigureRx2RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx2RFMDeviceCtx0Sig0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2SigPath = String.Empty;

                        TextBox txtUCRadioConfigureRx2RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntPath0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx2RFMDeviceAntPath0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaPath = String.Empty;

                        TextBlock textblockUCRadioConfigureRx2RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        textblockUCRadioConfigureRx2RFMDeviceAntNum0.Text = "---";
                        RadioConfigPropertiesPerCarrier[iconter].Rx2AntennaNumber = String.Empty;

                        StackPanel stackpanelUCRadioConfigureRx2RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx2RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx2RFMDevicePLLID0 = stackpanelUCRadioConfigureRx2RFMDevicePLLID0.Children[0] as TextBox;
                        txtUCRadioConfigureRx2RFMDevicePLLID0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2PLLID = String.Empty;

                        // The model-only Rx2 fields are reset together.
                        RadioConfigPropertiesPerCarrier[iconter].Rx2PathFilterType = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2NBID = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx2LaneID = String.Empty;

                        // The second context is cleared by the helper, so no Rx2 value from an
                        // earlier call remains.
                        ClearRx2RFMContextPath1(iconter);
                    }

                    // Rx3
                    if (TRMViewModel[iconter].RRAPropertiesPerCarrier.Count > 4)
                    {
                        // Rx3 reads entry 4, so it needs five or more RRA entries. This method
                        // never reads entries past index 4, so a sixth entry has no effect here.
                        radio_Configure_Rx3_Expand_Click(null, null);
                        RadioConfigureExpanderStatus.Rx3Expander = false;

                        // Context 0 of entry 4 is indexed without a count check, as on the other
                        // paths.
                        TextBox txtUCRadioConfigureRx3RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDevice0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].RfmDevice != null)
                        {
                            txtUCRadioConfigureRx3RFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].RfmDevice.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx3Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].RfmDevice.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx3RFMDevice0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx3Device = String.Empty;
                        }

                        TextBox txtUCRadioConfigureRx3RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].SignalPath != null)
                        {
                            txtUCRadioConfigureRx3RFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].SignalPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx3SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].SignalPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx3RFMDeviceCtx0Sig0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx3SigPath = String.Empty;
                        }

                        TextBox txtUCRadioConfigureRx3RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntPath0, iconter + 1) as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaPath != null)
                        {
                            txtUCRadioConfigureRx3RFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaPath.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaPath.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx3RFMDeviceAntPath0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaPath = String.Empty;
                        }

                        TextBlock textblockUCRadioConfigureRx3RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaNumber != null)
                        {
                            textblockUCRadioConfigureRx3RFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaNumber.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].AntennaNumber.ToString();
                        }
                        else
                        {
                            textblockUCRadioConfigureRx3RFMDeviceAntNum0.Text = "---";
                            RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaNumber = String.Empty;
                        }

                        // The Rx3 PLL ID text box is the first child of its StackPanel row.
                        StackPanel stackpanelUCRadioConfigureRx3RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx3RFMDevicePLLID0 = stackpanelUCRadioConfigureRx3RFMDevicePLLID0.Children[0] as TextBox;
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].PLLID != null)
                        {
                            txtUCRadioConfigureRx3RFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].PLLID.ToString();
                            RadioConfigPropertiesPerCarrier[iconter].Rx3PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].PLLID.ToString();
                        }
                        else
                        {
                            txtUCRadioConfigureRx3RFMDevicePLLID0.Text = string.Empty;
                            RadioConfigPropertiesPerCarrier[iconter].Rx3PLLID = String.Empty;
                        }

                        // The Rx3 NBID and LaneID are copied as they are, with null mapped to
                        // empty.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].NBID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx3NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].NBID; }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx3NBID = String.Empty; }

                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].LaneID != null)
                        { RadioConfigPropertiesPerCarrier[iconter].Rx3LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[0].LaneID; }
                        else { RadioConfigPropertiesPerCarrier[iconter].Rx3LaneID = String.Empty; }

                        // The context-1 rows for Rx3 are gated on entry 4's context count and read
                        // context 1 of entry 4. Unlike the other receive paths, no context
                        // expander is called here.
                        if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties.Count > 1)
                        {
                            // The locals in this block carry Rx0 names but are fetched from the
                            // Rx3 context-1 rows (Rx3RFMDeviceCtx0Device1 and the like) and feed
                            // the RFMContextRx3 fields. The row identifiers, not the variable
                            // names, decide which cells are written.
                            TextBox txtUCRadioConfigureRx0RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceCtx0Device1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].RfmDevice != null)
                            {
                                txtUCRadioConfigureRx0RFMDevice0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].RfmDevice.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3Device = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].RfmDevice.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx0RFMDevice0.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3Device = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx0RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceCtx0Sig1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].SignalPath != null)
                            {
                                txtUCRadioConfigureRx0RFMDeviceCtx0Sig0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].SignalPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3SigPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].SignalPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx0RFMDeviceCtx0Sig0.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3SigPath = String.Empty;
                            }

                            TextBox txtUCRadioConfigureRx0RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntPath1, iconter + 1) as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaPath != null)
                            {
                                txtUCRadioConfigureRx0RFMDeviceAntPath0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaPath.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3AntennaPath = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaPath.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx0RFMDeviceAntPath0.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3AntennaPath = String.Empty;
                            }

                            // The Rx3 second-context antenna number shows "---" and stores an
                            // empty string when null.
                            TextBlock textblockUCRadioConfigureRx0RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntNum1, iconter + 1) as TextBlock;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaNumber != null)
                            {
                                textblockUCRadioConfigureRx0RFMDeviceAntNum0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaNumber.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3AntennaNumber = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].AntennaNumber.ToString();
                            }
                            else
                            {
                                textblockUCRadioConfigureRx0RFMDeviceAntNum0.Text = "---";
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3AntennaNumber = String.Empty;
                            }

                            // The PLLID1 row for Rx3 holds its TextBox as the first child of a
                            // StackPanel.
                            StackPanel stackpanelUCRadioConfigureRx0RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDevicePLLID1, iconter + 1) as StackPanel;
                            TextBox txtUCRadioConfigureRx0RFMDevicePLLID0 = stackpanelUCRadioConfigureRx0RFMDevicePLLID0.Children[0] as TextBox;
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].PLLID != null)
                            {
                                txtUCRadioConfigureRx0RFMDevicePLLID0.Text = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].PLLID.ToString();
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3PLLID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].PLLID.ToString();
                            }
                            else
                            {
                                txtUCRadioConfigureRx0RFMDevicePLLID0.Text = string.Empty;
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3PLLID = String.Empty;
                            }
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].PathFilterType != null)
                            {
                                RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3PathFilterType = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].PathFilterType.ToString();
                            }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3PathFilterType = String.Empty; }

                            // Unlike context 0 of Rx3, NBID and LaneID here go through ToString().
                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].NBID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3NBID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].NBID.ToString(); }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3NBID = String.Empty; }

                            if (TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].LaneID != null)
                            { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3LaneID = TRMViewModel[iconter].RRAPropertiesPerCarrier[4].RFMContextProperties[1].LaneID.ToString(); }
                            else { RadioConfigPropertiesPerCarrier[iconter].RFMContextRx3LaneID = String.Empty; }
                        }
                        else
                        {
                            // When entry 4 has a single context, ClearRx3RFMContextPath1 handles
                            // the Rx3 second-context rows.
                            ClearRx3RFMContextPath1(iconter);
                        }
                    }
                    else
                    {
                        // This is the Rx3 clearing branch, taken for carriers with one to four RRA
                        // entries. The first-context rows and model fields are reset, and the
                        // second context is cleared through its helper.
                        TextBox txtUCRadioConfigureRx3RFMDevice0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDevice0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx3RFMDevice0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3Device = String.Empty;

                        TextBox txtUCRadioConfigureRx3RFMDeviceCtx0Sig0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceCtx0Sig0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx3RFMDeviceCtx0Sig0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3SigPath = String.Empty;

                        TextBox txtUCRadioConfigureRx3RFMDeviceAntPath0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntPath0, iconter + 1) as TextBox;
                        txtUCRadioConfigureRx3RFMDeviceAntPath0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaPath = String.Empty;

                        TextBlock textblockUCRadioConfigureRx3RFMDeviceAntNum0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDeviceAntNum0, iconter + 1) as TextBlock;
                        textblockUCRadioConfigureRx3RFMDeviceAntNum0.Text = "---";
                        RadioConfigPropertiesPerCarrier[iconter].Rx3AntennaNumber = String.Empty;

                        StackPanel stackpanelUCRadioConfigureRx3RFMDevicePLLID0 = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, (int)RadioConfigureUCRows.UCRadioConfigureRx3RFMDevicePLLID0, iconter + 1) as StackPanel;
                        TextBox txtUCRadioConfigureRx3RFMDevicePLLID0 = stackpanelUCRadioConfigureRx3RFMDevicePLLID0.Children[0] as TextBox;
                        txtUCRadioConfigureRx3RFMDevicePLLID0.Text = string.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3PLLID = String.Empty;

                        // The model-only Rx3 fields are reset alongside the visible rows.
                        RadioConfigPropertiesPerCarrier[iconter].Rx3PathFilterType = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3NBID = String.Empty;
                        RadioConfigPropertiesPerCarrier[iconter].Rx3LaneID = String.Empty;

                        // This is the last step for a carrier without an Rx3 entry; after it,
                        // every Rx3 row in this carrier's column has been reset.
                        ClearRx3RFMContextPath1(iconter);
                    }
                }
            }
        }
    }
}
