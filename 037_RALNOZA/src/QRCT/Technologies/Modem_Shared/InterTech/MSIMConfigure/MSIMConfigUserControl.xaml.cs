/*
 * Builds a WPF panel in which each grid column configures one carrier for an MSIM configure
 * command. Each column holds a Group label, a select checkbox and subscription, technology and
 * scenario combo boxes, all bound to that carrier's MSimConfigProperties entry. Add and remove
 * events grow or shrink the grid and the per-carrier list together, always at the last column, so
 * list index i sits at column i+1. The configure button packs the list into MSimConfigIn, sends it
 * through the target's CallAPI under the button's Tag name and logs the exchange through the log
 * delegate. SavePanelState and LoadPanelState turn the carriers into named panels and back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.MSIMConfigure
{
    public partial class MSIMConfigUserControl : UserControl
    {
        #region vars
        /// <summary>
        /// Number of rows below the Group label in each carrier column: rows 1 to 4 hold the
        /// checkbox and the three combo boxes.
        /// </summary>
        const int NUM_MSIM_PROPERTIES = 4;
        /// <summary>
        /// Prefix for saved panel names. SavePanelState and LoadPanelState both build names from it
        /// plus a carrier index, e.g. MSIM_Config_0.
        /// </summary>
        private string PANEL_NAME = "MSIM_Config_";

        private Delegate logMessageDelegate;
        /// <summary>
        /// Write-only; the host sets it to receive log messages. InitiateMessageSend invokes it
        /// with a ControlArea, a message type and data, so its signature must take those three
        /// arguments.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        /// <summary>
        /// One entry per carrier column, in column order. AddMSimProperties and
        /// RemoveMSimProperties change it and the grid together.
        /// </summary>
        private List<MSimConfigProperties> MSimConfigPropertiesPerCarrier { get; set; }
        private List<PropertySet> MSimConfigPropertySets { get; set; }

        /// <summary>
        /// The input and output objects are reused by every configure call and passed to CallAPI
        /// together with their ordered field lists.
        /// </summary>
        private MSimConfigIn MSimConfigIn { get; set; }
        private MSimConfigOut MSimConfigOut { get; set; }
        #endregion

        #region Ctor
        public MSIMConfigUserControl()
        {
            InitializeComponent();
            InitializeMSimConfigData();
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // With no delegate set, messages are dropped silently.
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(new object[] { controlArea, messageType, suppliedData });
            }
        }
        #endregion

        #region InitializeData

        private void InitializeMSimConfigData()
        {
            MSimConfigPropertiesPerCarrier = new List<MSimConfigProperties>();

            MSimConfigIn = new MSimConfigIn();
            // Placeholders shown until a configure call fills in results; the two error text
            // blocks below read from this same instance.
            MSimConfigOut = new MSimConfigOut() { ErrorCode = @"---", ErrorCodeSpecific = @"---" };

            tblMSimConfigErrorCode.DataContext = MSimConfigOut;
            tblMSimConfigErrorCodeSpecific.DataContext = MSimConfigOut;

            // Starts the panel with one carrier column.
            AddMSimProperties();

            
        }
        #endregion

        #region Control Events

        private void add_MSim_Config_Properties(object sender, RoutedEventArgs e)
        {
            AddMSimProperties();
        }

        private void remove_MSim_Config_Properties(object sender, RoutedEventArgs e)
        {
            RemoveMSimProperties();
        }

        private void msim_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpMSimConfig();
        }
        #endregion

        #region Common methods

        private void AddMSimProperties()
        {
            //Setup new MSimConfigProperty
            var msimProp = new MSimConfigProperties();

            //single Column for 4 rows must be added at a time
            grdMSimConfigProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Index of the column just added; every control for this carrier goes into it.
            var columnIndex = grdMSimConfigProperties.ColumnDefinitions.Count - 1;

            //Group
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark, null, vertAlign: VerticalAlignment.Center, horzAlign: HorizontalAlignment.Left), grdMSimConfigProperties, 0, columnIndex);

            for (int lineOffset = 1; lineOffset <= NUM_MSIM_PROPERTIES; lineOffset++)
            {
                switch (lineOffset)
                {
                    // CHECKBOX
                    case 1:
                        // Binds the checkbox to SelectCarrier on this carrier's entry, so ticking
                        // it updates the entry used when the command is built.
                        var bindingProp = new Binding("SelectCarrier") { Source = msimProp };
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQCheckBox(
                                ControlFactory.ControlColor.Dark, true, bindingProp, vertAlign: VerticalAlignment.Center,
                                horzAlign: HorizontalAlignment.Center), grdMSimConfigProperties, lineOffset,
                            columnIndex);
                        break;

                    // SUBSCRIPTION COMBOBOX
                    case 2:
                        // Each combo box gets its own view model filled from a Constants enum.
                        // LoadPanelState relies on this row order (2 subscription, 3 technology, 4
                        // scenario) when it fetches controls by row.
                        msimProp.Subscriber = new QComboBoxViewModel();
                        msimProp.Subscriber.SetComboBoxDataContext<Constants.SubscriptionIndex>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(msimProp.Subscriber), grdMSimConfigProperties, lineOffset,
                            columnIndex);
                        break;

                    // TECHNOLOGY COMBOBOX
                    case 3:
                        msimProp.Technology = new QComboBoxViewModel();
                        msimProp.Technology.SetComboBoxDataContext<Constants.Technology>();
                        ControlFactory.AddControlInGrid(
                            ControlFactory.GetQComboBox(msimProp.Technology), grdMSimConfigProperties, lineOffset,
                            columnIndex);
                        break;

                    // SCENARIO COMBOBOX
                    case 4:
                        msimProp.Scenario = new QComboBoxViewModel();
                        msimProp.Scenario.SetComboBoxDataContext<Constants.MSIMScenario>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(msimProp.Scenario), grdMSimConfigProperties, lineOffset, columnIndex);
                        break;
                }
            }

            // Appended only after the column is built, which keeps list index and column position
            // in step.
            MSimConfigPropertiesPerCarrier.Add(msimProp);

            // Disable if over max cells
            try
            {
                // A failure to update the add and remove buttons is only logged; the carrier
                // column and its entry stay added.
                RFTestUtilities.ToggleAddRemoveButton(grdMSimConfigProperties, btnAddMSimConfigProperties, btnRemoveMSimConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"Failed to toggle -+ button");
            }
        }

        private void RemoveMSimProperties()
        {
            // Removes only the last column, matching the RemoveAt on the list below. With no
            // carriers in the list, RemoveAt(-1) throws ArgumentOutOfRangeException.
            ControlFactory.RemoveColumnsInGrid(grdMSimConfigProperties, grdMSimConfigProperties.ColumnDefinitions.Count - 1, grdMSimConfigProperties.ColumnDefinitions.Count - 1);
            MSimConfigPropertiesPerCarrier.RemoveAt(MSimConfigPropertiesPerCarrier.Count - 1);

            // Enable or disable the add/remove buttons
            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdMSimConfigProperties, btnAddMSimConfigProperties, btnRemoveMSimConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"Failed to toggle -+ button");
            }
        }

        #endregion


        #region MSIM Methods

        /// <summary>
        /// Packs the carrier entries into MSimConfigIn, calls the API named by the configure
        /// button's Tag, and logs what was sent and received. Errors are caught and logged rather
        /// than rethrown.
        /// </summary>
        private void SetUpMSimConfig()
        {
            //Init return
            byte retVal = 0;

            //init num properties
            var thisMSimConfigProps = 0;

            try
            {
                //build the byte array
                MSimConfigIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray(MSimConfigPropertySets, MSimConfigPropertiesPerCarrier, ref thisMSimConfigProps);
                MSimConfigIn.NumProperties = Convert.ToUInt32(thisMSimConfigProps);
                var msimConfigInCommand = string.Empty;
                var msimConfigOutCommand = string.Empty;
                // then call the API, with these inputs
                retVal = TargetFactory.Target.MSMMDMTarget.CallAPI(btnMSimConfig.Tag.ToString(),
                    ref msimConfigInCommand, ref msimConfigOutCommand,
                    CommandObjectParser.GetSortedListFromCommandObject(MSimConfigIn), MSimConfigIn,
                    CommandObjectParser.GetSortedListFromCommandObject(MSimConfigOut), MSimConfigOut,
                    true, true, false);

                // The sent command is logged after the call whatever the result; the received text
                // is logged only when retVal is 1.
                InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"SEND: " + msimConfigInCommand);

                // Only a return value of 1 counts as success; any other value logs a failure
                // naming the API.
                if (retVal == 1)
                {
                    InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"REC: " + msimConfigOutCommand);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"Failed: " + btnMSimConfig.Tag + @"()");
                }
            }
            catch (RFTestInputException ex)
            {
                //Log Input Error
                InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"Failed: " + btnMSimConfig.Tag + @"() : " + ex.Message);

            }
            catch (Exception ex)
            {
                //Catch other Errors
                InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", @"Failed: " + btnMSimConfig.Tag + @"()");
                // The exception text is added to the log only when it came from
                // QMSL_CommandCenter; other exceptions log just the failed API name.
                if (string.Equals(ex.Source, @"QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, @"ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion


        /// <summary>
        /// Saves the carriers as a PanelCollection. PrepareRfDebugCommandByteArray_V2 fills
        /// paramList with PropertySet lists, and each list becomes a panel named PANEL_NAME plus
        /// its index. Each panel has one UI entry per property, keyed by PropType and valued by
        /// PropValue, both as strings.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            var thisAmount = 0;
            var pc = new PanelCollection();
            var paramList = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(paramList, MSimConfigPropertiesPerCarrier, ref thisAmount);
            for (int i = 0; i < paramList.Count; i++)
            {
                var tempParam = paramList[i];
                var tempPanel = new panel(PANEL_NAME + i);
                for (int j = 0; j < tempParam.Count; j++)
                {
                    tempPanel.Add_UIData(tempParam[j].PropType.ToString(), tempParam[j].PropValue.ToString());
                }
                pc.Add_Panel(tempPanel);
            }
            return pc;
        }

        /// <summary>
        /// Rebuilds the carriers from a PanelCollection. It clears the carrier columns, then for
        /// panels MSIM_Config_0 to MSIM_Config_9 adds a column and restores each value whose stored
        /// string is not empty. It reads key "0" for the checkbox and keys "1" to "3" for the combo
        /// boxes, and always returns true.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            //Clear old controls
            while (grdMSimConfigProperties.ColumnDefinitions.Count > 1)
            {
                // Each call drops the last column and list entry; the loop leaves the first grid
                // column in place.
                RemoveMSimProperties();
            }

            for (int i = 0; i < 10; i++)
            {
                // Missing panels are skipped. A found panel i is written to column i+1 and list
                // entry i, which match the newly added column only when panels start at 0 with no
                // gaps, as SavePanelState writes them.
                var panel = pc.GetPanel(PANEL_NAME + i);
                if (panel != null)
                {
                    AddMSimProperties();
                    UIElement tempControl = null;
                    //SubscriberIdx
                    if (panel.GetValue(1.ToString()).Length > 0)
                    {
                        // Row 2 holds the subscription combo box. The selected index is set on the
                        // control and then copied to the view model.
                        tempControl = ControlFactory.GetControlFromGrid(grdMSimConfigProperties, 2, i + 1);
                        var tempCB = (ComboBox)tempControl;
                        // A stored value that is not an integer makes Convert.ToInt32 throw, and
                        // nothing in this method catches it.
                        tempCB.SelectedIndex = Convert.ToInt32(panel.GetValue(1.ToString()));
                        MSimConfigPropertiesPerCarrier[i].Subscriber.IndexSelected = tempCB.SelectedIndex;
                    }
                    //TechIdx
                    if (panel.GetValue(2.ToString()).Length > 0)
                    {
                        tempControl = ControlFactory.GetControlFromGrid(grdMSimConfigProperties, 3, i + 1);
                        var tempCB = (ComboBox)tempControl;
                        tempCB.SelectedIndex = Convert.ToInt32(panel.GetValue(2.ToString()));
                        MSimConfigPropertiesPerCarrier[i].Technology.IndexSelected = tempCB.SelectedIndex;
                    }
                    //Scenario
                    if (panel.GetValue(3.ToString()).Length > 0)
                    {
                        tempControl = ControlFactory.GetControlFromGrid(grdMSimConfigProperties, 4, i + 1);
                        var tempCB = (ComboBox)tempControl;
                        tempCB.SelectedIndex = Convert.ToInt32(panel.GetValue(3.ToString()));
                        MSimConfigPropertiesPerCarrier[i].Scenario.IndexSelected = tempCB.SelectedIndex;
                    }
                    //SelectCarrier
                    var tempState = panel.GetValue(0.ToString());
                    if (tempState.Length > 0)
                    {
                        tempControl = ControlFactory.GetControlFromGrid(grdMSimConfigProperties, 1, i + 1);
                        var tempCB = (CheckBox)tempControl;
                        // Only the string "1" checks the box; any other non-empty value unchecks
                        // it. SelectCarrier is set to the matching "true" or "false" text.
                        if (tempState == @"1")
                        {
                            tempCB.IsChecked = true;
                            MSimConfigPropertiesPerCarrier[i].SelectCarrier = @"true";
                        }
                        else
                        {
                            tempCB.IsChecked = false;
                            MSimConfigPropertiesPerCarrier[i].SelectCarrier = @"false";
                        }
                    }



                }
            }
            return true;
        }


    }
}
