/*
 * A WPF control that lets the user build per-carrier radio allocation property columns in a grid,
 * send them to the target through a module API call, and write some reply values back into the
 * carrier models. Each column added by AddARAProperties creates one ARAProperties model and binds
 * its controls in rows 1 to 10 to it. The model list and the grid's columns after the title column
 * are added and removed together. SavePanelState and LoadPanelState turn those columns into panels
 * named ARA_0, ARA_1 and so on. SetUpARA and DisableARA share the ARAIn and ARAOut objects created
 * in InitializeARA. Log text goes out through the message-send delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using System.Text.RegularExpressions;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryARA
{
    /// <summary>
    /// Interaction logic for QueryAssignRadioAllocation.xaml
    /// </summary>
    public partial class QueryAssignRadioAllocation : UserControl
    {
        #region Data Members
        // Constants        
        private const int NUM_ARA_PROPERTIES = 10;

        // Delegates
        private Delegate messageSendDelegate;

        #endregion

        #region Public Member
        /// <summary>
        /// Set-only. Until a delegate is assigned, InitiateMessageSend drops every log message
        /// silently.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }    
        #endregion

        #region Private Member
        /// <summary>
        /// Holds one model per property column, in column order. Entry i backs grid column i + 1,
        /// because column 0 holds the row titles. ChkPLLIDExist_Checked and LoadPanelState rely on
        /// that offset.
        /// </summary>
        private List<ARAProperties> ARAPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Passed unchanged to the byte-array utility in SetUpARA, alongside the carrier models.
        /// </summary>
        private List<PropertySet> ARAPropertySets { get; set; }

        /// <summary>
        /// A single request object reused for every call. SetUpARA and DisableARA overwrite its
        /// technology, properties and count before each send.
        /// </summary>
        private ARAIn ARAIn { get; set; }

        /// <summary>
        /// A single reply object shared by both calls and bound to the error-code text blocks. The
        /// API call fills it and ParseARAOutput reads its property pairs.
        /// </summary>
        private ARAOut ARAOut { get; set; }

        /// <summary>
        /// Holds the technology last picked in any column's technology combo, not one per column.
        /// SetUpARA and DisableARA send this one value for all carriers.
        /// </summary>
        public Constants.Technology SelectedTech { get; set; }

        /*Panel Name*/
        string PANEL_NAME = "ARA_";

        #endregion

        #region Constructor
        public QueryAssignRadioAllocation()
        {
            // Must run before InitializeARA, which sets DataContext on text blocks the XAML
            // creates. The constructor adds no property column; columns come from
            // ApplyTechnologySpecificSettings, the add button or LoadPanelState.
            InitializeComponent();
            InitializeARA();
        }
        #endregion
        
        #region Interface

        /// <summary>
        /// Applies technology specific settings when the user changes the
        /// target control.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            /*Add ARA properties of current enabled tech to the list,
             * this will add one ARA properties by default when user changes technology*/
            AddARAProperties();
        }

        public PanelCollection SavePanelState()
        {
            int numberOfProperties = 0;
            PanelCollection newPc = new PanelCollection();
            List<List<PropertySet>> ResultList = new List<List<PropertySet>>();
            // The utility fills ResultList from the carrier models and sets numberOfProperties by
            // reference; the count is not used here. Each inner list becomes one panel.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<ARAProperties>(ResultList, ARAPropertiesPerCarrier, ref numberOfProperties);
            for (int i = 0; i < ResultList.Count; i++)
            {
                List<PropertySet> listProperties = ResultList[i];
                // Panel names run ARA_0, ARA_1 and so on in list order, which is the index
                // LoadPanelState reads them back by.
                panel newPanel = new panel(PANEL_NAME + i.ToString());
                for (int j = 0; j < listProperties.Count; j++)
                {
                    // Each entry is keyed by the property type's string form and stores the
                    // value's string form. LoadPanelState reads keys "1" to "8" back this way.
                    newPanel.Add_UIData(listProperties[j].PropType.ToString(), listProperties[j].PropValue.ToString());
                }
                // Key "9" holds the technology combo's selected index, read from grid column i + 1
                // for each saved panel.
                newPanel.Add_UIData("9", ((ControlFactory.GetControlFromGrid(grdARAProperties, 3, i + 1) as ComboBox).SelectedIndex).ToString());
                newPc.Add_Panel(newPanel);
            }
            return newPc;
        }

        /// <summary>
        /// Rebuilds the columns from panels ARA_0 up to ARA_9. If ARA_0 is absent, the grid and
        /// models are left as they are. Returns true in every case, even when nothing was loaded.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            panel panelValues = pc.GetPanel(PANEL_NAME + "0");
            // if present panel collection does not have panel with ARA_0, aborting load operation.
            if (panelValues != null)
            {
                // remove any exisitng columns of ARA_Properties other than the title.
                while (grdARAProperties.ColumnDefinitions.Count > 1)
                {
                    // Each call drops the last column and the last model, so the loop ends with
                    // only the title column and an empty model list.
                    RemoveARAProperties();
                }
                // Tries at most NUM_ARA_PROPERTIES panel names, so ARA_10 and above are never
                // read.
                for (int columnIndex = 0; columnIndex < NUM_ARA_PROPERTIES; columnIndex++)
                {
                    panelValues = pc.GetPanel(PANEL_NAME + columnIndex.ToString());
                    if (panelValues != null)
                    {
                        // Adds grid column columnIndex + 1 and appends the model that the lines
                        // below reach as ARAPropertiesPerCarrier[columnIndex].
                        AddARAProperties();

                        UIElement control=null;
                        // Each key is applied only when its saved value is non-empty; otherwise
                        // the new column keeps its defaults.
                        if (panelValues.GetValue("1").Length > 0)
                        {
                            ARAPropertiesPerCarrier[columnIndex].CarrierIndex = panelValues.GetValue("1");
                        }
                        // Technology is restored before band because setting the row-3 index
                        // raises the selection-changed handler. Once the control is loaded, that
                        // handler refills the row-4 band list that key "2" then selects from. For
                        // example, restoring LTE first loads the LTE bands, and then the saved
                        // band value is matched among them.
                        if (panelValues.GetValue("9").Length > 0)
                        {
                            // select the combobox for select carrier - index tag=9;
                            control = ControlFactory.GetControlFromGrid(grdARAProperties, 3, columnIndex + 1);
                            ComboBox cblistCarrier = (ComboBox)control;
                            cblistCarrier.SelectedIndex = Convert.ToInt32(panelValues.GetValue("9"));
                        }
                        if (panelValues.GetValue("2").Length > 0)
                        {
                            control = ControlFactory.GetControlFromGrid(grdARAProperties, 4, columnIndex + 1);
                            ComboBox ctrlBand = (ComboBox)control;

                            // Band and RX/TX are matched by SelectedValue as integers, chain by
                            // SelectedIndex. Each restored selection is also copied into the
                            // model's own view model.
                            ctrlBand.SelectedValue = Convert.ToInt32(panelValues.GetValue("2"));
                            ARAPropertiesPerCarrier[columnIndex].Band.ValueSelected = ctrlBand.SelectedValue.ToString();
                        }
                        if (panelValues.GetValue("3").Length > 0)
                        {
                            control = ControlFactory.GetControlFromGrid(grdARAProperties, 5, columnIndex + 1);
                            ComboBox ctrlRxTxIndicator = (ComboBox)control;
                            ctrlRxTxIndicator.SelectedValue = Convert.ToInt32(panelValues.GetValue("3"));
                            ARAPropertiesPerCarrier[columnIndex].RxTxIndicator.ValueSelected = ctrlRxTxIndicator.SelectedValue.ToString();
                        }
                        if (panelValues.GetValue("4").Length > 0)
                        {
                            control = ControlFactory.GetControlFromGrid(grdARAProperties, 6, columnIndex + 1);
                            ComboBox ctrlChainIndex = (ComboBox)control;
                            ctrlChainIndex.SelectedIndex = Convert.ToInt32(panelValues.GetValue("4"));
                            ARAPropertiesPerCarrier[columnIndex].ChainIndex.IndexSelected = ctrlChainIndex.SelectedIndex;
                        }
                        if (panelValues.GetValue("5").Length > 0)
                        {
                            ARAPropertiesPerCarrier[columnIndex].DeviceIndex = panelValues.GetValue("5");
                        }
                        if (panelValues.GetValue("6").Length > 0)
                        {
                            ARAPropertiesPerCarrier[columnIndex].SignalPath = panelValues.GetValue("6");
                        }
                        if (panelValues.GetValue("7").Length > 0)
                        {
                            ARAPropertiesPerCarrier[columnIndex].AntennaPath = panelValues.GetValue("7");
                        }
                        if (panelValues.GetValue("8").Length > 0)
                        {
                            // Row 10 holds a StackPanel with the PLLID text box at child 0 and its
                            // checkbox at child 1, as built in AddARAProperties.
                            control = ControlFactory.GetControlFromGrid(grdARAProperties, 10, columnIndex + 1);
                            StackPanel sipanel = (StackPanel)control;
                            (sipanel.Children[0] as TextBox).IsEnabled = true;
                            (sipanel.Children[1] as CheckBox).IsChecked = true;
                            ARAPropertiesPerCarrier[columnIndex].PLLID = panelValues.GetValue("8");
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the calibration parameters
        /// </summary>
        private void InitializeARA()
        {
            // Initialize a list of ModemQueryARAOperatingProperty types
            ARAPropertiesPerCarrier = new List<ARAProperties>();

            // Created empty; its fields are filled just before each API call.
            this.ARAIn = new ARAIn();

            // The "---" placeholders show in the bound error-code text blocks until a reply
            // arrives. The empty Properties list means ParseARAOutput's count check sees zero
            // entries before any call.
            this.ARAOut = new ARAOut
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<Int64>()
            };
            
            //LOAD DATACONTEXTs
            tblARAErrorCode.DataContext = ARAOut;
            // Both text blocks share the one ARAOut instance, which is never replaced, so their
            // bindings stay on the object the API call fills.
            tblARAErrorCodeSpecific.DataContext = ARAOut;
        }

        /// <summary>
        /// Event handler when ard technology is changed.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Data</param>
        void ara_Technology_Selection_Changed(object sender, RoutedEventArgs e)
        {
            // SelectionChanged can fire before the control is loaded; such changes are ignored,
            // and the band list is not refilled then.
            if (!IsLoaded)
            {
                return;
            }
            try
            {
                ComboBox cb = sender as ComboBox;
                // Enum.Parse needs the view model's string form to name a Technology member; any
                // other string throws, and the catch logs it.
                QComboBoxViewModel qccbvm = (QComboBoxViewModel)cb.DataContext;
                /*find selected technology*/
                SelectedTech = (Constants.Technology)Enum.Parse(typeof(Constants.Technology), qccbvm.ToString());
                /*find selected technology row,column*/
                int Row = (int)cb.GetValue(Grid.RowProperty);
                // The band combo is looked up one row below, in the same column, so rows 3 and 4
                // from AddARAProperties must stay adjacent. Row 10's shared size group is
                // grid-wide, so the technology last chosen in any column decides the PLLID row for
                // every column.
                int Column = (int)cb.GetValue(Grid.ColumnProperty);
                /*find band dropdown Control(assuming it will be on just next row)*/
                ComboBox cbTechnology = ControlFactory.GetControlFromGrid(grdARAProperties, Row + 1, Column) as ComboBox;
                /*populated dropdown list based on selected technology*/
                SetTechologySpecificBandEnum((QComboBoxViewModel)cbTechnology.DataContext, SelectedTech);
                /*To show or Hide MPLLID*/
                if (SelectedTech.Equals(Constants.Technology.LTE))
                {
                    /*SHOW PLLID*/
                    grdARAProperties.RowDefinitions[10].SharedSizeGroup = "ARA";
                }
                else
                {
                    /*HIDE PLLID*/
                    grdARAProperties.RowDefinitions[10].SharedSizeGroup = "HideARA";
                }
            }
            catch (Exception)
            {
                // Any failure here is only logged. SelectedTech may already hold the new value by
                // then.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle technology");
            }
        }

        /// <summary>
        /// Sets the Technology Specific Bands to the Band Combobox
        /// </summary>
        /// <param name="qComboBoxViewModel">Band combobox</param>
        /// <param name="Technology">Technology selected</param>
        private void SetTechologySpecificBandEnum(QComboBoxViewModel qComboBoxViewModel, Constants.Technology Technology)
        {
            // A null view model leaves the band list untouched.
            if (qComboBoxViewModel != null)
            {
                // Clearing first means a technology switch drops any earlier band choice.
                qComboBoxViewModel.RemoveAllItems();
                // HDR reuses the CDMA band list. A technology with no case here leaves the list
                // empty.
                switch (Technology)
                {
                    case Constants.Technology.CDMA:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                            break;
                        }

                    case Constants.Technology.WCDMA:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.WCDMABands>();
                            break;
                        }

                    case Constants.Technology.GSM:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.GSMBands>();
                            break;
                        }

                    case Constants.Technology.LTE:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.LTEBands>();
                            break;
                        }
                    case Constants.Technology.TD_SCDMA:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.TDSCDMABands>();
                            break;
                        }
                    case Constants.Technology.HDR:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                            break;
                        }
                    case Constants.Technology.SUB6:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
                            break;
                        }
                    case Constants.Technology.MMW:
                        {
                            qComboBoxViewModel.SetComboBoxDataContext<Constants.Enums.MMW.Bands>();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Creates and sends of a message to all parts for processing.
        /// </summary>
        /// <param name="controlArea">Source of Message</param>
        /// <param name="messageType">Type of message</param>
        /// <param name="suppliedData">Supplied Data</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke passes these three in this order, so the assigned delegate must accept
            // compatible parameters or the call throws.
            object[] args = 
            {
                controlArea, messageType, suppliedData
            };

            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void add_ARA_Properties(object sender, RoutedEventArgs e)
        {
            AddARAProperties();
        }

        private void remove_ARA_Properties(object sender, RoutedEventArgs e)
        {
            RemoveARAProperties();
        }

        private void AddARAProperties()
        {
            // Add column to the grid 
            ARAProperties araProperties = new ARAProperties();
            // The Auto width lets each column size to its controls. The new column is last, so its
            // index is Count - 1.
            grdARAProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            int columnNumber = grdARAProperties.ColumnDefinitions.Count - 1;
            // GROUP header
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("Group",
                ControlFactory.ControlColor.Dark,
                null,
                0,
                VerticalAlignment.Center,
                HorizontalAlignment.Left),
                grdARAProperties,
                0,
                columnNumber);
            // Row 0 gets the Group header above; rows 1 to 10 hold the properties. Other methods
            // find controls by these row numbers: 3 technology, 4 band, 5 RX/TX, 6 chain and 10
            // PLLID.
            for (int row = 1; row <= NUM_ARA_PROPERTIES; row++)
            {
                switch (row)
                {
                    // SELECT
                    case 1:
                        Binding bindingSelect = new Binding("SelectCarrier");
                        bindingSelect.Source = araProperties;
                        // Check boxes and text boxes bind to this column's model through a Binding
                        // whose Source is the model. The combos instead use view models stored on
                        // the model.
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, true, bindingSelect, VerticalAlignment.Center, HorizontalAlignment.Center), grdARAProperties, row, columnNumber);
                        break;
                    // CARRIER INDEX
                    case 2:
                        Binding bindingCarrierIndex = new Binding("CarrierIndex");
                        bindingCarrierIndex.Source = araProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindingCarrierIndex, 0, ControlFactory.ControlSize.Short), grdARAProperties, row, columnNumber);
                        break;
                    // TECHNOLOGY
                    case 3:                     
                        QComboBoxViewModel qccbTechNology = new QComboBoxViewModel();
                        qccbTechNology.SetComboBoxDataContext<Constants.Technology>();
                        ComboBox cbListTechnology = ControlFactory.GetQComboBox(qccbTechNology);
                        // Every technology combo shares one handler, which reads the sender's grid
                        // row and column to find its band combo.
                        cbListTechnology.SelectionChanged += ara_Technology_Selection_Changed;
                        ControlFactory.AddControlInGrid(cbListTechnology, grdARAProperties, row, columnNumber);
                        break;
                    // BAND
                    case 4:
                        // The band view model starts empty and is filled only when a technology is
                        // chosen in row 3.
                        araProperties.Band = new QComboBoxViewModel();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(araProperties.Band), grdARAProperties, row, columnNumber);
                        break;

                    // RX INDEX  
                    case 5:
                        araProperties.RxTxIndicator = new QComboBoxViewModel();
                        araProperties.RxTxIndicator.SetComboBoxDataContext<Constants.RxTxIndicator>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(araProperties.RxTxIndicator), grdARAProperties, row, columnNumber);
                        break;
                    // CHAIN INDEX
                    case 6:
                        araProperties.ChainIndex = new QComboBoxViewModel();
                        araProperties.ChainIndex.SetComboBoxDataContext<Constants.ChainIndex>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(araProperties.ChainIndex), grdARAProperties, row, columnNumber);
                        break;
                    // DEVICE INDEX
                    case 7:
                        Binding bindingDeviceIndex = new Binding("DeviceIndex");
                        bindingDeviceIndex.Source = araProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindingDeviceIndex, 0, ControlFactory.ControlSize.Short), grdARAProperties, row, columnNumber);
                        break;
                    // SIGNAL PATH INDEX
                    case 8:
                        Binding bindingSignalPath = new Binding("SignalPath");
                        bindingSignalPath.Source = araProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindingSignalPath, 0, ControlFactory.ControlSize.Short), grdARAProperties, row, columnNumber);
                        break;
                    // ANTENNA PATH INDEX
                    case 9:
                        Binding bindingAntennaPath = new Binding("AntennaPath");
                        bindingAntennaPath.Source = araProperties;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindingAntennaPath, 0, ControlFactory.ControlSize.Short), grdARAProperties, row, columnNumber);
                        break;
                    // PLLID
                    case 10:
                        Binding bindingPLLid = new Binding("PLLID");
                        bindingPLLid.Source = araProperties;
                        bindingPLLid.Mode = BindingMode.TwoWay;
                        TextBox tbPLLID = ControlFactory.GetQTextBox(string.Empty, bindingPLLid, 0, ControlFactory.ControlSize.Short);
                        // The text box starts disabled. The checkbox beside it enables it, and
                        // unticking it clears the model's PLLID.
                        tbPLLID.IsEnabled = false;
                        StackPanel spARAPLLId = new StackPanel();
                        spARAPLLId.Orientation = Orientation.Horizontal;
                        tbPLLID.Width = 65;
                        spARAPLLId.Width = 80;
                        spARAPLLId.Children.Add(tbPLLID);
                        CheckBox chkdevice = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, true, null, VerticalAlignment.Center, HorizontalAlignment.Right);
                        chkdevice.IsChecked = false;
                        // Checked and Unchecked both go to one handler, which reads IsChecked to
                        // tell them apart.
                        chkdevice.Checked += new RoutedEventHandler(ChkPLLIDExist_Checked);
                        chkdevice.Unchecked += new RoutedEventHandler(ChkPLLIDExist_Checked);
                        spARAPLLId.Children.Add(chkdevice);
                        // The StackPanel, not the text box, sits in row 10, so LoadPanelState and
                        // ChkPLLIDExist_Checked reach the controls through its children.
                        ControlFactory.AddControlInGrid(spARAPLLId, grdARAProperties, row, columnNumber);
                        break;

                }
            }
            // The model is appended after its column exists, which keeps list index equal to
            // column minus one.
            ARAPropertiesPerCarrier.Add(araProperties);

            try
            {        
                // A failure while refreshing the add and remove buttons is only logged; the column
                // and model stay added.
                RFTestUtilities.ToggleAddRemoveButton(grdARAProperties, btnAddRRAProperties, btnRemoveRRAProperties, NUM_ARA_PROPERTIES + 1, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }

        private void RemoveARAProperties()
        {
            // Drops the last column with its controls, then the last model, so the pairing holds.
            // Callers need at least one property column, since RemoveAt(-1) on an empty list
            // throws ArgumentOutOfRangeException.
            ControlFactory.RemoveColumnsInGrid(grdARAProperties, grdARAProperties.ColumnDefinitions.Count - 1, grdARAProperties.ColumnDefinitions.Count - 1);
            ARAPropertiesPerCarrier.RemoveAt(ARAPropertiesPerCarrier.Count - 1); // remove the last property in the list
            try
            {
            RFTestUtilities.ToggleAddRemoveButton(grdARAProperties, btnAddRRAProperties, btnRemoveRRAProperties, NUM_ARA_PROPERTIES + 1, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }


        /// <summary>
        /// Sets up the needed parameters for Assigning Radio Allocation
        /// </summary>
        private void SetUpARA()
        { 
            byte moduleAPIReturn = (int)RFCommandResult.API_FAILED;
            int numberOfProperties = 0;
                try
            {    

                // One technology for all carriers: the value in SelectedTech.
                this.ARAIn.Technology = Convert.ToUInt32(SelectedTech);
                // The utility builds the property bytes from ARAPropertySets and the carrier
                // models. It reports through numberOfProperties how many it wrote, and that count
                // becomes NumProperties.
                this.ARAIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<ARAProperties>(ARAPropertySets, ARAPropertiesPerCarrier, ref numberOfProperties);
                this.ARAIn.NumProperties = Convert.ToUInt32(numberOfProperties);
                string sSend = string.Empty;
                string sRec = string.Empty;
                // Calls the API named by btnARA.Tag with ARAIn as input and ARAOut as output, each
                // paired with a sorted list from CommandObjectParser. sSend and sRec come back by
                // reference and are logged below.
                moduleAPIReturn = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnARA.Tag.ToString(),
                    ref sSend,
                    ref sRec,
                    CommandObjectParser.GetSortedListFromCommandObject(ARAIn),
                    ARAIn,
                    CommandObjectParser.GetSortedListFromCommandObject(ARAOut),
                    ARAOut,
                    true,
                    true);

                // SEND is logged whatever the result. REC and parsing happen only on success.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sSend);
                if (moduleAPIReturn == (int)RFCommandResult.API_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + sRec);
                    ParseARAOutput();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnARA.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnARA.Tag.ToString() + "()");
                // Only exceptions whose Source is "QMSL_CommandCenter" have their message logged;
                // any other exception logs just the generic failure line.
                if (ex.Source == "QMSL_CommandCenter")
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads ARAOut.Properties as flat tag/value pairs and writes device, signal path and
        /// antenna path values into the selected carriers' models, where the bound text boxes show
        /// them.
        /// </summary>
        private void ParseARAOutput()
        {
            try
            {
                // NumProperties must equal the list's length, counting tags and values together.
                // For example, two pairs give Count 4 and need NumProperties 4. A zero or
                // mismatched count skips parsing altogether.
                if (this.ARAOut.NumProperties > 0 && this.ARAOut.NumProperties == this.ARAOut.Properties.Count)
                {
                    int currentCarrierIndex = -1;
                    // For all the properties received from the target
                    for (int outputIndex = 0; outputIndex < this.ARAOut.Properties.Count; outputIndex += 2)
                    {
                        UInt32 eTag = Convert.ToUInt32(this.ARAOut.Properties[outputIndex]);
                        Int64 lValue = Convert.ToInt64(this.ARAOut.Properties[outputIndex + 1]);
                        // Tags other than these four are ignored.
                        switch (eTag)
                        {
                            case (UInt32)Constants.AssignRadioAllocationPropertyTypes.CarrierIndex:
                                {
                                    // Each CarrierIndex tag moves to the next carrier whose
                                    // SelectCarrier is set, skipping unticked columns. The reply's
                                    // carrier order therefore lines up with the ticked columns
                                    // from left to right.
                                    currentCarrierIndex = GetNextActiveCarrierIndex(currentCarrierIndex, ARAPropertiesPerCarrier);
                                    break;
                                }
                            case (UInt32)Constants.AssignRadioAllocationPropertyTypes.DeviceIndex:
                                {
                                    // A value tag before any CarrierIndex tag indexes -1. A
                                    // CarrierIndex tag beyond the last ticked carrier indexes
                                    // Count. Either case throws and lands in the catch.
                                    ARAPropertiesPerCarrier[currentCarrierIndex].DeviceIndex = lValue.ToString();
                                    break;
                                }

                            case (UInt32)Constants.AssignRadioAllocationPropertyTypes.SignalPath:
                                {
                                    ARAPropertiesPerCarrier[currentCarrierIndex].SignalPath = lValue.ToString();
                                    break;
                                }

                            case (UInt32)Constants.AssignRadioAllocationPropertyTypes.AntennaPath:
                                {
                                    ARAPropertiesPerCarrier[currentCarrierIndex].AntennaPath = lValue.ToString();
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Models already written by earlier pairs keep their new values.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to parse RRA output");
            }
        }

        /// <summary>
        /// Scans forward from currentCarrierIndex + 1 for the first model with SelectCarrier set.
        /// For example, with flags [false, true, true], a call from -1 checks 0, then returns 1; a
        /// call from 1 returns 2; a call from 2 returns 3, the list's Count.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<ARAProperties> araPropertyList)
        {
            int nextIndex = currentCarrierIndex;
            nextIndex++;
            while (nextIndex < araPropertyList.Count)
            {
                if (Convert.ToBoolean(araPropertyList[nextIndex].SelectCarrier))
                {
                    break;
                }
                else
                {
                    nextIndex++;
                }
            }

            // Returns Count when no ticked carrier remains after currentCarrierIndex.
            return nextIndex;
        }

        /// <summary>
        /// Disables the ARA
        /// </summary>
        private void DisableARA()
        {
            byte moduleAPIReturn = (int)RFCommandResult.API_FAILED;

            try
            {
            
                this.ARAIn.Technology = Convert.ToUInt32(SelectedTech);
                // Sends the same API as SetUpARA, since both use btnARA.Tag, but with zero
                // properties and a one-byte array. The reply goes through the same parsing.
                this.ARAIn.Properties = new byte[1];
                this.ARAIn.NumProperties = 0;

                string sSend = string.Empty;
                string sRec = string.Empty;
                moduleAPIReturn = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnARA.Tag.ToString(),
                    ref sSend,
                    ref sRec,
                    CommandObjectParser.GetSortedListFromCommandObject(ARAIn),
                    ARAIn,
                    CommandObjectParser.GetSortedListFromCommandObject(ARAOut),
                    ARAOut,
                    true,
                    true);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sSend);
                if (moduleAPIReturn == (int)RFCommandResult.API_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + sRec);
                    ParseARAOutput();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnARA.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnARA.Tag.ToString() + "()");
                if (ex.Source == "QMSL_CommandCenter")
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void assign_Radio_Allocation_Click(object sender, RoutedEventArgs e)
        {
            SetUpARA();
        }

        private void disable_Radio_Allocation_Click(object sender, RoutedEventArgs e)
        {
            DisableARA();
        }

        private void ChkPLLIDExist_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and Convert.ToBoolean turns a null into false.
            bool isItemChecked = Convert.ToBoolean((sender as System.Windows.Controls.CheckBox).IsChecked);

            if (!isItemChecked)
            {
                // The checkbox's parent StackPanel is the element placed in the grid. Its column
                // minus one is the model index, and unticking clears that model's PLLID.
                int currentColumnIndex = Grid.GetColumn(VisualTreeHelper.GetParent(sender as System.Windows.Controls.CheckBox) as StackPanel);
                ARAPropertiesPerCarrier[currentColumnIndex - 1].PLLID = "";
            }

            ((VisualTreeHelper.GetParent(sender as System.Windows.Controls.CheckBox) as StackPanel).Children[0] as TextBox).IsEnabled = isItemChecked;
        }
        #endregion
    }
}
