/*
 * Builds and drives a WPF grid of radio-allocation requests with one column per carrier. Each row
 * holds a control bound to an RRAProperties object that sits at the same position in
 * RRAPropertiesPerCarrier, so grid column n maps to list entry n - 1. Adding or removing a column
 * keeps the grid and the list in step. Saving or loading panel state turns each carrier into a
 * panel named RRA_<index> holding row-number/value pairs. The request button packs the carriers
 * into RRAIn and sends them through the target's CallAPI; the flat type/value list returned in
 * RRAOut is then written back into the enabled carriers' output fields. Technology and
 * architecture choices rebuild the band and bandwidth lists and show, hide or disable rows, while
 * results can be dragged out as XML or sent on as notifications.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;
using Utf8StringWriter = RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo.Utf8StringWriter;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA
{
    //********************************************************************************
    /// <summary>
    /// Interaction logic for RRAUserControl.xaml
    /// </summary>
    public partial class RRAUserControl : UserControl
    {
        /// <summary>
        /// Signature used to re-post SetComboBoxValue onto the dispatcher when it is called from a
        /// thread that does not own the combo box.
        /// </summary>
        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Set by the host through LogMessageDelegate. InitiateMessageSend invokes it dynamically
        /// with (ControlArea, message type, payload) and does nothing while it is null.
        /// </summary>
        private Delegate messageSendDelegate;
        /// <summary>
        /// Prefix of the saved panel names: carrier n is stored and looked up as RRA_ followed by
        /// n, counting from 0.
        /// </summary>
        private string PANEL_NAME = "RRA_";

        /// <summary>
        /// Upper bound on carrier columns. It sizes btnClearInputs, limits the LoadPanelState scan
        /// to panels 0 through 19, and is the limit passed to the add/remove toggle when a column
        /// is added.
        /// </summary>
        private const int MAX_PROPERTY_COLUMNS = 20;
        /// <summary>
        /// Indexed by grid column number. AddRRAProperties also stores that number in each button's
        /// Tag, so ClearInputs_Click knows which column to clear.
        /// </summary>
        private Button[] btnClearInputs = new Button[MAX_PROPERTY_COLUMNS];

        /// <summary>
        /// Starts as CV2, but the grid layout changes only when UpdateArchitecture is called.
        /// </summary>
        private Constants.Enums.Architecture CurrentArchitecture = Constants.Enums.Architecture.CV2;

        #region Properties
        /// <summary>
        /// Write-only; the host supplies its logging delegate here before any message can be sent.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { this.messageSendDelegate = value; }
        }

        /// <summary>
        /// One entry per carrier column, in column order. Entry i backs grid column i + 1, and the
        /// drag, technology and parsing handlers all index it with column - 1.
        /// </summary>
        List<RRAProperties> RRAPropertiesPerCarrier { get; set; }
        /// <summary>
        /// Passed to Utilities.PrepareRFVerifyCommandByteArray in SetUpRRA together with the
        /// carrier list.
        /// </summary>
        List<PropertySet> RRAPropertySets { get; set; }

        /// <summary>
        /// Request object reused for every call; SetUpRRA overwrites its Properties and
        /// NumProperties before each send.
        /// </summary>
        RRAIn RRAIn { get; set; }
        /// <summary>
        /// Response object that CallAPI fills and that is bound to the two error-code text blocks.
        /// ParseRRAOutput reads its Properties list as type/value pairs.
        /// </summary>
        RRAOut RRAOut { get; set; }
        #endregion

        public RRAUserControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it binds the named XAML text blocks to
            // RRAOut.
            InitializeRRA();
        }

        #region Panel State
        //********************************************************************************
        public PanelCollection SavePanelState()
        {
            int numProperties = 0;
            PanelCollection pc = new PanelCollection();
            //storing as PropertyType/Value

            //build into list of lists so data is more manageable
            List<List<PropertySet>> UI_Value_lists = new List<List<PropertySet>>();
            // Produces one PropertySet list per carrier, in RRAPropertiesPerCarrier order, so each
            // list index matches the panel number used below.
            Utilities.PrepareUiValueList<RRAProperties>(UI_Value_lists, this.RRAPropertiesPerCarrier, ref numProperties);

            //store data in easier to manage structure for save panel
            for (int Carrier_num = 0; Carrier_num < UI_Value_lists.Count; Carrier_num++)
            {
                List<PropertySet> CarrierPropertySets = UI_Value_lists[Carrier_num];
                // Carrier 0 becomes panel RRA_0, carrier 1 becomes RRA_1, and so on;
                // LoadPanelState reads them back under the same names.
                panel p = new panel(PANEL_NAME + Carrier_num.ToString());

                //plug into panel object
                for (int i = 0; i < CarrierPropertySets.Count; i++)
                {
                    // The property type string becomes the entry name. LoadPanelState skips any
                    // entry whose name does not parse as an integer and uses the parsed number as
                    // the grid row to fill.
                    p.Add_UIData(CarrierPropertySets[i].PropType.ToString(), CarrierPropertySets[i].PropValue.ToString());
                }

                pc.Add_Panel(p);
            }
            //send back to QRCT for saving
            return pc;
        }

        //********************************************************************************
        /// <summary>
        /// Reconstructs QRCT UI state for RRA
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Clear existing entries in UI
            if (pc.GetPanel(PANEL_NAME + "0") != null)
            {
                // Existing columns are dropped only when the saved state contains a first carrier.
                // One column is left in place, and each pass removes the last carrier column
                // together with its list entry.
                while (grdRRAProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRRAProperties();
                }
            }

            // Holds the technology most recently read from a TECHNOLOGY entry, which BAND and
            // BANDWIDTH use to choose their enum, so the TECHNOLOGY entry has to precede them in
            // UIData. It is not reset per panel: a panel with no TECHNOLOGY entry reuses the
            // previous panel's value, or SUB6 for the first panel.
            Constants.RRA.Technology technology = Constants.RRA.Technology.SUB6;

            // Loop through all panel entries, load one carrier configuration at a time
            for (int carrierIndex = 0; carrierIndex < MAX_PROPERTY_COLUMNS; carrierIndex++)
            {
                // A missing panel number is skipped rather than treated as the end, so all numbers
                // up to MAX_PROPERTY_COLUMNS are checked.
                panel panelState = pc.GetPanel(PANEL_NAME + carrierIndex);

                if (panelState != null)
                {
                    //panel exists, make new column
                    this.AddRRAProperties();

                    // The new column is added even when the panel has no UI data, so the carrier
                    // still appears, with the defaults AddRRAProperties gave it.
                    if (panelState.UIData != null)
                    {
                        //get the datat from the object
                        int propertyType = 0;
                        UIElement ui = new UIElement();

                        //iterate through each entry in the panel state, using a for loop
                        //this we can get control array ordering instead of using anonymous method enumeration
                        for (int i = 0; i < panelState.UIData.Length; i++)
                        {
                            // The parsed integer serves as both the XamlCmdRow value and the grid
                            // row index.
                            if (!int.TryParse(panelState.UIData[i].name, out propertyType))
                                continue;

                            // The column is carrierIndex + 1 because grid column 0 holds no
                            // carrier; carrier columns start at 1.
                            ui = ControlFactory.GetControlFromGrid(grdRRAProperties, propertyType, carrierIndex + 1);

                            // Only input rows are restored. Output rows such as device or path
                            // have no case here and keep what AddRRAProperties created.
                            switch ((Constants.RRA.XamlCmdRow)propertyType) // figure out the type of field and get the value
                            {
                                case Constants.RRA.XamlCmdRow.ENABLE:
                                    SetCheckBox(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.CARRIER_IDX:
                                case Constants.RRA.XamlCmdRow.CHANNEL:
                                case Constants.RRA.XamlCmdRow.BANDWIDTH_PART:
                                    SetTextBox(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.SUBSCRIPTION:
                                    SetComboBox<Constants.RRA.SubscriptionIndex>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.TECHNOLOGY:
                                    // Once the control is loaded, selecting the technology fires
                                    // rra_Technology_Selection_Changed, which rebuilds this
                                    // column's band and bandwidth lists before the BAND and
                                    // BANDWIDTH entries are restored.
                                    SetComboBox<Constants.RRA.Technology>(ui, panelState.GetValue(propertyType.ToString()));
                                    ComboBox cbTechnology = (ComboBox)ui;
                                    // Takes the technology from the value the combo box now
                                    // reports, parsed as an integer, rather than from the saved
                                    // string.
                                    technology = (Constants.RRA.Technology) int.Parse(cbTechnology.SelectedValue.ToString());
                                    break;
                                case Constants.RRA.XamlCmdRow.BAND:
                                    // The band enum has to match the list held by the combo box,
                                    // because SetComboBox maps a value by its position in the
                                    // enum. A technology with no case here leaves the band unset.
                                    switch (technology)
                                    {
                                        case Constants.RRA.Technology.LTE:
                                            SetComboBox<Constants.Enums.LTE.Bands>(ui, panelState.GetValue(propertyType.ToString()));
                                            break;
                                        case Constants.RRA.Technology.SUB6:
                                            SetComboBox<Constants.Enums.SUB6.Bands>(ui, panelState.GetValue(propertyType.ToString()));
                                            break;
                                        case Constants.RRA.Technology.MMW:
                                            SetComboBox<Constants.Enums.MMW.Bands>(ui, panelState.GetValue(propertyType.ToString()));
                                            break;
                                    }
                                    break;
                                case Constants.RRA.XamlCmdRow.BANDWIDTH:
                                    // MMW and SUB6 share the NR5G kHz bandwidth list, while LTE
                                    // uses its own list.
                                    switch (technology)
                                    {
                                        case Constants.RRA.Technology.LTE:
                                            SetComboBox<Constants.Enums.LTE.Bandwidths>(ui, panelState.GetValue(propertyType.ToString()));
                                            break;
                                        case Constants.RRA.Technology.MMW:
                                        case Constants.RRA.Technology.SUB6:
                                            SetComboBox<Constants.NR5G.BandwidthKhz>(ui, panelState.GetValue(propertyType.ToString()));
                                            break;
                                    }
                                    break;
                                case Constants.RRA.XamlCmdRow.RX_TX_INDICATOR:
                                    SetComboBox<Constants.RRA.RxTxIndicator>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.CHAIN_IDX:
                                    SetComboBox<Constants.RRA.ChainIndex>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.RESOURCE_TYPE:
                                    SetComboBox<Constants.RRA.ResourceType>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.REASON_TYPE:
                                    SetComboBox<Constants.RRA.ReasonType>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                                case Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING:
                                    SetComboBox<Constants.SubCarrierSpacingKhz>(ui, panelState.GetValue(propertyType.ToString()));
                                    break;
                            }
                        }
                    }
                }
            }
            // Returns true whenever no exception escapes, including when no panel was found at
            // all.
            return true;
        }

        /// <summary>
        /// A null or empty value leaves the combo box as it is. Enum.Parse accepts either a member
        /// name or a numeric string; a name that is not a member throws, and the exception escapes
        /// LoadPanelState.
        /// </summary>
        private void SetComboBox<T>(UIElement ui, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                T local = (T)Enum.Parse(typeof(T), value);
                // The parsed value's position in Enum.GetValues, which is ordered by underlying
                // value, becomes the SelectedIndex, so the combo box items must be listed in that
                // same order. For an enum whose members are 0, 5 and 7, the value "7" gives index
                // 2. A number that is not a member gives -1, which clears the selection.
                int index = Array.IndexOf(Enum.GetValues(local.GetType()), local);
                SetComboBoxValue((ComboBox)ui, Convert.ToInt32(index));
            }
        }

        /// <summary>
        /// Null or empty text leaves the existing text in place rather than clearing it.
        /// </summary>
        private void SetTextBox(UIElement ui, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                TextBox tb = (TextBox)ui;
                tb.Text = text;
                tb.Focus();
            }
        }

        /// <summary>
        /// Only the exact string "1" checks the box. Null, empty or any other value unchecks it, so
        /// a missing entry clears the enable flag.
        /// </summary>
        private void SetCheckBox(UIElement ui, string value)
        {
            CheckBox cb = (CheckBox)ui;
            if (value == "1")
                cb.IsChecked = true;
            else
                cb.IsChecked = false;
        }

        /// <summary>
        /// On the UI thread the selection is set at once. From any other thread the method re-posts
        /// itself asynchronously through this control's dispatcher, so the change lands later and
        /// the caller cannot read it back immediately.
        /// </summary>
        private void SetComboBoxValue(ComboBox cb, int value)
        {
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB d = new SetComboBoxValueCB(this.SetComboBoxValue);
                this.Dispatcher.BeginInvoke(d, new object[] { cb, value });
            }
        }
        #endregion

        /// <summary>
        /// Creates the empty carrier list and fresh request and response objects. The "---"
        /// placeholders are what the error-code text blocks show until a call fills RRAOut.
        /// </summary>
        private void InitializeRRA()
        {
            RRAPropertiesPerCarrier = new List<RRAProperties>();

            RRAIn = new RRAIn();

            RRAOut = new RRAOut()
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<long>()
            };

            tblRRAErrorCode.DataContext = RRAOut;
            tblRRAErrorCodeSpecific.DataContext = RRAOut;
        }

        /// <summary>
        /// DynamicInvoke passes the three values by position, so the host delegate has to accept a
        /// ControlArea, a string and an object in that order, or the call throws.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;

            if (this.messageSendDelegate != null)
            {
                this.messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void add_RRA_Properties(object sender, RoutedEventArgs e)
        {
            AddRRAProperties();
        }

        /// <summary>
        /// Builds one carrier column: a new RRAProperties object, a grid column with a title cell,
        /// and one control per row, each bound to that object or to a QComboBoxViewModel stored on
        /// it. The object is appended to RRAPropertiesPerCarrier only after its controls exist, so
        /// list entry n - 1 matches grid column n.
        /// </summary>
        public void AddRRAProperties()
        {
            RRAProperties rraProperties = new RRAProperties();
            rraProperties.Init();

            // Create a new column in the grid wit auto width
            grdRRAProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            // Get index of added column
            int columnIndex = grdRRAProperties.ColumnDefinitions.Count - 1;

            // Add in title column
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark), grdRRAProperties, 0, columnIndex);

            // Iterate through each row in a loop starting at 1, since row 0 is column title
            for (int rowIndex = 1; rowIndex <= 25; rowIndex++)
            {

                // Row numbers 1 to 25 are cast to XamlCmdRow. A row number with no matching case
                // gets no control in this column.
                switch ((Constants.RRA.XamlCmdRow)rowIndex)
                {
                    case Constants.RRA.XamlCmdRow.ENABLE:
                        Binding binding0 = new Binding("SelectCarrier");
                        binding0.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, true, binding0), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.IN_HDR: // Clear Inputs for group
                        // The button Tag records the grid column, and ClearInputs_Click reads it
                        // to find which column to clear.
                        btnClearInputs[columnIndex] = Utilities.GetQImageButton("pack://application:,,,/ModuleCellular;component/Resources/clear_fff_32.png");
                        btnClearInputs[columnIndex].Tag = columnIndex;
                        btnClearInputs[columnIndex].Click += ClearInputs_Click;
                        ControlFactory.AddControlInGrid(btnClearInputs[columnIndex], grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.SUBSCRIPTION:
                        rraProperties.SubscriptionIndex = new QComboBoxViewModel();
                        rraProperties.SubscriptionIndex.SetComboBoxDataContext<Constants.RRA.SubscriptionIndex>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.SubscriptionIndex), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.TECHNOLOGY:
                        rraProperties.Technology = new QComboBoxViewModel();
                        rraProperties.Technology.SetComboBoxDataContext<Constants.RRA.Technology>();
                        ComboBox cbTech = ControlFactory.GetQComboBox(rraProperties.Technology);
                        // Only the technology combo box gets a change handler; that handler
                        // rebuilds this column's band and bandwidth lists and sets its row states.
                        cbTech.SelectionChanged += new SelectionChangedEventHandler(rra_Technology_Selection_Changed);
                        ControlFactory.AddControlInGrid(
                            cbTech, grdRRAProperties, rowIndex, columnIndex);

                        continue;
                    case Constants.RRA.XamlCmdRow.BAND:
                        rraProperties.Band = new QComboBoxViewModel();
                        // A new column starts with the SUB6 band list and the NR5G bandwidth list,
                        // matching the SUB6 default that LoadPanelState assumes before it reads a
                        // TECHNOLOGY entry.
                        rraProperties.Band.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.Band), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.CHANNEL:
                        Binding binding1 = new Binding("Channel");
                        binding1.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBox(string.Empty, binding1, 0, ControlFactory.ControlSize.Regular), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.BANDWIDTH:
                        rraProperties.Bandwidth = new QComboBoxViewModel();
                        rraProperties.Bandwidth.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.Bandwidth), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.BANDWIDTH_PART:
                        Binding binding2 = new Binding("BandwidthPart");
                        binding2.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBox(string.Empty, binding2, 0, ControlFactory.ControlSize.Regular), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.RX_TX_INDICATOR:
                        rraProperties.RxTxIndicator = new QComboBoxViewModel();
                        rraProperties.RxTxIndicator.SetComboBoxDataContext<Constants.RRA.RxTxIndicator>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.RxTxIndicator), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.CHAIN_IDX:
                        rraProperties.ChainIndex = new QComboBoxViewModel();
                        rraProperties.ChainIndex.SetComboBoxDataContext<Constants.RRA.ChainIndex>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.ChainIndex), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.CARRIER_IDX:
                        Binding binding3 = new Binding("CarrierIndex");
                        binding3.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBox(string.Empty, binding3, 0, ControlFactory.ControlSize.Regular), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.RESOURCE_TYPE:
                        rraProperties.ResourceType = new QComboBoxViewModel();
                        rraProperties.ResourceType.SetComboBoxDataContext<Constants.RRA.ResourceType>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.ResourceType), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.REASON_TYPE:
                        rraProperties.ReasonType = new QComboBoxViewModel();
                        rraProperties.ReasonType.SetComboBoxDataContext<Constants.RRA.ReasonType>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.ReasonType), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING:
                        rraProperties.SubCarrierSpacing = new QComboBoxViewModel();
                        rraProperties.SubCarrierSpacing.SetComboBoxDataContext<Constants.SubCarrierSpacingKhz>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(rraProperties.SubCarrierSpacing), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.RFM_DEVICE:
                        Binding binding4 = new Binding("RfmDevice");
                        binding4.Source = rraProperties;
                        // The RFM device cell is the drag source: txtBlock_MouseMove serializes
                        // this column's carrier when the left button is held down over it.
                        TextBlock txtBlockDevice = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding4);
                        txtBlockDevice.ToolTip = "Drag me to RADIO CONFIGURE to copy the path";
                        txtBlockDevice.MouseMove += new MouseEventHandler(txtBlock_MouseMove);
                        ControlFactory.AddControlInGrid(
                            txtBlockDevice, grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    // This row and the rows that follow are output-only text blocks.
                    // ParseRRAOutput fills them through the bound properties after a successful
                    // call.
                    case Constants.RRA.XamlCmdRow.SIGNAL_PATH:
                        Binding binding5 = new Binding("SignalPath");
                        binding5.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding5), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.ANTENNA_PATH:
                        Binding binding6 = new Binding("AntennaPath");
                        binding6.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding6), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.ANTENNA_NUM:
                        Binding binding7 = new Binding("AntennaNumber");
                        binding7.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding7), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.PLL_ID:
                        Binding binding8 = new Binding("PLLID");
                        binding8.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding8), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                    case Constants.RRA.XamlCmdRow.NB_ID:
                        Binding binding9 = new Binding("NBID");
                        binding9.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding9), grdRRAProperties, rowIndex, columnIndex);

                        continue;
                    case Constants.RRA.XamlCmdRow.LANE_ID:
                        Binding binding10 = new Binding("LaneID");
                        binding10.Source = rraProperties;
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, binding10), grdRRAProperties, rowIndex, columnIndex);
                        continue;
                }
            }

            // Save new struct
            RRAPropertiesPerCarrier.Add(rraProperties);

            // Toggle button enables
            try
            {
                // Re-evaluates the add and remove buttons against the column count, with
                // MAX_PROPERTY_COLUMNS as the limit. A failure is only logged, and the new column
                // stays.
                Utilities.ToggleAddRemoveButton(this.grdRRAProperties, this.btnAddRRAProperties,
                                        this.btnRemoveRRAProperties, MAX_PROPERTY_COLUMNS, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_MESSAGE, "Failed to toggle -+ button");
            }

        }

        /// <summary>
        /// Starts a copy drag from an RFM device cell when the left button is down during a mouse
        /// move. The cell's grid column selects the carrier, where column n is list entry n - 1.
        /// Every carrier whose CarrierIndex matches that carrier's is serialized as a
        /// List&lt;RRAProperties&gt; to XML and offered as plain string data.
        /// </summary>
        private void txtBlock_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataObject data = new DataObject();
                TextBlock textBlock = (TextBlock)sender;
                int row = (int)textBlock.GetValue(Grid.RowProperty);
                int column = (int)textBlock.GetValue(Grid.ColumnProperty);

                // Create XML nodes
                XmlSerializer xs = new XmlSerializer(typeof(List<RRAProperties>));
                StringWriter xsw = new Utf8StringWriter();

                // Serialize only the selected row
                string CarrierIndex = RRAPropertiesPerCarrier[column - 1].CarrierIndex;
                // CarrierIndex is compared as text, so every column with the same string is
                // included, not only the dragged one.
                xs.Serialize(xsw, RRAPropertiesPerCarrier.Where(rra => rra.CarrierIndex == CarrierIndex).ToList());

                data.SetData(System.Windows.DataFormats.StringFormat, xsw.ToString());
                DependencyObject dragSource = (DependencyObject)sender;
                // DoDragDrop blocks until the drop completes or is cancelled.
                DragDrop.DoDragDrop(dragSource, data, DragDropEffects.Copy);
            }
        }
        /// <summary>
        /// Clears the inputs of the column stored in the button's Tag. The enable check box, the
        /// sub-carrier spacing combo box and the output rows are left untouched.
        /// </summary>
        private void ClearInputs_Click(object sender, RoutedEventArgs e)
        {
            Button btnclicked = (Button)sender;
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.SUBSCRIPTION, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.TECHNOLOGY, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BAND, (int)btnclicked.Tag);
            ControlUtils.ClearTextBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.CHANNEL, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BANDWIDTH, (int)btnclicked.Tag);
            ControlUtils.ClearTextBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BANDWIDTH_PART, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.RX_TX_INDICATOR, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.CHAIN_IDX, (int)btnclicked.Tag);
            ControlUtils.ClearTextBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.CARRIER_IDX, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.RESOURCE_TYPE, (int)btnclicked.Tag);
            ControlUtils.ClearComboBox(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.REASON_TYPE, (int)btnclicked.Tag);
        }

        private void remove_RRA_Properties(object sender, RoutedEventArgs e)
        {
            RemoveRRAProperties();
        }

        /// <summary>
        /// Removes the last grid column and the last list entry together, so column n still maps to
        /// list entry n - 1.
        /// </summary>
        private void RemoveRRAProperties()
        {
            // Remove last column, which is the last on the grid
            ControlFactory.RemoveColumnsInGrid(grdRRAProperties, (grdRRAProperties.ColumnDefinitions.Count - 1), (grdRRAProperties.ColumnDefinitions.Count - 1));

            // Remove last struct
            RRAPropertiesPerCarrier.RemoveAt(RRAPropertiesPerCarrier.Count - 1);

            // Toggle button enables
            try
            {
                // Toggle failures are only logged, because the column has already been removed by
                // this point.
                Utilities.ToggleAddRemoveButton(this.grdRRAProperties, this.btnAddRRAProperties, this.btnRemoveRRAProperties,
                                                10000, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_MESSAGE, "Failed to toggle -+ button");
            }

        }

        private void recommended_Radio_Allocation_Click(object sender, RoutedEventArgs e)
        {
            SetUpRRA();
        }

        /// <summary>
        /// Sends a single request covering all carrier columns. The carriers are packed into RRAIn,
        /// and CallAPI is given the function name held in btnRRA.Tag plus the sorted field lists of
        /// RRAIn and RRAOut. When the status is 1, the reply in RRAOut is parsed into the carriers'
        /// output fields.
        /// </summary>
        private void SetUpRRA()
        {
            byte callStatus = 0;
            int numPropertiesOut = 0;

            try
            {
                // Generate RFNV API Input Args
                this.RRAIn.Properties = Utilities.PrepareRFVerifyCommandByteArray<RRAProperties>(RRAPropertySets, RRAPropertiesPerCarrier, ref numPropertiesOut);
                this.RRAIn.NumProperties = Convert.ToUInt32(numPropertiesOut);

                string sendTrace = string.Empty;
                string recTrace = string.Empty;

                callStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(
                        this.btnRRA.Tag.ToString(),
                        ref sendTrace,
                        ref recTrace,
                        CommandObjectParser.GetSortedListFromCommandObject(this.RRAIn),
                        this.RRAIn,
                        CommandObjectParser.GetSortedListFromCommandObject(this.RRAOut),
                        this.RRAOut,
                        true, true, false);

                // The send trace is logged whether or not the call succeeded; the receive trace is
                // logged only on success.
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_MESSAGE, "SEND: " + sendTrace);

                // Only status 1 counts as success. Any other value logs a failure, skips parsing
                // and leaves the populate button as it was.
                if (callStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_MESSAGE, "REC: " + recTrace);

                    ParseRRAOutput();
                    // Enabled here after a successful call and parse.
                    btnPopulateRadioConfig.IsEnabled = true;
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_ERROR_MESSAGE, "Failed: " + btnRRA.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_ERROR_MESSAGE, "Failed: " + btnRRA.Tag.ToString() + "()");
                // The exception's own message is added only when its Source equals that library
                // name; any other exception logs just the generic failure line.
                if (ex.Source == "QMSL_CommandCenter")
                {
                    InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_ERROR_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads RRAOut.Properties as a flat list of (property type, value) pairs, and parses
        /// nothing unless NumProperties is positive and equals the list's element count. Each
        /// SUB_IDX pair moves to the next enabled carrier and resets it with Init. The pairs that
        /// follow fill that carrier's output fields until the next SUB_IDX, and types with no case
        /// are ignored.
        /// </summary>
        private void ParseRRAOutput()
        {
            try
            {
                if (this.RRAOut.NumProperties > 0 && this.RRAOut.NumProperties == this.RRAOut.Properties.Count)
                {
                    int crnt_carrier_idx = -1;
                    // Steps by two, with element i as the type and i + 1 as its value. With an odd
                    // count, the final i + 1 read falls out of range, and the catch below turns
                    // that into a logged failure.
                    for (int i = 0; i < this.RRAOut.Properties.Count; i += 2)
                    {
                        uint propType = Convert.ToUInt32(this.RRAOut.Properties[i]);
                        long propValue = Convert.ToInt64(this.RRAOut.Properties[i + 1]);

                        switch ((Constants.RRA.PropertyTypes)propType)
                        {
                            case Constants.RRA.PropertyTypes.SUB_IDX:
                                // For example, with carrier 0 disabled and carriers 1 and 2
                                // enabled, the first SUB_IDX moves from -1 to 1 and the second
                                // from 1 to 2. A SUB_IDX with no enabled carrier left yields the
                                // list count, and a value arriving before any SUB_IDX uses index
                                // -1. Both cases throw and end parsing with the log message.
                                crnt_carrier_idx = GetNextActiveCarrierIndex(crnt_carrier_idx, RRAPropertiesPerCarrier);
                                RRAPropertiesPerCarrier[crnt_carrier_idx].Init();
                                break;
                            case Constants.RRA.PropertyTypes.DEVICE:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].RfmDevice = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.SIGNAL_PATH:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].SignalPath = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.ANTENNA_PATH:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].AntennaPath = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.ANTENNA_NUMBER:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].AntennaNumber = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.PLL_ID:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].PLLID = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.NB_ID:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].NBID = propValue.ToString();
                                break;
                            case Constants.RRA.PropertyTypes.LANE_ID:
                                RRAPropertiesPerCarrier[crnt_carrier_idx].LaneID = propValue.ToString();
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Parsing stops at the first exception, and carriers filled before it keep their
                // new values.
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_ERROR_MESSAGE, "Failed to parse RRA output");
                return;
            }
        }

        /// <summary>
        /// Does nothing until the control is loaded. After that, it reads the chosen technology,
        /// rebuilds the band and bandwidth lists in the same column, and sets the sub-carrier
        /// spacing and bandwidth part rows to suit.
        /// </summary>
        private void rra_Technology_Selection_Changed(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded) { return; }

            try
            {
                // Get Grid Row and Column

                ComboBox cbTech = (ComboBox)sender;
                QComboBoxViewModel ComboboxViewModel = (QComboBoxViewModel)cbTech.DataContext;
                Constants.RRA.Technology technology =
                        (Constants.RRA.Technology)Enum.Parse(typeof(Constants.RRA.Technology), ComboboxViewModel.ToString());
                int column = (int)cbTech.GetValue(Grid.ColumnProperty);

                // Find BAND cell
                ComboBox cbBand = (ComboBox)ControlFactory.GetControlFromGrid(this.grdRRAProperties,
                                                    (int)Constants.RRA.XamlCmdRow.BAND, column);
                // Rebuilding a list empties it first, so any band or bandwidth chosen before the
                // switch is lost.
                SetTechologySpecificBandEnum((QComboBoxViewModel)cbBand.DataContext, technology);

                // Find BANDWIDTH cell
                ComboBox cbBandwidth = (ComboBox)ControlFactory.GetControlFromGrid(this.grdRRAProperties,
                                                    (int)Constants.RRA.XamlCmdRow.BANDWIDTH, column);
                SetBandwidthEnum((QComboBoxViewModel)cbBandwidth.DataContext, technology);

                // The selected value is compared as a string. Rows 23 and 24 belong to the whole
                // grid rather than one column, so their height follows whichever column changed
                // technology last, and UpdateArchitecture sets the same rows as well.
                if (cbTech.SelectedValue.ToString() == "7") //MMW
                {
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING, column).IsEnabled = true;
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BANDWIDTH_PART, column).IsEnabled = true;

                    grdRRAProperties.RowDefinitions[23].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[23].Height = GridLength.Auto;
                    grdRRAProperties.RowDefinitions[24].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[24].Height = GridLength.Auto;
                }
                else if (cbTech.SelectedValue.ToString() == "6") //SUB6
                {
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING, column).IsEnabled = true;
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BANDWIDTH_PART, column).IsEnabled = true;

                    grdRRAProperties.RowDefinitions[23].SharedSizeGroup = "HideRRA";
                    grdRRAProperties.RowDefinitions[23].Height = new System.Windows.GridLength(0);
                    grdRRAProperties.RowDefinitions[24].SharedSizeGroup = "HideRRA";
                    grdRRAProperties.RowDefinitions[24].Height = new System.Windows.GridLength(0);
                }
                else
                {
                    // Any other technology clears this column's sub-carrier spacing selection and
                    // bandwidth part text and disables both controls.
                    if (!string.IsNullOrEmpty(RRAPropertiesPerCarrier[column - 1].SubCarrierSpacing.ValueSelected)) {
                        RRAPropertiesPerCarrier[column - 1].SubCarrierSpacing.ValueSelected = null; // Clear this. when C-V2, this is hidden            
                    }
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING, column).IsEnabled = false;
                    RRAPropertiesPerCarrier[column - 1].BandwidthPart = string.Empty; // Clear this. BW_PARTs must be empty otherwise
                    ControlFactory.GetControlFromGrid(this.grdRRAProperties, (int)Constants.RRA.XamlCmdRow.BANDWIDTH_PART, column).IsEnabled = false;

                    grdRRAProperties.RowDefinitions[23].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[23].Height = GridLength.Auto;
                    grdRRAProperties.RowDefinitions[24].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[24].Height = GridLength.Auto;
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, EventType.ADD_QRCT_MESSAGE, "Failed to toggle technology");
            }
        }

        /// <summary>
        /// Empties the band list, then refills it with the enum for the given technology. A
        /// technology with no case leaves the list empty, and a null view model is ignored.
        /// </summary>
        private void SetTechologySpecificBandEnum(QComboBoxViewModel qComboBoxViewModel, Constants.RRA.Technology Technology)
        {
            if (qComboBoxViewModel != null)
            {
                qComboBoxViewModel.RemoveAllItems();
                switch (Technology)
                {
                    case Constants.RRA.Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.LTE.Bands>();
                        break;
                    case Constants.RRA.Technology.SUB6:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
                        break;
                    case Constants.RRA.Technology.MMW:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.MMW.Bands>();
                        break;
                }
            }
        }

        /// <summary>
        /// Empties the bandwidth list, then refills it: LTE gets its own list, while MMW and SUB6
        /// get the NR5G kHz list. Any other technology leaves it empty, and a null view model is
        /// ignored.
        /// </summary>
        private void SetBandwidthEnum(QComboBoxViewModel qComboBoxViewModel, Constants.RRA.Technology Technology)
        {
            if (qComboBoxViewModel != null)
            {
                qComboBoxViewModel.RemoveAllItems();
                switch (Technology)
                {
                    case Constants.RRA.Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.LTE.Bandwidths>();
                        break;
                    case Constants.RRA.Technology.MMW:
                    case Constants.RRA.Technology.SUB6:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
                        break;
                }
            }
        }

        // This method find the next carrier index that is active i.e. enable flag is on
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<RRAProperties> rraPropertyList)
        {
            // Returns the first index after currentCarrierIndex whose SelectCarrier converts to
            // true. If none remains, it returns rraPropertyList.Count, which callers must not use
            // as an index.
            int newCarrierIndex = currentCarrierIndex;
            newCarrierIndex++; // Add one for the next carrier
            while (newCarrierIndex < rraPropertyList.Count)
            {
                if (!Convert.ToBoolean(rraPropertyList[newCarrierIndex].SelectCarrier))
                    newCarrierIndex++; // Repeat until we find the active carrier
                else
                    break;
            }
            return newCarrierIndex;
        }

        /// <summary>
        /// Stores the architecture, then shows or hides the sub-carrier spacing row and rows 23 and
        /// 24 to match. An architecture with no case only updates the stored value.
        /// </summary>
        public void UpdateArchitecture(Constants.Enums.Architecture arch)
        {
            this.CurrentArchitecture = arch;

            switch (this.CurrentArchitecture)
            {
                case Constants.Enums.Architecture.CV2:
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].SharedSizeGroup = "HideRRA";
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].Height = new System.Windows.GridLength(0);
                    // CV2 also clears every carrier's sub-carrier spacing selection, since the row
                    // is hidden, and leaves rows 23 and 24 as they were.
                    foreach (RRAProperties struct_rra in RRAPropertiesPerCarrier)
                    {
                        struct_rra.SubCarrierSpacing.ClearComboBoxSelection(); // Clear this. when C-V2, this is hidden
                    }
                    break;

                case Constants.Enums.Architecture.HI10:
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    grdRRAProperties.RowDefinitions[23].SharedSizeGroup = "HideRRA";
                    grdRRAProperties.RowDefinitions[23].Height = new System.Windows.GridLength(0);
                    grdRRAProperties.RowDefinitions[24].SharedSizeGroup = "HideRRA";
                    grdRRAProperties.RowDefinitions[24].Height = new System.Windows.GridLength(0);
                    break;
                case Constants.Enums.Architecture.HI20ABOVE:
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[(int)Constants.RRA.XamlCmdRow.SUB_CARRIER_SPACING].Height = GridLength.Auto;
                    grdRRAProperties.RowDefinitions[23].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[23].Height = GridLength.Auto;
                    grdRRAProperties.RowDefinitions[24].SharedSizeGroup = "RRA";
                    grdRRAProperties.RowDefinitions[24].Height = GridLength.Auto;
                    break;
            }
        }

        /// <summary>
        /// Builds one PropertySet list per carrier, in list order. numPropertiesOut receives the
        /// count returned for the last carrier, not a sum, or 0 when there are no carriers.
        /// </summary>
        public static void PrepareUiValueList<RfTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            int numProperties = 0;

            // Parse the UI values of each carrier into its own list
            foreach (RfTstCmdPropClassType carrierProperties in propertiesPerCarrier)
            {
                List<PropertySet> carrierPropertySets = new List<PropertySet>();
                numProperties = Utilities.ParseUiValuesPerCarrier<RfTstCmdPropClassType>(carrierProperties, carrierPropertySets);
                propertySetLists.Add(carrierPropertySets);
            }

            numPropertiesOut = numProperties;
        }

        /// <summary>
        /// Sends two notifications in order: first the string, then the carrier list itself,
        /// including the output fields that ParseRRAOutput filled.
        /// </summary>
        private void btnPopulateRadioConfig_Click(object sender, RoutedEventArgs e)
        {
            Notification.SendNotification(this, "Multi-Tech");
            // Send the RRA data to RFC
            Notification.SendNotification(this, RRAPropertiesPerCarrier);
        }
    }
    //********************************************************************************
}
