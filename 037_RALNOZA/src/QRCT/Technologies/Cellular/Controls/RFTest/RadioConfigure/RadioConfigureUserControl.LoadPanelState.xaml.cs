/*
 * Restores a saved radio configuration into the per-carrier columns of grdRadioConfigProperties
 * and into RadioConfigPropertiesPerCarrier, and holds the helpers that set up and adjust that
 * grid. LoadPanelState clears the grid down to one column and then, for each stored panel, adds a
 * column. It reads that panel's numbered keys and writes each value both to the control at a fixed
 * grid row and to the matching model entry at the same carrier index. Combo box selections go
 * through SetComboBoxValue, which moves the write onto the dispatcher thread when needed.
 * InitializeRadioConfigData creates the per-carrier lists, the output record bound to the
 * error-code elements, and the row-group lists that ToggleExpand reads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    ///     Interaction logic for RadioConfigureUserControl.xaml
    /// </summary>
    public partial class RadioConfigureUserControl : INotificiation
    {
        #region Load/Save State

        /// <summary>
        /// Returns true only when every stored panel was applied without an exception. Any
        /// exception is swallowed and false is returned. Controls and model entries written before
        /// the failure keep their new values, and the columns removed at the start are not
        /// restored. For example, a bad band name in carrier 1 leaves carrier 0 fully loaded and
        /// carrier 1 partly loaded.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            var bRetVal = false;

            try
            {
                // Column 0 is kept because carrier columns are addressed as count + 1 below. This
                // loop ends only when each RemoveRadioConfigProperties call lowers the column
                // count.
                while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRadioConfigProperties();
                }

                // Loads the panel state
                for (int count = 0; count < 10; count++)
                {
                    // Panels are found by NAME followed by the carrier number 0 to 9, so at most
                    // ten carriers are restored. A number with no stored panel is skipped without
                    // adding a column.
                    panel RadioConfigurePanel = pc.GetPanel(NAME + count);

                    // Every lookup below uses column count + 1, so the column for this carrier has
                    // to exist before any control is read. That is why AddRadioConfigProperties is
                    // called before the property loop.
                    if (RadioConfigurePanel != null)
                    {
                        // Add Radio Configure Properties panel
                        AddRadioConfigProperties();

                        // Only a starting value. Each branch that casts uiElement assigns it from
                        // the grid first.
                        UIElement uiElement = new UIElement();

                        // Keys "0" to "69" are stored as strings, and each handled key maps to one
                        // fixed grid row. Keys that match no branch, such as 2, 6, 8, 9, 10 and
                        // 11, are never read here.
                        for (int propCount = 0; propCount < 70; propCount++)
                        {
                            // Select carrier check box and enable X0 freq adjust check box
                            if (propCount == 0 || propCount == 68)
                            {
                                // Key 0 is the carrier selection check box in row 1.
                                if (propCount == 0)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, propCount + 1, count + 1);

                                    var cb = (CheckBox)uiElement;

                                    // Only the exact string "1" checks the box. "0", "true" or an
                                    // empty value all uncheck it. The check box and SelectCarrier
                                    // are always set together, so they cannot disagree after a
                                    // load.
                                    if (RadioConfigurePanel.GetValue(propCount.ToString()) == "1")
                                    {
                                            cb.IsChecked = true;
                                            RadioConfigPropertiesPerCarrier[count].SelectCarrier = true;
                                    }
                                    else
                                    {
                                            cb.IsChecked = false;
                                            RadioConfigPropertiesPerCarrier[count].SelectCarrier = false;
                                    }
                                    
                                }
                                else if (propCount == 68)
                                {
                                    // Key 68 is the XO frequency-adjust check box in row 90, with
                                    // the same "1" rule as key 0.
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 90, count + 1);

                                    var cb = (CheckBox)uiElement;

                                    if (RadioConfigurePanel.GetValue(propCount.ToString()) == "1")
                                    {
                                        cb.IsChecked = true;
                                            RadioConfigPropertiesPerCarrier[count].EnableXOFreqAdjust = true;
                                    }
                                    else
                                    {
                                        cb.IsChecked = false;
                                            RadioConfigPropertiesPerCarrier[count].EnableXOFreqAdjust = false;
                                    }
                                }
                            }

                            // Set combo box values
                            else if (propCount == 1 || propCount == 55 || propCount == 53 || propCount == 54 || propCount == 12)
                            {
                                // Read once and copied raw into the model's ItemSelected, even
                                // when it is empty. Only a non-empty value changes the combo box.
                                var value = RadioConfigurePanel.GetValue(propCount.ToString());

                                // Key to row mapping: 1 goes to row 16, 55 to row 2, 53 to row 85,
                                // 54 to row 86 and 12 to row 15.
                                if (propCount == 1)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 16, count + 1);
                                        RadioConfigPropertiesPerCarrier[count].RxCarrier.ItemSelected = value;
                                }
                                else if (propCount == 55)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 2, count + 1);
                                        RadioConfigPropertiesPerCarrier[count].TxCarrier.ItemSelected = value;
                                }

                                else if (propCount == 53)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 85, count + 1);
                                        RadioConfigPropertiesPerCarrier[count].RxContinuousMode.ItemSelected = value;
                                }
                                else if (propCount == 54)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 86, count + 1);
                                        RadioConfigPropertiesPerCarrier[count].NumRxBursts.ItemSelected = value;
                                }
                                else if (propCount == 12)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 15,
                                        count + 1);
                                        RadioConfigPropertiesPerCarrier[count].TxContinuousMode.ItemSelected = value;
                                }

                                // The cell at that row must hold a ComboBox. Anything else throws
                                // InvalidCastException, which ends the load with false.
                                var cb = (ComboBox)uiElement;

                                // The stored string is a selected index, not item text: "3"
                                // selects the fourth item. A non-numeric value makes
                                // Convert.ToInt32 throw FormatException and ends the load. An
                                // empty value leaves the box's current selection, while
                                // ItemSelected has already been set to "".
                                if(value.Length > 0)
                                    SetComboBoxValue(cb, Convert.ToInt32(value));
                            }
                            else
                            {
                                // Rx 0 Device
                                if (propCount == 3 || propCount == 4 || propCount == 5 || propCount == 15 || propCount == 16 || propCount == 17 ||
                                    propCount == 27 || propCount == 28 || propCount == 29 || propCount == 39 || propCount == 40 || propCount == 41 ||
                                    propCount == 57 || propCount == 58 || propCount == 59 || propCount == 51 || propCount == 63 || propCount == 66 || propCount == 67 ||
                                    propCount == 7 || propCount == 19 || propCount == 31 || propCount == 61 || propCount == NUM_RADIO_CONFIGURE_PROPERTIES)
                                {
                                    // value stays null when the stored string is empty, and the
                                    // whole branch is then skipped. Neither the text box nor the
                                    // model field is cleared; whatever they already hold is kept.
                                    string value = null;

                                    if (RadioConfigurePanel.GetValue(propCount.ToString()).Length > 0)
                                    {
                                        value = RadioConfigurePanel.GetValue(propCount.ToString());
                                    }

                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        if (propCount == 3)
                                        {
                                            // Device keys 3, 15, 27, 39 and 57 map to rows 18, 34,
                                            // 50, 66 and 4. These are the first rows of rx0Rows,
                                            // rx1Rows, rx2Rows, rx3Rows and tx0Rows in
                                            // InitializeRadioConfigData.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            18, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx0Device = value;
                                            // The click handler is called with a null sender and
                                            // null args, so it must not read them. The expander
                                            // flag is written after it returns, so the flag ends
                                            // false whatever the handler left in it. The handler
                                            // runs once for each carrier with a non-empty device.
                                            radio_Configure_Rx0_Expand_Click(null, null);
                                            RadioConfigureExpanderStatus.Rx0Expander = false;
                                        }
                                        else if (propCount == 4)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            19, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx0SigPath = value;
                                        }
                                        else if (propCount == 5)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            20,
                                            count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx0AntennaPath = value;
                                        }
                                        // Rx 1 Device
                                        else if (propCount == 15)
                                        {
                                            // The Rx groups repeat every 12 keys and every 16
                                            // rows. Rx0 keys 3 to 5 map to rows 18 to 20, Rx1 keys
                                            // 15 to 17 to rows 34 to 36, Rx2 keys 27 to 29 to rows
                                            // 50 to 52, and Rx3 keys 39 to 41 to rows 66 to 68.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            34, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx1Device = value;
                                            radio_Configure_Rx1_Expand_Click(null, null);
                                            RadioConfigureExpanderStatus.Rx1Expander = false;
                                        }
                                        else if (propCount == 16)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            35, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx1SigPath = value;
                                        }
                                        else if (propCount == 17)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            36,
                                            count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx1AntennaPath = value;
                                        }
                                        // Rx2 Device
                                        else if (propCount == 27)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            50, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx2Device = value;
                                            radio_Configure_Rx2_Expand_Click(null, null);
                                            RadioConfigureExpanderStatus.Rx2Expander = false;
                                        }
                                        else if (propCount == 28)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            51, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx2SigPath = value;
                                        }
                                        else if (propCount == 29)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            52, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx2AntennaPath = value;
                                        }
                                        //Rx3 Device
                                        else if (propCount == 39)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            66, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx3Device = value;
                                            radio_Configure_Rx3_Expand_Click(null, null);
                                            RadioConfigureExpanderStatus.Rx3Expander = false;
                                        }
                                        else if (propCount == 40)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            67, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx3SigPath = value;
                                        }
                                        else if (propCount == 41)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            68, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Rx3AntennaPath = value;
                                        }
                                        // Tx0 Device
                                        else if (propCount == 57)
                                        {
                                            // Tx0 keys 57 to 59 map to rows 4 to 6, following the
                                            // same device, signal path and antenna order as the Rx
                                            // groups.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            4, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Tx0Device = value;
                                            radio_Configure_Tx0_Expand_Click(null, null);
                                            RadioConfigureExpanderStatus.Tx0Expander = false;
                                        }
                                        else if (propCount == 58)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            5, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Tx0SigPath = value;
                                        }
                                        else if (propCount == 59)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            6, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].Tx0AntennaPath = value;
                                        }
                                        //Other
                                        else if (propCount == 51)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 82, count + 1);

                                            // The channel cell is a StackPanel whose first child
                                            // is the text box. Both casts must hold, or the load
                                            // ends with false.
                                            uiElement = ((StackPanel)uiElement).Children[0];

                                            RadioConfigPropertiesPerCarrier[count].RxChannel = value;
                                        }
                                        else if (propCount == 63)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 12, count + 1);

                                            uiElement = ((StackPanel)uiElement).Children[0];

                                            RadioConfigPropertiesPerCarrier[count].TxChannel = value;
                                        }
                                        else if (propCount == 66)
                                        {
                                            // Keys 66 and 67 are plain text boxes in rows 88 and
                                            // 89, not wrapped in a StackPanel.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            88, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].UserFreqAdjust = value;
                                        }
                                        else if (propCount == 67)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                                            89, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].CenterFreqAdjust = value;
                                        }

                                        else if (propCount == 7)
                                        {
                                            // PLL ID keys 7, 19 and 31 map to rows 22, 38 and 54,
                                            // and key 61 maps to row 8. Each cell wraps its text
                                            // box in a StackPanel, like the channel cells. Rows
                                            // 22, 38, 54 and 70 are the Rx entries of pllidRows.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 22, count + 1);
                                            uiElement = ((StackPanel)uiElement).Children[0];
                                            RadioConfigPropertiesPerCarrier[count].Rx0PLLID = value;
                                        }
                                        else if (propCount == 19)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 38, count + 1);
                                            uiElement = ((StackPanel)uiElement).Children[0];
                                            RadioConfigPropertiesPerCarrier[count].Rx1PLLID = value;
                                        }
                                        else if (propCount == 31)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 54, count + 1);
                                            uiElement = ((StackPanel)uiElement).Children[0];
                                            RadioConfigPropertiesPerCarrier[count].Rx2PLLID = value;
                                        }
                                        else if (propCount == NUM_RADIO_CONFIGURE_PROPERTIES)
                                        {
                                            // This key is reached only if the constant is below
                                            // 70, since the loop stops at 69. If the constant
                                            // equals a key tested in an earlier branch of this
                                            // chain, that earlier branch is taken instead.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 70, count + 1);
                                            uiElement =((StackPanel)uiElement).Children[0];
                                            RadioConfigPropertiesPerCarrier[count].Rx3PLLID = value;
                                        }
                                        else if (propCount == 61)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 8, count + 1);
                                            uiElement = ((StackPanel)uiElement).Children[0];
                                            RadioConfigPropertiesPerCarrier[count].Tx0PLLID = value;
                                        }

                                        // Every branch above leaves uiElement pointing at a
                                        // TextBox. The text and the model field receive the same
                                        // string.
                                        var tb = (TextBox)uiElement;
                                        tb.Text = value;
                                    }
                                }
                                else
                                {
                                    // Set Bandwidth & Band combo box values
                                    if (propCount == 52 || propCount == 64)
                                    {
                                        // Bandwidth keys 52 and 64 map to rows 84 and 14. They use
                                        // the same stored-index rule as the other combo boxes.
                                        var value = RadioConfigurePanel.GetValue(propCount.ToString());

                                        if (propCount == 52)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 84, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].RxBandwidth.ItemSelected = value;
                                        }
                                        else if (propCount == 64)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 14, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].TxBandwidth.ItemSelected = value;
                                        }

                                        var cb = (ComboBox)uiElement;

                                        if (RadioConfigurePanel.GetValue(propCount.ToString()).Length > 0)
                                            SetComboBoxValue(cb, Convert.ToInt32(value));
                                    }
                                    else if (propCount == 50 || propCount == 62)
                                    {
                                        var value = RadioConfigurePanel.GetValue(propCount.ToString());

                                        if (propCount == 50)
                                        {
                                            // Band keys 50 and 62 map to rows 81 and 11. Unlike
                                            // the other combo boxes, the stored value is a band
                                            // name, and ItemSelected keeps that name.
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 81, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].RxBand.ItemSelected = value;
                                        }
                                        else if (propCount == 62)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 11, count + 1);
                                            RadioConfigPropertiesPerCarrier[count].TxBand.ItemSelected = value;
                                        }

                                        var cb = (ComboBox)uiElement;

                                        if (RadioConfigurePanel.GetValue(propCount.ToString()).Length > 0)
                                        {
                                            // The band name is parsed against the current
                                            // Technology's band enum, and its display order
                                            // becomes the selected index. Enum.Parse throws on a
                                            // name the enum does not define, for example after the
                                            // technology has changed, and the load then ends with
                                            // false. For any technology without a branch here,
                                            // the band combo box is left unselected.
                                            if (Technology == Constants.Technology.LTE)
                                            {
                                                Constants.LTEBands tempLTEBand = (Constants.LTEBands)Enum.Parse(typeof(Constants.LTEBands), value);
                                                SetComboBoxValue(cb, Constants.GetLTEBandOrder(tempLTEBand));
                                            }
                                            // HDR shares the CDMA band enum, the same pairing
                                            // SetTechnologySpecificBandEnum uses to fill the box.
                                            if (Technology == Constants.Technology.CDMA || Technology == Constants.Technology.HDR)
                                            {
                                                Constants.CDMABands tempCDMABand = (Constants.CDMABands)Enum.Parse(typeof(Constants.CDMABands), value);
                                                SetComboBoxValue(cb, Constants.GetCDMABandOrder(tempCDMABand));
                                            }
                                            if (Technology == Constants.Technology.TD_SCDMA)
                                            {
                                                Constants.TDSCDMABands tempTDSCDMABand = (Constants.TDSCDMABands) Enum.Parse(typeof (Constants.TDSCDMABands), value);
                                                SetComboBoxValue(cb, Constants.GetTDSCDMABandOrder(tempTDSCDMABand));
                                            }
                                            if (Technology == Constants.Technology.WCDMA)
                                            {
                                                Constants.WCDMABands tempWCDMABand = (Constants.WCDMABands) Enum.Parse(typeof (Constants.WCDMABands), value);
                                                SetComboBoxValue(cb, Constants.GetWCDMABandOrder(tempWCDMABand));
                                            }

                                            if (Technology == Constants.Technology.GSM)
                                            {
                                                Constants.GSMBands tempGSMBand = (Constants.GSMBands)Enum.Parse(typeof(Constants.GSMBands), value);
                                                SetComboBoxValue(cb, Constants.GetGSMBandOrder(tempGSMBand));
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

               
                // Reached only when every panel and key above has been processed without an
                // exception.
                bRetVal = true;
            }
            catch (Exception)
            {
            }

            return bRetVal;
        }

        #region UI Thread Safety

        /// <summary>
        /// Sets the combo box's selected index directly when called on its dispatcher thread.
        /// Otherwise it queues a call to itself and returns at once, so the selection is applied
        /// later, on the UI thread.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB del = SetComboBoxValue;
                // BeginInvoke is asynchronous and runs on this control's dispatcher. When the
                // queued call runs there, CheckAccess passes and the index is set directly. A
                // caller on another thread therefore cannot read the new selection right after
                // this returns.
                Dispatcher.BeginInvoke(del, new object[] { cb, value });
            }
        }

        #endregion

        #endregion

        #region Interface Methods

        /// <summary>
        /// Passes false for all nine row groups and their expander images, including the four RFM
        /// context groups. Every section therefore ends in the same state, whatever its state was
        /// before.
        /// </summary>
        public void ToggleExpand()
        {
            ToggleExpandRadioConfigureTxRx(false, tx0Rows, imgTx0Expander);
            ToggleExpandRadioConfigureTxRx(false, rx0Rows, imgRx0Expander);
            ToggleExpandRadioConfigureTxRx(false, rx1Rows, imgRx1Expander);
            ToggleExpandRadioConfigureTxRx(false, rx2Rows, imgRx2Expander);
            ToggleExpandRadioConfigureTxRx(false, rx3Rows, imgRx3Expander);
            ToggleExpandRadioConfigureTxRx(false, rx0RFMContextRows, imgRx0RFMContextx1Expander);
            ToggleExpandRadioConfigureTxRx(false, rx1RFMContextRows, imgRx1RFMContextExpander);
            ToggleExpandRadioConfigureTxRx(false, rx2RFMContextRows, imgRx2RFMContextExpander);
            ToggleExpandRadioConfigureTxRx(false, rx3RFMContextRows, imgRx3RFMContextExpander);
        }

        /// <summary>
        /// The arguments are packed in the order control area, message type, data. DynamicInvoke
        /// binds them at run time, so the delegate's parameters must match that order and those
        /// types, or the call throws. With no delegate set, nothing is sent.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] param = { controlArea, messageType, suppliedData };

            if (logMessageDelegate != null)
            {
                // DynamicInvoke wraps any exception thrown by the target in a
                // TargetInvocationException.
                logMessageDelegate.DynamicInvoke(param);
            }
        }

        #endregion

        #region Radio Configure Initialize methods

        /// <summary>
        /// Replaces the per-carrier lists, property sets, input record and output record with new
        /// empty objects, so any state loaded earlier is dropped. It then collapses every section
        /// of the grid.
        /// </summary>
        private void InitializeRadioConfigData()
        {
            RadioConfigPropertiesPerCarrier = new List<RadioConfigProperties>();
            RadioConfigResponsePropertiesPerCarrier = new List<RadioConfigResponseProperties>();
            RadioConfigPropertySets = new List<PropertySet>();
            RadioConfigIn = new RadioConfigIn();
            // The "---" placeholders are what the two error-code elements show until a real
            // response replaces them.
            RadioConfigOut = new RadioConfigOut
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<long>()
            };

            // Both elements bind to the same RadioConfigOut instance. Replacing RadioConfigOut
            // later requires resetting these DataContexts as well.
            tblRadioConfigErrorCode.DataContext = RadioConfigOut;
            tblRadioConfigErrorCodeSpecific.DataContext = RadioConfigOut;

            // The expander status is recreated and initialised here. LoadPanelState later sets its
            // flags to false for each device it restores.
            RadioConfigureExpanderStatus = new RadioConfigureExpanderStatus();
            RadioConfigureExpanderStatus.Init();

            // Each list holds the grid rows of one section. tx0Rows holds rows 4 to 10, and the Rx
            // and RFM context lists repeat every 16 rows, starting at 18 and 26. In each Rx list,
            // row 25 comes before rows 23 and 24.
            tx0Rows = new List<int> { 4, 5, 6, 7, 8, 9, 10 };
            rx0Rows = new List<int> { 18, 19, 20, 21, 22, 25, 23, 24 };
            rx0RFMContextRows = new List<int> { 26, 27, 28, 29, 30, 31, 32 };
            rx1Rows = new List<int> { 34, 35, 36, 37, 38, 41, 39, 40 };
            rx1RFMContextRows = new List<int> { 42, 43, 44, 45, 46, 47, 48 };
            rx2Rows = new List<int> { 50, 51, 52, 53, 54, 57, 55, 56 };
            rx2RFMContextRows = new List<int> { 58, 59, 60, 61, 62, 63, 64 };
            rx3Rows = new List<int> { 66, 67, 68, 69, 70, 73, 71, 72 };
            rx3RFMContextRows = new List<int> { 74, 75, 76, 77, 78, 79, 80 };
            // Holds the RFM context rows 30, 46, 62 and 78 and the Rx PLL ID rows 22, 38, 54 and
            // 70, so every entry also belongs to another list above. It is not part of the
            // collapse list below.
            pllidRows = new List<int> { 30, 46, 62, 78, 22, 38, 54, 70 };

            // The capacity is the sum of the nine group sizes: one 7-row Tx list, four 8-row Rx
            // lists and four 7-row RFM lists, giving 7 + 32 + 28 = 67 rows.
            List<int> toggleExpandList = new List<int>(tx0Rows.Count + rx0Rows.Count + rx1Rows.Count + rx2Rows.Count + rx3Rows.Count + 
                rx0RFMContextRows.Count + rx1RFMContextRows.Count + rx2RFMContextRows.Count + rx3RFMContextRows.Count);
            toggleExpandList.AddRange(tx0Rows);
            toggleExpandList.AddRange(rx0Rows);
            toggleExpandList.AddRange(rx1Rows);
            toggleExpandList.AddRange(rx2Rows);
            toggleExpandList.AddRange(rx3Rows);
            toggleExpandList.AddRange(rx0RFMContextRows);
            toggleExpandList.AddRange(rx1RFMContextRows);
            toggleExpandList.AddRange(rx2RFMContextRows);
            toggleExpandList.AddRange(rx3RFMContextRows);
            // A single call with every row and a null image, unlike ToggleExpand, which passes
            // each group with its own expander image.
            ToggleExpandRadioConfigureTxRx(false, toggleExpandList, null);

            FreqOutPerCarrier = new List<FreqOut>();
        }


        /// <summary>
        /// A null view model is ignored. A technology with no case here leaves the combo box's data
        /// context as it was. The enum pairing must stay in step with the band parsing in
        /// LoadPanelState, where HDR also uses CDMABands.
        /// </summary>
        private void SetTechnologySpecificBandEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            if (qComboBoxViewModel != null)
            {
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
                    case Constants.Technology.HDR:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                        break;
                }
            }
        }

        /// <summary>
        /// The view model must not be null, since it is used without a check. This changes the item
        /// list, not only the selection.
        /// </summary>
        private void SetTechSpecificBurstOptions(QComboBoxViewModel comboBoxViewModel)
        {
            switch (Technology)
            {
                // GSM keeps every item and selects the value "1".
                case Constants.Technology.GSM:
                    comboBoxViewModel.ValueSelected = "1";
                    break;
                case Constants.Technology.TD_SCDMA:
                    // TD_SCDMA drops the current first item before selecting "1". Each call drops
                    // one more item, so the result depends on how many times this runs for the
                    // same combo box.
                    comboBoxViewModel.RemoveItemAtIndex(0);
                    comboBoxViewModel.ValueSelected = "1";
                    break;
                default:
                    // Every other technology, including a value with no case of its own, ends with
                    // an empty item list and no selection.
                    comboBoxViewModel.RemoveAllItems();
                    comboBoxViewModel.ClearComboBoxSelection();
                    break;
            }
        }

        #endregion
    }
}
