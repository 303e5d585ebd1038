/*
 * Builds and drives a WPF panel for inter-RAT configuration. Up to four carrier columns of target
 * and source settings are created in code, each bound to an IRATConfigProperties object, and a
 * beam-pair table is edited beside them. The setup, tune-away, tune-back and abort buttons turn
 * those objects into a property byte array, append 12-byte type/value records to it, and send it
 * through the target's QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG call, logging the exchange. Beam pairs
 * move between the table, each carrier's beamPairData, XML files and saved panel state. Source
 * paths are fetched from other panels over the Notification bus: lookup_Click sends a request, and
 * the HandleNotification overloads write the reply into the first carrier. Handlers share state
 * such as the source column counter, the chosen technology and the pending source slot, so they
 * depend on the order in which the UI calls them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IRATConfigure;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA;
using Logs = RALNOZA.QRCT.ModuleLib.Logs;
using Target = RALNOZA.QRCT.ModuleLib.Targets;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    /// <summary>
    /// Interaction logic for IRATConfigureUserControl.xaml
    /// </summary>
    public partial class IRATConfigureUserControl : QUserControl, INotificiation
    {
        /// <summary>
        /// The TRM card
        /// </summary>
        private TRMCard m_trmCard;

        /// <summary>
        /// The m_ca combo query
        /// </summary>
        private CAComboQuery m_caComboQuery;

        /// <summary>
        /// The PANE l NAME
        /// </summary>
        private String PANEL_NAME = "IRAT_Configure_";

        /// <summary>
        /// The currently selected technology.
        /// </summary>
        public string technology;

        /// <summary>
        /// The itemlist used to show beampair data in the Beampair Tab
        /// </summary>
        public ObservableCollection<Item> itemList = new ObservableCollection<Item>();

        /// <summary>
        /// The XML filename
        /// </summary>
        private String xmlFilename = "";

        /// <summary>
        /// Value of currently selected PathSource
        /// </summary>
        private QComboBoxViewModel OriginPath1 = null, OriginPath2 = null, OriginPath3 = null;

        /// <summary>
        /// The lookup buttons
        /// </summary>
        private QToolbarItem GetPath1 = null, GetPath2 = null, GetPath3 = null;

        /// <summary>
        /// The integer column indicates overall how many Source Properties were created
        /// </summary>
        private int col = 0, iratSrcPath = -1;
        
        /// <summary>
        /// Delegate for updating based on messages sent/received from other controls
        /// </summary>
        private Delegate messageSendDelegate;

        /// <summary>
        /// Gets or sets the message send delegate.
        /// </summary>
        /// <value>
        /// The message send delegate.
        /// </value>
        public Delegate MessageSendDelegate
        {
            // Write-only property: callers can replace the stored delegate in messageSendDelegate
            // but cannot read it back through this property.
            set { this.messageSendDelegate = value; }
        }

        /// <summary>
        /// State of commands on the target
        /// </summary>
        private IRATConfigIn IRATConfigIn { get; set; }
        /// <summary>
        /// Holds the error code fields. The constructor seeds both with "---" and makes this object
        /// the DataContext of tblErrorCode and tblErrorCodeSpecific, so the panel shows
        /// placeholders before anything sets them.
        /// </summary>
        private IRATConfigOut IRATConfigOut { get; set; }

        /// <summary>
        /// To maintain the data of the combo box Setting the data to the objects of RRAIRATConfigProperties Class
        /// </summary>
        private List<PropertySet> IRATConfigPropertySets { get; set; }

        /// <summary>
        /// To maintain a list of the properties set in the datagrid
        /// </summary>
        private List<IRATConfigProperties> IRATConfigPropertiesPerCarrier { get; set; }

        /// <summary>
        /// State of commands on the Source
        /// </summary>
        private IRATConfigIn IRATTuneConfigIn { get; set; }

        /// <summary>
        /// The cmb band
        /// </summary>
        private ComboBox cmbBand { get; set; }

        /// <summary>
        /// The cmb bandwidth
        /// </summary>
        private ComboBox cmbBandwidth { get; set; }
		
		private IRATTuneIn IRATTuneIn { get; set; }

        /// <summary>
        /// Open or closed flags for the two target sections (TgtExpander[0] and [1]) and the three
        /// source sections (SrcExpander[0] to [2]). Each PreviewMouseDown handler flips its own
        /// flag and passes the new value to the matching row toggler.
        /// </summary>
        private IRATConfigureExpanderStatus iratConfigureExpanderStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Target grid rows shown or hidden by the primary expander. InitializeExpanders fills this
        /// with the PRI_* indexes of XamlTargetRow, which are used directly as grid row indexes.
        /// </summary>
        private List<int> tgt0Rows
        {
            get;
            set;
        }
        /// <summary>
        /// Target grid rows shown or hidden by the diversity expander (the DIV_* indexes).
        /// </summary>
        private List<int> tgt1Rows
        {
            get;
            set;
        }
        /// <summary>
        /// Source grid rows for path slot 1. The list includes the SOURCE_1 row, so collapsing this
        /// section hides the path-source combo and its lookup button together with the device,
        /// signal path, antenna path and PLL id boxes.
        /// </summary>
        private List<int> src1Rows
        {
            get;
            set;
        }
        /// <summary>
        /// Source grid rows for path slot 2, laid out the same way as slot 1.
        /// </summary>
        private List<int> src2Rows
        {
            get;
            set;
        }
        /// <summary>
        /// Source grid rows for path slot 3, laid out the same way as slot 1.
        /// </summary>
        private List<int> src3Rows
        {
            get;
            set;
        }

        /// <summary>
        /// Construction order matters. InitializeComponent creates the XAML elements (error text
        /// blocks, property grids, beam table) that the later steps bind to. The carrier lists must
        /// exist before AddProperties builds the first carrier column. Registering with
        /// Notification at the end lets the HandleNotification overloads receive path replies.
        /// </summary>
        public IRATConfigureUserControl()
        {
            InitializeComponent();

            this.IRATConfigIn = new IRATConfigIn();
            this.IRATConfigOut = new IRATConfigOut() { ErrorCode = "---", ErrorCodeSpecific = "---" };
            this.tblErrorCode.DataContext = this.IRATConfigOut;
            this.tblErrorCodeSpecific.DataContext = this.IRATConfigOut;
            this.IRATConfigPropertySets = new List<PropertySet>();
            this.IRATConfigPropertiesPerCarrier = new List<IRATConfigProperties>();
            this.IRATTuneIn = new IRATTuneIn();
            this.IRATTuneConfigIn = new IRATConfigIn();
            this.m_trmCard = new TRMCard();
            this.m_caComboQuery = new CAComboQuery();
            // Gives the CA combo query window a reference back to this control.
            this.m_caComboQuery.IRATConfigureUserControl = this;
            // Builds carrier column 1 in both grids. RemoveProperties never goes below one
            // carrier, so from here on the first carrier, and its grid column 1, always exists.
            AddProperties();
            InitializeExpanders();

            //IRAT BeamPair
            this.dataGridBeamPairs.DataContext = itemList;

            Notification.RegisterToReceive(this);
        }
        /// <summary>
        /// Creates the expander state and the five row lists, then collapses every section to zero
        /// height. The expander argument is null here, so no arrow icon is replaced at startup.
        /// </summary>
        private void InitializeExpanders()
        {
            iratConfigureExpanderStatus = new IRATConfigureExpanderStatus();

            tgt0Rows = new List<int>()
            {
                (int)XamlTargetRow.PRI_DEVICE,  (int)XamlTargetRow.PRI_SIGPATH, (int)XamlTargetRow.PRI_ANTPATH, (int)XamlTargetRow.PRI_PLLID
            };

            ToggleTargetExpander(false, tgt0Rows, null);

            tgt1Rows = new List<int>()
            {
                (int)XamlTargetRow.DIV_DEVICE, (int)XamlTargetRow.DIV_SIGPATH,(int)XamlTargetRow.DIV_ANTPATH,(int)XamlTargetRow.DIV_PLLID
            };
            ToggleTargetExpander(false, tgt1Rows, null);

            src1Rows = new List<int>()
            {
                (int)XamlSourceRow.SOURCE_1, (int)XamlSourceRow.DEVICE_1,  (int)XamlSourceRow.SIGPATH_1, (int)XamlSourceRow.ANTPATH_1, (int)XamlSourceRow.PLLID_1
            };
            ToggleSourceExpander(false, src1Rows, null);

            src2Rows = new List<int>()
            {
                (int)XamlSourceRow.SOURCE_2, (int)XamlSourceRow.DEVICE_2,  (int)XamlSourceRow.SIGPATH_2, (int)XamlSourceRow.ANTPATH_2, (int)XamlSourceRow.PLLID_2
            };            
            ToggleSourceExpander(false, src2Rows, null);

            src3Rows = new List<int>()
            {
                (int)XamlSourceRow.SOURCE_3, (int)XamlSourceRow.DEVICE_3, (int)XamlSourceRow.SIGPATH_3,(int)XamlSourceRow.ANTPATH_3, (int)XamlSourceRow.PLLID_3
            };
            ToggleSourceExpander(false, src3Rows, null);
        }
        /// <summary>
        /// Handles the Click event of the bnTuneaway control.
        /// Configiure Tuneaway function
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bnTuneaway_Click(object sender, EventArgs e)
        {
            // Sends the tune-away action for every carrier; the packet is built in setupTuneAway.
            this.setupTuneAway();
        }

        /// <summary>
        /// Handles the Click event of the bnTuneback control.
        /// Configiure Tuneback function
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bnTuneback_Click(object sender, EventArgs e)
        {
            // Sends the tune-back action for every carrier; the packet is built in setupTuneBack.
            this.setupTuneBack();
        }
        /// <summary>
        /// Setting the Enum to a particular combo box based on the technology Selected
        /// </summary>
        /// <param name="qComboBoxViewModel">QComboBoxViewModel of input Band for Target or Source</param>
        /// <param name="Technology">The technology.</param>
        private void SetTechologySpecificBandEnum(QComboBoxViewModel qComboBoxViewModel, Constants.IRAT.Technology Technology)
        {
            // A null view model is ignored. Otherwise the items are cleared first, so the list
            // never keeps bands from the technology chosen before. HDR uses the CDMA band list. A
            // technology with no case here leaves the combo empty.
            if (qComboBoxViewModel != null)
            {
                qComboBoxViewModel.RemoveAllItems();
                switch (Technology)
                {
                    case Constants.IRAT.Technology.CDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                        break;
                    case Constants.IRAT.Technology.WCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.WCDMABands>();
                        break;
                    case Constants.IRAT.Technology.GSM:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.GSMBands>();
                        break;
                    case Constants.IRAT.Technology.LTE:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.LTEBands>();
                        break;
                    case Constants.IRAT.Technology.TD_SCDMA:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.TDSCDMABands>();
                        break;
                    case Constants.IRAT.Technology.HDR:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.CDMABands>();
                        break;
                    case Constants.IRAT.Technology.NR5G:
                        qComboBoxViewModel.SetComboBoxDataContext<Constants.Bands.NR5G>();
                        break;
                }
            }
        }

        /// <summary>
        /// Configure In IRAT's
        /// </summary>
        private void btnSetup_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // One handler serves more than one setup button and tells them apart by caption. When
            // the upper-cased caption is "SETUP PRX IRAT", every carrier's diversity device,
            // signal path, antenna path and PLL id are set to null before the packet is built. The
            // nulled values stay in the carrier objects until they are entered again. Any other
            // caption leaves those fields as they are.
            System.Windows.Controls.Button name = (System.Windows.Controls.Button)sender;
            foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
            {
                if (name.Content.ToString().ToUpper() == "SETUP PRX IRAT")
                {
                    irp.DivDevice = null;
                    irp.DivSigPath = null;
                    irp.DivAntennaPath = null;
                    irp.DivPLLID = null;
                }
            }
            setupConfigIRAT();
        }

        /// <summary>
        /// Adds the properties.
        /// </summary>
        private void AddProperties()
        {
            // Caps the panel at four carriers; further calls do nothing. The target column is
            // added before the new carrier joins the list, because AddTargetProperties derives its
            // grid column from the current count. For example, a count of 0 gives column 1. The
            // remove button is made visible after every add.
            if (IRATConfigPropertiesPerCarrier.Count < 4)
            {
                IRATConfigProperties tempICP = new IRATConfigProperties();

                AddTargetProperties(tempICP);
                AddSourceProperties(tempICP);

                IRATConfigPropertiesPerCarrier.Add(tempICP);

                btnRemoveIRATProperties.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Removes the properties.
        /// </summary>
        private void RemoveProperties()
        {
            // At least one carrier is always kept. The last carrier's column Count is removed from
            // the target grid, and its two columns this.col-1 and this.col (inputs and lookup
            // buttons) are removed from the source grid. Example with three carriers: target
            // column 3 goes, source columns 5 and 6 go, this.col drops from 6 to 4, and list index
            // 2 is removed. The local col hides the field, which is why the field is written as
            // this.col.
            if (IRATConfigPropertiesPerCarrier.Count > 1)
            {
                btnRemoveIRATProperties.Visibility = Visibility.Visible;

                int col = IRATConfigPropertiesPerCarrier.Count;

                ControlFactory.RemoveColumnsInGrid(grdIRATProperties, col, col);
                ControlFactory.RemoveColumnsInGrid(grdIRATSourceProperties, this.col - 1, this.col);
                this.col = this.col - 2;
                IRATConfigPropertiesPerCarrier.RemoveAt(col - 1);

                if (IRATConfigPropertiesPerCarrier.Count == 1)
                {
                    btnRemoveIRATProperties.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Adds the target (Primary and Seconday) properties to the UI
        /// </summary>
        /// <param name="icp">The icp.</param>
        private void AddTargetProperties(IRATConfigProperties icp)
        {
            // Carrier n (0-based) gets target column n+1, because the list count is read before
            // the carrier is added. cmbTechnology_SelectionChanged and ChkPLLIDExist_Checked
            // reverse this by subtracting 1 from a control's grid column.
            int col = IRATConfigPropertiesPerCarrier.Count + 1;

            grdIRATProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

            // Walks every target row index up to ROW_COUNT inclusive. The header row, the two
            // expander rows and ROW_COUNT itself have no case, so those cells get no control.
            for (int row = (int)XamlTargetRow.TARGET_HDR; row <= (int)XamlTargetRow.ROW_COUNT; row++)
            {
                switch ((XamlTargetRow)row)
                {
                    case XamlTargetRow.SUBSCRIBER:
                        icp.Subscriber = AddComboBox<Constants.SubscriptionIndex>(grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.TECH:
                        // The technology combo is built here instead of through AddComboBox
                        // because its ComboBox must be kept to attach
                        // cmbTechnology_SelectionChanged. That handler fills this carrier's band
                        // and bandwidth lists.
                        icp.Technology = new QComboBoxViewModel();
                        icp.Technology.SetComboBoxDataContext<Constants.IRAT.Technology>();

                        ComboBox tech = ControlFactory.GetQComboBox(icp.Technology);

                        ControlFactory.AddControlInGrid(tech, grdIRATProperties, row, col);

                        tech.SelectionChanged += cmbTechnology_SelectionChanged;
                        break;
                    case XamlTargetRow.PRI_DEVICE: // Add Device
                        AddTextBox("PriDevice", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.PRI_SIGPATH: // Add Sigpath
                        AddTextBox("PriSigPath", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.PRI_ANTPATH: // Add Antpath
                        AddTextBox("PriAntennaPath", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.PRI_PLLID: // Add PLLID
                        #region
                        // The PLL id text box is bound two-way to PriPLLID but starts disabled.
                        // The check box beside it enables the box, and unchecking it empties
                        // PriPLLID through ChkPLLIDExist_Checked. The text box must stay
                        // Children[0] and the check box Children[1], because
                        // ChkPLLIDExist_Checked, ToggleState and ApplySelectedTRMValues reach them
                        // by those indexes.
                        Binding pllbinding = new Binding("PriPLLID");
                        pllbinding.Source = icp;
                        pllbinding.Mode = BindingMode.TwoWay;

                        TextBox ll = ControlFactory.GetQTextBox(String.Empty, pllbinding, 0, 0);

                        ll.IsEnabled = false;

                        StackPanel sppllid = new StackPanel();

                        sppllid.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        ll.Width = 60;
                        sppllid.Width = 80;
                        sppllid.Children.Add(ll);

                        CheckBox ch = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, true, null, VerticalAlignment.Center, HorizontalAlignment.Right);

                        ch.IsChecked = false;
                        // Checked and Unchecked go to the same handler, which reads IsChecked to
                        // tell them apart.
                        ch.Checked += ChkPLLIDExist_Checked;
                        ch.Unchecked += ChkPLLIDExist_Checked;

                        sppllid.Children.Add(ch);
                        sppllid.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                        ControlFactory.AddControlInGrid(sppllid, grdIRATProperties, row, col);
                        #endregion
                        break;
                    case XamlTargetRow.DIV_DEVICE:
                        Binding bDevice = new Binding("DivDevice");
                        bDevice.Source = icp;

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(String.Empty, bDevice, 0, 0), grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.DIV_SIGPATH:
                        AddTextBox("DivSigPath", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.DIV_ANTPATH:
                        AddTextBox("DivAntennaPath", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.DIV_PLLID:
                        #region
                        // Same layout and child order as the primary PLL id cell, bound to
                        // DivPLLID.
                        Binding pllbinding2 = new Binding("DivPLLID");
                        pllbinding2.Source = icp;
                        pllbinding2.Mode = BindingMode.TwoWay;

                        TextBox ll2 = ControlFactory.GetQTextBox(String.Empty, pllbinding2, 0, 0);

                        ll2.IsEnabled = false;

                        StackPanel sppllid2 = new StackPanel();

                        sppllid2.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        ll2.Width = 60;
                        sppllid2.Width = 80;
                        sppllid2.Children.Add(ll2);

                        CheckBox ch2 = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, true, null, VerticalAlignment.Center, HorizontalAlignment.Right);

                        ch2.IsChecked = false;
                        ch2.Checked += ChkPLLIDExist_Checked;
                        ch2.Unchecked += ChkPLLIDExist_Checked;

                        sppllid2.Children.Add(ch2);
                        sppllid2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                        ControlFactory.AddControlInGrid(sppllid2, grdIRATProperties, row, col);
                        #endregion
                        break;
                    case XamlTargetRow.BAND:
                        // Band starts as an empty view model; its items arrive only when a
                        // technology is chosen. cmbBand is overwritten with each new carrier's
                        // combo, so it points at the newest column until the technology handler
                        // repoints it.
                        icp.Band = new QComboBoxViewModel();

                        cmbBand = ControlFactory.GetQComboBox(icp.Band);
                        ControlFactory.AddControlInGrid(cmbBand, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.CHANNEL:
                        AddTextBox("Channel", icp, grdIRATProperties, row, col);
                        break;
                    case XamlTargetRow.BANDWIDTH:
                        // Bandwidth also starts empty. Only LTE and NR5G later fill and enable it.
                        icp.Bandwidth = new QComboBoxViewModel();

                        cmbBandwidth = ControlFactory.GetQComboBox(icp.Bandwidth);
                        ControlFactory.AddControlInGrid(cmbBandwidth, grdIRATProperties, row, col);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the source properties.
        /// </summary>
        /// <param name="icp">The icp.</param>
        private void AddSourceProperties(IRATConfigProperties icp)
        {
            // The field col counts source-grid columns across all carriers. It is raised here to
            // the new input column and raised again at the end past the lookup column. So carrier
            // k (0-based) uses column 2k+1 for inputs and 2k+2 for lookup buttons, and col ends at
            // twice the carrier count. Example: the second carrier moves col from 2 to 3, fills
            // columns 3 and 4, and leaves col at 4.
            col++;
            string tempBinding = "";

            // Each carrier adds an 80-pixel input column and a 20-pixel column for the lookup
            // buttons.
            grdIRATSourceProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            grdIRATSourceProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });

            for (int row = (int)XamlSourceRow.SOURCE_HDR; row <= (int)XamlSourceRow.ROW_COUNT; row++)
            {
                // The row enum name doubles as the binding path. The DEVICE_n, SIGPATH_n,
                // ANTPATH_n and PLLID_n members must therefore keep the names of the matching
                // IRATConfigProperties properties, which HandleNotification also writes to
                // directly.
                tempBinding = ((XamlSourceRow)row).ToString();

                switch ((XamlSourceRow)row)
                {
                    case XamlSourceRow.SUBSCRIPTION: // Add the Subscrition
                        icp.SrcSub = AddComboBox<Constants.SubscriptionIndex>(grdIRATSourceProperties, row, col);
                        break;
                    case XamlSourceRow.TECH: // Add the Source Technology
                        icp.SrcTech = AddComboBox<Constants.IRAT.Technology>(grdIRATSourceProperties, row, col);
                        break;
                    case XamlSourceRow.SOURCE_1: // Add the Path + Lookup Button
                        // OriginPathN and GetPathN are replaced by each new carrier, so they refer
                        // to the newest carrier's path-source combos and lookup buttons.
                        // lookup_Click reads the selected path index from these fields.
                        OriginPath1 = AddComboBox<Constants.PathSource>(grdIRATSourceProperties, row, col);
                        // The button's Tag carries the slot number. lookup_Click uses it to pick
                        // the combo, and HandleNotification uses it to pick which
                        // DEVICE/SIGPATH/ANTPATH/PLLID set to fill.
                        GetPath1 = AddLookupButton(grdIRATSourceProperties, row, col + 1, 1);
                        break;
                    case XamlSourceRow.SOURCE_2: // Add the Path + Lookup Button
                        OriginPath2 = AddComboBox<Constants.PathSource>(grdIRATSourceProperties, row, col);
                        GetPath2 = AddLookupButton(grdIRATSourceProperties, row, col + 1, 2);
                        break;
                    case XamlSourceRow.SOURCE_3: // Add the Path + Lookup Button
                        OriginPath3 = AddComboBox<Constants.PathSource>(grdIRATSourceProperties, row, col);
                        GetPath3 = AddLookupButton(grdIRATSourceProperties, row, col + 1, 3);
                        break;
                    case XamlSourceRow.DEVICE_1:
                    case XamlSourceRow.SIGPATH_1:
                    case XamlSourceRow.ANTPATH_1:
                    case XamlSourceRow.PLLID_1:
                    case XamlSourceRow.DEVICE_2:
                    case XamlSourceRow.SIGPATH_2:
                    case XamlSourceRow.ANTPATH_2:
                    case XamlSourceRow.PLLID_2:
                    case XamlSourceRow.DEVICE_3:
                    case XamlSourceRow.SIGPATH_3:
                    case XamlSourceRow.ANTPATH_3:
                    case XamlSourceRow.PLLID_3:
                        AddTextBox(tempBinding, icp, grdIRATSourceProperties, row, col); // Add all of the Source Textboxes
                        break;
                }
            }
            col++;
        }

        /// <summary>
        /// Binds a component to a datasource
        /// </summary>
        /// <param name="binding">property name</param>
        /// <param name="source">datasource</param>
        /// <param name="grid">grid parent</param>
        /// <param name="row">row number</param>
        /// <param name="col">column number</param>
        private void AddTextBox(string binding, IRATConfigProperties source, Grid grid, int row, int col)
        {
            TextBox tb;

            #region
            // The two-way binding writes edits in the box straight into the carrier object, which
            // setupConfigIRAT and SavePanelState later read. The binding path must name a property
            // of IRATConfigProperties; a path that names none binds to nothing, and the box stays
            // empty.
            Binding SourceBinding = new Binding(binding);

            SourceBinding.Source = source;
            SourceBinding.Mode = BindingMode.TwoWay;

            tb = ControlFactory.GetQTextBox(String.Empty, SourceBinding, 0, 0);

            ControlFactory.AddControlInGrid(tb, grid, row, col);
            #endregion
        }

        /// <summary>
        /// Binds a datasource and QComboBoxViewModel to a component
        /// </summary>
        /// <typeparam name="contents">enum type</typeparam>
        /// <param name="source">datasource</param>
        /// <param name="row">row number</param>
        /// <param name="col">column number</param>
        private QComboBoxViewModel AddComboBox<contents>(Grid source, int row, int col)
        {
            #region
            // Returns the view model rather than the ComboBox, so the caller stores it on the
            // carrier, and the choice is later read through ValueSelected instead of from the
            // control. The type argument decides which enum values are offered.
            QComboBoxViewModel SourceBinding = new QComboBoxViewModel();

            SourceBinding.SetComboBoxDataContext<contents>();

            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(SourceBinding), source, row, col);

            return SourceBinding;
            #endregion
        }

        /// <summary>
        /// Handles the Click event of the rra control.
        /// Opens the TRM [Or CA Combo qeury] Form depending on the technology selected.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void rra_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Chooses the query window from the shared technology field, which holds the text of
            // the technology last chosen in any carrier column. LTE and NR5G open the CA combo
            // query. Any other value, including null before any choice, opens the TRM card.
            if (this.technology != null && (this.technology.ToUpper() == "LTE" || this.technology.ToUpper() == "NR5G"))
            {
                this.btnCAComboQuery_Click(sender, e);
            }
            else
            {
                this.btnTRMQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnTRMQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnTRMQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The TRM card is created in the constructor; it is recreated here only if the field
            // has been set to null.
            if (this.m_trmCard == null)
            {
                this.m_trmCard = new TRMCard();
            }

            // The back reference is set on every open so the card can call ApplySelectedTRMValues
            // on this control. The DL/UL count and bandwidth controls are hidden before Show.
            this.m_trmCard.IRATConfigureUserControl = this;
            this.m_trmCard.RepopulateDataSelection(1, 1);
            this.m_trmCard.tblDLCount.Visibility = Visibility.Collapsed;
            this.m_trmCard.cmbDLCount.Visibility = Visibility.Collapsed;
            this.m_trmCard.tblULCount.Visibility = Visibility.Collapsed;
            this.m_trmCard.cmbULCount.Visibility = Visibility.Collapsed;
            this.m_trmCard.tblBandwidth.Visibility = Visibility.Collapsed;
            this.m_trmCard.Show();
        }

        /// <summary>
        /// Handles the Click event of the btnCAComboQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnCAComboQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The same window instance is shown on every click; a new one is created only if the
            // field is null.
            if (this.m_caComboQuery == null)
            {
                this.m_caComboQuery = new CAComboQuery();
            }

            this.m_caComboQuery.Show();
        }

        /// <summary>
        /// Appends the property type and value.
        /// </summary>
        /// <param name="sourceBytes">The source bytes.</param>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns>Union of source bytes, type, and value</returns>
        public static byte[] AppendPropertyTypeValue(byte[] sourceBytes, int type, long value)
        {
            // Each call returns a new array 12 bytes longer: a 4-byte int type followed by an
            // 8-byte long value, both in BitConverter's machine byte order. Example: a 24-byte
            // input (two records) with type 5 and value 1 gives 36 bytes, with the type at offsets
            // 24–27 and the value at 28–35. Callers must raise NumProperties themselves.
            // LogProperties relies on this fixed 12-byte stride. A null sourceBytes throws on
            // Length.
            byte[] buffer = new byte[sourceBytes.Length + 12];
            byte[] newTypeBytes = BitConverter.GetBytes(type);
            byte[] newValueBytes = BitConverter.GetBytes(value);

            Array.Copy(sourceBytes, 0, buffer, 0, sourceBytes.Length);
            int currentPos = sourceBytes.Length;

            Array.Copy(newTypeBytes, 0, buffer, currentPos, newTypeBytes.Length);
            Array.Copy(newValueBytes, 0, buffer, currentPos + newTypeBytes.Length, newValueBytes.Length);

            return buffer;
        }

        /// <summary>
        /// Appends the beam pair data.
        /// </summary>
        /// <param name="IRATConfigProperties">The irat configuration properties.</param>
        private void AppendBeamPairData(IRATConfigProperties IRATConfigProperties)
        {
            // Writes the possible group and then the in-gap group, each as a BEAM_CNT record
            // followed by BEAM_ID records, and raises NumProperties once per record. The count
            // record uses the full list size, including pairs that have no ids and therefore get
            // no BEAM_ID record.
            long val = IRATConfigProperties.beamPairData.possibleBeamGroup.beamPairs.Count;

            IRATConfigIn.Properties = AppendPropertyTypeValue(IRATConfigIn.Properties, (int)Constants.IRATConfig.PropertyTypes.BEAM_CNT, val);
            IRATConfigIn.NumProperties++;

            foreach (BeamPair beampair in IRATConfigProperties.beamPairData.possibleBeamGroup.beamPairs)
            {
                if (beampair.beamIds.Count > 0)
                {
                    val = beampair.beamIds[0];
                    if (beampair.beamIds.Count > 1)
                    {
                        // Packs two ids into one 64-bit value: the first goes in the low 32 bits,
                        // and the second is multiplied by 2^32 into the high bits. Example: ids 5
                        // and 3 give 3 × 4294967296 + 5 = 12884901893. A pair with a single id
                        // sends that id unchanged.
                        val += (beampair.beamIds[1] * 0x100000000);
                    }
                    IRATConfigIn.Properties = AppendPropertyTypeValue(IRATConfigIn.Properties, (int)Constants.IRATConfig.PropertyTypes.BEAM_ID, val);
                    IRATConfigIn.NumProperties++;
                }
            }
            // The in-gap group follows with the same count-then-ids layout, reusing val.
            val = IRATConfigProperties.beamPairData.inGapGroup.beamPairs.Count;
            IRATConfigIn.Properties = AppendPropertyTypeValue(IRATConfigIn.Properties, (int)Constants.IRATConfig.PropertyTypes.BEAM_CNT, val);
            IRATConfigIn.NumProperties++;

            foreach (BeamPair beampair in IRATConfigProperties.beamPairData.inGapGroup.beamPairs)
            {
                if (beampair.beamIds.Count > 0)
                {
                    val = beampair.beamIds[0];
                    if (beampair.beamIds.Count > 1)
                    {
                        val += (beampair.beamIds[1] * 0x100000000);
                    }
                    IRATConfigIn.Properties = AppendPropertyTypeValue(IRATConfigIn.Properties, (int)Constants.IRATConfig.PropertyTypes.BEAM_ID, val);
                    IRATConfigIn.NumProperties++;
                }
            }
        }

        /// <summary>
        /// Setups the configure IRAT.
        /// </summary>
        private void setupConfigIRAT()
        {
            try
            {
                // Builds the configuration packet in a fixed order. First come the carrier
                // properties from PrepareRfTestCommandByteArray, then beam-pair records for each
                // carrier, then one BEAM_CYCLE record. NumProperties must track the record count
                // at every step, because LogProperties walks that many 12-byte records.
                byte retval = 0x00;
                int pair_count = 0;

                //Add the default action and carrier
                foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
                {
                    // Every carrier is sent with Action "1" and Carrier "0", whatever was stored
                    // before.
                    irp.Action = "1";
                    irp.Carrier = "0";
                }

                //Populate the IRAT properties
                IRATConfigIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<IRATConfigProperties>(this.IRATConfigPropertySets, IRATConfigPropertiesPerCarrier, ref pair_count);
                // The Properties array is replaced as a whole, so records from an earlier setup
                // are not carried over. The count returned through pair_count seeds NumProperties,
                // and the beam and cycle records below are appended after it.
                IRATConfigIn.NumProperties = Convert.ToUInt32(pair_count);
                // The grid rows must be copied into each carrier's beamPairData before the append
                // loop below. When the table is empty, every carrier's beamPairData is cleared.
                TransferBeamPairDataToCarrier();

                //Update the beampair data per carrier
                foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
                {
                    // Carriers whose beamPairData is null, as happens when the table is empty, add
                    // no beam records at all, not even a zero count.
                    if (irp.beamPairData != null)
                    {
                        AppendBeamPairData(irp);
                    }
                }

                long val = 0;
                // BEAM_CYCLE is always sent: 1 when the cycle box is checked, 0 when it is
                // unchecked or indeterminate.
                if (cbCycle.IsChecked == true) val = 1;
                this.IRATConfigIn.Properties = AppendPropertyTypeValue(this.IRATConfigIn.Properties, (int)Constants.IRATConfig.PropertyTypes.BEAM_CYCLE, val);
                this.IRATConfigIn.NumProperties++;

                string commandSent = string.Empty, responseReceived = string.Empty;

                LogProperties();

                // The code treats a return value of 1 as success and logs the response only then.
                // commandSent and responseReceived are filled through ref for the log lines. The
                // tune and abort senders pass the same remaining arguments.
                retval = Target.TargetFactory.Target.MSMMDMTarget.CallAPI
                    (
                        "QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG",
                        ref commandSent,
                        ref responseReceived,
                        CommandObjectParser.GetSortedListFromCommandObject(IRATConfigIn),
                        IRATConfigIn,
                        null,
                        null,
                        true,
                        true,
                        false
                    );

                LoggerFactory.Logger.LogMessage("SEND: " + commandSent, Logs.LogCategory.Info);

                if (retval == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + responseReceived, Logs.LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                // Any exception, including a conversion error while the packet is built, is logged
                // as a failed command. The exception text is added only when its Source is
                // "QMSL_CommandCenter".
                LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(exc.Message, Logs.LogCategory.Error);
                }
            }
        }
        /// <summary>
        /// Setups the tune away.
        /// </summary>
        private void setupTuneAway()
        {
            try
            {
                byte retval = 0x00;
                string commandSent = string.Empty, responseReceived = string.Empty;

                // Starts from an empty array so nothing from an earlier tune action remains. Then
                // it adds two records per carrier: ACTION with value 2, and CARRIER_INDEX with the
                // carrier's selected subscriber. Example: with two carriers the packet holds four
                // records (48 bytes) and NumProperties is 4. The band, channel and path settings
                // are not part of this packet.
                IRATTuneConfigIn.Properties = new byte[0];
                IRATTuneConfigIn.NumProperties = 0;

                //Add Properties for each carrier (CA combo)
                foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
                {
                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.ACTION, 2);
                    IRATTuneConfigIn.NumProperties++;

                    // Convert.ToUInt32 throws if the subscriber's selected value is not numeric
                    // text. The catch below then logs the failure, and no command is sent.
                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.CARRIER_INDEX, Convert.ToUInt32(irp.Subscriber.ValueSelected));
                    IRATTuneConfigIn.NumProperties++;
                }

                retval = Target.TargetFactory.Target.MSMMDMTarget.CallAPI
                    (
                        "QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG",
                        ref commandSent,
                        ref responseReceived,
                        CommandObjectParser.GetSortedListFromCommandObject(IRATTuneConfigIn),
                        IRATTuneConfigIn,
                        null,
                        null,
                        true,
                        true,
                        false
                    );

                LoggerFactory.Logger.LogMessage("SEND: " + commandSent, Logs.LogCategory.Info);

                if (retval == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + responseReceived, Logs.LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(exc.Message, Logs.LogCategory.Error);
                }
            }
        }

        /// <summary>
        /// Setups the tune back.
        /// </summary>
        private void setupTuneBack()
        {

            try
            {
                byte retval = 0x00;
                string commandSent = string.Empty, responseReceived = string.Empty;

                IRATTuneConfigIn.Properties = new byte[0];
                IRATTuneConfigIn.NumProperties = 0;

                //Add Properties for each carrier (CA combo)
                foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
                {
                    // Same packet layout as tune-away, except that ACTION carries 3.
                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.ACTION, 3);
                    IRATTuneConfigIn.NumProperties++;

                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.CARRIER_INDEX, Convert.ToUInt32(irp.Subscriber.ValueSelected));
                    IRATTuneConfigIn.NumProperties++;
                }

                retval = Target.TargetFactory.Target.MSMMDMTarget.CallAPI
                    (
                        "QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG",
                        ref commandSent,
                        ref responseReceived,
                        CommandObjectParser.GetSortedListFromCommandObject(IRATTuneConfigIn),
                        IRATTuneConfigIn,
                        null,
                        null,
                        true,
                        true,
                        false
                    );

                LoggerFactory.Logger.LogMessage("SEND: " + commandSent, Logs.LogCategory.Info);

                if (retval == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + responseReceived, Logs.LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(exc.Message, Logs.LogCategory.Error);
                }
            }
        }
        /// <summary>
        /// Setups the abort.
        /// </summary>
        private void setupAbort()
        {
            try
            {
                byte retval = 0x00;
                string commandSent = string.Empty, responseReceived = string.Empty;

                IRATTuneConfigIn.Properties = new byte[0];
                IRATTuneConfigIn.NumProperties = 0;

                //Add Properties for each carrier (CA combo)
                foreach (IRATConfigProperties irp in IRATConfigPropertiesPerCarrier)
                {
                    // Same packet layout again with ACTION 4; btnAbort_Click calls this method.
                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.ACTION, 4);
                    IRATTuneConfigIn.NumProperties++;

                    IRATTuneConfigIn.Properties = AppendPropertyTypeValue(IRATTuneConfigIn.Properties, (int)Constants.IRAT.PropertyTypes.CARRIER_INDEX, Convert.ToUInt32(irp.Subscriber.ValueSelected));
                    IRATTuneConfigIn.NumProperties++;
                }

                retval = Target.TargetFactory.Target.MSMMDMTarget.CallAPI
                    (
                        "QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG",
                        ref commandSent,
                        ref responseReceived,
                        CommandObjectParser.GetSortedListFromCommandObject(IRATTuneConfigIn),
                        IRATTuneConfigIn,
                        null,
                        null,
                        true,
                        true,
                        false
                    );

                LoggerFactory.Logger.LogMessage("SEND: " + commandSent, Logs.LogCategory.Info);

                if (retval == 1)
                {
                    LoggerFactory.Logger.LogMessage("REC: " + responseReceived, Logs.LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed: QLIB_FTM_RF_TEST_CMD_IRAT_CONFIG", Logs.LogCategory.Error);
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    LoggerFactory.Logger.LogMessage(exc.Message, Logs.LogCategory.Error);
                }
            }
        }

        /// <summary>
        /// Logs only the IRATConfigIn packet, so the tune and abort packets are not printed here.
        /// Each record is read back at offset i*12 as a uint type and at i*12+4 as a long value.
        /// The type is named through Constants.IRATConfig.PropertyTypes, and a type with no enum
        /// member prints as its number.
        /// </summary>
        private void LogProperties()
        {
            LoggerFactory.Logger.LogMessage("******************************************************", Logs.LogCategory.Debug);
            LoggerFactory.Logger.LogMessage("IRAT / QDTA CFG (Send Packet)", Logs.LogCategory.Debug);

            LoggerFactory.Logger.LogMessage("NUM PROPS: " + IRATConfigIn.NumProperties, Logs.LogCategory.Debug);
            long val;
            uint prop;
            for (int i = 0; i < IRATConfigIn.NumProperties; i++)
            {
                prop = BitConverter.ToUInt32(IRATConfigIn.Properties, i * 12);
                val = BitConverter.ToInt64(IRATConfigIn.Properties, i * 12 + 4);
                LoggerFactory.Logger.LogMessage("PROP TYPE: " + prop + " ( " + ((Constants.IRATConfig.PropertyTypes)prop).ToString() + " ) , VALUE: " + val, Logs.LogCategory.Debug);
            }
            LoggerFactory.Logger.LogMessage("******************************************************", Logs.LogCategory.Debug);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the cmbTechnology control.
        /// When the technology changes the Channel file  is filtered
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void cmbTechnology_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The display text of the chosen item becomes the shared technology field and is then
            // parsed with Enum.Parse. The display text must therefore match a
            // Constants.IRAT.Technology member name exactly, or the parse throws. The carrier
            // index is the combo's grid column minus 1, mirroring AddTargetProperties.
            this.technology = ((QComboBoxItem)((System.Windows.Controls.Primitives.Selector)e.Source).SelectedItem).DisplayMember;
            int col = Grid.GetColumn(sender as ComboBox) - 1;

            // Only this carrier's band list is replaced; the band view model is then rebound to
            // the combo in this carrier's column.
            SetTechologySpecificBandEnum(IRATConfigPropertiesPerCarrier[col].Band, (Constants.IRAT.Technology)Enum.Parse(typeof(Constants.IRAT.Technology), this.technology));

            // cmbBand and cmbBandwidth are pointed at the controls of the carrier whose
            // technology changed before their DataContext and enabled state are set.
            cmbBand = ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.BAND, col + 1) as ComboBox;
            cmbBandwidth = ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.BANDWIDTH, col + 1) as ComboBox;
            cmbBand.DataContext = IRATConfigPropertiesPerCarrier[col].Band;
           
            // LTE gets the LTE bandwidth list and NR5G the kHz bandwidth list. The list is cleared
            // first, so every other technology ends with no bandwidth items.
            if (IRATConfigPropertiesPerCarrier[col].Bandwidth != null)
            {
                IRATConfigPropertiesPerCarrier[col].Bandwidth.RemoveAllItems();
                switch ((Constants.IRAT.Technology)Enum.Parse(typeof(Constants.IRAT.Technology), this.technology))
                {
                    case Constants.IRAT.Technology.LTE:
                        IRATConfigPropertiesPerCarrier[col].Bandwidth.SetComboBoxDataContext<Constants.Bandwidth>();
                        break;
                    case Constants.IRAT.Technology.NR5G:
                        IRATConfigPropertiesPerCarrier[col].Bandwidth.SetComboBoxDataContext<Constants.NR5G.BandwidthKhz>();
                        break;
                }
            }

            // For LTE and NR5G the bandwidth combo is fully opaque and enabled. For any other
            // technology, the bandwidth choice is cleared in both the view model and the control,
            // the combo is greyed and disabled, and the TRM card removes its carriers.
            if (this.technology.ToUpper() == "LTE" || this.technology.ToUpper() == "NR5G")
            {
                cmbBandwidth.Opacity = 1;
                cmbBandwidth.IsEnabled = true;
            }
            else
            {
                IRATConfigPropertiesPerCarrier[col].Bandwidth.IndexSelected = -1;
                cmbBandwidth.Opacity = .5;
                cmbBandwidth.SelectedIndex = -1;
                cmbBandwidth.IsEnabled = false;

                m_trmCard.RemoveCarriers();
            }
        }

        /// <summary>
        /// Handles the Checked event of the PLLID Checkbox.
        /// The textbox should be disabled if the checkbox is false and enabled if the checkbox is true.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChkPLLIDExist_Checked(object sender, RoutedEventArgs e)
        {
            // The check box's parent StackPanel is the grid cell, so its column minus 1 gives the
            // carrier, and its row tells primary from diversity. An indeterminate IsChecked counts
            // as unchecked. Unchecking empties the stored PLL id. Checking keeps the value and
            // only enables the text box.
            bool isChecked = Convert.ToBoolean((sender as System.Windows.Controls.CheckBox).IsChecked);
            TextBox textbox = (System.Windows.Media.VisualTreeHelper.GetParent(sender as System.Windows.Controls.CheckBox) as StackPanel).Children[0] as TextBox;

            if (!isChecked)
            {
                var chosenstackpanel = (System.Windows.Media.VisualTreeHelper.GetParent(sender as System.Windows.Controls.CheckBox) as StackPanel);
                var colIndex = Grid.GetColumn(chosenstackpanel);
                var rowIndex = Grid.GetRow(chosenstackpanel);
                switch ((XamlTargetRow)rowIndex)
                {
                   case XamlTargetRow.PRI_PLLID:
                        IRATConfigPropertiesPerCarrier[colIndex - 1].PriPLLID = "";
                        break;
                    case XamlTargetRow.DIV_PLLID:
                        IRATConfigPropertiesPerCarrier[colIndex - 1].DivPLLID = "";
                        break;
                }
            }
            textbox.IsEnabled = isChecked;
        }

        /// <summary>
        /// Called when [panel state save].
        /// </summary>
        public PanelCollection SavePanelState()
        {
            // PrepareRfDebugCommandByteArray_V2 fills a list of PropertySet lists from the
            // carriers. Each inner list becomes one panel named PANEL_NAME plus its index, with
            // entries keyed by property type. The beam table is not per carrier, so the same BP
            // entries go into every panel. Example: two table rows give BP0_TYPE, BP0_RX0,
            // BP0_RX1, BP1_TYPE, BP1_RX0 and BP1_RX1. TYPE is 0 for P and 1 for any other type.
            int size = 0;
            PanelCollection pc = new PanelCollection();
            List<List<PropertySet>> list = new List<List<PropertySet>>();

            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<IRATConfigProperties>(list, IRATConfigPropertiesPerCarrier, ref size);

            for (int i = 0; i < list.Count; ++i)
            {
                List<PropertySet> lst = list[i];

                panel p = new panel(PANEL_NAME + i.ToString());
                for (int j = 0; j < lst.Count; ++j)
                {
                    p.Add_UIData(lst[j].PropType.ToString(), lst[j].PropValue.ToString());
                }
                if (itemList != null)
                {
                    // Beam keys restart at BP0 in every panel.
                    var j = -1;
                    foreach (Item item in itemList)
                    {
                        j++;
                        p.Add_UIData("BP" + j + "_TYPE", (item.Pair_Type == "P" ? 0 : 1).ToString());
                        p.Add_UIData("BP" + j + "_RX0", item.RX0.ToString());
                        p.Add_UIData("BP" + j + "_RX1", item.RX1.ToString());
                    }
                }
                pc.Add_Panel(p);
            }
            return pc;
        }
        /// <summary>
        /// Called when [panel state load].
        /// </summary>
        /// <param name="pc">The collection.</param>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Toggle the PLLIDS
            ToggleState(7, false);
            // First unchecks both PLL id rows of the first carrier; rows 7 and 12 are PRI_PLLID
            // and DIV_PLLID in XamlTargetRow. Unchecking a box that was checked also empties that
            // stored PLL id through ChkPLLIDExist_Checked. A row is re-enabled only when a loaded
            // string turns up at its key.
            ToggleState(12, false);
            // Panel 0 decides whether anything is loaded. Without it the method returns true and
            // has changed only the PLL rows.
            panel p = pc.GetPanel(PANEL_NAME + "0");

            if (p != null)
            {
                // Up to 10 panels are read. A carrier is added for each panel found beyond the
                // carriers currently shown, and reading stops when no more can be added.
                for (int i = 0; i < 10; ++i)
                {
                    p = pc.GetPanel(PANEL_NAME + i.ToString());

                    if (p != null)
                    {
                        if (IRATConfigPropertiesPerCarrier.Count == i) AddProperties();
                        if (IRATConfigPropertiesPerCarrier.Count <= i) break;
                        // Values are matched to properties by position: the j-th property in the
                        // sorted order is read from key j+1. The order from
                        // GetSortedListFromCommandObject must therefore line up with the keys
                        // SavePanelState writes. Carrier is always reset to "0" rather than
                        // loaded, and an empty stored value leaves the property unchanged.
                        IList<System.Reflection.PropertyInfo> sortList = CommandObjectParser.GetSortedListFromCommandObject(IRATConfigPropertiesPerCarrier[i]);

                        for (int j = 0; j < sortList.Count; ++j)
                        {
                            if (sortList[j].Name == "Carrier")
                            {
                                sortList[j].SetValue(IRATConfigPropertiesPerCarrier[i], "0");
                            }
                            else
                            {
                                if (p.GetValue((j + 1).ToString()).Length > 0)
                                {

                                    // Conversion follows the property's type name. Strings are set
                                    // directly, Booleans go through Convert.ToBoolean, and combo
                                    // view models keep their instance but take ValueSelected from
                                    // the stored text. Properties of any other type are skipped.
                                    if (sortList[j].PropertyType.Name == "String")
                                    {
                                        // A string at key 8 re-enables the first carrier's primary
                                        // PLL row (row 7), and one at key 12 re-enables the
                                        // diversity PLL row (row 12).
                                        sortList[j].SetValue(IRATConfigPropertiesPerCarrier[i], p.GetValue((j + 1).ToString()));
                                        //Turn on the PLLIDS
                                        if ((j + 1) == 8)
                                        {
                                            ToggleState(7, true);
                                        }
                                        else if ((j + 1) == 12)
                                        {
                                            ToggleState(12, true);
                                        }
                                    }
                                    else if (sortList[j].PropertyType.Name == "Boolean")
                                    {
                                        sortList[j].SetValue(IRATConfigPropertiesPerCarrier[i], Convert.ToBoolean(p.GetValue((j + 1).ToString())));
                                    }
                                    else if (sortList[j].PropertyType.Name == "QComboBoxViewModel")
                                    {
                                        QComboBoxViewModel qbvm = (sortList[j].GetValue(IRATConfigPropertiesPerCarrier[i]) as QComboBoxViewModel);
                                        qbvm.ValueSelected = p.GetValue((j + 1).ToString());
                                        sortList[j].SetValue(IRATConfigPropertiesPerCarrier[i], qbvm);
                                    }
                                }

                                #region Beam Pair Load Data
                                Item item = null;
                                // The beam table is cleared and rebuilt from the panel's entries
                                // whose names start with 'B'. This block sits inside the property
                                // loop, so it repeats for each property, and the table ends up
                                // holding the beam pairs of the last panel read.
                                itemList.Clear();
                                for (int b = 0; b < p.UIData.Length; b++)
                                {
                                    if (p.UIData[b].name[0] == 'B')
                                    {
                                        string[] bpElementType = p.UIData[b].name.Split('_');
                                        if (bpElementType.Length < 2) continue;
                                        // Entries are taken in stored order. TYPE starts a new
                                        // Item ("0" gives P, anything else gives I), RX0 fills it,
                                        // and RX1 completes it and adds it to the table. Names
                                        // with no underscore, or with any other suffix such as a
                                        // property name beginning with B, are skipped.
                                        switch (bpElementType[1])
                                        {
                                            case "TYPE":
                                                item = new Item();
                                                item.Pair_Type = p.UIData[b].value == "0" ? "P" : "I";
                                                break;
                                            case "RX0":
                                                item.RX0 = p.UIData[b].value;
                                                break;
                                            case "RX1":
                                                item.RX1 = p.UIData[b].value;
                                                itemList.Add(item);
                                                break;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            // Always returns true, whether or not anything was loaded.
            return true;
        }

        /// <summary>
        /// Toggle a row's checkbox and content state
        /// <param name="row">row number</param>
        /// <param name="state">checkbox state to set</param>
        /// </summary>
        private void ToggleState(int row, bool state)
        {
            // Works only on grid column 1, the first carrier, and expects the StackPanel built for
            // a PLL id cell, with the text box at Children[0] and the check box at Children[1]. A
            // row holding any other control fails the cast. Changing IsChecked raises
            // ChkPLLIDExist_Checked, so unchecking also clears the stored PLL id.
            UIElement ele = ControlFactory.GetControlFromGrid(grdIRATProperties, row, 1);
            StackPanel sp = (StackPanel)ele;
            (sp.Children[0] as TextBox).IsEnabled = state;
            (sp.Children[1] as CheckBox).IsChecked = state;
        }

        /// <summary>
        /// Handles the Drop event of the IRAT control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
        private void IRAT_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.DataFormats.StringFormat))
            {
                // Only string drag data is handled. The text is written through a StreamWriter
                // into a memory stream, flushed, and the position reset to 0 so the reader starts
                // at the first byte. The XmlReader ignores DTDs and has no resolver, so no
                // external entities are fetched. Text that is not an RRAProperties document makes
                // Deserialize throw, and this handler does not catch it.
                string val = (string)e.Data.GetData(System.Windows.DataFormats.StringFormat);

                System.Xml.Serialization.XmlSerializer formatter =
                new System.Xml.Serialization.XmlSerializer(typeof(RRAProperties));

                MemoryStream mem = new MemoryStream();
                StreamWriter writer = new StreamWriter(mem);
                writer.Write(val);
                writer.Flush();
                mem.Position = 0;
                // The reader settings match the ones used for Sub6 path replies in
                // HandleNotification.
                System.Xml.XmlReader reader = System.Xml.XmlReader.Create(mem, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null });
                RRAProperties rrap = (RRAProperties)formatter.Deserialize(reader);
            }
        }

        /// <summary>
        /// Applies the selected TRM values to the current technology.
        /// </summary>
        /// <param name="TRMViewModel">The TRM view model.</param>
        internal void ApplySelectedTRMValues(List<TRMViewModel> TRMViewModel)
        {
            //IRATConfig Control textboxes from the TRM Query
            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_DEVICE, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].RfmDevice;
            // Copies a TRM selection into the first carrier only. RRAPropertiesPerCarrier[1] of
            // the first view model supplies the primary device, signal path, antenna path and PLL
            // id. RRAPropertiesPerCarrier[2] supplies the diversity ones plus band, bandwidth and
            // channel. Each value is written both to the column-1 text box and to the carrier
            // object. The lists must hold at least those indexes, or the access throws.
            IRATConfigPropertiesPerCarrier[0].PriDevice = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].RfmDevice;

            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_SIGPATH, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].SignalPath;
            IRATConfigPropertiesPerCarrier[0].PriSigPath = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].SignalPath;

            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_ANTPATH, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaPath;
            IRATConfigPropertiesPerCarrier[0].PriAntennaPath = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].AntennaPath;

            // A PLL id ticks the check box, which enables the text box, before the text is set. A
            // null PLL id unticks it, and if it was ticked this clears the stored id through
            // ChkPLLIDExist_Checked.
            if (TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID != null)
            {
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_PLLID, 1) as System.Windows.Controls.StackPanel).Children[1] as System.Windows.Controls.CheckBox).IsChecked = true;
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_PLLID, 1) as System.Windows.Controls.StackPanel).Children[0] as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID;
                IRATConfigPropertiesPerCarrier[0].PriPLLID = TRMViewModel[0].RRAPropertiesPerCarrier[1].RFMContextProperties[0].PLLID;
            }
            else
            {
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.PRI_PLLID, 1) as System.Windows.Controls.StackPanel).Children[1] as System.Windows.Controls.CheckBox).IsChecked = false;
            }

            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_DEVICE, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].RfmDevice;
            IRATConfigPropertiesPerCarrier[0].DivDevice = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].RfmDevice;

            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_SIGPATH, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].SignalPath;
            IRATConfigPropertiesPerCarrier[0].DivSigPath = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].SignalPath;

            (ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_ANTPATH, 1) as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaPath;
            IRATConfigPropertiesPerCarrier[0].DivAntennaPath = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].AntennaPath;

            if (TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID != null)
            {
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_PLLID, 1) as System.Windows.Controls.StackPanel).Children[1] as System.Windows.Controls.CheckBox).IsChecked = true;
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_PLLID, 1) as System.Windows.Controls.StackPanel).Children[0] as System.Windows.Controls.TextBox).Text = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID;
                IRATConfigPropertiesPerCarrier[0].DivPLLID = TRMViewModel[0].RRAPropertiesPerCarrier[2].RFMContextProperties[0].PLLID;
            }
            else
            {
                ((ControlFactory.GetControlFromGrid(grdIRATProperties, (int)XamlTargetRow.DIV_PLLID, 1) as System.Windows.Controls.StackPanel).Children[1] as System.Windows.Controls.CheckBox).IsChecked = false;
            }

            IRATConfigPropertiesPerCarrier[0].Band.ValueSelected = TRMViewModel[0].RRAPropertiesPerCarrier[2].Band.ValueSelected;
            // Bandwidth is copied only for LTE or NR5G, the technologies whose bandwidth combo is
            // enabled. The technology field must already be set, or ToUpper throws.
            if (technology.ToUpper() == "LTE" || technology.ToUpper() == "NR5G")
            {
                IRATConfigPropertiesPerCarrier[0].Bandwidth.ValueSelected = TRMViewModel[0].RRAPropertiesPerCarrier[2].Bandwidth.ValueSelected;
            }
            IRATConfigPropertiesPerCarrier[0].Channel = TRMViewModel[0].RRAPropertiesPerCarrier[2].Channel;
        }

        private void btnXmlImport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Uses the WinForms open dialog. The chosen file is deserialized straight into the
                // first carrier's beamPairData, and the table is rebuilt from it: in-gap pairs
                // first as type I, then possible pairs as type P. Pairs with no ids are skipped,
                // and a pair with one id leaves RX1 empty. Other carriers pick up the data only
                // when TransferBeamPairDataToCarrier next copies the table.
                System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
                if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    xmlFilename = open.FileName;
                    IRATConfigPropertiesPerCarrier[0].beamPairData = null;
                    IRATConfigureXml.Deserialize(xmlFilename, out IRATConfigPropertiesPerCarrier[0].beamPairData);
                    Item item = null;
                    itemList.Clear();

                    foreach (BeamPair beampair in IRATConfigPropertiesPerCarrier[0].beamPairData.inGapGroup.beamPairs)
                    {
                        if (beampair.beamIds.Count > 0)
                        {
                            item = new Item { Pair_Type = "I" };
                            item.RX0 = beampair.beamIds[0].ToString();
                            if (beampair.beamIds.Count > 1) item.RX1 = beampair.beamIds[1].ToString();
                            itemList.Add(item);
                        }
                    }
                    foreach (BeamPair beampair in IRATConfigPropertiesPerCarrier[0].beamPairData.possibleBeamGroup.beamPairs)
                    {
                        if (beampair.beamIds.Count > 0)
                        {
                            item = new Item { Pair_Type = "P" };
                            item.RX0 = beampair.beamIds[0].ToString();
                            if (beampair.beamIds.Count > 1) item.RX1 = beampair.beamIds[1].ToString();
                            itemList.Add(item);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Covers a cancelled parse, an unreadable file or a null beam group; the table may
                // already be cleared when this runs.
                LoggerFactory.Logger.LogMessage("Failed to import beam pair file : " + exc.Message, Logs.LogCategory.Error);
            }
        }

        private void btnXmlExport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // DefaultExt adds .xml when the user types no extension. The table is copied to
                // every carrier first, so the file reflects the current edits. Only the first
                // carrier's data is written.
                System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
                save.DefaultExt = "xml";
                if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    xmlFilename = save.FileName;
                    TransferBeamPairDataToCarrier();
                    IRATConfigureXml.Serialize(xmlFilename, IRATConfigPropertiesPerCarrier[0].beamPairData);
                }
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed to export beam pair file : " + exc.Message, Logs.LogCategory.Error);
            }
        }

        private void btnClearTable_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // With the table empty, the next setup or export leaves every carrier's
                // beamPairData null, so no beam records are sent.
                itemList.Clear();
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Failed to clear table : " + exc.Message, Logs.LogCategory.Error);
            }
        }

        private void TransferBeamPairDataToCarrier()
        {
            if (itemList.Count > 0)
            {
                foreach (IRATConfigProperties carrier in IRATConfigPropertiesPerCarrier)
                {
                    carrier.beamPairData = new BeamPairData();
                    BeamPair beamPair = null;
                    carrier.beamPairData.inGapGroup.beamPairs.Clear();
                    carrier.beamPairData.possibleBeamGroup.beamPairs.Clear();
                    long val = 0;

                    foreach (Item item in itemList)
                    {
                        beamPair = new BeamPair();
                        if (long.TryParse(item.RX0, out val)) beamPair.beamIds.Add(val);
                        if (long.TryParse(item.RX1, out val)) beamPair.beamIds.Add(val);
                        if (item.Pair_Type == "P")
                        {
                            carrier.beamPairData.possibleBeamGroup.beamPairs.Add(beamPair);
                        }
                        else if (item.Pair_Type == "I")
                        {
                            carrier.beamPairData.inGapGroup.beamPairs.Add(beamPair);
                        }
                    }
                }
            }
            else
            {
                // An empty table sets every carrier's beamPairData to null. setupConfigIRAT reads
                // null as no beam records.
                foreach (IRATConfigProperties carrier in IRATConfigPropertiesPerCarrier) carrier.beamPairData = null;
            }
        }

        /// <summary>
        /// Handles the OnClick event of the buttonAbort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnAbort_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.setupAbort();
        }
        /// <summary>
        /// Flips the stored flag and applies it to the primary target rows. The arrow icon in
        /// imgPrimaryTargetExpander is swapped to match.
        /// </summary>
        private void PrimaryTargetExpander_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iratConfigureExpanderStatus.TgtExpander[0] = !iratConfigureExpanderStatus.TgtExpander[0];
            ToggleTargetExpander(iratConfigureExpanderStatus.TgtExpander[0], tgt0Rows, imgPrimaryTargetExpander);
        }

        /// <summary>
        /// Same as the primary expander, for the diversity target rows and their arrow.
        /// </summary>
        private void DiversityTargetExpander_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iratConfigureExpanderStatus.TgtExpander[1] = !iratConfigureExpanderStatus.TgtExpander[1];
            ToggleTargetExpander(iratConfigureExpanderStatus.TgtExpander[1], tgt1Rows, imgDiversityTargetExpander);
        }

        /// <summary>
        /// Expanded rows get Auto height and shared size group IRAT. Collapsed rows get zero height
        /// and group HideIRAT, so their controls stay in the grid but take no space. The arrow icon
        /// is replaced only when an expander is passed. Any exception, such as a row index beyond
        /// RowDefinitions, is logged, and rows not yet reached keep their old state.
        /// </summary>
        private void ToggleTargetExpander(bool expand, List<int> rowIndexValues, UserControl expander)
        {
            try
            {
                foreach (int rowIndexValue in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            expander.Content = new RALNOZA.QRCT.ImageLibrary.Icons.ArrowDown() { Padding = new System.Windows.Thickness(3), Margin = new System.Windows.Thickness(4, 0, 0, 0) };
                        }
                        grdIRATProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "IRAT";
                        grdIRATProperties.RowDefinitions[rowIndexValue].Height = System.Windows.GridLength.Auto;
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Content = new RALNOZA.QRCT.ImageLibrary.Icons.ArrowRight() { Padding = new System.Windows.Thickness(1), Margin = new System.Windows.Thickness(7, 0, 0, 0) };
                        }
                        grdIRATProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "HideIRAT";
                        grdIRATProperties.RowDefinitions[rowIndexValue].Height = new System.Windows.GridLength(0);
                    }
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to Expand/Collapse rows", Logs.LogCategory.Error);
            }
        }
        /// <summary>
        /// Each source expander flips its own SrcExpander flag and toggles its slot's rows in the
        /// source grid.
        /// </summary>
        private void Source1Expander_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iratConfigureExpanderStatus.SrcExpander[0] = !iratConfigureExpanderStatus.SrcExpander[0];
            ToggleSourceExpander(iratConfigureExpanderStatus.SrcExpander[0], src1Rows, imgSource1Expander);

        }
        private void Source2Expander_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iratConfigureExpanderStatus.SrcExpander[1] = !iratConfigureExpanderStatus.SrcExpander[1];
            ToggleSourceExpander(iratConfigureExpanderStatus.SrcExpander[1], src2Rows, imgSource2Expander);

        }
        private void Source3Expander_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iratConfigureExpanderStatus.SrcExpander[2] = !iratConfigureExpanderStatus.SrcExpander[2];
            ToggleSourceExpander(iratConfigureExpanderStatus.SrcExpander[2], src3Rows, imgSource3Expander);
        }
        /// <summary>
        /// Same scheme as ToggleTargetExpander, but for the source grid, whose sections also hold
        /// each slot's path combo and lookup button.
        /// </summary>
        private void ToggleSourceExpander(bool expand, List<int> rowIndexValues, UserControl expander)
        {
            try
            {
                foreach (int rowIndexValue in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            expander.Content = new RALNOZA.QRCT.ImageLibrary.Icons.ArrowDown() { Padding = new System.Windows.Thickness(3), Margin = new System.Windows.Thickness(4, 0, 0, 0) };
                        }
                        grdIRATSourceProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "IRAT";
                        grdIRATSourceProperties.RowDefinitions[rowIndexValue].Height = System.Windows.GridLength.Auto;
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Content = new RALNOZA.QRCT.ImageLibrary.Icons.ArrowRight() { Padding = new System.Windows.Thickness(1), Margin = new System.Windows.Thickness(7, 0, 0, 0) };
                        }
                        grdIRATSourceProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "HideIRAT";
                        grdIRATSourceProperties.RowDefinitions[rowIndexValue].Height = new System.Windows.GridLength(0);
                    }
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Failed to Expand/Collapse rows", Logs.LogCategory.Error);
            }
        }
        /// <summary>
        /// Adds the lookup button.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <param name="path">The path.</param>
        private QToolbarItem AddLookupButton(Grid grid, int row, int col, int path)
        {
            // Every lookup button goes to lookup_Click. The Tag holds the slot number 1, 2 or 3,
            // and the merge icon and tooltip are its only visible content.
            var result = new QToolbarItem();
            result.Click += lookup_Click;
            result.Content = new RALNOZA.QRCT.ImageLibrary.Icons.Merge();
            result.IsEnabled = true;
            result.ToolTip = "Retrieve path from another setup";
            result.Tag = path;
            ControlFactory.AddControlInGrid(result, grid, row, col);
            return result;
        }

        /// <summary>
        /// Handles the Click event of the lookup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void lookup_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // iratSrcPath is saved first so that the later reply in HandleNotification fills the
            // same slot. The selected path source must parse as an integer. Otherwise index stays
            // -1, and only a failure is logged.
            var index = -1;

            iratSrcPath = (int)((QToolbarItem)sender).Tag;

            switch (iratSrcPath)
            {
                case 1:
                    if (!int.TryParse(OriginPath1.ValueSelected, out index)) index = -1;
                    break;
                case 2:
                    if (!int.TryParse(OriginPath2.ValueSelected, out index)) index = -1;
                    break;
                case 3:
                    if (!int.TryParse(OriginPath3.ValueSelected, out index)) index = -1;
                    break;
            }

            if (index != -1)
            {
                int srcTech;
                // The source technology is read from the first carrier. A value that is not
                // numeric becomes -1, which falls to the default case and is logged as invalid.
                if (!int.TryParse(IRATConfigPropertiesPerCarrier[0].SrcTech.ValueSelected, out srcTech)) srcTech = -1;
                switch ((Constants.IRAT.Technology)srcTech)
                {
                    case Constants.IRAT.Technology.LTE:
                        // The request goes out as two notifications in order: the request name,
                        // then the path index as text. Only LTE and NR5G sources can be looked up.
                        RALNOZA.QRCT.ModuleLib.Interfaces.Notification.SendNotification(this, "IRAT_LtePathRequest");
                        RALNOZA.QRCT.ModuleLib.Interfaces.Notification.SendNotification(this, index.ToString());

                        break;
                    case Constants.IRAT.Technology.NR5G:
                        RALNOZA.QRCT.ModuleLib.Interfaces.Notification.SendNotification(this, "IRAT_Sub6PathRequest");
                        RALNOZA.QRCT.ModuleLib.Interfaces.Notification.SendNotification(this, index.ToString());
                        break;
                    default:
                        LoggerFactory.Logger.LogMessage("Failure: QDTA: Invalid technology selected", Logs.LogCategory.Error);
                        break;
                }
            }
            else
            {
                LoggerFactory.Logger.LogMessage("Failure: QDTA: Valid path has not been selected", Logs.LogCategory.Error);
            }
        }

        #region Receiving Notifications
        /// <summary>
        /// The string HandleNotification overload sets these flags, and the object overload
        /// consumes them. The object overload expects the string announcing a reply to arrive just
        /// before the reply data.
        /// </summary>
        private bool notifiedByLte = false, notifiedBySub6 = false, notifiedByENDCLte = false, notifiedByENDCSub6 = false;
        /// <summary>
        /// Handles the notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="sMessage">The s message.</param>
        public bool HandleNotification(object sender, string sMessage)
        {
            // Only the four known names set a flag. Any other string clears the LTE and Sub6
            // flags, so another message arriving between announcement and data cancels the pending
            // reply. The two ENDC flags are never cleared here. Once either is set, the object
            // overload returns true without processing anything.
            switch (sMessage)
            {
                case "IRAT_LtePathResponse":
                    notifiedByLte = true;
                    break;
                case "IRAT_Sub6PathResponse":
                    notifiedBySub6 = true;
                    break;
                case "ENDC LTE":
                    notifiedByENDCLte = true;
                    break;
                case "ENDC SUB6":
                    notifiedByENDCSub6 = true;
                    break;
                default:
                    notifiedByLte = false;
                    notifiedBySub6 = false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Handles the notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Message">The message.</param>
        public bool HandleNotification(object sender, Object Message)
        {
            // How the reply is read depends on which announcement came first. An LTE reply is
            // already a PathXferData object. A Sub6 reply is XML text, deserialized with DTDs
            // ignored and no resolver. Each flag is reset after use, so one announcement covers
            // one reply. With no pending flag, pd stays null and a failure is logged.
            bool setPath = false;
            if (notifiedByENDCLte == true || notifiedByENDCSub6 == true)
                return true;

            try
            {
                RALNOZA.QRCT.Technologies.Modem_Shared.Packages.PathXferData pd = null;
                if (notifiedByLte)
                {
                    pd = (RALNOZA.QRCT.Technologies.Modem_Shared.Packages.PathXferData)Message;
                    notifiedByLte = false;
                }
                else if (notifiedBySub6)
                {
                    System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(RALNOZA.QRCT.Technologies.Modem_Shared.Packages.PathXferData));
                    System.IO.StringReader stringReader = new System.IO.StringReader((string)Message);
                    System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null });
                    pd = (RALNOZA.QRCT.Technologies.Modem_Shared.Packages.PathXferData)formatter.Deserialize(xmlReader);
                    notifiedBySub6 = false;
                }

                if (pd != null)
                {
                    // The path goes into the first carrier's slot chosen by the last lookup_Click.
                    // The return value setPath is true only when slot 1, 2 or 3 was filled. With
                    // iratSrcPath still -1 from startup, nothing is stored and an error is logged.
                    switch (iratSrcPath)
                    {
                        case 1:
                            IRATConfigPropertiesPerCarrier[0].DEVICE_1 = pd.rfmDevice.ToString();
                            IRATConfigPropertiesPerCarrier[0].SIGPATH_1 = pd.sigPath.ToString();
                            IRATConfigPropertiesPerCarrier[0].ANTPATH_1 = pd.antPath.ToString();
                            // A pllId of -1 is stored as an empty string, so the slot keeps no PLL
                            // id. Any other value is stored as its decimal text.
                            if (pd.pllId != -1) IRATConfigPropertiesPerCarrier[0].PLLID_1 = pd.pllId.ToString(); else IRATConfigPropertiesPerCarrier[0].PLLID_1 = "";
                            setPath = true;
                            break;
                        case 2:
                            IRATConfigPropertiesPerCarrier[0].DEVICE_2 = pd.rfmDevice.ToString();
                            IRATConfigPropertiesPerCarrier[0].SIGPATH_2 = pd.sigPath.ToString();
                            IRATConfigPropertiesPerCarrier[0].ANTPATH_2 = pd.antPath.ToString();
                            if (pd.pllId != -1) IRATConfigPropertiesPerCarrier[0].PLLID_2 = pd.pllId.ToString(); else IRATConfigPropertiesPerCarrier[0].PLLID_2 = "";
                            setPath = true;
                            break;
                        case 3:
                            IRATConfigPropertiesPerCarrier[0].DEVICE_3 = pd.rfmDevice.ToString();
                            IRATConfigPropertiesPerCarrier[0].SIGPATH_3 = pd.sigPath.ToString();
                            IRATConfigPropertiesPerCarrier[0].ANTPATH_3 = pd.antPath.ToString();
                            if (pd.pllId != -1) IRATConfigPropertiesPerCarrier[0].PLLID_3 = pd.pllId.ToString(); else IRATConfigPropertiesPerCarrier[0].PLLID_3 = "";
                            setPath = true;
                            break;
                    }

                    if (setPath)
                    {
                        LoggerFactory.Logger.LogMessage("Success: QDTA: Retrieved Path Data ( " + pd.rfmDevice.ToString() + " , " + pd.sigPath.ToString() + " , " + pd.antPath.ToString() + " )", Logs.LogCategory.Info);
                    }
                    else
                    {
                        LoggerFactory.Logger.LogMessage("Failure: QDTA: Received path data for an invalid source path ( " + iratSrcPath + " )", Logs.LogCategory.Error);
                    }
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Failure: QDTA: Attempt to receive path data FAILED. NULL path data", Logs.LogCategory.Error);
                }
            }
            catch (Exception exc)
            {
                // A cast or deserialization failure lands here, and setPath stays false.
                LoggerFactory.Logger.LogMessage("Failure: QDTA: Attempt to receive path data FAILED. " + exc.Message, Logs.LogCategory.Error);
            }
            return setPath;
        }

        /// <summary>
        /// Dictionary messages are not handled; the method always returns false.
        /// </summary>
        public bool HandleNotification(object sederr, string dictionaryName, Dictionary<string, string> dictionary)
        {
            return false;
        }

        #endregion
        /// <summary>
        /// Source grid row indexes in order, from SOURCE_HDR 0 through PLLID_3 20, with ROW_COUNT
        /// 21. They index RowDefinitions and place controls, so they must follow the row order of
        /// the grid. The DEVICE/SIGPATH/ANTPATH/PLLID names also serve as binding paths.
        /// </summary>
        private enum XamlSourceRow { SOURCE_HDR, SUBSCRIPTION, TECH, EXPANDER_1, SOURCE_1, DEVICE_1, SIGPATH_1, ANTPATH_1, PLLID_1, EXPANDER_2, SOURCE_2, DEVICE_2, SIGPATH_2, ANTPATH_2, PLLID_2, EXPANDER_3, SOURCE_3, DEVICE_3, SIGPATH_3, ANTPATH_3, PLLID_3, ROW_COUNT }
        /// <summary>
        /// Target grid row indexes. PRI_PLLID is 7 and DIV_PLLID is 12, the values written as
        /// literals in LoadPanelState's ToggleState calls, so inserting a row before them means
        /// changing those calls too.
        /// </summary>
        private enum XamlTargetRow { TARGET_HDR, SUBSCRIBER, TECH, PRI_EXPANDER, PRI_DEVICE, PRI_SIGPATH, PRI_ANTPATH, PRI_PLLID, DIV_EXPANDER, DIV_DEVICE, DIV_SIGPATH, DIV_ANTPATH, DIV_PLLID, BAND, CHANNEL, BANDWIDTH, ROW_COUNT }

        /// <summary>
        /// One row of the beam-pair table bound to dataGridBeamPairs. Pair_Type "P" goes to the
        /// possible group and "I" to the in-gap group. RX0 and RX1 hold beam ids as text and are
        /// parsed only when the table is transferred to the carriers.
        /// </summary>
        public class Item
        {
            /// <summary>
            /// New rows default to the possible group with empty ids.
            /// </summary>
            public Item() { Pair_Type = "P"; RX0 = "";  RX1 = "";}
            public Item(Item _item)
            {
                Pair_Type = _item.Pair_Type;
                RX0 = _item.RX0;
                RX1 = _item.RX1;
            }
            public string Pair_Type { get; set; }
            public string RX0 { get; set; }
            public string RX1 { get; set; }
        }

        /// <summary>
        /// Removes the last carrier's columns; the first carrier always stays.
        /// </summary>
        private void remove_IRAT_Properties(object sender, System.Windows.RoutedEventArgs e)
        {
            RemoveProperties();
        }

        /// <summary>
        /// Adds a carrier column unless four already exist.
        /// </summary>
        private void add_IRAT_Properties(object sender, System.Windows.RoutedEventArgs e)
        {
            AddProperties();
        }
    }
}
