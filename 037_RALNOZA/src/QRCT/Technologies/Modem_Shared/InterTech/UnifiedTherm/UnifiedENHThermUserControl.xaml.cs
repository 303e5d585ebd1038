/*
 * Drives a WPF panel that reads a thermistor through the target. The user picks a technology, band
 * and sub-band in three combo boxes and types device and signal-path values into text boxes bound
 * to a ThermIn object. Choosing a technology rebuilds the band list, so a band can only be chosen
 * after a technology. The read button copies the three selections into ThermIn as bytes, calls the
 * target API named by the button's Tag with ThermIn and ThermOut, and logs the sent and received
 * text through the message delegate. SavePanelState stores ThermIn as numbered panels;
 * LoadPanelState writes them back by property position and then re-selects the combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using static RALNOZA.QRCT.Technologies.Modem_Shared.Constants;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;


namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.UnifiedTherm
{
    /// <summary>
    /// Interaction logic for UnifiedENHThermUserControl.xaml
    /// </summary>
    public partial class UnifiedENHThermUserControl : UserControl
    {
        /// <summary>
        /// Prefix of the saved panel names, with the group index appended, e.g.
        /// "Unified_ENH_Therm_0" and "Unified_ENH_Therm_1". LoadPanelState builds names the same
        /// way, so settings saved under a different prefix are not found.
        /// </summary>
        private string PANEL_NAME = "Unified_ENH_Therm_";
        /// <summary>
        /// Set only through MessageSendDelegate; while it is null, every log message from this
        /// control is dropped.
        /// </summary>
        private Delegate messageSendDelegate = null;
        /// <summary>
        /// Parameters properties
        /// </summary>
        private ThermIn ThermIn { get; set; }
        /// <summary>
        /// Bound to the read-result and status text blocks and passed as the output object of the
        /// target call, while ThermIn holds the request fields bound to the text boxes.
        /// </summary>
        private ThermOut ThermOut { get; set; }

        /// <summary>
        /// ViewModel class
        /// </summary>
        public QComboBoxViewModel Technology
        {
            get;
            set;
        }
        public QComboBoxViewModel Band
        {
            get;
            set;
        }
        public QComboBoxViewModel SubBand
        {
            get;
            set;
        }
        /// <summary>
        /// Property to set MessageSendDelegate value
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set
            {
                this.messageSendDelegate = value;
            }
        }

        /// <summary>
        /// Function to forward send data request to MainUserControl.
        /// </summary>
        /// <param name="messageType">Type of message being requested to be sent.</param>
        /// <param name="suppliedData">Data required to prepare message to be sent.</param>
        /// 
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The arguments go in the order area, type, data, so the assigned delegate must take
            // three parameters of compatible types in that order, or DynamicInvoke throws.
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(args);
            }

        }

        /// <summary>
        /// Function that bind the Band combobox based on the selected technology
        /// </summary>
        private void BindBand()
        {
            Band = new QComboBoxViewModel();
            // Enum.Parse accepts a member name or a numeric string, so the Technology selection
            // text must be one of these; a technology with no case below leaves Band with no
            // items.
            switch ((UnifiedThermTechnology)Enum.Parse(typeof(UnifiedThermTechnology), Technology.ToString()))
            {
                case UnifiedThermTechnology.OneX:
                    Band.SetComboBoxDataContext<CDMABands>();
                    break;
                case UnifiedThermTechnology.WCDMA:
                    Band.SetComboBoxDataContext<WCDMABands>();
                    break;
                case UnifiedThermTechnology.GSM:
                    Band.SetComboBoxDataContext<GSMBandsRfPathInfo>();
                    break;
                case UnifiedThermTechnology.LTE:
                    Band.SetComboBoxDataContext<LTEBands>();
                    break;
                case UnifiedThermTechnology.TD_SCDMA:
                    Band.SetComboBoxDataContext<TDSCDMABands>();
                    break;

            }

            // A new view model is built on every call, so the combo box is rebound to it and its
            // selection cleared; a band has to be chosen again after each technology change.
            cmbBand.DataContext = Band;
            Band.ClearComboBoxSelection();

        }

        /// <summary>
        /// Constructor of UnifiedENHThermUserControl
        /// </summary>
        public UnifiedENHThermUserControl()
        {
            // The named controls exist only after InitializeComponent, so the data contexts below
            // must be set after this call.
            InitializeComponent();

            this.ThermIn = new ThermIn();
            // ThermStatus starts as "--" before any read has been made.
            this.ThermOut = new ThermOut() { ThermStatus = "--" };      

            this.txbDevice.DataContext = this.ThermIn;
            this.txbSigPath.DataContext = this.ThermIn;

            // Set DataContext for thermistor read result
            this.tblThermRead.DataContext = ThermOut;//text block
            this.tblThermReadCelcius.DataContext = ThermOut;
            this.tblStatus.DataContext = ThermOut;

            Technology = new QComboBoxViewModel();
            Technology.SetComboBoxDataContext<UnifiedThermTechnology>();
            // No technology is selected at start, so Band stays an empty view model until
            // cmbTechnology_SelectionChanged calls BindBand.
            Technology.IndexSelected = -1;
            this.cmbTechnology.DataContext = Technology;

            Band = new QComboBoxViewModel();
         
            this.SubBand = new QComboBoxViewModel();
            this.SubBand.SetComboBoxDataContext<SubBand>();
            cmbSubBand.DataContext = SubBand;

          
        }

        /// <summary>
        /// Function called when btnGetUnifiedTherm control is clicked
        /// </summary>
        private void btnGetUnifiedTherm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte result = 0;
                string strSendValues = string.Empty;
                string strRecvValues = string.Empty;
                // Convert.ToByte needs each selection text to be a number from 0 to 255; any other
                // text throws and ends in the catch below, so no API call is made.
                ThermIn.Technology = Convert.ToByte(Technology.ToString());
                ThermIn.Band = Convert.ToByte(Band.ToString()); ;
                ThermIn.SubBand = Convert.ToByte(SubBand.ToString());

                // The button's Tag names the API to call; ThermIn and ThermOut are each passed
                // with their property list from CommandObjectParser, and the send and receive
                // strings come back by ref for the log.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetUnifiedTherm.Tag.ToString(), ref strSendValues, ref strRecvValues, CommandObjectParser.GetSortedListFromCommandObject(this.ThermIn), this.ThermIn, CommandObjectParser.GetSortedListFromCommandObject(this.ThermOut), this.ThermOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSendValues);
                // Only a result of 1 counts as success; the sent text is logged either way, the
                // received text only on success.
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRecvValues);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetUnifiedTherm.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetUnifiedTherm.Tag.ToString() + "()");
                // The exception message itself is logged only when its Source is
                // QMSL_CommandCenter; other exceptions leave just the failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

        }

        /// <summary>
        /// Function is called when there is a change in Technology combox seletion
        /// </summary>
        private void cmbTechnology_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindBand();
        }

        /// <summary>
        /// Function to save the panel setting
        /// </summary>
        public PanelCollection SavePanelState()
        {   
           
            int resultLength = 0;
            var PAnelCollection = new PanelCollection();
            List<List<PropertySet>> myList = new List<List<PropertySet>>();


            // ThermIn is refreshed from the combo boxes first so the saved values match the
            // current selections; a selection text that is not a byte throws out of this method.
            this.ThermIn.Technology = Convert.ToByte(Technology.ToString());
            this.ThermIn.Band = Convert.ToByte(Band.ToString());
            this.ThermIn.SubBand = Convert.ToByte(SubBand.ToString());

            // PrepareRfDebugCommandByteArray_V3 fills myList with groups of PropertySet; group i
            // becomes panel PANEL_NAME + i with one UI entry per set, e.g. three groups give
            // panels ending in _0, _1 and _2.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(myList, this.ThermIn, ref resultLength);
            for (int i = 0; i < myList.Count; i++)
            {
                var item = myList[i];
                var passingPanel = new panel(PANEL_NAME + i.ToString());

                for (int j = 0; j < item.Count; j++)
                {

                    passingPanel.Add_UIData(item[j].PropType.ToString(), item[j].PropValue.ToString());

                 }
                PAnelCollection.Add_Panel(passingPanel);
            }          
            return PAnelCollection;
        }

        /// <summary>
        /// Function to load the panel settings
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Without panel 0 nothing is loaded, and ThermIn and the combo boxes keep their
            // current values.
            if (pc.GetPanel(PANEL_NAME + "0") != null)
            {
                // Only indexes 0 to 9 are tried, so at most ten panels are read and a missing
                // index is skipped; every panel writes into the same ThermIn, so a later panel
                // overwrites fields set by an earlier one.
                for (int i = 0; i < 10; i++)
                {
                    var panel = pc.GetPanel(PANEL_NAME + i.ToString());
                    if (panel != null)
                    {
                        // Properties are matched by position: the property at index j reads key j
                        // + 1, e.g. the first property reads key "1"; an empty value leaves that
                        // property unchanged.
                        IList<PropertyInfo> lst = CommandObjectParser.GetSortedListFromCommandObject(this.ThermIn);
                        for (int j = 0; j < lst.Count; j++)
                        {
                            if (panel.GetValue((j + 1).ToString()).Length > 0)
                            {
                                if (lst[j].PropertyType.Name == "Byte")
                                {
                                    // A value that is not a number from 0 to 255 throws, and
                                    // nothing in this method catches it.
                                    lst[j].SetValue(this.ThermIn, Convert.ToByte(panel.GetValue((j + 1).ToString())));

                                }
                                if (lst[j].PropertyType.Name == "String")
                                {
                                    lst[j].SetValue(this.ThermIn, panel.GetValue((j + 1).ToString()));

                                }
                                else if (lst[j].PropertyType.Name == "Boolean")
                                {
                                    lst[j].SetValue(this.ThermIn, Convert.ToBoolean(panel.GetValue((j + 1).ToString())));
                                }
                                else if (lst[j].PropertyType.Name == "QComboBoxViewModel")
                                {

                                    // The view model already on ThermIn is kept; only its selected
                                    // value changes before it is set back on the property.
                                    QComboBoxViewModel temp = lst[j].GetValue(this.ThermIn) as QComboBoxViewModel;
                                    temp.ValueSelected = panel.GetValue((j + 1).ToString());
                                    lst[j].SetValue(this.ThermIn, temp);
                                }
                            }
                        }
                          // The combo boxes are re-selected from ThermIn's byte values as text;
                          // Technology goes first, so if that fires cmbTechnology_SelectionChanged
                          // the band list is rebuilt before the band is selected.
                          Technology.ValueSelected = this.ThermIn.Technology.ToString();
                          Band.ValueSelected = this.ThermIn.Band.ToString();
                          SubBand.ValueSelected = this.ThermIn.SubBand.ToString();
                    }
                }

            }
            // Returns true whether or not any panel was found.
            return true;
            }  


        }
    }
