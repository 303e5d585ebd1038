/*
 * Builds and runs a per-carrier transmit information query in a WPF grid whose column 0 holds no
 * carrier and where each added column is one carrier, with fixed rows for selection, subscription,
 * technology, band, channel, bandwidth, device and path readouts, power options, multi-slot
 * settings, PCL tables and power class. Each column is bound to one TxInfoProperties and one
 * TxInfoResponseProperties object, kept in two lists whose index is always the grid column minus
 * one, so adding and removing must change grid and lists together. The query button packs the
 * carriers into TxInfoIn, calls the target API, and ParseTXInfoOutput writes the returned id/value
 * pairs back into those objects and into the PCL sub-grids. Changing a column's technology or
 * multi-slot box re-enables or dims rows by their fixed row numbers. Panel state is saved as one
 * panel per carrier and reloaded by rebuilding the columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using System.Windows.Data;
using System.Reflection;
using System.Windows.Markup;
using static RALNOZA.QRCT.Technologies.Modem_Shared.Constants;
using RALNOZA.QRCT.ModuleLib.Helpers;
using static RALNOZA.QRCT.ModuleLib.Controls.ControlFactory;
using static RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTXInfo;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo
{
    /// <summary>
    /// Interaction logic for QueryTxInfo.xaml
    /// </summary>
    public partial class QueryTxInfo : UserControl
    {
        /// <summary>
        /// Number of control rows each carrier column gets below the row-0 header;
        /// AddTXInfoProperties fills rows 1 to 21, and the technology handler also uses it as the
        /// index of the last row definition, the power class row.
        /// </summary>
        private const int NUM_TxInfo_PROPERTIES = 21;
        private const int NUM_TxInfo_Dynamic_PROPERTIES = 3;

        private Delegate messageSendDelegate = null;
        /// <summary>
        /// Set-only; while it is null, InitiateMessageSend drops every log message without raising
        /// anything.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        /// <summary>
        /// Entry i is the binding source of grid column i + 1, so it must stay in step with
        /// TxInfoResponsePropertiesPerCarrier and with the grid's columns.
        /// </summary>
        private List<TxInfoProperties> TxInfoPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Passed as the first argument when SetUpTXInfo packs the request properties.
        /// </summary>
        private List<PropertySet> TxInfoPropertySets { get; set; }

        /// <summary>
        /// Request object: SetUpTXInfo fills its packed properties and property count before each
        /// call.
        /// </summary>
        private TxInfoIn TxInfoIn { get; set; }

        /// <summary>
        /// Response object filled by CallAPI; its error code fields are bound to two text blocks in
        /// InitializeTXInfo, and ParseTXInfoOutput reads NumProperties and Properties from it.
        /// </summary>
        private TxInfoOut TxInfoOut { get; set; }

        //temp object to update for binding

        private TxInfoProperties txInfoProperties { get; set; }
        /// <summary>
        /// Newest response object, bound to the target max power and desired power limit readouts
        /// of the column being built.
        /// </summary>
        private TxInfoResponseProperties txInfoResponseProperties { get; set; }

        /// <summary>
        /// Parallel to TxInfoPropertiesPerCarrier; ParseTXInfoOutput writes the two power readouts
        /// here with the same carrier index.
        /// </summary>
        private List<TxInfoResponseProperties> TxInfoResponsePropertiesPerCarrier { get; set; }
        /// <summary>
        /// Saved panels are named by this prefix followed by the carrier position, so the first
        /// carrier is stored as Query_Tx_Info_0.
        /// </summary>
        private string PANEL_NAME = "Query_Tx_Info_";
        /// <summary>
        /// InitializeComponent must run first because InitializeTXInfo binds and wires named
        /// controls that it creates; no carrier column exists until ApplyTechnologySpecificSettings
        /// or LoadPanelState adds one.
        /// </summary>
        public QueryTxInfo()
        {
            InitializeComponent();
            InitializeTXInfo();
        }

        /// <summary>
        /// Adds one carrier column with default values; each call adds another column.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            AddTXInfoProperties();
        }

        /// <summary>
        /// PrepareRfDebugCommandByteArray_V2 fills pspc from the carrier list, and each inner list
        /// becomes one panel named PANEL_NAME plus its position, holding each property type's text
        /// as key and the property value's text as value; numProps is required by the call but not
        /// used afterwards.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int numProps = 0;
            PanelCollection pc = new PanelCollection();
            List<List<PropertySet>> pspc = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<TxInfoProperties>(pspc, TxInfoPropertiesPerCarrier, ref numProps);
            for (int i = 0; i < pspc.Count; i++)
            {
                List<PropertySet> pslist = pspc[i];
                // Inner list i goes to panel i, so the first list is saved as Query_Tx_Info_0.
                panel pnl = new panel(PANEL_NAME + i.ToString());
                for (int pi = 0; pi < pslist.Count; pi++)
                {
                    pnl.Add_UIData(pslist[pi].PropType.ToString(), pslist[pi].PropValue.ToString());
                }
                pc.Add_Panel(pnl);
            }
            return pc;
        }

        /// <summary>
        /// Restores nothing and keeps the current columns unless a panel for carrier 0 exists;
        /// otherwise removes carrier columns until only column 0 is left and rebuilds one column
        /// per saved panel. Saved values are looked up by the property's position in the sorted
        /// property list, as the text "0", "1" and so on. Returns true in every case.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {

            panel pnl = pc.GetPanel(PANEL_NAME + "0");
            if (pnl != null)
            {
                //Remove columns to reset
                while (grdTXInfoProperties.ColumnDefinitions.Count > 1) RemoveTXInfoProperties();

                // At most ten carriers are restored, positions 0 to 9; panels beyond
                // Query_Tx_Info_9 are ignored.
                for (int CarrierIndex = 0; CarrierIndex < 10; CarrierIndex++)
                {
                    pnl = pc.GetPanel(PANEL_NAME + CarrierIndex.ToString());
                    if (pnl != null)
                    {
                        // Adding the column creates and appends a fresh carrier, so with
                        // consecutive panels TxInfoPropertiesPerCarrier[CarrierIndex] is the entry
                        // just added and receives the saved values below.
                        AddTXInfoProperties();
                        int pindex = 0;
                        // The order comes from the first carrier; every entry has the same type,
                        // so position pindex names the same property for each carrier.
                        IList<PropertyInfo> props = GetSortedListFromCommandObject(TxInfoPropertiesPerCarrier[0]);
                        foreach (PropertyInfo property in props)
                        {
                            // An empty saved value leaves the default in place, and a Boolean is
                            // set from the text that was saved.
                            if (pnl.GetValue(pindex.ToString()).Length > 0)
                            {
                                // Only String, Boolean and QComboBoxViewModel properties are
                                // restored; a property of any other type keeps its default but
                                // still uses up a position.
                                if (property.PropertyType.Name == "String")
                                {
                                    property.SetValue(TxInfoPropertiesPerCarrier[CarrierIndex], pnl.GetValue(pindex.ToString()));
                                }
                                else if (property.PropertyType.Name == "Boolean")
                                {
                                    bool savedBool;
                                    string savedText = pnl.GetValue(pindex.ToString());
                                    // For example "True" gives true and "0" gives false, while "1"
                                    // fails TryParse and, not being "0", gives true.
                                    property.SetValue(TxInfoPropertiesPerCarrier[CarrierIndex], bool.TryParse(savedText, out savedBool) ? savedBool : savedText != "0");
                                }
                                else if (property.PropertyType.Name == "QComboBoxViewModel")
                                {
                                    // The existing view model is kept and only its selected value
                                    // replaced, so a combo box already bound to it in
                                    // AddTXInfoProperties stays attached.
                                    QComboBoxViewModel propV = property.GetValue(TxInfoPropertiesPerCarrier[CarrierIndex]) as QComboBoxViewModel;
                                    propV.ValueSelected = pnl.GetValue(pindex.ToString());
                                    property.SetValue(TxInfoPropertiesPerCarrier[CarrierIndex], propV);
                                }
                            }
                            // Advanced for every property, including skipped or empty ones, so
                            // positions stay aligned with the saved keys.
                            pindex++;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Creates the empty per-carrier lists and the request and response objects, binds the
        /// error code readouts, and sets up the unit selector for the PCL power table.
        /// </summary>
        private void InitializeTXInfo()
        {
            TxInfoPropertiesPerCarrier = new List<TxInfoProperties>();
            TxInfoResponsePropertiesPerCarrier = new List<TxInfoResponseProperties>();

            this.TxInfoIn = new TxInfoIn();
            // The "---" placeholders show in the two error code text blocks until a response
            // replaces them.
            this.TxInfoOut = new TxInfoOut()
            {
                ErrorCode = "---",
                ErrorCodeSpecific = "---",
                Properties = new List<long>()
            };
            tblTXInfoErrorCode.DataContext = this.TxInfoOut;
            tblTXInfoErrorCodeSpecific.DataContext = this.TxInfoOut;

            // Factors keyed by unit name; ParseTXInfoOutput scales raw power by .01 before showing
            // it, which is the dBm entry selected at index 0.
            var units = new Dictionary<string, double> { { "dBm", .01 }, { "dBm100", 100 } };

            int initIndex = 0;
            unitConvPCLPower.InitializeControls(units, initIndex);
            // Every later unit change rescales the shown PCL power cells through
            // ConvertPCLPowerUnits.
            unitConvPCLPower.UnitSelectionChanged += pcl_power_response_unit_changed;

        }
        /// <summary>
        /// Sorts Band Values to respected technologies
        /// </summary>
        /// <param name="qComboBoxViewModel"></param>
        /// <param name="Technology"></param>
        private void SetTechologySpecificBandEnum(QComboBoxViewModel qComboBoxViewModel, Technology Technology)
        {
            // A null view model is ignored; otherwise the list is cleared first, so a technology
            // with no case here ends with an empty band list, and HDR reuses the CDMA band list.
            if (qComboBoxViewModel != null)
            {
                qComboBoxViewModel.RemoveAllItems();
                switch (Technology)
                {
                    case Technology.CDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<CDMABands>();
                        break;
                    case Technology.WCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<WCDMABands>();
                        break;
                    case Technology.GSM:
                        qComboBoxViewModel.SetComboBoxDataContext<GSMBands>();
                        break;
                    case Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<LTEBands>();
                        break;
                    case Technology.TD_SCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<TDSCDMABands>();
                        break;
                    case Technology.HDR:
                        qComboBoxViewModel.SetComboBoxDataContext<CDMABands>();
                        break;
                    case Technology.SUB6:
                        qComboBoxViewModel.SetComboBoxDataContext<RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.SUB6.Bands>();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Arguments go in the order area, message type, data for the late-bound call; with no
        /// delegate set, the message is dropped.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[] { controlArea, messageType, suppliedData };
            if (messageSendDelegate != null) messageSendDelegate.DynamicInvoke(args);
        }

        private void add_TXInfo_Properties(object sender, RoutedEventArgs e)
        {
            AddTXInfoProperties();
        }

        /// <summary>
        /// Creates the carrier's property and response objects, appends a grid column, fills rows 0
        /// to 21 with controls bound to those objects, then appends both objects to the per-carrier
        /// lists. Other methods address rows 6 and 11 to 21 by number, so moving a row here means
        /// changing them too.
        /// </summary>
        private void AddTXInfoProperties()
        {
            // New objects on every call, so earlier columns keep their bindings to their own
            // instances and these fields only refer to the newest carrier.
            txInfoProperties = new TxInfoProperties();
            txInfoProperties.Init();
            txInfoResponseProperties = new TxInfoResponseProperties();
            txInfoResponseProperties.Init();

            grdTXInfoProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            // The new column is the last one; with only column 0 present, the first carrier lands
            // in column 1.
            int newColumn = grdTXInfoProperties.ColumnDefinitions.Count - 1;

            AddControlInGrid(GetQTextBlock("Group"), grdTXInfoProperties, 0, newColumn);

            for (int rowIndex = 1; rowIndex <= NUM_TxInfo_PROPERTIES; rowIndex++)
            {
                switch (rowIndex)
                {
                    case 1:
                        // TXInfo Select
                        Binding txInfoSelectBinding = new Binding("SelectCarrier") { Source = txInfoProperties };
                        // This checkbox feeds SelectCarrier, which GetNextActiveCarrierIndex uses
                        // to skip unchecked carriers when reading a response.
                        AddControlInGrid(GetQCheckBox(default(ControlFactory.ControlColor), true, txInfoSelectBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).Width = 20.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 2:
                        //Subscription Index
                        txInfoProperties.SubscriptionIndex = new QComboBoxViewModel();
                        // The combo box is built around this view model, and LoadPanelState later
                        // reuses it to restore the selection.
                        txInfoProperties.SubscriptionIndex.SetComboBoxDataContext<Constants.SubscriptionIndex>();
                        AddControlInGrid(GetQComboBox(txInfoProperties.SubscriptionIndex), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 3:
                        //Technology
                        txInfoProperties.Technology = new QComboBoxViewModel();
                        txInfoProperties.Technology.SetComboBoxDataContext<Constants.Technology>();
                        ComboBox technologyComboBox = GetQComboBox(txInfoProperties.Technology);
                        // Changing the technology refills the band and bandwidth lists and
                        // switches which of rows 11 to 21 are usable in this column.
                        technologyComboBox.SelectionChanged += txinfo_Technology_Selection_Changed;
                        AddControlInGrid(technologyComboBox, grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 4:
                        // The band list starts empty and is filled when a technology is chosen;
                        // the technology handler finds it one row below the technology combo box.
                        txInfoProperties.Band = new QComboBoxViewModel();
                        AddControlInGrid(GetQComboBox(txInfoProperties.Band), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 5:
                        //Channel
                        Binding txInfoChannelBinding = new Binding("Channel") { Source = txInfoProperties };
                        AddControlInGrid(GetQTextBox("", txInfoChannelBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 6:
                        //Bandwidth
                        txInfoProperties.Bandwidth = new QComboBoxViewModel();
                        AddControlInGrid(GetQComboBox(txInfoProperties.Bandwidth), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 7:
                        //CarrierIndex
                        Binding txInfoCarrierIndexBinding = new Binding("CarrierIndex") { Source = txInfoProperties };
                        AddControlInGrid(GetQTextBox("", txInfoCarrierIndexBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 8:
                        //Rfm Device
                        Binding txinforfmDeviceBinding = new Binding("RfmDevice") { Source = txInfoProperties };
                        // Read-only readout; ParseTXInfoOutput writes RfmDevice from the response,
                        // like the signal path and antenna path rows after it.
                        AddControlInGrid(GetQTextBlock("", bindingSource: txinforfmDeviceBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 9:
                        //Signal Path
                        Binding txinfoSignalPathBinding = new Binding("SignalPath") { Source = txInfoProperties };
                        AddControlInGrid(GetQTextBlock("", bindingSource: txinfoSignalPathBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 10:
                        //Antenna Path
                        Binding txinfoAntennaPathBinding = new Binding("AntennaPath") { Source = txInfoProperties };
                        AddControlInGrid(GetQTextBlock("", bindingSource: txinfoAntennaPathBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 11:
                        //Target Max Tx Power
                        Binding txInfoTargetMaxTxPwrBinding = new Binding("ActionTargetMaxTxPower")
                        {
                            Source = txInfoProperties
                        };
                        // Usable only for non-GSM technologies; the technology handler disables
                        // and unchecks it for GSM.
                        AddControlInGrid(GetQCheckBox(bindingSource: txInfoTargetMaxTxPwrBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).Width = 20.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 12:
                        //Target Max Tx Power value
                        Binding txInfoTargetMaxTxPwrValBinding = new Binding("TargetMaxTxPower") { Source = txInfoResponseProperties };
                        AddControlInGrid(GetQTextBlock("", bindingSource: txInfoTargetMaxTxPwrValBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 13:
                        //Desired TX Power Limit
                        Binding txInfoDesiredTxPwrLimitBinding = new Binding("ActionDesiredTxPowerLimitNV") { Source = txInfoProperties };
                        // Like row 11, this is enabled for non-GSM technologies and disabled and
                        // unchecked for GSM.
                        AddControlInGrid(GetQCheckBox(bindingSource: txInfoDesiredTxPwrLimitBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).Width = 20.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 14:
                        //Desired TX Power Limit value
                        Binding txInfoDesiredTxPwrLimitValBinding = new Binding("DesiredTxPowerLimit") { Source = txInfoResponseProperties };
                        // Response readout written from the ActionDesiredTxPowerLimitNV id in the
                        // reply.
                        AddControlInGrid(GetQTextBlock("", bindingSource: txInfoDesiredTxPwrLimitValBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBlock)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 15:
                        // Multi-slot checkbox with no binding; both checking and unchecking run
                        // multiSlot_Checked, which enables or dims rows 16 and 17 of the same
                        // column.
                        AddControlInGrid(GetQCheckBox(), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).Width = 20.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((CheckBox)grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn)).Checked += multiSlot_Checked;
                        ((CheckBox)grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn)).Unchecked += multiSlot_Checked;
                        break;
                    case 16:
                        //Modulation Type
                        txInfoProperties.ModulationType = new QComboBoxViewModel();
                        txInfoProperties.ModulationType.SetComboBoxDataContext<Constants.GSMModulationType>();
                        AddControlInGrid(GetQComboBox(txInfoProperties.ModulationType), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).Opacity = 0.5;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as ComboBox)).IsEnabled = false;
                        break;
                    case 17:
                        // Dimmed but left enabled, so text can still be typed while the multi-slot
                        // options are off.
                        Binding modulationTypeBinding = new Binding("NumberofContiguousSlots") { Source = txInfoProperties };
                        AddControlInGrid(GetQTextBox("", modulationTypeBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).Width = 75.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as TextBox)).Opacity = 0.5;
                        break;
                    case 18:
                        Binding PCLToPowerMappingBinding = new Binding("ActionPCLToPowerMapping")
                        {
                            Source = txInfoProperties
                        };
                        // Usable only when the technology is GSM; the technology handler unchecks
                        // and disables it otherwise.
                        AddControlInGrid(GetQCheckBox(bindingSource: PCLToPowerMappingBinding), grdTXInfoProperties, rowIndex, newColumn);
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).Width = 20.0;
                        ((grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as CheckBox)).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        break;
                    case 19:
                        // Sub-grid of PCL indexes starting with one 35-unit cell showing "---";
                        // ParseTXInfoOutput resets it and appends one cell per returned PCL entry.
                        AddControlInGrid(new Grid(), grdTXInfoProperties, rowIndex, newColumn);
                        Grid pclIndexSubGrid = grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as Grid;
                        pclIndexSubGrid.RowDefinitions.Add(new RowDefinition());
                        pclIndexSubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });
                        AddControlInGrid(GetQTextBlock(""), pclIndexSubGrid, 0, 0);
                        ((pclIndexSubGrid.GetControlFromGrid(0, 0) as TextBlock)).Text = "---";
                        break;
                    case 20:
                        // Matching sub-grid of PCL powers; its cells line up one-to-one with the
                        // PCL index cells in row 19.
                        AddControlInGrid(new Grid(), grdTXInfoProperties, rowIndex, newColumn);
                        Grid pclPowerSubGrid = grdTXInfoProperties.GetControlFromGrid(rowIndex, newColumn) as Grid;
                        pclPowerSubGrid.RowDefinitions.Add(new RowDefinition());
                        pclPowerSubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });
                        AddControlInGrid(GetQTextBlock(""), pclPowerSubGrid, 0, 0);
                        ((pclPowerSubGrid.GetControlFromGrid(0, 0) as TextBlock)).Text = "---";
                        break;
                    case 21:
                        // Power class readout; the technology handler collapses this row to zero
                        // height unless the technology is LTE or SUB6.
                        Binding PowerClassBinding = new Binding("PowerClass")
                        {
                            Source = txInfoProperties
                        };
                        AddControlInGrid(GetQTextBlock("", bindingSource: PowerClassBinding), grdTXInfoProperties, rowIndex, newColumn);
                        break;
                    default:
                        break;
                }
            }

            // Appended only after the controls exist, so the new entries sit at index newColumn -
            // 1 in both lists.
            TxInfoPropertiesPerCarrier.Add(txInfoProperties);
            TxInfoResponsePropertiesPerCarrier.Add(txInfoResponseProperties);

            try
            {
                // A failure here is logged rather than thrown, so the column and list entries
                // already added remain.
                RFTestUtilities.ToggleAddRemoveButton(grdTXInfoProperties, btnAddTXInfoProperties, btnRemoveTXInfoProperties, 11, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }

        private void remove_TXInfo_Properties(object sender, RoutedEventArgs e)
        {
            RemoveTXInfoProperties();
        }

        /// <summary>
        /// Removes the last grid column and the last entry of both lists together, keeping the
        /// index rule column minus one intact.
        /// </summary>
        private void RemoveTXInfoProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdTXInfoProperties, grdTXInfoProperties.ColumnDefinitions.Count - 1, grdTXInfoProperties.ColumnDefinitions.Count - 1);
            TxInfoPropertiesPerCarrier.RemoveAt(TxInfoPropertiesPerCarrier.Count - 1);
            TxInfoResponsePropertiesPerCarrier.RemoveAt(TxInfoResponsePropertiesPerCarrier.Count - 1);
            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdTXInfoProperties, btnAddTXInfoProperties, btnRemoveTXInfoProperties, 11, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Runs when a column's technology changes, ignored until the control has loaded. It
        /// refills that column's band and bandwidth lists and then enables or dims rows 11 to 21
        /// and row 6 for the chosen technology. Any failure, such as an unknown technology text or
        /// a missing control, is caught and logged.
        /// </summary>
        private void txinfo_Technology_Selection_Changed(object sender, RoutedEventArgs e)
        {
            if (!IsLoaded) return;
            try
            {
                ComboBox senderCb = sender as ComboBox;
                QComboBoxViewModel qComboBoxViewModel = (QComboBoxViewModel)senderCb.DataContext;
                // The view model's text must match a Technology member name, for example "LTE", or
                // Enum.Parse throws and the catch logs the failure.
                Technology Technology = (Technology)Enum.Parse(typeof(Technology), qComboBoxViewModel.ToString());
                // Row and column are read from the combo box's grid position, so one handler
                // serves every carrier column.
                int row = (int)senderCb.GetValue(Grid.RowProperty);
                int column = (int)senderCb.GetValue(Grid.ColumnProperty);

                // The band combo box is expected directly below the technology row, row 4 for a
                // technology in row 3.
                ComboBox bandComboBox = (grdTXInfoProperties.GetControlFromGrid(row + 1, column)) as ComboBox;
                SetTechologySpecificBandEnum((QComboBoxViewModel)bandComboBox.DataContext, Technology);

                // Bandwidth is always row 6; for technologies other than LTE and SUB6 its items
                // are left unchanged.
                ComboBox bandWidthComboBox = (grdTXInfoProperties.GetControlFromGrid(6, column)) as ComboBox;
                SetBandwidthEnum((QComboBoxViewModel)bandWidthComboBox.DataContext, Technology);

                // For non-GSM technologies the GSM-only rows 16 to 20 are dimmed or cleared and
                // the two power limit options in rows 11 to 14 become usable.
                if (Technology != Technology.GSM)
                {
                    ((grdTXInfoProperties.GetControlFromGrid(18, column)) as CheckBox).Opacity = 0.5;
                    ((grdTXInfoProperties.GetControlFromGrid(18, column)) as CheckBox).IsEnabled = false;
                    ((grdTXInfoProperties.GetControlFromGrid(18, column)) as CheckBox).IsChecked = false;
                    (((((grdTXInfoProperties.GetControlFromGrid(19, column))) as Grid).GetControlFromGrid(0, 0)) as TextBlock).Opacity = 0.5;
                    (((((grdTXInfoProperties.GetControlFromGrid(20, column))) as Grid).GetControlFromGrid(0, 0)) as TextBlock).Opacity = 0.5;
                    ((grdTXInfoProperties.GetControlFromGrid(12, column)) as TextBlock).Opacity = 1;
                    ((grdTXInfoProperties.GetControlFromGrid(11, column)) as CheckBox).Opacity = 1;
                    ((grdTXInfoProperties.GetControlFromGrid(11, column)) as CheckBox).IsEnabled = true;
                    ((grdTXInfoProperties.GetControlFromGrid(14, column)) as TextBlock).Opacity = 1;
                    ((grdTXInfoProperties.GetControlFromGrid(13, column)) as CheckBox).Opacity = 1;
                    ((grdTXInfoProperties.GetControlFromGrid(13, column)) as CheckBox).IsEnabled = true;
                    ((grdTXInfoProperties.GetControlFromGrid(16, column)) as ComboBox).Opacity = 0.5;
                    ((grdTXInfoProperties.GetControlFromGrid(16, column)) as ComboBox).IsEnabled = false;
                    ((grdTXInfoProperties.GetControlFromGrid(16, column)) as ComboBox).SelectedIndex = -1;
                    ((grdTXInfoProperties.GetControlFromGrid(17, column)) as TextBox).Opacity = .5;
                    ((grdTXInfoProperties.GetControlFromGrid(17, column)) as TextBox).Text = "";
                    // Clears the bound value as well as the box, so a stale slot count is not sent
                    // with the next query.
                    TxInfoPropertiesPerCarrier[column - 1].NumberofContiguousSlots = "";
                }
                else
                {
                    ((grdTXInfoProperties.GetControlFromGrid(11, column)) as CheckBox).Opacity = 0.5;
                    ((grdTXInfoProperties.GetControlFromGrid(11, column)) as CheckBox).IsEnabled = false;
                    ((grdTXInfoProperties.GetControlFromGrid(11, column)) as CheckBox).IsChecked = false;
                    ((grdTXInfoProperties.GetControlFromGrid(12, column)) as TextBlock).Opacity = 0.5;
                    ((grdTXInfoProperties.GetControlFromGrid(14, column)) as TextBlock).Opacity = 0.5;
                    (grdTXInfoProperties.GetControlFromGrid(13, column) as CheckBox).Opacity = 0.50;
                    (grdTXInfoProperties.GetControlFromGrid(13, column) as CheckBox).IsEnabled = false;
                    (grdTXInfoProperties.GetControlFromGrid(13, column) as CheckBox).IsChecked = false;
                    ((grdTXInfoProperties.GetControlFromGrid(18, column)) as CheckBox).Opacity = 1;
                    ((grdTXInfoProperties.GetControlFromGrid(18, column)) as CheckBox).IsEnabled = true;
                    (((((grdTXInfoProperties.GetControlFromGrid(19, column))) as Grid).GetControlFromGrid(0, 0)) as TextBlock).Opacity = 1.0;
                    (((((grdTXInfoProperties.GetControlFromGrid(20, column))) as Grid).GetControlFromGrid(0, 0)) as TextBlock).Opacity = 1.0;
                    // An indeterminate or null IsChecked counts as unchecked.
                    bool ckboxChk = ((grdTXInfoProperties.GetControlFromGrid(15, column)) as CheckBox).IsChecked == true ? true : false;
                    // Without the multi-slot box checked, rows 16 and 17 keep whatever state they
                    // already had.
                    if (ckboxChk)
                    {
                        (grdTXInfoProperties.GetControlFromGrid(16, column) as ComboBox).Opacity = 1;
                        (grdTXInfoProperties.GetControlFromGrid(16, column) as ComboBox).IsEnabled = true;
                        (grdTXInfoProperties.GetControlFromGrid(16, column) as ComboBox).SelectedIndex = -1;
                        (grdTXInfoProperties.GetControlFromGrid(17, column) as TextBox).Opacity = 1;
                        (grdTXInfoProperties.GetControlFromGrid(17, column) as TextBox).Text = "";
                        TxInfoPropertiesPerCarrier[column - 1].NumberofContiguousSlots = "";
                    }
                }

                // Only LTE and SUB6 enable the bandwidth combo box and give the last row the
                // shared size group that keeps it visible.
                if (Technology == Technology.LTE || Technology == Technology.SUB6)
                {
                    (grdTXInfoProperties.GetControlFromGrid(6, column) as ComboBox).Opacity = 1;
                    (grdTXInfoProperties.GetControlFromGrid(6, column) as ComboBox).IsEnabled = true;
                    grdTXInfoProperties.RowDefinitions[NUM_TxInfo_PROPERTIES].SharedSizeGroup = "TXInfo";
                }
                else
                {
                    (grdTXInfoProperties.GetControlFromGrid(6, column) as ComboBox).Opacity = 0.5;
                    (grdTXInfoProperties.GetControlFromGrid(6, column) as ComboBox).IsEnabled = false;
                    (grdTXInfoProperties.GetControlFromGrid(6, column) as ComboBox).SelectedIndex = -1;
                    // Moving the last row into a separate group and setting its height to zero
                    // hides the power class row for other technologies.
                    grdTXInfoProperties.RowDefinitions[NUM_TxInfo_PROPERTIES].SharedSizeGroup = "HideTXInfo";
                    grdTXInfoProperties.RowDefinitions[NUM_TxInfo_PROPERTIES].Height = new GridLength(0);
                }

            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle technology");
            }
        }

        private void query_Tx_Info_Click(object sender, RoutedEventArgs e)
        {
            SetUpTXInfo();
        }

        /// <summary>
        /// Packs the carriers into the request, sends it through the target's MSMMDMTarget.CallAPI
        /// and logs the sent packet; on a result of 1 it logs the received packet and parses the
        /// reply. Any other result or an exception is logged as a failure, with the exception
        /// message added when its source is QMSL_CommandCenter.
        /// </summary>
        private void SetUpTXInfo()
        {
            byte Error = 0;
            int numProps = 0;

            try
            {
                this.TxInfoIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray(TxInfoPropertySets, TxInfoPropertiesPerCarrier, ref numProps);
                // The packing call reports how many properties it wrote through numProps, which
                // becomes the request's property count.
                this.TxInfoIn.NumProps = Convert.ToUInt32(numProps);

                // SendCommandToModem
                string sendPacket = string.Empty;
                string recPacket = string.Empty;

                // The API name is taken from the button's Tag; sendPacket and recPacket come back
                // filled by reference for logging.
                Error = TargetFactory.Target.MSMMDMTarget.CallAPI(btnTXInfo.Tag.ToString(), ref sendPacket, ref recPacket, GetSortedListFromCommandObject(this.TxInfoIn), (this.TxInfoIn), GetSortedListFromCommandObject(this.TxInfoOut), (this.TxInfoOut), true, true, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sendPacket);

                // A result of 1 counts as success here; only then is the output parsed.
                if (Error == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + recPacket);

                    ParseTXInfoOutput();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTXInfo.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTXInfo.Tag.ToString() + "()");

                // Only exceptions whose Source is QMSL_CommandCenter have their message logged;
                // others show just the generic failure line.
                if (ex.Source == "QMSL_CommandCenter")
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

        }

        /// <summary>
        /// Resets every column's PCL sub-grids, then reads TxInfoOut.Properties as id/value pairs
        /// and writes each value into the carrier that the most recent SubscriptionIndex id
        /// selected. Any failure, including a pair arriving before the first SubscriptionIndex, is
        /// caught and logged.
        /// </summary>
        private void ParseTXInfoOutput()
        {
            try
            {
                // Column 0 holds no carrier, so the reset starts at column 1.
                for (int column = 1; column < grdTXInfoProperties.ColumnDefinitions.Count; column++)
                {
                    Grid gridPCL = (grdTXInfoProperties.GetControlFromGrid(19, column) as Grid);

                    // Each sub-grid is cut back to one dimmed "---" cell, so a query shows only
                    // the entries of its own reply.
                    if (gridPCL != null && gridPCL.ColumnDefinitions.Count > 0)
                    {
                        ControlFactory.RemoveColumnsInGrid(gridPCL, 0, gridPCL.ColumnDefinitions.Count - 1);

                        gridPCL.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });

                        AddControlInGrid(GetQTextBlock(""), gridPCL, 0, 0);

                        ((gridPCL.GetControlFromGrid(0, 0) as TextBlock)).Text = "---";
                        ((gridPCL.GetControlFromGrid(0, 0) as TextBlock)).Opacity = 0.5;
                    }

                    Grid gridPCL1 = (grdTXInfoProperties.GetControlFromGrid(20, column) as Grid);

                    if (gridPCL1 != null && gridPCL1.ColumnDefinitions.Count > 0)
                    {
                        ControlFactory.RemoveColumnsInGrid(gridPCL1, 0, gridPCL1.ColumnDefinitions.Count - 1);

                        gridPCL1.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });

                        AddControlInGrid(GetQTextBlock(""), gridPCL1, 0, 0);

                        ((gridPCL1.GetControlFromGrid(0, 0) as TextBlock)).Text = "---";
                        ((gridPCL1.GetControlFromGrid(0, 0) as TextBlock)).Opacity = 0.5;
                    }

                }

                // Parse Output
                List<KeyValuePair<string, string>> txInfo = new List<KeyValuePair<string, string>>();

                // Parsing runs only when the count field matches the list length; for example
                // NumProperties 4 with four values gives two id/value pairs, while 0 or a mismatch
                // leaves every readout as it was.
                if (this.TxInfoOut.NumProperties > 0 && this.TxInfoOut.NumProperties == this.TxInfoOut.Properties.Count)
                {
                    int carrierIndex = -1;
                    // Even positions hold the property id and odd positions its value.
                    for (int i = 0; i < this.TxInfoOut.Properties.Count; i = i + 2)
                    {
                        uint propertyName = Convert.ToUInt32(this.TxInfoOut.Properties[i]);
                        long propertyValue = Convert.ToInt64(this.TxInfoOut.Properties[i + 1]);
                        switch ((Constants.QueryTxInfoPropertyTypes)propertyName)
                        {
                            case Constants.QueryTxInfoPropertyTypes.SubscriptionIndex:
                                // Each SubscriptionIndex id moves to the next selected carrier,
                                // starting from -1 so the first one lands on the first selected
                                // carrier; unchecked carriers get no results.
                                carrierIndex = GetNextActiveCarrierIndex(carrierIndex, this.TxInfoPropertiesPerCarrier);    //start from 0 carrier index, also skip all deselected carrier
                                // Init is called on the carrier before its results are filled in.
                                TxInfoPropertiesPerCarrier[carrierIndex].Init();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.RfmDevice:
                                TxInfoPropertiesPerCarrier[carrierIndex].RfmDevice = propertyValue.ToString();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.SignalPath:
                                TxInfoPropertiesPerCarrier[carrierIndex].SignalPath = propertyValue.ToString();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.AntennaPath:
                                TxInfoPropertiesPerCarrier[carrierIndex].AntennaPath = propertyValue.ToString();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.ActionTargetMaxTxPower:
                                // The two power readouts go into the response list, which shares
                                // the carrier index with the properties list.
                                TxInfoResponsePropertiesPerCarrier[carrierIndex].TargetMaxTxPower = propertyValue.ToString();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.ActionDesiredTxPowerLimitNV:
                                TxInfoResponsePropertiesPerCarrier[carrierIndex].DesiredTxPowerLimit = propertyValue.ToString();
                                break;
                            case Constants.QueryTxInfoPropertyTypes.PCLIndex:
                                // Stored only; the PCL index cell is written when the matching
                                // PCLSpecificPower id arrives, so the index must come before its
                                // power in the reply.
                                TxInfoPropertiesPerCarrier[carrierIndex].PCLIndex = propertyValue.ToString();
                                break;

                            case Constants.QueryTxInfoPropertyTypes.PCLSpecificPower:
                                // The raw value is shown in dBm, for example 2350 becomes 23.50
                                // with the "n" format's two decimals.
                                TxInfoPropertiesPerCarrier[carrierIndex].PCLSpecificPower = string.Format("{0:n}", (Convert.ToDouble(propertyValue) * .01)); //for now, defaulting response to dBm particular. if user changes response unit, corresponding change will be made internally
                                Grid gridPCL0 = (grdTXInfoProperties.GetControlFromGrid(19, carrierIndex + 1) as Grid);
                                (gridPCL0.GetControlFromGrid(0, 0) as TextBlock).Opacity = 1;
                                // Fills the trailing empty cell and appends a new one: after a
                                // reset the grid has one cell, so the first PCL entry overwrites
                                // cell 0 and adds cell 1, and n entries leave n filled cells plus
                                // one empty cell.
                                int colCount = gridPCL0.ColumnDefinitions.Count - 1;
                                // The index text is the PCLIndex stored for this carrier, which is
                                // the last PCLIndex id seen before this power.
                                if (gridPCL0.ColumnDefinitions.Count > 0) (gridPCL0.GetControlFromGrid(0, colCount) as TextBlock).Text = TxInfoPropertiesPerCarrier[carrierIndex].PCLIndex;
                                gridPCL0.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });
                                colCount = gridPCL0.ColumnDefinitions.Count - 1;
                                AddControlInGrid(GetQTextBlock(""), gridPCL0, 0, colCount);
                                // The power table in row 20 grows in the same way, keeping index
                                // and power cells at matching positions.
                                Grid gridPCL1 = (grdTXInfoProperties.GetControlFromGrid(20, carrierIndex + 1) as Grid);
                                (gridPCL1.GetControlFromGrid(0, 0) as TextBlock).Opacity = 1;
                                colCount = gridPCL1.ColumnDefinitions.Count - 1;
                                if (gridPCL1.ColumnDefinitions.Count > 0) (gridPCL1.GetControlFromGrid(0, colCount) as TextBlock).Text = TxInfoPropertiesPerCarrier[carrierIndex].PCLSpecificPower;
                                gridPCL1.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(35) });
                                colCount = gridPCL1.ColumnDefinitions.Count - 1;
                                AddControlInGrid(GetQTextBlock(""), gridPCL1, 0, colCount);
                                break;

                            case Constants.QueryTxInfoPropertyTypes.PowerClass:
                                // Values 1 to 6 map to the texts below; any other value, such as
                                // 7, leaves the previous power class text in place.
                                switch (propertyValue)
                                {
                                    case 1:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class1";
                                        break;
                                    case 2:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class2";
                                        break;
                                    case 3:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class1,2";
                                        break;
                                    case 4:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class3";
                                        break;
                                    case 5:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class1,3";
                                        break;
                                    case 6:
                                        TxInfoPropertiesPerCarrier[carrierIndex].PowerClass = "Power Class2,3";
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to parse TXInfo output");
            }
        }

        /// <summary>
        /// Returns the first index after currentCarrierIndex whose SelectCarrier converts to true,
        /// or the list count when none remains. For example, from -1 with carriers selected as
        /// false, true the result is 1.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<TxInfoProperties> txinfoPropertyList)
        {
            int nextCarrierIndex = currentCarrierIndex;
            nextCarrierIndex++;
            while (nextCarrierIndex < txinfoPropertyList.Count)
            {
                if (!Convert.ToBoolean(txinfoPropertyList[nextCarrierIndex].SelectCarrier))
                {
                    nextCarrierIndex++;
                    continue;
                }
                break;
            }
            return nextCarrierIndex;
        }

        /// <summary>
        /// Only the PCL power unit selector triggers a conversion; failures are caught and logged.
        /// </summary>
        private void pcl_power_response_unit_changed(object sender, UnitSelectionEventArgs e)
        {
            try
            {
                var txInfoUnits = sender as TextDropDown;
                if (unitConvPCLPower == txInfoUnits)
                {
                    //Here we calculate value and send to the control
                    ConvertPCLPowerUnits(Convert.ToDouble(e.SelectedUnit), QueryTxInfoPropertyTypes.PCLSpecificPower);
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to change Tx info unit");
            }
        }

        /// <summary>
        /// Runs on both check and uncheck of the multi-slot box in row 15; nothing happens while
        /// the column has no technology selected.
        /// </summary>
        private void multiSlot_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // The checkbox's grid column gives the carrier, using the index rule column minus one.
            int colChkBox = Grid.GetColumn(chk);
            if (TxInfoPropertiesPerCarrier[colChkBox - 1].Technology.ValueSelected != null)
            {
                // Rows 16 and 17 open only when the box is checked and the technology's selected
                // value is "2"; either way the modulation selection and slot count are cleared.
                if ((Convert.ToBoolean(chk.IsChecked)) && TxInfoPropertiesPerCarrier[colChkBox - 1].Technology.ValueSelected.Equals("2"))
                {
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).Opacity = 1;
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).IsEnabled = true;
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).SelectedIndex = -1;
                    (grdTXInfoProperties.GetControlFromGrid(17, colChkBox) as TextBox).Opacity = 1;
                    (grdTXInfoProperties.GetControlFromGrid(17, colChkBox) as TextBox).Text = "";
                    TxInfoPropertiesPerCarrier[colChkBox - 1].NumberofContiguousSlots = "";
                }
                else
                {
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).Opacity = .5;
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).IsEnabled = false;
                    (grdTXInfoProperties.GetControlFromGrid(16, colChkBox) as ComboBox).SelectedIndex = -1;
                    (grdTXInfoProperties.GetControlFromGrid(17, colChkBox) as TextBox).Opacity = 0.5;
                    (grdTXInfoProperties.GetControlFromGrid(17, colChkBox) as TextBox).Text = "";
                    TxInfoPropertiesPerCarrier[colChkBox - 1].NumberofContiguousSlots = "";
                }
            }
        }

        /// <summary>
        /// Multiplies the number in every cell of the PCL power sub-grid in row 20 of column 1 by
        /// multiplier and shows it with two decimals. For example 23.50 with factor 100 becomes
        /// 2,350.00 in a culture using commas for grouping, and 2,350.00 with factor .01 returns to
        /// 23.50; a cell whose text is not a number throws and is logged.
        /// </summary>
        private void ConvertPCLPowerUnits(double multiplier, QueryTxInfoPropertyTypes txInfoUnitType)
        {
            try
            {
                switch (txInfoUnitType)
                {
                    case QueryTxInfoPropertyTypes.PCLSpecificPower:
                        Grid pclPwr = (grdTXInfoProperties.GetControlFromGrid(20, 1) as Grid);
                        for (int column = 0; column < pclPwr.ColumnDefinitions.Count; column++)
                        {
                            double pwrValue = Convert.ToDouble((pclPwr.GetControlFromGrid(0, column) as TextBlock).Text);
                            (pclPwr.GetControlFromGrid(0, column) as TextBlock).Text = string.Format("{0:n}", pwrValue * multiplier);
                        }
                        break;
                    default:
                        break;

                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to change Tx Info unit for: " + txInfoUnitType.ToString());
            }
        }
        /// <summary>
        /// Only LTE and SUB6 set bandwidth items; for any other technology the combo box keeps its
        /// current items.
        /// </summary>
        private void SetBandwidthEnum(QComboBoxViewModel qComboBoxViewModel, Technology technology)
        {
            if (technology == Constants.Technology.LTE)
                SetLTEBandwidthEnum(qComboBoxViewModel);
            else if (technology == Constants.Technology.SUB6)
                SetSub6BandwidthEnum(qComboBoxViewModel);
        }

        /// <summary>
        /// The LTE list comes from the Bandwidth enum.
        /// </summary>
        private void SetLTEBandwidthEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            qComboBoxViewModel.SetComboBoxDataContext<Constants.Bandwidth>();
        }

        /// <summary>
        /// The SUB6 list comes from the NR5G BandwidthKhz enum.
        /// </summary>
        private void SetSub6BandwidthEnum(QComboBoxViewModel qComboBoxViewModel)
        {
            qComboBoxViewModel.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
        }

    }

}
