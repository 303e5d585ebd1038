/*
 * Hosts the RadioConfigure and RRA sub-panels, routes their log output through SendMessage to the
 * host's InitiateMessageSend, and keeps both on the same architecture. When the MSM/MDM target
 * reports a device change, the MPSS build ID is decoded to a modem family. A recommendation text
 * is then shown, and for HI10 or HI20AndAbove the matching workflow is selected in the combo box.
 * The combo's SelectionChanged handler maps that workflow to an architecture and pushes it to both
 * sub-panels. Save and Load combine or restore both sub-panels' state through a PanelCollection
 * XML file.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.MultiTech
{
    /// <summary>
    /// Interaction logic for MultiTechRFTestSub0UserControl.xaml
    /// </summary>
    public partial class MultiTechRFTestSub0UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        public enum Architecture
        {
            HI10,
            HI20ABOVE,
        }

        /// <summary>
        /// Ordinals must match the combo box indices, because SelectionChanged casts SelectedIndex
        /// directly: index 0 maps to HI_10_Commands and index 1 to HI_20_Above_Commands.
        /// </summary>
        public enum WorkFlow
        {
            HI_10_Commands,
            HI_20_Above_Commands,
        }

        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        /// <summary>
        /// Starting state before any selection is made: the HI 1.0 workflow and the HI10
        /// architecture.
        /// </summary>
        WorkFlow CurrentWorkflow = WorkFlow.HI_10_Commands;
        RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.Architecture CurrentArchitecture = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.Architecture.HI10;

        public MultiTechRFTestSub0UserControl()
        {
            InitializeComponent();

            // One delegate instance serves as the log channel for both sub-panels.
            DelegateMessageSend sendMessageDelegate = new DelegateMessageSend(SendMessage);
            RadioConfigure.LogMessageDelegate = sendMessageDelegate;
            RadioConfigure.AddRadioConfigProperties();
            RRA.AddRRAProperties();
            RRA.LogMessageDelegate = sendMessageDelegate;

            // Subscribes before the initial check so later device changes also update the panel.
            // If a COM port is already known (not -1), the handler runs once now with the current
            // build ID.
            TargetFactory.Target.MSMMDMTarget.DeviceChanged += new DeviceChangedEventHandler(MSMMDMTarget_DeviceChanged);
            if (TargetFactory.Target.MSMMDMTarget.COMPortNo != -1)
            {
                MSMMDMTarget_DeviceChanged(TargetFactory.Target.MSMMDMTarget.MPSS_SWBuildID);
            }
        }

        /// <summary>
        /// Decodes the ID again for each check. Checks run in order, and a later matching check
        /// overwrites the text set by an earlier one.
        /// </summary>
        private void MSMMDMTarget_DeviceChanged(string MPSSStringID)
        {
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HI10)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HI.1.0's workflow";
                // Setting SelectedIndex raises SelectionChanged when the index actually changes,
                // which updates and broadcasts the architecture.
                cboRFTestViews.SelectedIndex = 0;
            }
            
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HI20AndAbove)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HI.2.0 or above workflow";
                cboRFTestViews.SelectedIndex = 1;
            }

            // HE and AT only set the text; the combo selection and architecture stay as they were.
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HE)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HE's workflow";
            }

            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.AT)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select AT's workflow";
            }

            // True when the family is CE, TH, TA, JO, BO, TR, DPM or DE. For example, with TR the
            // TR inequality is false, so the && chain is false and its negation is true.
            if (!((TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.CE) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.TH) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.TA) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.JO) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.BO) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.TR) &&
                 (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) != ModemFamily.DPM)) ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.DE)
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . You should not use the commands on this panel!";

            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.UNKNOWN)
                tbRecWorkFlow.Text = "Cannot decode MPSS ID: " + MPSSStringID + " . The command may not be supported on your modem target.";
        }

        private void SavePanel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each sub-panel supplies its own state collection.
            PanelCollection radioConfigPanelCollection = RadioConfigure.SavePanelState();
            PanelCollection rraPanelCollection = RRA.SavePanelState();

            PanelCollection panelCollection = new PanelCollection();
            // PanelCollection's + operator merges both collections into the single collection that
            // is written to the fixed file name.
            panelCollection = radioConfigPanelCollection + rraPanelCollection;

            PanelCollection.SavePanelCollectionToFile("Multi-Tech_FTM_RF_Panel_State.xml", panelCollection);
        }

        private void LoadPanel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Any exception from loading or applying is swallowed. If RadioConfigure loads and RRA
            // then throws, RadioConfigure keeps the new state.
            try
            {
                PanelCollection panelCollection = PanelCollection.LoadPanelCollectinFromFile();

                // A null result leaves both sub-panels unchanged.
                if (panelCollection != null)
                {
                    RadioConfigure.LoadPanelState(panelCollection);
                    RRA.LoadPanelState(panelCollection);
                }

            }
            catch (Exception)
            { }
        }

        private void cboRFTestViews_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // With no selection, SelectedIndex is -1. That casts to a WorkFlow value matching no
            // case, so the previous architecture is kept and broadcast again.
            CurrentWorkflow = (WorkFlow)cboRFTestViews.SelectedIndex;

            switch (CurrentWorkflow)
            {
                case WorkFlow.HI_10_Commands:
                    CurrentArchitecture = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.Architecture.HI10;
                    break;
                case WorkFlow.HI_20_Above_Commands:
                    CurrentArchitecture = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Enums.Architecture.HI20ABOVE;
                    break;
            }

            BroadcastArchitecture();
        }

        /// <summary>
        /// Pushes the same architecture to RRA, then to RadioConfigure, keeping both sub-panels
        /// consistent.
        /// </summary>
        private void BroadcastArchitecture()
        {
            RRA.UpdateArchitecture(CurrentArchitecture);
            RadioConfigure.UpdateArchitecture(CurrentArchitecture);
        }

        #region ICommunication Implementation

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion

        #region ISubscriber<RRAControly> Implementation

        /// <summary>
        /// Always returns false, so no incoming message is handled here.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool handled = false;

            return handled;
        }

        #endregion

        #region ISubscriber<PanelMessages> Implementation

        public void OnMessage(PanelMessages message)
        {

        }

        #endregion

        #region SendMessage

        /// <summary>
        /// Shared log channel of both sub-panels. It forwards unchanged to the host's
        /// InitiateMessageSend, which must be assigned before any sub-panel logs.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }


        #endregion
    }
}
