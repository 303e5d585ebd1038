/*
 * Edits per-carrier transmit settings in a grid, sends them to the target as one command, and
 * saves or restores them as numbered panels. AddTxControlProperties builds each data column of
 * grdTxControlProperties, binds it to a new TxControlProperties object and appends that object to
 * TxControlPropertiesPerCarrier, so grid column c pairs with list entry c - 1.
 * RemoveTxControlProperties drops both together. ApplyTechnologySpecificSettings must run after
 * Technology and SubTechnology are set, because it hides rows and creates the first column from
 * them. SetUpTxControl turns the list into property bytes, calls the target API named by the
 * button's Tag and logs through LogMessageDelegate, while SavePanelState and LoadPanelState
 * convert between the list and panel keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.PowerScalingHelper;
using RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation;
using RALNOZA.WPF.Controls.CustomControls;
using PathInfo2 = RALNOZA.QRCT.Technologies.Modem_Shared.PathInfo2;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxControl
{
    /// <summary>
    /// Interaction logic for TxControlUserControl.xaml
    /// </summary>
    public partial class TxControlUserControl : QUserControl, IComponentConnector
    {
        #region Constant Declarations
        /// <summary>
        /// Number of property rows under the Group row. Rows 1 to 16 each hold one control per
        /// column, and 16 is also the row index of the power class combo box.
        /// </summary>
        private const int NUM_TX_CONTROL_PROPERTIES = 16;
        /// <summary>
        /// Grid row that holds the RFM device text box of each column; a path drop writes into this
        /// row.
        /// </summary>
        private const int RFM_DEVICE_ROW = 3;
        /// <summary>
        /// Prefix of saved panel names. A counter is appended to it, giving names TX_CONTROL_0,
        /// TX_CONTROL_1 and so on, which LoadPanelState looks up by the same pattern.
        /// </summary>
        private const string PANEL_NAME = "TX_CONTROL_";
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Chooses which rows stay visible and which waveform list each column gets. It has no
        /// change callback, so it is read only when ApplyTechnologySpecificSettings or a column
        /// build runs; changing it later does not re-hide rows.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(TxControlUserControl), new PropertyMetadata(Constants.Technology.LTE));
        public Constants.Technology Technology
        {
            get
            {
                return (Constants.Technology)GetValue(TechnologyProperty);
            }

            set
            {
                SetValue(TechnologyProperty, value);
            }
        }

        /// <summary>
        /// Subscription index copied into TxControlIn as an unsigned value on each send.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(TxControlUserControl), new PropertyMetadata(0));
        public int Subscription
        {
            get
            {
                return (int)GetValue(SubscriptionProperty);
            }

            set
            {
                SetValue(SubscriptionProperty, value);
            }
        }

        /// <summary>
        /// A value of 1 switches the control to a fixed two-column layout with mirrored carrier and
        /// RFM device fields and the power scaling button. It also selects the CV2X waveform list
        /// under LTE. Other values leave the normal layout.
        /// </summary>
        public static readonly DependencyProperty SubTechnologyProperty = DependencyProperty.Register("SubTechnology", typeof(int), typeof(TxControlUserControl), new PropertyMetadata(0));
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

        #endregion

        #region Class Properties
        /// <summary>
        /// Dialog helper whose computed powers and resource-block counts are copied into the first
        /// two columns on the power scaling button click.
        /// </summary>
        private PowerScalingHelper.PowerScalingHelper m_powerScalingHelper;

        /// <summary>
        /// Called with three arguments (control area, message type, data) for every log line. When
        /// it is null nothing is logged.
        /// </summary>
        public System.Delegate LogMessageDelegate;

        /// <summary>
        /// Request object for the target call. SetUpTxControl refills its subscription, technology
        /// and property fields before each send.
        /// </summary>
        private TxControlIn TxControlIn { get; set; }

        /// <summary>
        /// Reply object for the target call. Its error code fields start as "---" and are bound to
        /// the two error text blocks.
        /// </summary>
        private TxControlOut TxControlOut  { get; set; }

        /// <summary>
        /// One entry per grid data column, in column order. Bindings created in
        /// AddTxControlProperties write user input straight into these objects.
        /// </summary>
        private List<TxControlProperties> TxControlPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Used only for GSM sends. It is cleared and rebuilt with one entry per carrier on each
        /// SetUpTxControl call.
        /// </summary>
        private List<MultiSlotProperties> MultiSlotPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Passed to the byte array builder on every send.
        /// </summary>
        private List<PropertySet> TxControlPropertySets { get; set; }

        #endregion

        #region Event Handler
        /// <summary>
        /// Add button: appends one more carrier column.
        /// </summary>
        private void tx_Control_Add_Properties(object sender, RoutedEventArgs e)
        {
            AddTxControlProperties();
        }

        /// <summary>
        /// Remove button: drops the last carrier column together with its list entry.
        /// </summary>
        private void tx_Control_Remove_Properties(object sender, RoutedEventArgs e)
        {
            RemoveTxControlProperties();
        }

        /// <summary>
        /// Send button: builds and sends the command from the current column values.
        /// </summary>
        private void tx_Control_Click(object sender, RoutedEventArgs e)
        {
            SetUpTxControl();
        }

        /// <summary>
        /// Drop path information into TextBox
        /// </summary>
        private void TextBlock_Drop(object sender, DragEventArgs e)
        {
            // Accepts an XML PathInfo2 dropped as text and puts its Tx RFM device into a single
            // fresh column. Text that does not deserialize is ignored.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                // The dropped text is written into a memory stream so XmlSerializer can read it as
                // a document.
                String dataString = (String)e.Data.GetData(DataFormats.StringFormat);
                XmlSerializer serializer = new XmlSerializer(typeof(PathInfo2));
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(dataString);
                writer.Flush();
                // The writer leaves the stream position at the end. Rewinding it lets Deserialize
                // read from the first byte.
                stream.Position = 0;
                PathInfo2 pathinfo;
                try
                {
                    // XmlSerializer reports malformed XML and wrong root elements as
                    // InvalidOperationException, which the catch turns into a silent return.
                    pathinfo = (PathInfo2)serializer.Deserialize(stream);
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                // Column 0 holds no carrier, so a count above 1 means at least one carrier column
                // exists.
                if (grdTxControlProperties.ColumnDefinitions.Count > 1)
                {
                    // Yes removes every carrier column. No cancels the drop, so existing columns
                    // are never overwritten without consent.
                    MessageBoxResult result = MessageBox.Show("Do you want to remove existing path(s)? ", "Radio Configure", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        while (grdTxControlProperties.ColumnDefinitions.Count > 1)
                            RemoveTxControlProperties();
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        MessageBox.Show("No path is removed.  Please add the path manually !");
                        return;
                    }
                }

                // Remove all properties
                while (grdTxControlProperties.ColumnDefinitions.Count > 1)
                {
                    // Also runs when no prompt was needed. Here it only finds columns to remove if
                    // none were removed above, which cannot happen after a Yes.
                    RemoveTxControlProperties();
                }

                // Add one column
                for (int index = 0; index < 1; index++)
                {
                    // Creates exactly one carrier column, which becomes grid column 1 and list
                    // entry 0.
                    AddTxControlProperties();
                }

                // Set up RFM Device of each column
                UIElement uiElement;
                TextBox textBox;
                // Column 1 is the column just created, so the device goes into the first and only
                // carrier.
                uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, RFM_DEVICE_ROW, 1);
                textBox = (TextBox)uiElement;
                // Only the Tx RFM device is taken from the dropped path; all other rows keep the
                // defaults of a new column.
                textBox.Text = pathinfo.Tx.RFM_Device;
                textBox.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Builds the XAML elements first, because InitializeTxControlData binds the named error
        /// text blocks.
        /// </summary>
        public TxControlUserControl()
        {
            InitializeComponent();
            // Creates no columns. The first column appears when ApplyTechnologySpecificSettings
            // runs.
            InitializeTxControlData();
        }

        /// <summary>
        /// Hides rows that the current technology does not use, then creates the default columns.
        /// Each call appends new columns, so calling it twice doubles them.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            // Hide properties that are not supported by the technology
            if (!Technology.Equals(Constants.Technology.LTE))
            {
                // A row is hidden by collapsing its height to 0 and moving it into the "HideTxCon"
                // shared size group. Rows 6, 7, 9, 12, 13, 14 and 16 are kept only for LTE. For
                // GSM, for example, rows 6, 7, 9, 11, 12, 13, 14, 15 and 16 end up hidden, while 8
                // and 10 stay visible next to rows 1 to 5.
                grdTxControlProperties.RowDefinitions[6].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[6].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[7].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[7].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[9].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[9].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[12].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[12].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[13].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[13].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[14].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[14].Height = new GridLength(0);

                grdTxControlProperties.RowDefinitions[NUM_TX_CONTROL_PROPERTIES].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[NUM_TX_CONTROL_PROPERTIES].Height = new GridLength(0);
            }

            // Row 10 (GsmTxSlotNum) is kept only for GSM.
            if (!Technology.Equals(Constants.Technology.GSM))
            {
                grdTxControlProperties.RowDefinitions[10].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[10].Height = new GridLength(0);
            }

            // Row 8 (TxWaveform) is kept for LTE and GSM.
            if (!Technology.Equals(Constants.Technology.LTE) && !Technology.Equals(Constants.Technology.GSM))
            {
                grdTxControlProperties.RowDefinitions[8].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[8].Height = new GridLength(0);
            }

            // Row 15 (ContiguousSlotNum) is kept only for TD_SCDMA.
            if (!Technology.Equals(Constants.Technology.TD_SCDMA))
            {
                grdTxControlProperties.RowDefinitions[15].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[15].Height = new GridLength(0);
            }

            // Row 11 (TxModulation) is kept for TD_SCDMA and LTE.
            if (!Technology.Equals(Constants.Technology.TD_SCDMA) && !Technology.Equals(Constants.Technology.LTE))
            {
                grdTxControlProperties.RowDefinitions[11].SharedSizeGroup = "HideTxCon";
                grdTxControlProperties.RowDefinitions[11].Height = new GridLength(0);
            }

            // Create one set of Tx Control Properties for the user by default
            AddTxControlProperties();

            // In this mode column 2 follows column 1. Its carrier and RFM device controls are
            // disabled, and the two handlers below copy the first column's values into it.
            if (SubTechnology == 1)
            {
                AddTxControlProperties();

                UIElement uiElement;
                ComboBox comboBox;
                TextBox textBox;

                // Grid row 2 is the carrier combo box and row 3 the RFM device box; column 2 is
                // the second carrier.
                uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 2, 2);
                comboBox = (ComboBox)uiElement;
                comboBox.IsEnabled = false;

                uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 3, 2);
                textBox = (TextBox)uiElement;
                textBox.IsEnabled = false;

                // Only the first column's controls get the mirroring handlers; edits there drive
                // column 2.
                uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 3, 1);
                textBox = (TextBox)uiElement;
                textBox.TextChanged += RFMDevice_TextChanged;

                uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 2, 1);
                comboBox = (ComboBox)uiElement;
                comboBox.SelectionChanged += Carrier_SelectionChanged;

                // The power scaling button writes to carriers 0 and 1, so it is shown only in the
                // mode that guarantees two columns.
                btnPowerScaling.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Copies the carrier chosen in column 1 into the disabled carrier combo box of column 2 by
        /// value.
        /// </summary>
        private void Carrier_SelectionChanged(System.Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UIElement uiElement;
            ComboBox comboBox1;
            ComboBox comboBox2;
            uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 2, 2);
            comboBox1 = (ComboBox)uiElement;
            uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 2, 1);
            comboBox2 = (ComboBox)uiElement;
            comboBox1.SelectedValue = comboBox2.SelectedValue;
        }

        /// <summary>
        /// Mirrors column 1's RFM device text into column 2 on every keystroke.
        /// </summary>
        private void RFMDevice_TextChanged(System.Object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UIElement uiElement;
            TextBox textBox1;
            TextBox textBox2;
            string device;
            // Returns while the second column does not exist yet, or after columns were removed,
            // so the lookups below do not index past the list.
            if (TxControlPropertiesPerCarrier.Count < 2)
                return;
            uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 3, 1);
            textBox1 = (TextBox)uiElement;
            device = textBox1.Text;
            uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 3, 2);
            textBox2 = (TextBox)uiElement;
            textBox2.Text = device;
            // Writes the model as well, so carrier 1's RfmDevice matches the text shown in the
            // disabled box.
            TxControlPropertiesPerCarrier[1].RfmDevice = device;
        }

        /// <summary>
        /// Builds a panel collection from the current carriers. Each carrier's MultiSlotProperties
        /// is first rebuilt so the debug byte array builder sees up-to-date slot entries, then two
        /// extra keys per carrier are appended for values the restore needs.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int propertyLength = 0;
            PanelCollection panCol = new PanelCollection();
            // Reassigned for each carrier: 1 for every technology but TD_SCDMA, otherwise the
            // carrier's ContiguousSlotNum.
            short numContiguousSlots = 0; ;

            for (int i = 0; i < TxControlPropertiesPerCarrier.Count; i++)
            {
                if (!Technology.Equals(Constants.Technology.TD_SCDMA))
                {
                    numContiguousSlots = 1;
                }
                else
                {
                    // Convert.ToInt16 gives 0 for a null string, which yields no slot entries;
                    // text that is not a number throws FormatException out of this method.
                    numContiguousSlots = Convert.ToInt16(TxControlPropertiesPerCarrier[i].ContiguousSlotNum);
                }

                string TxModulation = TxControlPropertiesPerCarrier[i].TxModulation.ValueSelected;
                string txPower = TxControlPropertiesPerCarrier[i].TxPower;
                string txAction = TxControlPropertiesPerCarrier[i].TxAction.ValueSelected;

                // Replaces any slot list left from an earlier save or send, so entries never
                // accumulate.
                TxControlPropertiesPerCarrier[i].MultiSlotProperties = new List<MultiSlotProperties>();

                for (int j = 0; j < numContiguousSlots; j++)
                {
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties.Add(new MultiSlotProperties());

                    if (Technology.Equals(Constants.Technology.TD_SCDMA))
                    {
                        // Slots are numbered from 1. A ContiguousSlotNum of "3" gives three
                        // entries with GsmTxSlotNum "1", "2" and "3", each carrying the carrier's
                        // modulation, power and action.
                        TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].GsmTxSlotNum = (j + 1).ToString();
                    }
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxModulation = new QComboBoxViewModel();
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxModulation.ValueSelected = TxModulation;
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxPower = txPower;
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxAction = new QComboBoxViewModel();
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxAction.ValueSelected = txAction;
                }
            }

            // Filled by the builder below with one list of property/value pairs per panel.
            List<List<PropertySet>> PropsToDownload = new List<List<PropertySet>>();

            // propertyLength is passed by reference for the builder to fill; this method does not
            // read it afterwards.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<TxControlProperties>(PropsToDownload, this.TxControlPropertiesPerCarrier, ref propertyLength);

            for (int count = 0; count < PropsToDownload.Count; count++)
            {
                List<PropertySet> currPropSet = PropsToDownload[count];
                // Panels are named by their position in PropsToDownload, starting at TX_CONTROL_0,
                // which is the same pattern LoadPanelState reads.
                panel singlePanel = new panel(PANEL_NAME + count);
                for (int j = 0; j < currPropSet.Count; j++)
                {
                    singlePanel.Add_UIData(currPropSet[j].PropType.ToString(), currPropSet[j].PropValue.ToString());
                }
                panCol.Add_Panel(singlePanel);
            }

            // Assumes panel i belongs to carrier i, and reads grid column i + 1 for that carrier.
            for (int i = 0; i < TxControlPropertiesPerCarrier.Count; i++)
            {
                if (panCol.Panel[i].UIData != null)
                {
                    // Key "16" stores the continuous mode combo box of grid row 12, which has no
                    // model property and must be read from the grid. LoadPanelState applies it
                    // before keys 12 and 13.
                    panCol.Panel[i].Add_UIData("16", ((ComboBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 12, i + 1)).SelectedValue.ToString());
                    // Key "14" is restored into ContiguousSlotNum. The value written is this
                    // carrier's slot count, computed as above.
                    panCol.Panel[i].Add_UIData("14", (Technology.Equals(Constants.Technology.TD_SCDMA) ? Convert.ToInt16(TxControlPropertiesPerCarrier[i].ContiguousSlotNum) : (short)1).ToString());
                }
            }

            return panCol;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Remove all properties
            while (grdTxControlProperties.ColumnDefinitions.Count > 1)
            {
                // Clears every carrier column, so the result holds only the loaded panels.
                RemoveTxControlProperties();
            }

            // Looks up panels TX_CONTROL_0 to TX_CONTROL_9. A missing panel adds no column, and at
            // most ten carriers are restored.
            for (int column = 0; column < 10; column++)
            {
                // The name must match the pattern written by SavePanelState.
                panel loadedPanel = pc.GetPanel(PANEL_NAME + column.ToString());

                if (loadedPanel != null)
                {
                    // Add one column for each loadedPanel
                    AddTxControlProperties();

                    // Key 16 is applied first, so keys 12 and 13 are applied after it.
                    for (int index = 0; index <= NUM_TX_CONTROL_PROPERTIES; index++)
                    {
                        // Index 0 maps to key 16, and indexes 1 to 16 map to keys 0 to 15. Key k
                        // defaults to grid row k + 1: index 1 gives key 0 in grid row 1 (the
                        // carrier checkbox), and index 5 gives key 4 in grid row 5 (TxPower).
                        int row = (index == 0) ? NUM_TX_CONTROL_PROPERTIES : index - 1;
                        UIElement uiElement;
                        uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row + 1, column + 1);

                        // An empty value skips the key, so its control keeps the default that
                        // AddTxControlProperties gave it.
                        if (loadedPanel.GetValue(row.ToString()).Length > 0)
                        {
                            // Key 0 is the carrier selection: "1" checks it, and any other
                            // non-empty text clears it. The model is set directly as well as the
                            // checkbox.
                            if (row == 0)
                            {
                                CheckBox checkBox = (CheckBox)uiElement;

                                if (loadedPanel.GetValue(row.ToString()) == "1")
                                {
                                    checkBox.IsChecked = true;
                                    TxControlPropertiesPerCarrier[column].SelectCarrier = true;
                                    
                                }
                                else
                                {
                                    checkBox.IsChecked = false;
                                    TxControlPropertiesPerCarrier[column].SelectCarrier = false;
                                }
                            }
                            else if (row == 1 || row == 3 || row == 8 || row == 11 || row == NUM_TX_CONTROL_PROPERTIES)
                            {
                                // For keys 1, 3, 8, 11 and 16 the stored text is a number used as
                                // the combo box's SelectedIndex. For keys 1, 3, 8 and 11 it is
                                // also written into the matching view model's ItemSelected.
                                string selectedIndex = loadedPanel.GetValue(row.ToString());
                                switch (row)
                                {
                                    case 1:
                                        TxControlPropertiesPerCarrier[column].TxCarrier.ItemSelected = selectedIndex;
                                        break;
                                    case 3:
                                        TxControlPropertiesPerCarrier[column].TxAction.ItemSelected = selectedIndex;
                                        break;
                                    case 8:
                                        // Key 8's combo box (TxWaveform) sits in grid row 8, not
                                        // in the default row 9, so it is fetched again.
                                        uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column + 1);
                                        TxControlPropertiesPerCarrier[column].TxWaveform.ItemSelected = selectedIndex;
                                        break;
                                    case 11:
                                        // Key 11's combo box (TxModulation) sits in grid row 11,
                                        // not in the default row 12.
                                        uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column + 1);
                                        TxControlPropertiesPerCarrier[column].TxModulation.ItemSelected = selectedIndex;
                                        break;
                                    case NUM_TX_CONTROL_PROPERTIES:
                                        // Key 16 belongs to the continuous mode combo box in grid
                                        // row 12. Setting its index raises mode_selectionChanged,
                                        // which resets the TxOnDuration and ULBurstPattern boxes
                                        // before keys 12 and 13 are applied.
                                        uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, 12, column + 1);
                                        break;
                                }

                                ComboBox combobox = (ComboBox)uiElement;
                                // Convert.ToInt32 throws FormatException for text that is not a
                                // number.
                                SetComboBoxValue(combobox, Convert.ToInt32(selectedIndex));
                            }
                            else
                            {
                                string textBoxValue = loadedPanel.GetValue(row.ToString());
                                if (row == 2)
                                {
                                    // Keys 2, 4 and 5 keep their default grid rows 3, 5 and 6 (RFM
                                    // device, TxPower, LteStartRb).
                                    TxControlPropertiesPerCarrier[column].RfmDevice = textBoxValue;
                                }
                                else if (row == 4)
                                {
                                    TxControlPropertiesPerCarrier[column].TxPower = textBoxValue;
                                }
                                else if (row == 5)
                                {
                                    TxControlPropertiesPerCarrier[column].LteStartRb = textBoxValue;
                                }
                                else if (row == 7)
                                {
                                    // Key 7 (LteNumRb) is shown in grid row 7, so the default row
                                    // 8 is replaced. Keys 9 and 10 likewise use grid rows 9 and
                                    // 10.
                                    uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column + 1);
                                    TxControlPropertiesPerCarrier[column].LteNumRb = textBoxValue;
                                }
                                else if (row == 9)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column + 1);
                                    TxControlPropertiesPerCarrier[column].LteNetSigValue = textBoxValue;
                                }
                                else if (row == 10)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column + 1);
                                    TxControlPropertiesPerCarrier[column].GsmTxSlotNum = textBoxValue;
                                }
                                else if (row == 12)
                                {
                                    // Keys 12, 13 and 14 use their default grid rows 13, 14 and 15
                                    // (TxOnDuration, ULBurstPattern, ContiguousSlotNum).
                                    TxControlPropertiesPerCarrier[column].TxOnDuration = textBoxValue;
                                }
                                else if (row == 13)
                                {
                                    TxControlPropertiesPerCarrier[column].ULBurstPattern = textBoxValue;
                                }
                                else if (row == 14)
                                {
                                    TxControlPropertiesPerCarrier[column].ContiguousSlotNum = textBoxValue;
                                }
                                else
                                {
                                    // Keys 6 and 15 reach here and are skipped without touching
                                    // the grid or the model.
                                    continue;
                                }

                                // The text is set on the box as well as in the model, so both show
                                // the loaded value whatever the binding's update direction.
                                TextBox textBox = (TextBox)uiElement;
                                textBox.Text = textBoxValue;
                            }
                        }
                    }
                }
            }

            return true;
        }

        // Delegate used to update controls from other threads.
        delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Sets a combo box's selected index from any thread. On a non-UI thread the call is queued
        /// to this control's dispatcher and returns before the index changes.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            if (cb.Dispatcher.CheckAccess() == true)
            {
                cb.SelectedIndex = value;
            }
            else
            {
                // The delegate points back at this method, so the queued call runs on the UI
                // thread and takes the first branch.
                SetComboBoxValueCB d = SetComboBoxValue;
                base.Dispatcher.BeginInvoke(d, new object[] { cb, value });
            }
        }

        /// <summary>
        /// This should be the function all functions call to "Log" messages
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Packs the arguments in the order the target delegate must accept: control area,
            // message type, then data.
            object[] o = new object[3];
            o[0] = controlArea;
            o[1] = messageType;
            o[2] = suppliedData;

            // DynamicInvoke throws if the delegate's parameters do not match these three
            // arguments.
            if (LogMessageDelegate != null)
                LogMessageDelegate.DynamicInvoke(o);
        }

        /// <summary>
        /// Creates the empty collections and request and reply objects; it must run once before any
        /// column is added.
        /// </summary>
        private void InitializeTxControlData()
        {
            this.TxControlPropertiesPerCarrier = new List<TxControlProperties>();
            this.TxControlPropertySets = new List<PropertySet>();
            this.TxControlIn = new TxControlIn();
            // "---" is shown in both error text blocks until a reply overwrites the codes.
            this.TxControlOut = new TxControlOut() { ErrorCode = "---", ErrorCodeSpecific = "---" };
            tblTxControlErrorCode.DataContext = this.TxControlOut;
            tblTxControlErrorCodeSpecific.DataContext = this.TxControlOut;
            MultiSlotPropertiesPerCarrier = new List<MultiSlotProperties>();
            // One helper instance is kept, so each dialog opening shows the state of the previous
            // one.
            m_powerScalingHelper = new PowerScalingHelper.PowerScalingHelper();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="qComboBoxViewModel"></param>
        private void SetTechnologySpecificTxWaveform(QComboBoxViewModel qComboBoxViewModel)
        {
            // Fills the waveform list for the current technology: GSM gets the GSM list, LTE with
            // SubTechnology 1 gets the CV2X list, and every other case gets the LTE list. A null
            // view model is ignored.
            if (qComboBoxViewModel != null)
            {
                switch (Technology)
                {
                    case Constants.Technology.GSM:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.GsmTxWaveform>();
                        break;
                    case Constants.Technology.LTE:
                        if (SubTechnology == 1)
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.CV2XTxWaveform>();
                        else
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.LteTxWaveform>();
                        break;
                    default:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.LteTxWaveform>();
                        break;
                }
            }
        }

        /// <summary>
        /// Appends one carrier column with one control in each of rows 0 to 16, each bound to a new
        /// TxControlProperties. That object is then added to the end of the list, so the new column
        /// number minus one is its list index.
        /// </summary>
        private void AddTxControlProperties()
        {
            TxControlProperties txControlProperties = new TxControlProperties();

            ColumnDefinition columnDef = new ColumnDefinition();
            // Auto width sizes each carrier column to its widest control.
            columnDef.Width = GridLength.Auto;

            grdTxControlProperties.ColumnDefinitions.Add(columnDef);
            // The new column's index; column 0 is never a carrier, so the first carrier lands in
            // column 1.
            int column = grdTxControlProperties.ColumnDefinitions.Count - 1;

            // Add Group for current column
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group", 0), grdTxControlProperties, 0, column);

            for (int row = 1; row <= NUM_TX_CONTROL_PROPERTIES; row++)
            {
                switch (row)
                {
                    // Set up Carrier CheckBox for current column
                    case 1:
                        Binding selectCarrierBinding = new Binding("SelectCarrier");
                        // Bindings use the new object as their explicit source, so each column
                        // edits only its own carrier.
                        selectCarrierBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(0, true, selectCarrierBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up Carrier ComboBox for current column
                    case 2:
                        // Combo box view models are stored on the carrier object, which is how
                        // sends and saves read the selected values.
                        txControlProperties.TxCarrier = new QComboBoxViewModel();
                        txControlProperties.TxCarrier.SetComboBoxDataContext<Constants.Carriers>();

                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(txControlProperties.TxCarrier), grdTxControlProperties, row, column);
                        break;
                    // Set up RFM Device for current column
                    case RFM_DEVICE_ROW:
                        Binding rfmDeviceBinding = new Binding("RfmDevice");
                        rfmDeviceBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, rfmDeviceBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up TxAction for current column
                    case 4:
                        txControlProperties.TxAction = new QComboBoxViewModel();
                        txControlProperties.TxAction.SetComboBoxDataContext<Constants.TxAction>();

                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(txControlProperties.TxAction), grdTxControlProperties, row, column);
                        break;
                    // Set up TxPower for current column
                    case 5:
                        Binding txPowerBinding = new Binding("TxPower");
                        txPowerBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, txPowerBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up LTE Tx Start Resource Block for current column
                    case 6:
                        Binding lteStartRbBinding = new Binding("LteStartRb");
                        lteStartRbBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, lteStartRbBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up LTE Tx Number of Resource Block for current column
                    case 7:
                        Binding lteNumRbBinding = new Binding("LteNumRb");
                        lteNumRbBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, lteNumRbBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up TxWaveform for current column
                    case 8:
                        txControlProperties.TxWaveform = new QComboBoxViewModel();
                        // The waveform list depends on Technology at the time the column is built.
                        SetTechnologySpecificTxWaveform(txControlProperties.TxWaveform);
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(txControlProperties.TxWaveform), grdTxControlProperties, row, column);
                        break;
                    // Set up LteNetSigValue for current column
                    case 9:
                        Binding lteNetSigValueBinding = new Binding("LteNetSigValue");
                        lteNetSigValueBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, lteNetSigValueBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up GsmTxSlotNum for current column
                    case 10:
                        Binding gsmTxSlotNumBinding = new Binding("GsmTxSlotNum");
                        gsmTxSlotNumBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, gsmTxSlotNumBinding), grdTxControlProperties, row, column);
                        break;
                    // Set up TxModulation for current column
                    case 11:
                        txControlProperties.TxModulation = new QComboBoxViewModel();
                        txControlProperties.TxModulation.SetComboBoxDataContext<Constants.TxModulation>();

                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(txControlProperties.TxModulation), grdTxControlProperties, row, column);
                        break;
                    // Set up Continuous mode for current column
                    case 12:
                        // This view model is not stored on the carrier object. The selection lives
                        // only in the combo box, which is why saving reads it back from grid row
                        // 12.
                        QComboBoxViewModel continuousModeCBVM = new QComboBoxViewModel();
                        continuousModeCBVM.SetComboBoxDataContext<Constants.ContinuousMode>();
                        // The index is set before the handler is attached, so the initial
                        // selection does not run mode_selectionChanged and rows 13 and 14 start
                        // read-only and dimmed.
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(continuousModeCBVM), grdTxControlProperties, row, column);
                        ((ComboBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column)).SelectedIndex = 1; // SelectedIndex=0 to enable, 1 to disable
                        ((ComboBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, row, column)).SelectionChanged += mode_selectionChanged;
                        break;
                    // Set up TX_ON_DURATION for current column
                    case 13:
                        Binding txOnDurationBinding = new Binding("TxOnDuration");
                        txOnDurationBinding.Source = txControlProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, txOnDurationBinding), grdTxControlProperties, row, column);
                        ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).Opacity = 0.5;
                        ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).IsReadOnly = true;
                        break;
                    // Set up UL_BURST_PATTERN for current column
                    case 14:
                        Binding ulBurstPatternBinding = new Binding("ULBurstPattern");
                        ulBurstPatternBinding.Source = txControlProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, ulBurstPatternBinding), grdTxControlProperties, row, column);
                        ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).Opacity = 0.5;
                        ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).IsReadOnly = true;
                        break;
                    // Set up ContiguousSlotNum for current column
                    case NUM_TX_CONTROL_PROPERTIES - 1:
                        Binding contiguousSlotNumBinding = new Binding("ContiguousSlotNum");
                        contiguousSlotNumBinding.Source = txControlProperties;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, contiguousSlotNumBinding), grdTxControlProperties, row, column);
                        break;
                    case NUM_TX_CONTROL_PROPERTIES:
                        // The blank item has value -1 and comes first, ahead of the four power
                        // classes with values 0 to 3.
                        txControlProperties.OverrideUEPowerClass = new QComboBoxViewModel();
                        txControlProperties.OverrideUEPowerClass.AddItem(-1, "   ");
                        txControlProperties.OverrideUEPowerClass.AddItem(0, "Power Class1");
                        txControlProperties.OverrideUEPowerClass.AddItem(1, "Power Class2");
                        txControlProperties.OverrideUEPowerClass.AddItem(2, "Power Class3");
                        txControlProperties.OverrideUEPowerClass.AddItem(3, "Power Class4");
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(txControlProperties.OverrideUEPowerClass), grdTxControlProperties, row, column);
                        break;
                }
            }

            // Add Tx Control Properties for this column
            TxControlPropertiesPerCarrier.Add(txControlProperties);

            try
            {
                // Toggle Add/Remove Button
                RFTestUtilities.ToggleAddRemoveButton(grdTxControlProperties, btnAddTxControlProperties, btnRemoveTxControlProperties, 11, 2);
            }
            catch (Exception)
            {
                // A failed button toggle is only logged; the column and its list entry have
                // already been added.
                InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Enables or disables the TxOnDuration and ULBurstPattern boxes of the column whose mode
        /// changed. The column comes from the combo box's grid position, and list entry column - 1
        /// is updated to match.
        /// </summary>
        private void mode_selectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox combobox = ((ComboBox)sender);
            int column = Grid.GetColumn((ComboBox)sender);
            // A value of "0" enables the two boxes and fills both the model and the box with
            // defaults: "10" for the duration and "0x3FF" for the pattern.
            if (combobox.SelectedValue.Equals("0")) // Enable
            {
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).Opacity = 1;
                TxControlPropertiesPerCarrier[column - 1].TxOnDuration = "10"; // Set to default for a fixed output stage device
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).IsReadOnly = false;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).Text = "10"; // Set to default for a fixed output stage device

                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).Opacity = 1;
                TxControlPropertiesPerCarrier[column - 1].ULBurstPattern = "0x3FF"; // Set to default for a fixed output stage device
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).IsReadOnly = false;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).Text = "0x3FF"; // Set to default for a fixed output stage device
            }
            else
            {
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).Opacity = 0.5;
                // Disabling clears both values to null in the model and the box, so any earlier
                // entry is lost.
                TxControlPropertiesPerCarrier[column - 1].TxOnDuration = null;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).Text = null;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 13, column)).IsReadOnly = true;

                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).Opacity = 0.5;
                TxControlPropertiesPerCarrier[column - 1].ULBurstPattern = null;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).Text = null;
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 14, column)).IsReadOnly = true;
            }
        }

        /// <summary>
        /// Removes the last column and the last list entry together, so their pairing holds.
        /// </summary>
        private void RemoveTxControlProperties()
        {
            // Remove last added column
            ControlFactory.RemoveColumnsInGrid(grdTxControlProperties, grdTxControlProperties.ColumnDefinitions.Count - 1, grdTxControlProperties.ColumnDefinitions.Count - 1);

            // Delete Tx Control Properties for this column
            TxControlPropertiesPerCarrier.RemoveAt(TxControlPropertiesPerCarrier.Count - 1);

            try
            {
                // Toggle Add/Remove Button
                RFTestUtilities.ToggleAddRemoveButton(grdTxControlProperties, btnAddTxControlProperties, btnRemoveTxControlProperties, 11, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Builds the request from all carriers and calls the target once. Success and failure are
        /// reported only through the log delegate; exceptions are caught and logged here.
        /// </summary>
        private void SetUpTxControl()
        {
            byte status = 0;
            int numProperties = 0;
            string TxModulation = string.Empty;
            string txPower = string.Empty;
            string txAction = string.Empty;

            try
            {
                // Set up common input properties
                this.TxControlIn.Subscription = Convert.ToUInt32(Subscription);
                // Technology is sent as the numeric value of its enum member.
                this.TxControlIn.Technology = Convert.ToUInt32(Technology);
                // Cleared before each send so GSM entry i belongs to carrier i.
                MultiSlotPropertiesPerCarrier.Clear();

                for (int i = 0; i < TxControlPropertiesPerCarrier.Count; i++)
                {
                    int numContiguousSlots = 0;

                    // The carrier's SubTechnology is "1" in mode 1 and null otherwise.
                    if (SubTechnology == 1)
                    {
                        TxControlPropertiesPerCarrier[i].SubTechnology = "1";
                    }
                    else
                    {
                        TxControlPropertiesPerCarrier[i].SubTechnology = null;
                    }

                    if (!Technology.Equals(Constants.Technology.TD_SCDMA))
                    {
                        numContiguousSlots = 1;
                    }
                    else
                    {
                        // A null slot count gives 0 slots; text that is not a number throws and is
                        // caught below as a general failure.
                        numContiguousSlots = Convert.ToInt16(TxControlPropertiesPerCarrier[i].ContiguousSlotNum);
                    }

                    // A fresh list each send. For technologies other than TD_SCDMA it stays empty.
                    TxControlPropertiesPerCarrier[i].MultiSlotProperties = new List<MultiSlotProperties>();

                    TxModulation = TxControlPropertiesPerCarrier[i].TxModulation.ValueSelected;
                    string txWaveform = TxControlPropertiesPerCarrier[i].TxWaveform.ValueSelected;
                    txPower = TxControlPropertiesPerCarrier[i].TxPower;
                    txAction = TxControlPropertiesPerCarrier[i].TxAction.ValueSelected;
                    string gsmTxSlotNum = TxControlPropertiesPerCarrier[i].GsmTxSlotNum;
                    string selectedCarrier = TxControlPropertiesPerCarrier[i].TxCarrier.ValueSelected;
                    string rfmDevice = TxControlPropertiesPerCarrier[i].RfmDevice;

                    // The loop runs once for technologies other than TD_SCDMA. For LTE and other
                    // technologies neither branch runs.
                    for (int j = 0; j < numContiguousSlots; j++)
                    {
                        if (Technology.Equals(Constants.Technology.TD_SCDMA))
                        {
                            // For TD_SCDMA the carrier-level action, power and modulation are
                            // nulled while each slot entry carries a copy of them. The values were
                            // saved into locals above, and they are restored after the bytes are
                            // built.
                            TxControlPropertiesPerCarrier[i].TxAction.ValueSelected = null;
                            TxControlPropertiesPerCarrier[i].TxPower = null;
                            TxControlPropertiesPerCarrier[i].TxModulation.ValueSelected = null;

                            TxControlPropertiesPerCarrier[i].MultiSlotProperties.Add(new MultiSlotProperties());
                            // Slots are numbered 1 to the slot count. For example, a count of 2
                            // gives slots "1" and "2" with the same power.
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].GsmTxSlotNum = (j + 1).ToString();
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxWaveform = null;
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxModulation = new QComboBoxViewModel();
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxModulation.ValueSelected = TxModulation;
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxPower = txPower;
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxAction = new QComboBoxViewModel();
                            TxControlPropertiesPerCarrier[i].MultiSlotProperties[j].TxAction.ValueSelected = txAction;
                        }
                        else if (Technology.Equals(Constants.Technology.GSM))
                        {
                            // MultiSlotPropertiesPerCarrier is cleared before each send, so
                            // entry i belongs to carrier i.
                            MultiSlotPropertiesPerCarrier.Add(new MultiSlotProperties());
                            // Only the first GSM entry carries the carrier selection and RFM
                            // device; later entries send only slot, waveform, power and action
                            // values.
                            if (i == 0)
                            {
                                MultiSlotPropertiesPerCarrier[i].TxCarrier = new QComboBoxViewModel();
                                MultiSlotPropertiesPerCarrier[i].TxCarrier.ValueSelected = selectedCarrier;
                                MultiSlotPropertiesPerCarrier[i].RfmDevice = rfmDevice;
                            }
                            else
                            {
                                MultiSlotPropertiesPerCarrier[i].TxCarrier = null;
                                MultiSlotPropertiesPerCarrier[i].RfmDevice = null;
                            }
                            MultiSlotPropertiesPerCarrier[i].GsmTxSlotNum = gsmTxSlotNum;
                            MultiSlotPropertiesPerCarrier[i].TxWaveform = new QComboBoxViewModel();
                            // Loads the GSM waveform list before selecting the carrier's waveform
                            // value.
                            SetTechnologySpecificTxWaveform(MultiSlotPropertiesPerCarrier[i].TxWaveform);
                            MultiSlotPropertiesPerCarrier[i].TxWaveform.ValueSelected = txWaveform;
                            MultiSlotPropertiesPerCarrier[i].TxPower = txPower;
                            MultiSlotPropertiesPerCarrier[i].TxAction = new QComboBoxViewModel();
                            MultiSlotPropertiesPerCarrier[i].TxAction.ValueSelected = txAction;
                        }
                    }

                }

                // Convert Carrier List to the format that need to be passed to driver
                if (Technology.Equals(Constants.Technology.GSM))
                {
                    // GSM sends the per-carrier slot entries, not the carrier objects.
                    this.TxControlIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<MultiSlotProperties>(TxControlPropertySets, this.MultiSlotPropertiesPerCarrier, ref numProperties);
                    this.TxControlIn.NumProperties = Convert.ToUInt32(numProperties);
                }
                else
                {
                    // numProperties is filled by the builder and sent as the property count.
                    this.TxControlIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<TxControlProperties>(TxControlPropertySets, this.TxControlPropertiesPerCarrier, ref numProperties);
                    this.TxControlIn.NumProperties = Convert.ToUInt32(numProperties);

                    // Puts the cleared values back into each carrier's fields after the bytes
                    // are built, taken from that carrier's first slot.
                    if (Technology.Equals(Constants.Technology.TD_SCDMA))
                    {
                        foreach (TxControlProperties carrier in TxControlPropertiesPerCarrier)
                        {
                            // A carrier with no slots, from a slot count of 0, keeps its nulled
                            // values.
                            if (carrier.MultiSlotProperties.Count > 0)
                            {
                                carrier.TxAction.ValueSelected = carrier.MultiSlotProperties[0].TxAction.ValueSelected;
                                carrier.TxPower = carrier.MultiSlotProperties[0].TxPower;
                                carrier.TxModulation.ValueSelected = carrier.MultiSlotProperties[0].TxModulation.ValueSelected;
                            }
                        }
                    }
                }

                string sendCommand = string.Empty;
                string receiveCommand = string.Empty;

                // The button's Tag names the API to call. sendCommand and receiveCommand come back
                // filled for the log lines below.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnTxControl.Tag.ToString(), ref sendCommand, ref receiveCommand, CommandObjectParser.GetSortedListFromCommandObject(this.TxControlIn),
                             this.TxControlIn, CommandObjectParser.GetSortedListFromCommandObject(this.TxControlOut), this.TxControlOut, true, true, false);

                InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "SEND: " + sendCommand);

                // A status other than OK logs only the API name, not the received text.
                if (status == (byte)Constants.ReturnStatus.NPT_ERR_RESULT_OK)
                    InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "REC: " + receiveCommand);
                else
                    InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "Failed: " + this.btnTxControl.Tag.ToString() +"()");

            }
            catch (RFTestInputException ex)
            {
                // Input errors found while building the bytes are logged with their message.
                InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "Failed: " + this.btnTxControl.Tag.ToString() + "() : " + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, "Failed: " + this.btnTxControl.Tag.ToString() + "()");

                // Only exceptions whose Source is "QMSL_CommandCenter" have their message logged
                // as well.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, Constants.QrctMessageTypeLog, ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies the power scaling helper's results into carriers 0 and 1, writing both the model
        /// and the text boxes in rows 5 and 7.
        /// </summary>
        private void btnPowerScaling_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Blocks until the dialog closes; its values are read afterwards whether or not
                // the user changed anything.
                m_powerScalingHelper.ShowDialog();

                // Math.Round rounds halves to even, so 2.5 becomes "2" and 3.5 becomes "4".
                TxControlPropertiesPerCarrier[0].TxPower = Math.Round(m_powerScalingHelper._powerScalingHelperViewModel.SCHPower).ToString();
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 5, 1)).Text = TxControlPropertiesPerCarrier[0].TxPower;
                // With fewer than two carriers this index throws. The empty catch then swallows
                // it, leaving carrier 0's power already updated.
                TxControlPropertiesPerCarrier[1].TxPower = Math.Round(m_powerScalingHelper._powerScalingHelperViewModel.CCHPower).ToString();
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 5, 2)).Text = TxControlPropertiesPerCarrier[1].TxPower;
                // Resource-block counts are copied as they are, without rounding.
                TxControlPropertiesPerCarrier[0].LteNumRb = m_powerScalingHelper._powerScalingHelperViewModel.SCHRB.ToString();
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 7, 1)).Text = TxControlPropertiesPerCarrier[0].LteNumRb;
                TxControlPropertiesPerCarrier[1].LteNumRb = m_powerScalingHelper._powerScalingHelperViewModel.CCHRB.ToString();
                ((TextBox)ControlFactory.GetControlFromGrid(grdTxControlProperties, 7, 2)).Text = TxControlPropertiesPerCarrier[1].LteNumRb;
            }
            catch (Exception) { } // Do nothing when failed to retrieve data from power scaling helper
        }
    }
}
