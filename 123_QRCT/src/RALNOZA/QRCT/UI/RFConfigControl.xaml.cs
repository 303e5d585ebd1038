/*
 * Hosts RF configuration controls as tabs in a docking manager and relays panel-level commands to
 * the main window. A QRCT_LaunchRFConfigControl bus message first asks the master area to open the
 * RF config window, then, on the UI thread, either focuses an existing tab whose control has the
 * same identifier or adds a new one. Closing a platform configuration file, or the
 * CLOSE_STANDARD_RFCONFIG_TABS command, rebuilds the tab set keeping only controls flagged
 * DoNotCloseByDefault. Maximizing the panel asks the navigation and master areas to hide their
 * panels, and restoring asks them to reopen. A second class builds usage-logging records for
 * controls, tagging each with a source derived from the control's assembly name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALNOZA.QRCT.UI.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.UsageLogger;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using Evnezo.CustomControls.WindowDock;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for RFConfigControl.xaml
    /// </summary>
    public partial class RFConfigControl : UserControl, IMainWindowControl,
        ISubscriber<QRCT_LaunchRFConfigControl>, ISubscriber<PlatformConfiguration_FileClosed>
    {
        #region Constructor

        public RFConfigControl()
        {
            InitializeComponent();

            // Register for message bus events
            MessageBusFactory.MessageBus.SubscribeMessages(this);

        }

        #endregion

        #region IMainWindowControl Control

        public ControlArea ControlArea
        {
            get { return ControlArea.RFConfig; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for toggle-button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rfConfigPanel_ToggleChanged(object sender, RoutedEventArgs e)
        {
            // IsMaximizeButtonClicked reflects the toggle's new state, so one handler serves both
            // maximize and restore.
            if (pnlRFConfigDetails.IsMaximizeButtonClicked)
            {
                MaximizePanel();
            }
            else
            {
                RestorePanel();
            }
        }

        /// <summary>
        /// Event handler for close-button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlRFDetails_CloseEvent(object sender, RoutedEventArgs e)
        {
            // This control does not close itself; the master area receives the request and acts on
            // it.
            this.InitiateMessageSend(ControlArea.Master, "CLOSE_RFCONFIG_WINDOW", null);
        }

        #endregion

        #region Handlers

        public void OnMessage(QRCT_LaunchRFConfigControl message)
        {
            AddControlInTab(message.RFConfigControl, message.Identifier);
        }

        public void OnMessage(PlatformConfiguration_FileClosed message)
        {
            CloseStandardOpenedTabs();
        }

        #endregion

        #region IMainWindowControl Members

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Both commands act without setting handleMessage, so the result is false for every
            // input.
            bool handleMessage = false;
            switch (messageType)
            {
                case "CLOSE_ALL_RFCONFIG_TABS":
                    CloseOpenedTabs();
                    break;

                case "CLOSE_STANDARD_RFCONFIG_TABS":
                    CloseStandardOpenedTabs();
                    break;
            }
            return handleMessage;
        }

        #endregion

        #region TopLevel Control Handling

        /// <summary>
        /// Frees space by asking the navigation control to collapse, which it handles as
        /// CLOSE_NAVIGATION_PANEL, and the master area to close the activity window; RestorePanel
        /// sends the matching open commands.
        /// </summary>
        private void MaximizePanel()
        {
            this.InitiateMessageSend(ControlArea.Navigation, "CLOSE_NAVIGATION_PANEL", null);
            this.InitiateMessageSend(ControlArea.Master, "CLOSE_ACTIVITY_WINDOW", null);
        }

        private void RestorePanel()
        {

            this.InitiateMessageSend(ControlArea.Navigation, "OPEN_NAVIGATION_PANEL", null);
            this.InitiateMessageSend(ControlArea.Master, "OPEN_ACTIVITY_WINDOW", null);
        }


        #endregion

        #region Tab Control Handling
        /// <summary>
        /// Opens the RF config window and adds a control in one of the tabs
        /// </summary>
        /// <param name="control">Control to be added to the config panel</param>
        /// <param name="identifier">Identifier of the control</param>
        private void AddControlInTab(IRFConfigControl control, object identifier)
        {
            // The open request is sent on the UI thread from a pool task; the continuation runs
            // only if that send finished without throwing, and then queues AddControl back on the
            // UI thread at Render priority. Each Invoke blocks its pool thread until the UI thread
            // has done the work.
            Task.Run(() => this.Dispatcher.Invoke(() => this.InitiateMessageSend(ControlArea.Master, "OPEN_RFCONFIG_WINDOW", null))).ContinueWith((openRFPanel) =>
            {
                if (openRFPanel.Status == TaskStatus.RanToCompletion)
                {
                    this.Dispatcher.Invoke(() => AddControl(control, identifier), System.Windows.Threading.DispatcherPriority.Render);
                }
            });
        }

        /// <summary>
        /// Identifiers are typed object, so == compares references and a tab matches only when its
        /// control holds the very same identifier instance.
        /// </summary>
        private void AddControl(IRFConfigControl control, object identifier)
        {
            bool tabFound = false;
            
            // If there is a tab with has a control with the same identifier
            // then bring that tab in focus
            if (DockingManager.DocumentContainer.TabDocuments?.Items != null)
            {
                // The first matching tab is selected and the search stops; any later tab with the
                // same identifier is not examined.
                foreach (TabPage docPane in DockingManager.DocumentContainer.TabDocuments?.Items)
                {
                    if ((docPane.Content as IRFConfigControl).Identifier == identifier)
                    {
                        DockingManager.DocumentContainer.TabDocuments.SelectedItem = docPane;
                        tabFound = true;
                        break;
                    }
                }
            }

            // If there is no tab with the specified identifier then add
            // new tab with the control
            if (!tabFound)
            {
                TabHeader header = new TabHeader() { HeaderLabel = control.DisplayName, IconAsPath = control.TabIcon };
                // An empty or whitespace tooltip becomes null, so the pane shows no tooltip at
                // all.
                DockPane pane = new DockPane() { Header = header, Content = control, ToolTip = ((String.IsNullOrWhiteSpace(control.ControlToolTip)) ? null : control.ControlToolTip) };

                DockingManager.DocumentContainer.AddDocument(pane);
                // The new control receives the same message-send delegate so it can address
                // main-window areas itself; a refocused existing tab keeps the delegate it already
                // had.
                control.InitiateMessageSend = InitiateMessageSend;
            }
        }

        private void CloseOpenedTabs()
        {
            // Removes every document, whether or not its control is flagged to stay open.
            DockingManager.DocumentContainer.Documents.Clear();
        }

        /// <summary>
        /// Keeps only tabs whose control has DoNotCloseByDefault. With tabs A (kept), B, and C
        /// (kept, selected), all are cleared, A and C are re-added in their original order as new
        /// panes reusing header and content, and C is selected again. Had B been selected, A, the
        /// first kept tab, would be selected; if nothing is kept, all tabs simply close.
        /// </summary>
        private void CloseStandardOpenedTabs()
        {
            TabPage selectedTab = null;
            List<TabPage> dockedTabs = new List<TabPage>(); ;

            var tabContainer = DockingManager.DocumentContainer.TabDocuments;
            if (tabContainer != null)
            {
                foreach (var tab in tabContainer.Items)
                {
                    // Null entries in the item list are skipped.
                    if (tab == null)
                        continue;

                    var tabPage = tab as TabPage;
                    if (tabPage.Content is IRFConfigControl)
                    {
                        IRFConfigControl control = (IRFConfigControl)tabPage.Content;
                        if (control.DoNotCloseByDefault)
                        {
                            dockedTabs.Add(tabPage);

                            if (tabContainer.SelectedItem == tabPage)
                            {
                                selectedTab = tabPage;
                            }
                        }
                    }
                }
            }

            // Falls back to the first kept tab when the previously selected tab is one being
            // closed.
            if (dockedTabs.Count > 0 && selectedTab == null)
            {
                selectedTab = dockedTabs[0];
            }

            // The selection is set after the pages are re-added, on the new page holding the kept
            // content. The old TabPage instance is no longer in the container after the clear.
            CloseOpenedTabs();
            foreach (var tab in dockedTabs)
            {
                DockPane pane = new DockPane() { Header = tab.HeaderSource, Content = tab.Content };
                DockingManager.DocumentContainer.AddDocument(pane);
            }

            // Content is the only link between a kept tab and its new page, so the page to select
            // is found by comparing content.
            if (selectedTab != null && DockingManager.DocumentContainer.TabDocuments?.Items != null)
            {
                foreach (var item in DockingManager.DocumentContainer.TabDocuments.Items)
                {
                    var page = item as TabPage;
                    if (page != null && page.Content == selectedTab.Content)
                    {
                        DockingManager.DocumentContainer.TabDocuments.SelectedItem = page;
                        break;
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Builds a UsageInfo record for a panel-UI action on a control: the application version, a
    /// source, and the control's technology, display name and control type as the three message
    /// fields.
    /// </summary>
    internal static class UsageInfoCreator
    {
        /// <summary>
        /// Read once, when the class is first used, from the file version resource of the executing
        /// assembly, and shared by every record.
        /// </summary>
        static readonly string AppVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;

        public static UsageInfo GetUsageInfo(IQRCTControlEx<UserControl> qrctControlInfo)
        {
            UsageInfo sendingData = new UsageInfo();
            sendingData.Action = UsageDataSourceAction.PANEL_UI;
            sendingData.Source = GetUsageDataSource(qrctControlInfo);
            sendingData.AppsVersion = AppVersion;
            sendingData.Msg1 = qrctControlInfo.Technology;
            sendingData.Msg2 = qrctControlInfo.DisplayName;
            sendingData.Msg3 = qrctControlInfo.ControlType.ToString();

            return sendingData;
        }

        /// <summary>
        /// Maps the simple name of the assembly that defines the control's type to a usage source,
        /// with exact, case-sensitive matching; for example a control from ModuleWLANInternal is
        /// reported as WLAN. Names not listed give QRCT4_FRAMEWORK, the same result as the
        /// explicitly listed framework modules.
        /// </summary>
        private static UsageDataSource GetUsageDataSource(IQRCTControlEx<UserControl> qrctControlInfo)
        {
            UsageDataSource source = UsageDataSource.QRCT4_FRAMEWORK;
            var version = qrctControlInfo.Control.GetType().Assembly.GetName().Name;
            switch (version)
            {
                case "ModuleBluetooth":
                    source = UsageDataSource.BT;
                    break;

                case "ModuleWLAN":
                case "ModuleWLANInternal":
                    source = UsageDataSource.WLAN;
                    break;

                case "ModuleCellular":
                case "ModuleCellularInternal":
                case "ModuleNR5GInternal":
                case "ModuleNR5GMMWVerify":
                case "ModuleNR5GMMWDebug":
                case "ModuleNR5GSUB6Verify":
                case "ModuleNR5GSUB6Debug":
                    source = UsageDataSource.FTM_RF_DEBUG;
                    break;

                // Common shared by all interfaces
                case "Module_FTM_RF_Debug":
                case "Module_Asynchronous_Log":
                case "Module_FTM_Common":
                case "Module_FTM_Common_Internal":
                case "Module_Cal_NV_Analysis":
                case "RFTestServer":
                    source = UsageDataSource.FTM_RF_DEBUG;
                    break;

                case "ModuleCoreBSP":
                case "ModuleESCParserV2":
                case "ModuleFM":
                case "ModuleFPrint":
                case "ModuleGNSS":
                case "ModuleMMI":
                case "ModuleNPTDataAnalysis":
                case "ModuleSmallCellDebug":
                case "ModuleSmallCellInternal":
                case "ModuleSmallCellVerify":
                case "ModuleTuner":
                case "ModuleWiGig":
                case "ModuleXTTDiffTool":
                case "ModuleZigBee15p4":
                    source = UsageDataSource.QRCT4_FRAMEWORK;
                    break;

                default:
                    source = UsageDataSource.QRCT4_FRAMEWORK;
                    break;
            }

            return source;
        }
    }
}
