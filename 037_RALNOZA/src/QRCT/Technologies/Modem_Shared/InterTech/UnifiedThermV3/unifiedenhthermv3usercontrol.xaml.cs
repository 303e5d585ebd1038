/*
 * Drives a WPF panel that reads a thermistor through the target. The user picks a technology, band
 * and sub-band in combo boxes and edits device, signal path, antenna path, PLL ID and beam ID in
 * text boxes bound to a ThermIn object. Picking a technology rebuilds the band list, including an
 * NR5G_SUB6 band set. The read button copies the three selections into ThermIn as bytes, calls the
 * target API named by the button's Tag with ThermIn and ThermOut, and logs the exchange through
 * the message delegate. SavePanelState and LoadPanelState store ThermIn as numbered panels and
 * restore it by property position, then re-select the combo boxes.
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

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.UnifiedThermV3
{
    /// <summary>
    /// Interaction logic for UnifiedENHThermV3UserControl.xaml
    /// </summary>
    public partial class UnifiedENHThermV3UserControl : UserControl
    {
        /// <summary>
        /// Saved panels are named with this prefix plus a group index, e.g.
        /// "Unified_ENH_Therm_V3_0"; LoadPanelState looks them up by the same names, so a changed
        /// prefix no longer finds earlier saved settings.
        /// </summary>
        private string PANEL_NAME = "Unified_ENH_Therm_V3_";
        /// <summary>
        /// Assigned only through MessageSendDelegate; until it is set, InitiateMessageSend does
        /// nothing and log lines are lost.
        /// </summary>
        private Delegate messageSendDelegate = null;
        /// <summary>
        /// Parameters properties
        /// </summary>
        private ThermIn ThermIn { get; set; }
        /// <summary>
        /// Bound to the read-result and status text blocks and handed to the target call as its
        /// output object; ThermIn carries the request fields.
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
            // DynamicInvoke passes area, message type and data in this order, so the delegate must
            // have three matching parameters or the call throws.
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
            // Enum.Parse takes the selection text as a member name or a number; a value outside
            // the cases below gives an empty band list.
            switch ((UnifiedThermTechnology_V3)Enum.Parse(typeof(UnifiedThermTechnology_V3), Technology.ToString()))
            {
                case UnifiedThermTechnology_V3.OneX:
                    Band.SetComboBoxDataContext<CDMABands>();
                    break;
                case UnifiedThermTechnology_V3.WCDMA:
                    Band.SetComboBoxDataContext<WCDMABands>();
                    break;
                case UnifiedThermTechnology_V3.GSM:
                    Band.SetComboBoxDataContext<GSMBandsRfPathInfo>();
                    break;
                case UnifiedThermTechnology_V3.LTE:
                    Band.SetComboBoxDataContext<LTEBands>();
                    break;
                case UnifiedThermTechnology_V3.TD_SCDMA:
                    Band.SetComboBoxDataContext<TDSCDMABands>(); 
                    break;
                case UnifiedThermTechnology_V3.NR5G_SUB6:
                    // NR5G_SUB6 takes its band list from Constants.Enums.SUB6.Bands rather than a
                    // per-technology band enum in this namespace.
                    Band.SetComboBoxDataContext<Constants.Enums.SUB6.Bands>();
                    break;
            }

            // Band is a fresh instance on every call, so the combo box must be pointed at it
            // again; clearing the selection means a band must be re-chosen after each technology
            // change.
            cmbBand.DataContext = Band;
            Band.ClearComboBoxSelection();

        }

        /// <summary>
        /// Constructor of UnifiedENHThermV3UserControl
        /// </summary>
        public UnifiedENHThermV3UserControl()
        {
            // Named controls are created by InitializeComponent, so every DataContext assignment
            // below depends on running after it.
            InitializeComponent();

            this.ThermIn = new ThermIn();
            this.ThermOut = new ThermOut() { ThermStatus = "--" };      

            this.txbDevice.DataContext = this.ThermIn;
            this.txbSigPath.DataContext = this.ThermIn;
            // The antenna path, PLL ID and beam ID boxes share ThermIn as their data context, like
            // the device and signal-path boxes.
            this.txbAntennaPath.DataContext = this.ThermIn;
            this.txbPLLID.DataContext = this.ThermIn;
            this.txbBeamID.DataContext = this.ThermIn;
            

            // Set DataContext for thermistor read result
            this.tblThermRead.DataContext = ThermOut;//text block
            this.tblThermReadCelcius.DataContext = ThermOut;
            this.tblStatus.DataContext = ThermOut;

            Technology = new QComboBoxViewModel();
            Technology.SetComboBoxDataContext<UnifiedThermTechnology_V3>();
            // Starting with no technology selected leaves Band empty until the first technology
            // selection calls BindBand.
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
                // Each selection text must convert to a byte from 0 to 255; otherwise
                // Convert.ToByte throws before the API call and the catch logs a failure.
                ThermIn.Technology = Convert.ToByte(Technology.ToString());
                ThermIn.Band = Convert.ToByte(Band.ToString()); ;
                ThermIn.SubBand = Convert.ToByte(SubBand.ToString());

                // The API is chosen by the button's Tag; ThermIn and ThermOut go with their
                // CommandObjectParser property lists, and the by-ref strings return the text sent
                // and received.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetUnifiedTherm.Tag.ToString(), ref strSendValues, ref strRecvValues, CommandObjectParser.GetSortedListFromCommandObject(this.ThermIn), this.ThermIn, CommandObjectParser.GetSortedListFromCommandObject(this.ThermOut), this.ThermOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSendValues);
                // A result of 1 is success; the send line is logged in both cases, the receive
                // line only on success.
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
                // Only exceptions whose Source is QMSL_CommandCenter add their message to the log.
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


            // The current selections are copied into ThermIn before saving; a selection text that
            // is not a byte makes this method throw.
            this.ThermIn.Technology = Convert.ToByte(Technology.ToString());
            this.ThermIn.Band = Convert.ToByte(Band.ToString());
            this.ThermIn.SubBand = Convert.ToByte(SubBand.ToString());

            // Each PropertySet group from PrepareRfDebugCommandByteArray_V3 becomes its own panel,
            // named by prefix plus index: the first group is panel 0, the second panel 1.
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
            // Loading starts only if panel 0 exists; otherwise ThermIn and the combo boxes are
            // left as they are.
            if (pc.GetPanel(PANEL_NAME + "0") != null)
            {
                // Indexes 0 to 9 are checked, so no more than ten panels load; each one found
                // writes over the same ThermIn, so later panels win.
                for (int i = 0; i < 10; i++)
                {
                    var panel = pc.GetPanel(PANEL_NAME + i.ToString());
                    if (panel != null)
                    {
                        // The property at sorted index j reads key j + 1, e.g. index 2 reads key
                        // "3"; an empty value keeps the property's current value.
                        IList<PropertyInfo> lst = CommandObjectParser.GetSortedListFromCommandObject(this.ThermIn);
                        for (int j = 0; j < lst.Count; j++)
                        {
                            if (panel.GetValue((j + 1).ToString()).Length > 0)
                            {
                                if (lst[j].PropertyType.Name == "Byte")
                                {
                                    // Non-numeric text or a value above 255 throws and leaves this
                                    // method, as nothing here catches it.
                                    lst[j].SetValue(this.ThermIn, Convert.ToByte(panel.GetValue((j + 1).ToString())));

                                }
                               else if (lst[j].PropertyType.Name == "UInt16")
                                {
                                    // UInt16 properties accept 0 to 65535; values outside that
                                    // range or non-numeric text throw.
                                    lst[j].SetValue(this.ThermIn, Convert.ToUInt16(panel.GetValue((j + 1).ToString())));

                                }
                        else if (lst[j].PropertyType.Name == "String")
                                {
                                    lst[j].SetValue(this.ThermIn, panel.GetValue((j + 1).ToString()));

                                }
                                else if (lst[j].PropertyType.Name == "Boolean")
                                {
                                    // Any non-empty stored value sets a Boolean property to true;
                                    // the stored text itself is not parsed.
                                    lst[j].SetValue(this.ThermIn, true);
                                }
                                else if (lst[j].PropertyType.Name == "QComboBoxViewModel")
                                {

                                    // The existing view model on ThermIn is reused; only its
                                    // selected value is replaced before the property is set again.
                                    QComboBoxViewModel temp = lst[j].GetValue(this.ThermIn) as QComboBoxViewModel;
                                    temp.ValueSelected = panel.GetValue((j + 1).ToString());
                                    lst[j].SetValue(this.ThermIn, temp);
                                }
                            }
                        }
                          // Technology is re-selected before Band, so if that fires
                          // cmbTechnology_SelectionChanged, the band list is rebuilt before Band's
                          // value is applied.
                          Technology.ValueSelected = this.ThermIn.Technology.ToString();
                          Band.ValueSelected = this.ThermIn.Band.ToString();
                          SubBand.ValueSelected = this.ThermIn.SubBand.ToString();
                    }
                }

            }
            // Returns true in every case, whether or not a panel was loaded.
            return true;

        }
    }
}
