/*
 * Builds one more carrier column in the grdRadioConfigProperties grid. AddRadioConfigProperties
 * appends an auto-width column, writes a "Group" heading in row 0, then walks rows 1 to 91. In
 * each row whose index matches a Radio_Config_Xaml_Cmd_Row value it places a text box, text block,
 * check box, combo box or bare panel. Editable cells bind to a fresh RadioConfigProperties object,
 * the total-adjust cell binds to a fresh RadioConfigResponseProperties object, and the two
 * frequency cells bind to a fresh FreqOut that also becomes the control's FreqOut. The three
 * objects are then appended to their per-carrier lists, and the add and remove buttons are
 * toggled, with a failure there logged instead of thrown.
 */
#region Using System
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

#endregion

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    /// Interaction logic for RadioConfigUserControl.xaml
    /// </summary>
    public partial class RadioConfigureUserControl : QUserControl, INotificiation
    {
        #region Private Methods
        /// <summary>
        /// Called once per added carrier. Each call creates its own state objects, so a new column
        /// never shares binding sources with earlier columns. The carrier, band, continuous-mode
        /// and burst rows read the Technology property while they are built, so Technology must be
        /// set before the call. Its value at that moment fixes the choices offered in this column,
        /// and this method never goes back to columns it built earlier.
        /// </summary>
        private void AddRadioConfigProperties()
        {
            // The antenna-number fields are the only configuration values preset here. "---" is
            // what the read-only antenna-number text blocks show until something assigns a real
            // number, covering the Tx0 and Rx0 to Rx3 fields and the RFM context fields for chains
            // 0, 1 and 2.
            RadioConfigProperties radioConfigPropertiesPerCarrier = new RadioConfigProperties()
            {
                Tx0AntennaNumber = "---",
                Rx0AntennaNumber = "---",
                Rx1AntennaNumber = "---",
                Rx2AntennaNumber = "---",
                Rx3AntennaNumber = "---",
                RFMContextRx0AntennaNumber = "---",
                RFMContextRx1AntennaNumber = "---",
                RFMContextRx2AntennaNumber = "---",
            };

            // Response values are kept in an object separate from the configuration values. Only
            // TotalAdjust is bound in this method, in the TOTAL_ADJUST_HZ row, and it shows "---"
            // until it is changed.
            RadioConfigResponseProperties radioConfigResponsePropertiesPerCarrier = new RadioConfigResponseProperties
            {
                TotalAdjust = "---"
            };

            // Each call adds exactly one column, so the grid's column count grows by one per
            // carrier. GridLength.Auto lets the column widen to its widest cell, for example the
            // 80-unit PLL ID panels built below.
            grdRadioConfigProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            // The new column is always the last one. If the grid held 3 columns before the Add
            // above, Count becomes 4 and colIndex is 3. Every cell created below uses this index,
            // so it has to be read after the Add and before any other column is added.
            int colIndex = grdRadioConfigProperties.ColumnDefinitions.Count - 1;
            // Row 0 holds the column heading. The loop below starts at 1, so it never writes into
            // this cell.
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark), grdRadioConfigProperties, 0, colIndex);
            // The field is replaced before the loop because the TX_FREQ and RX_FREQ rows take
            // this.FreqOut as their binding source. A Binding keeps the object it was given, so
            // older columns stay bound to their own FreqOut instances. After this call the field
            // refers to the newest column's instance, and earlier instances are reachable only
            // through FreqOutPerCarrier.
            this.FreqOut = new FreqOut();

            // Rows run from 1 to 91 inclusive, because 92 is excluded. A row index that matches no
            // case falls through the switch and leaves the cell empty. An enum value of 92 or more
            // would never be reached, so new rows have to be numbered inside this range or the
            // bound raised with them.
            for (int rowIndex = 1; rowIndex < 92; rowIndex++)
            {
                // Each case compares the loop index with an enum member cast to int. The order of
                // the cases here does not matter; only the numeric values in
                // Radio_Config_Xaml_Cmd_Row decide which row gets which control.
                switch (rowIndex)
                {
                    // The enable check box tracks SelectCarrier on this column's own carrier
                    // object, so each column's box reflects only its own carrier.
                    case (int)Radio_Config_Xaml_Cmd_Row.ENABLE:
                        // Each Binding in this switch names a property path and sets Source to
                        // this column's objects instead of relying on DataContext. That is how
                        // cells in different columns can sit in one grid yet bind to different
                        // carriers.
                        Binding enableBinding = new Binding("SelectCarrier");
                        enableBinding.Source = radioConfigPropertiesPerCarrier;
                        // The enable check box is centred both ways and passes true. The ENABLE_XO
                        // check box further down passes false and is left-aligned instead.
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, true, enableBinding, VerticalAlignment.Center, HorizontalAlignment.Center), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_CARRIER:
                        // A new view model is stored on the carrier object before the combo box is
                        // built from it. The combo box and any code reading TxCarrier therefore
                        // work with the same instance.
                        radioConfigPropertiesPerCarrier.TxCarrier = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.TxCarrier), grdRadioConfigProperties, rowIndex, colIndex);
                        // Only LTE uses the LTECarriers list. Every other Technology value gets
                        // the generic Carriers list.
                        if(!Technology.Equals(Constants.Technology.LTE))
                        {
                            // SetComboBoxDataContext takes the enum type as its type argument, so
                            // the list offered is chosen by which enum is passed. For both carrier
                            // rows the items are set after the combo box has already been placed
                            // in the grid.
                            radioConfigPropertiesPerCarrier.TxCarrier.SetComboBoxDataContext<Constants.Carriers>();
                        }
                        else
                        {
                            radioConfigPropertiesPerCarrier.TxCarrier.SetComboBoxDataContext<Constants.LTECarriers>();
                        }
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_EXPANDER_0:
                        // The expander cell is an empty StackPanel whose only job is to carry the
                        // PreviewMouseDown handler.
                        StackPanel panel = new StackPanel();
                        // PreviewMouseDown is a tunnelling event, so the handler sees the press on
                        // its way down before any child element could handle it. Each expander row
                        // attaches a different handler: one for Tx0 and one for each Rx chain.
                        panel.PreviewMouseDown += new MouseButtonEventHandler(radio_Configure_Tx0_Expand_Click);
                        panel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(panel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_DEVICE_0:
                        // No Mode is set on this binding, so the direction of data flow comes from
                        // the default of whichever dependency property ControlFactory binds it to.
                        // The PLL ID rows differ because they force TwoWay.
                        Binding tx0DeviceBinding = new Binding("Tx0Device");
                        tx0DeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, tx0DeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_SIGNAL_PATH_0:
                        Binding tx0SigPathBinding = new Binding("Tx0SigPath");
                        tx0SigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, tx0SigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_ANTENNA_PATH_0:
                        Binding tx0AntennaPathBinding = new Binding("Tx0AntennaPath");
                        tx0AntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, tx0AntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_ANTENNA_NUMBER_0:
                        // Antenna numbers are shown in text blocks, which the user cannot edit.
                        // These values change only when code sets the property, and they start as
                        // the "---" placeholder set above.
                        Binding tx0AntennaNumBinding = new Binding("Tx0AntennaNumber");
                        tx0AntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, tx0AntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_PLL_ID_0:
                        Binding tx0PLLIDBinding = new Binding("Tx0PLLID");
                        tx0PLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        // TwoWay is set explicitly so that text typed into the PLL ID box is
                        // written back to Tx0PLLID, whatever default the bound property has.
                        tx0PLLIDBinding.Mode = BindingMode.TwoWay;
                        // The text box and the horizontal panel wrapping it are both fixed at 80
                        // units wide. This cell keeps a constant width, while the column's auto
                        // width follows the widest cell in any row.
                        TextBox tx0 = ControlFactory.GetQTextBox(string.Empty, tx0PLLIDBinding);
                        StackPanel tx0TextGrid = new StackPanel();
                        tx0TextGrid.Orientation = Orientation.Horizontal;
                        tx0.Width = 80;
                        tx0TextGrid.Width = 80;
                        tx0TextGrid.Children.Add(tx0);
                        ControlFactory.AddControlInGrid(tx0TextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_NB_ID_0:
                        // NB ID and lane ID are plain text boxes. Unlike the PLL ID row, they have
                        // no fixed width, no wrapping panel and no explicit TwoWay mode.
                        Binding tx0NBIDBinding = new Binding("Tx0NBID");
                        tx0NBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, tx0NBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_LANE_ID_0:
                        Binding tx0LaneIDBinding = new Binding("Tx0LaneID");
                        tx0LaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, tx0LaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_BAND:
                        radioConfigPropertiesPerCarrier.TxBand = new QComboBoxViewModel();
                        // The band list depends on the technology. SetTechnologySpecificBandEnum
                        // fills the view model before the combo box is created from it, which is
                        // the reverse of the carrier rows, where items are set after the combo box
                        // is added.
                        SetTechnologySpecificBandEnum(radioConfigPropertiesPerCarrier.TxBand);
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.TxBand), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_CHANNEL:
                        Binding txChannelBinding = new Binding("TxChannel");
                        txChannelBinding.Source = radioConfigPropertiesPerCarrier;
                        // The channel box is kept in a local variable because two handlers are
                        // attached to it before it goes into the grid.
                        TextBox channelQTexBox = ControlFactory.GetQTextBox(string.Empty, txChannelBinding);
                        // Channel_TextChanged runs on every text change, so it sees partial text
                        // mid-edit, such as an empty string after the box is cleared. It runs once
                        // more with the final text when the box loses focus.
                        channelQTexBox.TextChanged += Channel_TextChanged;
                        // LostFocus carries RoutedEventArgs and TextChanged carries
                        // TextChangedEventArgs. One handler can serve both because
                        // TextChangedEventArgs derives from RoutedEventArgs.
                        channelQTexBox.LostFocus += Channel_TextChanged;
                        ControlFactory.AddControlInGrid(channelQTexBox, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_FREQ:
						// The uplink frequency is read from UlFreq on this column's FreqOut, not
						// from the carrier properties object. It appears in a read-only text
						// block, and nothing in this method sets it.
						Binding txFreqBinding = new Binding("UlFreq");
						txFreqBinding.Source = this.FreqOut;
						ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, txFreqBinding), grdRadioConfigProperties, rowIndex, colIndex);
						break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_BANDWIDTH:
                        radioConfigPropertiesPerCarrier.TxBandwidth = new QComboBoxViewModel();
                        // Bandwidth choices come from one enum for every technology, unlike the
                        // band and carrier rows, which depend on Technology.
                        radioConfigPropertiesPerCarrier.TxBandwidth.SetComboBoxDataContext<Constants.Bandwidth>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.TxBandwidth), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TX_CONT_MODE:
                        // The Tx continuous-mode combo box gets no SelectionChanged handler and no
                        // initial selection, unlike the Rx continuous-mode row further down.
                        radioConfigPropertiesPerCarrier.TxContinuousMode = new QComboBoxViewModel();
                        radioConfigPropertiesPerCarrier.TxContinuousMode.SetComboBoxDataContext<Constants.ContinuousMode>();  
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.TxContinuousMode), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_CARRIER:
                        // This row uses the same technology switch as the Tx carrier row: LTE gets
                        // LTECarriers, and any other technology gets Carriers. The view model is
                        // separate from TxCarrier, so Tx and Rx carriers can be chosen
                        // independently.
                        radioConfigPropertiesPerCarrier.RxCarrier = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.RxCarrier), grdRadioConfigProperties, rowIndex, colIndex);
                        if (!Technology.Equals(Constants.Technology.LTE))
                        {
                            radioConfigPropertiesPerCarrier.RxCarrier.SetComboBoxDataContext<Constants.Carriers>();
                        }
                        else
                        {
                            radioConfigPropertiesPerCarrier.RxCarrier.SetComboBoxDataContext<Constants.LTECarriers>();
                        }
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_0:
                        // Rx0 to Rx3 each start with an expander panel wired to its own click
                        // handler. The rows after it repeat the Tx0 sequence of device, signal
                        // path, antenna path, antenna number, PLL ID, NB ID and lane ID, bound to
                        // the matching Rx property names.
                        StackPanel rx0Panel = new StackPanel();
                        rx0Panel.PreviewMouseDown += new MouseButtonEventHandler(radio_Configure_Rx0_Expand_Click);
                        rx0Panel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx0Panel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_DEVICE_0:
                        Binding rx0DeviceBinding = new Binding("Rx0Device");
                        rx0DeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0DeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_SIGNAL_PATH_0:
                        Binding rx0SigPathBinding = new Binding("Rx0SigPath");
                        rx0SigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0SigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_PATH_0:
                        Binding rx0AntennaPathBinding = new Binding("Rx0AntennaPath");
                        rx0AntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0AntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_NUMBER_0:
                        // Rx antenna numbers follow the same rule as Tx0: a read-only display that
                        // starts at "---".
                        Binding rx0AntennaNumBinding = new Binding("Rx0AntennaNumber");
                        rx0AntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx0AntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_PLL_ID_0:
                        // As with the Tx PLL ID, this binding is forced to TwoWay so that edits in
                        // the box reach Rx0PLLID.
                        Binding rx0PLLIDBinding = new Binding("Rx0PLLID");
                        rx0PLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx0PLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx0 = ControlFactory.GetQTextBox(string.Empty, rx0PLLIDBinding);
                        StackPanel rx0TextGrid = new StackPanel();
                        rx0TextGrid.Orientation = Orientation.Horizontal;
                        rx0.Width = 80;
                        rx0TextGrid.Width = 80;
                        rx0TextGrid.Children.Add(rx0);
                        ControlFactory.AddControlInGrid(rx0TextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_NB_ID_0:
                        Binding rx0NBIDBinding = new Binding("Rx0NBID");
                        rx0NBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0NBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_LANE_ID_0:
                        Binding rx0LaneIDBinding = new Binding("Rx0LaneID");
                        rx0LaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0LaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    // The RFM context heading cell is a plain centred panel with no mouse handler,
                    // so pressing on it does nothing here. The cells that follow bind to the
                    // RFMContextRx0 properties, a second set of Rx0 values held on the same
                    // carrier object.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_0:
                        StackPanel rx0RFMContextPanel = new StackPanel();
                        rx0RFMContextPanel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx0RFMContextPanel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_0:
                        Binding rx0RFMDeviceBinding = new Binding("RFMContextRx0Device");
                        rx0RFMDeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0RFMDeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_0:
                        Binding rx0RFMSigPathBinding = new Binding("RFMContextRx0SigPath");
                        rx0RFMSigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0RFMSigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_0:
                        Binding rx0RFMAntennaPathBinding = new Binding("RFMContextRx0AntennaPath");
                        rx0RFMAntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0RFMAntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    // Like the other antenna numbers, the RFM context antenna number is read-only
                    // here and starts from the "---" preset.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_0:
                        Binding rx0RFMAntennaNumBinding = new Binding("RFMContextRx0AntennaNumber");
                        rx0RFMAntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx0RFMAntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_0:
                        // This binding is also forced to TwoWay, so RFMContextRx0PLLID is updated
                        // from the 80-unit text box.
                        Binding rx0RFMPLLIDBinding = new Binding("RFMContextRx0PLLID");
                        rx0RFMPLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx0RFMPLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx0RFM = ControlFactory.GetQTextBox(string.Empty, rx0RFMPLLIDBinding);
                        StackPanel rx0RFMTextGrid = new StackPanel();
                        rx0RFMTextGrid.Orientation = Orientation.Horizontal;
                        rx0RFM.Width = 80;
                        rx0RFMTextGrid.Width = 80;
                        rx0RFMTextGrid.Children.Add(rx0RFM);
                        ControlFactory.AddControlInGrid(rx0RFMTextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_NB_ID_0:
                        Binding rx0RFMNBIDBinding = new Binding("RFMContextRx0NBID");
                        rx0RFMNBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0RFMNBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_LANE_ID_0:
                        Binding rx0RFMLaneIDBinding = new Binding("RFMContextRx0LaneID");
                        rx0RFMLaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx0RFMLaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;


                    // The Rx1 block is the Rx0 block again, with each property name switched to
                    // its Rx1 or RFMContextRx1 counterpart and its own expander handler. A layout
                    // change to one chain has to be repeated in all four Rx blocks, and in the Tx
                    // block where it applies, to keep the rows consistent across chains.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_1:
                        StackPanel rx1Panel = new StackPanel();
                        rx1Panel.PreviewMouseDown += new MouseButtonEventHandler(radio_Configure_Rx1_Expand_Click);
                        rx1Panel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx1Panel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_DEVICE_1:
                        Binding rx1DeviceBinding = new Binding("Rx1Device");
                        rx1DeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1DeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_SIGNAL_PATH_1:
                        Binding rx1SigPathBinding = new Binding("Rx1SigPath");
                        rx1SigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1SigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_PATH_1:
                        Binding rx1AntennaPathBinding = new Binding("Rx1AntennaPath");
                        rx1AntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1AntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_NUMBER_1:
                        Binding rx1AntennaNumBinding = new Binding("Rx1AntennaNumber");
                        rx1AntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx1AntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_PLL_ID_1:
                        Binding rx1PLLIDBinding = new Binding("Rx1PLLID");
                        rx1PLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx1PLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx1 = ControlFactory.GetQTextBox(string.Empty, rx1PLLIDBinding);
                        StackPanel rx1TextGrid = new StackPanel();
                        rx1TextGrid.Orientation = Orientation.Horizontal;
                        rx1.Width = 80;
                        rx1TextGrid.Width = 80;
                        rx1TextGrid.Children.Add(rx1);
                        ControlFactory.AddControlInGrid(rx1TextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_NB_ID_1:
                        Binding rx1NBIDBinding = new Binding("Rx1NBID");
                        rx1NBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1NBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_LANE_ID_1:
                        Binding rx1LaneIDBinding = new Binding("Rx1LaneID");
                        rx1LaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1LaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    // This RFM context panel has no handler either; only the expander rows react
                    // to mouse presses.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_1:
                        StackPanel rx1RFMContextPanel = new StackPanel();
                        rx1RFMContextPanel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx1RFMContextPanel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_1:
                        Binding rx1RFMDeviceBinding = new Binding("RFMContextRx1Device");
                        rx1RFMDeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1RFMDeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_1:
                        Binding rx1RFMSigPathBinding = new Binding("RFMContextRx1SigPath");
                        rx1RFMSigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1RFMSigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_1:
                        Binding rx1RFMAntennaPathBinding = new Binding("RFMContextRx1AntennaPath");
                        rx1RFMAntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1RFMAntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_1:
                        Binding rx1RFMAntennaNumBinding = new Binding("RFMContextRx1AntennaNumber");
                        rx1RFMAntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx1RFMAntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_1:
                        Binding rx1RFMPLLIDBinding = new Binding("RFMContextRx1PLLID");
                        rx1RFMPLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx1RFMPLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx1RFM = ControlFactory.GetQTextBox(string.Empty, rx1RFMPLLIDBinding);
                        StackPanel rx1RFMTextGrid = new StackPanel();
                        rx1RFMTextGrid.Orientation = Orientation.Horizontal;
                        rx1RFM.Width = 80;
                        rx1RFMTextGrid.Width = 80;
                        rx1RFMTextGrid.Children.Add(rx1RFM);
                        ControlFactory.AddControlInGrid(rx1RFMTextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_NB_ID_1:
                        Binding rx1RFMNBIDBinding = new Binding("RFMContextRx1NBID");
                        rx1RFMNBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1RFMNBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_LANE_ID_1:
                        Binding rx1RFMLaneIDBinding = new Binding("RFMContextRx1LaneID");
                        rx1RFMLaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx1RFMLaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;

                    // Rx2 repeats the same layout, bound to the Rx2 and RFMContextRx2 properties,
                    // with radio_Configure_Rx2_Expand_Click on its expander.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_2:
                        StackPanel rx2Panel = new StackPanel();
                        rx2Panel.PreviewMouseDown += new MouseButtonEventHandler(radio_Configure_Rx2_Expand_Click);
                        rx2Panel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx2Panel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_DEVICE_2:
                        Binding rx2DeviceBinding = new Binding("Rx2Device");
                        rx2DeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2DeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_SIGNAL_PATH_2:
                        Binding rx2SigPathBinding = new Binding("Rx2SigPath");
                        rx2SigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2SigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_PATH_2:
                        Binding rx2AntennaPathBinding = new Binding("Rx2AntennaPath");
                        rx2AntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2AntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_NUMBER_2:
                        Binding rx2AntennaNumBinding = new Binding("Rx2AntennaNumber");
                        rx2AntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx2AntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_PLL_ID_2:
                        Binding rx2PLLIDBinding = new Binding("Rx2PLLID");
                        rx2PLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx2PLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx2 = ControlFactory.GetQTextBox(string.Empty, rx2PLLIDBinding);
                        StackPanel rx2TextGrid = new StackPanel();
                        rx2TextGrid.Orientation = Orientation.Horizontal;
                        rx2.Width = 80;
                        rx2TextGrid.Width = 80;
                        rx2TextGrid.Children.Add(rx2);
                        ControlFactory.AddControlInGrid(rx2TextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_NB_ID_2:
                        Binding rx2NBIDBinding = new Binding("Rx2NBID");
                        rx2NBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2NBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_LANE_ID_2:
                        Binding rx2LaneIDBinding = new Binding("Rx2LaneID");
                        rx2LaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2LaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_2:
                        StackPanel rx2RFMContextPanel = new StackPanel();
                        rx2RFMContextPanel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx2RFMContextPanel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_2:
                        Binding rx2RFMDeviceBinding = new Binding("RFMContextRx2Device");
                        rx2RFMDeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2RFMDeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_2:
                        Binding rx2RFMSigPathBinding = new Binding("RFMContextRx2SigPath");
                        rx2RFMSigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2RFMSigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_2:
                        Binding rx2RFMAntennaPathBinding = new Binding("RFMContextRx2AntennaPath");
                        rx2RFMAntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2RFMAntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_2:
                        Binding rx2RFMAntennaNumBinding = new Binding("RFMContextRx2AntennaNumber");
                        rx2RFMAntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx2RFMAntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_2:
                        Binding rx2RFMPLLIDBinding = new Binding("RFMContextRx2PLLID");
                        rx2RFMPLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx2RFMPLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx2RFM = ControlFactory.GetQTextBox(string.Empty, rx2RFMPLLIDBinding);
                        StackPanel rx2RFMTextGrid = new StackPanel();
                        rx2RFMTextGrid.Orientation = Orientation.Horizontal;
                        rx2RFM.Width = 80;
                        rx2RFMTextGrid.Width = 80;
                        rx2RFMTextGrid.Children.Add(rx2RFM);
                        ControlFactory.AddControlInGrid(rx2RFMTextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_NB_ID_2:
                        Binding rx2RFMNBIDBinding = new Binding("RFMContextRx2NBID");
                        rx2RFMNBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2RFMNBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_LANE_ID_2:
                        Binding rx2RFMLaneIDBinding = new Binding("RFMContextRx2LaneID");
                        rx2RFMLaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx2RFMLaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;

                    // Rx3 is the last receive chain in this layout, bound to the Rx3 and
                    // RFMContextRx3 properties, with radio_Configure_Rx3_Expand_Click on its
                    // expander.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_EXPANDER_3:
                        StackPanel rx3Panel = new StackPanel();
                        rx3Panel.PreviewMouseDown += new MouseButtonEventHandler(radio_Configure_Rx3_Expand_Click);
                        rx3Panel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx3Panel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_DEVICE_3:
                        Binding rx3DeviceBinding = new Binding("Rx3Device");
                        rx3DeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3DeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_SIGNAL_PATH_3:
                        Binding rx3SigPathBinding = new Binding("Rx3SigPath");
                        rx3SigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3SigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_PATH_3:
                        Binding rx3AntennaPathBinding = new Binding("Rx3AntennaPath");
                        rx3AntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3AntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_ANTENNA_NUMBER_3:
                        Binding rx3AntennaNumBinding = new Binding("Rx3AntennaNumber");
                        rx3AntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx3AntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_PLL_ID_3:
                        Binding rx3PLLIDBinding = new Binding("Rx3PLLID");
                        rx3PLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx3PLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx3 = ControlFactory.GetQTextBox(string.Empty, rx3PLLIDBinding);
                        StackPanel rx3TextGrid = new StackPanel();
                        rx3TextGrid.Orientation = Orientation.Horizontal;
                        rx3.Width = 80;
                        rx3TextGrid.Width = 80;
                        rx3TextGrid.Children.Add(rx3);
                        ControlFactory.AddControlInGrid(rx3TextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_NB_ID_3:
                        Binding rx3NBIDBinding = new Binding("Rx3NBID");
                        rx3NBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3NBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_LANE_ID_3:
                        Binding rx3LaneIDBinding = new Binding("Rx3LaneID");
                        rx3LaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3LaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_3:
                        StackPanel rx3RFMContextPanel = new StackPanel();
                        rx3RFMContextPanel.VerticalAlignment = VerticalAlignment.Center;
                        ControlFactory.AddControlInGrid(rx3RFMContextPanel, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_3:
                        Binding rx3RFMDeviceBinding = new Binding("RFMContextRx3Device");
                        rx3RFMDeviceBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3RFMDeviceBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_3:
                        Binding rx3RFMSigPathBinding = new Binding("RFMContextRx3SigPath");
                        rx3RFMSigPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3RFMSigPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_3:
                        Binding rx3RFMAntennaPathBinding = new Binding("RFMContextRx3AntennaPath");
                        rx3RFMAntennaPathBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3RFMAntennaPathBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_3:
                        Binding rx3RFMAntennaNumBinding = new Binding("RFMContextRx3AntennaNumber");
                        rx3RFMAntennaNumBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rx3RFMAntennaNumBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_3:
                        Binding rx3RFMPLLIDBinding = new Binding("RFMContextRx3PLLID");
                        rx3RFMPLLIDBinding.Source = radioConfigPropertiesPerCarrier;
                        rx3RFMPLLIDBinding.Mode = BindingMode.TwoWay;
                        TextBox rx3RFM = ControlFactory.GetQTextBox(string.Empty, rx3RFMPLLIDBinding);
                        StackPanel rx3RFMTextGrid = new StackPanel();
                        rx3RFMTextGrid.Orientation = Orientation.Horizontal;
                        rx3RFM.Width = 80;
                        rx3RFMTextGrid.Width = 80;
                        rx3RFMTextGrid.Children.Add(rx3RFM);
                        ControlFactory.AddControlInGrid(rx3RFMTextGrid, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_NB_ID_3:
                        Binding rx3RFMNBIDBinding = new Binding("RFMContextRx3NBID");
                        rx3RFMNBIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3RFMNBIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_LANE_ID_3:
                        Binding rx3RFMLaneIDBinding = new Binding("RFMContextRx3LaneID");
                        rx3RFMLaneIDBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rx3RFMLaneIDBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;

                    // The Rx band uses the same technology-specific fill as the Tx band, applied
                    // before the combo box is created. The view model is separate from TxBand, so
                    // the two bands are chosen independently.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_BAND:
                        radioConfigPropertiesPerCarrier.RxBand = new QComboBoxViewModel();
                        SetTechnologySpecificBandEnum(radioConfigPropertiesPerCarrier.RxBand);
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.RxBand), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    // The Rx channel box shares Channel_TextChanged with the Tx channel box. That
                    // handler is therefore reached from both channel rows of every column, and the
                    // sender tells which box changed.
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_CHANNEL:
						Binding rxChannelBinding = new Binding("RxChannel");
						rxChannelBinding.Source = radioConfigPropertiesPerCarrier;
                        TextBox rxChannelQTexBox = ControlFactory.GetQTextBox(string.Empty, rxChannelBinding);
						rxChannelQTexBox.TextChanged += Channel_TextChanged;
                        rxChannelQTexBox.LostFocus += Channel_TextChanged;
                        ControlFactory.AddControlInGrid(rxChannelQTexBox, grdRadioConfigProperties, rowIndex, colIndex);
						break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_FREQ:
						// The downlink frequency comes from DlFreq on the same FreqOut instance as
						// the uplink row, so both frequency cells in a column read one object.
						Binding rxFreqBinding = new Binding("DlFreq");
						rxFreqBinding.Source = this.FreqOut;
						ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rxFreqBinding), grdRadioConfigProperties, rowIndex, colIndex);
						break;
                            
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_BANDWIDTH:
                        radioConfigPropertiesPerCarrier.RxBandwidth = new QComboBoxViewModel();
                        // Rx bandwidth uses the same enum as Tx bandwidth, but through a separate
                        // view model, so Tx and Rx can hold different selections.
                        radioConfigPropertiesPerCarrier.RxBandwidth.SetComboBoxDataContext<Constants.Bandwidth>();                        
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.RxBandwidth), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_CONT_MODE:
                        radioConfigPropertiesPerCarrier.RxContinuousMode = new QComboBoxViewModel();
                        radioConfigPropertiesPerCarrier.RxContinuousMode.SetComboBoxDataContext<Constants.ContinuousMode>();                        
                        // GSM and TD_SCDMA start with the value "0" selected. Every other
                        // technology starts with no selection, which leaves the choice to the
                        // user.
                        if (Technology.Equals(Constants.Technology.GSM) || Technology.Equals(Constants.Technology.TD_SCDMA))
                        {
                            radioConfigPropertiesPerCarrier.RxContinuousMode.ValueSelected = "0";
                        }
                        else
                        {
                            // The selection is cleared explicitly, so for these technologies the
                            // box shows no continuous mode until one is picked.
                            radioConfigPropertiesPerCarrier.RxContinuousMode.ClearComboBoxSelection();
                        }
                        // The combo box is created from the view model only after its initial
                        // value is set, and the SelectionChanged handler is attached after that.
                        // The preset in this method therefore happens before
                        // continuous_mode_selection_changed is subscribed.
                        ComboBox rxContMode = ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.RxContinuousMode);
                        rxContMode.SelectionChanged += continuous_mode_selection_changed;
                        ControlFactory.AddControlInGrid(rxContMode, grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.RX_NUM_BURSTS:
                        // The full NumRxBursts enum is loaded first, and
                        // SetTechSpecificBurstOptions then receives the populated view model. That
                        // call works on a list that already holds every option before the combo
                        // box is built.
                        radioConfigPropertiesPerCarrier.NumRxBursts = new QComboBoxViewModel();
                        radioConfigPropertiesPerCarrier.NumRxBursts.SetComboBoxDataContext<Constants.NumRxBursts>();
                        SetTechSpecificBurstOptions(radioConfigPropertiesPerCarrier.NumRxBursts);
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(radioConfigPropertiesPerCarrier.NumRxBursts), grdRadioConfigProperties, rowIndex, colIndex);
                        break;

                    // Listing this case leaves the cell empty, which is the same result as having
                    // no case for this row.
                    case (int)Radio_Config_Xaml_Cmd_Row.FREQ_ADJUST:
                        // Default Title 
                        // No Property to be Filled
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.USER_ADJUST:
                        // The user and centre frequency adjustments are free-text boxes bound to
                        // the carrier object. Their binding direction is left to the target
                        // property's default.
                        Binding userFreqAdjustBinding = new Binding("UserFreqAdjust");
                        userFreqAdjustBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, userFreqAdjustBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.CENTER_FREQUENCY:
                        Binding centerFreqAdjustBinding = new Binding("CenterFreqAdjust");
                        centerFreqAdjustBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, centerFreqAdjustBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.ENABLE_XO:
                        // The XO enable box passes false where the ENABLE row passes true, and it
                        // is aligned left rather than centred.
                        Binding enableXOBinding = new Binding("EnableXOFreqAdjust");
                        enableXOBinding.Source = radioConfigPropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, enableXOBinding, VerticalAlignment.Center, HorizontalAlignment.Left), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                    case (int)Radio_Config_Xaml_Cmd_Row.TOTAL_ADJUST_HZ:
                        // This is the only cell bound to the response object rather than the
                        // configuration object. It displays TotalAdjust, starting at "---", and
                        // edits in other cells never change it.
                        Binding totalAdjustHzBinding = new Binding("TotalAdjust");
                        totalAdjustHzBinding.Source = radioConfigResponsePropertiesPerCarrier;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, totalAdjustHzBinding), grdRadioConfigProperties, rowIndex, colIndex);
                        break;
                }
            }
            // Each of the three lists grows by exactly one entry per call, in the same order.
            // Entry n of RadioConfigPropertiesPerCarrier, RadioConfigResponsePropertiesPerCarrier
            // and FreqOutPerCarrier therefore all describe the same carrier, and adding to only
            // one list would break that pairing.
            this.RadioConfigPropertiesPerCarrier.Add(radioConfigPropertiesPerCarrier);
            this.RadioConfigResponsePropertiesPerCarrier.Add(radioConfigResponsePropertiesPerCarrier);
            // FreqOutPerCarrier gets the same instance that this.FreqOut now holds. Changes made
            // through either reference reach this column's frequency cells, until the next call
            // points the field at a new object.
            this.FreqOutPerCarrier.Add(this.FreqOut);

            // The buttons are toggled only after the column and the list entries exist, so the
            // toggle sees the grid with the new column. The values 11 and 2 are passed unchanged
            // to RFTestUtilities.ToggleAddRemoveButton.
            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdRadioConfigProperties, btnAddRadioConfigProperties, btnRemoveRadioConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                // Any exception from the toggle is caught and turned into an ADD_QRCT_MESSAGE sent
                // to the Log area. The column, bindings and list entries added above stay in
                // place, so the carrier is still added even when the buttons could not be updated.
                this.InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }
        #endregion
    }
}
