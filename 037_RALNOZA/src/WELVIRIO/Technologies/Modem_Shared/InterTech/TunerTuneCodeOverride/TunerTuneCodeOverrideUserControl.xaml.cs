/*
 * A WPF panel that sends a tuner tune-code override to the target. A send first sets the FTM mode
 * chosen in the RF mode combo box, then fills the override input from the two C1/C2 text boxes and
 * the switch checkboxes, calls the override API and shows the two returned codes in hex. Each sent
 * and received string goes to a log delegate that the host assigns. When auto update is checked, a
 * checkbox selection change or the end of a slider drag starts the same send. The inputs can also
 * be saved to and restored from a PanelCollection, with the RF mode kept under key "6".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.WPF.Controls.CustomControls;
using ControlArea = RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TunerTuneCodeOverride
{
    public partial class TunerTuneCodeOverrideUserControl : QUserControl
    {
        #region -Public Delegates-

        /// <summary>
        /// Assigned by the host through MessageSendDelegate. While it is null, InitiateMessageSend
        /// drops every log message.
        /// </summary>
        private Delegate messageSendDelegate;

        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        #endregion

        #region -Properties-

        private TunerTuneCodeOverrideIn TunerTuneCodeOverrideIn { get; set; }

        /// <summary>
        /// Holds eight entries, S1 to S8, created in the constructor. Entry at list index i
        /// controls bit i of the switch configuration byte.
        /// </summary>
        public IList<CheckboxData> Checkboxes { get; set; } = new List<CheckboxData>();

        private TunerTuneCodeOverrideOut TunerTuneCodeOverrideOut { get; set; }

        /// <summary>
        /// Rebuilt from zero on every selection change, so bits from unchecked boxes never carry
        /// over.
        /// </summary>
        private int m_switchConfiguration = 0;

        /// <summary>
        /// Prefix for saved panel names. SavePanelState appends the list index, and LoadPanelState
        /// looks up the suffixes 0 to 9.
        /// </summary>
        private string PANEL_NAME = "Tuner_Tune_Code_Override_";

        private FTMSetModeID FTMSetModeID { get; set; }

        public QComboBoxViewModel RFMode { get; set; }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// 
        public TunerTuneCodeOverrideUserControl()
        {
            InitializeComponent();

            FTMSetModeID = new FTMSetModeID();
            // Setting the control itself as DataContext lets the XAML bind to Checkboxes and
            // RFMode. The elements assigned below get their own data contexts instead.
            DataContext = this;
            for (int index = 1; index < 9; index++)
                Checkboxes.Add(new CheckboxData { Id = index, Label = $"S{index}" });

            TunerTuneCodeOverrideIn = new TunerTuneCodeOverrideIn();
            TunerTuneCodeOverrideOut = new TunerTuneCodeOverrideOut();
            TunerTuneCodeOverrideOut.Init();

            txbSwitchValue.DataContext = TunerTuneCodeOverrideIn;

            // Each item key is the numeric mode id. ExecuteNow parses the selected value as an
            // unsigned integer and casts it to the mode id enum, so these keys are the numbers
            // sent to the target.
            RFMode = new QComboBoxViewModel();
            RFMode.AddItem(0, "CDMA C0");
            RFMode.AddItem(3, "CDMA RX1");
            RFMode.AddItem(32, "CDMA C2");
            RFMode.AddItem(40, "CDMA C3");
            RFMode.AddItem(1, "WCDMA");
            RFMode.AddItem(21, "WCDMA RX1");
            RFMode.AddItem(2, "GSM");
            RFMode.AddItem(49, "GSM C2");
            RFMode.AddItem(29, "LTE");
            RFMode.AddItem(35, "LTE RX1");
            RFMode.AddItem(47, "LTE C3");
            RFMode.AddItem(48, "LTE C4");
            RFMode.AddItem(42, "TDSCDMA");
            RFMode.AddItem(43, "TDSCDMA RX1");
            cmbRFMode.DataContext = RFMode;

            txbError.DataContext = TunerTuneCodeOverrideOut;
            chkOverride.DataContext = TunerTuneCodeOverrideIn;
        }

        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            ExecuteNow();
        }

        #region -Private Methods-

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Example: with S1 and S3 checked, bits 0 and 2 are set, giving 1 | 4 = 5.
            m_switchConfiguration = 0;
            for (int index = 0; index < 8; index++)
            {
                if (Checkboxes[index].Checked)
                {
                    m_switchConfiguration |= (1 << index);
                }
            }

            // Eight bits give at most 255, so Convert.ToByte cannot overflow here.
            TunerTuneCodeOverrideIn.SwitchConfiguration = Convert.ToByte(m_switchConfiguration);
            // IsChecked is a nullable bool, and Convert.ToInt32 turns null into 0. A send
            // therefore starts only when the box is actually checked.
            if (Convert.ToInt32(chkAutoUpdate.IsChecked) == 1) // If auto update is checked
                ExecuteNow();
        }

        protected void ExecuteNow()
        {
            byte ret;

            var outstring = string.Empty;
            var instring = string.Empty;

            // The mode is set before the override so the target is in the chosen RF mode. Its
            // return value is overwritten by the next call, so a failed mode set shows only in the
            // logged SEND/REC text.
            ret = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Convert.ToUInt32(RFMode.ToString()), ref outstring, ref instring);
            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + outstring);
            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + instring);

            outstring = string.Empty;
            instring = string.Empty;

            // Both text boxes must hold decimal numbers from 0 to 255. Otherwise Convert.ToByte
            // throws, the exception leaves this method, and the override API is not called.
            TunerTuneCodeOverrideIn.C1 = Convert.ToByte(txbC1Dec.Text);
            TunerTuneCodeOverrideIn.C2 = Convert.ToByte(txbC2Dec.Text);
            TunerTuneCodeOverrideIn.CommandVersion = 0;
            string apiType = "QLIB_FTM_SET_TUNER_TUNE_CODE_OVERRIDE";

            ret = TargetFactory.Target.MSMMDMTarget.CallAPI(apiType,
                                                            ref outstring,
                                                            ref instring,
                                                            CommandObjectParser.GetSortedListFromCommandObject(TunerTuneCodeOverrideIn),
                                                            TunerTuneCodeOverrideIn,
                                                            CommandObjectParser.GetSortedListFromCommandObject(TunerTuneCodeOverrideOut),
                                                            TunerTuneCodeOverrideOut,
                                                            false, false, false);
            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + outstring);

            // A return of 1 means success. Only then are the output codes shown, in uppercase hex:
            // for example, 26 is shown as 1A.
            if (ret == 1)
            {
                txbC1SW1.Text = TunerTuneCodeOverrideOut.CS1.ToString("X");

                txbC2SW2SW3.Text = TunerTuneCodeOverrideOut.CS2.ToString("X");
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + instring);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + apiType);
            }
        }

        #endregion

        #region -Events-

        /// <summary>
        /// Runs once when the drag ends, not on every slider value change, so a single command is
        /// sent per drag.
        /// </summary>
        private void c1sliderValue_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (Convert.ToInt32(chkAutoUpdate.IsChecked) == 1) // If auto update is checked
                ExecuteNow();
        }

        #endregion

        /// <summary>
        /// The input object is refreshed from the text boxes first, so the saved state matches the
        /// screen. PrepareRfDebugCommandByteArray_V3 fills a list of property lists. Each list
        /// becomes one panel named with the prefix and its index, and the RF mode is appended to
        /// each panel under key "6".
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int panelItemCount = 0;
            PanelCollection panelCollection = new PanelCollection();

            List<List<PropertySet>> propertyArrays = new List<List<PropertySet>>();

            TunerTuneCodeOverrideIn.C1 = Convert.ToByte(txbC1Dec.Text);
            TunerTuneCodeOverrideIn.C2 = Convert.ToByte(txbC2Dec.Text);
            TunerTuneCodeOverrideIn.CommandVersion = 0;

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyArrays, TunerTuneCodeOverrideIn, ref panelItemCount);

            for (int j = 0; j < propertyArrays.Count; j++)
            {
                List<PropertySet> propertyArray = propertyArrays[j];

                RALNOZA.QRCT.ModuleLib.Interfaces.panel panel = new RALNOZA.QRCT.ModuleLib.Interfaces.panel(PANEL_NAME + j.ToString());

                for (int i = 0; i < propertyArray.Count; i++)
                {
                    panel.Add_UIData("" + propertyArray[i].PropType, "" + propertyArray[i].PropValue);
                }

                panel.Add_UIData("6", RFMode.ValueSelected);

                panelCollection.Add_Panel(panel);
            }

            return panelCollection;
        }

        public bool LoadPanelState(PanelCollection pc)
        {
            // Panel 0 acts as the marker of saved state. If it is absent, nothing is loaded, but
            // the method still returns true.
            RALNOZA.QRCT.ModuleLib.Interfaces.panel rfCommonModePanelState = pc.GetPanel(PANEL_NAME + "0");
            if (null != rfCommonModePanelState)
            {
                // Suffixes 0 to 9 are checked. Every panel found writes into the same input
                // object, so values from later panels overwrite earlier ones.
                for (int i = 0; i < 10; i++)
                {
                    rfCommonModePanelState = pc.GetPanel(PANEL_NAME + i.ToString());
                    if (null != rfCommonModePanelState)
                    {
                        // Key "1" maps to the first property in sorted order, "2" to the second,
                        // and so on. Only Byte, String, Boolean and QComboBoxViewModel properties
                        // are restored; properties of other types keep their value.
                        IList<PropertyInfo> propertyInfoProperties = CommandObjectParser.GetSortedListFromCommandObject(TunerTuneCodeOverrideIn);
                        for (int j = 0; j < propertyInfoProperties.Count; j++)
                        {
                            // An empty stored value leaves the matching property unchanged.
                            if (rfCommonModePanelState.GetValue("" + (j + 1)).Length > 0)
                            {
                                if (propertyInfoProperties[j].PropertyType.Name == "Byte")
                                {
                                    propertyInfoProperties[j].SetValue(TunerTuneCodeOverrideIn, Convert.ToByte(rfCommonModePanelState.GetValue("" + (j + 1))));
                                }
                                else if (propertyInfoProperties[j].PropertyType.Name == "String")
                                {
                                    propertyInfoProperties[j].SetValue(TunerTuneCodeOverrideIn, rfCommonModePanelState.GetValue("" + (j + 1)));
                                }
                                else if (propertyInfoProperties[j].PropertyType.Name == "Boolean")
                                {
                                    propertyInfoProperties[j].SetValue(TunerTuneCodeOverrideIn, Convert.ToBoolean(rfCommonModePanelState.GetValue("" + (j + 1))));
                                }

                                else if (propertyInfoProperties[j].PropertyType.Name == "QComboBoxViewModel")
                                {
                                    QComboBoxViewModel comboBoxViewModel = propertyInfoProperties[j].GetValue(TunerTuneCodeOverrideIn) as QComboBoxViewModel;
                                    comboBoxViewModel.ValueSelected = rfCommonModePanelState.GetValue("" + (j + 1));
                                    propertyInfoProperties[j].SetValue(TunerTuneCodeOverrideIn, comboBoxViewModel);
                                }

                            }
                        }

                        if (null != rfCommonModePanelState.GetValue("6"))
                        {
                            // An empty stored mode becomes "-1".
                            RFMode.ValueSelected = rfCommonModePanelState.GetValue("6").Length > 0 ? rfCommonModePanelState.GetValue("6") : "-1";
                        }

                        // Any switch value loaded from the panel is cleared here. The checkboxes
                        // are not changed, and the mask is only rebuilt at the next selection
                        // change.
                        TunerTuneCodeOverrideIn.SwitchConfiguration = 0;
                    }
                }
            }
            return true;
        }
    }
    #region -CheckboxData-

    /// <summary>
    /// One switch checkbox row bound in the list. ListBox_SelectionChanged reads Checked to build
    /// the switch configuration mask.
    /// </summary>
    public class CheckboxData
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public bool Checked { get; set; }
    }

    #endregion
}
